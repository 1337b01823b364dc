/*
 * Fetches the current search-result rank of each keyword in KeywordList, for the region tied to
 * the active scheme, while showing a progress dialog. The Load handler starts the crawler and a
 * worker thread, which hands the whole keyword list to a pool built with 20 and 20. Each work item
 * builds a crawl request, waits for the crawled page, and writes either a rank summary or the
 * crawl's error text into the keyword, then moves the progress bar forward on the UI thread.
 * Closing or cancelling while work runs sets breakAll, interrupts the pool queue and shows the
 * waiting panel; the worker itself closes the form once the pool call returns. KeywordList must be
 * set before the form loads, because the worker reads it once at start and closes the form at once
 * if it is null or empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using GarraVia;
using GarraVia.Entity;
using AGBidHelper.Entity;
using Amib.Threading;
using NorraTor.RENTETIX;
using NorraTor.Function;
using JaldaTix.Forms.BizForms.Common;
using System.Threading;
using TeltaLix.Bid;
using AGBaseEntity.Entity;
using TeltaLix;
using JaldaTix.Forms.BizForms;
using AGBaseEntity;
using AGBidHelper.Utils;
using BralaRio;
using IServerCrawler;

namespace TordaRex.Forms {
    public partial class FrmRankInfo : XtraForm {
        /// <summary>
        /// Keywords to rank; each one is changed in place by the work items (CurrentRankInfo,
        /// LocalHtmlPath), so the caller sees the results in its own objects.
        /// </summary>
        List<AGEnterpriseKeywordInfo> keywordList = null;
        private ThreadPoolUtil threadPool = null;
        /// <summary>
        /// True only around the pool call in fetchAllKeywordsRank; FormClosing uses it to choose
        /// between asking the user first and closing straight away.
        /// </summary>
        private bool isRunning = false;
        private Thread wordThread = null;
        /// <summary>
        /// Serialises progress-bar updates from the pool threads so that one increment finishes
        /// before the next one starts.
        /// </summary>
        private object progressLock = new object();
        private BidController bidController = null;
        /// <summary>
        /// 标记点击“取消”按钮的标志位
        /// </summary>
        private bool breakAll = false;
        private bool isForbiddened = false;
        /// <summary>
        /// Area code and display name of the scheme's region, built in init and copied into every
        /// crawl request; it stays null if init fails.
        /// </summary>
        private RemoteRegion region = null;

        public FrmRankInfo() {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Resolves the scheme's region number through RegionMapping, then looks up its display
        /// name in RemoteRegionList, keeping the default name when no entry matches. An absent
        /// scheme key throws, and the exception is logged; region then stays null and the label
        /// keeps its designer text.
        /// </summary>
        private void init() {
            try {
                Logger.InitLog(CLLog.log);
                threadPool = new ThreadPoolUtil(20, 20);
                // The pool raises NeedStopped, and threadPool_NeedStopped handles it by waiting
                // for the crawler's login before the remaining items go on.
                threadPool.NeedStopped += new AGBidHelper.Utils.event_args1(threadPool_NeedStopped);
                bidController = new BidController();
                Dictionary<int, int> dic = BaseAppSetting.GetInstance().RegionMapping;
                int schemeNo = dic[SchemeUtil.GetInstance().Scheme];
                String region = "本地";
                BaseAppSetting baseAppSetting = BaseAppSetting.GetInstance();
                List<RemoteRegion> regions = BaseAppSetting.GetInstance().RemoteRegionList;
                foreach (RemoteRegion rr in regions) {
                    if (rr.RegionId == schemeNo) {
                        region = rr.RegionName;
                        break;
                    }
                }
                this.region = new RemoteRegion(baseAppSetting.AreaCodeMap[schemeNo], region);
                lb_region.Text = region;
            } catch (Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// Polls the crawler's web client every 500 ms and returns true only once it reports that
        /// it is ready to crawl. It returns false if the cancel flag is set, including before
        /// polling starts, or if the client window is hidden while not logged in.
        /// </summary>
        private bool threadPool_CheckExecutable() {
            bool result = false;
            CLLog.Error(string.Format("###FrmRankInfo：invoke=> FrmRankInfo.threadPool_CheckExecutable###"));
            IWebClient wc = CrawlUtil.GetInstance().GetWebClient();
            if (!this.breakAll) {
                if (!wc.isServerLogined()) {
                    CLLog.Error("FrmRankInfo:wc.isServerLogined()==false");
                    CrawlUtil.GetInstance().LoginBaiduHoutai();
                } else {
                    CLLog.Error("FrmRankInfo:wc.isServerLogined()==true");
                }
                int notLoginCount = 0;
                int notReadyCount = 0;
                while (true) {
                    if (wc.isReadyForCrawler()) {
                        result = true;
                        CLLog.Error(string.Format("$www2.baidu.com:can grab rank."));
                        break;
                    }
                    if (this.breakAll) {
                        CLLog.Error(string.Format("FrmRankInfo=> breakAll=true"));
                        break;
                    }
                    if (!wc.IsVisible() && !wc.isServerLogined()) {
                        CLLog.Error(string.Format("$www2.baidu.com:user clicked close button."));
                        break;
                    }
                    if (!wc.isServerLogined()) {
                        notLoginCount++;
                    }
                    // Logs once for every 100 polls without a login, which is about every 50
                    // seconds at 500 ms per poll.
                    if (notLoginCount > 0 && (notLoginCount % 100) == 0) {
                        CLLog.Error("www2.baidu.com:user not logined");
                    }
                    if (wc.isServerLogined() && !wc.isReadyForCrawler()) {
                        notReadyCount++;
                        // Logs once, at exactly the 100th poll where the client is logged in but
                        // not ready; the loop keeps waiting after that.
                        if (notReadyCount == 100) {
                            CLLog.Error("www2.baidu.com:logined,cant grab page.");
                        }
                    }
                    Thread.Sleep(500);
                }
            }
            return result;
        }

        public List<AGEnterpriseKeywordInfo> KeywordList {
            get { return keywordList; }
            // Stores the list, then only logs its state: a null element or an empty list is
            // reported but still accepted. A null list makes the Count call throw, and that
            // exception is caught and logged.
            set {
                try {
                    keywordList = value;
                    if (keywordList != null && keywordList.Count > 0) {
                        bool isNull = false;
                        foreach (AGEnterpriseKeywordInfo akb in keywordList) {
                            if (null == akb) {
                                isNull = true;
                                break;
                            }
                        }
                        if (isNull) {
                            CLLog.Error("keywordList里空值");
                        }
                    } else {
                        CLLog.Error("KeywordList里没有数据");
                    }
                    // Business log entry carrying the domain, the region label text and the
                    // keyword count.
                    Dictionary<string, string> attr = new Dictionary<string, string>();
                    attr.Add("domain", BaseAppSetting.GetInstance().Domain);
                    attr.Add("region", lb_region.Text);
                    attr.Add("keywordCount", keywordList.Count.ToString());
                    BusinessLog.LogInfo("TordaRex.Forms.FrmRankInfo", "init", "A03003", attr);
                } catch (Exception exp) {
                    CLLog.Error(exp.Message, exp);
                }
            }
        }

        /// <summary>
        /// Maps one keyword into the request record the crawler consumes, adding the scheme, our
        /// domain and the region from init. A null keyword gives null.
        /// </summary>
        private SmbBidRuleKeywordRecord getKeywordRecord(AGEnterpriseKeywordInfo enterpriseKeyword) {
            SmbBidRuleKeywordRecord res = null;
            try {
                if (null != enterpriseKeyword) {
                    res = new SmbBidRuleKeywordRecord();
                    res.SaveLocalYn = true;
                    res.Plan = enterpriseKeyword.PlanName;
                    res.Unit = enterpriseKeyword.UnitName;
                    res.Keyword = enterpriseKeyword.KeywordName;
                    res.SchemeId = SchemeUtil.GetInstance().Scheme;
                    res.OurDomain = BaseAppSetting.GetInstance().Domain;
                    res.Region = region;
                    res.AccountName = enterpriseKeyword.AccName;
                }
            } catch (Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
            return res;
        }

        private void FrmRankInfo_Load(object sender, EventArgs e) {
            try {
                CrawlUtil.GetInstance().Start();
                // Ranking runs off the UI thread so the dialog can keep painting and answering the
                // cancel button; the thread is set to STA before it starts, as SetApartmentState
                // requires.
                wordThread = new Thread(new ThreadStart(this.fetchAllKeywordsRank));
                wordThread.SetApartmentState(ApartmentState.STA);
                wordThread.Start();      
            } catch (Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
        }

        private void fetchAllKeywordsRank() {
            Stopwatch sw = Stopwatch.StartNew();
            try {
                // Clears the API cache before the run starts.
                AGAPICache.ClearAPIsCache();
                List<object> argList = new List<object>();
                if (keywordList != null && keywordList.Count > 0) {
                    int totalRows = keywordList.Count;
                    for (int rowIndex = 0; rowIndex < totalRows; rowIndex++) {
                        argList.Add(keywordList[rowIndex]);
                    }
                    // The progress bar belongs to the UI thread, so its maximum is set through
                    // Invoke. Each finished item adds one, so the bar fills when all items are
                    // counted.
                    this.Invoke(new MethodInvoker(delegate {
                        this.progressBar.Properties.Maximum = argList.Count;
                    }));
                    isRunning = true;
                    // 获取当前关键词排名时将 IsBiding 设为 true ，不会获取实况。
                    CrawlUtil.GetInstance().GetWebClient().SetBiddingState(true);
                    // Every keyword becomes one work item of fetchKeywordRank, and isRunning is
                    // true around this call.
                    threadPool.EnQueueUserWorkItem(this.fetchKeywordRank, argList);
                    isRunning = false;

                    // Stops the crawler started in the Load handler before closing; isRunning is
                    // already false here, so FormClosing lets this close go through.
                    CrawlUtil.GetInstance().Stop();
                    this.Close();
                } else {
                    this.Close();
                }
                sw.Stop();
                CLLog.Error(string.Format("获取{0}个排名耗时：{1}", argList.Count, sw.ElapsedMilliseconds));
            } catch (Exception exp) {
                sw.Stop();
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// Queues the request with the crawler and then takes its result for the same record;
        /// GetResult can set isBreak. When the result's description contains any of the five
        /// PageRecord error markers, that description is returned in errMsg. An exception leaves
        /// the result null.
        /// </summary>
        private SmbPageRecord getPageRecord(SmbBidRuleKeywordRecord keywordRecord, ref bool isBreak, ref string errMsg) {
            SmbPageRecord result = null;
            try {
                string domain = BaseAppSetting.GetInstance().Domain;
                CrawlUtil crawlUtil = CrawlUtil.GetInstance();
                crawlUtil.Put(keywordRecord);
                result = crawlUtil.GetResult(keywordRecord, ref isBreak);
                if (null != result
                    && !String.IsNullOrEmpty(result.Description)) {
                    String desc = result.Description;
                    if (desc.Contains(PageRecord.ParseError)
                            || desc.Contains(PageRecord.SealedError)
                            || desc.Contains(PageRecord.downloadError)
                            || desc.Contains(PageRecord.NoRemoteResultErr)
                            || desc.Contains(PageRecord.HtmlNullError)) {
                        errMsg = result.Description;
                    }
                }
            } catch (Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
            return result;
        }

        /// <summary>
        /// One work item of the pool: crawls the keyword's result page in the scheme's region and
        /// writes our domain's rank into CurrentRankInfo, or the crawl's error text when the page
        /// could not be read. A cancel leaves the keyword as it was. The progress bar moves either
        /// way.
        /// </summary>
        private object fetchKeywordRank(object arg) {
            BidResult result = new BidResult();
            result.Arg = arg;
            AGEnterpriseKeywordInfo keyword = arg as AGEnterpriseKeywordInfo;
            try {
                // Items that start after a cancel skip the crawl but still advance the progress
                // bar below.
                if (!breakAll && keyword != null) {
                    SmbBidRuleKeywordRecord keywordRecord = getKeywordRecord(keyword);
                    bool isBreak = false;
                    string errMsg = null;
                    SmbPageRecord pageRecord = getPageRecord(keywordRecord, ref isBreak, ref errMsg);
                    // breakAll is checked again because a cancel can arrive while the crawl is
                    // waiting; in that case the keyword keeps its old rank.
                    if (!isBreak && !breakAll) {
                        bool mobile = !SchemeUtil.GetInstance().IsPcDevice(keywordRecord.SchemeId);
                        // A crawl error text wins over any rank; otherwise the rank string is
                        // built for PC or mobile layout, as chosen by the scheme's device.
                        keyword.CurrentRankInfo = errMsg ?? getDomainRankInfo(pageRecord, mobile);
                        if (pageRecord != null)
                            keyword.LocalHtmlPath = pageRecord.LocalFilePath;
                    }
                }
            } catch (Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
            // Invoke blocks until bx has run on the UI thread, so holding the lock lets only one
            // pool thread at a time wait on its update.
            lock (progressLock) {
                this.Invoke(new MethodInvoker(bx));
            }
            return result;
        }

        /// <summary>
        /// Copies the plan, unit and keyword ids, the current bid and the status into a
        /// KeywordInfo.
        /// </summary>
        KeywordInfo GetBaseKeywordInfo(AGEnterpriseKeywordInfo enKeywordInfo) {
            return new KeywordInfo() {
                Src1 = enKeywordInfo.PlanId,
                Src2 = enKeywordInfo.UnitId,
                Src3 = enKeywordInfo.KeywordId,
                Price = enKeywordInfo.CurrentBid,//获取当前价格
                Status = enKeywordInfo.Status
            };
        }

        /// <summary>
        /// Waits for the crawler login just as threadPool_CheckExecutable does, but gives up by
        /// interrupting the pool queue. That happens when the client window is closed without a
        /// login, or after 100 not-ready polls, which is about 50 seconds.
        /// </summary>
        private void threadPool_NeedStopped(List<IWorkItemResult<object>> workList) {
            CLLog.Error(string.Format("###获取排名：进入 FrmRankInfo.threadPool_NeedStopped###"));
            IWebClient wc = CrawlUtil.GetInstance().GetWebClient();
            bool isOK = false;
            if (!this.breakAll) {
                if (!wc.isServerLogined()) {
                    CLLog.Error("FrmRankInfo:wc.isServerLogined()==false");
                    CrawlUtil.GetInstance().LoginBaiduHoutai();
                } else {
                    CLLog.Error("FrmRankInfo:wc.isServerLogined()==true");
                }
                int notLoginCount = 0;
                int notReadyCount = 0;
                while (true) {
                    if (wc.isReadyForCrawler()) {
                        isOK = true;
                        CLLog.Error(string.Format("$获取排名：已正常登录。"));
                        break;
                    }
                    if (this.breakAll) {
                        CLLog.Error("breakAll======");
                        break;
                    }
                    if (!wc.IsVisible() && !wc.isServerLogined()) {
                        CLLog.Error(string.Format("$获取排名：用户点击关闭。"));
                        threadPool.InterruptQueue();
                        break;
                    }
                    if (!wc.isServerLogined()) {
                        notLoginCount++;
                    }
                    if (notLoginCount > 0 && (notLoginCount % 100) == 0) {
                        CLLog.Error("$用户未手动登到百度后台。");
                    }
                    if (wc.isServerLogined() && !wc.isReadyForCrawler()) {
                        notReadyCount++;
                        if (notReadyCount == 100) {
                            CLLog.Error("$百度后台可以登录，但是无法抓取实况，所以退出。");
                            threadPool.InterruptQueue();
                            break;
                        }
                    }
                    Thread.Sleep(500);
                }
                // After a successful wait and no cancel, it pauses 3 seconds and then sets
                // IsCrawlByService to true; FormClosing sets it back to false when the form
                // closes.
                if (!this.breakAll && isOK) {
                    Thread.Sleep(3000);
                    CrawlUtil.GetInstance().IsCrawlByService = true;
                    CLLog.Error("$$$获取排名：已改成后台抓取$$$");
                }
            }
        }


        /// <summary>
        /// While work runs, every close is cancelled here. Confirming the prompt sets breakAll,
        /// interrupts the queue and shows the waiting panel, and the worker's own Close call later
        /// ends the form. While that panel is visible, further close attempts are ignored.
        /// </summary>
        private void FrmRankInfo_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                if (isRunning) {
                    if (!this.progressPanel1.Visible) {
                        SmbMessageBox msgBox = new SmbMessageBox();
                        // The worker is paused while the prompt is shown. It is resumed whichever
                        // way the prompt is answered, or if it fails.
                        wordThread.Suspend();
                        try {
                            if (msgBox.Show("确定取消获取当前排名吗？", "取消", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                                breakAll = true;
                                threadPool.InterruptQueue();
                                e.Cancel = true;
                                this.Invoke(new MethodInvoker(delegate {
                                    this.progressPanel1.Visible = true;
                                }));
                            } else {
                                e.Cancel = true;
                            }
                        } finally {
                            wordThread.Resume();
                        }
                    } else {
                        e.Cancel = true;
                    }
                } else {
                    // Not running: the close goes ahead and the crawl mode flag is reset.
                    CrawlUtil.GetInstance().IsCrawlByService = false;
                }
            } catch (Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// Goes through FormClosing, so the cancel button and the window's close box both get the
        /// same prompt.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Returns the not-on-first-page text when the page or its items are null, and an empty
        /// string when our domain has no paid entry on the page. On PC the text names the side, the
        /// place on that side and the overall place; for example, 3 left entries and our first
        /// entry at SemPos 5 on the right give right 2, overall 5. On mobile only SemPos is shown.
        /// </summary>
        private string getDomainRankInfo(PageRecord pageRecord, bool mobile) {
            String curDomain = BaseAppSetting.GetInstance().Domain;
            string rankInfo = string.Empty;
            try {
                if (null != pageRecord && null != pageRecord.RecordItems) {
                    int pageNo = pageRecord.PageNo;
                    int leftSemCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                    RecordItem firstRI = RankAnalysisTool.get1stSemDomainRecordItem(curDomain, pageRecord);
                    if (null != firstRI) {
                        if (!mobile) {
                            rankInfo += string.Format("首页{0}{1} 综合排名{2}"
                                                       , firstRI.IsLeft ? "左" : "右"
                                                       , firstRI.IsLeft ? firstRI.SemPos : firstRI.SemPos - leftSemCnt
                                                       , firstRI.SemPos);
                        } else {
                            rankInfo += string.Format("首页{0}名", firstRI.SemPos);
                        }
                    }
                } else {
                    rankInfo += "不在首页";
                }
            } catch (Exception exp) { CLLog.Error(exp.Message, exp); }
            return rankInfo;
        }
        
        private void FrmRankInfo_Shown(object sender, EventArgs e) {

        }


        private void FrmRankInfo_FormClosed(object sender, FormClosedEventArgs e) {

        }

        /// <summary>
        /// Runs on the UI thread through Invoke: it adds one to the progress bar's value, and
        /// DoEvents lets the bar repaint before control returns to the pool thread.
        /// </summary>
        private void bx() {
            this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
            Application.DoEvents();
        }
    }
}
