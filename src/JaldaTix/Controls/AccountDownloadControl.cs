/*
 * Shows one account's download as a row of overlapping panels and hands the real work to a
 * media-specific BaseAccDownLoadController chosen when AccountInfo is set. That controller must
 * exist before Status, Init, SaveData or the other delegating members are used. Init starts a
 * background thread that subscribes to the controller's events, calls GetURL and may then start
 * the embedded cost-report download. The controller reports back through those events, and the
 * handlers update the shared status field and the controller's copy together, refresh the UI
 * through Invoke and raise this control's own Finished, DownLoadFinished and CancelEvent.
 */
using System;
using System.Windows.Forms;
using TeltaLix.Editor;
using AGBaseEntity.Entity;
using DownLoadStatus = AGBaseEntity.Entity.DownLoadStatus;
using System.Threading;
using NorraTor.Entity;
using JaldaTix.Tools;
using JaldaTix.Forms.BizForms.Common;
using NorraTor.Function;
using System.Drawing;
namespace JaldaTix.Controls
{
    public partial class AccountDownloadControl : UserControl
    {
        public event AGEvents.FinishedEventHandler Finished;
        public event AGEvents.CancelCurrentEventHandler CancelEvent;
        public event AGEvents.DownLoadFinishedEventHandler DownLoadFinished;

        private string accName=null;
        ZallaBexInfo _accInfo=null;
        /// <summary>
        /// Kept in step with downLoadController.Status by every setter and handler below; the
        /// cancel link and the cost-report step both branch on it.
        /// </summary>
        private DownLoadStatus status = DownLoadStatus.WAITING;
        private Thread workThread = null;
        private Thread saveDataThread = null;
        private int accid = 0;
        /// <summary>
        /// The delegate instance is kept so UnLoadlinkClickEvent can remove the same handler after
        /// a confirmed cancel.
        /// </summary>
        private LinkLabelLinkClickedEventHandler linkClickEvent = null;
        private EventHandler mouseLeave = null;
        private EventHandler mouseEnter = null;
        private bool isDownloadCostRpt = false;
        private DateTime startDate = DateTime.MinValue;
        private DateTime endDate = DateTime.MinValue;

        private int media = 0;
        private  BaseAccDownLoadController downLoadController = null;

        public AccountDownloadControl()
        {
            InitializeComponent();
            linkClickEvent = new LinkLabelLinkClickedEventHandler(llblCancel_LinkClicked);
            mouseEnter = new EventHandler(llbl_MouseEnter);
            mouseLeave = new EventHandler(llbl_MouseLeave);
            llblCancel.LinkClicked += linkClickEvent;
            llblCancel.MouseEnter += mouseEnter;
            llblCancel.MouseLeave += mouseLeave;
        }

        public bool IsVisibleSetAccountLink
        {
            get { return downLoadController.IsVisibleSetAccountLink; }
        }

        public AGBaseEntity.Entity.DownLoadStatus Status {
            get { return status; }
            // Also writes through to the controller, so AccountInfo must already have created it.
            set {status = value;
                downLoadController.Status = status;
            }
        }

        public NorraTor.Entity.ZallaBexInfo AccountInfo
        {
            get { return _accInfo; }
            set
            {
                _accInfo = value;
                if (_accInfo != null)
                {
                    costRptControl.AccountInfo = _accInfo;
                    lblAccName.Text = accName = _accInfo.Accname;                    
                    accid = _accInfo.Accid;
                    media = _accInfo.MediaId;
                    if (media == 1)
                    {
                        downLoadController = new BaiduAccDownLoadController();
                        lblAccName.Appearance.ImageIndex = 0;
                    }
                    else if (media == 10)
                    {
                        downLoadController = new QihooAccDownLoadController();
                        lblAccName.Appearance.ImageIndex = 1;
                    }
                    downLoadController.AccInfo = _accInfo;
                }
            }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public bool IsDownloadCostRpt
        {
            get { return isDownloadCostRpt; }
            set { isDownloadCostRpt = value; }
        }

        public CostReportDownloadControl CostRptControl
        {
            get { return costRptControl; }
            set { costRptControl = value; }
        }

        public Panel PnlCostRpt
        {
            get { return pnlCostRpt; }
            set { pnlCostRpt = value; }
        }

        public void Init()
        {
            // The maximum must be set before the worker starts, because SetProgress adds steps
            // toward it.
            SetProgressbarMax(100);              
            workThread = new Thread(DownLoad);
            workThread.IsBackground = true;
            workThread.Start();
        }

        public void DeleteAccountData()
        {
            downLoadController.DeleteAccountData();
        }

        public void SaveDownloadAccResultInfo(int status, string msg)
        {
            downLoadController.SaveDownloadAccResultInfo(status, msg);
        }

        public void SetInfo(string info, string picName)
        {
            // Callers include worker threads, so the call is re-run on the UI thread through
            // Invoke.
            if (this.InvokeRequired)
            {
                Invoke(new Action<string,string>(SetInfo ), new object[] { info, picName });
                return;
            }
            // The image name is compared in lower case, so only the error image turns the text
            // red; any other image gives dark grey.
            if (picName.ToLower() == "downloaderror.png")
            {
                lblInfo.ForeColor = Color.Red;
            }
            else
            {
                lblInfo.ForeColor = Color.FromArgb(51, 51, 51);
            }

            llblCancel.Visible = false;
            // pnlPic, pnlProgress and pnlWaiting share one spot in pnlMainMid, so the panel
            // brought to the front is the one that shows.
            pnlPic.BringToFront();

            string infomsg = null;
           
            // Text longer than 25 characters is cut, so a 30-character message shows its first 25
            // characters plus " ...", and the full text goes into the tooltip.
            if (info.Length > 25)
            {
                infomsg = info.Substring(0, 25) + " ...";                
            }
            else infomsg = info; 
            
            lblInfo.Text = infomsg;
            lblInfo.ToolTip = info;
            lblInfo.Refresh();

            // picName is used as a key into imageList, whose keys are the four file names set in
            // the designer.
            picDownLoadInfo.Image = imageList.Images[picName];
            picDownLoadInfo.Refresh();            
            // Pumps pending messages so the new text and image paint at once.
            Application.DoEvents();
        }

        public void SaveData()
        {
            HideCancelLable();
            // The save thread is kept in a field so AbortWorkingThread can stop it.
            saveDataThread = new Thread(downLoadController.SaveData);
            saveDataThread.IsBackground = true;
            saveDataThread.Start();
        }

        public void InitDownLoadDataToDB()
        {
            // Replaces the workThread reference that Init set. InitData runs GetURL and SaveData
            // one after the other on this single thread.
            workThread = new Thread(InitData);
            workThread.IsBackground = true;
            workThread.Start();
        }

        public void AbortWorkingThread()
        {
            try
            {
                // Only the save thread is aborted. Any exception is logged and not rethrown.
                if (saveDataThread != null)
                {
                    saveDataThread.Abort();
                }
            }
            catch (Exception e)
            {
                CLLog.Error( e.Message, e);
            }
        }


        private void DownLoadController_Finished()
        {
            // Marks the account done and raises Finished(true). The cost-report and waiting-cancel
            // paths pass false.
            downLoadController.Status = status = DownLoadStatus.EXPORTDBCOMPLETE;
            SetInfo("已完成", "DownLoadComplete.png");
            if (Finished != null)
            {
                Finished(true);
            }
        }

        private void DownLoadController_DownLoadFinished()
        {
            downLoadController.Status = status = DownLoadStatus.INITCOMPLETE;
            if (DownLoadFinished != null)
            {
                DownLoadFinished();
            }
        }


        private void DownLoadController_DownLoadCancleEventHandler()
        {
            // Marks both this row and the cost report as cancelled, stops the save thread and then
            // tells listeners.
            downLoadController.Status = status = DownLoadStatus.CANCEL;
            costRptControl.SetCostInfo("已取消", "DownLoadCancel.png");
            costRptControl.Status = DownLoadStatus.CANCEL;
            AbortWorkingThread();
            if (CancelEvent != null)
            {
                CancelEvent();
            }
        }

        private void DownLoadController_DownLoadRefreshInterFace( int progress, string info, string picName)
        {
            // A call with both info and picName shows a status message. Otherwise it is a progress
            // update, so (10, null, null) advances the bar by 10.
            if (info != null && picName != null)
            {
                SetInfo(info, picName);
            }
            else
            {
                SetProgress(progress);
            }
        }
        private void SetProgress(int step)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<int>(SetProgress), new object[] { step });
                return;
            }
            pnlProgress.BringToFront();
            // PerformStep adds Step to the current value rather than setting it. With the maximum
            // of 100 from Init, ten calls with 10 fill the bar.
            prgDownAccount.Properties.Step = step;
            prgDownAccount.PerformStep();                      
        }

        private void InitData()
        {
                downLoadController.GetURL(_accInfo, status);
                HideCancelLable();
                // Here SaveData runs on the same thread as GetURL, not on saveDataThread, so
                // AbortWorkingThread does not reach it.
                downLoadController.SaveData();
        }

        private void HideCancelLable()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(HideCancelLable));
                return;
            }
            llblCancel.Visible = false;
        }

        private void CostRptControl_Finished(bool isDownLoadAccount)
        {
            if (Finished != null)
            {
                Finished(false);
            }
        }

        private void llblCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string msg = "您确定取消下载" + "“" + accName + "”账户吗？";
            SmbMessageBox amb = new SmbMessageBox();
            DialogResult result = amb.Show(msg, "下载账户", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                // While still waiting nothing has started, so the row is cancelled locally and
                // recorded as EXPORTDBCOMPLETE, and Finished(false) is raised. Once started, the
                // cancel is passed to the controller instead.
                if (status == DownLoadStatus.WAITING)
                {
                    SetInfo("已取消", "DownLoadCancel.png");
                    downLoadController.Status = status = DownLoadStatus.EXPORTDBCOMPLETE;
                    if (Finished != null)
                    {
                        Finished(false);
                    }
                }
                else
                {
                    downLoadController.SetCancleDownLoadMsg("已取消", "DownLoadCancel.png");
                }
                // Removing the click handler makes later clicks do nothing. The hover handlers
                // stay attached.
                UnLoadlinkClickEvent();
            }           

        }

        private void llbl_MouseLeave(object sender, EventArgs e)
        {
            (sender as LinkLabel).LinkArea = new LinkArea(0, 0);
        }

        private void llbl_MouseEnter(object sender, EventArgs e)
        {
            (sender as LinkLabel).LinkArea = new LinkArea(0, 2);
        }

        private void llblCancel_Enter(object sender, EventArgs e)
        {
            // Moves focus to the name label, so the cancel link never keeps keyboard focus.
            lblAccName.Focus();
        }

        private bool IsUserCancel()
        {
            return status == DownLoadStatus.CANCEL;
        }

        private void UnLoadlinkClickEvent()
        {
            llblCancel.LinkClicked -= linkClickEvent;      
        }

        private void DownLoad()
        {
            status = DownLoadStatus.INIT;            
            // Handlers are attached before GetURL so that events raised during it are handled.
            // Each call of DownLoad attaches them again.
            downLoadController.DownLoadRefreshInterFace += DownLoadController_DownLoadRefreshInterFace;
            downLoadController.DownLoadCancleEventHandler += DownLoadController_DownLoadCancleEventHandler;           
            downLoadController.DownLoadFinished += DownLoadController_DownLoadFinished;
            downLoadController.Finished += DownLoadController_Finished;
            downLoadController.GetURL(_accInfo,status);

            // Runs only after GetURL returns, on the same worker thread.
            DownLoadCostRpt();
        }

        private void DownLoadCostRpt()
        {
            if (isDownloadCostRpt)
            {
                // Starts only if neither the account nor the cost report has been cancelled; the
                // dates are copied in before DownloadCostReportData.
                if (status != DownLoadStatus.CANCEL && costRptControl.Status != DownLoadStatus.CANCEL)
                {
                    costRptControl.StartDate = startDate;
                    costRptControl.EndDate = endDate;
                    costRptControl.IsNeedDownloadCostReport = true;                    
                    costRptControl.ProgressBring2Front();
                    CostRptControl.Finished += CostRptControl_Finished;
                    costRptControl.DownloadCostReportData();
                }
            }
        }

        private void SetProgressbarMax(int maxValue)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<int>(SetProgressbarMax), new object[] { maxValue });
                return;
            }
            pnlProgress.BringToFront();
            prgDownAccount.Properties.Minimum = 0;
            prgDownAccount.Properties.Maximum = maxValue;
            Application.DoEvents();
        }
    }
}
