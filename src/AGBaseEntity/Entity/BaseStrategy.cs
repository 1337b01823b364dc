namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 竞价策略基类。The strategy is stored as the XML that GetXml writes, beside its maxBid and
    /// bidStepLength columns; the element names below are shared by the writers and the reader.
    /// </summary>
    public abstract class BaseStrategy
    {
        public static readonly string SpecStrategyRoot = "posspecstrategy";
        public static readonly string OptimizePriceRoot = "optimizeprice";
        public static readonly string nodeCaption_root = "sogoustrategy";
        public static readonly string ElemRegionName = "regioncode";
        public static readonly string ElemDeviceName = "device";

        /// <summary>
        /// 策略类型
        /// </summary>
        public StrategyType Type = StrategyType.NoStrategy;

        /// <summary>
        /// 最低、最高出价
        /// </summary>
        public double MinBid = 0;
        public double MaxBid = 0;

        /// <summary>
        /// 出价步长
        /// </summary>
        public double BidStepSize = 0;

        /// <summary>
        /// 设备：0 PC，其他 移动
        /// </summary>
        public int Device = 0;

        /// <summary>
        /// 地域代码
        /// </summary>
        public int RegionCode = 0;

        /// <summary>
        /// 关键词当前出价与移动出价比例，用于显示移动出价
        /// </summary>
        public double LocalPrice = 0;
        public double LocalPriceRatio = 1;

        /// <summary>
        /// 关键词原价
        /// </summary>
        public double KeywordPrice = 0;

        /// <summary>
        /// 我方域名（竞价前由关键词记录填入）
        /// </summary>
        public string OurDomain = null;

        /// <summary>
        /// 存入数据库的策略类型代码
        /// </summary>
        public int Code
        {
            get { return (int)Type; }
        }

        public abstract SpecificStrategyType SpecificType { get; }

        public abstract string SubBidStrategyName { get; }

        public abstract string GetXml { get; }

        public abstract string StrategyInfo { get; }
    }
}
