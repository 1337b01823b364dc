/*
 * Keeps the locally added 360 accounts in the UserInfo table of the settings database, and reports
 * download status from each account's own data file. Lazily creates a single shared instance.
 * Adding, updating and deleting each go through Execute, which opens the database, runs one
 * statement in a transaction and closes it again. GetLatestSyncInfo reads a per-account database
 * file instead, and returns DateTime.MinValue when there is nothing to read.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using AGBaseDao.agdata;
using NorraTor.Common;
using NorraTor.Common.Config;

namespace JalviNor.Dao
{
    /// <summary>
    /// The 360 accounts the user has added on this computer (the UserInfo table of agsetting.db,
    /// one entry per account, as FrmAccountManage lists them) and when each was last downloaded.
    /// </summary>
    public class DownLoadAccountDaoUtil
    {
        private static DownLoadAccountDaoUtil instance = null;

        private DownLoadAccountDaoUtil()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns the same one afterwards.
        /// </summary>
        public static DownLoadAccountDaoUtil GetInstance()
        {
            if (instance == null)
            {
                instance = new DownLoadAccountDaoUtil();
            }
            return instance;
        }

        /// <summary>
        /// True while the current account has never been downloaded into its local store.
        /// </summary>
        public bool IsNeedSychronousAccount()
        {
            // A new BaseAgdata is built on each call and asked about the Accid of GlobalSetting's
            // current 360 account.
            return !new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).IsDownLoadAccount(GlobalSetting.GetInstance().QihooAccount.Accid);
        }

        public void AddAccount(User user)
        {
            Execute("insert into UserInfo (userId, userName, password, loginTime, savePassword) values (@userId, @userName, @password, @loginTime, @savePassword)", user);
        }

        public void UpdateAccount(User user)
        {
            Execute("update UserInfo set userName = @userName, password = @password where userId = @userId", user);
        }

        public void DeleteAccount(User user)
        {
            Execute("delete from UserInfo where userId = @userId", user);
        }

        /// <summary>
        /// When the account of that user was last downloaded (DOWNLOAD_INFO of its agdata store),
        /// DateTime.MinValue when never.
        /// </summary>
        public DateTime GetLatestSyncInfo(int cid)
        {
            DateTime latest = DateTime.MinValue;
            // For cid 12 this gives DataPath + "\BatchData\agdata_12.db".
            string path = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\{0}_{1}.db", "agdata", cid);
            // A missing file means the account was never downloaded, so DateTime.MinValue is
            // returned without opening anything.
            if (!File.Exists(path))
            {
                return latest;
            }
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(path, Const.DB_PASSWORD);
            try
            {
                if (sqlite.IsTableExisted("DOWNLOAD_INFO"))
                {
                    // Takes only rows with STATUS 0, and of those the one with the highest ID, as
                    // the latest download.
                    DataTable dt = sqlite.GetDataTable("select DOWNLOADTIME from DOWNLOAD_INFO where STATUS = 0 order by ID desc limit 1");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // When parsing fails, TryParse leaves latest at default(DateTime), which
                        // is DateTime.MinValue, so the never-downloaded result is kept.
                        DateTime.TryParse(dt.Rows[0][0].ToString(), out latest);
                    }
                }
            }
            finally
            {
                // Runs in finally, so the file is closed even when a query throws.
                sqlite.CloseDB(path, Const.DB_PASSWORD);
            }
            return latest;
        }

        /// <summary>
        /// All three statements get the same five bound parameters. loginTime is the current local
        /// time in the sortable "s" format (yyyy-MM-ddTHH:mm:ss), and savePassword is stored as 1
        /// or 0.
        /// </summary>
        private void Execute(string sql, User user)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            try
            {
                sqlite.Transaction(new string[] { sql }, new SQLiteParameter[] {
                    new SQLiteParameter("@userId", user.UserID),
                    new SQLiteParameter("@userName", user.UserName),
                    new SQLiteParameter("@password", user.Password),
                    new SQLiteParameter("@loginTime", DateTime.Now.ToString("s")),
                    new SQLiteParameter("@savePassword", user.IsSavedPassword ? 1 : 0) });
            }
            finally
            {
                // Closes the settings database whether or not the transaction succeeded.
                sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }
    }
}
