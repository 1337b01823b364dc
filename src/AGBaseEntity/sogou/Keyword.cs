/*
 * Keeps one Sogou bid keyword as shown in a list: its plan, unit and keyword ids and names, a
 * scheme id, PC price and mobile ratio, status and online fields, two quality scores, the assigned
 * strategy, the current rank text and a local page path. The last bid outcome hangs off
 * LatestBidResult as a separate SogouBidResult object. Every property is a plain get/set over its
 * field with no validation, so ids and prices can hold any value callers put in.
 */
using AGBaseEntity.Entity;

namespace AGBaseEntity.sogou
{
    /// <summary>
    /// 搜狗竞价的关键词
    /// </summary>
    public class Keyword
    {
        /// <summary>
        /// Numeric fields start at 0 and reference fields at null, so a keyword without a strategy
        /// or a bid result reports null for those properties.
        /// </summary>
        private long planId;
        private long unitId;
        private long keywordId;
        private string planName;
        private string unitName;
        private string keywordName;
        private int scheamId;
        /// <summary>
        /// Price and PriceRatio are stored independently; this class never multiplies them, so any
        /// mobile price has to be worked out by the caller.
        /// </summary>
        private double price;
        private double priceRatio;
        private string status;
        private string showOnlineStatus;
        private string showOfflineReason;
        private int quality;
        private int mobileQuality;
        /// <summary>
        /// Strategy and BidStrategy both return this one field, so assigning Strategy changes what
        /// BidStrategy reads.
        /// </summary>
        private BaseStrategy strategy;
        private string curRankInfo;
        private string htmlPath;
        private SogouBidResult latestBidResult;

        /// <summary>
        /// 计划ID
        /// </summary>
        public long PlanId
        {
            get { return planId; }
            set { planId = value; }
        }

        /// <summary>
        /// 单元ID
        /// </summary>
        public long UnitId
        {
            get { return unitId; }
            set { unitId = value; }
        }

        /// <summary>
        /// 关键词ID
        /// </summary>
        public long KeywordId
        {
            get { return keywordId; }
            set { keywordId = value; }
        }

        /// <summary>
        /// 计划
        /// </summary>
        public string PlanName
        {
            get { return planName; }
            set { planName = value; }
        }

        /// <summary>
        /// 单元
        /// </summary>
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        public string KeywordName
        {
            get { return keywordName; }
            set { keywordName = value; }
        }

        /// <summary>
        /// 方案ID
        /// </summary>
        public int ScheamId
        {
            get { return scheamId; }
            set { scheamId = value; }
        }

        /// <summary>
        /// 出价
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 移动出价比例
        /// </summary>
        public double PriceRatio
        {
            get { return priceRatio; }
            set { priceRatio = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 上线状态
        /// </summary>
        public string ShowOnlineStatus
        {
            get { return showOnlineStatus; }
            set { showOnlineStatus = value; }
        }

        /// <summary>
        /// 未上线原因
        /// </summary>
        public string ShowOfflineReason
        {
            get { return showOfflineReason; }
            set { showOfflineReason = value; }
        }

        /// <summary>
        /// PC质量度
        /// </summary>
        public int Quality
        {
            get { return quality; }
            set { quality = value; }
        }

        /// <summary>
        /// 移动质量度
        /// </summary>
        public int MobileQuality
        {
            get { return mobileQuality; }
            set { mobileQuality = value; }
        }

        /// <summary>
        /// 竞价策略
        /// </summary>
        public BaseStrategy Strategy
        {
            get { return strategy; }
            set { strategy = value; }
        }

        /// <summary>
        /// 当前排名
        /// </summary>
        public string CurRankInfo
        {
            get { return curRankInfo; }
            set { curRankInfo = value; }
        }

        /// <summary>
        /// 排名页面本地路径
        /// </summary>
        public string HtmlPath
        {
            get { return htmlPath; }
            set { htmlPath = value; }
        }

        /// <summary>
        /// 最近一次出价的结果
        /// </summary>
        public SogouBidResult LatestBidResult
        {
            // Holds a reference to the result object, so later changes to that SogouBidResult are
            // seen through this keyword as well.
            get { return latestBidResult; }
            set { latestBidResult = value; }
        }

        /// <summary>
        /// 竞价策略（同Strategy）
        /// </summary>
        public object BidStrategy
        {
            // Read-only view of the same strategy typed as object; it has no setter, so only
            // Strategy can change it, and it returns null whenever Strategy is null.
            get { return strategy; }
        }
    }
}

