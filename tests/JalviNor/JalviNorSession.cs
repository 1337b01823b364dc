using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalviNor;
using JalviNor.Utils.Commons;
using NorraTor.Common;
using TeltaLix;
using Tests.NorraTorCommon;
using Tests.NorraTorControls;
using Tests.RemoteJobs;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// What a successful FrmLogin hands on for the stand-in's 360 account (qihoo-demo): the 360
    /// login (AG360Utility.ValidUser) and the account's local data (InitData: the user, the data
    /// stores, the account list and the current account), with the stand-in for the remote
    /// services running. The licence check before them stays refused; the tests start behind it.
    /// </summary>
    public class JalviNorSession : IDisposable
    {
        public const string Account = "qihoo-demo";
        public readonly StandInProcess StandIn = new QihooStandIn();
        public readonly LocalDataFixture Local = new LocalDataFixture();
        public FrmMainManage Window;
        private readonly System.Threading.ThreadExceptionEventHandler uiError = (s, e) => Console.WriteLine("JalviNor window error: " + e.Exception);

        public JalviNorSession()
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

        private void LogIn()
        {
            // A window's error is written out rather than ending the message loops of every window (Mono's default).
            Application.ThreadException += uiError;
            // What the login dialog's Load sets up: the data folder and the remembered users.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Local.DataPath, "BatchData"));
            UserInfoHelper.GetInstance().Custom.UserConfig = new NorraTor.Common.Config.UserConfig();
            UserInfoHelper.GetInstance().Custom.UserConfig.GetUserInfo();
            string error = string.Empty;
            AG360Utility utility = AG360Utility.GetInstance();
            utility.IsServiceLogin = false;
            utility.LoginType = "0";
            Assert.True(utility.ValidUser(Account, "demo-pass-10", ref error), error);
            utility.InitData(Account, "demo-pass-10", false);
        }

        /// <summary>
        /// The account as a download leaves it in the local store (the stand-in's qihoo-demo: plan
        /// 运动鞋, unit 跑步鞋, keyword 跑步鞋, creative {跑步鞋}专卖), so the window opens on it.
        /// </summary>
        public void Seed()
        {
            int accid = BaseGlobalData.GetInstance().CurrentAccountInfo.Accid;
            global::AGBaseDao.Utils.CommonDaoUtil.GetInstance().CreateDataTable(accid);
            Exec("delete from AD0 where accid = " + accid,
                "insert into AD0 (cid, accid) values (0, " + accid + ")",
                "insert into AD1_" + accid + " (cid, accid, src1, des1, budget, pause, regionTarget, status) values (0, " + accid + ", 1201, '运动鞋', 120, 0, '全国', '有效')",
                "insert into AD2_" + accid + " (cid, accid, src1, src2, des2, maxPrice, pause, status) values (0, " + accid + ", 1201, 2201, '跑步鞋', 1.8, 0, '有效')",
                "insert into AD3_" + accid + " (cid, accid, src1, src2, src3, des3, matchType, price, url, pause, status) values (0, " + accid + ", 1201, 2201, 3201, '跑步鞋', '精确', 1.6, 'http://www.demo-shoes.example/run', 0, '有效')",
                "insert into Idea_" + accid + " (cid, accid, src1, src2, src3, des3, des4, des5, url, displayUrl, pause, status) values (0, " + accid + ", 1201, 2201, 4201, '{跑步鞋}专卖', '轻便透气的{跑步鞋}。', '当天发货。', 'http://www.demo-shoes.example/run', 'www.demo-shoes.example', 0, '有效')");
        }

        /// <summary>Runs the statements on the account's local store.</summary>
        public void Exec(params string[] sqls)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            db.Transaction(sqls);
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        /// <summary>A query on the settings store (agsetting.db).</summary>
        public System.Data.DataTable Settings(string sql)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            System.Data.DataTable table = db.GetDataTable(sql);
            db.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            return table;
        }

        /// <summary>A query on the account's local store.</summary>
        public System.Data.DataTable Query(string sql)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            System.Data.DataTable table = db.GetDataTable(sql);
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            return table;
        }

        /// <summary>
        /// The main window as the program shows it once the login has passed (its Load, which asks
        /// for the login, is left out), after its first load of the account.
        /// </summary>
        public FrmMainManage Open()
        {
            Window = new FrmMainManage();
            Window.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Window, "FrmMainManage_Load");
            // Closing the window ends the process (FrmMainManage_FormClosing): not in a test run.
            Window.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), Window, "FrmMainManage_FormClosing");
            Window.FormClosing += delegate { Console.WriteLine("JalviNor main window closing: " + Environment.StackTrace); };
            Window.Show();
            WaitForLoad();
            return Window;
        }

        /// <summary>Pumps messages until the window's load thread (MainManageControl.Init) is done.</summary>
        public void WaitForLoad()
        {
            Dialogs.WaitFor(() => Loading);
            Dialogs.WaitFor(() => !Loading);
        }

        private bool Loading
        {
            get { return (bool)typeof(FrmMainManage).GetField("_loading", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Window); }
        }

        public T Control<T>(string name) where T : class
        {
            return Field<T>(Window, name);
        }

        /// <summary>A control of the edit page (MainManageControl, then EditManageControl).</summary>
        public T EditPage<T>(string name) where T : class
        {
            object main = Control<object>("mainManageControl");
            return Field<T>(main, name) ?? Field<T>(Field<object>(main, "editManageControl"), name);
        }

        public static T Field<T>(object owner, string name) where T : class
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return field == null ? null : field.GetValue(owner) as T;
        }

        /// <summary>The caption of an edit-page tab (e.g. "关键词(2)").</summary>
        public string Tab(string page)
        {
            return EditPage<DevExpress.XtraTab.XtraTabPage>(page).Text;
        }

        /// <summary>The status bar's text.</summary>
        public string Status
        {
            get { return Control<DevExpress.XtraBars.BarStaticItem>("statsItem").Caption; }
        }

        /// <summary>Clicks a ribbon button, as the mouse does.</summary>
        public void Click(string button)
        {
            DevExpress.XtraBars.BarItem item = Control<DevExpress.XtraBars.BarItem>(button);
            item.PerformClick();
        }

        /// <summary>
        /// A batch dialog opened by the ribbon button: the row pasted under its header, then 下一步,
        /// then closed once done, and the window's reload.
        /// </summary>
        public void Paste(string button, params string[] row)
        {
            using (new Dialogs(form =>
            {
                System.Data.DataTable rows = new System.Data.DataTable();
                foreach (string value in row) rows.Columns.Add();
                rows.Rows.Add(row);
                Dialogs.Find<NorraTor.Controls.AGCell>(form, "agCell1").CopyFromDataTable(1, 0, rows);
                Dialogs.Click(Dialogs.Find<DevExpress.XtraEditors.SimpleButton>(form, "btn_next"));
                Dialogs.WaitFor(() => Dialogs.Find<DevExpress.XtraEditors.SimpleButton>(form, "btn_OkCancel").Text == "完成");
                form.Close();
            }))
            {
                Click(button);
            }
            WaitForLoad();
        }

        /// <summary>上传更新: 开始上传, then 完成 once the upload is done, and the window's reload.</summary>
        public void Upload()
        {
            using (new Dialogs(form =>
            {
                DevExpress.XtraEditors.SimpleButton upload = Dialogs.Find<DevExpress.XtraEditors.SimpleButton>(form, "btnUpload");
                Dialogs.Click(upload);
                Dialogs.WaitFor(() => upload.Text == "完成");
                form.BeginInvoke(new MethodInvoker(() => Dialogs.Click(upload)));
            }))
            {
                Click("uploadUpdateBtn");
            }
            WaitForLoad();
        }

        /// <summary>The stand-in where the 360 API's setting (SEAPICommons.QihooApiUrl) puts it.</summary>
        private class QihooStandIn : StandInProcess
        {
            public QihooStandIn() : base(Port())
            {
            }

            private static int Port()
            {
                FakeUserService.KeepTestSettings();
                return new Uri(System.Configuration.ConfigurationManager.AppSettings["SEAPICommons.QihooApiUrl"] ?? "http://127.0.0.1:18090/qihoo/2.0").Port;
            }
        }

        public void Dispose()
        {
            if (Window != null)
            {
                Window.Hide();
            }
            Application.ThreadException -= uiError;
            Local.Dispose();
            StandIn.Dispose();
        }
    }
}
