/*
 * Drives keyword price bidding for one keyword record at a time. Subclasses supply the server
 * calls that set and read a price and the crawl that returns a results page. The shared code
 * searches for a price that puts the domain's first ad inside a target rank range.
 * BidByPriceStrategy applies a fixed price change, BidByStrategyV2 runs a state-driven context in
 * rounds, and BidByStrategyV3 bisects per side through BidToBySide and then settles with PostBid
 * and CutPriceAndKeepPos. Steps write price, previous price, status and page records back onto the
 * record, and SychInfoAfterBid and InsertBidRecord copy the outcome to the keyword and persist it.
 * The isBreakAll flag is passed by reference into server calls and checked by loops and Sleep, so
 * setting it ends a run early.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AGBaseDao.agbiddingrankdata;
using AGBaseEntity;
using AGBaseEntity.Entity;
using AGBaseEntity.agbiddingrankdata;
using TeltaLix.Bid.Sogou;
using AGBidHelper.Entity;
using TeltaLix.Bid.Sogou.Util;
using AGBidHelper.Utils;
using AGBaseUtils.Utils;
using GarraVia.Entity;
using GarraVia;
using AGBaseEntity.sogou;
using AGBaseDao.agdata;
using NorraTor.Function;
using NorraTor.Common;
using AGBidHelper;
using System.Data;

namespace TeltaLix.Bid
{
    /// <summary>
    /// Shared bidding engine: subclasses supply server and crawl calls, and this class runs the
    /// price search, the fallbacks and record keeping against one keyword record.
    /// </summary>
    public abstract class BidToolV2
    {
        /// <summary>
        /// Data access for the bidding-rank database, built from constants in the constructor;
        /// InsertBidRecord writes the history row and the strategy link through it.
        /// </summary>
        protected BaseAgbiddingrankdata bidDao = null;
        private BaseAgdata agDao = null;
        /// <summary>
        /// Used by InsertBidRecord to store the keyword's price and status, to save the pre-bid
        /// price and to delete the stored strategy.
        /// </summary>
        private SogouBidController bidController = null;

        /// <summary>
        /// Signature of BeforeBid handlers; BeforeBidEvent passes the keyword about to be bid.
        /// </summary>
        public delegate void ExecutionStartedV2(Keyword keywordInfo);

        /// <summary>
        /// Signature of AfterBid handlers; AfterBidEvent passes the keyword together with the
        /// result the subclass produced.
        /// </summary>
        public delegate void ExecutionCompletedV2(Keyword keywordInfo, BidResult result);

        /// <summary>
        /// Signature of AfterSetPrice handlers, which receive the working record when
        /// PriceSetCompleted is called.
        /// </summary>
        public delegate void BidEventV2(SmbBidRuleKeywordRecord bidRecord);

        /// <summary>
        /// Creates the data-access objects and the controller, and copies the current account id
        /// from the global data singleton once. An account change made after construction does not
        /// update curAccid.
        /// </summary>
        public BidToolV2()
        {
            bidDao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            agDao = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            bidController = new SogouBidController();
            curAccid = SogouGlobalData.GetInstance().CurAGInfo.Accid;
        }

        /// <summary>
        /// 下一次竞价开始强制停止当前的竞价流程。
        /// </summary>
        public bool IsBreakAll
        {
            // Setting this makes loops, sleeps and server calls stop early; aborts then report the
            // break error.
            get { return isBreakAll; }
            // The same field is passed by reference to SetKwPrice, GetPageRecord and
            // GetKwPriceAndStatus, so subclass code can also raise it during one of those calls.
            set { this.isBreakAll = value; }
        }

        #region 属性

        protected object uiLock = new object();
        /// <summary>
        /// Every rank comparison passes this value to get1stSemDomainRecordItem, so it decides
        /// which ad on a crawled page is tracked. It starts null and is not assigned in this class.
        /// </summary>
        protected string domain = null;
        /// <summary>
        /// Account id read from the global data in the constructor.
        /// </summary>
        protected int curAccid = 0;

        /// <summary>
        /// Backing delegate for BeforeBid, combined and removed inside the synchronized accessors
        /// below.
        /// </summary>
        private ExecutionStartedV2 beforeBidHandler = null;

        public event ExecutionStartedV2 BeforeBid
        {
            // Synchronized makes each accessor lock on the instance, so concurrent subscriptions
            // to any of the three events are applied one at a time and no handler is lost.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                beforeBidHandler = (ExecutionStartedV2)System.Delegate.Combine(beforeBidHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                beforeBidHandler = (ExecutionStartedV2)System.Delegate.Remove(beforeBidHandler, value);
            }
        }

        /// <summary>
        /// Backing delegate for AfterBid, read directly by AfterBidEvent.
        /// </summary>
        private ExecutionCompletedV2 afterBidHandler = null;

        public event ExecutionCompletedV2 AfterBid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                afterBidHandler = (ExecutionCompletedV2)System.Delegate.Combine(afterBidHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                afterBidHandler = (ExecutionCompletedV2)System.Delegate.Remove(afterBidHandler, value);
            }
        }

        /// <summary>
        /// Backing delegate for AfterSetPrice, read directly by PriceSetCompleted.
        /// </summary>
        private BidEventV2 afterSetPriceHandler = null;

        public event BidEventV2 AfterSetPrice
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                afterSetPriceHandler = (BidEventV2)System.Delegate.Combine(afterSetPriceHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                afterSetPriceHandler = (BidEventV2)System.Delegate.Remove(afterSetPriceHandler, value);
            }
        }

        #endregion

        /// <summary>
        /// Break flag shared by every bidding path. Nothing here resets it, so once set it keeps
        /// later runs ending early until the IsBreakAll setter clears it.
        /// </summary>
        protected bool isBreakAll = false;
        /// <summary>
        /// Wait in milliseconds between a price change and the next crawl on the V3 path; Sleep
        /// splits it into 20 half-second slices.
        /// </summary>
        protected readonly int SleepTime = 10000;
        /// <summary>
        /// Assigned from outside through the ThreadPool property.
        /// </summary>
        private ThreadPoolUtil agThreadPool = null;
        /// <summary>
        /// 最小出价步长
        /// </summary>
        public const double MinStep = 0.3;
        /// <summary>
        /// 最小出价价格
        /// </summary>
        public const double MinPrice = 0.3;


        public ThreadPoolUtil ThreadPool
        {
            set { agThreadPool = value; }
            get { return agThreadPool; }
        }

        /// <summary>
        /// 获取当前的排名状态
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <returns>返回的两个字段[OptionsKeyword.price ,OptionsKeyword.status]不能为空</returns>
        public abstract KwServer GetKwPriceAndStatus(SmbBidRuleKeywordRecord bidRecord, ref bool isBreak);

        /// <summary>
        /// 设置关键字价格
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <param name="price"></param>
        /// <returns>返回的两个字段[OptionsKeyword.price ,OptionsKeyword.status]不能为空</returns>
        public abstract KwServer SetKwPrice(SmbBidRuleKeywordRecord bidRecord, double price, ref bool isBreak);

        /// <summary>
        /// Maps the strategy's region code to a region object, which getBidRuleKeywordRecord stores
        /// on the record.
        /// </summary>
        public abstract RemoteRegion TransToRegion(int regionCode);

        /// <summary>
        /// 竞价前的校验工作。
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <returns></returns>
        public abstract ValidMsg CheckValidBeforeBid(SmbBidRuleKeywordRecord bidRecord);

        /// <summary>
        /// 获取当前的排名信息
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <returns></returns>
        public abstract PageRecord GetPageRecord(SmbBidRuleKeywordRecord bidRecord, ref bool isBreak);

        /// <summary>
        /// 获取指定PC设备或者移动设备的排名信息
        /// </summary>
        /// <param name="pageRecord"></param>
        /// <param name="isPc">PC排名或者移动排名</param>
        /// <returns></returns>
        public abstract string GetCrawlRankInfo(PageRecord pageRecord, bool isPc);
        /// <summary>
        /// Gives the region text that GetBidRecordInfo stores on each history row.
        /// </summary>
        public abstract string GetRegionName(int regionCode);

        /// <summary>
        /// 根据策略执行竞价。
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public abstract BidResult BidByStrategy(Keyword keyword);

        /// <summary>
        /// Hook the subclass implements to record one step. All bidding paths here call this
        /// lowercase name, which is distinct from the private SetBidProcessInfo overloads.
        /// </summary>
        public abstract void setBidProcessInfo(SmbBidRuleKeywordRecord bidRuleKeywordRecord);

        /// <summary>
        /// Applies a one-shot price change from an OptimizePriceStrategy: the new price is computed
        /// from the current bid, sent once, and the record is marked from the server's reply.
        /// Mobile prices are worked out in device units and divided back by the ratio. For
        /// add/subtract that is (bid*r + addend)/r, so bid 1.00, addend 0.30 and ratio 1.5 give
        /// 1.20. Errors and breaks are caught and stored as the record's message rather than
        /// thrown.
        /// </summary>
        protected void BidByPriceStrategy(SmbBidRuleKeywordRecord bidRecord)
        {
            try
            {
                OptimizePriceStrategy opStrategy = bidRecord.BidStragegy as OptimizePriceStrategy;
                // Any device value other than 0 is handled as mobile in every formula below.
                bool mobile = opStrategy.Device != 0;
                // A ratio of 0 or less falls back to 1, so the mobile zero-ratio branch below
                // never fires.
                double ratio = 1;
                if (bidRecord.Ratio <= 0)
                {
                    ratio = 1;
                }
                else
                {
                    ratio = bidRecord.Ratio;
                }
                double price = 0;
                if (mobile && ratio == 0)
                {
                    bidRecord.ErrMsg = "移动出价比例为0";
                    bidRecord.BidSuccessYn = false;
                }
                if (opStrategy.Option == OptimizePriceStrategy.OptPriceOption.AddSubtract)
                {
                    if (mobile)
                        price = Math.Round((bidRecord.CurrentBid * ratio + opStrategy.Addend) / ratio, 2);
                    else
                        price = Math.Round(bidRecord.CurrentBid + opStrategy.Addend, 2);
                }
                else if (opStrategy.Option == OptimizePriceStrategy.OptPriceOption.MultiplyPercent)
                {
                    // For mobile, multiplying and dividing by the ratio cancel, so the result
                    // matches the PC formula up to rounding. A bid of 2.00 with a percent of 0.1
                    // gives 2.20.
                    if (mobile)
                        price = Math.Round(bidRecord.CurrentBid * ratio * (1 + opStrategy.Percent) / ratio, 2);
                    else
                        price = Math.Round(bidRecord.CurrentBid * (1 + opStrategy.Percent), 2);
                }
                else if (opStrategy.Option == OptimizePriceStrategy.OptPriceOption.SpecPrice)
                {
                    // A fixed device price is converted to base units, so 1.50 at ratio 1.5 gives
                    // 1.00. Unlike the other two options, this branch does not round.
                    if (mobile)
                    {
                        if (ratio > 0)
                            price = opStrategy.Price / ratio;
                        else
                            price = opStrategy.Price;
                    }
                    else
                        price = opStrategy.Price;
                }
                // Changes of under one cent are skipped and count as success, with no server call.
                if (Math.Round(Math.Abs(bidRecord.CurrentBid - price), 2) >= 0.01)
                {
                    // The break flag goes in by reference so the subclass can raise it during the
                    // call, and it is checked right after the call returns.
                    KwServer result = SetKwPrice(bidRecord, price, ref isBreakAll);
                    // A null result without a break falls through to the Msg access and throws;
                    // the catch stores that exception message.
                    if (null == result && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == result.Msg)
                    {
                        // Success requires a price above one cent and a non-empty status from the
                        // server.
                        if (result.Price > 0.01
                            && !string.IsNullOrEmpty(result.Status))
                        {
                            // PreBid is updated before CurrentBid so the pair holds the old and
                            // new price when setBidProcessInfo runs.
                            bidRecord.PreBid = bidRecord.CurrentBid;
                            bidRecord.CurrentBid = result.Price;
                            bidRecord.KeywordStatus = result.Status;
                            bidRecord.BidSuccessYn = true;
                            // Online status and offline reason are copied only here and in the
                            // two-argument SetKwPrice; the V2 and descend paths update price and
                            // status alone.
                            bidRecord.Showonlinestatus = result.Showonlinestatus;
                            bidRecord.Showofflinereason = result.Showofflinereason;
                        }
                        else
                        {
                            bidRecord.BidSuccessYn = false;
                            bidRecord.ErrMsg = "服务器返回错误，请稍后重试。";
                            CLLog.Error("服务器返回错误，请稍后重试。");
                        }
                    }
                    else
                    {
                        bidRecord.ErrMsg = result.Msg;
                        bidRecord.BidSuccessYn = false;
                    }
                }
                else
                {
                    // An unchanged price still counts as success, and PreBid equal to CurrentBid
                    // records that nothing moved.
                    bidRecord.PreBid = bidRecord.CurrentBid;
                    bidRecord.BidSuccessYn = true;
                }
                // Runs for every outcome that did not throw, so a server error message is recorded
                // through the hook as a step as well.
                setBidProcessInfo(bidRecord);
            }
            catch (Exception ex)
            {
                // A break while the call was running replaces the exception text with the standard
                // break message.
                if (isBreakAll)
                    bidRecord.ErrMsg = ErrorContainer.GetInstance().BreakAllError;
                else
                    bidRecord.ErrMsg = ex.Message;
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the state-machine search in three stages. First it confirms the keyword is
        /// search-valid at its starting price. Next it runs rounds in which the BidContext state
        /// picks each next price between a moving lower and upper bound. Last, postBid applies what
        /// the end state asks for. Three page records are tracked: the first page seen, the last
        /// page whose rank met the target, and the last page where the ad appeared on the first
        /// page. Price changes inside the search loops are followed by a six-second wait before the
        /// next crawl.
        /// </summary>
        protected void BidByStrategyV2(SmbBidRuleKeywordRecord bidRecord)
        {
            try
            {
                SogouStrategy sogouStrategy = bidRecord.BidStragegy as SogouStrategy;
                SmbPageRecord originalRecord = null;
                SmbPageRecord latestValidRecord = null;
                SmbPageRecord letestIn1stPageRecord = null;
                // Builds the target sides, side priority, start price, ceilings in base units and
                // per-side fallback actions from the strategy and global settings.
                BidOptionSet option = initUserOption(sogouStrategy, bidRecord);
                // 创建实例并初始化竞价算法的上下文
                BidContext context = new BidContext(new BidStateVirtual(), option);
                // Sets the minimum step and lowest price for the device and ratio; the validity
                // loop below raises the price by that step.
                context.SetMinStepAndLowestPriceByDevice(sogouStrategy.Device, bidRecord.Ratio);
                context.Keyword = bidRecord.Keyword;
                // The starting price is kept so that a failed validity check can put it back at
                // the end.
                double inputPrice = context.BidOption.CurPrice;
                bool isOrigStatusValid = false;

                /* 
                 * 初始出价状态的确认：
                 * 
                    搜索无效，则需要提高出价，提高出价5次，当前出价为5次内搜索有效的出价，5次后仍为搜索无效，则退出竞价<br>
                        5次内有搜索有效，则开始竞价，5次后没有搜索有效，则开始竞价
                 */
                int InputRetryForValidRank = 5;
                KwServer tempServerInfo = null;
                // Up to 5 attempts: each search-invalid result raises the price by one minimum
                // step and waits 6 s before retrying.
                for (int i = 0; i < InputRetryForValidRank; i++)
                {
                    // Each attempt first sets the context's current price, then reads status in a
                    // separate call, because only the status after the set decides validity.
                    tempServerInfo = SetKwPrice(bidRecord, context.BidOption.CurPrice, ref isBreakAll);

                    if (null == tempServerInfo && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == tempServerInfo.Msg)
                    {
                        bidRecord.PreBid = bidRecord.CurrentBid;
                        bidRecord.CurrentBid = tempServerInfo.Price;
                        bidRecord.KeywordStatus = tempServerInfo.Status;
                    }
                    else
                    {
                        bidRecord.ErrMsg = tempServerInfo.Msg;
                    }
                    // Validity is taken from this read, not from the set reply, which only updates
                    // the record's price and status.
                    tempServerInfo = GetKwPriceAndStatus(bidRecord, ref isBreakAll);
                    if (null == tempServerInfo && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == tempServerInfo.Msg)
                    {
                        if (tempServerInfo.IsSearchInValid(sogouStrategy.Device))
                        {
                            context.IsOrigStatusInvalid = true;
                            // Current and original price rise together, so later comparisons
                            // against the original use the raised start. With a step of 0.30, a
                            // start of 0.50 becomes 0.80 after one invalid read.
                            context.BidOption.CurPrice += context.MinBidStep;
                            context.BidOption.OrigPrice += context.MinBidStep;
                            CLLog.Error(string.Format("初始状态，{0}出价{1},状态为{2}。初始出价调整为{3}", context.Keyword, tempServerInfo.Price, tempServerInfo.Status,
                                context.BidOption.OrigPrice));
                            Thread.Sleep(6000);
                        }
                        else
                        {
                            if (context.IsOrigStatusInvalid)
                            {
                                // When the start was invalid, the first valid price becomes the
                                // floor for the later search.
                                context.LowestValidPrice = context.BidOption.CurPrice;
                            }
                            CLLog.Error(string.Format("初始状态，{0}出价{1}，状态搜索有效。", context.Keyword, tempServerInfo.Price));
                            isOrigStatusValid = true;
                            break;
                        }
                    }
                    else
                    {
                        // A server message leaves the price unchanged, so the next attempt resends
                        // the same price without the six-second wait.
                        bidRecord.ErrMsg = tempServerInfo.Msg;
                    }
                }
                if (!isOrigStatusValid)
                {
                    CLLog.Error("上调多次后，仍是搜索无效。");
                    bidRecord.BidSuccessYn = false;
                    bidRecord.ErrMsg = "未达目标";
                    // After 5 invalid attempts the starting price is restored and the run ends as
                    // a miss.
                    tempServerInfo = SetKwPrice(bidRecord, inputPrice, ref isBreakAll);
                    if (null == tempServerInfo && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == tempServerInfo.Msg)
                    {
                        bidRecord.PreBid = bidRecord.CurrentBid;
                        bidRecord.CurrentBid = tempServerInfo.Price;
                        bidRecord.KeywordStatus = tempServerInfo.Status;
                    }
                    else
                    {
                        bidRecord.ErrMsg = tempServerInfo.Msg;
                    }
                    // Returns before any crawl, so originalPageRecord and CurrentPageRecord stay
                    // as they were when this method was entered.
                    return;
                }
                // the first
                originalRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                bidRecord.CurrentPageRecord = originalRecord;
                bidRecord.originalPageRecord = bidRecord.CurrentPageRecord;
                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                latestValidRecord = bidRecord.CurrentPageRecord;
                setBidProcessInfo(bidRecord);
                // CurRst holds the comparePosSpec code. Values under 6 mean the ad is on the page,
                // so that page and price become the latest first-page pair.
                context.BidOption.CurRst = comparePosSpec(bidRecord);
                // 解决不会发生调价导致的漏抓HTML的bug.由于解决STATE_RUN_AGAIN的bug导致的。
                if (context.BidOption.CurRst < 6)
                {
                    letestIn1stPageRecord = bidRecord.CurrentPageRecord;
                    context.LatestIn1stPageBid = context.BidOption.CurPrice;
                }
                // end the first

                // the second
                context.PreProcess();
                // The outer loop runs rounds of at most 10 price changes; the context decides
                // whether another round is needed.
                while (true)// 当前算法有跳出，故使用while(true)
                {
                    /** 在状态为succ，run_high_rank时，fail会导致Max价格的搜索结果丢失。
                     */
                    if (context.BidOption.CurPrice > context.BidOption.MaxPrice)
                    {
                        // 将当前价格限定到最大价格
                        context.BidOption.CurPrice = context.BidOption.MaxPrice;
                        // The ceiling price is sent and its page crawled, so the state machine
                        // sees the rank at the ceiling before Refresh runs.
                        tempServerInfo = SetKwPrice(bidRecord, context.BidOption.CurPrice, ref isBreakAll);
                        if (null == tempServerInfo && isBreakAll)
                            throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                        if (null == tempServerInfo.Msg)
                        {
                            bidRecord.PreBid = bidRecord.CurrentBid;
                            bidRecord.CurrentBid = tempServerInfo.Price;
                            bidRecord.KeywordStatus = tempServerInfo.Status;
                        }
                        else
                        {
                            bidRecord.ErrMsg = tempServerInfo.Msg;
                        }
                        // 获取排名 
                        Thread.Sleep(6*1000);
                        bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                        bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                        setBidProcessInfo(bidRecord);
                        context.BidOption.CurRst = comparePosSpec(bidRecord);
                        if (context.BidOption.CurRst < 6)
                        {
                            letestIn1stPageRecord = bidRecord.CurrentPageRecord;
                            context.LatestIn1stPageBid = context.BidOption.CurPrice;
                        }

                        // 判断排名和出价状态。根据状态返回
                        if (context.JudgeCurRankInTarget() == 0)
                        {
                            // A judgement of 0 means the rank is inside the target, so this page
                            // and price become the latest in-target pair.
                            latestValidRecord = bidRecord.CurrentPageRecord;
                            context.LastestSuccessBid = context.BidOption.CurPrice;
                        }
                    }
                    // 刷新竞价算法的状态
                    context.Refresh();

                    // Each round restarts its window with the ceiling on top and the larger of the
                    // device floor and the lowest valid price below.
                    double max = context.BidOption.MaxPrice;
                    // The lower bound never goes below the lowest price known to be search-valid.
                    double min = Math.Max(context.MinBidPrice, context.LowestValidPrice);
                    // Marks the first pass, which skips the crawl because the page from before the
                    // round is still current.
                    bool isNewBiding = true;

                    int i = 0;
                    // At most 10 price changes per round. A round ends sooner when the state
                    // reaches its end or when the window closes in stage two.
                    while (i < 10)
                    {
                        // The first pass of a round reuses the state Refresh produced; later
                        // passes crawl after each price change.
                        if (!isNewBiding)
                        {
                            bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                            bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                            setBidProcessInfo(bidRecord);
                            context.BidOption.CurRst = comparePosSpec(bidRecord);
                            if (context.BidOption.CurRst < 6)
                            {
                                letestIn1stPageRecord = bidRecord.CurrentPageRecord;
                                context.LatestIn1stPageBid = context.BidOption.CurPrice;
                            }
                            // 判断排名和出价状态。根据状态返回
                            if (context.JudgeCurRankInTarget() == 0)
                            {
                                latestValidRecord = bidRecord.CurrentPageRecord;
                                context.LastestSuccessBid = context.BidOption.CurPrice;
                            }
                            context.Refresh();
                        }
                        isNewBiding = false;
                        // An end state finishes the round before any further price is sent, and
                        // postBid handles its final price.
                        if (context.State is BidStateEnd)
                        {
                            BidStateEnd endState = context.State as BidStateEnd;
                            if (endState.PostPara.Code == ResultCode.SUCCESS)
                            {
                                bidRecord.BidSuccessYn = true;
                            }
                            break;
                        }
                        // At or above target lowers the upper bound; below target raises the lower
                        // bound.
                        if (context.JudgeCurRankInTarget() >= 0)
                            max = context.BidOption.CurPrice;
                        else
                            min = context.BidOption.CurPrice;
                        // The current state picks the next price inside the window; how it picks
                        // depends on the state class.
                        context.BidOption.CurPrice = context.State.GetAdjustPrice(min, max, context);
                        // 如果抉择区小于出价步长, 并且竞价子阶段为STATE_RUN_HIGH_RANK 跳过2次。
                        if (max - min < context.MinBidStep * 2)
                        {

                            // In stage two, a window under two steps records the state and ends
                            // the round without sending the chosen price.
                            if (context.State is BidStateStageTwo)
                            {
                                context.StateList.Add(context.State);
                                break;
                            }

                        }
                        tempServerInfo = SetKwPrice(bidRecord, context.BidOption.CurPrice, ref isBreakAll);
                        if (null == tempServerInfo && isBreakAll)
                            throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                        if (null == tempServerInfo.Msg)
                        {
                            bidRecord.PreBid = bidRecord.CurrentBid;
                            bidRecord.CurrentBid = tempServerInfo.Price;
                            bidRecord.KeywordStatus = tempServerInfo.Status;
                        }
                        else
                        {
                            bidRecord.ErrMsg = tempServerInfo.Msg;
                        }
                        // Gives the server and the results page time to reflect the change before
                        // the crawl at the top of the next pass.
                        Thread.Sleep(6 * 1000);
                        i++;
                    }
                    CLLog.Error("竞价子阶段完成1轮。");
                    // PostProcess runs after each round and once more before postBid.
                    context.PostProcess();

                    // CanBeBreak decides whether the search is finished. Otherwise ReSet prepares
                    // the context and another round starts, and no cap on the number of rounds is
                    // applied here.
                    if (context.CanBeBreak())
                    {
                        break;
                    }
                    else
                    {
                        context.ReSet();
                    }
                }
                // end the second

                // the third           
                context.PostProcess();
                postBid(bidRecord, context, latestValidRecord, letestIn1stPageRecord);
                // end the third

            }
            catch (Exception ex)
            {
                if (isBreakAll)
                    bidRecord.ErrMsg = ErrorContainer.GetInstance().BreakAllError;
                else
                    bidRecord.ErrMsg = ex.Message;
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保排名降出价流程
        /// </summary>
        /// <param name="bidRecord"></param>
        private void keepPosDescendBid(SmbBidRuleKeywordRecord bidRecord)
        {
            // Lowers the price while keeping the domain's overall ad position. It tries one 20%
            // cut first, then bisects between the floor and the last price that held. Positions
            // come from getTotalPosSpec, where a smaller number means higher on the page.
            CLLog.Error("进入保排名降出价流程");
            try
            {
                SogouStrategy sogouStrategy = bidRecord.BidStragegy as SogouStrategy;
                SmbPageRecord descendRecord = null;
                double minStep = 0.3;
                int device = sogouStrategy.Device;
                double ratio = bidRecord.Ratio;
                // On mobile the step is scaled by the ratio: 0.3 / 1.5 = 0.2. A ratio of 0 makes
                // the step infinite.
                minStep = (device == 0 ? 0.3 : (0.3 / ratio));
                // A fresh crawl is taken first so that the position to hold reflects the current
                // price.
                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                setBidProcessInfo(bidRecord);
                descendRecord = bidRecord.CurrentPageRecord;

                int origPos = getTotalPosSpec(bidRecord);
                // No first-page rank to hold, so the price is left as is.
                if (origPos == 30)
                {
                    CLLog.Error("保排名降出价：但排名不在首页，退出此流程。");
                    return;
                }
                // The window runs from the floor step to the current bid, and its top moves down
                // each time a trial price holds the position.
                double maxPrice = bidRecord.CurrentBid;
                double minPrice = minStep;
                // Tries one 20% cut toward the floor first. Example: bid 2.00, floor 0.30 gives
                // 1.66.
                double price = bidRecord.CurrentBid - (bidRecord.CurrentBid - minPrice) * 0.2;
                CLLog.Error(string.Format("报排名降出价过程：max={0};min={1};price={2}", maxPrice, minPrice, price));
                // mid remembers the last price that held the position, starting at the current
                // bid, for the restore at the end.
                double mid = bidRecord.CurrentBid;
                KwServer result = SetKwPrice(bidRecord, price, ref isBreakAll);
                if (null == result && isBreakAll)
                    throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                if (null == result.Msg)
                {
                    bidRecord.PreBid = bidRecord.CurrentBid;
                    bidRecord.CurrentBid = result.Price;
                    bidRecord.KeywordStatus = result.Status;
                }
                else
                {
                    bidRecord.ErrMsg = result.Msg;
                }
                Thread.Sleep(6 * 1000);
                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                setBidProcessInfo(bidRecord);
                int newPos = getTotalPosSpec(bidRecord);
                // success tracks whether the most recent trial held the position; the restore
                // below depends on it.
                bool success = newPos <= origPos;

                // If the first cut keeps the rank, the process stops there.
                if (newPos <= origPos)
                {
                    descendRecord = bidRecord.CurrentPageRecord;
                    return;
                }

                // Bisects between the floor and the last price that kept rank, until the window is
                // under two steps.
                while (true)
                {
                    // The midpoint is computed before the width test. With a floor of 0.30 and a
                    // top of 1.66 it gives 0.98, and on PC the loop stops once the top minus the
                    // floor is under 0.60.
                    price = (minPrice + maxPrice) / 2;
                    if ((maxPrice - minPrice) < minStep*2)
                    {
                        break;
                    }
                    result = SetKwPrice(bidRecord, price, ref isBreakAll);
                    if (null == result && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == result.Msg)
                    {
                        bidRecord.PreBid = bidRecord.CurrentBid;
                        bidRecord.CurrentBid = result.Price;
                        bidRecord.KeywordStatus = result.Status;
                    }
                    else
                    {
                        bidRecord.ErrMsg = result.Msg;
                    }

                    Thread.Sleep(6 * 1000);
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                    setBidProcessInfo(bidRecord);
                    newPos = getTotalPosSpec(bidRecord);

                    // Holding or improving the position moves the top down to this price, and
                    // losing it moves the floor up.
                    if (newPos <= origPos)
                    {
                        success = true;
                        mid = price;
                        maxPrice = price;
                        descendRecord = bidRecord.CurrentPageRecord;
                    }
                    else
                    {
                        success = false;
                        minPrice = price;
                    }
                }
                // If the last trial lost rank, the price returns to the last price that kept it
                // (or the starting bid), with that price's page.
                if (!success)
                {
                    result = SetKwPrice(bidRecord, mid, ref isBreakAll);
                    if (null == result && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == result.Msg)
                    {
                        bidRecord.PreBid = bidRecord.CurrentBid;
                        bidRecord.CurrentBid = result.Price;
                        bidRecord.KeywordStatus = result.Status;
                    }
                    else
                    {
                        bidRecord.ErrMsg = result.Msg;
                    }
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    // descendRecord comes from the start crawl's cast, so it is null only when
                    // that crawl gave null or another page type; then a fresh crawl is taken after
                    // the wait.
                    if (descendRecord == null)
                    {
                        Thread.Sleep(6 * 1000);
                        PageRecord newRecord = GetPageRecord(bidRecord, ref isBreakAll);
                        bidRecord.CurrentPageRecord = newRecord as SmbPageRecord;
                    }
                    else
                    {
                        bidRecord.CurrentPageRecord = descendRecord;
                    }
                    setBidProcessInfo(bidRecord);
                }
            }
            catch (Exception ex)
            {
                if (isBreakAll)
                    bidRecord.ErrMsg = ErrorContainer.GetInstance().BreakAllError;
                else
                    bidRecord.ErrMsg = ex.Message;
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Applies the end state's outcome after the V2 search: the success flag, an optional final
        /// reset price, the end message, the optional best-rank price cut, and a last step that
        /// returns to the original bid when the position equals the original. Nothing happens when
        /// the search stopped in a state other than BidStateEnd.
        /// </summary>
        private void postBid(SmbBidRuleKeywordRecord bidRecord, BidContext context, SmbPageRecord latestValidPageRecord,
            SmbPageRecord latestIn1stPageRecord)
        {
            CLLog.Error("postBid...");
            if (context.State is BidStateEnd)
            {
                BidStateEnd endState = context.State as BidStateEnd;
                if (endState.PostPara.Code == ResultCode.SUCCESS)
                {
                    bidRecord.BidSuccessYn = true;
                }
                KwServer tempServerInfo = null;
                // The end state may ask for a final price, such as the ceiling or the original
                // bid.
                if (endState.PostPara.BNeedResetPrice)
                {
                    // After the reset price is set, the page is crawled at once, without the
                    // six-second wait the search loops use.
                    tempServerInfo = SetKwPrice(bidRecord, endState.PostPara.Price, ref isBreakAll);
                    if (null == tempServerInfo && isBreakAll)
                        throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                    if (null == tempServerInfo.Msg)
                    {
                        // Only CurrentBid changes here; PreBid keeps its previous value.
                        bidRecord.CurrentBid = tempServerInfo.Price;
                    }
                    else
                    {
                        bidRecord.ErrMsg = tempServerInfo.Msg;
                    }
                    bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                    bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
                    setBidProcessInfo(bidRecord);
                }
                if (!(endState.PostPara.Code == ResultCode.SUCCESS))
                {
                    bidRecord.ErrMsg = endState.PostPara.Msg;
                }
                if(endState.PostPara.BBestRank)
                {
                    // Runs only when the end state asks for best rank; it crawls again and may
                    // lower the price further.
                    keepPosDescendBid(bidRecord);
                }
                /* 
                     * 最后一步，如果调整后的出价>原价，并且调整前后的排名相同， 则调整为原出价
                     */
                if (compareTotalPosSpec(bidRecord) == 0 && !context.IsOrigStatusInvalid)
                {
                    // Reached only when positions are equal and the start was search-valid, so a
                    // return to an original price that had read as search-invalid is avoided.
                    CLLog.Error("最后一步，如果调整后的出价>原价,且二者排名相同，则调整为原出价");
                    if (bidRecord.CurrentBid > bidRecord.OriginalBid)
                    {
                        tempServerInfo = SetKwPrice(bidRecord, bidRecord.OriginalBid, ref isBreakAll);
                        if (null == tempServerInfo && isBreakAll)
                            throw new Exception(ErrorContainer.GetInstance().ExceptionAbort);
                        if (null == tempServerInfo.Msg)
                        {
                            bidRecord.CurrentBid = tempServerInfo.Price;
                        }
                        else
                        {
                            bidRecord.ErrMsg = tempServerInfo.Msg;
                        }
                        bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                        // The original page is reused in place of a crawl, since that page was
                        // taken at the original price.
                        bidRecord.CurrentPageRecord = bidRecord.originalPageRecord;
                        setBidProcessInfo(bidRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the option set for the V2 context. A side counts as set when its start position
        /// is positive. Side priority and the higher-than-target behaviour come from global
        /// settings, the start price from the current bid, and ceilings are converted to base units
        /// for mobile.
        /// </summary>
        private BidOptionSet initUserOption(SogouStrategy strategy, SmbBidRuleKeywordRecord bidRecord)
        {
            BidOptionSet option = new BidOptionSet();
            double ratio = bidRecord.Ratio;
            // 设置需要的竞价的侧：1表示左侧，2表示右侧
            if (strategy.from1 > 0 && strategy.from2 > 0)
            {
                option.WhichSideSetted = SideSetting.BOTH;
            }
            else if (strategy.from1 > 0 && strategy.from2 <= 0)
            {
                option.WhichSideSetted = SideSetting.LEFT_OR_TOP;
            }
            else if (strategy.from1 <= 0 && strategy.from2 > 0)
            {
                option.WhichSideSetted = SideSetting.RIGHT_OR_BOTTOM;
            }
            else if (strategy.from1 <= 0 && strategy.from2 <= 0)
            {
                option.WhichSideSetted = SideSetting.NONE;
            }
            // 设置优先竞价的侧：默认为优先竞价左侧
            option.LeftFirst = SogouGlobalData.GetInstance().PriorToLeft == 1 ? true : false;
            // 初始化的排名高于目标排名，行为是否竞价
            option.InitRankTallerAct = SogouGlobalData.GetInstance().BidWhileHigherThanTarget == 0
                ? ActionInitRankTaller.OMIT
                : ActionInitRankTaller.CONTINUE;
            // 设置初始的竞价价格和原始价格
            option.CurPrice = bidRecord.CurrentBid;
            // Original and current start prices are equal here; the validity loop in
            // BidByStrategyV2 raises both together.
            option.OrigPrice = bidRecord.CurrentBid;
            // 设置最高限价
            if (strategy.Device == 0)
            {
                option.LeftCeilPrice = strategy.max1;
                option.RightCeilPrice = strategy.max2;
            }
            else
            {
                // Ceilings are kept in base-bid units, so mobile ceilings are divided by the ratio
                // and rounded to cents.
                if (ratio > 0)
                {
                    // A mobile ceiling of 3.00 at ratio 1.5 becomes 2.00.
                    option.LeftCeilPrice = Math.Round(strategy.max1 / ratio, 2);
                    option.RightCeilPrice = Math.Round(strategy.max2 / ratio, 2);
                }
                else
                {
                    option.LeftCeilPrice = strategy.max1;
                    option.RightCeilPrice = strategy.max2;
                    CLLog.Error("ratio is zero.");
                }
            }
            // 设置无法达到目标之后的行为
            setTargetRankTallerAct(out option.TargetRankTallerAct1, strategy.option1);
            setTargetRankTallerAct(out option.TargetRankTallerAct2, strategy.option2);
            return option;
        }

        /// <summary>
        /// 设置无法达到目标之后的行为
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="ops"></param>
        private void setTargetRankTallerAct(out ActionTargetRankTaller actor, int ops)
        {
            // Unknown option codes fall back to best rank.
            switch (ops)
            {
                // Code 1 is best rank, 2 is use the ceiling price and 3 is go back to the initial
                // price; PostBid switches on the same codes.
                case 1:
                    actor = ActionTargetRankTaller.BESTRANK;
                    break;
                case 2:
                    actor = ActionTargetRankTaller.USECEILPRICE;
                    break;
                case 3:
                    actor = ActionTargetRankTaller.BACKINIT;
                    break;
                default:
                    actor = ActionTargetRankTaller.BESTRANK;
                    break;
            }
        }

        /// <summary>
        /// 获取最大排名的位置
        /// </summary>
        /// <returns></returns>
        private int getTotalPosSpec(SmbBidRuleKeywordRecord keywordRecord)
        {
            // 30 is the off-page sentinel; keepPosDescendBid compares against it.
            int origTotalPos = 30;
            // SemPos counts positions across both sides, with the right side following the left,
            // so a smaller number means higher on the page.
            RecordItem origRecord = RankAnalysisTool.get1stSemDomainRecordItem(domain, keywordRecord.CurrentPageRecord);
            if (origRecord != null)
            {
                origTotalPos = origRecord.SemPos;
            }
            return origTotalPos;
        }

        /// <summary>
        /// 根据总的排名位置进行比较，
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <returns></returns>
        private int compareTotalPosSpec(SmbBidRuleKeywordRecord keywordRecord)
        {
            // Also returns 0 when neither record holds the domain's ad, the same value as equal
            // positions.
            int compRst = 0;
            try
            {
                PageRecord origRecord = keywordRecord.originalPageRecord;
                PageRecord newRecord = keywordRecord.CurrentPageRecord;
                RecordItem origItem = RankAnalysisTool.get1stSemDomainRecordItem(domain, origRecord);
                RecordItem newItem = RankAnalysisTool.get1stSemDomainRecordItem(domain, newRecord);
                if (null != origItem && null != newItem)
                {
                    // Positive means the current page ranks higher than the original. Only one
                    // record having the ad gives ±1, and errors give 0.
                    compRst = origItem.SemPos - newItem.SemPos;
                }
                else if (null != origItem || null != newItem)
                {
                    if (null != origItem)
                    {
                        compRst = -1;
                    }
                    else
                    {
                        compRst = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and 0 is returned, which postBid reads as equal position.
                CLLog.Error(ex.Message, ex);
            }
            return compRst;

        }

        private int comparePosSpec(SmbBidRuleKeywordRecord keywordRecord)
        {
            // Codes: 0 above left range, 1 in left range, 2 below left range, 3 on the wrong side
            // or above right, 4 in right range, 5 below right range, 6 absent. Checks for the
            // right side overwrite left results, and values under 6 mean the ad is on the first
            // page.
            int rst = -1;
            PageRecord pageRecord = keywordRecord.CurrentPageRecord;
            SogouStrategy strategy = keywordRecord.BidStragegy as SogouStrategy;
            RecordItem item = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecord);
            int leftSemCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
            int rightSemCnt = RankAnalysisTool.GetTotalSemCnt(pageRecord);
            int rightCnt = rightSemCnt - leftSemCnt;
            if (null != item)
            {
                // The left target is checked first. A non-left ad gets 3 here, and the right check
                // below may then refine it.
                if (strategy.from1 > 0)
                {
                    if (item.IsLeft)
                    {
                        if (item.SemPos < strategy.from1)
                            rst = 0;
                        else if (item.SemPos >= strategy.from1 && item.SemPos <= strategy.to1)
                            rst = 1;
                        else
                            rst = 2;
                    }
                    else
                    {
                        rst = 3;
                    }
                }
                if (strategy.from2 > 0)
                {
                    if (!item.IsLeft)
                    {
                        // Position within the right-hand block is the overall position minus the
                        // left ad count.
                        int sempos = item.SemPos - leftSemCnt;
                        // With 6 left ads, overall position 8 is right position 2, and a right
                        // target of 1 to 3 then gives 4.
                        if (sempos < strategy.from2)
                            rst = 3;
                        else if (sempos >= strategy.from2 && sempos <= strategy.to2)
                            rst = 4;
                        else
                            rst = 5;
                    }
                    else
                    {
                        // A left placement under a right-only strategy is treated as above the
                        // right target.
                        if (rst == -1)
                            rst = 3;
                    }
                }
            }
            else
            {
                // When the ad exists but neither side has a positive start, rst stays -1, which
                // the callers' under-6 test counts as on the first page.
                rst = 6;
            }
            return rst;
        }

        /// <summary>
        /// Copies the working record's outcome onto the keyword: a new result object with rank text
        /// before and after, prices rounded to cents, HTML path, status, online fields and success.
        /// Device 0 asks GetCrawlRankInfo for PC rank text and any other device for mobile. An
        /// error message is copied only on failure.
        /// </summary>
        protected void SychInfoAfterBid(SmbBidRuleKeywordRecord source, Keyword target)
        {
            target.LatestBidResult = new SogouBidResult();
            target.LatestBidResult.AllBidCnt = source.AllBidCnt;
            target.Price = Math.Round(source.CurrentBid, 2);
            // originalPageRecord is passed as is, and it is still unset when the V2 validity check
            // gave up before crawling.
            target.LatestBidResult.Rankbeforebid = GetCrawlRankInfo(source.originalPageRecord,
                source.BidStragegy.Device == 0);
            target.LatestBidResult.Rankafterbid = GetCrawlRankInfo(source.CurrentPageRecord,
            source.BidStragegy.Device == 0);
            target.LatestBidResult.Htmlpath = (null != source.CurrentPageRecord && null != source.CurrentPageRecord.LocalFilePath)
                ? source.CurrentPageRecord.LocalFilePath : null;
            target.LatestBidResult.Success = source.BidSuccessYn;
            target.Price = Math.Round(source.CurrentBid, 2);
            target.LatestBidResult.Priceafterbid = target.Price;
            target.LatestBidResult.Pricebeforebid = Math.Round(source.OriginalBid, 2);
            target.Status = source.KeywordStatus;
            target.ShowOnlineStatus = source.Showonlinestatus;
            target.ShowOfflineReason = source.Showofflinereason;
            //设置错误信息。
            if (!source.BidSuccessYn)
                target.LatestBidResult.Msg = source.ErrMsg;
            // Bidded is set only when a bid strategy is attached; InsertBidRecord removes the
            // stored strategy when it is missing.
            if (target.BidStrategy != null)
                target.LatestBidResult.Bidded = true;
            // Results from an OptimizePriceStrategy are marked so that the strategy can be removed
            // after its single price change.
            if (source.BidStragegy is OptimizePriceStrategy)
            {
                target.LatestBidResult.IsRemoveStrategy = true;
            }
        }

        /// <summary>
        /// Builds the working record for one keyword: a fresh process table, the last result's
        /// total bid count, identifiers, strategy, region, ratio and the current price as both
        /// CurrentBid and OriginalBid. Page records are left unset, and the bidding paths fill them
        /// on their first crawl.
        /// </summary>
        protected SmbBidRuleKeywordRecord getBidRuleKeywordRecord(Keyword enterpriseKeyword)
        {
            SmbBidRuleKeywordRecord bidRecord = null;
            try
            {
                // Returns null for a null keyword or strategy, or when building throws.
                if (enterpriseKeyword != null && enterpriseKeyword.Strategy != null)
                {
                    bidRecord = new SmbBidRuleKeywordRecord();
                    bidRecord.ProcessTable = GetBidProcessTable();
                    // The count is taken from the keyword's last result, or 0 when it has none.
                    bidRecord.AllBidCnt = enterpriseKeyword.LatestBidResult != null ?
                        enterpriseKeyword.LatestBidResult.AllBidCnt : 0;
                    bidRecord.Date = DateTime.Today;
                    bidRecord.Plan = enterpriseKeyword.PlanName;
                    bidRecord.Unit = enterpriseKeyword.UnitName;
                    bidRecord.Src1 = enterpriseKeyword.PlanId;
                    bidRecord.Src2 = enterpriseKeyword.UnitId;
                    bidRecord.Src3 = enterpriseKeyword.KeywordId;
                    bidRecord.Keyword = enterpriseKeyword.KeywordName;
                    bidRecord.KeywordStatus = enterpriseKeyword.Status;
                    bidRecord.BidStragegy = enterpriseKeyword.Strategy;
                    bidRecord.Region = TransToRegion(bidRecord.BidStragegy.RegionCode);
                    bidRecord.Ratio = enterpriseKeyword.PriceRatio;
                    bidRecord.SchemeId = enterpriseKeyword.ScheamId;
                    bidRecord.CurrentBid = enterpriseKeyword.Price;
                    // OriginalBid stays fixed for the run; later steps compare against it to
                    // decide whether to go back to it.
                    bidRecord.OriginalBid = enterpriseKeyword.Price;
                    bidRecord.SaveLocalYn = true;
                    bidRecord.Showofflinereason = enterpriseKeyword.ShowOfflineReason;
                    bidRecord.Showonlinestatus = enterpriseKeyword.ShowOnlineStatus;
                    bidRecord.AccountName = SogouGlobalData.GetInstance().CurAGInfo.Accname;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return bidRecord;
        }

        /// <summary>
        /// Creates the per-run step table. Column names are lowercased here, and SetBidProcessInfo
        /// looks them up with the same ToLower calls, so both must change together. BidByStrategyV3
        /// uses the table's row count to tell a first call from a later one.
        /// </summary>
        private DataTable GetBidProcessTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("bidHistoryId".ToLower());
            dt.Columns.Add("excuteTime".ToLower());
            dt.Columns.Add("beforeBid".ToLower());
            dt.Columns.Add("afterwardBid".ToLower());
            dt.Columns.Add("resultHtmlFilePath".ToLower());
            dt.Columns.Add("beforeRank".ToLower());
            dt.Columns.Add("afterwardRank".ToLower());
            dt.Columns.Add("msg".ToLower());
            dt.Columns.Add("status".ToLower());
            dt.Columns.Add("rivals");
            dt.Columns.Add("des1");
            return dt;
        }

        /// <summary>
        /// Appends one step row to the process table: time, before and after prices rounded to
        /// cents, the crawled HTML path, rank text and status. The id, message, rivals and
        /// description columns are left empty. Any failure is logged and the row is skipped.
        /// </summary>
        private void SetBidProcessInfo(SmbBidRuleKeywordRecord bidRuleKeywordRecord)
        {
            SmbPageRecord record = bidRuleKeywordRecord.CurrentPageRecord;
            SmbPageRecord oldRecord = bidRuleKeywordRecord.PrePageRecord;
            double bid = bidRuleKeywordRecord.CurrentBid;
            double oldBid = bidRuleKeywordRecord.PreBid;
            int schemeId = bidRuleKeywordRecord.SchemeId;
            // The scheme decides PC or mobile for the rank text here, not the strategy's Device.
            bool isMobileDevice = !SchemeUtil.GetInstance().IsPcDevice(schemeId);
            BaseStrategy Strategy = bidRuleKeywordRecord.BidStragegy;
            try
            {
                DataRow row = bidRuleKeywordRecord.ProcessTable.NewRow();
                row["excuteTime".ToLower()] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                row["beforeBid".ToLower()] = Math.Round(oldBid, 2).ToString();
                row["afterwardBid".ToLower()] = Math.Round(bid, 2).ToString();
                row["resultHtmlFilePath".ToLower()] = record.LocalFilePath;
                // Rank columns are left empty for SogouStrategy records.
                row["beforeRank".ToLower()] = Strategy is SogouStrategy ? string.Empty:GetCrawlRankInfo(oldRecord, !isMobileDevice);
                row["afterwardRank".ToLower()] = Strategy is SogouStrategy ? string.Empty:GetCrawlRankInfo(record, !isMobileDevice);
                row["status".ToLower()] = bidRuleKeywordRecord.KeywordStatus;
                bidRuleKeywordRecord.ProcessTable.Rows.Add(row);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Persists a finished bid. The history row goes first, then the strategy link with the
        /// history id that GetBidRecordInfo wrote back, then the keyword's price and status, the
        /// pre-bid price, and last the strategy removal when the keyword has no bid strategy. The
        /// order matters because the link reads LastBidHistoryId, which is set only while the
        /// history row is built. LatestBidResult is read directly, so SychInfoAfterBid has to have
        /// filled it.
        /// </summary>
        protected void InsertBidRecord(int accid, Keyword keyword)
        {
            bidDao.SetBidRecord(accid, BaseGlobalData.GetInstance().CKEY,
                new List<BidRecordInfo>(){
                    this.GetBidRecordInfo(keyword)
                }, true);
            BidStrategyInfo bidStrategyInfo = new BidStrategyInfo();
            bidStrategyInfo.Src1 = keyword.PlanId;
            bidStrategyInfo.Src2 = keyword.UnitId;
            bidStrategyInfo.Src3 = keyword.KeywordId;
            bidStrategyInfo.SchemeId = keyword.ScheamId;
            // The strategy is serialized with GetXml both for this link and for the history row.
            bidStrategyInfo.StrategyInfo = keyword.Strategy.GetXml;
            bidStrategyInfo.BidHistoryId = keyword.LatestBidResult.LastBidHistoryId;
            bidDao.UpdateBidStrategyId(accid, new List<BidStrategyInfo>() { bidStrategyInfo });

            KeywordInfo keywordInfo = new KeywordInfo();
            keywordInfo.Src1 = keyword.PlanId;
            keywordInfo.Src2 = keyword.UnitId;
            keywordInfo.Src3 = keyword.KeywordId;
            keywordInfo.Price = keyword.Price;
            keywordInfo.Status = keyword.Status;
            keywordInfo.Showonlinestatus = keyword.ShowOnlineStatus;
            keywordInfo.Showofflinereason = keyword.ShowOfflineReason ;
            bidController.UpdateKeywordPriceStatus(accid, keywordInfo);
            // Saves the pre-bid price so a later restore can find it.
            bidController.InsertOldPrice(accid, keywordInfo.Src1, keywordInfo.Src2, keywordInfo.Src3, keyword.LatestBidResult.Pricebeforebid);

            // A keyword without a bid strategy has its stored strategy removed; scheme 11 uses the
            // full delete.
            if (keyword.BidStrategy == null)
            {
                if (11 == keyword.ScheamId)
                {
                    bidController.DeleteBidStrategy(accid, new List<Keyword>() { keyword }, keyword.ScheamId);
                }
                else
                {
                    bidController.DeleteBidStrategyOnly(accid, new List<Keyword>() { keyword }, keyword.ScheamId);
                }
            }
        }

        private BidRecordInfo GetBidRecordInfo(Keyword info)
        {
            BidRecordInfo infoResult = new BidRecordInfo();
            DateTime time = DateTime.Now;
            // The pattern puts seconds before minutes, and milliseconds are added without padding,
            // so ids are unique only while the keyword and time text differ.
            string timestamp = DateTime.Now.ToString("yyyyMMddHHssmm") + time.Millisecond;
            infoResult.BidHistoryId = string.Format("{0}_{1}", info.KeywordId, timestamp);
            // Writes the id back so InsertBidRecord can link the strategy update to the same
            // history row.
            info.LatestBidResult.LastBidHistoryId = infoResult.BidHistoryId;
            infoResult.SchemeId = info.ScheamId;
            infoResult.Src1 = info.PlanId;
            infoResult.Src2 = info.UnitId;
            infoResult.Src3 = info.KeywordId;
            // Prices, ranks, path, message and success are all read from LatestBidResult as
            // SychInfoAfterBid left them.
            infoResult.OriginalBid = info.LatestBidResult.Pricebeforebid;
            infoResult.AfterwardBid = info.LatestBidResult.Priceafterbid;
            infoResult.ResultHtmlFilePath = info.LatestBidResult.Htmlpath;
            infoResult.OriginalRank = info.LatestBidResult.Rankbeforebid;
            infoResult.AfterwardRank = info.LatestBidResult.Rankafterbid;
            infoResult.StrategyInfo = info.Strategy.GetXml;
            infoResult.Ratio = info.PriceRatio;
            infoResult.Msg = info.LatestBidResult.Msg;
            infoResult.BidSuccessYn = info.LatestBidResult.Success;
            infoResult.Region = this.GetRegionName(info.Strategy.RegionCode);
            return infoResult;
        }

        /// <summary>
        /// Packs the keyword ids and the rank text after bidding; Device is 0 for a PC scheme and 1
        /// for any other.
        /// </summary>
        protected LatestRankInfo GetLatestRankInfo(Keyword keywordInfo)
        {
            LatestRankInfo info = new LatestRankInfo();
            info.Device = SchemeUtil.GetInstance().IsPcDevice(keywordInfo.ScheamId) ? 0 : 1;
            info.Src1 =keywordInfo.PlanId;
            info.Src2 = keywordInfo.UnitId;
            info.Src3 = keywordInfo.KeywordId;
            info.Rank = keywordInfo.LatestBidResult.Rankafterbid;
            return info;
        }

        /// <summary>
        /// Raises AfterSetPrice with the working record when a handler is subscribed; the subclass
        /// decides when to call it.
        /// </summary>
        protected void PriceSetCompleted(SmbBidRuleKeywordRecord bidRecord)
        {
            if (null != afterSetPriceHandler)
            {
                afterSetPriceHandler(bidRecord);
            }
        }
        #region protected methds

        /// <summary>
        /// 触发竞价前事件
        /// </summary>
        /// <param name="keyword"></param>
        public void BeforeBidEvent(Keyword keyword)
        {
            // Does nothing when no handler is subscribed.
            if (null != beforeBidHandler)
                beforeBidHandler(keyword);
        }

        /// <summary>
        /// 触发竞价后事件
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="bidResult"></param>
        public void AfterBidEvent(Keyword keyword, BidResult bidResult)
        {
            // Does nothing when no handler is subscribed.
            if (null != afterBidHandler)
                afterBidHandler(keyword, bidResult);
        }
        #endregion

        /// <summary>
        /// 获取PC出价
        /// </summary>
        /// <param name="price">出价</param>
        /// <param name="device">出价设备</param>
        /// <param name="ratio">出价比率</param>
        /// <returns></returns>
        public double GetPriceOfPCDevice(double price, int device, double ratio)
        {
            // 0.30 on mobile at ratio 1.5 gives 0.20, while on PC the price is only rounded to
            // cents, half away from zero.
            double pcBid = 0;
            // Converts a device price to the base bid by dividing by the ratio for non-PC devices.
            // A ratio of 0 gives infinity, not an exception.
            pcBid = device == 0 ? Math.Round(price, 2, MidpointRounding.AwayFromZero) : Math.Round(price / ratio, 2, MidpointRounding.AwayFromZero);
            return pcBid;
        }

        /// <summary>
        /// 获取设备出价
        /// </summary>
        /// <param name="price"></param>
        /// <param name="device"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public double GetPriceOfDevice(double price, int device, double ratio)
        {
            // 0.20 at ratio 1.5 gives 0.30, the inverse of GetPriceOfPCDevice. It is used for the
            // device prices in Express text and for the ceiling check in CutPriceAndKeepPos.
            double deBid = 0;
            try
            {
                // Device 1 multiplies by the ratio; every other device value returns the price
                // unchanged, which differs from GetPriceOfPCDevice's device != 0 test.
                deBid = device == 1 ? Math.Round(price * ratio, 2, MidpointRounding.AwayFromZero) : Math.Round(price, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message,ex);
            }
            return deBid;
        }

        /// <summary>
        /// Runs the bisection path once per call: crawl, choose a side, search it with BidToBySide,
        /// then settle with PostBid. A single-side strategy searches that side only. A two-side
        /// strategy tries left or top first. On a miss it reuses any earlier price that landed in
        /// the right target, otherwise it may search the right side, and when that is skipped or
        /// fails it searches the expanded target.
        /// </summary>
        protected void BidByStrategyV3(SmbBidRuleKeywordRecord bidRecord)
        {
            SogouStrategy sogouStrategy = bidRecord.BidStragegy as SogouStrategy;
            // The crawl runs before any price change, so the starting rank is known for the
            // higher-than-target check.
            SmbPageRecord curRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
            // First call starts the search floor at the minimum step price converted to the bid
            // device; later calls keep the current bid as the floor. For a mobile scheme with
            // ratio 1.5, 0.3 / 1.5 = 0.2.
            double currentBid = GetPriceOfPCDevice(0.3, sogouStrategy.Device, bidRecord.Ratio);
            //第一次获取排名
            if (bidRecord.ProcessTable.Rows.Count == 0)
            {
                bidRecord.originalPageRecord = curRecord;
                bidRecord.PrePageRecord = curRecord;
            }
            else
            {
                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
                currentBid = bidRecord.CurrentBid;
            }
            bidRecord.CurrentPageRecord = curRecord;
            // Express describes the step and is set before each setBidProcessInfo call so the hook
            // can record it.
            bidRecord.Express = "第一次获取排名";
            setBidProcessInfo(bidRecord);
            //只有对左侧或者右侧其中一侧的要求的竞价
            if (IsOneTarget(sogouStrategy))
            {

                // A single-target strategy bids on whichever side has a positive start position,
                // and the left/top side wins when both are set.
                Side_Context side = sogouStrategy.from1 > 0 ? Side_Context.LeftTopSide : Side_Context.RightBottomSide;
                //如果当前排名已高于目标位置，且不允许竞高
                if (CompareBySide(bidRecord, side) > 0 && SogouGlobalData.GetInstance().BidWhileHigherThanTarget == 0)
                {
                    // The keyword already ranks above target and bidding higher is turned off, so
                    // the price is left as it is.
                    bidRecord.ErrMsg = "系统优选";
                    return;
                }
                //竞价
                TempBidContext bidContext = BidToBySide(bidRecord, side, currentBid);
                // PostBid applies the side's fallback when the search ended outside the target.
                PostBid(bidRecord, bidContext);

            }
            else//要求两边都竞价的
            {
                //如果当前排名已高于目标位置，且不允许竞高
                if (CompareOneSide(sogouStrategy, bidRecord.CurrentPageRecord, true) > 0 && SogouGlobalData.GetInstance().BidWhileHigherThanTarget == 0)
                {
                    bidRecord.ErrMsg = "系统优选";
                    return;
                }
                //竞价左侧或者顶部
                TempBidContext doubleContext = BidToBySide(bidRecord, Side_Context.LeftTopSide, currentBid);
                //竞价失败，出错或者被中断
                if (doubleContext.IsBreak) return;

                //竞价左侧或顶部未达到目标
                if (doubleContext.CompareValue != 0)
                {
                    // Looks for the cheapest left-side attempt that had already landed inside the
                    // right/bottom range, so that price is reused without a new search.
                    int everSuccessedIndex = FindEverSuccessed(sogouStrategy, doubleContext);
                    //左侧右侧都没达到,继续会调价格为STATE_RUN_FAIL
                    bool leftTopAllFail = true;
                    bool RightSideAllFail = true;
                    //在所有竞价的价格中，有达到右侧的
                    if (everSuccessedIndex > -1)
                    {
                        double everSuccessedPrice = doubleContext.PriceList[everSuccessedIndex];
                        //把竞价调回最优价格，然后获取排名
                        SetKwPrice(bidRecord, everSuccessedPrice);
                        bidRecord.Express = string.Format("把价格调整到右侧目标范围时候的价格:{0}", GetPriceOfDevice(everSuccessedPrice, sogouStrategy.Device, bidRecord.Ratio));
                        Sleep(this.SleepTime);
                        // The page is crawled again after the wait rather than taken from the
                        // history, so the record shows the page as it is now.
                        SetPageRecord(bidRecord);
                        setBidProcessInfo(bidRecord);
                    }
                    //先判断右侧区域的出价，进行竞价
                    //判断左侧区域的最高限价
                    else if (doubleContext.CompareValue < 0)
                    {
                        // This runs only when nothing hit the right range and the left side ended
                        // too low. The right side is tried only if the ceiling-price attempt still
                        // sat below the right range or was off the page.
                        leftTopAllFail = !IsTopLeftLowerThanRightBottom(sogouStrategy, doubleContext, bidRecord.Ratio);
                    }
                    //右侧最高比左侧高，可以竞价
                    if (leftTopAllFail)
                    {
                        // Right ceiling in base units, compared with the current bid in the test
                        // below.
                        double rightPrice = GetPriceOfPCDevice(sogouStrategy.max2, sogouStrategy.Device, bidRecord.Ratio);
                        //对于目前搜索有效的有人用的，最低价格高于现有右侧的出价的情况
                        if (!this.IsSearchValid(bidRecord) && bidRecord.CurrentBid > rightPrice)
                        {
                            CLLog.Error(String.Format("{0}的当前出价{1}高于右侧或底部的最高限价并且状态为{2}",bidRecord.Keyword, GetPriceOfDevice(bidRecord.CurrentBid, sogouStrategy.Device, bidRecord.Ratio), bidRecord.KeywordStatus));
                            currentBid = bidRecord.CurrentBid;
                            RightSideAllFail = true;
                        }
                        else
                        {
                            // Starts the right-side search from the highest tried price that still
                            // fell short of the right range, so cheaper prices are not searched
                            // again.
                            int index = FindLowestPriceIndex(sogouStrategy, doubleContext);
                            if (index > -1)
                            {
                                currentBid = doubleContext.PriceList[index];
                            }
                            
                            // BidToBySide records its own history, so the right search starts with
                            // the price found above as its floor.
                            TempBidContext rightContext = BidToBySide(bidRecord, Side_Context.RightBottomSide, currentBid);
                            //竞价失败，出错或者被中断
                            if (rightContext.IsBreak) return;
                            //竞价右侧或者底部失败
                            if (rightContext.CompareValue != 0)
                            {
                                RightSideAllFail = true;
                            }
                            else//右侧竞价成功，记录成功，整个查找结束
                            {
                                RightSideAllFail = false;
                                // Right-side success ends the run here, and no PostBid is applied
                                // to this side.
                                bidRecord.BidSuccessYn = true;
                            }
                        }
                    }
                    // Expand search runs when the right side failed or was skipped, and also when
                    // an earlier left attempt had reached the right range, since RightSideAllFail
                    // stays true on that path.
                    if (RightSideAllFail)
                    {
                        CLLog.Error(String.Format("{0}进入扩展目标",bidRecord.Keyword));
                        // The expanded search starts from currentBid, which can be the floor from
                        // the start, the current bid, or the highest below-range price found
                        // earlier.
                        TempBidContext expandContext = BidToBySide(bidRecord, Side_Context.ExpandSide, currentBid);
                        PostBid(bidRecord, expandContext);
                    }

                }
            }
        }

        /// <summary>
        /// 找出所有竞价的价格中，有达到另外一侧的最低出价
        /// </summary>
        /// <param name="strategy"></param>
        /// <param name="bidContext"></param>
        /// <returns></returns>
        private int FindEverSuccessed(SogouStrategy strategy, TempBidContext bidContext)
        {
            // Scans the left search's history for pages with the ad on the right inside from2 to
            // to2, and returns the index of the cheapest such price, or -1 when none matched.
            int index = -1;
            List<PageRecord> pageRecordList = bidContext.PageList;
            List<double> priceList = bidContext.PriceList;
            if (pageRecordList != null)
            {
                int mysideFrom = strategy.from2;
                int mysideTo = strategy.to2;

                int count = pageRecordList.Count;
                double lowestprice = 0;
                for (int i = 0; i < count; i++)
                {
                    PageRecord pr = pageRecordList[i];
                    RecordItem record = RankAnalysisTool.get1stSemDomainRecordItem(domain, pr);
                    if (null != record)
                    {
                        int leftcnt = RankAnalysisTool.GetLeftSemCnt(pr);
                        if (!record.IsLeft)
                        {
                            int mypos = record.SemPos - leftcnt;
                            if (mypos >= mysideFrom && mypos <= mysideTo)
                            {
                                // A lowestprice of 0 marks that no candidate has been found yet; a
                                // stored price of 0 would be replaced by the next match.
                                if (lowestprice == 0)
                                {
                                    lowestprice = priceList[i];
                                    index = i;
                                }
                                else
                                {
                                    if (priceList[i] < lowestprice)
                                    {
                                        lowestprice = priceList[i];
                                        index = i;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// 是否达到右侧的出价比左侧大
        /// </summary>
        /// <param name="strategy"></param>
        /// <param name="bidContext"></param>
        /// <returns></returns>
        private bool IsTopLeftLowerThanRightBottom(SogouStrategy strategy, TempBidContext bidContext, double ratio)
        {
            // Finds the attempt at the left ceiling and returns true only when that page had the
            // ad on the right below to2, or had no ad. The caller negates the result, so true
            // skips the right search, and false, which includes the case where the ceiling was
            // never tried, runs it.
            bool rst = false;
            List<PageRecord> pageRecordList = bidContext.PageList;
            List<double> priceList = bidContext.PriceList;
            int index = -1;
            double maxTopLefPrice = GetPriceOfPCDevice(strategy.max1, strategy.Device, ratio);
            for (int i = 0; i < priceList.Count; i++)
            {
                // Exact double equality against the rounded ceiling works only because BidToBySide
                // stores that same rounded value when it jumps to the ceiling.
                if (priceList[i] == maxTopLefPrice)
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                RecordItem record = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecordList[index]);
                if (null != record)
                {
                    //当前左侧排名高了
                    if (record.IsLeft)
                    {
                        rst = false;
                    }
                    else
                    {
                        //右侧没有达到预期位置
                        int leftCnt = RankAnalysisTool.GetLeftSemCnt(pageRecordList[index]);
                        int mypos = record.SemPos - leftCnt;
                        // True when the ceiling attempt landed on the right side below to2; no
                        // record at all also counts as true.
                        rst = mypos > strategy.to2;
                    }
                }
                else
                    rst = true;
            }
            return rst;
        }

        /// <summary>
        /// 根据策略找出右侧的最低出价。
        /// </summary>
        /// <param name="strategy"></param>
        /// <param name="bidContext"></param>
        /// <returns></returns>
        private int FindLowestPriceIndex(SogouStrategy strategy, TempBidContext bidContext)
        {
            // Returns the index of the highest tried price whose page had no ad or had it below
            // to2 on the right, or -1 when none did. Tries at 1.00 with no ad, 1.50 at right
            // position 5 with to2 of 3, and 2.00 on the left give the index of 1.50.
            int index = -1;
            List<PageRecord> pageRecordList = bidContext.PageList;
            List<double> priceList = bidContext.PriceList;
            double maxPrice = 0;
            for (int i = 0; i < pageRecordList.Count; i++)
            {
                PageRecord pr = pageRecordList[i];
                RecordItem record = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecordList[i]);
                //如果没有投放,说明出价最高
                if (null == record)
                {
                    if (maxPrice == 0)
                    {
                        maxPrice = priceList[i];
                        index = i;
                    }
                    else
                    {
                        if (maxPrice < priceList[i])
                        {
                            index = i;
                            maxPrice = priceList[i];
                        }
                    }
                }
                else
                {
                    int leftCnt = RankAnalysisTool.GetLeftSemCnt(pageRecordList[i]);
                    int mypos = record.SemPos - leftCnt;
                    if (mypos > strategy.to2)
                    {
                        if (maxPrice < priceList[i])
                        {
                            index = i;
                            maxPrice = priceList[i];
                        }
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Bisects the price for one side between minPrice and that side's ceiling in base units,
        /// crawling after each change and adding every price and page to the returned context. When
        /// the ad is low, it jumps straight to the ceiling once, either on the first rise of this
        /// search or when within 0.6 of the ceiling while the window top is still the ceiling. It
        /// stops at the ceiling while still low, when the next move is under one step, or when the
        /// window closes. A miss then returns to the recorded success price when there is one.
        /// </summary>
        protected TempBidContext BidToBySide(SmbBidRuleKeywordRecord bidRecord, Side_Context side, double minPrice)
        {
            SogouStrategy sogouStrategy = bidRecord.BidStragegy as SogouStrategy;
            TempBidContext bidContext = new TempBidContext(sogouStrategy, side);
            try
            {
                bool mayExpend = false;
                double maxPrice = 0;
                //得到竞价时候的最高价，为目标的最高出价
                if (side == Side_Context.LeftTopSide)
                    maxPrice = sogouStrategy.max1;
                else if (side == Side_Context.RightBottomSide)
                    maxPrice = sogouStrategy.max2;
                else
                    maxPrice = sogouStrategy.max1;
                //得到需要出价的device的出价
                maxPrice = GetPriceOfPCDevice(maxPrice, sogouStrategy.Device, bidRecord.Ratio);
                //根据出价的device，得到最小的出价步长
                double minStep = GetPriceOfPCDevice(0.3, sogouStrategy.Device, bidRecord.Ratio);
                //最低出价
                double minPri = minPrice;
                //最高出价
                double maxPri = maxPrice;
                // preBidPrice is the bid at entry; the jump test compares it with PreBid to detect
                // the first rise of this search.
                double preBidPrice = bidRecord.CurrentBid;
                // The entry price and page become the first history entry, so the index searches
                // over the history can see them.
                bidContext.AddPriceAndRecord(bidRecord.CurrentBid, bidRecord.CurrentPageRecord);
                //如果当前出价已经高于最高限价，则先调价到最高限价
                if (bidRecord.CurrentBid > maxPrice)
                {
                    // A bid above the ceiling is corrected before the loop, and the ceiling entry
                    // is added to the history by the two-argument SetBidProcessInfo.
                    SetKwPrice(bidRecord, maxPrice);
                    Sleep(this.SleepTime);
                    bidRecord.SetCurrenPageRecord(GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord);
                    bidRecord.Express = string.Format("当前出价高于最高限价，先调到最高限价{0}\t{1}", GetPriceOfDevice(maxPrice, sogouStrategy.Device, bidRecord.Ratio), side);
                    SetBidProcessInfo(bidRecord, bidContext);
                }
                while (true)
                {
                    //如果界面中断，或者出错，则退出循环
                    if (isBreakAll)
                    {
                        // IsBreak makes callers skip PostBid and skips the return step below; the
                        // thrown exception lands in the catch, which stores its message.
                        bidContext.IsBreak = true;
                        throw new Exception("用户取消");
                    }
                    //判断出价的方向<0是调高,=0排名在目标范围,>0时调低
                    //将当前出价和排名对应记录
                    bidContext.CompareValue = CompareBySide(bidRecord, side);
                    // Only prices that reach or pass the target are recorded as success
                    // candidates, and only those lower the upper bound of the interval.
                    if (bidContext.CompareValue >= 0)
                    {
                        //出价小于成功出价比上一次
                        bidContext.SetContext(bidRecord, bidContext.CompareValue);
                    }
                    //修改竞价出价的区间范围
                    if (bidContext.CompareValue >= 0)
                        maxPri = bidRecord.CurrentBid;
                    else
                        minPri = bidRecord.CurrentBid;

                    double middleValue = 0;
                    //如果是第一次到达最高限价,但是排名没有改变,则一次调到最高价
                    if ((preBidPrice == bidRecord.PreBid && bidRecord.CurrentBid > bidRecord.PreBid
                        || (Math.Abs(maxPrice - bidRecord.CurrentBid) < 0.6 && maxPri == maxPrice))
                        && bidContext.CompareValue < 0 && !mayExpend)
                    {
                        // On PC, a bid of 2.60 below target with a ceiling of 3.00 differs by
                        // 0.40, under 0.6, so the price goes to 3.00 in one step instead of
                        // bisecting.
                        middleValue = maxPrice;
                        mayExpend = true;
                        bidRecord.Express = string.Format("直接出到最高限价:{0}\t{1}",
                            GetPriceOfDevice(maxPrice, sogouStrategy.Device, bidRecord.Ratio), side);
                    }
                    else
                    {
                        // A window of 1.00 to 2.00 gives 1.50, rounded half away from zero to
                        // cents.
                        middleValue = GetMiddleValue(minPri, maxPri);
                        bidRecord.Express = string.Format("({0}+{1})/2\t{2}",
                            GetPriceOfDevice(minPri, sogouStrategy.Device, bidRecord.Ratio),
                            GetPriceOfDevice(maxPri, sogouStrategy.Device, bidRecord.Ratio),
                            side);
                    }
                    /***
                     * 1、如果当前的排名高于有效的排名，超过目标，并且在最高限价，退出竞价
                     * 如果当前的排名高于有效的排名，超过目标，但是不在最高限价，继续运行竞价
                     * 2、如果当前的排名低于有效的排名，则继续运行竞价
                     * 3、如果当前的排名在有效的排名+-0.3之间，则退出竞价
                    */
                    if (bidContext.CompareValue < 0 && bidRecord.CurrentBid >= maxPrice)
                    {
                        // At or above the ceiling and still low, no higher price is allowed, so
                        // the search ends on a miss.
                        break;
                    }
                    //如果调整的范围小于出价步长，则跳出
                    if (Math.Abs(middleValue - bidRecord.CurrentBid) < minStep && middleValue < maxPrice ||
                        minPri >= maxPri)
                    {
                        // With a step of 0.30, a bid of 1.50 and a midpoint of 1.70 differ by
                        // 0.20, so the search stops; a midpoint equal to the ceiling is exempt
                        // from this test.
                        break;
                    }
                    //开始调价
                    SetKwPrice(bidRecord, middleValue);
                    Sleep(this.SleepTime);
                    SetPageRecord(bidRecord);
                    //记录本次出价
                    SetBidProcessInfo(bidRecord, bidContext);
                }//竞价结束

                if (!bidContext.IsBreak)
                {
                    //调回最低的符合要求的价格和对应的页面排名
                    if (bidContext.CompareValue != 0 && bidContext.LastSucessPrice > 0)
                    {
                        // The price is set back, but the page is taken from the history instead of
                        // a new crawl.
                        SetKwPrice(bidRecord, bidContext.LastSucessPrice);
                        bidRecord.SetCurrenPageRecord(bidContext.LastSuccessPageRecord);
                        bidRecord.BidSuccessYn = true;
                        bidRecord.Express = string.Format("把价格调回{0}\t{1}", GetPriceOfDevice(bidContext.LastSucessPrice, sogouStrategy.Device, bidRecord.Ratio), side);
                        SetBidProcessInfo(bidRecord, bidContext);
                        // CompareValue is set to 0 so that callers treat the side as met.
                        bidContext.CompareValue = 0;
                    }
                    else if (bidContext.CompareValue == 0)
                    {
                        // Hitting the expand side is not marked successful here; PostBid checks
                        // each real side before it sets success.
                        if(side != Side_Context.ExpandSide)
                            bidRecord.BidSuccessYn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                bidRecord.ErrMsg = ex.Message;
            }
            return bidContext;
        }

        /// <summary>
        /// 竞价后变化出价
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <param name="bidContext"></param>
        private void PostBid(SmbBidRuleKeywordRecord bidRecord, TempBidContext bidContext)
        {
            // An interrupted search changes nothing further.
            if (bidContext.IsBreak) return;
            //左侧没有排名
            if (bidContext.CompareValue < 0)//排名低于目标排名
            {
                //如果有调高的，则调回调高的最小值
                if (bidContext.LowestSurpassPrice > 0)
                {
                    // LowestSurpassPrice is a price that put the ad above target. It is used when
                    // nothing landed in range, and the run still counts as a miss.
                    SetKwPrice(bidRecord, bidContext.LowestSurpassPrice);
                    bidRecord.SetPriceAndRecord(bidContext.LowestSurpassPrice, bidContext.LowestSurpassPageRecord);
                    bidRecord.BidSuccessYn = false;
                    bidRecord.ErrMsg = "系统优选";
                    bidRecord.Express = string.Format("无法来回调到目标区域，调到高于目标区域");
                    this.setBidProcessInfo(bidRecord);
                }
                else
                {
                    SogouStrategy strategy = bidRecord.BidStragegy as SogouStrategy;
                    bidRecord.BidSuccessYn = false;
                    // The side's fallback option decides what happens next, and the expand side
                    // uses the left option.
                    int option = 0;
                    if (bidContext.BidSide == Side_Context.LeftTopSide)
                        option = strategy.option1;
                    else if (bidContext.BidSide == Side_Context.RightBottomSide)
                        option = strategy.option2;
                    else
                        option = strategy.option1;

                    // Options 1/2/3 map like setTargetRankTallerAct: best rank, keep the ceiling
                    // price, restore the original bid. Any other value does nothing here.
                    switch (option)
                    {
                        case 1://最好排名
                            // Rank improved over the original, so the price is cut while the new
                            // position is held.
                            if (CompareRecord(bidRecord.CurrentPageRecord, bidRecord.originalPageRecord) > 0)
                            {
                                // 0.3 is the base price in device units; CutPriceAndKeepPos
                                // converts it to base units itself.
                                CutPriceAndKeepPos(bidRecord, 0.3);
                            }
                            else
                            {
                                if (bidRecord.OriginalBid < bidRecord.CurrentBid)
                                {
                                    // Going back to the original bid reuses the original page,
                                    // with no crawl.
                                    SetKwPrice(bidRecord, bidRecord.OriginalBid);
                                    bidRecord.SetCurrenPageRecord(bidRecord.originalPageRecord);
                                    bidRecord.Express = string.Format("排名不变或降低，调回原始出价:{0}", GetPriceOfDevice(bidRecord.OriginalBid, strategy.Device, bidRecord.Ratio));
                                    this.setBidProcessInfo(bidRecord);
                                }
                                else
                                    CutPriceAndKeepPos(bidRecord, 0.3);
                            }
                            bidRecord.ErrMsg = "系统优选";
                            break;
                        case 2://使用最高限价
                            // No price is set here, so the last searched price stays in place.
                            bidRecord.ErrMsg = "已优化，根据设置使用最高限价";
                            break;
                        case 3://使用原始出价
                            SetKwPrice(bidRecord, bidRecord.OriginalBid);
                            bidRecord.SetCurrenPageRecord(bidRecord.originalPageRecord);
                            bidRecord.ErrMsg = "系统优选，根据设置使用原价";
                            bidRecord.Express = string.Format("调回原始出价:{0}", GetPriceOfDevice(bidRecord.OriginalBid, strategy.Device, bidRecord.Ratio));
                            this.setBidProcessInfo(bidRecord);
                            bidRecord.BidSuccessYn = false;
                            break;
                    }
                }
            }
            else if (bidContext.CompareValue > 0)//超过排名要求，不符合条件
            {
                // Ending above target counts as a miss, with no price change.
                bidRecord.BidSuccessYn = false;
                bidRecord.ErrMsg = "系统优选";
            }
            else//符合条件，进行过滤
            {
                // Expand success counts only if the final page meets the left range or the right
                // range.
                if (bidContext.BidSide != Side_Context.ExpandSide)
                    bidRecord.BidSuccessYn = true;
                else
                {
                    //扩展目标时候，判断各个目标是否符合，不符合则错误
                    if (CompareOneSide(bidContext.Strategy, bidRecord.CurrentPageRecord, true) != 0
                        && CompareOneSide(bidContext.Strategy, bidRecord.CurrentPageRecord, false) != 0)
                    {
                        bidRecord.BidSuccessYn = false;
                        bidRecord.ErrMsg = "系统优选";
                    }
                    else
                        bidRecord.BidSuccessYn = true;
                }
            }
        }

        /// <summary>
        /// Tries to lower the price while keeping the domain's position on the current page. It
        /// sets one price 20% closer to the base price, crawls, and returns to the previous price
        /// and page if the position dropped. With no ad to hold, it may instead go back to the
        /// original bid. Errors are logged and the record is left as it was at that point.
        /// </summary>
        private void CutPriceAndKeepPos(SmbBidRuleKeywordRecord bidRecord, double basePrice)
        {
            try
            {
                SogouStrategy sogouStrategy = bidRecord.BidStragegy as SogouStrategy;
                //计算basePrice的基础出价
                basePrice = GetPriceOfPCDevice(basePrice, sogouStrategy.Device, bidRecord.Ratio);
                // The first cut removes 20% of the distance to the base price. Example: bid 2.00,
                // base 0.30 gives 2.00 - 1.70 * 0.2 = 1.66.
                double tempPrice = Math.Round(bidRecord.CurrentBid - (bidRecord.CurrentBid - basePrice) * 0.2, 2, MidpointRounding.AwayFromZero);
                double price = tempPrice;
                //根据设备来计算步长
                double minStep = GetPriceOfPCDevice(0.3, sogouStrategy.Device, bidRecord.Ratio);
                int rst = 0;
                // oldPageRecord is the page to hold, and each trial is compared against it rather
                // than against the previous trial.
                PageRecord oldPageRecord = bidRecord.CurrentPageRecord;
                RecordItem item = RankAnalysisTool.get1stSemDomainRecordItem(domain, oldPageRecord);
                // With no rank to hold, or a bid already under the first cut, the original bid is
                // restored when it is below the larger device ceiling.
                if (oldPageRecord.RecordItems == null || null == item || bidRecord.CurrentBid < tempPrice)
                {
                    // The ceilings are converted to device units here, while OriginalBid is
                    // compared in the units it is stored in.
                    double left = GetPriceOfDevice(sogouStrategy.max1, sogouStrategy.Device, bidRecord.Ratio);
                    double right = GetPriceOfDevice(sogouStrategy.max2, sogouStrategy.Device, bidRecord.Ratio);
                    double max = (left >= right) ? left : right;
                    if (bidRecord.OriginalBid < max)
                    {
                        SetKwPrice(bidRecord, bidRecord.OriginalBid);
                        bidRecord.SetCurrenPageRecord(bidRecord.originalPageRecord);
                        setBidProcessInfo(bidRecord);
                    }
                    return;
                }
                // Loop ends after the first price that loses rank, or once the cut is under a
                // step. price is never recomputed inside the loop, so after the first set the
                // second condition stops it.
                while (rst >= 0 && Math.Abs(price - bidRecord.CurrentBid) >= minStep)
                {
                    bidRecord.Express = string.Format("{0}-({0}-{1})*0.2\t{2}", GetPriceOfDevice(bidRecord.CurrentBid, sogouStrategy.Device, bidRecord.Ratio), GetPriceOfDevice(basePrice, sogouStrategy.Device, bidRecord.Ratio), "保排名");
                    SetKwPrice(bidRecord, price);
                    Sleep(this.SleepTime);
                    bidRecord.SetCurrenPageRecord(GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord);
                    setBidProcessInfo(bidRecord);
                    rst = CompareRecord(bidRecord.CurrentPageRecord, oldPageRecord);
                }
                // Lost rank goes back to the previous price and page, with no new crawl.
                if (rst < 0)
                {
                    //调回到以前的价格
                    bidRecord.Express = string.Format("调回之前的价格:{0}\t{1}", GetPriceOfDevice(bidRecord.PreBid, sogouStrategy.Device, bidRecord.Ratio), "保排名");
                    // PreBid was set by the two-argument SetKwPrice to the price before the cut
                    // that lost the position.
                    SetKwPrice(bidRecord, bidRecord.PreBid);
                    bidRecord.SetCurrenPageRecord(bidRecord.PrePageRecord);
                    setBidProcessInfo(bidRecord);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sleeps in 500 ms slices so a break takes effect within about half a second. A remainder
        /// under 500 ms is dropped.
        /// </summary>
        public void Sleep(int milleSecond)
        {
            // 10000 ms is 20 slices, and 1200 ms is 2 slices, so about 1000 ms.
            int singleSleepTime = 500;
            int count = milleSecond / 500;
            for (int i = 0; i < count; i++)
            {
                if (isBreakAll)
                    return;
                Thread.Sleep(singleSleepTime);
            }
        }

        /// <summary>
        /// Updates the record only when no break happened; the returned result is read without a
        /// null check.
        /// </summary>
        public void SetKwPrice(SmbBidRuleKeywordRecord bidRecord, double price)
        {
            // The break flag goes in by reference, so a break raised during the call stops the
            // record update below.
            KwServer result = SetKwPrice(bidRecord, price, ref isBreakAll);
            // Keeps the previous bid before overwriting, so CutPriceAndKeepPos can restore PreBid.
            if (!isBreakAll)
            {
                bidRecord.PreBid = bidRecord.CurrentBid;
                bidRecord.CurrentBid = result.Price;
                bidRecord.KeywordStatus = result.Status;
                bidRecord.Showonlinestatus = result.Showonlinestatus;
                bidRecord.Showofflinereason = result.Showofflinereason;
            }
        }

        /// <summary>
        /// Moves the current page into PrePageRecord before crawling, so a later restore can use
        /// the previous page.
        /// </summary>
        private void SetPageRecord(SmbBidRuleKeywordRecord bidRecord)
        {
            bidRecord.PrePageRecord = bidRecord.CurrentPageRecord;
            bidRecord.CurrentPageRecord = GetPageRecord(bidRecord, ref isBreakAll) as SmbPageRecord;
        }

        /// <summary>
        /// Returns 1 above range, 0 in range, -1 below range or off page. For the right side, a
        /// left placement counts as above.
        /// </summary>
        private int CompareOneSide(SogouStrategy strategy, PageRecord pageRecord, bool left_or_top)
        {
            // Starts at -1, so a null page or a missing ad reads as below target, which pushes the
            // price up.
            int rst = -1;
            int from = left_or_top ? strategy.from1 : strategy.from2;
            int to = left_or_top ? strategy.to1 : strategy.to2;

            if (null != pageRecord)
            {
                RecordItem item = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecord);
                int leftCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                if (null != item)
                {
                    if (left_or_top)
                    {
                        if (item.IsLeft)
                        {
                            // With a target of 2 to 4, left position 1 gives 1, 3 gives 0 and 6
                            // gives -1.
                            if (item.SemPos < from) rst = 1;
                            else if (item.SemPos > to) rst = -1;
                            else rst = 0;
                        }
                        else rst = -1;
                    }
                    else
                    {
                        if (!item.IsLeft)
                        {
                            int mypos = item.SemPos - leftCnt;
                            if (mypos < from)
                            {
                                rst = 1;
                            }
                            else if (mypos > to)
                            {
                                rst = -1;
                            }
                            else rst = 0;
                        }
                        else rst = 1;
                    }
                }
            } else {
                CLLog.Error("BidToolV2.CompareOneSide=>pageRecord==null");
            }
            return rst;
        }

        /// <summary>
        /// Expand target: anything on the left at or below from1 counts, and anything on the right
        /// up to to2 counts. Only a left position above from1 returns 1.
        /// </summary>
        private int CompareExpandeSide(SogouStrategy strategy, PageRecord pageRecord)
        {
            int rst = -1;

            int leftSideFrom = strategy.from1;
            int leftSideTo = strategy.to1;
            int rightSideFrom = strategy.from2;
            int rightSideTo = strategy.to2;

            if (null != pageRecord)
            {
                RecordItem item = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecord);
                if (null != item)
                {
                    int leftCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                    if (item.IsLeft)
                    {
                        // A left ad at or below from1 counts as in range whatever to1 is.
                        if (item.SemPos < leftSideFrom) rst = 1;
                        else rst = 0;
                    }
                    else
                    {
                        // Right positions are counted after the left ads, so the overall position
                        // minus the left count gives the position within the right side. Example:
                        // overall position 7 with 5 left ads is right position 2.
                        int mypos = item.SemPos - leftCnt;
                        if (mypos <= rightSideTo)
                            rst = 0;
                        else
                            rst = -1;
                    }
                }
            }else{
                CLLog.Error("BidToolV2.CompareExpandeSide=>pageRecord==null");
            }
            return rst;
        }

        /// <summary>
        /// Rank test used by BidToBySide and the V3 entry: status is checked first, then the
        /// side-specific comparison.
        /// </summary>
        private int CompareBySide(SmbBidRuleKeywordRecord bidRecord, Side_Context side)
        {
            PageRecord pageRecord = bidRecord.CurrentPageRecord;
            SogouStrategy strategy = bidRecord.BidStragegy as SogouStrategy;
            // A search-invalid keyword always reads as too low, which pushes the price up.
            if (!IsSearchValid(bidRecord))
                return -1;
            else if (side == Side_Context.ExpandSide)
                return CompareExpandeSide(strategy, pageRecord);
            else
                return CompareOneSide(strategy, pageRecord, side == Side_Context.LeftTopSide ? true : false);
        }

        /// <summary>
        /// Returns 1 when pr1 ranks higher than pr2, 0 when equal. pr2 having no own ad also gives
        /// 0 and only logs.
        /// </summary>
        private int CompareRecord(PageRecord pr1, PageRecord pr2)
        {
            // pr1 at position 2 against pr2 at 3 gives 1, and pr1 without an ad while pr2 has one
            // gives -1.
            int rst = 0;
            if (null != pr1 && null != pr2)
            {
                RecordItem item1 = RankAnalysisTool.get1stSemDomainRecordItem(domain, pr1);
                RecordItem item2 = RankAnalysisTool.get1stSemDomainRecordItem(domain, pr2);
                if (null != item2)
                {
                    if (null != item1)
                    {
                        if (item1.SemPos < item2.SemPos) rst = 1;
                        else if (item1.SemPos == item2.SemPos) rst = 0;
                        else rst = -1;
                    }
                    else rst = -1;
                }
                else
                {
                    CLLog.Error("BidToolV2.CompareRecord=>pr2里没有对应的SEM");
                }
            }
            else
            {
                // Only one record is present here; the side that holds the domain's ad counts as
                // higher. With both records null, pr1 is passed on null.
                if (null == pr2)
                {
                    RecordItem item1 = RankAnalysisTool.get1stSemDomainRecordItem(domain, pr1);
                    if (null != item1) rst = 1;
                }
                else
                {
                    RecordItem item2 = RankAnalysisTool.get1stSemDomainRecordItem(domain, pr2);
                    if (null != item2) rst = -1;
                }
            }
            return rst;
        }

        /// <summary>
        /// True unless both sides have a positive start, so a strategy with neither side set also
        /// takes the single-target path, where it is searched as the right or bottom side.
        /// </summary>
        private bool IsOneTarget(SogouStrategy strategy)
        {
            bool rs = true;
            if (strategy.from1 > 0 && strategy.from2 > 0)
            {
                rs = false;
            }
            return rs;
        }

        private double GetMiddleValue(double min, double max)
        {
            // Shared midpoint for the bisection; 1.00 and 1.25 give 1.13 after rounding half away
            // from zero.
            return Math.Round((min + max) / 2, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Records the step through the hook and adds the current price and page to the search
        /// history, which the later index searches and the ceiling check read.
        /// </summary>
        private void SetBidProcessInfo(SmbBidRuleKeywordRecord bidRecord, TempBidContext bidContext)
        {
            setBidProcessInfo(bidRecord);
            bidContext.AddPriceAndRecord(bidRecord.CurrentBid, bidRecord.CurrentPageRecord);
        }

        /// <summary>
        /// Invalid when status is the overall search-invalid text or the invalid text for the
        /// strategy's device.
        /// </summary>
        public bool IsSearchValid(SmbBidRuleKeywordRecord bidRecord)
        {
            // Reads only the status text stored on the record, so it reflects the last price-set
            // reply rather than a fresh query.
            bool rs = true;
            SogouStrategy strategy = bidRecord.BidStragegy as SogouStrategy;
            if (bidRecord.KeywordStatus == "搜索无效")
                rs = false;
            if (rs)
            {
                if (strategy.Device == 0)
                {
                    rs = bidRecord.KeywordStatus != "计算机搜索无效";
                }
                else
                {
                    rs = bidRecord.KeywordStatus != "移动搜索无效";
                }
            }
            return rs;
        }
    }
}
