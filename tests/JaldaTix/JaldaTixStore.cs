using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AGBaseDao.Utils;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using TeltaLix;
using TeltaLix.Interface;
using Tests.AGBaseDao;

namespace Tests.JaldaTix
{
    /// <summary>
    /// What a login hands on to the dialogs: a user (CID 15) with one downloaded Baidu account,
    /// as the current account, on temporary database files made from the shipped schema.
    /// </summary>
    public sealed class JaldaTixStore : IDisposable
    {
        private readonly StoreFixture store = new StoreFixture(15);
        public string Dir { get { return store.Dir; } }
        public readonly ZallaBexInfo Account = new ZallaBexInfo { Accid = 15, Accname = "花店账户", Accpass = "pw", MediaId = 1, Cid = 15 };
        private readonly UserAccount userAccount = UserInfoHelper.GetInstance().Account;
        private readonly AGApplicationInfo appInfo = UserInfoHelper.GetInstance().Custom.AppInfo;

        public JaldaTixStore()
        {
            CommonDaoUtil.GetInstance().CreateDataTable(Account.Accid);
            UserInfoHelper.GetInstance().Custom.AppInfo = new AGApplicationInfo { DataPath = Dir };
            UserInfoHelper.GetInstance().Account = new UserAccount
            {
                UserCID = 1500 + new Random().Next(1000),
                CustomerCID = 15,
                AuthHeader = new AGAuthHeader { UserID = "florist" },
                CurUserAccountInfo = new List<ZallaBexInfo> { Account }
            };
            BaseGlobalData.GetInstance().AccountList = new List<ZallaBexInfo> { Account };
            // The program loads each engine's rules (the configured IInfo class) from Parts.dll
            // beside itself; a test runs from the runner's folder, so they come from the loaded one.
            AppCommonSettingsHelper helper = AppCommonSettingsHelper.GetInstance();
            Dictionary<int, IInfo> infos = new Dictionary<int, IInfo>();
            foreach (KeyValuePair<int, AGBaseEntity.AssemblySettings> engine in (Dictionary<int, AGBaseEntity.AssemblySettings>)JaldaTixStore.Field(helper, "_infoServiceSettings"))
            {
                infos[engine.Key] = typeof(AppCommonSettingsHelper).Assembly.CreateInstance(engine.Value.InstanceName, true) as IInfo;
            }
            typeof(AppCommonSettingsHelper).GetField("_infoServiceDic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, infos);
            // The engine's settings and rules are switched in when the current account's engine
            // changes.
            BaseGlobalData.GetInstance().CurrentAccountInfo = new ZallaBexInfo { MediaId = 10 };
            BaseGlobalData.GetInstance().CurrentAccountInfo = Account;
        }

        /// <summary>The rows of a query on the account database.</summary>
        public DataTable Query(string sql)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            DataTable table = db.GetDataTable(sql);
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            return table;
        }

        /// <summary>Keeps the UI thread's messages flowing until the condition holds.</summary>
        public static void PumpUntil(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>A control of a form by its designer name.</summary>
        public static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true)[0];
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public void Dispose()
        {
            UserInfoHelper.GetInstance().Account = userAccount;
            UserInfoHelper.GetInstance().Custom.AppInfo = appInfo;
            store.Dispose();
        }
    }
}
