using AGBaseEntity.Entity;
using GarraVia.Entity;

namespace AGBidHelper.Entity
{
    /// <summary>
    /// 自动出价的关键词记录：监控记录之外，加上账户、计划、单元、出价和竞价策略
    /// </summary>
    public class BidKeywordRecord : KeywordRecord
    {
        /// <summary>
        /// These are public fields, not properties, so binding that reads only properties does not
        /// see them.
        /// </summary>
        public string AccountName = null;
        public string Plan = null;
        public string Unit = null;
        public long Src1 = 0;
        public long Src2 = 0;
        public long Src3 = 0;

        /// <summary>
        /// 当前出价、初始出价（PC出价）
        /// </summary>
        public double CurrentBid = 0;
        public double OriginalBid = 0;

        public string LocalHtmlPath = null;

        /// <summary>
        /// Null when no strategy is set.
        /// </summary>
        public BaseStrategy BidStragegy = null;

        public bool BidSuccessYn = false;

        public string KeywordStatus = null;
    }
}
