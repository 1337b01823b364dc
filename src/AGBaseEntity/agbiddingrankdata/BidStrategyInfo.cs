/*
 * Describes a bidding strategy for one target: three ids, a scheme id, bid bounds, a strategy
 * type, a bid history id and free strategy text. Each property except MinBid is paired with a bool
 * flag that its setter raises after storing the value. Each flag can also be set or cleared
 * through its own property. The flags let a consumer tell an assigned default, such as SchemeId =
 * 0, from a value never set.
 */
namespace AGBaseEntity.agbiddingrankdata {
    public class BidStrategyInfo {
        private long src1;
        private long src2;
        private long src3;
        private int schemeId;
        private double minBid;
        private double maxBid;
        private int strategyType;
        private string bidHistoryId;
        private string strategyInfo;

        /// <summary>
        /// Each setter stores the value first and then raises the flag. For example, Src1 = 0 keeps
        /// src1 at 0 but makes IsSrc1Specified true.
        /// </summary>
        public long Src1 {
            get { return src1; }
            set { src1 = value; isSrc1Specified = true; }
        }
        public long Src2 {
            get { return src2; }
            set { src2 = value; isSrc2Specified = true; }
        }
        public long Src3 {
            get { return src3; }
            set { src3 = value; isSrc3Specified = true; }
        }
        public int SchemeId {
            get { return schemeId; }
            set { schemeId = value; isSchemeIdSpecified = true; }
        }
        public double MinBid {
            get { return minBid; }
            set { minBid = value; }
        }
        /// <summary>
        /// Setting MaxBid raises IsMaxBidSpecified; no comparison with MinBid is made.
        /// </summary>
        public double MaxBid {
            get { return maxBid; }
            set { maxBid = value; isMaxBidSpecified = true; }
        }
        public int StrategyType {
            get { return strategyType; }
            set { strategyType = value; isStrategyTypeSpecified = true; }
        }
        public string BidHistoryId {
            get { return bidHistoryId; }
            set { bidHistoryId = value; isBidHistoryIdSpecified = true; }
        }
        public string StrategyInfo {
            get { return strategyInfo; }
            set { strategyInfo = value; isStrategyInfoSpecified = true; }
        }
        public bool IsBidHistoryIdSpecified {
            get { return isBidHistoryIdSpecified; }
            set { isBidHistoryIdSpecified = value; }
        }
        public bool IsMaxBidSpecified {
            get { return isMaxBidSpecified; }
            set { isMaxBidSpecified = value; }
        }
        public bool IsSchemeIdSpecified {
            get { return isSchemeIdSpecified; }
            set { isSchemeIdSpecified = value; }
        }
        public bool IsStrategyInfoSpecified {
            get { return isStrategyInfoSpecified; }
            set { isStrategyInfoSpecified = value; }
        }
        public bool IsStrategyTypeSpecified {
            get { return isStrategyTypeSpecified; }
            set { isStrategyTypeSpecified = value; }
        }
        public bool IsSrc1Specified {
            get { return isSrc1Specified; }
            set { isSrc1Specified = value; }
        }
        public bool IsSrc2Specified {
            get { return isSrc2Specified; }
            set { isSrc2Specified = value; }
        }
        public bool IsSrc3Specified {
            get { return isSrc3Specified; }
            set { isSrc3Specified = value; }
        }

        /// <summary>
        /// The flags are declared after the properties that use them. In C# a field can be used
        /// anywhere in its class, and each of these starts false.
        /// </summary>
        private bool isBidHistoryIdSpecified = false;
        private bool isMaxBidSpecified = false;
        private bool isSchemeIdSpecified = false;
        private bool isStrategyInfoSpecified = false;
        private bool isStrategyTypeSpecified = false;
        private bool isSrc1Specified = false;
        private bool isSrc2Specified = false;
        private bool isSrc3Specified = false;
    }
}
