/*
 * Adjusts the bid price of one advertising keyword at a time until its ad reaches a target rank or
 * state, then records what happened. The public BidByStrategy entry point builds a working keyword
 * record and runs checkParamsValidation, which checks the account, quota, schedule, status, price
 * and quality and crawls the starting results page. It then picks a routine by strategy type: a
 * stepping and halving position search, a rival-relative binary search, or a fixed or
 * keep-position price routine. Each price change goes through setCurrentBidToServer, then a wait,
 * a recrawl and a row appended by setBidProcessInfo. Results are copied back to the caller's
 * keyword object, written to the database and announced through events under uiLock; setting
 * IsBreakAll cuts waits short and aborts the running loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using BaiduServerCrawler;
using NorraTor.Common;
using NorraTor.Function;
using AGBidHelper.Utils;
using NorraTor.RENTETIX;
using AGBidHelper.Log;
using System.Diagnostics;
using TeltaLix.Bid.Baidu;
using GarraVia;
using AGBaseEntity.agbiddingrankdata;
using AGBaseDao.agbiddingrankdata;
using AGBaseUtils.Utils;
using AGBaseEntity;
using GarraVia.Entity;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBaseDao.agdata;
using AGBaseDao;

namespace TeltaLix.Bid
{
    /// <summary>
    /// One instance holds the state shared by every keyword it bids: the abort flag, the wait time,
    /// the data-access objects, the price floor and the lock. Per-keyword state lives in the
    /// SmbBidRuleKeywordRecord built for each call, so several calls can share one instance as long
    /// as the locked sections stay locked.
    /// </summary>
    public class BidTool
    {

       /// <summary>
        /// 逻辑区域ID与地域ＩＤ对应
       /// </summary>
        private Dictionary<int, int> _regionMap;
        public Dictionary<int, int> RegionMap
        {
            get { return _regionMap; }
            set { _regionMap = value; }
        }

        /// <summary>
        /// Upper bound on BidCnt for a single keyword run. The position and rival loops stop once
        /// BidCnt reaches it. afterBidFailed tests for exact equality with it to choose the
        /// bid-count-limit message rather than the max-bid message.
        /// </summary>
        private Int32 limitBidCnt = 30;
        /// <summary>
        /// Guards the steps that touch shared stores or callers' handlers: raising BeforeBid and
        /// AfterBid, deleting and updating the latest rank row, writing the execution result and
        /// reading the plan schedule. Without it, calls running on different threads could
        /// interleave these writes.
        /// </summary>
        private object uiLock = new object();
        /// <summary>
        /// BeforeBid fires once per keyword before any checks. AfterBid fires only when the run is
        /// not marked for retry and IsBreakAll is false. AfterSetPrice fires inside
        /// setCurrentBidToServer after each set request and before the price is read back.
        /// </summary>
        public event ExecutionStarted BeforeBid = null;
        public event ExecutionCompleted AfterBid = null;
        public event BidEvent AfterSetPrice = null;

        /// <summary>
        /// When true, the time spent fetching pages is logged after each successful validation.
        /// </summary>
        private bool watchEllapsedTimeYn = false;

        /// <summary>
        /// Milliseconds to wait after a price change before crawling again. The default is replaced
        /// in the constructor by the configured WaitTime and then by a numeric bidsleeptime
        /// setting, if one is present.
        /// </summary>
        private int sleepTime = 12000;


        /// <summary>
        /// The proxy is copied onto each keyword record in checkParamsValidation before any crawl,
        /// so it must be set before BidByStrategy is called for it to take effect.
        /// </summary>
        public AGProxy MyProxy
        {
            get
            {
                return _proxy;
            }
            set
            {
                _proxy = value;
            }
        }
        public ThreadPoolUtil ThreadPool
        {
            get
            {
                return agThreadPool;
            }
            set
            {
                agThreadPool = value;
            }
        }

        /// <summary>
        /// Setting this to true makes _sleep return at its next half-second check. It also makes
        /// the position and rival loops throw, their catch blocks pick a break or quota message,
        /// and the validation step reject further keywords. BidByStrategy then skips statistics and
        /// the AfterBid event.
        /// </summary>
        public bool IsBreakAll
        {
            get { return isBreakAll; }
            set { isBreakAll = value; }
        }

        private bool isBreakAll = false;

        private AGProxy _proxy = null;

        private ThreadPoolUtil agThreadPool = null;

        /// <summary>
        /// Status texts compared with the KeywordStatus read from the server. The plain invalid
        /// text applies to every device, the PC and mobile variants to one device, and the partial
        /// one is treated as invalid only for mobile schemes by IsSearchValid. The valid text is
        /// the only one accepted as valid for SpecifyPrice in the max-bid check.
        /// </summary>
        private string CAP_SearchInvalid = "搜索无效";
        private string CAP_SearchInvalid_PC = "计算机搜索无效";
        private string CAP_SearchInvalid_Mobile = "移动搜索无效";
        private string CAP_SearchInvalid_Partial = "部分无效";
        private string CAP_SearchValid = "有效";
        //最低价为0.01
        private double minPrice = 0.01;

        /// <summary>
        /// Text that checkPageValidation looks for in the description of a page that has no result
        /// items. When found, that crawl counts as failed.
        /// </summary>
        private string remoteForbiddenMsg = "输入验证码";

        private BidController bidController = null;
        /// <summary>
        /// bidDao receives bid history, strategy links, execution-time rows and latest rank rows.
        /// agDao is read only for the plan schedule in GetSchedule.
        /// </summary>
        private BaseAgbiddingrankdata bidDao = null;
        private BaseAgdata agDao = null;

        /// <summary>
        /// Every step of setup sits in one try block, so an exception leaves the later fields at
        /// their initial values and is only logged. For example, if the configuration read fails,
        /// sleepTime stays 12000 and minPrice stays 0.01.
        /// </summary>
        public BidTool()
        {

            try
            {
                bidDao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                agDao = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                bidController = new BidController();
                AGAPICache.ClearAPIsCache();

                // These crawler settings are assigned through the type name, so they are static
                // and apply to every crawler user in the process, not only to this instance.
                CrawlerTool.RemoteSleepTime = 3000;
                CrawlerTool.MaxRemoteRetryCnt = 120;
                CommonConfig commonConfig = CommonConfig.GetInstance();
                watchEllapsedTimeYn = commonConfig.WatchAvailable;
                // WaitTime is in seconds and _sleep takes milliseconds, so a WaitTime of 12
                // becomes 12000.
                sleepTime = commonConfig.WaitTime * 1000;
                minPrice = BaseAppSetting.GetInstance().MinPrice;

                string bidSleepTime = System.Configuration.ConfigurationSettings.AppSettings["bidsleeptime"];
                // A numeric "bidsleeptime" setting replaces the WaitTime value set just above. A
                // missing or non-numeric one leaves that value.
                int bidSleep;
                if (Int32.TryParse(bidSleepTime, out bidSleep)) sleepTime = bidSleep;
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// 自定义的延时，终止线程的时间大大提前
        /// </summary>
        /// <param name="milleSecond"></param>
        private void _sleep(int milleSecond)
        {
            int intervalMs = 500;
            // The wait is split into 500 ms slices, with isBreakAll checked before each, so an
            // abort stops a wait within half a second. The integer division drops any remainder:
            // 1250 waits 1000 ms, and anything under 500 does not wait at all.
            int cnt = milleSecond / intervalMs;
            for (int i = 0; i < cnt; i++)
            {
                if (isBreakAll) return;
                Thread.Sleep(intervalMs);
            }
        }

        /// <summary>
        /// True when no rank text should be reported for this keyword. That holds always for
        /// MaxPosSpec and MaxClickSpec. For MaxCloseSpec it holds only when the status is invalid
        /// for every device or for the current one; the partial-invalid status does not count here.
        /// </summary>
        private bool isNoRankInfo(SmbBidRuleKeywordRecord keywordRecord, BaseStrategy strategy, bool mobile)
        {
            return ((keywordRecord.KeywordStatus == CAP_SearchInvalid || (mobile && keywordRecord.KeywordStatus == CAP_SearchInvalid_Mobile)
                || (!mobile && keywordRecord.KeywordStatus == CAP_SearchInvalid_PC)) && strategy.SpecificType == SpecificStrategyType.MaxCloseSpec)
                || strategy.SpecificType == SpecificStrategyType.MaxPosSpec || strategy.SpecificType == SpecificStrategyType.MaxClickSpec;
        }

        /// <summary>
        /// Builds the folder StartupPath\htmls\&lt;today as yyyyMMdd&gt;\save and creates it, with
        /// any missing parents, when absent. The date is read on every call, so a run that crosses
        /// midnight starts using the next day's folder.
        /// </summary>
        private string getSavePath()
        {
            string dir = System.Windows.Forms.Application.StartupPath + "\\htmls\\" + DateTime.Now.ToString("yyyyMMdd") + "\\save";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }
        /// <summary>
        /// Runs one keyword from start to finish and returns a BidResult, while also filling the
        /// caller's keyword object in place with prices, rank texts, status and message. The steps
        /// run in this order: BeforeBid, build the record, validate and crawl, clear the stored
        /// latest rank, run the strategy, copy the results back, compute statistics, keep the page
        /// copy, persist and raise AfterBid, then log timings. Any exception is logged and the
        /// partly filled result is returned.
        /// </summary>
        public BidResult BidByStrategy(AGEnterpriseKeywordInfo keywordInfo)
        {

            CLLog.Error(string.Format("{0}：进入调价。", keywordInfo.KeywordName));

            ErrorContainer errorContainer = ErrorContainer.GetInstance();
            BidResult result = new BidResult();
            result.Arg = keywordInfo;
            bool issuccess = false;
            int scheamId = keywordInfo.ScheamId;
            // The device decides how MaxBid is converted and which status variants count as
            // invalid. The LatestRankInfo rows encode the same choice as 0 for PC and 1 for
            // mobile.
            bool mobile = !SchemeUtil.GetInstance().IsPcDevice(scheamId);
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                lock (uiLock)
                {
                    if (BeforeBid != null)
                        BeforeBid(keywordInfo);
                }
                // getBidRuleKeywordRecord returns null when the keyword or its strategy is null.
                // Reading BidStragegy from that null record then throws, and the outer catch
                // returns the result with its default values.
                SmbBidRuleKeywordRecord bidRuleKeywordRecord = getBidRuleKeywordRecord(keywordInfo);
                BaseStrategy bidStrategy = bidRuleKeywordRecord.BidStragegy;
                string msg = "";
                //检测关键词匹配度
                bool validYn = checkParamsValidation(bidRuleKeywordRecord, ref msg);
                if (validYn)
                {
                    int accId = AGAPICache.GetAccID(1, keywordInfo.AccName);
                    // The stored latest rank for this keyword and device is deleted before
                    // bidding. If the run ends as a retry, the later update is skipped, so no rank
                    // from before the run remains.
                    LatestRankInfo latestRankInfo = new LatestRankInfo(keywordInfo.PlanId,keywordInfo.UnitId,keywordInfo.KeywordId,"",SchemeUtil.GetInstance().IsPcDevice(keywordInfo.ScheamId)?0:1);
                    lock (uiLock)
                    {
                        bidController.DeleteLatestRankInfo(accId, new List<LatestRankInfo> { latestRankInfo });
                    }
                    // The private overload picks a routine by strategy type and catches its own
                    // exceptions, so control always returns here with ErrMsg describing any
                    // failure.
                    BidByStrategy(bidRuleKeywordRecord);
                    // A page that came back empty marks the run for retry, on either the strategy
                    // path or the validation path. Retried runs skip statistics, the database
                    // writes and AfterBid, but they still copy the counters and rank texts onto
                    // the keyword object.
                    if (!string.IsNullOrEmpty(bidRuleKeywordRecord.ErrMsg) && bidRuleKeywordRecord.ErrMsg.Contains(PageRecord.HtmlNullError))
                    {
                        result.IsNeedRetry = true;
                    }
                    if (watchEllapsedTimeYn)
                    {
                        CLLog.Error("【" + bidRuleKeywordRecord.Keyword + "】抓取排名所耗费时间：" + bidRuleKeywordRecord.FetchPagesTime);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(msg) && msg.Contains(PageRecord.HtmlNullError))
                    {
                        result.IsNeedRetry = true;
                    }
                }
                // The keyword object records that this run asked for a retry.
                if (result.IsNeedRetry) keywordInfo.IsBidRetried = true;
                result.CrawlCnt = bidRuleKeywordRecord.CrawlCnt;
                result.BidCnt = bidRuleKeywordRecord.BidCnt;
                keywordInfo.AllBidCnt = bidRuleKeywordRecord.AllBidCnt;
                // Price and CurrentBid both take the record's final price, rounded to two places;
                // LastBid takes the price read from the server during validation.
                keywordInfo.Price = Get2pValue(bidRuleKeywordRecord.CurrentBid);
                // Rank texts are filled only when validation passed, the strategy reports ranks
                // and the page was not cancelled by the user; otherwise they are empty. The last
                // rank comes from the starting page and the current rank from the final page,
                // which may be a restored earlier page rather than a fresh crawl.
                keywordInfo.LastRankInfo = validYn && !isNoRankInfo(bidRuleKeywordRecord, bidStrategy, mobile) && !bidRuleKeywordRecord.originalPageRecord.CanceledByUser ? getDomainRankInfo(bidRuleKeywordRecord.originalPageRecord, mobile, bidRuleKeywordRecord.OurDomain) : string.Empty;
                keywordInfo.CurrentRankInfo = validYn && !isNoRankInfo(bidRuleKeywordRecord, bidStrategy, mobile) && !bidRuleKeywordRecord.CurrentPageRecord.CanceledByUser ? getDomainRankInfo(bidRuleKeywordRecord.CurrentPageRecord, mobile, bidRuleKeywordRecord.OurDomain) : string.Empty;
                keywordInfo.LocalHtmlPath = validYn && !isNoRankInfo(bidRuleKeywordRecord, bidStrategy, mobile) && !bidRuleKeywordRecord.CurrentPageRecord.CanceledByUser ? bidRuleKeywordRecord.CurrentPageRecord.LocalFilePath : null;
                keywordInfo.BidSuccessYn = bidRuleKeywordRecord.BidSuccessYn;
                keywordInfo.CurrentBid = Get2pValue(bidRuleKeywordRecord.CurrentBid);
                keywordInfo.LastBid = Get2pValue(bidRuleKeywordRecord.OriginalBid);
                keywordInfo.AccName = bidRuleKeywordRecord.AccountName;
                // AgentName is given the region name taken from the strategy's region code.
                keywordInfo.AgentName = bidRuleKeywordRecord.Region.RegionName;
                keywordInfo.Status = bidRuleKeywordRecord.KeywordStatus;
                // A run that passed validation reports the strategy's ErrMsg, which may be null on
                // success. A run that failed validation reports the validation message instead.
                keywordInfo.Msg = validYn ? bidRuleKeywordRecord.ErrMsg : msg;
                issuccess = keywordInfo.BidSuccessYn;
                result.IsBidSuccess = issuccess;
                // ErrMsg1 is set only when a strategy stops on a page rejected by CheckPageValid.
                // BreakAll is true only when that page's description equals TextValidMsg.
                result.BreakAll = bidRuleKeywordRecord.ErrMsg1 == errorContainer.TextValidMsg;
                result.CalledBaiduCloud = bidRuleKeywordRecord.CalledBaiduCloud;
                if (!isBreakAll)
                {
                    // Statistics are gathered only for runs that were not aborted and not marked
                    // for retry.
                    if (!result.IsNeedRetry) BidStatistics.GetInstance().ComputeStatistics(bidRuleKeywordRecord);
                }
                // The final results page is copied into today's save folder under the same file
                // name, and the path is switched to the copy only when the copy succeeds.
                // File.Copy without overwrite throws when the target already exists; the error is
                // logged and the original path is kept.
                if (!string.IsNullOrEmpty(keywordInfo.LocalHtmlPath))
                {
                    FileInfo fileTmp = new FileInfo(keywordInfo.LocalHtmlPath);
                    string htmlName = fileTmp.Name;
                    try
                    {
                        string dest = getSavePath() + "\\" + htmlName;
                        File.Copy(keywordInfo.LocalHtmlPath, dest);
                        keywordInfo.LocalHtmlPath = dest;
                    }catch (Exception exp)
                    {
                        CLLog.Error(exp.Message, exp);
                    }
                }
                // Under the lock, the history and keyword price are written first, then the latest
                // rank row built from the rank text just set, then AfterBid is raised. None of
                // this runs for a retry.
                lock (uiLock)
                {
                    if (!result.IsNeedRetry)
                    {
                        setExecuteResult(keywordInfo.AccName, keywordInfo);
                        bidDao.UpdateLatestRankInfo(AGAPICache.GetAccID(1, keywordInfo.AccName), new List<LatestRankInfo> { GetLatestRankInfo(keywordInfo) });
                        if (!isBreakAll)
                        {
                            if (AfterBid != null)
                                AfterBid(keywordInfo, result);
                        }
                    }
                }
                // Stops the stopwatch and logs the summary. This runs for invalid and retried
                // keywords too.
                monitorExecutionTime(sw, bidRuleKeywordRecord);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return result;
        }

        /// <summary>
        /// 根据某种特殊的策略类型对比当前的关键词
        /// </summary>
        /// <param name="keywordRecord">当前关键词</param>
        /// <returns>-1:失败； 1：成功继续竞价; 0:成功停止竞价</returns>
        private int Compare(SmbBidRuleKeywordRecord keywordRecord)
        {
            BaseStrategy bidStrategy = keywordRecord.BidStragegy;
            int iRet = -1;
            // Only checkParamsValidation calls this, and it only tests whether the value is below
            // zero. The position-based cases return comparePosSpec's value, which can be any rank
            // difference, such as -2 or 3, not just -1, 0 or 1.
            switch (bidStrategy.SpecificType)
            {
                case SpecificStrategyType.SurpassRivals:
                    iRet = 1;
                    compareLocSpec(keywordRecord);
                    break;
                case SpecificStrategyType.SearchValid:
                    iRet = comparePosSpec(keywordRecord);
                    break;
                case SpecificStrategyType.RankPos:
                    iRet = comparePosSpec(keywordRecord);
                    break;
                case SpecificStrategyType.MaxCloseSpec:
                    iRet = 1;
                    break;
                case SpecificStrategyType.MaxClickSpec:
                    iRet = 1;
                    break;
                case SpecificStrategyType.Fwd1stPage:
                    iRet = comparePosSpec(keywordRecord);
                    break;
                case SpecificStrategyType.MaxPosSpec:
                    iRet = 1;
                    break;
                case SpecificStrategyType.FollowRivals:
                    iRet = -1;
                    break;
            }
            return iRet;
        }
        /// <summary>
        /// Builds the latest rank row from the keyword object after CurrentRankInfo has been set on
        /// it. The device is 0 for PC and 1 for mobile, matching the row deleted before bidding.
        /// </summary>
        private LatestRankInfo GetLatestRankInfo(AGEnterpriseKeywordInfo keywordInfo)
        {
            LatestRankInfo info = new LatestRankInfo();
            info.Device = SchemeUtil.GetInstance().IsPcDevice(keywordInfo.ScheamId) ? 0 : 1;
            info.Src1 = keywordInfo.PlanId;
            info.Src2 = keywordInfo.UnitId;
            info.Src3 = keywordInfo.KeywordId;
            info.Rank = keywordInfo.CurrentRankInfo;
            return info;
        }
        /// <summary>
        /// 获取的区域代号对应的区域名称
        /// </summary>
        /// <param name="remoteRegion"></param>
        /// <returns></returns>
        private string getRegionName(RemoteRegion remoteRegion)
        {
            string regionName = string.Empty;
            // A null region throws NullReferenceException here; it is logged and an empty name is
            // returned.
            try
            {
                regionName = remoteRegion.RegionName;
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return regionName;
        }

        /// <summary>
        /// 根据关键词策略调整
        /// </summary>
        /// <param name="bidRuleKeywordRecord"></param>
        private void BidByStrategy(SmbBidRuleKeywordRecord bidRuleKeywordRecord)
        {
            try
            {
                // Any other strategy type sets no price and leaves BidSuccessYn false.
                switch (bidRuleKeywordRecord.BidStragegy.Type)
                {
                    case StrategyType.PositionSpec:
                        bidByPosSecStrategy(bidRuleKeywordRecord);
                        break;
                    case StrategyType.LocateRivals:
                        bidByLocateRivalStrategy(bidRuleKeywordRecord);
                        break;
                    case StrategyType.OptimizePrice:
                        bidByOptimizePriceStratey(bidRuleKeywordRecord);
                        break;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// 一键优化价格
        /// </summary>
        /// <param name="bidRuleKeywordRecord"></param>
        private void bidByOptimizePriceStratey(SmbBidRuleKeywordRecord bidRuleKeywordRecord)
        {
            // The keep-position option searches downward for the cheapest price that still meets
            // the target. Every other option sets a single price. If the strategy is not an
            // OptimizePriceStrategy, the cast yields null, the Option read throws, and the
            // dispatcher's catch logs it.
            OptimizePriceStrategy strategy = bidRuleKeywordRecord.BidStragegy as OptimizePriceStrategy;
            if (strategy.Option == OptimizePriceStrategy.OptPriceOption.KeepPosition)
                BidByKeepPosStrategy(bidRuleKeywordRecord);
            else
                bidByPriceSpecStrategy(bidRuleKeywordRecord);
        }

        /// <summary>
        /// 竞价指定对手的策略
        /// </summary>
        /// <param name="bidRecord"></param>
        private void bidByLocateRivalStrategy(SmbBidRuleKeywordRecord bidRecord)
        {
            LocRivalStrategy strategy = bidRecord.BidStragegy as LocRivalStrategy;
            // Mobile caps are MaxBid divided by the unit's Ratio. For example, MaxBid 3.00 with
            // Ratio 1.5 gives 2.00, and PC uses 3.00 unchanged.
            double maxPrice = SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId) ? Get2pValue(strategy.MaxBid) : Get2pValue(strategy.MaxBid / bidRecord.Ratio);
            try
            {
                List<string> rivalDomainList = BaseAppSetting.GetInstance().RivalList;
                int compareValue = 0;
                double middle = 0;
                // The global rival list must not be empty, even when this strategy names its own
                // RivalDomain. If it is empty, the run stops without setting any price.
                if (rivalDomainList.Count == 0)
                {
                    bidRecord.BidSuccessYn = false;
                    bidRecord.ErrMsg = ErrorContainer.GetInstance().NotSetRivalError;
                    return;
                }

                List<RecordItem> rivals = getRivals(bidRecord.CurrentPageRecord, strategy.RivalDomain);
                // Under Follow, a current page with no rival ads ends the run with
                // RivalNotExistMsg, without afterBidFailed. Other options continue and try to get
                // above rivals.
                if (rivals.Count == 0)
                {
                    if (strategy.Option == LocRivalStrategy.LocOption.Follow)
                    {
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().RivalNotExistMsg;
                        return;
                    }
                }

                // The rival strategy is swapped out for a temporary SearchValid position strategy
                // with the same MaxBid. This first raises the bid until the keyword is searchable,
                // then the original strategy is restored with its result and messages cleared.
                BaseStrategy specStrategy = bidRecord.BidStragegy;
                PosSpecStrategy posStrategy = new PosSpecStrategy();
                posStrategy.Option = PosSpecStrategy.SpecOption.SearchValid;
                bidRecord.BidStragegy = posStrategy;
                bidRecord.BidStragegy.MaxBid = specStrategy.MaxBid;
                bidByPosSecStrategy(bidRecord);
                #region MyRegion
                bidRecord.BidSuccessYn = false;
                bidRecord.ErrMsg = bidRecord.ErrMsg1 = null;
                bidRecord.BidStragegy = specStrategy;
                compareValue = compareLocSpec(bidRecord);
                double minBid = 0;
                double maxBid = 0;
                double currentBid = 0;
                double resultBig = 0;
                SmbPageRecord bigPageRecord = null;
                double smallPrice = 0;
                SmbPageRecord smallPageRecord = null;
                // Chooses the search range from the first comparison. At or ahead of the target,
                // the price is lowered within [0.1, current]; behind it, the price is raised
                // within [current, cap]. For example, current 2.00, cap 5.00 and behind gives a
                // range of 3.00.
                if (compareValue >= 0)
                {
                    minBid = 0.1;
                    maxBid = bidRecord.CurrentBid;
                }
                else if (compareValue < 0)
                {
                    minBid = bidRecord.CurrentBid;
                    maxBid = maxPrice;
                }
                // currentBid starts as the range width but is used as a step that halves and is
                // rounded each pass before use. A width of 3.00 gives steps of 1.50, 0.75 and then
                // 0.38. The loop ends once the step falls below 0.1 or the range is empty.
                currentBid = maxBid - minBid;
                while (true)
                {
                    currentBid = Get2pValue(currentBid / 2);
                    if (minBid >= maxBid || currentBid < 0.1)
                    {
                        break;
                    }
                    // While behind, each step is added to the price now in force, so the price
                    // climbs by shrinking amounts.
                    if (compareValue < 0)
                    {
                        minBid = bidRecord.CurrentBid;
                        middle = bidRecord.CurrentBid + currentBid;
                    }
                    else
                    {
                        // Exactly on target before any price has been set in this run, including
                        // the SearchValid pre-step, means nothing more needs doing.
                        if (compareValue == 0 && bidRecord.BidCnt == 0)
                        {
                            break;
                        }
                        // Ahead or on target, the current price is remembered before the price is
                        // lowered. An on-target, searchable price is kept as smallPrice; anything
                        // else is kept as resultBig. Because maxBid falls each time, later
                        // remembered prices are lower ones.
                        if (compareValue == 0 && IsSearchValid(bidRecord))
                        {
                            smallPrice = bidRecord.CurrentBid;
                            smallPageRecord = bidRecord.CurrentPageRecord;
                        }
                        else
                        {

                            resultBig = bidRecord.CurrentBid;
                            bigPageRecord = bidRecord.CurrentPageRecord;
                        }
                        maxBid = bidRecord.CurrentBid;
                        middle = bidRecord.CurrentBid - currentBid;
                    }
                    // Sets the new price, waits, then crawls again. PrePageRecord keeps the page
                    // seen before this change for the process row.
                    setCurrentBidToServer(bidRecord, middle);
                    _sleep(sleepTime);
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    bidRecord.CurrentPageRecord = getPageRecord(bidRecord, ref isBreakAll);
                    // --详细过程中关键词价格的变化在此代码中实现记录--
                    setBidProcessInfo(bidRecord);
                    // A page with no items whose description names a crawl error stops the search.
                    // The error text becomes ErrMsg, so no success is recorded.
                    if (!checkPageValidation(bidRecord.CurrentPageRecord))
                    {
                        bidRecord.ErrMsg = bidRecord.CurrentPageRecord.Description;
                        break;
                    }

                    compareValue = compareLocSpec(bidRecord);
                    // Verification prompts, password errors, an exhausted quota and server
                    // internal errors stop the search. Both ErrMsg and ErrMsg1 are set so
                    // BidByStrategy can tell the verification case apart.
                    if (!CheckPageValid(bidRecord.CurrentPageRecord))
                    {
                        if (CrawlUtil.IsServerInternalError(bidRecord.CurrentPageRecord.ErrorCode))
                        {
                            bidRecord.ErrMsg = bidRecord.ErrMsg1 = ErrorContainer.GetInstance().ServerInternalError;
                        }
                        else
                        {
                            bidRecord.ErrMsg = bidRecord.ErrMsg1 = bidRecord.CurrentPageRecord.Description;
                        }
                        break;
                    }
                    // A searchable keyword that shows no ads on the page stops the search with
                    // TryAgainLater; afterBidFailed then restores the original price.
                    if (!CheckSemExist(bidRecord))
                    {
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().TryAgainLater;
                        break;
                    }
                    if (bidRecord.BidCnt >= limitBidCnt)
                        break;

                    // Stops when the price has reached the cap and the ad is still behind the
                    // target.
                    if (Get2pValue(bidRecord.CurrentBid) >= maxPrice && compareValue < 0)
                    {
                        break;
                    }
                    if (isBreakAll) throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                }
                if (string.IsNullOrEmpty(bidRecord.ErrMsg))
                {

                    // The search ends in one of three ways. It lands on target and the current
                    // price is kept. It ends behind but a remembered price exists, and that price
                    // is restored. Or it ends ahead, and only a message is recorded.
                    if (compareValue == 0)
                    {
                        bidRecord.BidSuccessYn = true;
                    }
                    else if (compareValue < 0 && (resultBig > 0 || smallPrice > 0))
                    {
                        if (smallPrice > 0)
                        {
                            setCurrentBidToServer(bidRecord, smallPrice);
                            bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                            bidRecord.CurrentPageRecord = smallPageRecord;
                            bidRecord.BidSuccessYn = true;
                            compareValue = 0;
                        }
                        else
                        {
                            setCurrentBidToServer(bidRecord, resultBig);
                            bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                            bidRecord.CurrentPageRecord = bigPageRecord;
                            bidRecord.ErrMsg = ErrorContainer.GetInstance().HigherThanRivalMsg;
                            compareValue = 1;
                        }
                        // --详细过程中关键词价格的变化在此代码中实现记录--
                        setBidProcessInfo(bidRecord);
                    }
                    else if (compareValue > 0)
                    {
                        if (string.IsNullOrEmpty(bidRecord.ErrMsg))
                            bidRecord.ErrMsg = ErrorContainer.GetInstance().HigherThanRivalMsg;
                    }
                }
                #endregion
                // Also runs when the loop stopped on an error. Only an empty ErrMsg or
                // TryAgainLater leads afterBidFailed to change anything.
                if (compareValue != 0)
                    afterBidFailed(bidRecord);
            }
            catch (Exception exp)
            {
                if (isBreakAll)
                {
                    // After an abort, the message depends on the remaining keyword quota. For
                    // example, a quota of 100 with 100 used leaves 0 and reports QuotaUsedUp,
                    // while 40 used reports BreakAllError.
                    int quota = AgRestService.GetInstance().KeywordQuota - AgRestService.GetInstance().KwUsedQuota;
                    if (quota > 0) bidRecord.ErrMsg = ErrorContainer.GetInstance().BreakAllError;
                    else bidRecord.ErrMsg = ErrorContainer.GetInstance().QuotaUsedUp;
                }
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// 计算下一次出价
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <returns></returns>
        private double getAddedPrice(SmbBidRuleKeywordRecord bidRecord)
        {
            // Without a first-page result, SearchValid climbs by SlowStepLength and other
            // strategies by FastStepLength. On page 1, only a rival strategy whose own ad is
            // absent still uses the fast step.
            double nextBid = 0;
            PageRecord pageRecord = bidRecord.CurrentPageRecord;
            string ourDomain = bidRecord.OurDomain;
            string rankDomain = BaseAppSetting.GetInstance().ZHDomain;
            bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId);
            // A page with no items, or any page other than the first, counts as off the first
            // page.
            if (pageRecord.RecordItems == null || pageRecord.PageNo != 1)
            {
                if (bidRecord.BidStragegy is PosSpecStrategy)
                {
                    PosSpecStrategy strategy = bidRecord.BidStragegy as PosSpecStrategy;
                    if (strategy.Option == PosSpecStrategy.SpecOption.SearchValid)
                    {
                        nextBid = bidRecord.CurrentBid + bidRecord.SlowStepLength;
                    }
                    else
                        nextBid = bidRecord.CurrentBid + bidRecord.FastStepLength;
                }
                else
                    nextBid = bidRecord.CurrentBid + bidRecord.FastStepLength;
            }
            else
            {
                if (bidRecord.BidStragegy is LocRivalStrategy)
                {
                    RecordItem ri = CrawlUtil.Get1stSemDomainRecordItem(ourDomain, rankDomain, pageRecord, mobile);
                    if (ri == null)
                        nextBid = bidRecord.CurrentBid + bidRecord.FastStepLength;
                    else
                        nextBid = bidRecord.CurrentBid + bidRecord.SlowStepLength;
                }
                else
                    nextBid = bidRecord.CurrentBid + bidRecord.SlowStepLength;
            }
            return nextBid;
        }

        /// <summary>
        /// 指定竞价与对手比较排名
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <returns></returns>
        private int compareLocSpec(SmbBidRuleKeywordRecord bidRecord)
        {
            int compareValue = 0;
            string ourDomain = bidRecord.OurDomain;
            bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId);
            string rankDomain = BaseAppSetting.GetInstance().ZHDomain;
            LocRivalStrategy strategy = bidRecord.BidStragegy as LocRivalStrategy;
            // A page without result items counts as behind for either option, so the search raises
            // the price.
            if (bidRecord.CurrentPageRecord.RecordItems != null)
            {
                List<RecordItem> rivalItems = getRivals(bidRecord.CurrentPageRecord, strategy.RivalDomain);
                RecordItem selfItem = CrawlUtil.Get1stSemDomainRecordItem(ourDomain, rankDomain, bidRecord.CurrentPageRecord, mobile);
                // Under Follow, sitting up to 2 places below the topmost rival still counts as
                // on target. For example, self at 5 and rival at 3 gives 0, while self at 6 gives
                // -1. With no rival on the page the result is 1.
                if (strategy.Option == LocRivalStrategy.LocOption.Follow)
                {
                    if (selfItem == null)
                        compareValue = -1;
                    else
                    {
                        if (rivalItems.Count > 0)
                        {
                            RecordItem rivalItem = getTopestItem(rivalItems);
                            if (selfItem.SemPos < rivalItem.SemPos)
                                compareValue = 1;
                            else
                            {
                                int diff = selfItem.SemPos - rivalItem.SemPos;
                                if (diff <= 2)
                                    compareValue = 0;
                                else
                                    compareValue = -1;
                            }
                        }
                        else
                            compareValue = 1;
                    }
                }

                else
                {
                    // For options other than Follow, the result is 0 when our ad is above the
                    // topmost rival or no rival appears, and -1 when our ad is missing or at or
                    // below the rival. This path never returns 1.
                    if (selfItem == null)
                        compareValue = -1;
                    else
                    {
                        if (rivalItems.Count > 0)
                        {
                            RecordItem rivalItem = getTopestItem(rivalItems);
                            if (selfItem.SemPos < rivalItem.SemPos)
                                compareValue = 0;
                            else
                                compareValue = -1;
                        }
                        else
                            compareValue = 0;
                    }

                }

            }
            else
            {
                compareValue = -1;
            }
            return compareValue;
        }
        /// <summary>
        /// Returns the rival with the smallest SemPos below 100, keeping the first of any ties. For
        /// positions 4, 2 and 2 it returns the first item at 2. It returns null when the list is
        /// empty or every SemPos is 100 or more.
        /// </summary>
        private RecordItem getTopestItem(List<RecordItem> rivals)
        {
            RecordItem topestItem = null;
            int cnt = rivals.Count;
            int topestPos = 100;
            for (int i = 0; i < cnt; i++)
            {
                if (rivals[i].SemPos < topestPos)
                {
                    topestItem = rivals[i];
                    topestPos = topestItem.SemPos;
                }
            }

            return topestItem;
        }
        /// <summary>
        /// A non-empty rivalDomain replaces the global rival list for this lookup. Only items with
        /// SemPos above 0 are matched. An item matching several domains is added once per domain,
        /// and the list is ordered by domain and then by page order. A page without items gives an
        /// empty list.
        /// </summary>
        private List<RecordItem> getRivals(PageRecord pageRecord, string rivalDomain)
        {
            List<RecordItem> rivals = new List<RecordItem>();
            List<string> rivalDomains = BaseAppSetting.GetInstance().RivalList;
            List<string> inputs = new List<string>();
            List<string> rivalDomainList;
            if (!string.IsNullOrEmpty(rivalDomain))
            {
                inputs.Add(rivalDomain);
                rivalDomainList = inputs;
            }
            else
            {
                rivalDomainList = rivalDomains;
            }
            int size = rivalDomainList.Count;
            for (int i = 0; i < size; i++)
            {
                if (pageRecord.RecordItems != null)
                {
                    int step = pageRecord.RecordItems.Length;
                    for (int j = 0; j < step; j++)
                    {
                        RecordItem r = pageRecord.RecordItems[j];
                        if (r.SemPos > 0 && RankAnalysisTool.BelongDomainYn(rivalDomainList[i], r.Url))
                        {
                            rivals.Add(r);
                        }
                    }
                }
            }

            return rivals;

        }
        /// <summary>
        /// Divides the target price by the ratio and rounds it, with a floor of 0.01. For example,
        /// 2.00 with ratio 1.25 gives 1.60. curPrice does not affect the result.
        /// </summary>
        private double getComputePrice(double curPrice, double specMobilePrice, double localRatio)
        {
            double result = Get2pValue(specMobilePrice / localRatio);
            if (result < 0.01)
                result = 0.01;
            return result;
        }
        /// <summary>
        /// 固定竞价策略： 只要与目标价格相差小于0.01即停止竞价
        /// </summary>
        /// <param name="bidRecord"></param>
        private void bidByPriceSpecStrategy(SmbBidRuleKeywordRecord bidRecord)
        {
            try
            {
                bool bid = true;
                OptimizePriceStrategy strategy = bidRecord.BidStragegy as OptimizePriceStrategy;
                int schemeId = bidRecord.SchemeId;
                // A missing or non-positive Ratio is treated as 1, so the mobile conversion never
                // divides by zero.
                double ratio = bidRecord.Ratio <= 0 ? 1 : bidRecord.Ratio;
                bool mobile = !SchemeUtil.GetInstance().IsPcDevice(schemeId);
                // MultiplyPercent raises the current bid by Percent, so 2.00 with 0.1 gives 2.20.
                // The other options use the fixed Price, converted for mobile.
                double price = strategy.Option == OptimizePriceStrategy.OptPriceOption.MultiplyPercent ? Get2pValue(bidRecord.CurrentBid * (1 + strategy.Percent)) : (mobile) ? getComputePrice(bidRecord.CurrentBid, strategy.Price, ratio) : strategy.Price;
                // The set is tried a second time if the first call reports failure.
                // setCurrentBidToServer already repeats the request once itself, so up to four set
                // requests can be made, while BidCnt rises once per call. For this strategy type
                // only the 0.01 floor applies, not MaxBid.
                bid = setCurrentBidToServer(bidRecord, price);
                if (!bid)
                    bid = setCurrentBidToServer(bidRecord, price);
                if (!bid)
                {
                    // On failure no process row is written and BidSuccessYn stays false.
                    bidRecord.ErrMsg = ErrorContainer.GetInstance().SpecPriceError;
                    bid = false;
                    return;
                }
                else
                {
                    bidRecord.BidSuccessYn = true;
                    // --详细过程中关键词价格的变化在此代码中实现记录--
                    setBidProcessInfo(bidRecord);

                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// Mobile returns price divided by ratio and PC returns price unchanged, both rounded. For
        /// example, 0.5 with ratio 2 gives 0.25 on mobile.
        /// </summary>
        public double GetPriceOfPCDevice(double price, bool mobile, double ratio)
        {
            return !mobile ? Get2pValue(price) : Get2pValue(price / ratio);
        }

        /// <summary>
        /// 竞价保持位置不变
        /// </summary>
        /// <param name="bidRecord"></param>
        private void BidByKeepPosStrategy(SmbBidRuleKeywordRecord bidRecord)
        {
            try
            {
                bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId);
                // Binary search between 80% of the current price and the current price, starting
                // at the low end. validBid and validPageRecord hold the lowest price and page
                // known to meet the target, and start as the current ones.
                SmbPageRecord originalPageRecord = bidRecord.CurrentPageRecord;
                int compareValue = 0;
                double maxBid = bidRecord.CurrentBid;
                double minBid = Get2pValue(bidRecord.CurrentBid * 0.8);
                SmbPageRecord validPageRecord = bidRecord.CurrentPageRecord;
                // The search stops once the next price is within this gap of the current one. The
                // gap is 0.5 on PC and 0.5 divided by Ratio on mobile.
                double differ = GetPriceOfPCDevice(0.5, mobile, bidRecord.Ratio);
                double validBid = bidRecord.CurrentBid;
                double middle = minBid;
                while (true)
                {
                    // On PC with a price of 2.00, the first try is 1.60, which is 0.40 away, so
                    // the loop ends at once without a change. At 5.00 it tries 4.00. If 4.00 fails
                    // it tries 4.50; if that passes, the next midpoint 4.25 is under 0.5 away, so
                    // it stops at 4.50.
                    if (Math.Abs(Get2pValue(bidRecord.CurrentBid - middle)) < differ||isBreakAll)
                    {
                        break;
                    }
                    setCurrentBidToServer(bidRecord, middle);
                    // The wait only matters when a real crawl follows. For a keyword that is not
                    // searchable, getPageRecord returns a placeholder page without crawling.
                    if (IsSearchValid(bidRecord))
                    {
                        CrawlUtil crawlUtil = CrawlUtil.GetInstance();
                        BidLogger.Error(string.Format("抓取{0}，apiQueue={1},houtaiQueue={2}", bidRecord.Keyword, crawlUtil.CountOfAPIQueue, crawlUtil.CountOfHoutaiQueue));
                        _sleep(sleepTime);
                    }
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    bidRecord.CurrentPageRecord = getPageRecord(bidRecord, ref isBreakAll);
                    setBidProcessInfo(bidRecord);
                    // A rejected page ends the search. The last good price and page are restored
                    // and recorded.
                    if (!CheckPageValid(bidRecord.CurrentPageRecord))
                    {
                        setCurrentBidToServer(bidRecord, validBid);
                        bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                        bidRecord.CurrentPageRecord = validPageRecord;
                        setBidProcessInfo(bidRecord);
                        break;
                    }
                    compareValue = comparePosSpec(bidRecord);
                    // Counts as a pass only when the rank test is met and the status is not
                    // invalid for every device or for this device. The partial-invalid status is
                    // not checked here.
                    if (compareValue >= 0
                        && !(bidRecord.KeywordStatus == CAP_SearchInvalid
                        || (bidRecord.KeywordStatus == CAP_SearchInvalid_PC && !mobile)
                        || (bidRecord.KeywordStatus == CAP_SearchInvalid_Mobile && mobile)))
                    {
                        // valid situation
                        validBid = bidRecord.CurrentBid;
                        validPageRecord = bidRecord.CurrentPageRecord;
                        maxBid = bidRecord.CurrentBid;
                    }
                    else
                    {
                        // invalid situation
                        minBid = bidRecord.CurrentBid;
                    }
                    middle = Get2pValue((minBid + maxBid) / 2);
                }
                // If the last price tried did not pass, or a crash left compareValue stale, the
                // last passing price is set again. That price is the original one when nothing
                // lower passed.
                if (!(compareValue >= 0
                    && !(bidRecord.KeywordStatus == CAP_SearchInvalid
                    || (bidRecord.KeywordStatus == CAP_SearchInvalid_PC && !mobile)
                    || (bidRecord.KeywordStatus == CAP_SearchInvalid_Mobile && mobile))))
                {
                    setCurrentBidToServer(bidRecord, validBid);
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    bidRecord.CurrentPageRecord = validPageRecord;
                    setBidProcessInfo(bidRecord);
                }
            }
            catch (Exception exp)
            {
                if (isBreakAll)
                {
                    int quota = AgRestService.GetInstance().KeywordQuota - AgRestService.GetInstance().KwUsedQuota;
                    if (quota > 0) bidRecord.ErrMsg = ErrorContainer.GetInstance().BreakAllError;
                    else bidRecord.ErrMsg = ErrorContainer.GetInstance().QuotaUsedUp;
                }
                CLLog.Error(exp.Message, exp);
            }
        }
        /// <summary>
        /// Returns the midpoint of its two arguments rounded to two places; for example, 4.00 and
        /// 5.00 give 4.50.
        /// </summary>
        private double getBidOfKeepPos(double h, double l)
        {
            return Get2pValue((h + l) / 2);
        }


        /// <summary>
        /// False for the all-devices invalid status, for the invalid status of this device, and for
        /// the partial-invalid status on mobile. Partial on PC, an empty status and a null status
        /// all count as searchable.
        /// </summary>
        private bool IsSearchValid(SmbBidRuleKeywordRecord keywordRecord)
        {
            bool pcDevice = SchemeUtil.GetInstance().IsPcDevice(keywordRecord.SchemeId);
            string status = keywordRecord.KeywordStatus;
            return !(status == CAP_SearchInvalid || (pcDevice && status == CAP_SearchInvalid_PC)
                || (!pcDevice && status == CAP_SearchInvalid_Mobile) || (!pcDevice && status == CAP_SearchInvalid_Partial)
                );

        }

        /// <summary>
        /// A null page counts as valid. Otherwise the page fails on a verification prompt, a
        /// password error, an exhausted quota or a server internal error code.
        /// </summary>
        private bool CheckPageValid(SmbPageRecord pr)
        {
            bool b = true;
            if (pr != null && (pr.Description == ErrorContainer.GetInstance().TextValidMsg || pr.Description == ErrorContainer.GetInstance().UserPasswordError_baidu || pr.Description == ErrorContainer.GetInstance().QuotaUsedUp))
            {
                b = false;
            }
            if (pr != null && CrawlUtil.IsServerInternalError(pr.ErrorCode))
            {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Ads are required only while the keyword is searchable. A keyword that is not searchable
        /// always passes this check.
        /// </summary>
        private bool CheckSemExist(SmbBidRuleKeywordRecord keywordRecord)
        {
            bool b = true;
            if (IsSearchValid(keywordRecord))
            {
                b = keywordRecord.CurrentPageRecord.IsSemExist;
            }
            return b;
        }
       
        /// <summary>
        /// Only a page without result items can fail, and only when its description contains one of
        /// the listed error texts. A page with no items and an empty description passes. An
        /// exception, such as a null page, is logged and the page counts as valid.
        /// </summary>
        private bool checkPageValidation(PageRecord pageRecord)
        {
            bool result = true;
            try
            {
                if (pageRecord.RecordItems == null)
                {
                    string desc = pageRecord.Description;
                    if (!string.IsNullOrEmpty(desc))
                    {
                        if (desc.Contains(PageRecord.ParseError))
                            result = false;
                        if (desc.Contains(PageRecord.SealedError))
                            result = false;
                        if (desc.Contains(PageRecord.downloadError))
                            result = false;
                        if (desc.Contains(PageRecord.NoRemoteResultErr))
                            result = false;
                        if (desc.Contains(PageRecord.HtmlNullError))
                            result = false;
                        if (desc.Contains(remoteForbiddenMsg))
                            result = false;
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Error(exp.Message, exp);
            }
            return result;

        }
      


        /// <summary>
        /// 根据位置优先的策略进行竞价处理
        /// </summary>
        /// <param name="bidRecord"></param>
        private void bidByPosSecStrategy(SmbBidRuleKeywordRecord bidRecord)
        {
            PosSpecStrategy strategy = bidRecord.BidStragegy as PosSpecStrategy;
            ErrorContainer errorContainer = ErrorContainer.GetInstance();
            bool pcDevice = SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId);
            
            // The cap, in the same unit as the record's prices: MaxBid on PC, or MaxBid divided by
            // Ratio on mobile.
            double maxPrice = pcDevice ? Get2pValue(strategy.MaxBid) : Get2pValue(strategy.MaxBid / bidRecord.Ratio);
            try
            {
                SmbPageRecord prePageRecord = null;
                double preBid = 0;
                int compareValue = 0;
                // The mobile flag is passed here, so the stop gap is 0.5 on PC or 0.5 divided by
                // Ratio on mobile.
                double de_precise_price = GetPriceOfPCDevice(0.5, !pcDevice, bidRecord.Ratio);
                // This local minPrice hides the field of the same name. Together with maxPrice1 it
                // brackets the search, starting as [current price, cap], and it does not change
                // the 0.01 floor used by setCurrentBidToServer.
                double minPrice = bidRecord.CurrentBid;
                double maxPrice1 = maxPrice;
                // FIRST raises the price by fixed fast steps. SECOND halves the distance to the
                // bracket edge and is entered once the target is met or the cap is reached.
                BidStage bidStage = BidStage.FIRST;
                double afterBid = 0;
                int cnt = 0;
                while (true)
                {
                    // The target is judged against the page from the last crawl, or the starting
                    // page on the first pass.
                    compareValue = comparePosSpec(bidRecord);
                    if (!CheckPageValid(bidRecord.CurrentPageRecord))
                    {
                        if (CrawlUtil.IsServerInternalError(bidRecord.CurrentPageRecord.ErrorCode))
                        {
                            bidRecord.ErrMsg = bidRecord.ErrMsg1 = ErrorContainer.GetInstance().ServerInternalError;
                        }
                        else
                        {
                            bidRecord.ErrMsg = bidRecord.ErrMsg1 = bidRecord.CurrentPageRecord.Description;
                        }
                        break;
                    }
                    // A keyword that is searchable but shows no ads stops the loop with
                    // TryAgainLater. SearchValid does not need ads, so it skips this check.
                    if (!CheckSemExist(bidRecord)&&strategy.Option!=PosSpecStrategy.SpecOption.SearchValid)
                    {
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().TryAgainLater;
                        break;
                    }
                    // Each time the target is met, the page and price are saved as a fallback for
                    // the end, and the search moves to the halving stage.
                    if (compareValue >= 0)
                    {
                        bidStage = BidStage.SECOND;
                        prePageRecord = bidRecord.CurrentPageRecord;
                        preBid = bidRecord.CurrentBid;
                    }
                    // The loop stops when any of these holds: the target is already met on the
                    // first pass, BidCnt has reached limitBidCnt, the price is at or above
                    // maxPrice while still behind, or SearchValid has become valid.
                    if (!(!(cnt == 0 && compareValue >= 0) && bidRecord.BidCnt < limitBidCnt && !(bidRecord.CurrentBid >= maxPrice && compareValue < 0)
                        && !(compareValue >= 0 && strategy.Option == PosSpecStrategy.SpecOption.SearchValid)))
                    {
                        // 截至目前的出价次数达到上限则不再竞价,再者，当前价格已达到或超过限定价格，再者，如果目前该关键词的搜索状态已无效也不会再竞价
                        break;
                    }
                    cnt++;
                    if (isBreakAll) throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (strategy.Option != PosSpecStrategy.SpecOption.SearchValid)
                    {
                        // Only position targets are checked here. A price read back outside the
                        // bracket means the server holds an unexpected value, so the loop stops
                        // rather than compute from it.
                        if (bidRecord.CurrentBid < minPrice || bidRecord.CurrentBid > maxPrice1)
                        {
                            CLLog.Error(string.Format("当前价格{0}不在最大值{1}与最小值{2}之间.", bidRecord.CurrentBid, maxPrice1, minPrice));
                            break;
                        }
                        // Behind raises the floor to the current price; at or ahead of the target
                        // lowers the ceiling to it.
                        if (compareValue < 0)
                        {
                            minPrice = bidRecord.CurrentBid;
                        }
                        else
                        {
                            maxPrice1 = bidRecord.CurrentBid;
                        }
                        // For example, in FIRST, behind at 1.00 with a fast step of 0.50 gives
                        // 1.50. In SECOND, behind at 1.50 under a ceiling of 2.50 gives 2.00.
                        // Ahead at 2.00 over a floor of 1.50 gives 1.75.
                        afterBid = getAddedPrice(bidRecord, compareValue, bidStage, maxPrice1, minPrice);
                        // In SECOND, a change smaller than the stop gap ends the loop. On PC, 2.00
                        // to 1.75 is 0.25, so the search stops there without setting 1.75.
                        if (Math.Abs(afterBid - bidRecord.CurrentBid) < de_precise_price && bidStage == BidStage.SECOND)
                        {

                            // 如果此轮和上一轮差距很小则认为已无需在竞价
                            break;
                        }
                    }
                    else
                    {
                        afterBid = getAddedPrice(bidRecord);
                    }
                    // The price is capped at the converted MaxBid and floored at 0.01 before it is
                    // sent.
                    setCurrentBidToServer(bidRecord, afterBid);

                    // Asking for the cap or more switches to halving, so the next step moves back
                    // toward the bracket instead of stepping past the cap.
                    if (afterBid >= maxPrice)
                    {
                        bidStage = BidStage.SECOND;
                    }
                    // SearchValid does not crawl inside the loop. It waits one second and relies
                    // on the KeywordStatus read back in setCurrentBidToServer.
                    if (strategy.Option != PosSpecStrategy.SpecOption.SearchValid)
                    {
                        if (IsSearchValid(bidRecord))
                        {
                            CrawlUtil crawlUtil = CrawlUtil.GetInstance();
                            BidLogger.Error(string.Format("抓取{0}，apiQueue={1},houtaiQueue={2}", bidRecord.Keyword, crawlUtil.CountOfAPIQueue, crawlUtil.CountOfHoutaiQueue));
                            _sleep(sleepTime);
                        }
                        bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                        bidRecord.CurrentPageRecord = getPageRecord(bidRecord, ref isBreakAll);
                        // When the starting page had no items, FirstPageBid records the first
                        // price at which a crawl returned items. It is set only once.
                        if (bidRecord.originalPageRecord.RecordItems == null)
                        {
                            if (bidRecord.CurrentPageRecord.RecordItems != null && bidRecord.FirstPageBid == 0)
                                bidRecord.FirstPageBid = bidRecord.CurrentBid;
                        }
                    }
                    else
                        _sleep(1000);
                    // --详细过程中关键词价格的变化在此代码中实现记录--
                    setBidProcessInfo(bidRecord);
                }
                // 上述操作完毕则有两种情况
                // 一 竞价成功
                if (compareValue >= 0 && bidRecord.ErrMsg != ErrorContainer.GetInstance().TryAgainLater)
                {
                    bidRecord.BidSuccessYn = true;
                    // For SearchValid, one crawl is made after success so the recorded page
                    // reflects the final price. It is skipped when no bid was changed.
                    if (strategy.Option == PosSpecStrategy.SpecOption.SearchValid && bidRecord.BidCnt > 0)
                    {
                        _sleep(sleepTime);
                        bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                        bidRecord.CurrentPageRecord = getPageRecord(bidRecord, ref isBreakAll);
                    }
                    else if (strategy.Option != PosSpecStrategy.SpecOption.SearchValid && cnt == 0)
                    {
                        // On target at the first look, before any change, the keep-position search
                        // tries cheaper prices that still meet the target.
                        BidByKeepPosStrategy(bidRecord);
                    }
                }
                else
                {
                    // The target was met earlier but not at the end, so the most recent price that
                    // met it is set again and its saved page restored. The run counts as a
                    // success, and any message is cleared, including TryAgainLater.
                    if (prePageRecord != null)
                    {
                        // 二 不满足情况，返回上次的竞价状况
                        bidRecord.BidSuccessYn = true;
                        setCurrentBidToServer(bidRecord, preBid);
                        bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                        bidRecord.CurrentPageRecord = prePageRecord;
                        setBidProcessInfo(bidRecord);
                        bidRecord.ErrMsg = null;
                    }
                    else
                    {
                        // The target was never met. afterBidFailed picks the message and may
                        // revert to the original price.
                        if (isBreakAll) throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                        afterBidFailed(bidRecord);
                    }
                }
            }
            catch (Exception exp)
            {
                if (isBreakAll)
                {
                    int quota = AgRestService.GetInstance().KeywordQuota - AgRestService.GetInstance().KwUsedQuota;
                    if (quota > 0) bidRecord.ErrMsg = ErrorContainer.GetInstance().BreakAllError;
                    else bidRecord.ErrMsg = ErrorContainer.GetInstance().QuotaUsedUp;
                }
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据不同竞价策略增加出价
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <param name="compareValue"></param>
        /// <param name="stage"></param>
        /// <param name="bigPrice"></param>
        /// <param name="smallPrice"></param>
        /// <returns></returns>
        private double getAddedPrice(SmbBidRuleKeywordRecord bidRecord, int compareValue, BidStage stage, double bigPrice, double smallPrice)
        {
            double nextBid = 0;
            PageRecord pageRecord = bidRecord.CurrentPageRecord;
            PosSpecStrategy pStrategy = bidRecord.BidStragegy as PosSpecStrategy;

            if (compareValue < 0)
            {
                switch (stage)
                {
                    case BidStage.FIRST:
                        nextBid = bidRecord.CurrentBid + Get2pValue(bidRecord.FastStepLength);
                        break;
                    case BidStage.SECOND:
                        nextBid = bidRecord.CurrentBid + Get2pValue((bigPrice - bidRecord.CurrentBid) / 2);
                        break;
                }
            }
            else
            {
                nextBid = bidRecord.CurrentBid - Get2pValue((bidRecord.CurrentBid - smallPrice) / 2);
            }
            return nextBid;
        }
        /// <summary>
        /// 竞价没有成功后 的后续处理
        /// </summary>
        /// <param name="bidRecord"></param>
        private void afterBidFailed(SmbBidRuleKeywordRecord bidRecord)
        {
            // Acts only when ErrMsg is empty or is TryAgainLater. With an empty ErrMsg, the final
            // page is compared with the starting page. A positive comparison keeps the new price
            // with a keep message; otherwise the original price is restored. The message depends
            // on whether the cap was reached or the bid count limit was hit.
            bool isBack = false;
            string ourDomain = bidRecord.OurDomain;
            string rankDomain = BaseAppSetting.GetInstance().ZHDomain;
            bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId);
            if (string.IsNullOrEmpty(bidRecord.ErrMsg))
            {
                int compareValue = BidStatistics.GetInstance().ComparePageRecord(bidRecord.CurrentPageRecord, bidRecord.originalPageRecord, ourDomain, rankDomain, mobile);
                double mBid = SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId) ? Get2pValue(bidRecord.BidStragegy.MaxBid) : Get2pValue(bidRecord.BidStragegy.MaxBid / bidRecord.Ratio);
                // Cap reached: when the comparison is positive, the new price is kept; otherwise
                // the price is reverted and a recrawl is scheduled.
                if (Get2pValue(bidRecord.CurrentBid) >= mBid)
                {
                    // 达到最高出价设定的消息提示
                    if (compareValue > 0)
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().ReachMaxBidError_keep;
                    else
                    {
                        if (bidRecord.BidStragegy is PosSpecStrategy)
                        {
                            PosSpecStrategy strategy = bidRecord.BidStragegy as PosSpecStrategy;
                            bidRecord.ErrMsg = ErrorContainer.GetInstance().ReachMaxBidError_old;
                        }
                        else
                            bidRecord.ErrMsg = ErrorContainer.GetInstance().ReachMaxBidError_old;
                        setCurrentBidToServer(bidRecord, bidRecord.OriginalBid);
                        isBack = true;
                    }
                }
                else if (bidRecord.BidCnt == limitBidCnt)
                {
                    // 由于出价次数限制导致出价不成功的消息提示
                    if (compareValue > 0)
                    {
                        if (bidRecord.BidStragegy.SpecificType == SpecificStrategyType.SurpassRivals)
                        {
                            bidRecord.ErrMsg = ErrorContainer.GetInstance().HigherThanRivalMsg;
                        }
                        else
                            bidRecord.ErrMsg = ErrorContainer.GetInstance().BidTimeLimitError_opt;
                    }
                    else
                    {
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().BidTimeLimitError_old;
                        setCurrentBidToServer(bidRecord, bidRecord.OriginalBid);
                        isBack = true;
                    }
                }
                else
                {
                    // 无搜索结果的消息提示
                    if (compareValue > 0)
                    {
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().ReachMaxBidError_keep;
                    }
                    else
                    {
                        setCurrentBidToServer(bidRecord, bidRecord.OriginalBid);
                        bidRecord.ErrMsg = ErrorContainer.GetInstance().ReachMaxBidError_old;
                        isBack = true;
                    }
                }
            }
            else
            {
                // TryAgainLater is handled differently: the original price and starting page are
                // restored without a recrawl, and the run is marked failed.
                if (bidRecord.ErrMsg == ErrorContainer.GetInstance().TryAgainLater)
                {
                    CLLog.Error(string.Format("{0}在调价过程中无广告为，调回原价", bidRecord.Keyword));
                    setCurrentBidToServer(bidRecord, bidRecord.OriginalBid);
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    bidRecord.CurrentPageRecord = bidRecord.originalPageRecord;
                    bidRecord.LocalHtmlPath = bidRecord.CurrentPageRecord.LocalFilePath;
                    bidRecord.BidSuccessYn = false;
                    setBidProcessInfo(bidRecord);

                }
            }

            // After a revert, the code waits and crawls again so the recorded page matches the
            // original price. A page without items and no quota left reports QuotaUsedUp. A
            // position strategy that meets its target again at the original price becomes a
            // success with no message.
            if (isBack)
            {
                _sleep(sleepTime);
                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                bidRecord.CurrentPageRecord = getPageRecord(bidRecord, ref isBreakAll);
                bidRecord.LocalHtmlPath = bidRecord.CurrentPageRecord.LocalFilePath;
                if (bidRecord.CurrentPageRecord.RecordItems == null && !IsQuotaEnough(bidRecord.BidStragegy))
                {
                    bidRecord.ErrMsg = ErrorContainer.GetInstance().QuotaUsedUp;
                }
                else
                {
                    if (bidRecord.BidStragegy.Type == StrategyType.PositionSpec)
                    {
                        if (comparePosSpec(bidRecord) >= 0)
                        {
                            bidRecord.BidSuccessYn = true;
                            bidRecord.ErrMsg = null;
                        }
                    }

                }
                setBidProcessInfo(bidRecord);
            }
        }

        /// <summary>
        /// Appends one row to the record's ProcessTable, built from PreBid and CurrentBid and from
        /// the previous and current pages. setCurrentBidToServer updates PreBid only after a
        /// confirmed set, so after a failed set the before value stays at the earlier price. An
        /// exception drops the row and is logged.
        /// </summary>
        private void setBidProcessInfo(SmbBidRuleKeywordRecord bidRuleKeywordRecord)
        {
            SmbPageRecord afterwardPageRecord = bidRuleKeywordRecord.CurrentPageRecord;
            SmbPageRecord beforePageRecord = bidRuleKeywordRecord.PrePageRecord;
            double afterwardBid = bidRuleKeywordRecord.CurrentBid;
            double beforeBid = bidRuleKeywordRecord.PreBid;
            int scheamId = bidRuleKeywordRecord.SchemeId;
            bool mobile = !SchemeUtil.GetInstance().IsPcDevice(scheamId);
            BaseStrategy strategy = bidRuleKeywordRecord.BidStragegy;
            try
            {
                DataRow processRow = bidRuleKeywordRecord.ProcessTable.NewRow();
                processRow["excuteTime".ToLower()] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                processRow["beforeBid".ToLower()] = Get2pValue(beforeBid).ToString();
                processRow["afterwardBid".ToLower()] = Get2pValue(afterwardBid).ToString();
                processRow["resultHtmlFilePath".ToLower()] = afterwardPageRecord.LocalFilePath;
                // Rank text is blank for MaxPosSpec and MaxClickSpec and for a missing page. A
                // page cancelled by the user gets a fixed cancelled text instead of rank text.
                processRow["beforeRank".ToLower()] = strategy.SpecificType == SpecificStrategyType.MaxPosSpec || strategy.SpecificType == SpecificStrategyType.MaxClickSpec || beforePageRecord == null ? string.Empty : (beforePageRecord.CanceledByUser ? "被用户取消" : getDomainRankInfo(beforePageRecord, mobile, bidRuleKeywordRecord.OurDomain));
                processRow["afterwardRank".ToLower()] = strategy.SpecificType == SpecificStrategyType.MaxPosSpec || strategy.SpecificType == SpecificStrategyType.MaxClickSpec || afterwardPageRecord == null ? string.Empty : (afterwardPageRecord.CanceledByUser ? "被用户取消" : getDomainRankInfo(afterwardPageRecord, mobile, bidRuleKeywordRecord.OurDomain));
                processRow["status".ToLower()] = bidRuleKeywordRecord.KeywordStatus;
                // The rival strategies also list every rival found on the current page with its
                // URL and SemPos, separated by commas, in the rivals column.
                if (bidRuleKeywordRecord.BidStragegy.SpecificType == SpecificStrategyType.SurpassRivals || bidRuleKeywordRecord.BidStragegy.SpecificType == SpecificStrategyType.FollowRivals)
                {
                    List<RecordItem> rivals = getRivals(afterwardPageRecord, (bidRuleKeywordRecord.BidStragegy as LocRivalStrategy).RivalDomain);
                    if (rivals.Count > 0)
                    {
                        int size = rivals.Count;
                        string str = string.Empty;
                        for (int i = 0; i < size; i++)
                        {
                            if (i == 0)
                            {
                                str = string.Format("【{0}】排名：sempos:{1}", rivals[i].Url, rivals[i].SemPos);
                            }
                            else
                            {
                                str += string.Format("，【{0}】排名：sempos:{1}", rivals[i].Url, rivals[i].SemPos);
                            }
                        }
                        processRow["rivals"] = str;

                    }
                }
                bidRuleKeywordRecord.ProcessTable.Rows.Add(processRow);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// 不同优先策略的处理
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <returns></returns>
        private int comparePosSpec(SmbBidRuleKeywordRecord keywordRecord)
        {
            // Returns how far the ad is from the position target: negative is behind, 0 is on
            // target, positive is ahead. Our ad is located on the current page by our domain. The
            // device is read from CrawlUtil here rather than from SchemeUtil.
            int compareValue = 0;
            string ourDomain = keywordRecord.OurDomain;
            string rankDomain = BaseAppSetting.GetInstance().ZHDomain;
            PageRecord pageRecord = keywordRecord.CurrentPageRecord;
            PosSpecStrategy strategy = keywordRecord.BidStragegy as PosSpecStrategy;
            PosSpecStrategy.SpecOption option = strategy.Option;
            bool mobile = CrawlUtil.GetInstance().IsMobile(keywordRecord.SchemeId);
            RecordItem domainItem = CrawlUtil.Get1stSemDomainRecordItem(ourDomain, rankDomain, pageRecord, mobile);
            switch (option)
            {
                case PosSpecStrategy.SpecOption.PosSpec:
                    if (domainItem == null)
                        compareValue = -1;
                    else
                    {
                        // Targets up to 10 use the raw difference. For example, target 3 with our
                        // ad at SemPos 5 gives -2, and at SemPos 2 gives 1.
                        if (strategy.Position <= 10)
                            compareValue = strategy.Position - domainItem.SemPos;
                        else
                        {
                            // Targets above 10 refer to the right-hand column, so any left-column
                            // ad counts as ahead. A right-hand ad is measured from the left-column
                            // count: target 12 with 4 left ads and our ad at SemPos 6 gives 12 -
                            // 10 + 4 - 6 = 0.
                            if (domainItem.IsLeft)
                                compareValue = 1;
                            else
                            {
                                int leftSemCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                                compareValue = strategy.Position - 10 + leftSemCnt - domainItem.SemPos;
                            }
                        }
                    }
                    break;
                // SearchValid has no rank target. It only fails while the keyword is invalid for
                // this device.
                case PosSpecStrategy.SpecOption.SearchValid:
                    if (mobile)
                    {
                        if (keywordRecord.KeywordStatus == CAP_SearchInvalid || keywordRecord.KeywordStatus == CAP_SearchInvalid_Mobile)
                            compareValue = -1;
                    }
                    else
                    {
                        if (keywordRecord.KeywordStatus == CAP_SearchInvalid || keywordRecord.KeywordStatus == CAP_SearchInvalid_PC)
                            compareValue = -1;
                    }
                    break;
                case PosSpecStrategy.SpecOption.LeftFwd:
                    if (domainItem == null)
                        compareValue = -1;
                    else
                    {
                        // On mobile there is no left or right column, so any appearance meets
                        // LeftFwd.
                        if (!domainItem.IsLeft && !mobile)
                            compareValue = -1;
                    }
                    break;
                // Any appearance on the crawled page meets this option, giving 0.
                case PosSpecStrategy.SpecOption.In1stPage:
                    if (domainItem == null)
                        compareValue = -1;
                    break;
            }
            return compareValue;
        }

        /// <summary>
        /// All columns hold text. The names are lowercased the same way as the keys
        /// setBidProcessInfo and getTotalKeywordBidInfo use to read and write rows.
        /// </summary>
        private DataTable getBidProcessTable()
        {
            DataTable bidProcessTable = new DataTable();
            bidProcessTable.Columns.Add("bidHistoryId".ToLower());
            bidProcessTable.Columns.Add("excuteTime".ToLower());
            bidProcessTable.Columns.Add("beforeBid".ToLower());
            bidProcessTable.Columns.Add("afterwardBid".ToLower());
            bidProcessTable.Columns.Add("resultHtmlFilePath".ToLower());
            bidProcessTable.Columns.Add("beforeRank".ToLower());
            bidProcessTable.Columns.Add("afterwardRank".ToLower());
            bidProcessTable.Columns.Add("msg".ToLower());
            bidProcessTable.Columns.Add("status".ToLower());
            bidProcessTable.Columns.Add("rivals");
            return bidProcessTable;
        }
        /// <summary>
        /// 根据用户所选设置的统一策略参数初始化调价关键词对象
        /// </summary>
        /// <returns></returns>
        private SmbBidRuleKeywordRecord getBidRuleKeywordRecord(AGEnterpriseKeywordInfo enterpriseKeyword)
        {
            // The record is assigned before any field is filled, so an exception after its
            // creation, for example while looking up the domain mapping, returns a partly filled
            // record rather than null.
            SmbBidRuleKeywordRecord bidRuleKeywordRecord = null;
            try
            {
                if (enterpriseKeyword != null && enterpriseKeyword.BidStrategy != null)
                {
                    bidRuleKeywordRecord = new SmbBidRuleKeywordRecord();
                    bidRuleKeywordRecord.AccountName = enterpriseKeyword.AccName;
                    bidRuleKeywordRecord.ProcessTable = getBidProcessTable();
                    bidRuleKeywordRecord.AllBidCnt = enterpriseKeyword.AllBidCnt;
                    bidRuleKeywordRecord.Date = DateTime.Today;
                    bidRuleKeywordRecord.AccountName = enterpriseKeyword.AccName;
                    bidRuleKeywordRecord.Plan = enterpriseKeyword.PlanName;
                    bidRuleKeywordRecord.Unit = enterpriseKeyword.UnitName;
                    bidRuleKeywordRecord.Src1 = enterpriseKeyword.PlanId;
                    bidRuleKeywordRecord.Src2 = enterpriseKeyword.UnitId;
                    bidRuleKeywordRecord.Src3 = enterpriseKeyword.KeywordId;
                    bidRuleKeywordRecord.Keyword = enterpriseKeyword.KeywordName;
                    bidRuleKeywordRecord.BidStragegy = enterpriseKeyword.BidStrategy;
                    bidRuleKeywordRecord.Region = CommonFunc.GetInstance().TransApiRegion(bidRuleKeywordRecord.BidStragegy.RegionCode);
                    bidRuleKeywordRecord.Ratio = enterpriseKeyword.UnitPriceRatio;
                    bidRuleKeywordRecord.SchemeId = enterpriseKeyword.ScheamId;
                    // These prices come from the caller's cached keyword. checkParamsValidation
                    // replaces them with the price read from the server when the account API is
                    // available.
                    bidRuleKeywordRecord.CurrentBid = enterpriseKeyword.Price;
                    bidRuleKeywordRecord.OriginalBid = enterpriseKeyword.Price;
                    bidRuleKeywordRecord.SaveLocalYn = true;
                    bidRuleKeywordRecord.OurDomain = BaseAppSetting.GetInstance().DomainMapping[bidRuleKeywordRecord.AccountName];
                    bidRuleKeywordRecord.QualityOfPC = enterpriseKeyword.Quality;
                    bidRuleKeywordRecord.QualityOfMobile = enterpriseKeyword.MobileQuality;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return bidRuleKeywordRecord;
        }

        private List<int> getHourList()
        {
            List<int> hourList = new List<int>();
            for (int i = 0; i < 24; i++)
            {
                hourList.Add(i);
            }
            return hourList;
        }
        /// <summary>
        /// Keys 1 to 7 are weekdays, with Monday as 1 as mapped in IsInschedule. Each day starts
        /// with all 24 hours, from 0 to 23.
        /// </summary>
        public Dictionary<int, List<int>> getAllPausedDic()
        {
            Dictionary<int, List<int>> allPausedDic = new Dictionary<int, List<int>>();
            allPausedDic.Add(1, getHourList());
            allPausedDic.Add(2, getHourList());
            allPausedDic.Add(3, getHourList());
            allPausedDic.Add(4, getHourList());
            allPausedDic.Add(5, getHourList());
            allPausedDic.Add(6, getHourList());
            allPausedDic.Add(7, getHourList());
            return allPausedDic;
        }
        /// <summary>
        /// Entries are split on each '|' character and then on '*' into day, start hour and end
        /// hour, and empty pieces are dropped. Hours from start up to end minus one are removed
        /// from that day. For example, "1*9*12" leaves Monday without 9, 10 and 11. Entries without
        /// exactly three pieces are skipped. A non-numeric piece or a day outside 1 to 7 throws.
        /// </summary>
        public Dictionary<int, List<int>> ConvertToUnpauseDic_baidu(string schedule)
        {
            Dictionary<int, List<int>> allPausedDic = getAllPausedDic();
            if (!string.IsNullOrEmpty(schedule))
            {
                string[] unpauseItems = schedule.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                char[] chars = "**".ToCharArray();
                foreach (string item in unpauseItems)
                {
                    string[] itemInfo = item.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                    if (itemInfo == null || itemInfo.Length != 3)
                    {
                        continue;
                    }
                    int week = Convert.ToInt32(itemInfo[0]);
                    int start = Convert.ToInt32(itemInfo[1]);
                    int end = Convert.ToInt32(itemInfo[2]);
                    for (int i = start; i < end; i++)
                    {
                        if (allPausedDic[week].Contains(i)) allPausedDic[week].Remove(i);
                    }
                }
            }

            return allPausedDic;
        }
        /// <summary>
        /// Returns the plan's schedule text only when exactly one plan row comes back and its
        /// schedule is not null; otherwise it returns null.
        /// </summary>
        private string GetSchedule(int accid, long src1)
        {
            string schedule = null;
            AGBaseEntity.PlanInfo planInfo = new AGBaseEntity.PlanInfo();
            planInfo.Src1 = src1;
            DataTable dt = agDao.GetPlanO(accid, new List<AGBaseEntity.PlanInfo> { planInfo });
            if (dt != null && dt.Rows.Count == 1)
            {
                DataRow planRow = dt.Rows[0];
                if (!planRow.IsNull("schedule"))
                {
                    schedule = planRow["schedule"].ToString();
                }
            }
            return schedule;
        }
        /// <summary>
        /// 判断当前时间是否在推广时间段内
        /// </summary>
        /// <returns></returns>
        private bool IsInschedule(int accid, long src1)
        {
            // Returns whether the current hour is in today's list from ConvertToUnpauseDic_baidu.
            // With the example "1*9*12", Monday at 10:00 gives false. A null or empty schedule
            // keeps all 24 hours and gives true. Any exception is logged and the default of true
            // is returned.
            bool isInschedule = true;
            try
            {
                string schedule = GetSchedule(accid, src1);
                Dictionary<int, List<int>> allowedDic = ConvertToUnpauseDic_baidu(schedule);
                DateTime dt = DateTime.Now;
                DayOfWeek week = dt.DayOfWeek;
                int weekId = 1;
                switch (week)
                {
                    case DayOfWeek.Monday:
                        weekId = 1;
                        break;
                    case DayOfWeek.Tuesday:
                        weekId = 2;
                        break;
                    case DayOfWeek.Wednesday:
                        weekId = 3;
                        break;
                    case DayOfWeek.Thursday:
                        weekId = 4;
                        break;
                    case DayOfWeek.Friday:
                        weekId = 5;
                        break;
                    case DayOfWeek.Saturday:
                        weekId = 6;
                        break;
                    case DayOfWeek.Sunday:
                        weekId = 7;
                        break;
                }
                int hour = dt.Hour;
                foreach (int key in allowedDic.Keys)
                {
                    if (weekId == key)
                    {
                        List<int> values = allowedDic[key];
                        isInschedule = values.Contains(hour);
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return isInschedule;
        }

        /// <summary>
        /// Passes only when the quality for the scheme's device is above 1. For example, a quality
        /// of 1 fails and 2 passes.
        /// </summary>
        private bool CheckQuality(SmbBidRuleKeywordRecord bidKeyword, bool mobile)
        {
            bool pass = true;
            int pcQuality = bidKeyword.QualityOfPC;
            int mobileQuality = bidKeyword.QualityOfMobile;
            if (mobile)
            {
                pass = mobileQuality > 1;
            }
            else
            {
                pass = pcQuality > 1;
            }
            return pass;
        }
        /// <summary>
        /// 判断配额是否足够
        /// </summary>
        /// <returns></returns>
        private bool IsQuotaEnough(BaseStrategy strategy)
        {
            // The quota is not checked when the cloud service is disabled, nor for MaxPosSpec and
            // MaxClickSpec. Otherwise at least one unused keyword unit must remain.
            if(!AgRestService.GetInstance().IsBaiduYunEnabled)return true;
            else if (strategy != null && (strategy.SpecificType == SpecificStrategyType.MaxPosSpec || strategy.SpecificType == SpecificStrategyType.MaxClickSpec))
            {
                return true;
            }
            int keywordQuota = AgRestService.GetInstance().KeywordQuota;
            int keywordUsed = AgRestService.GetInstance().KwUsedQuota;
            int quotaLeft = keywordQuota - keywordUsed;
            return quotaLeft > 0;
        }
        /// <summary>
        /// 检查账户是否可用、配额是否足够、是否在推广时间段内以及关键词状态、出价和质量度，
        /// 通过后抓取当前排名
        /// </summary>
        /// <returns></returns>
        private bool checkParamsValidation(SmbBidRuleKeywordRecord bidKeyword, ref string msg)
        {
            // Runs the checks in order and stops at the first failure: account, quota, schedule,
            // status, price, abort flag, quality. Only if all pass does it crawl the starting page
            // and check the cap. It writes the first process row and returns whether bidding may
            // go ahead, with msg holding the reason when not.
            msg = null;
            bool b = true;
            bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidKeyword.SchemeId);
            try
            {
                setOurDomain(bidKeyword);
                bidKeyword.Proxy = _proxy;
                BaseStrategy strategy = bidKeyword.BidStragegy;
                ErrorContainer errorContainer = ErrorContainer.GetInstance();
                NorraTor.RENTETIX.AGAPI agApi = null;


                // 检测账户可用性
                Stopwatch swp = Stopwatch.StartNew();
                // The account check is timed, and calls taking more than five seconds are logged
                // with the account name.
                bool validate = AGAPICache.AccountValidate(1, bidKeyword.AccountName, ref msg);
                swp.Stop();
                if (swp.ElapsedMilliseconds > 5000) CLLog.Error(string.Format("调用AGAPICache.AccountValidate({0})所耗费的时间为：{1}", bidKeyword.AccountName, swp.ElapsedMilliseconds));
                if (!validate)
                {
                    b = false;
                    CLLog.Error(msg);
                    msg = "当前账户不可用！";
                }
                else
                {
                    agApi = AGAPICache.GetAPIPro(1, bidKeyword.AccountName, ref msg);
                    // The server price and status are read only when an account API is available,
                    // and OriginalBid and PreBid are reset to that server price so later reverts
                    // and process rows start from it.
                    if (agApi != null)
                    {

                        //同步服务器竞价值
                        synCurrentBidStatus(bidKeyword);
                        bidKeyword.OriginalBid = bidKeyword.CurrentBid;
                        bidKeyword.PreBid = bidKeyword.CurrentBid;
                    }
                    else
                    {
                        CLLog.Error("agapi msg = " + msg);
                    }
                }
                //判断配额是不是足够
                if (!IsQuotaEnough(bidKeyword.BidStragegy))
                {
                    msg = ErrorContainer.GetInstance().QuotaUsedUp;
                    return false;
                }

                if (b)
                {
                    bool inschedule = true;
                    int accId = AGAPICache.GetAccID(1, bidKeyword.AccountName);
                    lock (uiLock)
                    {
                        // The schedule is read under uiLock, so plan lookups from parallel
                        // keywords do not overlap.
                        inschedule = IsInschedule(accId, bidKeyword.Src1);
                    }
                    if (!inschedule)
                    {
                        b = false;
                        msg = "当前不在推广时间段之内！";
                    }
                    //从搜索引擎以（官方返回值）搜索关键词所在计划是否存在
                    else if (bidKeyword.KeywordStatus != CAP_SearchValid && bidKeyword.KeywordStatus != CAP_SearchInvalid
                        && bidKeyword.KeywordStatus != "搜索量过低" && bidKeyword.KeywordStatus != CAP_SearchInvalid_PC
                        && bidKeyword.KeywordStatus != CAP_SearchInvalid_Mobile && (mobile || bidKeyword.KeywordStatus != CAP_SearchInvalid_Partial))
                    {
                        b = false;
                        msg = bidKeyword.KeywordStatus + "！";
                        if (string.IsNullOrEmpty(bidKeyword.KeywordStatus))
                            msg = "关键词不存在或已被删除";
                    }
                    else if (Get2pValue(bidKeyword.CurrentBid) < 0.01f)
                    {
                        b = false;
                        msg = errorContainer.OriginalBidZeroError;
                    }
                    else if (isBreakAll)
                    {
                        b = false;
                        msg = errorContainer.BreakAllError;
                    }
                    else if (!CheckQuality(bidKeyword, mobile))
                    {
                        b = false;
                        msg = "关键词质量度过低";
                    }
                }
               
                if (b)
                {
                    if (strategy.SpecificType != SpecificStrategyType.MaxPosSpec && strategy.SpecificType != SpecificStrategyType.MaxClickSpec)
                    {
                        // The starting page is crawled only if every check above passed, before the
                        // rank is compared with the cap below. It also serves as the current and
                        // previous page for the first comparison.
                        bidKeyword.originalPageRecord = b ? getPageRecord(bidKeyword, ref isBreakAll) : new SmbPageRecord();
                        bidKeyword.CurrentPageRecord = bidKeyword.originalPageRecord;
                        bidKeyword.PrePageRecord = bidKeyword.originalPageRecord;
                        if (!isBreakAll)
                        {
                            double maxBid = SchemeUtil.GetInstance().IsPcDevice(bidKeyword.SchemeId) ? bidKeyword.BidStragegy.MaxBid : bidKeyword.BidStragegy.MaxBid / bidKeyword.Ratio;
                            // A keyword already at or above its cap yet behind its target cannot
                            // improve, so it is rejected. OptimizePrice strategies are exempt, and
                            // so is SpecifyPrice while the status is valid.
                            if ((Get2pValue(bidKeyword.CurrentBid) >= Get2pValue(maxBid)) && (Compare(bidKeyword) < 0))
                            {
                                if (!(bidKeyword.BidStragegy is OptimizePriceStrategy) && !(bidKeyword.BidStragegy.SpecificType == SpecificStrategyType.SpecifyPrice && bidKeyword.KeywordStatus == "有效"))
                                {
                                    b = false;
                                    msg = errorContainer.MaxBidLowerThanCurrentBidMsg;
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // MaxPosSpec and MaxClickSpec get an empty page record and skip the crawl
                        // and the cap check.
                        SmbPageRecord pageRecord = new SmbPageRecord();
                        bidKeyword.originalPageRecord = pageRecord;
                        bidKeyword.CurrentPageRecord = pageRecord;
                        bidKeyword.PrePageRecord = pageRecord;
                    }
                    // A starting page with items means the current price already reaches the first
                    // page, so that price is recorded as FirstPageBid.
                    if (bidKeyword.originalPageRecord.RecordItems != null)
                        bidKeyword.FirstPageBid = bidKeyword.CurrentBid;
                }
                else
                {
                    SmbPageRecord pageRecord = new SmbPageRecord();
                    bidKeyword.originalPageRecord = pageRecord;
                    bidKeyword.CurrentPageRecord = pageRecord;
                    bidKeyword.PrePageRecord = pageRecord;
                }
                // --详细过程中关键词价格的变化在此代码中实现记录--
                setBidProcessInfo(bidKeyword);

                if (!b)
                {
                    // A failed check without its own message reports that the account is
                    // unavailable.
                    if (string.IsNullOrEmpty(msg))
                        msg = "当前账户不可用！";
                }
                if (!string.IsNullOrEmpty(msg))
                    CLLog.Error(bidKeyword.Keyword + "：" + msg);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return b;
        }

        /// <summary>
        /// 抓取搜索结果
        /// </summary>
        /// <returns></returns>
        private SmbPageRecord getPageRecord(SmbBidRuleKeywordRecord keywordRecord, ref bool isBreak)
        {
            // Returns a placeholder page instead of crawling when the keyword is not searchable,
            // unless the strategy is rival-based; the placeholder's description is the status
            // text. It also returns a placeholder when quota is exhausted. Otherwise the record is
            // queued and the call waits for the crawl, and CrawlCnt rises only for real crawls.
            SmbPageRecord pageRecord = null;
            string statusDes = keywordRecord.KeywordStatus;
            BaseStrategy strategy = keywordRecord.BidStragegy;
            bool isLocRival = strategy.SpecificType == SpecificStrategyType.SurpassRivals || strategy.SpecificType == SpecificStrategyType.FollowRivals;
           
            if (!IsSearchValid(keywordRecord) && (!isLocRival))
            {
                pageRecord = new SmbPageRecord();
                pageRecord.Keyword = keywordRecord.Keyword;
                pageRecord.Description = statusDes;
            }
            else if (!IsQuotaEnough(keywordRecord.BidStragegy))
            {
                pageRecord = new SmbPageRecord();
                pageRecord.Keyword = keywordRecord.Keyword;
                pageRecord.Description = ErrorContainer.GetInstance().QuotaUsedUp;
            }
            else
            {
                CrawlUtil crawlUtil = CrawlUtil.GetInstance();
                crawlUtil.Put(keywordRecord);
                // isBreak is passed by reference, so GetResult works with the caller's variable
                // itself, here the isBreakAll field, rather than a copy of its value.
                pageRecord = crawlUtil.GetResult(keywordRecord, ref isBreak);
                keywordRecord.CrawlCnt++;
            }
            return pageRecord;
        }

        private BidRecordInfo GetBidRecordInfo(AGEnterpriseKeywordInfo info)
        {
            BidRecordInfo bidRecordInfo = new BidRecordInfo();
            DateTime dt = DateTime.Now;
            string time = DateTime.Now.ToString("yyyyMMddHHssmm") + dt.Millisecond;
            // The history id joins the keyword id with a time string plus milliseconds. It is also
            // stored on the keyword object, because setExecuteResult reads LastBidHistoryId right
            // after building this row to link the strategy record.
            bidRecordInfo.BidHistoryId = string.Format("{0}_{1}", info.KeywordId, time);
            info.LastBidHistoryId = bidRecordInfo.BidHistoryId;
            bidRecordInfo.SchemeId = info.ScheamId;
            bidRecordInfo.Src1 = info.PlanId; 
            bidRecordInfo.Src2 = info.UnitId;
            bidRecordInfo.Src3 = info.KeywordId;
            bidRecordInfo.MinBid = Get2pValue(info.BidStrategy.MinBid);
            bidRecordInfo.MaxBid = Get2pValue(info.BidStrategy.MaxBid);
            bidRecordInfo.OriginalBid = info.LastBid;
            bidRecordInfo.AfterwardBid = info.CurrentBid;
            bidRecordInfo.ResultHtmlFilePath = info.LocalHtmlPath;
            bidRecordInfo.OriginalRank = info.LastRankInfo;
            bidRecordInfo.AfterwardRank = info.CurrentRankInfo;
            bidRecordInfo.StrategyType = info.BidStrategy.Code;
            bidRecordInfo.StrategyInfo = info.BidStrategy.GetXml;
            bidRecordInfo.Ratio = info.UnitPriceRatio;
            bidRecordInfo.Msg = info.Msg;
            bidRecordInfo.BidSuccessYn = info.BidSuccessYn;
            bidRecordInfo.Region = info.AgentName;
            //定义策略中存储目标名称字段用来存储对应的计划单元关键
            bidRecordInfo.Des1 = info.PlanName;
            bidRecordInfo.Des2 = info.UnitName;
            bidRecordInfo.Des3 = info.KeywordName;
            return bidRecordInfo;
        }
        public void InsertExcuteTimeInfo()
        {
            try
            {
                // Adds an execution-time row for today only when no existing row has the current
                // CKEY. The check compares the key alone, not the date.
                DataTable infoTable = bidDao.GetExcuteTimeInfo();
                bool exists = false;
                if (infoTable != null && infoTable.Rows.Count > 0)
                {
                    foreach (DataRow infoRow in infoTable.Select())
                    {
                        string ckey = infoRow["ckey"].ToString();
                        if (BaseGlobalData.GetInstance().CKEY == ckey)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
                if (!exists)
                {
                    bidDao.AddExecuteTimeInfo(BaseGlobalData.GetInstance().CKEY, DateTime.Today);
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }

        }
        /// <summary>
        /// 回写优化结果，首先第一步需要插入bidstrategyinfo中数据
        /// </summary>
        /// <param name="accName">账户名</param>
        /// <param name="info">关键词调价信息</param>
        private void setExecuteResult(string accName, AGEnterpriseKeywordInfo info)
        {
            // The writes run in order: bid history, then the strategy link that needs the history
            // id just generated, then the execution-time row, then the keyword's price and status.
            // They share one try block, so a failure skips the writes after it. pcYn receives the
            // negation of IsPcDevice.
            try
            {
                int accId = AGAPICache.GetAccID(1, accName);
                bool pcYn = !SchemeUtil.GetInstance().IsPcDevice(info.ScheamId);                          
                bidDao.SetBidRecordV2(accId, BaseGlobalData.GetInstance().CKEY, new List<BidRecordInfo> { GetBidRecordInfo(info) }, pcYn);
                BidStrategyInfo strategyInfo1 = new BidStrategyInfo();
                strategyInfo1.Src1 = info.PlanId;
                strategyInfo1.Src2 = info.UnitId;
                strategyInfo1.Src3 = info.KeywordId;
                strategyInfo1.SchemeId = info.ScheamId; 
                strategyInfo1.BidHistoryId = info.LastBidHistoryId;
                bidDao.UpdateBidStrategyId(accId, new List<BidStrategyInfo> { strategyInfo1 });
                InsertExcuteTimeInfo();
                KeywordInfo keywordInfo= new KeywordInfo();
                keywordInfo.Src1=info.PlanId;
                keywordInfo.Src2=info.UnitId;
                keywordInfo.Src3=info.KeywordId;
                keywordInfo.Price=info.CurrentBid;
                keywordInfo.Status=info.Status;
                bidController.UpdateKeywordPriceStatus(accId,keywordInfo);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }
        /// <summary>
        /// 请求回最新的 当前关键词所属域名
        /// </summary>
        /// <param name="keywordRecord"></param>
        private void setOurDomain(BidKeywordRecord keywordRecord)
        {
            try
            {
                string account = keywordRecord.AccountName;
                // Copies the record's domain onto the strategy so strategy code reads the same
                // domain. No request is made here.
                keywordRecord.BidStragegy.OurDomain = keywordRecord.OurDomain;
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }
        /// <summary>
        /// 竞价调整所耗费的总时间统计、监视
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="keywordRecord"></param>
        private void monitorExecutionTime(Stopwatch sw, SmbBidRuleKeywordRecord keywordRecord)
        {
            // Logs the strategy target, cap and region, one line per process row, and the total
            // elapsed milliseconds, to both the general log and the bid log.
            try
            {
                sw.Stop();
                BaseStrategy strategy = keywordRecord.BidStragegy;
                string bidInfoStr = getTotalKeywordBidInfo(keywordRecord, keywordRecord.ProcessTable);
                string strategyInfoStr = string.Format("竞价目标：{0}\t最高出价：{1}\t地域：{2}", strategy.StrategyInfo, Get2pValue(keywordRecord.BidStragegy.MaxBid).ToString(), getRegionName(keywordRecord.Region));
                string log = strategyInfoStr + "\r\n" + bidInfoStr;
                string execTime = string.Format("总耗时：" + sw.ElapsedMilliseconds + "ms");
                log += execTime;
                log += "\r\n---------------------------------------------------------------------------";
                CLLog.Error(log);
                BidLogger.Error(log);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// 得到调价过程中的各种信息
        /// </summary>
        /// 
        /// <param name="bidRuleKeywordRecord"></param>
        /// <param name="bidProcessTable"></param>
        /// <returns></returns>
        private string getTotalKeywordBidInfo(SmbBidRuleKeywordRecord bidRuleKeywordRecord, DataTable bidProcessTable)
        {
            // The first process row is the starting state written by checkParamsValidation. Later
            // rows are numbered bids showing the new price, the rank and the change from the
            // previous price. Stored prices are parsed back as float and converted to display
            // prices by GetTranslatedPrice.
            string str = string.Empty;
            try
            {
                double ratio = bidRuleKeywordRecord.Ratio;
                bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidRuleKeywordRecord.SchemeId);
                string deviceInfo = mobile ? "移动端" : "PC端";
                string header = string.Format("账户：{0}\t计划：{1}\t单元：{2}\t关键词：{3}\t竞价设备：{4}\r\n", bidRuleKeywordRecord.AccountName,
                    bidRuleKeywordRecord.Plan, bidRuleKeywordRecord.Unit, bidRuleKeywordRecord.Keyword, deviceInfo);
                str += header;
                if (bidProcessTable != null)
                {
                    int index = 0;
                    foreach (DataRow row in bidProcessTable.Rows)
                    {
                        string beforeBid = row["beforeBid".ToLower()].ToString();
                        string excuteTime = row["excuteTime".ToLower()].ToString();
                        string afterwardBid = row["afterwardBid".ToLower()].ToString();
                        string afterwardRank = row["afterwardRank".ToLower()].ToString();
                        string statusInfo = row["status".ToLower()].ToString();
                        string processRowInfo = null;
                        float beforeBidValue = 0;
                        float afterwardBidValue = 0;
                        float.TryParse(beforeBid, out beforeBidValue);
                        float.TryParse(afterwardBid, out afterwardBidValue);
                        string rivals = !row.IsNull("rivals") ? row["rivals"].ToString() : string.Empty;
                        if (index == 0)
                        {
                            processRowInfo = string.Format("{0}\t调整前出价：{1}\t调整前排名：{2}\t调整前状态：{3}\t{4}\r\n", excuteTime
                                , GetTranslatedPrice(mobile, ratio, afterwardBidValue).ToString(), afterwardRank, statusInfo, rivals);
                        }
                        else
                        {
                            double afterwardBidValue1 = GetTranslatedPrice(mobile, ratio, afterwardBidValue);
                            double beforeBidValue1 = GetTranslatedPrice(mobile, ratio, beforeBidValue);
                            processRowInfo = string.Format("{0}\t第{1}次出价：{2}\t调价后排名：{3}\t调价后状态：{4}\t调价：{5}\t{6}\r\n", excuteTime, index,
                           Get2pValue(afterwardBidValue1).ToString(), afterwardRank, statusInfo, Get2pValue(afterwardBidValue1 - beforeBidValue1).ToString(), rivals);
                        }
                        str += processRowInfo;
                        index++;
                    }
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return str;
        }

        /// <summary>
        /// 得到实际价格
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="ratio"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        private double GetTranslatedPrice(bool mobile, double ratio, double price)
        {
            // Reverses the mobile conversion. For example, a stored 2.00 with Ratio 1.5 shows as
            // 3.00, while PC prices pass through rounded.
            if (mobile)
            {
                return Get2pValue(price * ratio);
            }
            else
            {
                return Get2pValue(price);
            }
        }

        /// <summary>
        /// 同步服务器上关键词的出价与状态
        /// </summary>
        /// <param name="bidRuleKeywordRecord"></param>

        private void synCurrentBidStatus(BidKeywordRecord bidRuleKeywordRecord)
        {
            try
            {
                string curAccount = bidRuleKeywordRecord.AccountName;
                NorraTor.RENTETIX.AGAPI agApi = AGAPICache.GetAPIPro(1, bidRuleKeywordRecord.AccountName);
                double outBid = 0;
                // Overwrites the record's price and status with the server's current values,
                // passing the status field directly as an out argument. Exceptions are logged.
                agApi.GetKeywordBid(bidRuleKeywordRecord.Plan, bidRuleKeywordRecord.Unit, bidRuleKeywordRecord.Keyword, out outBid, out bidRuleKeywordRecord.KeywordStatus);
                bidRuleKeywordRecord.CurrentBid = Get2pValue(outBid);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }
        /// <summary>
        /// Clamps the price to the converted MaxBid (except for OptimizePrice strategies) and to
        /// the 0.01-or-configured floor, sends it, and reads back both price and status. For
        /// example, asking 5.40 under a cap of 5.00 sends 5.00, and asking 0.004 sends 0.01. It
        /// returns true only when the server ends up holding the requested price.
        /// </summary>
        private bool setCurrentBidToServer(SmbBidRuleKeywordRecord keywordRecord, double price)
        {
            bool isOk = true;
            try
            {
                if (!(keywordRecord.BidStragegy is OptimizePriceStrategy))
                {
                    double maxPrice = SchemeUtil.GetInstance().IsPcDevice(keywordRecord.SchemeId) ? Get2pValue(keywordRecord.BidStragegy.MaxBid) : Get2pValue(keywordRecord.BidStragegy.MaxBid / keywordRecord.Ratio);
                    if (price > maxPrice)
                        price = maxPrice;
                }

                if (price < minPrice)
                    price = minPrice;
                double preBid = keywordRecord.CurrentBid;
                NorraTor.RENTETIX.AGAPI agApi = AGAPICache.GetAPIPro(1, keywordRecord.AccountName);
                isOk = agApi.SetKeywordBid(keywordRecord.Plan, keywordRecord.Unit, keywordRecord.Keyword, price);
                // Counts once per call, even when the request is repeated below. Both loop limits
                // and afterBidFailed compare against this count.
                keywordRecord.BidCnt++;
                keywordRecord.AllBidCnt++;
                //具体化到每次每个关键词调价后的操作
                if (AfterSetPrice != null)
                    AfterSetPrice(keywordRecord);
                double newBidd = 0;
                // The price and KeywordStatus are re-read from the server after each set. The
                // position checks, especially SearchValid, use this refreshed status to judge
                // whether a raise worked.
                agApi.GetKeywordBid(keywordRecord.Plan, keywordRecord.Unit, keywordRecord.Keyword, out newBidd, out keywordRecord.KeywordStatus);
                keywordRecord.CurrentBid = Get2pValue(newBidd);
                // A read-back more than a cent off triggers one more set and read. The call
                // succeeds only if the rounded values then match. PreBid moves to the earlier
                // price only on a confirmed set. When the first read-back matches, the result is
                // the set call's own return value.
                if (Math.Abs(keywordRecord.CurrentBid - price) >= 0.01)
                {
                    // 如果没设置成功则再设置再验证
                    string log = "SetKeywordBid ：第一次设置竞价错误【{0},{1},{2}】\r\n设置的价格：{3}\t返回的价格：{4}";
                    CLLog.Error(string.Format(log, keywordRecord.Plan, keywordRecord.Unit, keywordRecord.Keyword, price.ToString(), keywordRecord.CurrentBid.ToString()));
                    if (isOk) CLLog.Error("SetKeywordBid 返回错误:" + isOk.ToString());
                    isOk = false;
                    agApi.SetKeywordBid(keywordRecord.Plan, keywordRecord.Unit, keywordRecord.Keyword, price);
                    double newBidd2 = 0;
                    agApi.GetKeywordBid(keywordRecord.Plan, keywordRecord.Unit, keywordRecord.Keyword, out newBidd2, out keywordRecord.KeywordStatus);
                    // 消除竞价单位为元时不准问题
                    keywordRecord.CurrentBid = Get2pValue(newBidd2);
                    if (Get2pValue(price) != Get2pValue(keywordRecord.CurrentBid))
                        CLLog.Error(string.Format("SetKeywordBid ：第二次设置竞价错误【{0},{1},{2}】", keywordRecord.Plan, keywordRecord.Unit, keywordRecord.Keyword));
                    else
                    {
                        keywordRecord.PreBid = preBid;
                        isOk = true;
                    }
                }
                else
                {
                    keywordRecord.PreBid = preBid;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                isOk = false;
            }
            return isOk;
        }


        /// <summary>
        /// On PC, the text gives the column and the position within it plus the overall SemPos. A
        /// right-column position is SemPos minus the left-ad count: 4 left ads and SemPos 6 give
        /// right 2. On mobile, only SemPos is given. A placeholder page invalid for the other
        /// device reads as not on the first page, other invalid texts give an empty string, and any
        /// other failure gives the cannot-get-rank text.
        /// </summary>
        private string getDomainRankInfo(SmbPageRecord pageRecord, bool isMobile, string domain)
        {
            string outstr = string.Empty;
            string ourDomain = domain;
            string rankDomain = BaseAppSetting.GetInstance().ZHDomain;
            if (pageRecord.RecordItems != null)
            {
                int pageNo = pageRecord.PageNo;
                int leftSemCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                RecordItem ri = CrawlUtil.Get1stSemDomainRecordItem(ourDomain, rankDomain, pageRecord, isMobile);
                if (ri != null)
                {
                    if (!isMobile)
                        outstr += string.Format("首页{0}{1} 综合排名{2}", ri.IsLeft ? "左" : "右", ri.IsLeft ? ri.SemPos : ri.SemPos - leftSemCnt, ri.SemPos);
                    else
                        outstr += string.Format("首页{0}名", ri.SemPos);
                }
                else
                {
                    outstr = "不在首页";
                }
            }
            else if (pageRecord.Description == "搜索无效" || pageRecord.Description == "计算机搜索无效" || pageRecord.Description == "移动搜索无效" || pageRecord.Description == "部分无效")
            {
                if (pageRecord.Description == "移动搜索无效" && !isMobile)
                    outstr = "不在首页";
                else if (pageRecord.Description == "计算机搜索无效" && isMobile)
                    outstr = "不在首页";
            }
            else
            {
                outstr = "无法获取排名";
            }
            return outstr;
        }

        /// <summary>
        /// Rounds halves away from zero rather than to even. For example, 0.125 becomes 0.13, not
        /// 0.12, which keeps prices consistent when they are compared and sent.
        /// </summary>
        private double Get2pValue(double value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// FIRST steps the price up by FastStepLength; SECOND halves toward the bracket edges in
        /// bidByPosSecStrategy.
        /// </summary>
        private enum BidStage { FIRST, SECOND }
    }
}
