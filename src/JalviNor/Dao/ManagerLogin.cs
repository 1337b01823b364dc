using System;
using System.Data.SQLite;
using NorraTor.Common;
using NorraTor.Common.Config;
using SEAPICommons.common.Entity;
using JalviNor.Utils.Commons;

namespace JalviNor.Dao
{
    /// <summary>
    /// A service provider's login (服务商登录) in the local store: the provider and each of his 360
    /// client accounts stand in the UserInfo table of agsetting.db (and in UserConfig.AllUsers)
    /// like the users who log in directly, so each client gets its own user id and data files.
    /// The connection stays open until CloseDataBase.
    /// </summary>
    public class ManagerLogin
    {
        private SQLiteConnection conn = null;

        private SQLiteConnection Connection
        {
            get
            {
                if (conn == null)
                {
                    conn = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = Const.DB_AGSETTING, Pooling = false }.ToString());
                    conn.Open();
                }
                return conn;
            }
        }

        /// <summary>
        /// The user id the client account has in the local store, 0 when it has none yet.
        /// </summary>
        public int GetClientDBID(string userName)
        {
            object id = Command("select userId from UserInfo where userName = @userName order by id desc limit 1", 0, userName, null).ExecuteScalar();
            return id == null || id is DBNull ? 0 : Convert.ToInt32(id);
        }

        public void AddClientInfoToDB(ClientInfo clientInfo, int userID)
        {
            Command("insert into UserInfo (userId, userName, password, loginTime, savePassword) values (@userId, @userName, @password, @loginTime, 0)", userID, clientInfo.Username, null).ExecuteNonQuery();
            User user = new User();
            user.UserID = userID;
            user.UserName = clientInfo.Username;
            AllUsers.Add(user);
        }

        public void UpdateClientInfoToDB(ClientInfo clientInfo, int userID)
        {
            Command("update UserInfo set userName = @userName, loginTime = @loginTime where userId = @userId", userID, clientInfo.Username, null).ExecuteNonQuery();
        }

        /// <summary>
        /// Takes every user of the local store into UserConfig.AllUsers, so new ids come after
        /// all of them.
        /// </summary>
        public void GetAllUsers()
        {
            using (SQLiteDataReader reader = Command("select userId, userName from UserInfo", 0, null, null).ExecuteReader())
            {
                while (reader.Read())
                {
                    string userName = reader["userName"].ToString();
                    if (AllUsers[userName] == null)
                    {
                        User user = new User();
                        user.UserID = Convert.ToInt32(reader["userId"]);
                        user.UserName = userName;
                        AllUsers.Add(user);
                    }
                }
            }
        }

        /// <summary>
        /// The provider himself, remembered for the login dialog (with his password only when it
        /// is to be saved).
        /// </summary>
        public void AddManagerInfoToDB(string userName, string password, bool isSavedPassword)
        {
            GetAllUsers();
            User user = AllUsers[userName];
            if (user == null)
            {
                user = new User();
                user.UserID = AG360Utility.GetInstance().GetLatestUserID() + 1;
                user.UserName = userName;
                AllUsers.Add(user);
                Command("insert into UserInfo (userId, userName, loginTime, savePassword) values (@userId, @userName, @loginTime, 0)", user.UserID, userName, null).ExecuteNonQuery();
            }
            user.IsSavedPassword = isSavedPassword;
            user.Password = isSavedPassword ? password : string.Empty;
            SQLiteCommand cmd = Command("update UserInfo set password = @password, savePassword = @savePassword, loginTime = @loginTime where userId = @userId", user.UserID, userName, user.Password);
            cmd.Parameters.AddWithValue("@savePassword", isSavedPassword ? 1 : 0);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Gives each client account of the provider's login (AG360Utility.ClientsInfo) its entry
        /// in the local store.
        /// </summary>
        public void GetClientAccountInfo()
        {
            if (AG360Utility.GetInstance().ClientsInfo == null) return;
            GetAllUsers();
            foreach (ClientInfo client in AG360Utility.GetInstance().ClientsInfo)
            {
                if (GetClientDBID(client.Username) <= 0)
                {
                    AddClientInfoToDB(client, AG360Utility.GetInstance().GetLatestUserID() + 1);
                }
            }
        }

        public void CloseDataBase()
        {
            if (conn != null)
            {
                conn.Close();
                conn = null;
            }
        }

        private static UserCollection AllUsers
        {
            get { return UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers; }
        }

        private SQLiteCommand Command(string sql, int userID, string userName, string password)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@userId", userID);
            cmd.Parameters.AddWithValue("@userName", userName);
            cmd.Parameters.AddWithValue("@password", password);
            cmd.Parameters.AddWithValue("@loginTime", DateTime.Now.ToString("s"));
            return cmd;
        }
    }
}
