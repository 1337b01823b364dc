namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 监控策略类型
    /// </summary>
    public enum StrategyType
    {
        /// <summary>
        /// 无
        /// </summary>
        NoStrategy = 0,
        /// <summary>
        /// 定位排名
        /// </summary>
        PositionSpec = 5,
        /// <summary>
        /// 定位对手
        /// </summary>
        LocateRivals = 6,
        /// <summary>
        /// 通过关键词优化折扣
        /// </summary>
        OptimizePrice=10
    }
    /// <summary>
    /// 策略实现
    /// </summary>
    public enum SpecificStrategyType
    {
        /// <summary>
        /// 无
        /// </summary>
        Non = 0,
        /// <summary>
        /// 展现位置个数
        /// </summary>
        RankPos = 1,
        /// <summary>
        /// 左侧压首
        /// </summary>
        FwdLeft = 2,

        /// <summary>
        /// 压首页首位
        /// </summary>
        Fwd1stPage = 3,

        /// <summary>
        /// 搜索有效量
        /// </summary>
        SearchValid = 4,

        /// <summary>
        /// 超越对手
        /// </summary>
        SurpassRivals = 5,

        /// <summary>
        /// 跟随对手
        /// </summary>
        FollowRivals = 6,

        /// <summary>
        /// 指定出价
        /// </summary>
        SpecifyPrice = 7,

        /// <summary>
        /// 按倍率调整
        /// </summary>
        MultiplyPercent = 8,

        /// <summary>
        /// 保持当前位置
        /// </summary>
        KeepPosition = 9,

        /// <summary>
        /// 特色策略：首页第1名、首页前3名、首页前5名（SmbBidRuleKeywordRecord 按其计算缓出步长）
        /// </summary>
        FirstPage1 = 10,
        FirstPage3 = 11,
        FirstPage5 = 12,

        /// <summary>
        /// 最高排名、最多点击、最接近：另一版本中不抓取排名的策略（TeltaLix.Bid.BidTool 按其跳过抓取与排名记录），本版本无策略报告它们
        /// </summary>
        MaxPosSpec = 13,
        MaxClickSpec = 14,
        MaxCloseSpec = 15,
    }
    /// <summary>
    /// 策略生命周期
    /// </summary>
    public enum TrackingStatus
    {
        /// <summary>
        /// 未开始
        /// </summary>
        NotBegin = 0,
        /// <summary>
        /// 运行中
        /// </summary>
        Runing = 1,
        /// <summary>
        /// 取消
        /// </summary>
        Cancle = 2,
        /// <summary>
        /// 完成
        /// </summary>
        Finished = 3,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause = 4,
        // The names JaldaTix's tracking-code dialog and its account rows use for the same states.
        None = NotBegin, Waiting = NotBegin, ReadyToTracking = Runing,
        TrackingComplete = Finished, TrackingCancle = Cancle, Failed = Cancle
    }
}
