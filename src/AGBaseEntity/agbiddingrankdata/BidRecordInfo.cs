/*
 * Holds the record of one bid run: ids, a scheme id, an execution time, bid bounds and strategy,
 * the bid and rank before and after, a success flag, a region, a message, a ratio, a device code
 * and three text fields. Each property is a plain get/set over its field with no validation and,
 * unlike the value/flag entity classes, no flag recording whether it was assigned. A new instance
 * therefore reads 0, false, null or DateTime.MinValue for anything not yet set.
 */
using System;

namespace AGBaseEntity.agbiddingrankdata {
    public class BidRecordInfo {

        /// <summary>
        /// bidHistoryId is a string, unlike the long ids, so it is null until assigned.
        /// </summary>
        private string bidHistoryId;
        private int schemeId;
        private long src1;
        private long src2;
        private long src3;
        /// <summary>
        /// executeTime has no initializer, so it reads as default(DateTime), which is
        /// DateTime.MinValue, until assigned.
        /// </summary>
        private DateTime executeTime;
        /// <summary>
        /// minBid and maxBid are stored independently; nothing here keeps minBid at or below
        /// maxBid.
        /// </summary>
        private double minBid;
        private double maxBid;
        private int strategyType;
        private string strategyInfo;
        private double originalBid;
        private double afterwardBid;
        private string resultHtmlFilePath;
        /// <summary>
        /// Ranks are kept as strings, so comparing OriginalRank with AfterwardRank numerically
        /// requires parsing them first.
        /// </summary>
        private string originalRank;
        private string afterwardRank;
        /// <summary>
        /// bidSuccessYn defaults to false, so a record whose outcome was never filled in reads as
        /// unsuccessful.
        /// </summary>
        private bool bidSuccessYn;
        private string region;
        private string msg;
        private double ratio;
        /// <summary>
        /// device and des1 to des3 are initialized to 0 and null explicitly, the same values C#
        /// gives these fields by default.
        /// </summary>
        private int device = 0;
        private string des1 = null;
        private string des2 = null;
        private string des3 = null;
        public string BidHistoryId
        {
            get
            {
                return bidHistoryId;
            }
            set
            {
                this.bidHistoryId = value;
            }
        }
        public int SchemeId
        {
            get
            {
                return schemeId;
            }
            set
            {
                this.schemeId = value;
            }
        }
        public long Src1
        {
            get
            {
                return src1;
            }
            set
            {
                this.src1 = value;
            }
        }
        public long Src2
        {
            get
            {
                return src2;
            }
            set
            {
                this.src2 = value;
            }
        }
        public long Src3
        {
            get
            {
                return src3;
            }
            set
            {
                this.src3 = value;
            }
        }
        public DateTime ExecuteTime
        {
            get
            {
                return executeTime;
            }
            set
            {
                this.executeTime = value;
            }
        }
        public double MinBid
        {
            get
            {
                return minBid;
            }
            set
            {
                this.minBid = value;
            }
        }
        public double MaxBid
        {
            get
            {
                return maxBid;
            }
            set
            {
                this.maxBid = value;
            }
        }
        public int StrategyType
        {
            get
            {
                return strategyType;
            }
            set
            {
                this.strategyType = value;
            }
        }
        public string StrategyInfo
        {
            get
            {
                return strategyInfo;
            }
            set
            {
                this.strategyInfo = value;
            }
        }
        /// <summary>
        /// OriginalBid and AfterwardBid are separate values. For example, 1.5 and 2.0 describe a
        /// change of 0.5, but no difference is computed or stored here.
        /// </summary>
        public double OriginalBid
        {
            get
            {
                return originalBid;
            }
            set
            {
                this.originalBid = value;
            }
        }
        public double AfterwardBid
        {
            get
            {
                return afterwardBid;
            }
            set
            {
                this.afterwardBid = value;
            }
        }
        public string ResultHtmlFilePath
        {
            get
            {
                return resultHtmlFilePath;
            }
            set
            {
                this.resultHtmlFilePath = value;
            }
        }
        public string OriginalRank
        {
            get
            {
                return originalRank;
            }
            set
            {
                this.originalRank = value;
            }
        }
        public string AfterwardRank
        {
            get
            {
                return afterwardRank;
            }
            set
            {
                this.afterwardRank = value;
            }
        }
        public bool BidSuccessYn
        {
            get
            {
                return bidSuccessYn;
            }
            set
            {
                this.bidSuccessYn = value;
            }
        }
        public string Region
        {
            get
            {
                return region;
            }
            set
            {
                this.region = value;
            }
        }
        public string Msg
        {
            get
            {
                return msg;
            }
            set
            {
                this.msg = value;
            }
        }
        /// <summary>
        /// Ratio is stored as given; nothing here derives it from the bids.
        /// </summary>
        public double Ratio
        {
            get
            {
                return ratio;
            }
            set
            {
                this.ratio = value;
            }
        }
        public int Device
        {
            get
            {
                return device;
            }
            set
            {
                this.device = value;
            }
        }
        public string Des1
        {
            get
            {
                return des1;
            }
            set
            {
                this.des1 = value;
            }
        }
        public string Des2
        {
            get
            {
                return des2;
            }
            set
            {
                this.des2 = value;
            }
        }
        public string Des3
        {
            get
            {
                return des3;
            }
            set
            {
                this.des3 = value;
            }
        }
    }
}
