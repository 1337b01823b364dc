using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using AGBaseUtils.Utils;
using ICSharpCode.SharpZipLib.GZip;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using TeltaLix;
using TeltaLix.Common;
using Tests.NorraTorCommon;
using Tests.NorraTorControls;
using Tests.RemoteJobs;
using WelleTro;
using Xunit;

namespace Tests.WelleTro
{
    /// <summary>
    /// What a successful FrmLoginSmb hands on for the stand-in's Baidu account (baidu-demo): the
    /// session of user 1, his stores DataPath\BatchData\&lt;kind&gt;_1.db, his media accounts and the
    /// settings the first run asks for (main domain, default max bid), with the stand-in for the
    /// remote services running. The licence check before them stays refused; the tests start behind
    /// it, and open the real main window: its Shown (the first-run flow) runs as in the program.
    /// </summary>
    public class WelleTroSession : IDisposable
    {
        public const string Account = "baidu-demo";
        public const string Domain = "demo-shoes.example";
        public readonly StandInProcess StandIn = new StandInProcess();
        public readonly LocalDataFixture Local = new LocalDataFixture();
        public FrmMainManage Window;
        private readonly string prod = BaseGlobalData.Prod;
        private readonly string domain = BaseAppSetting.GetInstance().Domain;
        private readonly float maxBid = BaseAppSetting.GetInstance().DefaultMaxBid;
        private readonly List<string> rivals = BaseAppSetting.GetInstance().RivalList;
        private readonly string host = BaseGlobalData.GetInstance().HOST;
        private readonly List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
        private readonly System.Threading.ThreadExceptionEventHandler uiError = (s, e) => Console.WriteLine("WelleTro window error: " + e.Exception);

        public WelleTroSession()
        {
            try
            {
                LogIn();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        // A dialog no test answers would hold the whole run: after 100 s it is written out and closed.
        private readonly Timer watchdog = new Timer { Interval = 1000 };
        private readonly Dictionary<Form, DateTime> opened = new Dictionary<Form, DateTime>();

        private void Watch()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Window && f.Visible).ToList())
            {
                if (!opened.ContainsKey(form)) opened[form] = DateTime.Now;
                else if (DateTime.Now - opened[form] > TimeSpan.FromSeconds(100))
                {
                    Console.WriteLine("WelleTro test: a dialog nobody answered, closed: " + Dialogs.Texts(form).Replace("\n", "|"));
                    form.Close();
                }
            }
        }

        private void LogIn()
        {
            watchdog.Tick += (s, e) => Watch();
            watchdog.Start();
            Application.ThreadException += uiError;
            // As the program's Main.
            BaseGlobalData.Prod = "agsmb";
            // As FrmLoginSmb.InitUserData: the session, the remembered user, the user's stores.
            Local.LogIn(1, "user01", "secret", false);
            UserInfoHelper.GetInstance().Custom.UserConfig = new NorraTor.Common.Config.UserConfig();
            UserInfoHelper.GetInstance().Custom.UserConfig.GetUserInfo();
            string batchData = Path.Combine(Local.DataPath, "BatchData");
            Directory.CreateDirectory(batchData);
            Const.DB_AGDATA = Path.Combine(batchData, "agdata_1.db");
            Const.DB_AGREPORTDATA = Path.Combine(batchData, "agreportdata_1.db");
            Const.DB_AGTRACKINGDATA = Path.Combine(batchData, "agtrackingdata_1.db");
            Const.DB_AGBIDDINGRANKDATA = Path.Combine(batchData, "agbiddingrankdata_1.db");
            Const.DB_PASSWORD = string.Empty;
            UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGDataDB();
            // The customer's settings, as the user service gives them (click mode 1: the engine's own tracking).
            UserInfoHelper.GetInstance().Custom.CustomerSetting = new AGCustomerSetting { UseClickMode = 1 };
            // The user's media accounts, as the account service lists them.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<ZallaBexInfo>
            {
                new ZallaBexInfo { Accid = 1, Accname = Account, Accpass = "demo-pass-1", Token = "demo-token-1", MediaId = 1, ChannelTypeId = 1 }
            };
            // The vendor host the login picks (HostServer of the program's config: the stand-in).
            BaseGlobalData.GetInstance().HOST = "http://127.0.0.1:" + 18090;
            AGAPICache.ClearAPIsCache();
            // The first run's company site, as FrmSetCorpSite saves it.
            SetCorpSite(Domain, 5);
        }

        /// <summary>Main domain and default max bid, saved in the settings store.</summary>
        public static void SetCorpSite(string domain, float maxBid)
        {
            BaseAppSetting.GetInstance().Domain = domain;
            BaseAppSetting.GetInstance().DefaultMaxBid = maxBid;
            new SettingController().SaveSettingInfos();
        }

        /// <summary>
        /// The account's plans, units, keywords and creatives into the local store, as the account
        /// download leaves them (so the login reports the account's data as there).
        /// </summary>
        public void Download()
        {
            global::AGBaseDao.Utils.CommonDaoUtil.GetInstance().CreateDataTable(1);
            // Where the download controller keeps the account's files (BaseAccDownLoadController).
            string local = Path.Combine(Local.DataPath, "BatchData", "local");
            Directory.CreateDirectory(local);
            RemoteJobTests.DownloadAccount(Account, local, DateTime.Now);
        }

        /// <summary>
        /// The main window as the program shows it once the login has passed (its Load, which asks
        /// for the login, is left out; the login's flags are set as FrmLoginSmb reports them), up to
        /// the end of its first load of the account.
        /// </summary>
        public FrmMainManage Open(bool accountDownloaded = true, bool firstLogin = false)
        {
            Window = new FrmMainManage();
            Window.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Window, "FrmMainManage_Load");
            // Closing the window ends the process (FrmMainManage_FormClosing): not in a test run.
            Window.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), Window, "FrmMainManage_FormClosing");
            SetField(Window, "_existAccDatas", accountDownloaded);
            SetField(Window, "_needBindAcc", firstLogin);
            Window.Show();
            WaitForLoad();
            return Window;
        }

        /// <summary>The 编辑 page, as its ribbon button opens it, once loaded.</summary>
        public void EditMode()
        {
            Click("editModeDisableBtn");
            WaitForLoad();
        }

        /// <summary>Pumps messages until the window's load thread (MainManageControl.Init) is done.</summary>
        public void WaitForLoad()
        {
            Dialogs.WaitFor(() => Loading);
            WaitFor(() => !Loading, 60);
        }

        public bool Loading
        {
            get { return (bool)typeof(FrmMainManage).GetField("_loading", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Window); }
        }

        public T Control<T>(string name) where T : class
        {
            return Field<T>(Window, name);
        }

        /// <summary>The window's MainManageControl.</summary>
        public MainManageControl Main
        {
            get { return Control<MainManageControl>("mainManageControl"); }
        }

        /// <summary>A control of MainManageControl or of the page it hosts.</summary>
        public T Page<T>(string name) where T : class
        {
            return Field<T>(Main, name) ?? Field<T>(Main.bidManageControl, name) ?? Field<T>(Field<object>(Main, "editManageControl"), name);
        }

        public static T Field<T>(object owner, string name) where T : class
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(owner) as T;
            }
            return null;
        }

        public static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        /// <summary>The status bar's text.</summary>
        public string Status
        {
            get { return Control<DevExpress.XtraBars.BarStaticItem>("statsItem").Caption; }
        }

        /// <summary>
        /// The account download dialog: 开始下载 once the accounts are listed, 完成 once they are in.
        /// </summary>
        public static void AnswerDownload(Form form)
        {
            DevExpress.XtraEditors.SimpleButton next = Dialogs.Find<DevExpress.XtraEditors.SimpleButton>(form, "btnPageNext");
            // The accounts are listed by a thread of its own (slow on a busy machine).
            WaitFor(() => next.Enabled, 60);
            Dialogs.Click(next);
            WaitFor(() => next.Text == "完成" && next.Enabled, 90);
            if (next.Text == "完成") Dialogs.Click(next);
            // A dialog left open would hold the test: closed however it went.
            if (!form.IsDisposed) form.Close();
        }

        /// <summary>Pumps messages until the condition holds or the seconds pass.</summary>
        public static void WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Clicks a ribbon button, as the mouse does.</summary>
        public void Click(string button)
        {
            Control<DevExpress.XtraBars.BarItem>(button).PerformClick();
        }

        /// <summary>A query on the user's local store.</summary>
        public System.Data.DataTable Query(string db, string sql)
        {
            SQLite.SQLite store = new SQLite.SQLite();
            store.OpenDB(db, Const.DB_PASSWORD);
            System.Data.DataTable table = store.GetDataTable(sql);
            store.CloseDB(db, Const.DB_PASSWORD);
            return table;
        }

        public void Dispose()
        {
            try
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != Window && f.Visible).ToList())
                    open.Dispose();
                if (Window != null)
                {
                    TimingTaskManager.TimingTaskInfoChanged -= (TimingTaskManager.TimingTaskInfoChangedEventHandler)Delegate.CreateDelegate(
                        typeof(TimingTaskManager.TimingTaskInfoChangedEventHandler), Window, "TimingTaskManager_TimingTaskInfoChanged");
                    Dialogs.WaitFor(() => !Loading);
                    Window.Hide();
                }
            }
            finally
            {
                watchdog.Dispose();
                TimingTaskManager.GetInstance().InitTimer(state => { });
                TimingTaskManager.GetInstance().InitTimingTaskInfo(null);
                TimingTaskManager.GetInstance().BlockTimingTaskEnd();
                BaseGlobalData.GetInstance().InBid = false;
                BaseGlobalData.Prod = prod;
                BaseGlobalData.GetInstance().HOST = host;
                BaseAppSetting.GetInstance().Domain = domain;
                BaseAppSetting.GetInstance().DefaultMaxBid = maxBid;
                BaseAppSetting.GetInstance().RivalList = rivals;
                BaseGlobalData.GetInstance().AccountList = accountList;
                Application.ThreadException -= uiError;
                AGAPICache.ClearAPIsCache();
                StandIn.Dispose();
                Local.Dispose();
            }
        }
    }
}
