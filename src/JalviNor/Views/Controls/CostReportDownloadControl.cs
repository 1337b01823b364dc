/*
 * Shows the result of downloading cost report data for a date range. A progress panel and a result
 * panel with an icon and text occupy the same spot, and whichever one is brought to the front is
 * visible. Callers set IsNeedDownloadCostReport, StartDate and EndDate, then call
 * DownloadCostReportData, which downloads through CostDataUtil, shows the outcome and raises
 * Finished. SetCostInfo and ProgressBring2Front marshal to the UI thread with Invoke, so they can
 * be called from a worker thread.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using JalviNor.Dao;
using NorraTor.Function;

namespace JalviNor.Views.Controls
{
    public partial class CostReportDownloadControl : UserControl
    {
        private bool _isNeedDownloadCostReport = false;
        private DateTime _startDate = DateTime.MinValue;
        private DateTime _endDate = DateTime.MinValue;

        public CostReportDownloadControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 是否需要下载消费报告报表
        /// </summary>
        public bool IsNeedDownloadCostReport
        {
            get { return _isNeedDownloadCostReport; }
            set { _isNeedDownloadCostReport = value; }
        }

        /// <summary>
        /// 消费报告报表开始时间
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        /// <summary>
        /// 消费报告报表结束时间
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public void DownloadCostReportData()
        {
            // When the flag is false, nothing is downloaded and Finished is not raised.
            if (_isNeedDownloadCostReport)
            {
                bool isDownLoadOk = CostDataUtil.GetInstance().DownloadCostData(_startDate, _endDate);

                if (isDownLoadOk)
                {
                    this.SetCostInfo("已完成", "DownLoadComplete.png");
                }
                else
                {
                    this.SetCostInfo("下载失败", "DownLoadError.png");
                }

                // Finished fires after the status is shown, whether the download succeeded or
                // failed.
                if (dq != null)
                    dq();
            }
        }

        private FinishedEventHandler dq;

        public event FinishedEventHandler Finished
        {
            // Synchronized takes a lock on this control instance, so adding and removing handlers
            // cannot interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dq += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dq -= value;
            }
        }

        public void ProgressBring2Front()
        {
            if (pnlCostProgress.InvokeRequired)
                this.Invoke((Action)(this.ProgressBring2Front));
            else
                pnlCostProgress.BringToFront();
        }

        /// <summary>
        /// picName must be one of the image keys registered on the designer's imageList. The error
        /// image, matched regardless of case, also turns the text red.
        /// </summary>
        public void SetCostInfo(string info, string picName)
        {
            if (this.InvokeRequired)
                this.Invoke((Action<string, string>)(this.SetCostInfo), info, picName);
            else
            {
                if (picName.ToLower() == "downloaderror.png")
                    this.lblCostInfo.ForeColor = Color.Red;
                else
                {
                    this.lblCostInfo.ForeColor = Color.FromArgb(51, 51, 51);
                }
                this.pnlCostPic.BringToFront();
                this.lblCostInfo.Text = info;
                this.lblCostInfo.Refresh();
                this.picCostDownLoadInfo.Image = imageList.Images[picName];
                this.picCostDownLoadInfo.Refresh();
            }
        }
    }
}
