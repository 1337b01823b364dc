/*
 * Holds one keyword row of the bid list, joining account, plan and unit details, the current PC
 * bid, quality data, a bid strategy, the figures and rank text from the last bid run and report
 * statistics. Most members are plain fields behind properties; the rest are read-only views
 * computed on each read, such as IsPause, MobilePrice, the formatted last bids, BidStrategyInfo
 * and BidStatus. BidStatus depends on three fields together (strategy, last history id and success
 * flag), so those must be set consistently after a bid for the list to show the right state. Clone
 * gives a separate row object that still points at the same strategy.
 */
using System;
using AGBaseEntity.Entity;

namespace AGBidHelper.Entity
{
    /// <summary>
    /// 竞价列表中的一个关键词：所属账户、计划、单元，出价、策略、报告数据和上次竞价的结果。
    /// Prices are PC prices; the mobile ones are the PC price times UnitPriceRatio.
    /// </summary>
    public class AGEnterpriseKeywordInfo
    {
        /// <summary>
        /// BidStatus returns these two texts, so code comparing against the status column should
        /// use the constants rather than repeating the strings.
        /// </summary>
        public const string BidStatus_Waiting = "待竞价";
        public const string BidStatus_Success = "已达目标";

        private string accName = "";
        private bool isAccountPaused = false;
        private long planId = 0;
        private long unitId = 0;
        private long keywordId = 0;
        private string planName = "";
        private string unitName = "";
        private string keywordName = "";
        private string planPause = "";
        private string unitPause = "";
        private string planStatus = "";
        private string matchType = "";
        private int pause = 0;
        private string status = "";
        private int quality = 0;
        private int mobileQuality = 0;
        private string pcReason = "";
        private string mobileReason = "";
        private double price = 0;
        /// <summary>
        /// PriceRatio starts at 1 but UnitPriceRatio at 0, so until UnitPriceRatio is set
        /// MobilePrice works out to 0 whatever the PC price.
        /// </summary>
        private double priceRatio = 1;
        private double unitPriceRatio = 0;
        private int scheamId = 0;
        private BaseStrategy bidStrategy = null;
        private double currentBid = 0;
        private double lastBid = 0;
        private double lastBid_Mobile = 0;
        private string currentRankInfo = null;
        private string lastRankInfo = null;
        private string localHtmlPath = null;
        private bool bidSuccessYn = false;
        private string lastBidHistoryId = null;
        private string msg = null;
        private string agentName = null;
        private int allBidCnt = 0;
        private bool isBidRetried = false;
        /// <summary>
        /// MinValue marks that no run time has been recorded yet; readers can test against it.
        /// </summary>
        private DateTime excuteTime = DateTime.MinValue;
        private long clicks = 0;
        private long views = 0;
        private double cost = 0;
        private double ctr = 0;
        private double cpc = 0;
        private double averageRank = 0;
        private bool check = false;

        public string AccName { get { return accName; } set { accName = value; } }
        public bool IsAccountPaused { get { return isAccountPaused; } set { isAccountPaused = value; } }
        public long PlanId { get { return planId; } set { planId = value; } }
        public long UnitId { get { return unitId; } set { unitId = value; } }
        public long KeywordId { get { return keywordId; } set { keywordId = value; } }
        public string PlanName { get { return planName; } set { planName = value; } }
        public string UnitName { get { return unitName; } set { unitName = value; } }
        public string KeywordName { get { return keywordName; } set { keywordName = value; } }
        public string PlanPause { get { return planPause; } set { planPause = value; } }
        public string UnitPause { get { return unitPause; } set { unitPause = value; } }
        public string PlanStatus { get { return planStatus; } set { planStatus = value; } }
        public string MatchType { get { return matchType; } set { matchType = value; } }
        /// <summary>
        /// 0 启用，1 暂停
        /// </summary>
        public int Pause { get { return pause; } set { pause = value; } }
        /// <summary>
        /// Only 0 maps to enabled; 1 and any other value show as paused.
        /// </summary>
        public string IsPause { get { return pause == 0 ? "启用" : "暂停"; } }
        public string Status { get { return status; } set { status = value; } }
        public int Quality { get { return quality; } set { quality = value; } }
        public int MobileQuality { get { return mobileQuality; } set { mobileQuality = value; } }
        public string PCReason { get { return pcReason; } set { pcReason = value; } }
        public string MobileReason { get { return mobileReason; } set { mobileReason = value; } }

        /// <summary>
        /// 关键词出价（PC）
        /// </summary>
        public double Price { get { return price; } set { price = value; } }
        /// <summary>
        /// Alias of Price exposed under a separate read-only name; it has no field of its own.
        /// </summary>
        public double CurrentBidDouble { get { return price; } }
        /// <summary>
        /// Rounded to two decimals with midpoints away from zero, e.g. price 3 and ratio 0.333 give
        /// 0.999, shown as 1. Worked out on every read, so changing Price or UnitPriceRatio changes
        /// it at once.
        /// </summary>
        public double MobilePrice { get { return Math.Round(price * unitPriceRatio, 2, MidpointRounding.AwayFromZero); } }
        public double CurrentBid_Mobile { get { return MobilePrice; } }
        /// <summary>
        /// 计划、单元的移动出价比例
        /// </summary>
        public double PriceRatio { get { return priceRatio; } set { priceRatio = value; } }
        public double UnitPriceRatio { get { return unitPriceRatio; } set { unitPriceRatio = value; } }

        public int ScheamId { get { return scheamId; } set { scheamId = value; } }
        public BaseStrategy BidStrategy { get { return bidStrategy; } set { bidStrategy = value; } }
        /// <summary>
        /// Falls back to an empty string when no strategy is set, so a row without a strategy does
        /// not throw here.
        /// </summary>
        public string BidStrategyInfo { get { return bidStrategy == null ? string.Empty : bidStrategy.StrategyInfo; } }

        /// <summary>
        /// 上次竞价后的出价和竞价前的出价
        /// </summary>
        public double CurrentBid { get { return currentBid; } set { currentBid = value; } }
        public double LastBid { get { return lastBid; } set { lastBid = value; } }
        /// <summary>
        /// A 0 bid is treated as no previous bid and shown blank; otherwise two decimals with the
        /// current culture's separator, e.g. 1.5 becomes "1.50".
        /// </summary>
        public string LastBidStr { get { return lastBid == 0 ? string.Empty : lastBid.ToString("0.00"); } }
        /// <summary>
        /// 竞价前的移动出价，set by whoever reads the bid history with its ratio.
        /// </summary>
        public double LastBid_Mobile { get { return lastBid_Mobile; } set { lastBid_Mobile = value; } }
        /// <summary>
        /// Same rule as LastBidStr for the stored mobile bid, which is not derived from LastBid and
        /// UnitPriceRatio.
        /// </summary>
        public string LastBid_MobileStr { get { return lastBid_Mobile == 0 ? string.Empty : lastBid_Mobile.ToString("0.00"); } }
        public string CurrentRankInfo { get { return currentRankInfo; } set { currentRankInfo = value; } }
        public string LastRankInfo { get { return lastRankInfo; } set { lastRankInfo = value; } }
        public string LocalHtmlPath { get { return localHtmlPath; } set { localHtmlPath = value; } }
        public bool BidSuccessYn { get { return bidSuccessYn; } set { bidSuccessYn = value; } }
        public string LastBidHistoryId { get { return lastBidHistoryId; } set { lastBidHistoryId = value; } }
        public string Msg { get { return msg; } set { msg = value; } }
        public string AgentName { get { return agentName; } set { agentName = value; } }
        public int AllBidCnt { get { return allBidCnt; } set { allBidCnt = value; } }
        public bool IsBidRetried { get { return isBidRetried; } set { isBidRetried = value; } }
        public DateTime ExcuteTime { get { return excuteTime; } set { excuteTime = value; } }

        /// <summary>
        /// 竞价状态：无策略为空；有策略未竞价为“待竞价”；竞价后为“已达目标”或竞价的提示信息
        /// </summary>
        public string BidStatus
        {
            get
            {
                // Order matters: the strategy check comes first, so a row with a history id but no
                // strategy still shows blank.
                if (bidStrategy == null) return string.Empty;
                if (string.IsNullOrEmpty(lastBidHistoryId)) return BidStatus_Waiting;
                // With a history id present, success yields the fixed text and failure returns msg
                // as is, which may be null, e.g. strategy set, id "12", success false, msg null
                // gives null.
                return bidSuccessYn ? BidStatus_Success : msg;
            }
        }

        /// <summary>
        /// 报告数据
        /// </summary>
        public long Clicks { get { return clicks; } set { clicks = value; } }
        public long Views { get { return views; } set { views = value; } }
        public double Cost { get { return cost; } set { cost = value; } }
        public double CTR { get { return ctr; } set { ctr = value; } }
        public double CPC { get { return cpc; } set { cpc = value; } }
        public double AverageRank { get { return averageRank; } set { averageRank = value; } }

        /// <summary>
        /// 列表中是否勾选
        /// </summary>
        public bool Check { get { return check; } set { check = value; } }

        /// <summary>
        /// A shallow copy: the copy shares the strategy object.
        /// </summary>
        public AGEnterpriseKeywordInfo Clone()
        {
            // Value fields and string references are copied; changing Price or Check on the copy
            // leaves the original untouched.
            return (AGEnterpriseKeywordInfo)MemberwiseClone();
        }
    }
}
