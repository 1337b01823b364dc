using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using GarraVia.Entity;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Bid;
using TeltaLix.Bid.Baidu;
using TordaRex;
using TordaRex.Controls;

namespace AGBaiduViewer.Forms.Bid
{
    /// <summary>
    /// 竞价执行：the run itself. The keywords (handed in, or the scheme's keywords that hold a
    /// strategy) are bid one by one by BidTool on the thread pool: each is crawled for its rank in
    /// the chosen region and its price is changed through the API until the strategy's target or
    /// its max bid. A cycle run repeats the run every interval until it is stopped.
    /// </summary>
    public partial class FrmBid
    {
        private FormChangedEventHandler ay;
        private FormHideEventHandler az;
        private FormRequestRestoreEventHandler ba;
        private BidCompleteEventDelegate bb;

        private BidMode mode = BidMode.Normal;
        private List<AGEnterpriseKeywordInfo> keywordList = null;
        private bool bidInstantly = false;
        private bool bidFromBatchBid = false;
        private bool savedStrategyYn = false;
        private RemoteRegion region_Timing = null;
        private int scheme_Timing = 0;

        /// <summary>
        /// 本次执行的方案，and the scheme that was current when the window opened (put back on cancel).
        /// </summary>
        private int scheme;
        private int initSchemeId;

        private bool executeYn = false;
        private bool running = false;
        private bool cancelBid = false;
        private bool b_isCanceled = false;
        private bool isBidCompleted = false;

        private ThreadPoolUtil threadPool = null;
        private BidTool bidTool = null;
        private System.Timers.Timer timer = null;
        private Thread loadThread = null;
        private Thread workThread = null;
        private DateTime execute_startTime;
        private int roundCnt = 0;
        private int completeCnt = 0;
        /// <summary>
        /// Progress steps per keyword.
        /// </summary>
        private int bidSectionCnt = 1;

        /// <summary>
        /// The keywords of the run by account name, and each account's row on the first page.
        /// </summary>
        private Dictionary<string, IList<AGEnterpriseKeywordInfo>> strategyDic = new Dictionary<string, IList<AGEnterpriseKeywordInfo>>();
        private Dictionary<string, AccStrategyInfoPnl> strategyPnlDic = new Dictionary<string, AccStrategyInfoPnl>();

        private string str_posAscText = "排名上升{0}个";
        private string str_posUnchangedText = "排名不变{0}个";
        private string str_surpassRivalsText = "已超越对手{0}个";
        private string str_followRivalsText = "已跟随对手{0}个";
        private string str_priceChangedText = "已调价{0}个";
        private string str_priceUnchangedText = "价格不变{0}个";
        private string startBidMsgFormat = "{0}  开始竞价【{1}】\r\n";
        private string bidSuccessMsgFormat = "{0}  【{1}】竞价完成\r\n";
        private string bidFailedMsgFormat = "{0}  【{1}】竞价未完成：{2}\r\n";

        private const int GWL_STYLE = -16;
        private const int WS_DISABLED = 0x08000000;

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// A run of the current scheme; the timing plan's run sets Scheme_Timing.
        /// </summary>
        public FrmBid() : this(SchemeUtil.GetInstance().Scheme)
        {
        }

        public FrmBid(int scheme)
        {
            InitializeComponent();
            this.initSchemeId = SchemeUtil.GetInstance().Scheme;
            this.scheme = scheme;
            SchemeUtil.GetInstance().Scheme = scheme;
            threadPool = new ThreadPoolUtil();
            bidTool = new BidTool();
            bidTool.ThreadPool = threadPool;
            // BidTool reports from the pool's threads; the window is updated on its own thread.
            bidTool.BeforeBid += delegate(AGEnterpriseKeywordInfo keywordInfo)
            {
                this.Invoke(new MethodInvoker(() => Callback_onStartBidSingleWordCompleted(keywordInfo)));
            };
            bidTool.AfterBid += delegate(AGEnterpriseKeywordInfo keywordInfo, BidResult result)
            {
                // A rank read through the cloud preview uses the account's quota.
                if (result.CalledBaiduCloud)
                    AgRestService.GetInstance().PostAfterBid(keywordInfo);
                this.Invoke(new MethodInvoker(() =>
                {
                    CallBack_onBidSingleWordsCompleted(keywordInfo, result);
                    RefreshOtherControls(completeCnt, keywordInfo.KeywordName);
                }));
            };
            threadPool.ThreadsBeforeStart += threadPool_beforeStart_cycle;
            threadPool.AllTaskEndded += delegate
            {
                if (mode == BidMode.Cycle)
                    threadPool_AllTaskEndded_cycle();
                else
                    threadPool_AllTaskEndded_normal();
            };
            threadPool.Interrupted += delegate
            {
                if (mode != BidMode.Cycle)
                    threadPool_AllTaskEndded_normal();
            };
            // A verification-code page stops the whole run.
            threadPool.NeedStopped += delegate
            {
                threadPool.InterruptQueue();
                bidTool.IsBreakAll = true;
            };
        }

        #region 调用方设置

        public BidMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// The keywords to bid (立即竞价, 批量竞价); without them the scheme's keywords are loaded.
        /// </summary>
        public List<AGEnterpriseKeywordInfo> KeywordList
        {
            get { return keywordList; }
            set { keywordList = value; }
        }

        /// <summary>
        /// Bid at once, without the settings page and its region check (the caller has checked).
        /// </summary>
        public bool BidInstantly
        {
            get { return bidInstantly; }
            set { bidInstantly = value; }
        }

        /// <summary>
        /// The keywords come from 批量竞价.
        /// </summary>
        public bool BidFromBatchBid
        {
            get { return bidFromBatchBid; }
            set { bidFromBatchBid = value; }
        }

        /// <summary>
        /// The handed-in keywords' strategies are stored already; otherwise they are stored before
        /// the run.
        /// </summary>
        public bool SavedStrategyYn
        {
            get { return savedStrategyYn; }
            set { savedStrategyYn = value; }
        }

        /// <summary>
        /// 定时竞价的执行地域和方案
        /// </summary>
        public RemoteRegion Region_Timing
        {
            get { return region_Timing; }
            set { region_Timing = value; }
        }

        public int Scheme_Timing
        {
            get { return scheme_Timing; }
            set { scheme_Timing = value; }
        }

        #endregion

        #region 加载

        /// <summary>
        /// 执行方案：the scheme's keywords by account on the first page; a handed-in list is bid at
        /// once.
        /// </summary>
        private void load_normal()
        {
            try
            {
                CLLog.Error(bidFromBatchBid ? "批量竞价：加载关键词。" : "执行方案：加载关键词。");
                if (!bidInstantly)
                {
                    scheme = SchemeUtil.GetInstance().Scheme;
                    keywordList = GetSchemeKeywordList(scheme);
                }
                else if (!savedStrategyYn && keywordList != null && keywordList.Count > 0)
                {
                    new BidController().SaveBidStrategy(keywordList, keywordList[0].AccName);
                }
                LoadKeywords();
                this.Invoke(new MethodInvoker(() =>
                {
                    lbSchemeCap1.Text = SchemeUtil.GetInstance().GetSchemeName(scheme);
                    bidRegionControl1.Scheme = scheme;
                    BtnExecuteEnabled = keywordList.Count > 0;
                    if (bidInstantly)
                        btn_execute_Click(this, EventArgs.Empty);
                    else
                        xtraTabControl1.SelectedTabPage = tabPage1;
                }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 循环竞价：the scheme's keywords, and the cycle page.
        /// </summary>
        private void load_cycle()
        {
            try
            {
                scheme = SchemeUtil.GetInstance().Scheme;
                keywordList = GetSchemeKeywordList(scheme);
                LoadKeywords();
                this.Invoke(new MethodInvoker(() =>
                {
                    lbSchemeCap2.Text = SchemeUtil.GetInstance().GetSchemeName(scheme);
                    bidRegionControl1.Scheme = scheme;
                    bidRegionControl2.Scheme = scheme;
                    BtnCycleExecuteEnabled = keywordList.Count > 0;
                    xtraTabControl1.SelectedTabPage = tabPage_cycle;
                }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 定时竞价：the plan's scheme in the plan's region, started without waiting for the user.
        /// </summary>
        private void load_timing()
        {
            try
            {
                scheme = scheme_Timing;
                keywordList = GetSchemeKeywordList(scheme);
                LoadKeywords();
                this.Invoke(new MethodInvoker(() =>
                {
                    lbSchemeCap1.Text = SchemeUtil.GetInstance().GetSchemeName(scheme);
                    bidRegionControl1.RegionId = region_Timing == null ? 0 : region_Timing.RegionId;
                    btn_execute_Click(this, EventArgs.Empty);
                }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The scheme's keywords that hold a strategy, over the user's accounts.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetSchemeKeywordList(int schemeId)
        {
            List<AGEnterpriseKeywordInfo> schemeKeywords = new List<AGEnterpriseKeywordInfo>();
            DateTime dateBegin = DateTime.MinValue;
            DateTime dateEnd = DateTime.MinValue;
            Dictionary<long, AGEnterprisePlanInfo> planDic = new BidController().GetSchemeDataByID(schemeId, ref dateBegin, ref dateEnd);
            foreach (AGEnterprisePlanInfo plan in planDic.Values)
            {
                if (plan.UnitDic == null) continue;
                foreach (AGEnterpriseUnitInfo unit in plan.UnitDic.Values)
                {
                    if (unit.KeywordDic == null) continue;
                    foreach (AGEnterpriseKeywordInfo keyword in unit.KeywordDic.Values)
                    {
                        if (keyword.BidStrategy == null) continue;
                        keyword.ScheamId = schemeId;
                        schemeKeywords.Add(keyword);
                    }
                }
            }
            return schemeKeywords;
        }

        /// <summary>
        /// Groups the keywords by account and shows one row per account (checked: bid) with its
        /// counts of rank, rival and price strategies.
        /// </summary>
        private void LoadKeywords()
        {
            BaseAppSetting.GetInstance().InitDomainMapping();
            strategyDic = new Dictionary<string, IList<AGEnterpriseKeywordInfo>>();
            foreach (AGEnterpriseKeywordInfo keyword in keywordList)
            {
                IList<AGEnterpriseKeywordInfo> accountKeywords;
                if (!strategyDic.TryGetValue(keyword.AccName, out accountKeywords))
                {
                    accountKeywords = new List<AGEnterpriseKeywordInfo>();
                    strategyDic.Add(keyword.AccName, accountKeywords);
                }
                accountKeywords.Add(keyword);
            }
            this.Invoke(new MethodInvoker(() =>
            {
                pnl_accounts.Controls.Clear();
                strategyPnlDic = new Dictionary<string, AccStrategyInfoPnl>();
                foreach (string accName in strategyDic.Keys)
                {
                    AccStrategyInfoPnl pnl = new AccStrategyInfoPnl();
                    pnl.AccountName = accName;
                    pnl.SetAccName(accName);
                    pnl.setCounts(strategyDic[accName]);
                    pnl.Checked = true;
                    pnl.Dock = DockStyle.Top;
                    strategyPnlDic.Add(accName, pnl);
                    pnl_accounts.Controls.Add(pnl);
                    pnl.BringToFront();
                }
                AccStrategyInfoPnl header = new AccStrategyInfoPnl();
                header.CheckBoxVisible = false;
                header.SetAccName("账户");
                header.SetRankCnt("排名指定");
                header.SetSurpassCnt("超越对手");
                header.SetOptCnt("优化出价");
                header.Dock = DockStyle.Top;
                pnl_accounts.Controls.Add(header);
                header.SendToBack();
            }));
        }

        #endregion

        #region 执行

        /// <summary>
        /// The keywords of the checked accounts, set to bid in the region chosen.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetBidKeywordList(int regionId)
        {
            List<AGEnterpriseKeywordInfo> bidKeywords = new List<AGEnterpriseKeywordInfo>();
            foreach (string accName in strategyDic.Keys)
            {
                if (!strategyPnlDic[accName].Checked) continue;
                foreach (AGEnterpriseKeywordInfo keyword in strategyDic[accName])
                {
                    keyword.BidStrategy.RegionCode = regionId;
                    keyword.ScheamId = scheme;
                    bidKeywords.Add(keyword);
                }
            }
            return bidKeywords;
        }

        /// <summary>
        /// One run over the keywords on the pool; the statistics start from nothing, with the
        /// planned count of each strategy kind.
        /// </summary>
        private void RunBid(List<AGEnterpriseKeywordInfo> bidList)
        {
            BidStatistics statistics = BidStatistics.GetInstance();
            statistics.Reset();
            foreach (AGEnterpriseKeywordInfo keyword in bidList)
            {
                switch (keyword.BidStrategy.SpecificType)
                {
                    case SpecificStrategyType.RankPos: statistics.Cnt_Total_Posspec++; break;
                    case SpecificStrategyType.FwdLeft: statistics.Cnt_Total_left++; break;
                    case SpecificStrategyType.Fwd1stPage: statistics.Cnt_Total_1st++; break;
                    case SpecificStrategyType.SearchValid: statistics.Cnt_Total_SearchValid++; break;
                    case SpecificStrategyType.SurpassRivals: statistics.Cnt_Total_Surpass++; break;
                    case SpecificStrategyType.FollowRivals: statistics.Cnt_Total_Follow++; break;
                    case SpecificStrategyType.SpecifyPrice: statistics.Cnt_Total_Pricespec++; break;
                    case SpecificStrategyType.MultiplyPercent: statistics.Cnt_Total_Percent++; break;
                    case SpecificStrategyType.KeepPosition: statistics.Cnt_Total_Keep++; break;
                }
            }
            bidStatistics = statistics;
            SharedArgCount = bidList.Count;
            completeCnt = 0;
            List<object> args = new List<object>();
            foreach (AGEnterpriseKeywordInfo keyword in bidList)
            {
                args.Add(keyword);
            }
            threadPool.EnQueueUserWorkItem(BidKeyword, args);
        }

        private object BidKeyword(object arg)
        {
            return bidTool.BidByStrategy((AGEnterpriseKeywordInfo)arg);
        }

        private void StartRun()
        {
            running = true;
            executeYn = true;
            isBidCompleted = false;
            this.Invoke(new MethodInvoker(() =>
            {
                BtnExecuteEnabled = false;
                BtnCycleExecuteEnabled = false;
            }));
            // The accounts' rank-query quota left today, which each keyword's bid needs.
            foreach (ZallaBexInfo account in BaseGlobalData.GetInstance().AccountList)
            {
                if (strategyDic.ContainsKey(account.Accname))
                    AgRestService.GetInstance().GetRemainedQuota(account.Accname, account.Accpass);
            }
            CrawlUtil.GetInstance().Start(null);
            CrawlUtil.GetInstance().GetWebClient().SetBiddingState(true);
        }

        /// <summary>
        /// 执行方案/立即竞价/定时竞价: one run; the pool's end (or its interruption) completes it.
        /// </summary>
        private void execute_normal()
        {
            try
            {
                int regionId = 0;
                this.Invoke(new MethodInvoker(() => { regionId = bidRegionControl1.RegionId; }));
                List<AGEnterpriseKeywordInfo> bidList = GetBidKeywordList(regionId);
                StartRun();
                roundCnt = 1;
                if (bidList.Count == 0)
                    threadPool_AllTaskEndded_normal();
                else
                    RunBid(bidList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 循环竞价: a run, then a wait of the chosen interval, again and again until stopped.
        /// </summary>
        private void execute_cycle()
        {
            try
            {
                int regionId = 0;
                int interval = 0;
                this.Invoke(new MethodInvoker(() =>
                {
                    regionId = bidRegionControl2.RegionId;
                    interval = Convert.ToInt32(cmb_Internal.EditValue);
                }));
                List<AGEnterpriseKeywordInfo> bidList = GetBidKeywordList(regionId);
                StartRun();
                roundCnt = 0;
                while (!cancelBid)
                {
                    roundCnt++;
                    execute_startTime = DateTime.Now;
                    RunBid(bidList);
                    if (cancelBid) break;
                    int changedCnt = 0;
                    foreach (AGEnterpriseKeywordInfo keyword in bidList)
                    {
                        if (Math.Round(keyword.LastBid, 2) != Math.Round(keyword.CurrentBid, 2))
                            changedCnt++;
                    }
                    this.Invoke(new MethodInvoker(() => Callback_onBidOneRoundCompleted(bidList.Count, changedCnt, bidList.Count - changedCnt)));
                    DateTime nextRound = DateTime.Now.AddMilliseconds(interval);
                    while (!cancelBid && DateTime.Now < nextRound)
                    {
                        Thread.Sleep(500);
                    }
                }
                threadPool_AllTaskEndded_normal();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The run has ended (or was stopped): the time taken is shown and the window can be
        /// closed. A stopped run, and the timing plan's run, close the window.
        /// </summary>
        private void afterBidCompleted()
        {
            running = false;
            isBidCompleted = true;
            timer.Stop();
            updateTimeMsg();
            txt_finish_cap.Visible = true;
            txt_finish_time.Visible = true;
            progressPanel1.Visible = false;
            btn_closeCancel.Enabled = true;
            btn_history.Visible = true;
            lb_cycleBidMsg.Visible = true;
            lb_cycleBidMsg.Text = b_isCanceled ? "竞价已停止" : "竞价完成";
            CrawlUtil.GetInstance().GetWebClient().SetBiddingState(false);
            if (b_isCanceled || mode == BidMode.Timing)
                this.Close();
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!this.IsDisposed)
                    this.BeginInvoke(new MethodInvoker(updateTimeMsg));
            }
            catch (InvalidOperationException)
            {
                // The window closed between the check and the call.
            }
        }

        private void writeDisplayBox(DevExpress.XtraEditors.MemoEdit displayBox, string msg)
        {
            displayBox.MaskBox.AppendText(msg);
        }

        #endregion
    }
}
