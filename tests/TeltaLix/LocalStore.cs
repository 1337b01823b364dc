using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AGBaseDao.Utils;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using TeltaLix;
using TeltaLix.Interface;
using Tests.AGBaseDao;

namespace Tests.TeltaLix
{
    /// <summary>
    /// A logged-in user's local data on temporary database files, made from the shipped schema as
    /// the program makes them, with one Baidu account (accid 7) as the current account.
    /// </summary>
    public sealed class LocalStore : IDisposable
    {
        private readonly StoreFixture store = new StoreFixture(5);
        public string Dir { get { return store.Dir; } }
        public readonly ZallaBexInfo Account = new ZallaBexInfo { Accid = 7, Accname = "Acc1", Accpass = "pw", Token = "own", MediaId = 1, Cid = 5 };
        private readonly List<ZallaBexInfo> userAccounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
        private readonly AGApplicationInfo appInfo = UserInfoHelper.GetInstance().Custom.AppInfo;

        public LocalStore()
        {
            CommonDaoUtil.GetInstance().CreateDataTable(Account.Accid);
            UserInfoHelper.GetInstance().Custom.AppInfo = new AGApplicationInfo { DataPath = Dir };
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<ZallaBexInfo> { Account };
            BaseGlobalData.GetInstance().AccountList = new List<ZallaBexInfo> { Account };
            // The program switches the engine's settings and rules when the current account's
            // engine changes.
            LoadInfoServices();
            BaseGlobalData.GetInstance().CurrentAccountInfo = new ZallaBexInfo { MediaId = 10 };
            BaseGlobalData.GetInstance().CurrentAccountInfo = Account;
        }

        /// <summary>
        /// The engines' check rules (BaiduInfo, QihooInfo), created by the names the program's
        /// settings give (CALNOLIO common.appconfig) and kept as AppCommonSettingsHelper keeps them once
        /// loaded: the program loads them from the Parts.dll beside it, but a test's start folder is
        /// the test runner's. A rule class not in the build is left out.
        /// </summary>
        private static void LoadInfoServices()
        {
            Dictionary<int, IInfo> services = new Dictionary<int, IInfo>();
            foreach (KeyValuePair<int, string> name in new Dictionary<int, string> { { 1, "AGBaiduViewer.BaiduInfo" }, { 10, "AG360Viewer.QihooInfo" } })
            {
                IInfo service = typeof(BaseGlobalData).Assembly.CreateInstance(name.Value, true) as IInfo;
                if (service != null) services.Add(name.Key, service);
            }
            FieldInfo field = typeof(AppCommonSettingsHelper).GetField("_infoServiceDic", BindingFlags.NonPublic | BindingFlags.Instance);
            field.SetValue(AppCommonSettingsHelper.GetInstance(), services);
        }

        /// <summary>Runs the statements on the account database in one transaction.</summary>
        public void Exec(params string[] sqls)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            db.Transaction(sqls);
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        public void Dispose()
        {
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = userAccounts;
            UserInfoHelper.GetInstance().Custom.AppInfo = appInfo;
            store.Dispose();
        }
    }
}
