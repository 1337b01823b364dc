using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AGBaseDao.Utils;
using JaldaTix.Controls;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using TeltaLix;
using TeltaLix.Interface;

namespace Tests.EditTabs
{
    /// <summary>
    /// The edit page of a logged-in user with one 360 account (accid 9) as the current account:
    /// the local store on temporary database files made from the shipped schema, the engine's
    /// check rules, and a shown form hosting the tab under test.
    /// </summary>
    public sealed class EditPage : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "edittabs-" + Guid.NewGuid().ToString("N"));
        public readonly ZallaBexInfo Account = new ZallaBexInfo { Accid = 9, Accname = "360acc", Accpass = "pw", MediaId = 10, Cid = 4 };
        public readonly Form Host = new Form { Width = 900, Height = 600 };
        private readonly AGApplicationInfo appInfo = UserInfoHelper.GetInstance().Custom.AppInfo;
        private readonly List<ZallaBexInfo> userAccounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;

        public EditPage()
        {
            Directory.CreateDirectory(Dir);
            Const.DB_AGDATA = Path.Combine(Dir, "agdata_4.db");
            Const.DB_AGSETTING = Path.Combine(Dir, "agsetting.db");
            Const.DB_PASSWORD = string.Empty;
            AGDBConfig config = new AGDBConfig();
            UserInfoHelper.GetInstance().Custom.DBConfig = config;
            config.CreateAGDataDB();
            CommonDaoUtil.GetInstance().CreateDataTable(Account.Accid);
            UserInfoHelper.GetInstance().Custom.AppInfo = new AGApplicationInfo { DataPath = Dir };
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<ZallaBexInfo> { Account };
            // The engines' check rules as AppCommonSettingsHelper keeps them once loaded: the
            // program loads them from Parts.dll beside the program, a test's start folder is the
            // runner's.
            typeof(AppCommonSettingsHelper).GetField("_infoServiceDic", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(AppCommonSettingsHelper.GetInstance(), new Dictionary<int, IInfo> { { 1, new AGBaiduViewer.BaiduInfo() }, { 10, new AG360Viewer.QihooInfo() } });
            BaseGlobalData global = BaseGlobalData.GetInstance();
            // Switching the engine loads its settings and rules, as choosing the account does.
            global.CurrentAccountInfo = new ZallaBexInfo { MediaId = 1 };
            global.CurrentAccountInfo = Account;
            global.AccountList = new List<ZallaBexInfo> { Account };
            AGAPICache.ClearAPIsCache();
            AGAPICache.GetAccID(Account.MediaId, Account.Accname);
        }

        /// <summary>Runs the statements on the account database in one transaction.</summary>
        public void Exec(params string[] sqls)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            db.Transaction(sqls);
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        /// <summary>Loads the account's tables from the store, as the edit page's Init does.</summary>
        public void Load()
        {
            AccountDataConstructor tables = new AccountDataConstructor(Account);
            BaseGlobalData global = BaseGlobalData.GetInstance();
            global.PlanTable = tables.Plandt;
            global.UnitTable = tables.Unitdt;
            global.KeywordTable = tables.Keyworddt;
            global.CreativeTable = tables.Creativedt;
        }

        /// <summary>Shows the tab in the form, docked as on the edit page.</summary>
        public T Show<T>(T view) where T : Control
        {
            view.Dock = DockStyle.Fill;
            Host.Controls.Add(view);
            Host.Show();
            Application.DoEvents();
            return view;
        }

        /// <summary>
        /// Puts the engine's info panel into the tab and wires it, as the tab's MediaChanged does
        /// with the panel it loads from Parts.dll beside the program.
        /// </summary>
        public static TPanel UsePanel<TPanel>(Control view, TPanel panel, string panelField, string hostField, string handler) where TPanel : BaseInfoPnl
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            Type type = view.GetType();
            type.GetField(panelField, flags).SetValue(view, panel);
            Control host = (Control)type.GetField(hostField, flags).GetValue(view);
            host.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            panel.InfoChanged += (InfoChangedEventHandler)Delegate.CreateDelegate(typeof(InfoChangedEventHandler), view, type.GetMethod(handler, flags));
            Application.DoEvents();
            return panel;
        }

        /// <summary>A control or value the tab or panel keeps to itself (its own or its base's).</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            Host.Dispose();
            AGAPICache.ClearAPIsCache();
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = userAccounts;
            UserInfoHelper.GetInstance().Custom.AppInfo = appInfo;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
