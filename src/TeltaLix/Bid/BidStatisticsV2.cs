/*
 * Keeps a simpler tally of bid runs through one shared instance. ComputeStatistics counts each
 * record as finished and, when its BidSuccessYn flag is set, as successful. Updates lock
 * BidStatistics.BidStatLocker, so they serialise with BidStatistics' counters, while GetInstance
 * locks this class's own BidStatLocker.
 */
using System;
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
    public class BidStatisticsV2
    {
        private static BidStatisticsV2 uniqueBidSta = null; //static init
        /// <summary>
        /// Uses the same double-checked creation as BidStatistics, but under this class's own
        /// locker.
        /// </summary>
        public static BidStatisticsV2 GetInstance()
        {
            if (uniqueBidSta == null)
            {
                lock (BidStatLocker)
                {
                    if (uniqueBidSta == null)
                    {
                        uniqueBidSta = new BidStatisticsV2();
                    }
                }
            }
            return uniqueBidSta;
        }
        public static object BidStatLocker = new object();
        public int FinishCnt = 0;
        public int SuccessCnt = 0;
        /// <summary>
        /// Within this class TotalCnt is only written by Reset.
        /// </summary>
        public int TotalCnt = 0;

        public void Reset()
        {
            FinishCnt = 0;
            SuccessCnt = 0;
            TotalCnt = 0;
        }
        public void ComputeStatistics(SmbBidRuleKeywordRecord bidRecord)
        {
            try
            {
                PageRecord curPageRecord = bidRecord.CurrentPageRecord;
                PageRecord oriPageRecord = bidRecord.originalPageRecord;
                lock (BidStatistics.BidStatLocker)
                {
                    this.FinishCnt++;
                    // The record must be a BidKeywordRecord. If the cast fails, FinishCnt has
                    // already been incremented, and the logged exception leaves SuccessCnt
                    // unchanged.
                    if (((BidKeywordRecord)bidRecord).BidSuccessYn) this.SuccessCnt++;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error(exception.Message, exception);
            }
        }
    }
}
