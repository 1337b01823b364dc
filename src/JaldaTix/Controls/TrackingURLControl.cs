/*
 * Shows one account's URL tracking as a single row: a name label and three panels that share one
 * position, of which only the one brought to the front is visible. Init starts a background thread
 * that runs TrackingURLController.Run with the account info. The controller's refresh events are
 * marshalled onto the UI thread, and a finish or cancel sets the status and raises Finished. Set
 * AccountInfo before Init, because the thread receives the object held at start.
 */
using System;
using System.Windows.Forms;
using TeltaLix.Editor;
using NorraTor.Entity;
using NorraTor.Function;
using AGBaseEntity.Entity;
using System.Threading;

namespace JaldaTix.Controls
{
    public partial class TrackingURLControl : UserControl
    {
        #region ==界面元素==

        /// <summary>
        /// Raised with false both when tracking completes and when it is cancelled.
        /// </summary>
        public event AGEvents.FinishedEventHandler Finished;

        #endregion

        private Thread thread = null;
        /// <summary>
        /// The Status setter, SetCancleDownLoadMsg and the finish handler assign this field and the
        /// controller's Status together, keeping them equal.
        /// </summary>
        private TrackingStatus status = TrackingStatus.None;

        #region ==类/接口/委托等定义==

        private ZallaBexInfo agAccInfo = new ZallaBexInfo();

        private TrackingURLController trackController = new TrackingURLController();

        #endregion

        public TrackingURLControl()
        {
            InitializeComponent();
        }

        public ZallaBexInfo AccountInfo
        {
            get { return agAccInfo; }
            set 
            { 
                agAccInfo = value;
                lblAccName.Text = agAccInfo.Accname;
            }
        }

        public TrackingStatus Status
        {
            set
            {
                trackController.Status = status = value;
            }
            get
            {
                return status;
            }
        }

        public void Init()
        {
            // The ready status and both handlers are set before the thread starts, so Run sees
            // them from its first step.
            trackController.Status = TrackingStatus.ReadyToTracking;
            
            //监听跟踪完成事件
            trackController.TrackingFinished+=new TrackingFinishedEventHandler(TrackController_TrackingFinished);
            //监听界面刷新事件
            trackController.TrackingRefreshInterFace += new RefreshInterFaceEventHandler(TrackController_TrackingRefreshInterFace);
            //启动后台线程执行跟踪
            thread = new Thread(trackController.Run);
            thread.IsBackground = true;
            // The thread keeps the object passed here, so a later AccountInfo assignment does not
            // reach it.
            thread.Start(agAccInfo);
        }

        /// <summary>
        /// 设置提示控件信息
        /// </summary>
        /// <param name="info">提示信息</param>
        /// <param name="picName">提示图片名称</param>
        public void SetInfo(String info,String picName)
        {
           //使用不同的颜色区分是异常提示还是正常的提示
            if (picName.ToLower() == "downloaderror.png")
            {
                // Only the key "DownLoadError.png", matched case-insensitively, turns the text
                // red.
                lblInfo.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lblInfo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            }
            // Bringing this panel to the front hides the progress and waiting panels at the same
            // spot.
            pnlPic.BringToFront();
            lblInfo.Text = info;
            lblInfo.Refresh();
            //设置提示图片信息
            picInfo.Image = imageList.Images[picName];
            picInfo.Refresh();
            // DoEvents processes pending messages so the new text and image paint at once, and it
            // may run other queued UI handlers first.
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// 设置进度条控件进度
        /// </summary>
        public void SetProgress(int step)
        {
            try
            { 
                 pnlProgress.BringToFront();
                 // Step is set to the increment, so each call adds to the current position rather
                 // than setting it, e.g. two calls with 10 from 0 reach 20.
                 progressBar.Properties.Step = step;
                 progressBar.PerformStep();

            }
            catch (Exception ex)
            {
                CLLog.Error("TrackingURLControl.SetProgress()时发生错误！ Source : " + ex.Source, ex);
            }
        }
        /// <summary>
        /// 取消下载
        /// </summary>
        /// <param name="msg">取消信息</param>
        /// <param name="picName">图片名称</param>
        public void SetCancleDownLoadMsg(String msg,String picName)
        {
            //完成状态则不需要改变状态提示信息
            if (status != TrackingStatus.TrackingComplete && status != TrackingStatus.TrackingCancle)
            {
                // Once the status is complete or cancelled this does nothing, so Finished is not
                // raised a second time.
                this.SetInfo(msg, picName);
                trackController.Status = status = TrackingStatus.TrackingCancle;
                //触发取消事件
                if (Finished != null)
                {
                    Finished(false);
                }
            }
        }

        #region  ==事件监听==

        private void TrackController_TrackingRefreshInterFace(int progress, string info, string picName)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker thread until the UI thread has handled the update.
                this.Invoke(new RefreshInterFaceEventHandler(TrackController_TrackingRefreshInterFace), progress, info, picName);
                return;
            }
            //处理状态提示信息
            if (info != null && picName != null )
            {
                // Both info and picName being non-null marks a status message; otherwise progress
                // is treated as a step increment.
                SetInfo(info,picName);
            }
            else//处理进度条信息
            {
                SetProgress(progress);
            }
        }

        #region ==跟踪完成事件处理==
        /// <summary>
        /// There is no Invoke here, so Finished subscribers run on whichever thread raises this
        /// event, and the status is set to complete even after a cancel.
        /// </summary>
        void TrackController_TrackingFinished()
        {
            //更新本控件的状态
            this.trackController.Status = this.status = TrackingStatus.TrackingComplete;
            if(Finished!=null){
                Finished(false);
            }
        }
        #endregion

        #endregion
    }
}
