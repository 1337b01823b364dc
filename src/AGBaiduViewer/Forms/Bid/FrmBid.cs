/*
 * Runs the bid-execution window, which works in three modes: normal (run a scheme or bid at once),
 * cycle (repeated rounds) and timing. When the form is shown, it creates a one-second timer and
 * starts a load thread for the current mode. The execute buttons check keyword regions, then start
 * an STA work thread. Thread-pool callbacks marshal progress and completion back onto the UI
 * thread through Invoke. Closing while running asks the user first, interrupts the queue and keeps
 * the window open until the work stops. Minimising hides the form, and subscribers learn of hide,
 * progress and completion through four custom events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TordaRex;
using TordaRex.Controls;
using AGBidHelper.Entity;
using TeltaLix;
using TeltaLix.Bid;
using NorraTor.RENTETIX;
using JaldaTix;
using JaldaTix.Forms;
using NorraTor.Function;
using TordaRex.Forms;
using System.Threading;
using AGBidHelper.Utils;
using JaldaTix.Forms.BizForms;
using AGBaseEntity.Entity;
using AGBaiduViewer.Forms;
using JaldaTix.Forms.BizForms.Common;
using DevExpress.XtraGrid.Columns;
using System.Collections.Concurrent;
using IServerCrawler;
using GarraVia.Entity;

namespace AGBaiduViewer.Forms.Bid
{
    /// <summary>
    /// 竞价执行窗口。
    /// </summary>
    public partial class FrmBid : DevExpress.XtraEditors.XtraForm, TordaRex.Interface.IHiddenForm
    {
        /// <summary>
        /// Each event accessor adds or removes handlers on its own private delegate field, and the
        /// matching On… method raises it only when that field is non-null.
        /// </summary>
        public event FormChangedEventHandler FormChangedEvent
        {
            add { ay += value; }
            remove { ay -= value; }
        }

        public event FormHideEventHandler FormHideEvent
        {
            add { az += value; }
            remove { az -= value; }
        }

        public event FormRequestRestoreEventHandler FormRequestRestoreEvent
        {
            add { ba += value; }
            remove { ba -= value; }
        }

        public event BidCompleteEventDelegate BidCompleteEvent
        {
            add { bb += value; }
            remove { bb -= value; }
        }

        /// <summary>
        /// Called before a cycle round starts. It runs its body through Invoke because thread-pool
        /// code calls it and controls must be touched on the UI thread. The progress maximum is
        /// SharedArgCount times bidSectionCnt, so 50 shared arguments and 3 sections give a bar of
        /// 150 steps.
        /// </summary>
        private void threadPool_beforeStart_cycle()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.progressBar.Properties.Maximum = SharedArgCount * bidSectionCnt;
                // Only cycle mode writes a round-start line to displayBox2; the label, start time,
                // timer and reset of displayBox1 apply to every caller.
                if (Mode == BidMode.Cycle)
                {
                    writeDisplayBox(displayBox2, string.Format("{0}  第{1}轮竞价开始\r\n", execute_startTime.ToString("yyyy/MM/dd HH:mm"), roundCnt));
                }

                this.lb_cycleBidMsg.Visible = true;
                this.lb_cycleBidMsg.Text = string.Format("正在进行第{0}轮竞价", roundCnt);
                this.txt_execute_startTime.Text = execute_startTime.ToString("yyyy/MM/dd HH:mm:ss");
                timer.Start();
                this.txt_finish_cap.Visible = false;
                this.txt_finish_time.Visible = false;
                displayBox1.Text = string.Empty;
                this.progressBar.EditValue = 0;
            }));
        }

        /// <summary>
        /// 转化推广地域服务
        /// </summary>
        private RemoteRegion TransApiRegion(int regionId)
        {
            // regionName stays null when no entry in RemoteRegionList has the id, and the result
            // is then built with a null name.
            string regionName = null;
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            RemoteRegion resultRegion = null;
            try
            {
                List<RemoteRegion> lstRegion = BaseAppSetting.GetInstance().RemoteRegionList;
                foreach (RemoteRegion Region in lstRegion)
                {
                    if (Region.RegionId == regionId)
                    {
                        regionName = Region.RegionName;
                        break;
                    }
                }
                // A non-zero id is mapped through AreaCodeMap. For example, id 5 named "X" in the
                // list becomes RemoteRegion(AreaCodeMap[5], "X"). Id 0 gets the fixed pair 9999999
                // and "本地".
                if (regionId != 0)
                {
                    resultRegion = new RemoteRegion(setting.AreaCodeMap[regionId], regionName);
                }
                else
                {
                    resultRegion = new RemoteRegion(9999999, "本地");
                }

            }
            catch (Exception e)
            {
                // Any exception from the lookups is logged, and null is returned to the caller.
                CLLog.Error(e.Message, e);
            }
            return resultRegion;
        }

        /// <summary>
        /// 转化推广地域服务
        /// </summary>
        private RemoteRegion TransApiRegion(RemoteRegion region)
        {
            RemoteRegion resultRegion = null;
            // A null region takes the same 9999999 and "本地" result as id 0 in the int overload;
            // any other region is resolved by its RegionId.
            if (region == null)
                resultRegion = new RemoteRegion(9999999, "本地");
            else
                resultRegion = TransApiRegion(region.RegionId);
            return resultRegion;
        }

        private RemoteRegion getRegion(DevExpress.XtraEditors.ImageComboBoxEdit cmbAgent)
        {
            RemoteRegion region = null;
            // EditValue is parsed as an int. Unparsable text leaves temp at 0, so both that and
            // any non-positive id return null rather than a region.
            string regionid = cmbAgent.EditValue.ToString();
            int temp = 0;
            Int32.TryParse(regionid, out temp);
            if (temp != 0 && temp > 0)
            {
                region = new RemoteRegion(temp, cmbAgent.Text.ToString());
            }
            return region;
        }

        /// <summary>
        /// 线程池全部方案出价完成时调用
        /// </summary>
        private void threadPool_AllTaskEndded_normal()
        {
            // Invoke makes afterBidCompleted run on the UI thread, since the thread pool raises
            // this from a worker thread.
            this.Invoke(new MethodInvoker(() =>
            {
                this.afterBidCompleted();
            }));
        }

        /// <summary>
        /// 线程池全部方案出价完成时调用
        /// </summary>
        private void threadPool_AllTaskEndded_cycle()
        {
            // In cycle mode, finishing all tasks only shows the finish fields and stops the
            // elapsed-time timer; the form stays open for the next round.
            this.Invoke(new MethodInvoker(() =>
            {
                this.txt_finish_time.Visible = true;
                this.txt_finish_cap.Visible = true;
                timer.Stop();
            }));
        }

        private void FrmBidExcution_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // While bidding runs, closing needs confirmation. On OK both cancel flags are set.
                // The close then goes ahead only if bidding had already completed; otherwise the
                // window stays open while the queue is interrupted.
                if (this.running)
                {
                    SmbMessageBox msgBox = new SmbMessageBox();
                    string msg = null;
                    if (this.mode == BidMode.Cycle)
                        msg = "您确定要停止循环竞价操作吗吗？";
                    else
                        msg = "确定停止此次竞价调整吗？";
                    if (DialogResult.OK == msgBox.Show(msg, "停止", MessageBoxButtons.OKCancel))
                    {
                        this.cancelBid = true;
                        this.b_isCanceled = true;
                        if (!this.isBidCompleted)
                        {
                            try
                            {
                                // The queue is interrupted first, then the timer is stopped and
                                // bidTool.IsBreakAll is set. The progress panel and the disabled
                                // close button tell the user that termination is under way.
                                this.threadPool.InterruptQueue();
                                //加入取消定时竞价----------------------
                                this.timer.Stop();
                                this.timer.Enabled = false;
                                this.progressPanel1.Caption = "正在终止调价";
                                this.progressPanel1.Description = "请稍等...";
                                this.progressPanel1.Visible = true;
                                bidTool.IsBreakAll = true;
                                this.btn_closeCancel.Enabled = false;
                            }
                            catch (Exception ex)
                            {
                                CLLog.Error(ex.Message, ex);
                            }

                            // Cancelling the close keeps the form alive until the running work has
                            // wound down.
                            e.Cancel = true;//不关闭窗口
                        }
                    }
                    else
                        e.Cancel = true;//不关闭窗口
                }
                else
                {
                    if (this.timer.Enabled)
                        this.timer.Enabled = false;

                    // When no execution has taken place, the keyword list is cleared and set to
                    // null. RefreshOtherControls checks for null for this reason.
                    if (!this.executeYn)
                    {
                        this.keywordList.Clear();
                        this.keywordList = null;
                    }

                    // A load thread that is still running is aborted so it does not outlive the
                    // form.
                    if (loadThread != null && loadThread.ThreadState == ThreadState.Running)
                    {
                        loadThread.Abort();
                    }
                }
                // The shared crawler is stopped only when the form is really closing, not when the
                // close was cancelled above.
                if (!e.Cancel)
                    CrawlUtil.GetInstance().Stop();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void xtraTabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press is marked handled, so the tab control does not process it further.
            e.Handled = true;
        }

        /// <summary>
        /// 执行方案，开始执行
        /// </summary>
        private void btn_execute_Click(object sender, EventArgs e)
        {
            bool canExecute = true;
            // Instant bids skip the region traffic check. For other bids, choosing Cancel in the
            // prompt stops execution.
            if (!this.bidInstantly)
            {
                canExecute = CheckRegionValid();
            }
            if (canExecute)
            {
                this.xtraTabControl1.SelectedTabPage = this.tabPage_execute;
                this.execute_startTime = DateTime.Now;

                this.Invoke(new MethodInvoker(() =>
                {
                    txt_execute_startTime.Text = execute_startTime.ToString("yyyy/MM/dd HH:mm:ss");
                }));

                // The timer is started here only for non-instant, non-timing runs. FrmBid_Shown
                // has already enabled it for instant bids and started it for timing mode.
                if (!this.bidInstantly && this.mode != BidMode.Timing)
                {
                    timer.Enabled = true;
                    timer.Start();
                }

                this.workThread = new Thread(this.execute_normal);
                // The apartment state must be set before Start. The work thread is STA, unlike the
                // load threads.
                workThread.ApartmentState = ApartmentState.STA;
                workThread.Start();
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_history_Click(object sender, EventArgs e)
        {
            FrmAppRecord frmAppRecord = new FrmAppRecord(FrmAppRecord.RecordTab.Bid)
            {
                ScheamID = SchemeUtil.GetInstance().Scheme
            };
            frmAppRecord.ShowDialog();
        }

        /// <summary>
        /// Write-only property that sets the button's Enabled state and applies the matching
        /// enabled or disabled style from CommonFunc.
        /// </summary>
        private bool BtnExecuteEnabled
        {

            set
            {
                btn_execute.Enabled = value;
                if (value)
                    AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonStyle(btn_execute, true);
                else
                    AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonDisableStyle(btn_execute);
            }
        }

        private bool BtnCycleExecuteEnabled
        {
            set
            {
                btn_cycleExecute.Enabled = value;
                if (value)
                    AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonStyle(btn_cycleExecute, true);
                else
                    AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonDisableStyle(btn_cycleExecute);
            }
        }

        private void btn_previous_Click(object sender, EventArgs e)
        {
            this.xtraTabControl1.SelectedTabPage = this.tabPage1;
        }

        private void btn_closeCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmBid_Shown(object sender, EventArgs e)
        {
            try
            {
                // The System.Timers.Timer fires Elapsed every second on a thread-pool thread, not
                // on the UI thread.
                timer = new System.Timers.Timer();
                this.timer.Interval = 1000;
                this.timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                if (this.bidInstantly)
                {
                    timer.Enabled = true;
                }
                else
                {
                    timer.Enabled = false;
                }

                // The mode decides which loader runs on a background thread. Timing mode also
                // starts the timer at once, before loading.
                if (Mode == BidMode.Normal)
                {
                    CLLog.Error("运行执行方案、立即竞价。");
                    loadThread = new Thread(this.load_normal);
                    loadThread.Start();
                }
                else if (this.mode == BidMode.Cycle)
                {
                    CLLog.Error("运行循环竞价。");

                    loadThread = new Thread(this.load_cycle);
                    loadThread.Start();
                }
                else if (this.mode == BidMode.Timing)
                {
                    timer.Enabled = true;
                    timer.Start();
                    CLLog.Error("运行定时竞价。");
                    loadThread = new Thread(this.load_timing);
                    loadThread.Start();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void FrmBid_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Completion is reported to subscribers on every close, whether or not bidding
            // finished or was cancelled.
            OnBidCompleteEvent();
        }

        private void labelControl6_Click(object sender, EventArgs e)
        {
            FrmSelectScheme frmSelectScheme = new FrmSelectScheme();

            frmSelectScheme.SchemeId = SchemeUtil.GetInstance().Scheme;

            // After a new scheme is confirmed, the shared SchemeUtil scheme, the region control
            // and the caption are updated. The normal loader then runs again on a new thread.
            if (frmSelectScheme.ShowDialog() == DialogResult.OK)
            {
                SchemeUtil.GetInstance().Scheme = frmSelectScheme.SchemeId;
                bidRegionControl1.Scheme = frmSelectScheme.SchemeId;
                lbSchemeCap1.Text = SchemeUtil.GetInstance().GetSchemeName();

                this.loadThread = new Thread(this.load_normal);
                this.loadThread.Start();
            }
        }

        private void lb_selectScheme2_Click(object sender, EventArgs e)
        {
            FrmSelectScheme frmSelectScheme = new FrmSelectScheme();

            frmSelectScheme.SchemeId = SchemeUtil.GetInstance().Scheme;

            // This is the cycle-mode version of the scheme switch. It updates bidRegionControl2
            // and reloads with load_cycle.
            if (frmSelectScheme.ShowDialog() == DialogResult.OK)
            {
                SchemeUtil.GetInstance().Scheme = frmSelectScheme.SchemeId;
                bidRegionControl2.Scheme = frmSelectScheme.SchemeId;
                lbSchemeCap2.Text = SchemeUtil.GetInstance().GetSchemeName();

                this.loadThread = new Thread(this.load_cycle);
                this.loadThread.Start();
            }
        }

        private void btn_cycleExecute_Click(object sender, EventArgs e)
        {
            // Cycle execution always runs the region check, then starts the timer and an STA work
            // thread running execute_cycle.
            bool canExecute = CheckRegionValid();
            if (canExecute)
            {
                this.xtraTabControl1.SelectedTabPage = this.tabPage_execute;
                this.execute_startTime = DateTime.Now;

                txt_execute_startTime.Text = execute_startTime.ToString("yyyy/MM/dd HH:mm:ss");
                timer.Enabled = true;
                timer.Start();

                this.workThread = new Thread(this.execute_cycle);
                workThread.ApartmentState = ApartmentState.STA;
                workThread.Start();
            }
        }

        /// <summary>
        /// 循环竞价未开始时的取消
        /// </summary>
        private void btn_cancel1_Click(object sender, EventArgs e)
        {
            // The scheme that was active when the form opened is restored before closing, so a
            // scheme picked here is dropped on cancel.
            AGBidHelper.Utils.SchemeUtil.GetInstance().Scheme = initSchemeId;
            this.Close();
        }

        private void simpleButton1_Click_1(object sender, EventArgs e)
        {
            AGBidHelper.Utils.SchemeUtil.GetInstance().Scheme = initSchemeId;
            this.Close();
        }

        private void linklabel_MouseEnter(object sender, EventArgs e)
        {
            LinkLabel label = sender as LinkLabel;
            // On hover the first two characters become a link; leaving sets the link area to
            // empty.
            label.LinkArea = new LinkArea(0, 2);
        }

        private void linklabel_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel label = sender as LinkLabel;
            label.LinkArea = new LinkArea(0, 0);

        }

        /// <summary>
        /// 解决弹出对话框时，左键白屏的问题。
        /// </summary>
        /// <param name="c"></param>
        /// <param name="enabled"></param>
        private void SetControlEnabled(System.Windows.Forms.Control c, bool enabled)
        {
            // Enabling clears the WS_DISABLED bit in the window style through SetWindowLong.
            // Disabling adds it. Control.Enabled is left unchanged either way.
            if (enabled)
            {
                SetWindowLong(c.Handle, GWL_STYLE, ~WS_DISABLED & GetWindowLong(c.Handle, GWL_STYLE)); //#Enable
            }
            else
            {
                SetWindowLong(c.Handle, GWL_STYLE, WS_DISABLED + GetWindowLong(c.Handle, GWL_STYLE)); //# disable
            }
        }

        protected override void WndProc(ref Message msg)
        {
            // 0x112 with 0xF020 is the Win32 WM_SYSCOMMAND minimise command. The form hides and
            // raises FormHideEvent instead, and the base handler is skipped, so the window never
            // actually minimises.
            if (msg.Msg == 0x112 && (int)msg.WParam == 0xF020)
            {
                this.Hide();
                this.OnFormHiddenEvent();
            }
            else
            {
                base.WndProc(ref msg);
            }
        }

        private void OnFormChangedEvent(object state)
        {
            if (ay != null)
                ay(state);
        }

        private void OnFormHiddenEvent()
        {
            // The hide notification carries the completed count, the total keyword count and the
            // current text of displayBox1 as a progress snapshot.
            if (az != null)
                az(new BidProgressInfo(completeCnt, keywordList.Count, this.displayBox1.Text));
        }

        private void OnFormRequestRestoreEvent()
        {
            // A restore request is raised only while the form is hidden.
            if (ba != null)
                if (!Visible)
                    ba();
        }

        private void OnBidCompleteEvent()
        {
            if (bb != null)
                bb(this, new JaldaTix.BidCompleteEventArgs(this.KeywordList));
        }

        /// <summary>
        /// 通知其他控件，竞价进度。
        /// </summary>
        private void RefreshOtherControls(int bidOverCount, string message)
        {
            // Progress goes out only while keywordList exists. The total in each BidProgressInfo
            // is the keyword count, so 30 done out of 120 keywords reports 30 and 120.
            if (keywordList != null)
            {
                BidProgressInfo info = new BidProgressInfo(bidOverCount, keywordList.Count, message);
                OnFormChangedEvent(info);
            }

        }

        #region 无流量匹配地域关键字提示框

        /// <summary>
        /// 查找是否有流量不足
        /// </summary>
        /// <returns></returns>
        private bool CheckRegionValid()
        {
            bool isValid = true;
            try
            {
                List<AGEnterpriseKeywordInfo> errorList = new List<AGEnterpriseKeywordInfo>();
                BidController bc = new BidController();
                // Only strategies whose panel is checked and that hold at least one keyword are
                // checked. Failures from each account are added to one list.
                foreach (string id in this.strategyDic.Keys)
                {
                    if (this.strategyPnlDic[id].Checked)
                    {
                        IList<AGEnterpriseKeywordInfo> lkw = strategyDic[id];
                        if (lkw != null && lkw.Count > 0)
                        {
                            List<AGEnterpriseKeywordInfo> lstError = null;
                            int accountID = AGAPICache.GetAccID(id);
                            // Cycle mode reads the region from bidRegionControl2 and the other
                            // modes read it from bidRegionControl1. The region id is mapped
                            // through AreaCodeMap before it goes to CheckIsInRegion.
                            int regionId = this.mode == BidMode.Cycle ? this.bidRegionControl2.RegionId : this.bidRegionControl1.RegionId;
                            bool retFlag = bc.CheckIsInRegion(accountID, BaseAppSetting.GetInstance().AreaCodeMap[regionId], lkw, ref lstError);
                            if (!retFlag)
                            {
                                errorList.AddRange(lstError);
                            }
                        }
                    }
                }

                // Keywords without traffic in the region are shown in a prompt. Only Cancel blocks
                // execution, and any exception is logged with the result left true.
                if (errorList.Count > 0)
                {
                    FrmRegionPrompt frm = new FrmRegionPrompt(errorList);
                    if (frm.ShowDialog() == DialogResult.Cancel)
                        isValid = false;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return isValid;
        }
        #endregion
        #region

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
