/*
 * Shows one account's cost-data download as a row with a name label, a waiting panel, a progress
 * panel and a result panel, all placed in the same spot. Setting AccountInfo picks a downloader by
 * MediaId and shows the account name and icon. The caller sets the dates and
 * IsNeedDownloadCostReport, then calls DownloadCostReportData. That call may run on another
 * thread, because the methods that update the screen marshal themselves with Invoke. The cancel
 * link and the end of the download both raise Finished, and a status of Finished keeps the
 * download path from raising it a second time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AGBaseEntity.Entity;

namespace JaldaTix.Controls
{
    public partial class CostReportDownloadControl : UserControl
    {
        public CostReportDownloadControl()
        {
            InitializeComponent();
            linkCancel.LinkClicked += linkCancel_LinkClicked;
            linkCancel.MouseEnter += llbl_MouseEnter;
            linkCancel.MouseLeave += llbl_MouseLeave;
        }

        #region 成员变量
        /// <summary>
        /// 是否需要下载消费数据
        /// </summary>
        private bool _isNeedDownloadCostReport = false;
        /// <summary>
        /// 数据下载起始时间
        /// </summary>
        private DateTime _startDate = DateTime.MinValue;
        /// <summary>
        /// 数据下载终止时间
        /// </summary>
        private DateTime _endDate = DateTime.MinValue;
        /// <summary>
        /// 账户名称
        /// </summary>
        private String _accName = String.Empty;
        /// <summary>
        /// 账户参数信息
        /// </summary>
        private NorraTor.Entity.ZallaBexInfo _accInfo = null;
        /// <summary>
        /// 报表下载状态
        /// </summary>
        private DownLoadStatus _status = DownLoadStatus.Ready;
        /// <summary>
        /// 获取消费数据实例
        /// </summary>
        private TeltaLix.Interface.ICostDataDownload _costDataUtil = null;
        #endregion
        #region 公共属性
        /// <summary>
        /// 获取或设置给账户是否需要下载消费数据
        /// </summary>
        public bool IsNeedDownloadCostReport
        {
            get { return _isNeedDownloadCostReport; }
            set { _isNeedDownloadCostReport = value; }
        }
        /// <summary>
        /// 获取或设置账户参数信息
        /// </summary>
        public NorraTor.Entity.ZallaBexInfo AccountInfo
        {
            get { return _accInfo; }
            set
            {
                _accInfo = value;
                if (_accInfo != null)
                {
                    _accName = _accInfo.Accname;
                    lblAccountName.Text = "账户名称：" + _accName;
                    // AccountInfo must be set before DownloadCostReportData is called, because the
                    // downloader is created only here.
                    this._costDataUtil = TeltaLix.AppCommonSettingsHelper.GetInstance().GetCostDataUtil(_accInfo.MediaId);
                    this._costDataUtil.AccountInfo = _accInfo;
                    // MediaId 1 uses icon 0 and MediaId 10 uses icon 1. Any other id keeps the
                    // icon shown before.
                    if (this._accInfo.MediaId == 1)
                    {
                        this.lblAccountName.Appearance.ImageIndex = 0;
                    }
                    else if (this._accInfo.MediaId == 10)
                    {
                        this.lblAccountName.Appearance.ImageIndex = 1;
                    }
                }
            }
        }

        public bool AccountNameVisible
        {
            get { return this.lblAccountName.Visible; }
            set { this.lblAccountName.Visible = value; }
        }
        /// <summary>
        /// 获取或设置报表下载起始时间
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        /// <summary>
        /// 获取或设置报表下载终止时间
        /// </summary>
        public DateTime EndDate
        {
            get { return this._endDate; }
            set { _endDate = value; }
        }
        public DownLoadStatus Status
        {
            get
            {
                return this._status;
            }
            set { this._status = value; }
        }
        #endregion
        #region 公共方法
        #region 下载消费数据
        /// <summary>
        /// When no download is needed, the status goes from Running to Completed and Finished is
        /// not raised.
        /// </summary>
        public void DownloadCostReportData()
        {
            _status = DownLoadStatus.Running;
            if (_isNeedDownloadCostReport)
            {
                int downCostOk = _costDataUtil.DownloadCostData(_startDate, _endDate);
                // 1 means done, 0 means failed and 2 means cancelled. Any other code leaves the
                // result panel as it was.
                if (downCostOk == 1)
                    SetCostInfo("已完成", "DownLoadComplete.png");
                else if (downCostOk == 0)
                    SetCostInfo("下载失败", "DownLoadError.png");
                else if (downCostOk == 2)
                    SetCostInfo("已取消", "DownLoadCancel.png");

                // A status of Finished means the cancel link was used during the download and has
                // already raised Finished, so it is not raised again here.
                bool userCancelled = _status == DownLoadStatus.Finished;
                _status = DownLoadStatus.Completed;
                if (!userCancelled && this.Finished!=null)
                {
                    Finished(false);
                }
            }
            _status = DownLoadStatus.Completed;
        }
        #endregion
        #region 将进度条提前
        public void ProgressBring2Front()
        {
            // Brings the progress panel above the waiting and result panels, which share its
            // position.
            if (this.pnlCostProgress.InvokeRequired)
            {
                Invoke(new Action(ProgressBring2Front));
            }
            else
            {
                pnlCostProgress.BringToFront();
            }
        }
        #endregion
        #region 设置下载信息
        public void SetCostInfo(string info, string picName)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<string, string>(this.SetCostInfo), info, picName);
            }
            else
            {
                // The picture name is compared without regard to case. Only the error icon turns
                // the text red.
                if (picName.ToLower() == "downloaderror.png")
                {
                    this.lblCostInfo.ForeColor = Color.Red;
                }
                else
                {
                    this.lblCostInfo.ForeColor = Color.FromArgb(51, 51, 51);
                }
                // Brings the result panel above the progress and waiting panels. Refresh repaints
                // the label and picture at once, and the cancel link is hidden because the
                // download has ended.
                pnlCostPic.BringToFront();
                lblCostInfo.Text = info;

                lblCostInfo.Refresh();
                picCostDownLoadInfo.Image = imageList.Images[picName];
                picCostDownLoadInfo.Refresh();
                linkCancel.Visible = false;

            }
        }
        #endregion
        #endregion
        #region 事件
        #region 取消消费数据下载
        /// <summary>
        /// 取消消费数据下载
        /// </summary>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = "您确定取消下载“" + _accName + "”账户的消费数据吗？";
            JaldaTix.Forms.BizForms.Common.SmbMessageBox aagMsgBox = new JaldaTix.Forms.BizForms.Common.SmbMessageBox();
            if (aagMsgBox.Show(message, "下载消费数据",
                             MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The status is set to Finished before IsUserCancel, so a download that returns
                // afterward will not raise Finished a second time.
                SetCostInfo("已取消", "DownLoadCancel.png");
                _isNeedDownloadCostReport = false;
                _status = DownLoadStatus.Finished;
                this._costDataUtil.IsUserCancel = true;
                if (this.Finished != null)
                {
                    Finished(false);
                }
            }
        }
        #endregion
        #region 添加文本样式

        private void llbl_MouseLeave(object sender, EventArgs e)
        {
            (sender as LinkLabel).LinkArea = new LinkArea(0, 0);
        }

        /// <summary>
        /// Makes the two-character link text clickable and styled as a link only while the mouse is
        /// over it; MouseLeave sets an empty area again.
        /// </summary>
        private void llbl_MouseEnter(object sender, EventArgs e)
        {
            (sender as LinkLabel).LinkArea = new LinkArea(0, 2);
        }

        #endregion
        #region 完成事件
        public event AGEvents.FinishedEventHandler Finished;
        #endregion
        #endregion
    }
}
