using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.DDL;
using NorraTor.Entity;

namespace NorraTor.Login
{
    /// <summary>
    /// 登录相关函数：版本号、本地用户信息、当前用户的账户列表
    /// </summary>
    public class Function
    {
        /// <summary>
        /// Versions are kept as float, so 3.10 is 3.1; they are shown with two decimals ("3.10").
        /// </summary>
        public static string GetVersion(float version)
        {
            return version.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 保存用户记住密码信息: the logged-in user (AuthHeader) is written to the UserInfo table,
        /// and his entry in AllUsers keeps the password only when it is to be remembered.
        /// </summary>
        public static void UpdateUserInfo(string userName)
        {
            AGAuthHeader header = UserInfoHelper.GetInstance().Account.AuthHeader;
            UserConfig userConfig = UserInfoHelper.GetInstance().Custom.UserConfig;
            User user = userConfig.AllUsers[userName];
            if (user != null)
            {
                user.IsSavedPassword = header.IsSavedPassword;
                user.Password = header.IsSavedPassword ? header.PassWord : string.Empty;
            }
            userConfig.UpdateUserInfo();
        }

        /// <summary>
        /// Reloads the customer's media accounts from the account service.
        /// </summary>
        public static void ReInitCurUserAccountInfo()
        {
            ZallaBexInfo[] accounts = new DataReader().GetAllAccount();
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo =
                accounts == null ? new List<ZallaBexInfo>() : new List<ZallaBexInfo>(accounts);
        }

        /// <summary>
        /// What the login dialogs need before anyone logs in: the data folder (app setting
        /// DataPath, else Data beside the program), agsetting.db with its tables, and the users
        /// who have logged in on this computer.
        /// </summary>
        internal static void InitLocalData()
        {
            Custom custom = UserInfoHelper.GetInstance().Custom;
            if (custom.AppInfo == null)
            {
                custom.AppInfo = new AGApplicationInfo();
                custom.AppInfo.DataPath = ConfigurationManager.AppSettings["DataPath"];
                if (string.IsNullOrEmpty(custom.AppInfo.DataPath))
                {
                    custom.AppInfo.DataPath = Path.Combine(Application.StartupPath, "Data");
                }
            }
            Directory.CreateDirectory(Path.Combine(custom.AppInfo.DataPath, "BatchData"));
            Const.DB_AGSETTING = Path.Combine(custom.AppInfo.DataPath, "agsetting.db");
            custom.DBConfig = new AGDBConfig();
            custom.DBConfig.CreateAGSettingDB();
            custom.UserConfig = new UserConfig();
            custom.UserConfig.GetUserInfo();
        }

        /// <summary>
        /// The refusal of the user service's answer, or null when the user is valid and the
        /// customer (cid, else the one the service names) holds an effective licence that has not
        /// ended. A licence from the SMB trial list is reported as a trial.
        /// </summary>
        internal static string CheckLoginStatus(LoginStatus loginStatus, int cid, string productName)
        {
            if (loginStatus == null)
            {
                return "无法连接用户服务，登录失败。";
            }
            if (loginStatus.StatusCode != StatusCode.OK)
            {
                return string.IsNullOrEmpty(loginStatus.ErrMsg) ? "用户名或密码错误。" : loginStatus.ErrMsg;
            }
            if (cid <= 0)
            {
                cid = loginStatus.Cid;
            }
            CusRoleLicense license = null;
            if (loginStatus.CusRoleLicensList != null)
            {
                license = Array.Find(loginStatus.CusRoleLicensList, l => l.Cid == cid && l.LicenseInfo != null);
            }
            if (license == null)
            {
                return "您没有" + productName + "的使用授权。";
            }
            if (!license.LicenseInfo.Effective || license.LicenseInfo.EndDatetime < DateTime.Now)
            {
                bool trial = loginStatus.SmbLicensList != null && loginStatus.SmbLicensList.Contains(license);
                return string.Format("您的{0}已于{1:yyyy-MM-dd}到期。", trial ? "试用期" : "授权", license.LicenseInfo.EndDatetime);
            }
            return null;
        }
    }
}
