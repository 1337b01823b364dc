/*
 * Tallies the outcome of automated keyword bidding, one record at a time, through a single shared
 * instance returned by GetInstance. ComputeStatistics reads the record's strategy type and
 * increments that type's Finish counter. It then uses comparePosSpec, compareLocSpec,
 * ComparePageRecord or a rounded bid comparison to decide whether the record also counts as Suc
 * (target met) or Opt (improved). The helpers find our first SEM ad on the crawled page and
 * compare its SemPos with a target, with the top rival from getRivals and getTopestItem, or with
 * the original page. Counter updates lock the static BidStatLocker, and the closing properties sum
 * the counters into ranking, rival and price groups.
 */
using System;
using System.Collections.Generic;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Login;
using GarraVia;
using GarraVia.Entity;
using CALNOLIO;
using FennoRix;
using AGBidHelper.Utils;
using BaiduServerCrawler;

namespace TeltaLix.Bid
{
    public class BidStatistics
    {
        /// <summary>
        /// Display templates: {0} takes a keyword count, and the third template also takes a saved
        /// amount as {1}.
        /// </summary>
        public string RankspecifiedSuccessMsgFormat = "{0}个关键词已达指定排名";
        public string SurpassSuccessMsgFormat = "{0}个关键词已锁定竞争对手";
        public string CpcoptSuccessMsgFormat = "已优化{0}个关键词，帮您节省广告费用{1}元";

        /// <summary>
        /// Planned keyword counts per strategy type, summed by the Cnt_Total_* properties; within
        /// this class only Reset writes them.
        /// </summary>
        public int Cnt_Total_Posspec = 0;
        public int Cnt_Total_left = 0;
        public int Cnt_Total_1st = 0;
        public int Cnt_Total_SearchValid = 0;
        public int Cnt_Total_Pricespec = 0;
        public int Cnt_Total_Surpass = 0;
        public int Cnt_Total_Follow = 0;
        public int Cnt_Total_Keep = 0;
        public int Cnt_Total_Percent = 0;

        /// <summary>
        /// Processed keyword counts per strategy type; each ComputeStatistics call increments
        /// exactly one of these, or none for an unknown type or an exception before the switch.
        /// </summary>
        public int Cnt_Finish_Posspec = 0;
        public int Cnt_Finish_left = 0;
        public int Cnt_Finish_1st = 0;
        public int Cnt_Finish_Follow = 0;
        public int Cnt_Finish_Keep = 0;
        public int Cnt_Finish_pricespec = 0;
        public int Cnt_Finish_percent = 0;
        public int Cnt_Finish_searchvalid = 0;
        public int Cnt_Finish_surpass = 0;

        /// <summary>
        /// Keywords that improved without meeting their target, such as an ad that moved up the
        /// page or a Keep bid that dropped.
        /// </summary>
        public int Cnt_Opt_Posspec = 0;
        public int Cnt_Opt_left = 0;
        public int Cnt_Opt_1st = 0;
        public int Cnt_Opt_Follow = 0;
        public int Cnt_Opt_Keep = 0;
        public int Cnt_Opt_pricespec = 0;
        public int Cnt_Opt_percent = 0;
        public int Cnt_Opt_searchvalid = 0;
        public int Cnt_Opt_surpass = 0;

        /// <summary>
        /// Keywords that met their strategy's target, as judged by comparePosSpec, compareLocSpec
        /// or a changed rounded bid.
        /// </summary>
        public int Cnt_Suc_Posspec = 0;
        public int Cnt_Suc_left = 0;
        public int Cnt_Suc_1st = 0;
        public int Cnt_Suc_Follow = 0;
        public int Cnt_Suc_Keep = 0;
        public int Cnt_Suc_pricespec = 0;
        public int Cnt_Suc_percent = 0;
        public int Cnt_Suc_searchvalid = 0;
        public int Cnt_Suc_surpass = 0;

        /// <summary>
        /// Guards both singleton creation and the counter updates;
        /// BidStatisticsV2.ComputeStatistics locks this same object, so the two classes' updates
        /// never interleave.
        /// </summary>
        public static object BidStatLocker = new object();
        /// <summary>
        /// These captions are compared exactly against KeywordStatus in comparePosSpec's
        /// SearchValid branch; the first applies to both devices, the other two to PC or mobile
        /// only.
        /// </summary>
        private string CAP_SearchInvalid = "搜索无效";
        private string CAP_SearchInvalid_PC = "计算机搜索无效";
        private string CAP_SearchInvalid_Mobile = "移动搜索无效";

        private static BidStatistics uniqueBidSta = null; //static init

        /// <summary>
        /// Private, so the only way to get an instance is through GetInstance.
        /// </summary>
        private BidStatistics() { }

        /// <summary>
        /// Double-checked locking: the outer null test avoids the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static BidStatistics GetInstance()
        {
            if (uniqueBidSta == null)
            {
                lock (BidStatLocker)
                {
                    if (uniqueBidSta == null)
                    {
                        uniqueBidSta = new BidStatistics();
                    }
                }
            }
            return uniqueBidSta;
        }
        /// <summary>
        /// reset
        /// </summary>
        public void Reset()
        {
            // Clears all four counter families so the grouped properties start from zero; the
            // message templates and captions are left unchanged.
            Cnt_Total_Posspec = 0;
            Cnt_Total_left = 0;
            Cnt_Total_1st = 0;
            Cnt_Total_SearchValid = 0;
            Cnt_Total_Pricespec = 0;
            Cnt_Total_Surpass = 0;
            Cnt_Total_Follow = 0;
            Cnt_Total_Keep = 0;
            Cnt_Total_Percent = 0;

            Cnt_Finish_Posspec = 0;
            Cnt_Finish_left = 0;
            Cnt_Finish_1st = 0;
            Cnt_Finish_Follow = 0;
            Cnt_Finish_Keep = 0;
            Cnt_Finish_pricespec = 0;
            Cnt_Finish_percent = 0;
            Cnt_Finish_searchvalid = 0;
            Cnt_Finish_surpass = 0;

            Cnt_Opt_Posspec = 0;
            Cnt_Opt_left = 0;
            Cnt_Opt_1st = 0;
            Cnt_Opt_Follow = 0;
            Cnt_Opt_Keep = 0;
            Cnt_Opt_pricespec = 0;
            Cnt_Opt_percent = 0;
            Cnt_Opt_searchvalid = 0;
            Cnt_Opt_surpass = 0;

            Cnt_Suc_Posspec = 0;
            Cnt_Suc_left = 0;
            Cnt_Suc_1st = 0;
            Cnt_Suc_Follow = 0;
            Cnt_Suc_Keep = 0;
            Cnt_Suc_pricespec = 0;
            Cnt_Suc_percent = 0;
            Cnt_Suc_searchvalid = 0;
            Cnt_Suc_surpass = 0;
        }
        /// <summary>
        /// Classifies one finished keyword into the counters. Any exception, including a strategy
        /// object of the wrong type for comparePosSpec or compareLocSpec, is logged and ends the
        /// call; a Finish counter already incremented in that call stays incremented.
        /// </summary>
        public void ComputeStatistics(SmbBidRuleKeywordRecord bidRecord)
        {
            try
            {
                PageRecord curPageRecord = bidRecord.CurrentPageRecord;
                PageRecord oriPageRecord = bidRecord.originalPageRecord;
                string ourDomain = bidRecord.OurDomain;
                string zhDomain = BaseAppSetting.GetInstance().ZHDomain;
                // The device decides whether ComparePageRecord looks for our ad in the mobile or
                // PC layout.
                bool mobile = !SchemeUtil.GetInstance().IsPcDevice(bidRecord.SchemeId);

                int poschange = ComparePageRecord(curPageRecord, oriPageRecord, ourDomain, zhDomain, mobile);

                // The lock makes each record's Finish plus Suc or Opt increments atomic with
                // respect to other threads calling this method.
                lock (BidStatLocker)
                {
                    BaseStrategy strategy = bidRecord.BidStragegy;

                    // Each case increments its Finish counter before any comparison, so a record
                    // counts as finished even when neither Suc nor Opt applies.
                    switch (strategy.SpecificType)
                    {
                        case SpecificStrategyType.FollowRivals:
                            this.Cnt_Finish_Follow++;
                            // compareLocSpec follows strategy.Option rather than this case label.
                            // Under Follow it returns 0 when we are up to two slots behind the top
                            // rival, counted as Suc. It returns a positive value when we are ahead
                            // of the rival or no rival appears, counted as Opt.
                            int locspec = compareLocSpec(bidRecord);
                            if (locspec == 0)
                            { //guaranteed
                                this.Cnt_Suc_Follow++;
                            }
                            else if (locspec > 0)
                            {//beader
                                this.Cnt_Opt_Follow++;
                            }
                            break;
                        case SpecificStrategyType.Fwd1stPage:
                            this.Cnt_Finish_1st++;
                            // A value of zero or more means the target was met or beaten.
                            // Otherwise the keyword still counts as optimised if our ad rose
                            // compared with the original page.
                            if (comparePosSpec(bidRecord) >= 0)
                            {
                                this.Cnt_Suc_1st++;
                            }
                            else
                            {
                                if (this.ComparePageRecord(curPageRecord, oriPageRecord, ourDomain, zhDomain, mobile) > 0) this.Cnt_Opt_1st++;//poschange
                            }
                            break;
                        case SpecificStrategyType.FwdLeft:
                            this.Cnt_Finish_left++;
                            if (comparePosSpec(bidRecord) >= 0)
                            {
                                this.Cnt_Suc_left++;
                            }
                            else
                            {
                                if (this.ComparePageRecord(curPageRecord, oriPageRecord, ourDomain, zhDomain, mobile) > 0) this.Cnt_Opt_left++;//poschange
                            }
                            break;
                        case SpecificStrategyType.KeepPosition:
                            this.Cnt_Finish_Keep++;
                            // Counts as optimised only when the bid fell after rounding to cents.
                            // For example, an original bid of 1.50 and a current bid of 1.20
                            // count, while 1.23 and 1.234 both round to 1.23 and do not.
                            if (Math.Round(bidRecord.OriginalBid, 2) > Math.Round(bidRecord.CurrentBid, 2)) this.Cnt_Opt_Keep++;
                            break;
                        case SpecificStrategyType.MultiplyPercent:    //percent
                            this.Cnt_Finish_percent++;
                            // Succeeds whenever the rounded bid changed, up or down.
                            if (Math.Round(bidRecord.OriginalBid, 2) != Math.Round(bidRecord.CurrentBid, 2)) this.Cnt_Suc_percent++;
                            break;
                        case SpecificStrategyType.RankPos:
                            this.Cnt_Finish_Posspec++;
                            if (comparePosSpec(bidRecord) >= 0)
                            {
                                this.Cnt_Suc_Posspec++;
                            }
                            else
                            {
                                if (this.ComparePageRecord(curPageRecord, oriPageRecord, ourDomain, zhDomain, mobile) > 0) this.Cnt_Opt_Posspec++;//poschange
                            }
                            break;
                        case SpecificStrategyType.SearchValid:
                            this.Cnt_Finish_searchvalid++;
                            // Has no Opt branch; for this strategy comparePosSpec returns only 0
                            // or -1.
                            if (comparePosSpec(bidRecord) >= 0) this.Cnt_Suc_searchvalid++;
                            break;
                        case SpecificStrategyType.SpecifyPrice:
                            this.Cnt_Finish_pricespec++;
                            if (Math.Round(bidRecord.OriginalBid, 2) != Math.Round(bidRecord.CurrentBid, 2)) this.Cnt_Suc_pricespec++;
                            break;
                        case SpecificStrategyType.SurpassRivals:
                            this.Cnt_Finish_surpass++;
                            // Only an exact 0 counts. Under the Before option that means we are
                            // strictly ahead of the top rival or no rival is present; under Follow
                            // it means we are up to two slots behind.
                            if (compareLocSpec(bidRecord) == 0) this.Cnt_Suc_surpass++;
                            break;
                        default:
                            // For an unrecognised type only its name is logged, and no counter
                            // changes.
                            CLLog.Error(strategy.SpecificType.ToString());
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                CLLog.Error(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns how many SEM slots our ad rose from the original page to the current one, where
        /// positive means upward. For example, an original SemPos of 5 and a current SemPos of 3
        /// give 2. If the ad appears only on the current page the result is 1, only on the original
        /// -1, and on neither 0. Exceptions are logged and leave 0.
        /// </summary>
        public int ComparePageRecord(PageRecord curPageRecord, PageRecord oriPageRecord, string domain, string zhDomain, bool mobile)
        {
            int poschange = 0;
            try
            {
                RecordItem curRecord = CrawlUtil.Get1stSemDomainRecordItem(domain, zhDomain, curPageRecord, mobile);
                RecordItem oriRecord = CrawlUtil.Get1stSemDomainRecordItem(domain, zhDomain, oriPageRecord, mobile);

                if (curRecord == null || oriRecord == null)
                {
                    if (curRecord == null && oriRecord == null) { poschange = 0; }
                    else
                    {
                        if (curRecord != null) poschange = 1;
                        else poschange = -1;
                    }
                }
                else
                {
                    poschange = oriRecord.SemPos - curRecord.SemPos;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error(exception.Message, exception);
            }

            return poschange;
        }


        /// <summary>
        /// Scores the current page against a PosSpecStrategy target: zero or more means met and
        /// negative means missed. The record's strategy must be a PosSpecStrategy, otherwise
        /// reading Option throws. Options not handled by the switch return 0.
        /// </summary>
        private int comparePosSpec(SmbBidRuleKeywordRecord keywordRecord)
        {
            int result = 0;

            string ourDomain = keywordRecord.OurDomain;
            string zhDomain = BaseAppSetting.GetInstance().ZHDomain;
            PageRecord pageRecord = keywordRecord.CurrentPageRecord;

            PosSpecStrategy posSpecBidStrategy = keywordRecord.BidStragegy as PosSpecStrategy;
            PosSpecStrategy.SpecOption specOption = posSpecBidStrategy.Option;

            bool mobile = CrawlUtil.GetInstance().IsMobile(keywordRecord.SchemeId);
            RecordItem curSemRecord = CrawlUtil.Get1stSemDomainRecordItem(ourDomain, zhDomain, pageRecord, mobile);

            switch (specOption)
            {
                case PosSpecStrategy.SpecOption.PosSpec:
                    if (curSemRecord == null) result = -1;
                    else
                    {
                        // Targets from 1 to 10 are compared directly with SemPos. With a target of
                        // 3, our ad at 2 gives 1 (beaten) and our ad at 5 gives -2 (missed).
                        if (posSpecBidStrategy.Position <= 10)
                        {
                            result = posSpecBidStrategy.Position - curSemRecord.SemPos;
                        }
                        else
                        {
                            // A target beyond 10 names a slot after the left-side ads, so any
                            // left-side placement already beats it.
                            if (curSemRecord.IsLeft) result = 1;//positio 10 +
                            else
                            {
                                int leftcnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                                // The result is 0 exactly when SemPos equals Position - 10 +
                                // leftcnt. For example, target 12 with 4 left ads needs SemPos 6,
                                // and our ad at 5 gives 12 - 10 + 4 - 5 = 1.
                                result = posSpecBidStrategy.Position - 10 + leftcnt - curSemRecord.SemPos;

                            }
                        }
                    }

                    break;
                case PosSpecStrategy.SpecOption.SearchValid:
                    {
                        // This branch checks only the keyword status, not the page. Any other
                        // status, including an empty one, leaves the result at 0.
                        if (mobile)//mobile
                        {
                            if (keywordRecord.KeywordStatus == CAP_SearchInvalid ||
                                keywordRecord.KeywordStatus == CAP_SearchInvalid_Mobile)
                            {
                                result = -1;
                            }
                        }
                        else
                        {//pc
                            if (keywordRecord.KeywordStatus == CAP_SearchInvalid ||
                                keywordRecord.KeywordStatus == CAP_SearchInvalid_PC)
                            {
                                result = -1;
                            }
                        }

                    }
                    break;
                case PosSpecStrategy.SpecOption.LeftFwd:
                    if (curSemRecord == null) result = -1;
                    else
                    {
                        // On mobile any placement counts as left-forward; on PC the ad must be on
                        // the left side.
                        if (!curSemRecord.IsLeft && !mobile) result = -1;
                    }
                    break;
                case PosSpecStrategy.SpecOption.In1stPage:
                    // Any placement of our ad on the crawled page meets the first-page target.
                    if (curSemRecord == null) result = -1;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Scores our ad against rival ads for a LocRivalStrategy, whose Option selects the Follow
        /// or Before rule. A page with null RecordItems, or with no ad of ours, gives -1.
        /// </summary>
        private int compareLocSpec(SmbBidRuleKeywordRecord bidRecord)
        {
            int result = 0;

            string ourDomain = bidRecord.OurDomain;
            string zhDomain = BaseAppSetting.GetInstance().ZHDomain;
            SchemeUtil su = SchemeUtil.GetInstance();
            bool mobile = (su.IsPcDevice(bidRecord.SchemeId)) ? false : true;

            LocRivalStrategy strategy = bidRecord.BidStragegy as LocRivalStrategy;

            if (bidRecord.CurrentPageRecord.RecordItems != null)
            {
                // An empty RivalDomain on the strategy makes getRivals fall back to the global
                // rival list.
                List<RecordItem> rivals = getRivals(bidRecord.CurrentPageRecord, strategy.RivalDomain);
                RecordItem curSemRecord = CrawlUtil.Get1stSemDomainRecordItem(ourDomain, zhDomain, bidRecord.CurrentPageRecord, mobile);

                if (strategy.Option == LocRivalStrategy.LocOption.Follow)
                {
                    if (curSemRecord == null) result = -1;
                    else
                    {
                        if (rivals.Count > 0)
                        {
                            RecordItem topestRival = getTopestItem(rivals);
                            // Follow: being ahead of the highest rival gives 1. Being up to two
                            // slots behind gives 0, for example a rival at 3 and us at 5. Three or
                            // more slots behind gives -1, and no rival on the page gives 1.
                            if (curSemRecord.SemPos < topestRival.SemPos) result = 1;
                            else
                            {
                                int posdiff = curSemRecord.SemPos - topestRival.SemPos;
                                if (posdiff > 2) result = -1;
                                else result = 0;
                            }
                        }
                        else result = 1;
                    }
                }
                else
                {//Before

                    if (curSemRecord == null) result = -1;
                    else
                    {
                        if (rivals.Count > 0)
                        {
                            RecordItem topestRival = getTopestItem(rivals);
                            // Before: the result is 0 only when we are strictly ahead of the top
                            // rival or no rival appears; an equal SemPos gives -1.
                            if (curSemRecord.SemPos < topestRival.SemPos) result = 0;
                            else result = -1;
                        }
                        else result = 0;
                    }
                }
            }
            else
            { //NoneData
                result = -1;
            }

            return result;
        }
        /// <summary>
        /// Collects each SEM item (SemPos &gt; 0) whose URL belongs to a rival domain. That is only
        /// rivalDomain when it is non-empty, otherwise every entry of the configured RivalList. An
        /// item matching several listed domains is added once per domain, which does not change
        /// getTopestItem's pick. Null RecordItems yield an empty list.
        /// </summary>
        private List<RecordItem> getRivals(PageRecord pageRecord, string rivalDomain)
        {
            List<RecordItem> exRecords = new List<RecordItem>();
            List<string> rivals = BaseAppSetting.GetInstance().RivalList;

            List<string> exRivals;
            if (!String.IsNullOrEmpty(rivalDomain))
            {
                exRivals = new List<string>() { rivalDomain };
            }
            else exRivals = rivals;

            int rivalcnt = exRivals.Count;
            for (int j = 0; j < rivalcnt; j++)
            {
                if (pageRecord.RecordItems != null)
                {
                    int itemcnt = pageRecord.RecordItems.Length;
                    for (int i = 0; i < itemcnt; i++)
                    {
                        RecordItem tmpRecordItem = pageRecord.RecordItems[i];
                        if (tmpRecordItem.SemPos > 0 && RankAnalysisTool.BelongDomainYn(exRivals[j], tmpRecordItem.Url))
                        {
                            exRecords.Add(tmpRecordItem);
                        }
                    }
                }
            }

            return exRecords;
        }

        /// <summary>
        /// Returns the rival with the smallest SemPos below 100, and the earliest in the list on
        /// ties. It returns null for an empty list or when every SemPos is 100 or more.
        /// </summary>
        private RecordItem getTopestItem(List<RecordItem> rivals)
        {
            RecordItem topestItem = null;
            int rivalcnt = rivals.Count;
            int tmppos = 100;


            for (int i = 0; i < rivalcnt; i++)
            {
                if (rivals[i].SemPos < tmppos)
                {
                    topestItem = rivals[i];
                    tmppos = topestItem.SemPos;
                }
            }

            return topestItem;
        }

        #region 竞价窗口的统计（FrmBid）：排名类、对手类、价格类
        /// <summary>
        /// 排名类（指定排名、左侧、首页、搜索有效）finished and planned; ascended counts those that
        /// met their target or moved up.
        /// </summary>
        public int Cnt_Done_OptPos { get { return Cnt_Finish_Posspec + Cnt_Finish_left + Cnt_Finish_1st + Cnt_Finish_searchvalid; } }
        public int Cnt_Total_OptPos { get { return Cnt_Total_Posspec + Cnt_Total_left + Cnt_Total_1st + Cnt_Total_SearchValid; } }
        /// <summary>
        /// Sums Suc and Opt over the four ranking types. ComputeStatistics increments at most one
        /// of the two per record, so no keyword is counted twice.
        /// </summary>
        public int Cnt_ascend_OptPos { get { return Cnt_Suc_Posspec + Cnt_Opt_Posspec + Cnt_Suc_left + Cnt_Opt_left + Cnt_Suc_1st + Cnt_Opt_1st + Cnt_Suc_searchvalid + Cnt_Opt_searchvalid; } }

        /// <summary>
        /// 对手类（超越、跟随）
        /// </summary>
        public int Cnt_Done_LocRivlas { get { return Cnt_Finish_surpass + Cnt_Finish_Follow; } }
        public int Cnt_Total_LocRivals { get { return Cnt_Total_Surpass + Cnt_Total_Follow; } }
        public int Cnt_Surpass { get { return Cnt_Suc_surpass + Cnt_Opt_surpass; } }
        /// <summary>
        /// Finished surpass keywords that neither succeeded nor improved; for example, 10 finished
        /// with 7 Suc and 0 Opt leaves 3.
        /// </summary>
        public int Cnt_Surpass_PosUnchange { get { return Cnt_Finish_surpass - Cnt_Surpass; } }
        public int Cnt_Follow { get { return Cnt_Suc_Follow + Cnt_Opt_Follow; } }
        /// <summary>
        /// Finished follow keywords that neither succeeded nor improved, worked out the same way as
        /// for surpass.
        /// </summary>
        public int Cnt_Follow_PosUnchange { get { return Cnt_Finish_Follow - Cnt_Follow; } }

        /// <summary>
        /// 价格类（指定出价、按比例、保持排名）; changed counts those whose bid moved.
        /// </summary>
        public int Cnt_Done_OptPrice { get { return Cnt_Finish_pricespec + Cnt_Finish_percent + Cnt_Finish_Keep; } }
        public int Cnt_Total_OptPrice { get { return Cnt_Total_Pricespec + Cnt_Total_Percent + Cnt_Total_Keep; } }
        /// <summary>
        /// Price and percent keywords count for any rounded bid change, and Keep keywords only for
        /// a decrease.
        /// </summary>
        public int Cnt_OptPrice_changed { get { return Cnt_Suc_pricespec + Cnt_Suc_percent + Cnt_Opt_Keep; } }
        #endregion
    }
}
