/*
 * Hosts the main ribbon window. On Load it runs the login dialog and closes the form unless login
 * is confirmed. On Shown it restores settings, loads the account list, asks for a download when
 * the current account has no local data, and starts mainManageControl.Init on a new thread. The
 * batch, upload and import handlers open a modal dialog and, when it returns OK, start Init again
 * with the current account name so the control reloads. The control reports busy state through its
 * Loading event, which sets the _loading flag that most handlers check first and shows the
 * progress panel; its GlobalDatasourceChanged event rebuilds the status-bar counts from the tables
 * held in BaseGlobalData.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using JalviNor.Common;
using JalviNor.Utils.Commons;
using FrmAccountManage = JalviNor.Views.Forms.FrmAccountManage;
using JaldaTix.Forms.BizForms;
using JaldaTix.Forms.BizForms.Account;
using TeltaLix;
using TeltaLix.Common;
using NorraTor.Login;
using NorraTor.Common;
using DevExpress.XtraBars;
using NorraTor.Function;
using AGBaseDao.agdata;
using System.Threading;
using AGBaseUtils.Utils;
using JalviNor.Forms;
using System.ComponentModel;
using NorraTor.Entity;
using API360MobileToken;

namespace JalviNor
{
    public partial class FrmMainManage : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region ====字段属性区====

        /// <summary>
        /// Set only inside MainManageControl_OnLoading, on the UI thread. While true, ribbon
        /// handlers that check it return at once, so a second dialog or a second Init thread is not
        /// started during a load.
        /// </summary>
        private bool _loading = false;
        private bool _isExistAccData = true;
        /// <summary>
        /// Date range chosen in the download dialog. It is passed to Init only by
        /// accountDownloadBtn_ItemClick; every other Init call passes DateTime.MinValue for both
        /// dates.
        /// </summary>
        private DateTime _startDate = DateTime.MinValue;
        private DateTime _endDate = DateTime.MinValue;

        #endregion

        public FrmMainManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Login must succeed before anything else is set up. The title and unit captions are
        /// filled only on that path; otherwise the form closes before it is shown.
        /// </summary>
        private void FrmMainManage_Load(object sender, EventArgs e) 
        {
            if (DoLoginSuccess())
            {
                StringBuilder title = new StringBuilder();
                title.Append("AG360营销助手 v").Append(NorraTor.Login.Function.GetVersion(BaseGlobalData.GetInstance().Version_360Editor));

                // The version number comes from BaseGlobalData and is formatted by the login
                // library's GetVersion, not by the private GetVersion further down in this class.
                Text = title.ToString();

                //===================批量图标名称修改==================
                batchAddUnitBtn.Caption =
                    string.Format(batchAddUnitBtn.Caption, BaseGlobalData.GetInstance().AGUIConfig.UnitName);
                // Both unit captions carry a {0} placeholder from the designer. For example, if
                // UnitName is "X", "批量删除{0}" becomes "批量删除X". Because the placeholder is consumed
                // here, formatting these captions a second time would change nothing.
                batchDelUnitBtn.Caption =
                    string.Format(batchDelUnitBtn.Caption, BaseGlobalData.GetInstance().AGUIConfig.UnitName);
                //===================================================
                NorraTor.Login.SplashScreen.CloseSplashScreen();
                // Brings this window to the front once the splash screen has closed.
                this.Activate();
            }
            else
            {
                // Reached when the login dialog is cancelled or closed without OK. Closing raises
                // FormClosing, which ends the process.
                this.Close();
            }
        }

        /// <summary>
        /// 账户是否已经下载
        /// </summary>
        /// <returns></returns>
        private bool IsAccounDowloaded()
        {
            // Opens the local agdata store and asks whether the current account's data has already
            // been downloaded. It depends on CurrentAccountInfo having been set by a prior login
            // or account switch.
            BaseAgdata baseAgdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

            return baseAgdata.IsDownLoadAccount(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid);
        }

        /// <summary>
        /// Also called directly with null arguments by accountManageBtn_ItemClick after an account
        /// switch, so every step here must tolerate being run more than once and must not use
        /// sender or e.
        /// </summary>
        private void FrmMainManage_Shown(object sender, EventArgs e)
        {
            //恢复应用设置
            SettingController settingController = new SettingController();
            // Settings are restored before the account list and data are loaded, so that the
            // loading steps below see the restored values.
            settingController.InitSettings();

            //============================= 下载账户 =============================
            CommonFunc.GetInstance().InitAccountList();

            // For an account with no local data, the download dialog is shown modally before the
            // control is initialised. The dates it returns are kept in the fields but are not
            // passed to the Init call below.
            if (!IsAccounDowloaded())
            {
                FrmDownAccount frmDownAccount = new FrmDownAccount();
                frmDownAccount.ShowDialog();
                _startDate = frmDownAccount.StartDate;
                _endDate = frmDownAccount.EndDate;
                CLLog.Debug("startDate:" + _startDate.ToString("yyyy-MM-dd") + " endDate:" + _endDate.ToString("yyyy-MM-dd"));
            }
            //=================================================================

            mainManageControl._Init = false;
            // Init receives a single object[] because Thread.Start passes exactly one object. The
            // array holds the account name, a flag, and a start and end date. The UI thread
            // returns right away, and progress is reported back through the Loading event.
            new Thread(mainManageControl.Init).Start(
                new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
        }

        /// <summary>
        /// Environment.Exit ends the whole process, including any Init or login-record threads
        /// still running, instead of just closing this form.
        /// </summary>
        private void FrmMainManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            //清理，退出
            Environment.Exit(0);
        }

        /// <summary>
        /// Rebuilds the status-bar text from the row counts of the seven shared tables. It runs
        /// whenever the control raises GlobalDatasourceChanged.
        /// </summary>
        private void RefreshEditStatusbar()
        {
            try
            {

                BaseGlobalData globalData = BaseGlobalData.GetInstance();
                ZallaBexInfo currentAccountInfo = globalData.CurrentAccountInfo;

                DataTable planDatatable = globalData.PlanTable;
                DataTable unitDataTable = globalData.UnitTable;
                DataTable keywordDataTable = globalData.KeywordTable;
                DataTable creativeDatatable = globalData.CreativeTable;
                DataTable sublinkDataTable = globalData.SublinkTable;
                DataTable imageDatatable = globalData.ImageTable;
                DataTable phoneDataTable = globalData.PhoneTable;

                // With 2 plans, 5 units and 40 keywords, the text reads "… 共有推广计划 2 个，推广组 5 个，关键词
                // 40 个 …", followed by the remaining counts in the same pattern.
                string statusStripText = string.Format("当前账户：{0} 共有推广计划 {1} 个，推广组 {2} 个，关键词 {3} 个，创意 {4} 个，推广子链 {5} 个，推广图片 {6} 个，电话直呼 {7} 个。",
                                                  currentAccountInfo.Accname
                                                  , planDatatable.Rows.Count
                                                  , unitDataTable.Rows.Count
                                                  , keywordDataTable.Rows.Count
                                                  , creativeDatatable.Rows.Count
                                                  , sublinkDataTable.Rows.Count
                                                  , imageDatatable.Rows.Count
                                                  , phoneDataTable.Rows.Count);

                statsItem.Caption = statusStripText;
            }
            catch (Exception ex)
            {
                // Any failure here, for example a table that is still null before the first load,
                // is logged and the status bar keeps its previous text.
                CLLog.Error(ex.Message, ex);
            }
        }

        private bool DoLoginSuccess()
        {
            bool loginSuccess = LoginFromApp();


            return loginSuccess;
        }

        /// <summary>
        /// Returns true only when the login dialog returns OK. The login record is sent before any
        /// account data is initialised. Which initialiser runs depends on the LoginType value held
        /// by AG360Utility.
        /// </summary>
        private bool LoginFromApp()
        {
            bool result = false;
            FrmLogin frmLogin = new FrmLogin();
           
            if (frmLogin.ShowDialog() == DialogResult.OK)
            {
                SendUserLoginRecord(frmLogin.Username);
                // For LoginType "1" and "2", account data is initialised from AG360Utility's
                // ClientInfo. For any other value, the result the login dialog already reported is
                // used. In every branch, a return value of 0 sets _isExistAccData to false.
                if (AG360Utility.GetInstance().LoginType == "1")
                {
                    _isExistAccData = (AG360Utility.GetInstance().InitClientInfoData(AG360Utility.GetInstance().ClientInfo) != 0);
                    result = true;
                }
                else if(AG360Utility.GetInstance().LoginType == "2")
                {
                    _isExistAccData = (AG360Utility.GetInstance().InitMobileAccountData(AG360Utility.GetInstance().ClientInfo) != 0);
                    result = true;
                }
                else
                {
                    _isExistAccData = (frmLogin.InitedAccDataType != 0);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Opens a help web page. Like the other help and tool handlers, it does nothing while a
        /// load is running.
        /// </summary>
        private void AppHelp(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            CommonFunc.GetInstance().ForwardToWeb("http://support.vendor.example/360editor/faq/#help");
        }

        private void UserManual(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            CommonFunc.GetInstance().ForwardToWeb("http://support.vendor.example/360editor/resource/#software");
        }

        /// <summary>
        /// Opens the about dialog modally. It returns early while a load is running, so it cannot
        /// open over an ongoing reload.
        /// </summary>
        private void AppAbout(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }

        private void AppBugReport(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            // The bug-report form is given the logged-in user ID and the current account name, so
            // both must be set, which happens once login has succeeded.
            FrmBugReport frmBugReport = new FrmBugReport();
            frmBugReport.ProductTag = "360推广助手";
            frmBugReport.UserName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            frmBugReport.CustomerName = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            frmBugReport.ShowDialog();
        }

        /// <summary>
        /// Shows the application settings dialog modally. Nothing is reloaded after it closes.
        /// </summary>
        private void settingsBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmAppSetting_qihoo frm = new FrmAppSetting_qihoo();
            frm.ShowDialog();
        }

        /// <summary>
        /// Shows the operation-history dialog modally. It is skipped while a load is running.
        /// </summary>
        private void operateHistoryBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmAppRecord frm = new FrmAppRecord();
            frm.ShowDialog();
        }

        /// <summary>
        /// Each batch handler follows the same pattern: it builds FrmBatchSet with a level and an
        /// Add or Delete type, and reloads the control only when the dialog returns OK. Cancelling
        /// leaves the grids as they are.
        /// </summary>
        private void batchAddKeywordBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchAddCreativeBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Creative, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchAddUnitBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Unit, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchAddPlanBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Plan, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchDelKeywordBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchDelCreativeBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Creative, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchDelUnitBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Unit, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void batchDelPlanBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Plan, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// Passes the cost date range currently shown in the main control to the export dialog.
        /// Export does not reload data afterwards.
        /// </summary>
        private void accountExportBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmExport frmExport = new FrmExport();
            frmExport.CurAccStartCostDate = mainManageControl.FromDate;
            frmExport.CurAccEndCostDate = mainManageControl.ToDate;
            frmExport.ShowDialog();
        }

        /// <summary>
        /// After a successful upload, the control reloads with default (MinValue) dates, so it
        /// shows the refreshed local data.
        /// </summary>
        private void uploadUpdateBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;
            
            FrmUpload frmUpload = new FrmUpload();
            if (frmUpload.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// Unlike the startup path, the dates chosen in the download dialog are passed to Init. The
        /// reload also starts whatever result the dialog returns.
        /// </summary>
        private void accountDownloadBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            //===========================下载账户===========================
            FrmDownAccount frmDownAccount = new FrmDownAccount();
            frmDownAccount.ShowDialog();
            _startDate = frmDownAccount.StartDate;
            _endDate = frmDownAccount.EndDate;
            //===============================================================

            new Thread(mainManageControl.Init).Start(
                new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, _startDate, _endDate });
        }

        /// <summary>
        /// Raised by the control once its data source is replaced, so the counts reflect the newly
        /// loaded tables.
        /// </summary>
        private void MainManageControl_GlobalDatasourceChanged()
        {
            RefreshEditStatusbar();
        }
        
        /// <summary>
        /// Invoke runs the body on the UI thread, because this handler can be raised from the
        /// thread running mainManageControl.Init. _loading, the progress panel and the control's
        /// enabled state therefore change together.
        /// </summary>
        private void MainManageControl_OnLoading(bool loading)
        {
            Invoke(new MethodInvoker(delegate
            {
                _loading = loading;
                progressPanel.Visible = loading;
                CommonFunc.GetInstance().SetControlEnabled(mainManageControl, !loading);
            }));
        }

        /// <summary>
        /// Hands the default views of the plan, unit, keyword and creative tables to the import
        /// dialog. These tables must already be loaded. A reload follows only when the dialog
        /// returns OK.
        /// </summary>
        private void accountImportBtn_ItemClick(object sender, ItemClickEventArgs e) {
            if (_loading)
                return;

            Views.Forms.FrmImport frm = new JalviNor.Views.Forms.FrmImport();
            BaseGlobalData globalData = TeltaLix.BaseGlobalData.GetInstance();
            frm.PlanDataView = globalData.PlanTable.DefaultView;
            frm.GroupDataView = globalData.UnitTable.DefaultView;
            frm.KeywordDataView = globalData.KeywordTable.DefaultView;
            frm.IdeaDataView = globalData.CreativeTable.DefaultView;
           
            
            if (frm.ShowDialog() == DialogResult.OK) {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// For LoginType "1", switching accounts goes through the service-account dialog. For any
        /// other type, it goes through the account-manage dialog, which re-initialises data from
        /// the entered user name and password. Both paths rerun the Shown sequence on success.
        /// </summary>
        private void accountManageBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AG360Utility.GetInstance().LoginType == "1")
            {
                if (ServiceLogin())
                {
                    // Reruns settings restore, account-list load, the download check and Init for
                    // the newly selected account.
                    FrmMainManage_Shown(null, null);
                }
            }
            else
            {
                FrmAccountManage frmAccountManage = new FrmAccountManage();
                if (frmAccountManage.ShowDialog() == DialogResult.OK)
                {
                    SendUserLoginRecord(frmAccountManage.UserName);
                    _isExistAccData = (AG360Utility.GetInstance().InitData(frmAccountManage.UserName, frmAccountManage.Password, frmAccountManage.IsSavedPassword) != 0);
                    FrmMainManage_Shown(null, null);
                }
            }
        }


        /// <summary>
        /// Runs the login-record upload on a BackgroundWorker thread, so a slow or failing call
        /// does not hold up the UI. Its result only reaches the log.
        /// </summary>
        static void SendUserLoginRecord(string accName)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(Worker_DoWork);
            bw.RunWorkerAsync(accName);
        }


        /// <summary>
        /// Logs the login locally, then records it through LogonHistUtils. Any exception from
        /// either step is caught and logged, so a failed record never reaches the caller.
        /// </summary>
        private static void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CLLog.Info(string.Format("用户登录日志：{0} 版本 -> {1} 账户名 -> {2} 客户名 -> {3} 时间 -> {4}."
                   , "360营销助手", BaseGlobalData.GetInstance().Version_360Editor, e.Argument, null, DateTime.Now));
                string result = LogonHistUtils.Add("360营销助手", GetVersion(BaseGlobalData.GetInstance().Version_360Editor), null, null, e.Argument.ToString(), null, DateTime.Now);
                CLLog.Info("LogonHistUtils.Add:" + result);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex);
            }
        }

        /// <summary>
        /// Turns a float version into a dotted string. For example, 1.234 becomes "1.234" with F3,
        /// then "1.2.34" after inserting a dot at index 3. For 1.23, "1.230" becomes "1.2.30", and
        /// the trailing zero is removed to give "1.2.3".
        /// </summary>
        private static string GetVersion(float version)
        {
            // Index 3 falls after the first fractional digit only when the integer part is one
            // digit and the culture's decimal separator is one character.
            string result = version.ToString("F3");
            result = result.Insert(3, ".");
            // Only one trailing zero is removed. 1.2 gives "1.200", then "1.2.00", then "1.2.0".
            if (result.EndsWith("0"))
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Returns true and re-initialises the client data only when the service-account dialog is
        /// closed with OK.
        /// </summary>
        private bool ServiceLogin()
        {
            FrmServiceAccountManage frmServiceAccountManage = new FrmServiceAccountManage();
            frmServiceAccountManage.ShowDialog();
            if (frmServiceAccountManage.DialogResult == DialogResult.OK)
            {
                _isExistAccData = (AG360Utility.GetInstance().InitClientInfoData(AG360Utility.GetInstance().ClientInfo) != 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the advertising platform's site through the shared web helper. It is skipped while
        /// loading.
        /// </summary>
        private void e360cnBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            CommonFunc.GetInstance().ForwardToWeb("e.360.cn");
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Append, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// Opens the batch dialog at phone level with Add and reloads on OK. This is the phone
        /// entry under the batch-add sub-menu.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Phone, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Image, FrmBatchSet.OptType.Add);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// Opens the batch dialog at Append level with Delete. The designer wires it to the
        /// sub-link entry under the batch-delete sub-menu.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Append, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// Opens the batch dialog at phone level with Delete. Like the other batch-delete entries,
        /// it reloads only on OK.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Phone, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }

        /// <summary>
        /// Opens the batch dialog at image level with Delete. It reloads the control with default
        /// dates when the dialog returns OK.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_loading)
                return;

            FrmBatchSet frmBatchSet = new FrmBatchSet(FrmBatchSet.SetLevel.Image, FrmBatchSet.OptType.Delete);
            if (frmBatchSet.ShowDialog() == DialogResult.OK)
            {
                new Thread(mainManageControl.Init).Start(
                    new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true, DateTime.MinValue, DateTime.MinValue });
            }
        }
    }
}
