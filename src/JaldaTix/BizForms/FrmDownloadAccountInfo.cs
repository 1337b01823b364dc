/*
 * Shows a two-page dialog where the user picks media accounts, downloads each one through its own
 * AccountDownloadControl row, and saves the results. On load, a background thread fills the
 * account list, filtered by the client's media set and IgnoreSE, and creates a data table for
 * every account in the global list. The bottom button's text drives the whole flow. Starting
 * builds the rows and launches two threads: one starts at most three rows at a time, and the other
 * polls the rows and hands downloaded data to SaveData one row at a time. Row events free download
 * slots, reopen the save gate and run the completion check that turns the button into its finish
 * state. Cancelling, by button or by closing the form, stops both threads and marks every
 * unfinished row as cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TeltaLix;
using NorraTor.Common;
using NorraTor.Entity;
using JaldaTix.Controls;
using NorraTor.Function;
using NorraTor.RENTETIX;
using AGBaseEntity.Entity;
using DownLoadStatus = AGBaseEntity.Entity.DownLoadStatus;
using JaldaTix.AGEvents;
using JaldaTix.Tools;
using JaldaTix.Forms.BizForms.Common;
using AGBaseUtils.Utils;
using AGBaseDao.Utils;
using BralaRio;

namespace JaldaTix.BizForms
{
    public class FrmDownloadAccountInfo : DevExpress.XtraEditors.XtraForm
    {

        public FrmDownloadAccountInfo()
        {
            InitializeComponent();

            // The warning text and the visibility of the settings link both come from the global
            // UI config, so the link can be hidden for clients that have no settings page.
            lblSetAccount.Text = BaseGlobalData.GetInstance().AGUIConfig.DownloadAccErr;
            llblSetAccount.Visible = BaseGlobalData.GetInstance().AGUIConfig.DownloadErrAccSettingsVisible;
        }
        /// <summary>
        /// Snapshot of the accounts checked at the moment downloading starts; both background loops
        /// and the completion check compare their counts against its size.
        /// </summary>
        List<ZallaBexInfo> checkedItems = null;
        Thread threadSaveDB = null;
        Thread threadDownload = null;
        Thread threadGetAccount = null;
        /// <summary>
        /// Position in pnlControl.Controls that StartDownload has reached; it only moves forward,
        /// so each row is looked at once.
        /// </summary>
        private int iIndex = 0;
        /// <summary>
        /// Number of rows currently downloading; StartDownload increments it when a row starts, and
        /// row cancel and download-finished events decrement it.
        /// </summary>
        private int iNowCount = 0;
        /// <summary>
        /// Maximum number of rows allowed to download at the same time.
        /// </summary>
        private int iCount = 3;
        List<ZallaBexInfo> accInfoList = null;
        /// <summary>
        /// Save gate: true while one row's SaveData is in progress, so WaitSaveData hands data to
        /// only one row at a time; accControl_Finished clears it.
        /// </summary>
        private bool isDataToDB = false;
        /// <summary>
        /// 忽略的账户类型 
        /// </summary>
        List<int> ignoreSE = new List<int>();
        /// <summary>
        /// Account type codes to leave out of the list; set it before the form loads, because
        /// getAccInfo reads it from the load thread.
        /// </summary>
        public List<int> IgnoreSE
        {
            get { return ignoreSE; }
            set { ignoreSE = value; }
        }
        #region 接口

        private DateTime _startDate= DateTime.MinValue;
        /// <summary>
        /// Stays DateTime.MinValue unless the user finishes with the cost-data box checked; Step
        /// then copies the picker's start date here.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
        }

        private DateTime _endDate = DateTime.MinValue;
        /// <summary>
        /// Filled under the same rule as StartDate, from the picker's end date.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
        }
        private bool inProcess = false;
        /// <summary>
        /// 数据下载状态
        /// </summary>
        public bool InProcess
        {
            // Becomes true on the first press of the bottom button and is not cleared in this
            // form.
            get { return inProcess; }
        }
        #endregion 


        #region 事件

        private void FrmDownloadAccountInfo_Load(object sender, EventArgs e)
        {
            // The account list is loaded off the UI thread so the form can paint first;
            // InitAccount marshals its control updates back with Invoke.
            threadGetAccount = new Thread(new ThreadStart(InitAccount));
            threadGetAccount.IsBackground = true;
            threadGetAccount.Start();
        }

        private void FrmDownloadAccountInfo_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                // Closing during downloads, while the button reads "全部取消", asks for confirmation;
                // declining cancels the close and stops the account-loading thread.
                if (this.btnPageNext.Text == "全部取消")
                {

                    if (!CheckCancelDownLoading())
                    {
                        e.Cancel = true;
                        if (threadGetAccount != null)
                        {
                            threadGetAccount.Abort();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }

            // Once any download has started, closing reports OK so the caller knows local data may
            // have changed.
            if (isDownload)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private bool isDownload = false;

        private void btnPageNext_Click(object sender, EventArgs e)
        {
            inProcess = true;
            Step(this.btnPageNext.Text);
        }

        private void llblSetAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The user id, the password and a daily key (customer id plus today's yyyyMMdd) are
            // each passed through JaldeTia.Encrypt before going into the query string; the
            // customer id itself goes in plain.
            string url = string.Format("http://portal.example/View/LoginToPage.aspx?userName={0}&password={1}&cid={2}&masterResourceId=12&subResourceId=61&key={3}"
                , JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID)
                , JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord)
                , UserInfoHelper.GetInstance().Account.UserCID
                , JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.UserCID + "_" + DateTime.Now.ToString("yyyyMMdd")));
            CommonFunc.GetInstance().ForwardToWeb(url);
        }

        private void llblSetAccount_MouseEnter(object sender, EventArgs e)
        {
            // The link area spans the five characters of the designer text, so the label acts as a
            // link only while the pointer is over it.
            llblSetAccount.LinkArea = new LinkArea(0, 5);
        }

        private void llblSetAccount_MouseLeave(object sender, EventArgs e)
        {
            llblSetAccount.LinkArea = new LinkArea(0, 0);
        }
        #endregion 

        #region 禁止左右方向键切换设备
        private void xtraTabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The tab headers are hidden, so swallowing Left and Right keeps the keyboard from
            // switching pages behind the button flow.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                e.Handled = true;
        }
        #endregion 

        #region 帐户控件事件
        void checkAccountList_CheckedEvent()
        {
            // The start button is enabled and styled only while the account list reports at least
            // one checked entry.
            bool isCheck = checkAccount.Check;
            if (isCheck)
            {
                CommonFunc.GetInstance().ChangeButtonStyle(btnPageNext, true);
            }
            else
            {
                CommonFunc.GetInstance().ChangeButtonDisableStyle(btnPageNext);
            }
            btnPageNext.Enabled = isCheck;
        }
        void accControl_CancelEvent()
        {
            // A cancelled row frees its download slot and may be the last row outstanding, so
            // completion is rechecked.
            iNowCount--;
            CheckAllTaskIsFinished();
        }
        void accControl_DownLoadFinished()
        {
            // This event only frees a slot so StartDownload can start the next queued row;
            // completion is checked when Finished fires.
            iNowCount--;
        }

        void accControl_Finished(bool isDownLoadAccount)
        {
            // When a row reports that its account data is done, the save gate is reopened so
            // WaitSaveData can hand the next downloaded row to SaveData.
            if (isDownLoadAccount)
            {
                this.isDataToDB = false;
            }
            CheckAllTaskIsFinished();
            
        }
        #endregion 

        /// <summary>
        /// 线程内初始化
        /// </summary>
        private void InitAccount()
        {
            try
            {
                // The data source, check-all and event hookup touch controls, so they run on the
                // UI thread; creating the per-account tables below stays on this background
                // thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    checkAccount.DataSource = getAccInfo();
                    checkAccount.SetCheckedAll();
                    checkAccount.CheckedEvent += new CheckEventHandler(checkAccountList_CheckedEvent);
                    progressPanel.Visible = false;
                    statisticalComboBoxEdit.Init();
                }));
                List<ZallaBexInfo> accList = BaseGlobalData.GetInstance().AccountList;
                foreach (ZallaBexInfo account in accList)
                {
                    // A table is created for every account in the global list, not just the
                    // filtered ones shown to the user.
                    CommonDaoUtil.GetInstance().CreateDataTable(account.Accid);
                }
                
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按选中的个数创建控件并放到Tab1里
        /// </summary>
        private void Run()
        {
            if (checkedItems == null)
            {
                return;
            }
            try
            {
                if (checkedItems.Count > 0)
                {
                    AccountDownloadControl accControl = null;
                    // Rows from any earlier run are removed so the panel holds one row per checked
                    // account, in checked order; StartDownload relies on that order.
                    pnlControl.Controls.Clear();

                    StringBuilder accNameSb = new StringBuilder();

                    for (int i = 0; i < checkedItems.Count; i++)
                    {
                        ZallaBexInfo accinfo = checkedItems[i];
                        accControl = new AccountDownloadControl();
                        if (!chkCostRpt.Checked)
                        {
                            accControl.PnlCostRpt.Visible = false;
                        }
                        accControl.AccountInfo = accinfo;
                        accControl.Name = accinfo.Accname;
                        if (i == 0)
                        {
                            // Rows are stacked vertically. The first sits at y=5; later rows use
                            // i*Height+4, or i*(Height+10)+5 when cost rows are shown. With Height
                            // 40 and i=2 that gives 84 or 105.
                            accControl.Location = new Point(10, i * accControl.Height + 5);
                        }
                        else
                        {
                            if (!chkCostRpt.Checked)
                            {
                                accControl.Location = new Point(10, i * accControl.Height + 4);
                            }
                            else
                            {
                                accControl.Location = new Point(10, i * (accControl.Height + 10) + 5);
                            }
                        }
                        accControl.StartDate =statisticalComboBoxEdit.StartDate;
                        accControl.EndDate =statisticalComboBoxEdit.EndDate;
                        accControl.IsDownloadCostRpt = chkCostRpt.Checked;
                        // Each row reports back through three events: cancel and download-finished
                        // free a slot, and Finished reopens the save gate and runs the completion
                        // check.
                        accControl.CancelEvent += new CancelCurrentEventHandler(accControl_CancelEvent);
                        accControl.DownLoadFinished += new DownLoadFinishedEventHandler(accControl_DownLoadFinished);
                        accControl.Finished += new FinishedEventHandler(accControl_Finished);
                        
                        pnlControl.Controls.Add(accControl);

                        accNameSb.AppendFormat("{0},", accinfo.Accname);
                    }

                    // The names are collected as "a,b," and WriteBusinessLog trims the trailing
                    // comma.
                    WriteBusinessLog(accNameSb);
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        private void StartDownload()
        {
            // Marks that downloading began, so closing the form reports OK even if nothing
            // finishes.
            isDownload = true;
            AGAPICache.ClearAPIsCache();

            AccountDownloadControl accDownloadControl = null;
            // Walks the rows once, starting only those still InQueue. With five rows, rows 0–2
            // start and iNowCount reaches 3; the loop then sleeps in 500 ms steps until a row
            // event lowers the count, and then moves on to row 3.
            while (iIndex < pnlControl.Controls.Count)
            {
                if (iNowCount < iCount)
                {
                    if (pnlControl.Controls[iIndex] is AccountDownloadControl)
                    {

                        accDownloadControl = pnlControl.Controls[iIndex] as AccountDownloadControl;
                        if (accDownloadControl.Status == DownLoadStatus.InQueue)
                        {
                            accDownloadControl.Init();
                            iNowCount++;
                        }
                    }
                    iIndex++;
                }
                else
                {
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// 循环所有的Control，等待所有的数据准备完成后，将数据保存到数据库
        /// </summary>
        private void WaitSaveData()
        {
            int iFinishCount = 0;
            int iTotal = checkedItems.Count;
            bool isShowSetAccLink = false;
            List<string> finishedAccName = new List<string>();

            // Polls every 100 ms until every checked account is counted, either by reaching a
            // terminal state or by being handed to SaveData.
            while (iFinishCount < iTotal)
            {
                foreach (AccountDownloadControl control in pnlControl.Controls)
                {
                    // Queued rows have nothing to report yet, and rows already counted are skipped
                    // so no account is counted twice.
                    if (control.Status == DownLoadStatus.InQueue || finishedAccName.Contains(control.AccountInfo.Accname))
                    {
                        continue;
                    }

                    if (control.IsVisibleSetAccountLink)
                    {
                        isShowSetAccLink = true;
                    }

                    if (control.Status == DownLoadStatus.Finished || control.Status == DownLoadStatus.Error || control.Status == DownLoadStatus.Cancel)
                    {
                        if (!finishedAccName.Contains(control.AccountInfo.Accname))
                        {
                            finishedAccName.Add(control.AccountInfo.Accname);
                            iFinishCount++;
                        }
                    }
                    //下载完成
                    else if (control.Status == DownLoadStatus.DownLoaded)
                    {
                        // Only one downloaded row is saved at a time; the others stay DownLoaded
                        // and are picked up on a later pass once accControl_Finished clears the
                        // gate.
                        if (!isDataToDB)
                        {
                            isDataToDB = true;
                            control.SaveData();
                            finishedAccName.Add(control.AccountInfo.Accname);
                            iFinishCount++;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }

            if (isShowSetAccLink)
            {
                // This loop runs on a background thread, so the warning panel is shown through
                // Invoke.
                this.Invoke(new MethodInvoker(() =>
                {
                    pnlWarning.Visible = true;
                    pnlWarning.Refresh();
                }));
            }
        }

        /// <summary>
        /// 在Tab1时，步骤1的时候
        ///     01  当前按钮Name为"开始下载"，执行Tab2部分，按钮Name设置为“完成”；
        ///     02  当前按钮Name为"全部取消"，退出所有下载中的线程，按钮Name设置为“开始下载”；
        ///         当前按钮Name为"完成"，直接退出Form，转到下载管理界面
        /// </summary>
        private void Step(string btnName)
        {
            // Start: switch the button to cancel mode, show the progress page, build the rows,
            // then start the download thread and the save thread. DoEvents lets the restyled
            // button repaint before the rows are built.
            if (btnName == "开始下载")
            {
                checkedItems = checkAccount.CheckedItems;
                if (checkedItems != null && checkedItems.Count > 0)
                {
                    this.btnPageNext.Text = "全部取消";

                    CommonFunc.GetInstance().ChangeButtonStyle(this.btnPageNext, false);
                    System.Windows.Forms.Application.DoEvents();

                    this.tabControl.SelectedTabPage = this.pageSecond;

                    Run();

                    threadDownload = new Thread(new ThreadStart(StartDownload));
                    threadDownload.IsBackground = true;
                    threadDownload.Start();

                    threadSaveDB = new Thread(new ThreadStart(WaitSaveData));
                    threadSaveDB.IsBackground = true;
                    threadSaveDB.Start();
                }
            

            }
            else if (btnName == "全部取消")
            {
                CheckCancelDownLoading();
            }
            else
            {
                // Finish: stop the save thread and publish the date range only when cost data was
                // requested; setting DialogResult closes the dialog.
                threadSaveDB.Abort();
                //清数据
                this._startDate = DateTime.MinValue;
                this._endDate = DateTime.MinValue;
                if (chkCostRpt.Checked)
                {
                    this._startDate = statisticalComboBoxEdit.StartDate;
                    this._endDate = statisticalComboBoxEdit.EndDate;
                }

                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void setControlText()
        {
            // Row events can arrive on worker threads, so the call is re-posted to the UI thread
            // before touching labels.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(setControlText));
            }
            else
            {
                this.lbl.Text = "下载完成";
                this.btnPageNext.Text = "完成";

                CommonFunc.GetInstance().ChangeButtonStyle(this.btnPageNext, true);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void CheckAllTaskIsFinished()
        {
            int iFinishedCount = 0;

            foreach (AccountDownloadControl accountControl in pnlControl.Controls)
            {
                // Only Finished or Error counts; with cost data on, the row's cost part must also
                // be Finished or Error. Cancelled rows are not counted here, because the
                // cancel-all path calls setControlText itself.
                if (accountControl.Status == DownLoadStatus.Finished ||
                        accountControl.Status == DownLoadStatus.Error)
                {
                    if (chkCostRpt.Checked)
                    {
                        if (accountControl.CostRptControl.Status == DownLoadStatus.Finished ||
                            accountControl.CostRptControl.Status == DownLoadStatus.Error)
                        {
                            iFinishedCount++;
                        }
                    }
                    else
                    {
                        iFinishedCount++;
                    }
                }
            }

            if (checkedItems.Count == iFinishedCount)
            {
                setControlText();
            }
        }

        /// <summary>
        /// 取消所有正在下页面
        /// </summary>
        private bool CheckCancelDownLoading()
        {
            // Returns true only when the user confirms and every step runs without throwing; the
            // closing handler uses false to keep the form open.
            bool isOK = false;

            try
            {
                string strConfirm = "您确定要取消所有正在进行的下载任务吗？";
                SmbMessageBox cms = new SmbMessageBox();
                if (cms.Show(strConfirm, "下载账户", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    isOK = true;
                    DateTime now = DateTime.Now;

                    //退出下载线程
                    threadDownload.Abort();
                    threadSaveDB.Abort();
                    // The handler is detached so that setting DialogResult below closes the form
                    // without a second confirmation.
                    this.FormClosing -= new FormClosingEventHandler(FrmDownloadAccountInfo_FormClosing);
                    //保存下载数据
                    foreach (AccountDownloadControl accControl in pnlControl.Controls)
                    {
                        // Every row gets the same timestamp, so all cancellations share one
                        // moment.
                        SetCancelDownLoadInfo(accControl, now);
                        if (chkCostRpt.Checked)
                        {
                            SetCancelCostRptDlInfo(accControl);
                        }
                    }

                    //当做已完成的处理
                    setControlText();
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                isOK = false;
            }
            return isOK;
        }

        private void SetCancelDownLoadInfo(AccountDownloadControl accControl, DateTime time)
        {
            // Rows already Finished or in Error keep their outcome; only queued, downloading or
            // downloaded rows are cancelled.
            if (accControl.Status != DownLoadStatus.Finished && accControl.Status != DownLoadStatus.Error)
            {
                // Only a row whose download was handed on for saving can hold partly saved data;
                // a row still queued or downloading keeps the account's earlier data.
                bool isSaving = accControl.Status == DownLoadStatus.DownLoaded;
                accControl.SaveDownloadAccResultInfo(2, null);
                // isSaving must be read before this call, because SetStatus overwrites Status with
                // Cancel.
                SetStatus(accControl);

                if (isSaving)
                {
                    accControl.DeleteAccountData();
                }
            }
        }

        private void SetCancelCostRptDlInfo(AccountDownloadControl accControl)
        {
            // Only cost rows still queued or downloading are closed off. They are marked Finished,
            // labelled as cancelled and flagged so no cost report is fetched.
            if (accControl.CostRptControl.Status == DownLoadStatus.InQueue ||
                accControl.CostRptControl.Status == DownLoadStatus.DownLoading)
            {
                accControl.CostRptControl.Status = DownLoadStatus.Finished;
                accControl.CostRptControl.IsNeedDownloadCostReport = false;
                accControl.CostRptControl.SetCostInfo("已取消", "DownLoadCancel.png");
            }
        }

        private void SetStatus(AccountDownloadControl accControl)
        {
            accControl.SetInfo("已取消", "DownLoadCancel.png");
            accControl.Status = DownLoadStatus.Cancel;
            // The row is labelled and set to Cancel before its worker is stopped, so anything that
            // polls Status sees the cancelled state.
            accControl.AbortWorkingThread();
        }

        /// <summary>
        /// 获取百度账户信息
        /// </summary>
        /// <returns></returns>
        private List<ZallaBexInfo> getAccInfo()
        {
            List<ZallaBexInfo> accList = new List<ZallaBexInfo>();

            foreach (ZallaBexInfo account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // An account is kept only if its media type is one this client handles and that
                // type is not in IgnoreSE.
                if (!AppCommonSettingsHelper.GetInstance().Medias.Contains(account.SE)) //过滤掉不属于当前客户端的媒体账户
                {
                    continue;
                }
                if (IgnoreSE.Contains(account.SE))
                {
                    continue;
                }
                accList.Add(account);
            }
            return accList;
        }


        /// <summary>
        /// 记录下载日志
        /// </summary>
        /// <param name="accNameSb"></param>
        private void WriteBusinessLog(StringBuilder accNameSb)
        {
            try
            {
                Dictionary<string, string> dir = new Dictionary<string, string>();
                // Example: "a,b," becomes "a,b". The dates are logged in yyyy-MM-dd form together
                // with the cost-data flag.
                dir.Add("accname", accNameSb.ToString().TrimEnd(','));
                dir.Add("isCostDownloaded", chkCostRpt.Checked.ToString());
                dir.Add("startDate", statisticalComboBoxEdit.StartDate.ToString("yyyy-MM-dd"));
                dir.Add("endDate", statisticalComboBoxEdit.EndDate.ToString("yyyy-MM-dd"));
                BusinessLog.LogInfo("JaldaTix.BizForms.FrmDownloadAccountInfo", "Run", "A03002", dir);

            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer 支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDownloadAccountInfo));
            this.btnPageNext = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblPnl = new System.Windows.Forms.Label();
            this.lblNotice = new System.Windows.Forms.Label();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageFirst = new DevExpress.XtraTab.XtraTabPage();
            this.chkCostRpt = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.statisticalComboBoxEdit = new JaldaTix.Controls.StatisticalComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.checkAccount = new JaldaTix.Controls.CheckAccountList();
            this.pageSecond = new DevExpress.XtraTab.XtraTabPage();
            this.lbl = new System.Windows.Forms.Label();
            this.pnlWarning = new System.Windows.Forms.Panel();
            this.llblSetAccount = new System.Windows.Forms.LinkLabel();
            this.lblSetAccount = new System.Windows.Forms.Label();
            this.picSetAccount = new System.Windows.Forms.PictureBox();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageFirst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCostRpt.Properties)).BeginInit();
            this.pageSecond.SuspendLayout();
            this.pnlWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPageNext
            // 
            this.btnPageNext.AllowFocus = false;
            this.btnPageNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPageNext.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btnPageNext.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPageNext.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnPageNext.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.btnPageNext.Appearance.Options.UseBackColor = true;
            this.btnPageNext.Appearance.Options.UseFont = true;
            this.btnPageNext.Appearance.Options.UseForeColor = true;
            this.btnPageNext.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPageNext.Location = new System.Drawing.Point(498, 8);
            this.btnPageNext.LookAndFeel.SkinName = "Office 2013";
            this.btnPageNext.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnPageNext.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPageNext.Name = "btnPageNext";
            this.btnPageNext.Size = new System.Drawing.Size(76, 26);
            this.btnPageNext.TabIndex = 10;
            this.btnPageNext.Text = "开始下载";
            this.btnPageNext.Click += new System.EventHandler(this.btnPageNext_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoScroll = true;
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.lblPnl);
            this.pnlBottom.Controls.Add(this.btnPageNext);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 354);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(595, 46);
            this.pnlBottom.TabIndex = 11;
            // 
            // lblPnl
            // 
            this.lblPnl.BackColor = System.Drawing.Color.LightGray;
            this.lblPnl.Location = new System.Drawing.Point(0, 0);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPnl.Size = new System.Drawing.Size(583, 1);
            this.lblPnl.TabIndex = 48;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.BackColor = System.Drawing.Color.Transparent;
            this.lblNotice.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNotice.ForeColor = System.Drawing.Color.Black;
            this.lblNotice.Location = new System.Drawing.Point(10, 323);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(471, 20);
            this.lblNotice.TabIndex = 143;
            this.lblNotice.Text = "下载账户操作将更新您所选择的账户在本地的全部内容，但新增的内容不变";
            // 
            // tabControl
            // 
            this.tabControl.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.tabControl.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageFirst;
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl.Size = new System.Drawing.Size(595, 352);
            this.tabControl.TabIndex = 14;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageFirst,
            this.pageSecond});
            this.tabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControl_KeyDown);
            // 
            // pageFirst
            // 
            this.pageFirst.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.pageFirst.Appearance.PageClient.Options.UseBackColor = true;
            this.pageFirst.Controls.Add(this.lblNotice);
            this.pageFirst.Controls.Add(this.chkCostRpt);
            this.pageFirst.Controls.Add(this.labelControl1);
            this.pageFirst.Controls.Add(this.labelControl4);
            this.pageFirst.Controls.Add(this.statisticalComboBoxEdit);
            this.pageFirst.Controls.Add(this.label1);
            this.pageFirst.Controls.Add(this.progressPanel);
            this.pageFirst.Controls.Add(this.checkAccount);
            this.pageFirst.Name = "pageFirst";
            this.pageFirst.Size = new System.Drawing.Size(595, 352);
            this.pageFirst.Text = "pageFirst";
            // 
            // chkCostRpt
            // 
            this.chkCostRpt.Location = new System.Drawing.Point(12, 260);
            this.chkCostRpt.Name = "chkCostRpt";
            this.chkCostRpt.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.chkCostRpt.Properties.Appearance.Options.UseFont = true;
            this.chkCostRpt.Properties.Caption = "同时下载消费数据";
            this.chkCostRpt.Size = new System.Drawing.Size(138, 24);
            this.chkCostRpt.TabIndex = 146;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Location = new System.Drawing.Point(69, 238);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(0, 19);
            this.labelControl1.TabIndex = 145;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl4.Location = new System.Drawing.Point(27, 290);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(368, 20);
            this.labelControl4.TabIndex = 144;
            this.labelControl4.Text = "（包括 点击、展示、消费、点击率、平均点击价格等数据）";
            // 
            // statisticalComboBoxEdit
            // 
            this.statisticalComboBoxEdit.Location = new System.Drawing.Point(156, 260);
            this.statisticalComboBoxEdit.Name = "statisticalComboBoxEdit";
            this.statisticalComboBoxEdit.Size = new System.Drawing.Size(199, 24);
            this.statisticalComboBoxEdit.TabIndex = 143;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 20);
            this.label1.TabIndex = 142;
            this.label1.Text = "请选择您需要下载的媒体账户";
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "";
            this.progressPanel.Description = "";
            this.progressPanel.Location = new System.Drawing.Point(267, 147);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(42, 26);
            this.progressPanel.TabIndex = 141;
            this.progressPanel.Text = "progressPanel1";
            // 
            // checkAccount
            // 
            this.checkAccount.AutoScroll = true;
            this.checkAccount.Check = false;
            this.checkAccount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.checkAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.checkAccount.Location = new System.Drawing.Point(10, 34);
            this.checkAccount.Name = "checkAccount";
            this.checkAccount.Size = new System.Drawing.Size(559, 198);
            this.checkAccount.TabIndex = 140;
            // 
            // pageSecond
            // 
            this.pageSecond.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.pageSecond.Appearance.PageClient.Options.UseBackColor = true;
            this.pageSecond.Controls.Add(this.lbl);
            this.pageSecond.Controls.Add(this.pnlWarning);
            this.pageSecond.Controls.Add(this.pnlControl);
            this.pageSecond.Name = "pageSecond";
            this.pageSecond.Size = new System.Drawing.Size(595, 352);
            this.pageSecond.Text = "pageSecond";
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbl.Location = new System.Drawing.Point(10, 10);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(65, 20);
            this.lbl.TabIndex = 146;
            this.lbl.Text = "下载进度";
            // 
            // pnlWarning
            // 
            this.pnlWarning.BackColor = System.Drawing.Color.White;
            this.pnlWarning.Controls.Add(this.llblSetAccount);
            this.pnlWarning.Controls.Add(this.lblSetAccount);
            this.pnlWarning.Controls.Add(this.picSetAccount);
            this.pnlWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWarning.Location = new System.Drawing.Point(0, 320);
            this.pnlWarning.Name = "pnlWarning";
            this.pnlWarning.Size = new System.Drawing.Size(595, 32);
            this.pnlWarning.TabIndex = 15;
            this.pnlWarning.Visible = false;
            // 
            // llblSetAccount
            // 
            this.llblSetAccount.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(72)))), ((int)(((byte)(54)))));
            this.llblSetAccount.AutoSize = true;
            this.llblSetAccount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.llblSetAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(130)))), ((int)(((byte)(184)))));
            this.llblSetAccount.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.llblSetAccount.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(130)))), ((int)(((byte)(184)))));
            this.llblSetAccount.Location = new System.Drawing.Point(198, 4);
            this.llblSetAccount.Name = "llblSetAccount";
            this.llblSetAccount.Size = new System.Drawing.Size(79, 20);
            this.llblSetAccount.TabIndex = 8;
            this.llblSetAccount.Text = "现在去设置";
            this.llblSetAccount.MouseLeave += new System.EventHandler(this.llblSetAccount_MouseLeave);
            this.llblSetAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSetAccount_LinkClicked);
            this.llblSetAccount.MouseEnter += new System.EventHandler(this.llblSetAccount_MouseEnter);
            // 
            // lblSetAccount
            // 
            this.lblSetAccount.AutoSize = true;
            this.lblSetAccount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSetAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSetAccount.Location = new System.Drawing.Point(31, 4);
            this.lblSetAccount.Name = "lblSetAccount";
            this.lblSetAccount.Size = new System.Drawing.Size(167, 20);
            this.lblSetAccount.TabIndex = 7;
            this.lblSetAccount.Text = "请您修改百度账户后重试!";
            // 
            // picSetAccount
            // 
            this.picSetAccount.Image = ((System.Drawing.Image)(resources.GetObject("picSetAccount.Image")));
            this.picSetAccount.Location = new System.Drawing.Point(10, 6);
            this.picSetAccount.Name = "picSetAccount";
            this.picSetAccount.Size = new System.Drawing.Size(16, 16);
            this.picSetAccount.TabIndex = 6;
            this.picSetAccount.TabStop = false;
            // 
            // pnlControl
            // 
            this.pnlControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlControl.AutoScroll = true;
            this.pnlControl.BackColor = System.Drawing.Color.White;
            this.pnlControl.Location = new System.Drawing.Point(7, 30);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(583, 284);
            this.pnlControl.TabIndex = 9;
            // 
            // FrmDownloadAccountInfo
            // 
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(595, 400);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDownloadAccountInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载账户";
            this.Load += new System.EventHandler(this.FrmDownloadAccountInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDownloadAccountInfo_FormClosing);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageFirst.ResumeLayout(false);
            this.pageFirst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCostRpt.Properties)).EndInit();
            this.pageSecond.ResumeLayout(false);
            this.pageSecond.PerformLayout();
            this.pnlWarning.ResumeLayout(false);
            this.pnlWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetAccount)).EndInit();
            this.ResumeLayout(false);

        }
        private DevExpress.XtraEditors.SimpleButton btnPageNext;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageFirst;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        /// <summary>
        /// Account picker on the first page; its CheckedItems become checkedItems when downloading
        /// starts.
        /// </summary>
        private CheckAccountList checkAccount;
        private DevExpress.XtraTab.XtraTabPage pageSecond;
        private Label label1;
        private Label lblNotice;
        /// <summary>
        /// After Run it holds only AccountDownloadControl rows; the loops here cast every child to
        /// that type.
        /// </summary>
        private System.Windows.Forms.Panel pnlControl;
        private Label lblSetAccount;
        private PictureBox picSetAccount;
        private LinkLabel llblSetAccount;
        private Panel pnlWarning;
        private Label lbl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Supplies the date range given to each row, written to the business log and published
        /// through StartDate and EndDate.
        /// </summary>
        private StatisticalComboBoxEdit statisticalComboBoxEdit;
        /// <summary>
        /// Controls whether cost rows are shown, the row spacing, the completion rule, the
        /// cost-cancel step and whether dates are published on finish.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkCostRpt;
        private Label lblPnl;

        #endregion

       
    }
}
