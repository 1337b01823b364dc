namespace GarraVia.Entity
{
    public enum SearchEngine
    {
        /// <summary>
        /// The numbers are fixed explicitly. Keep them stable if the values are stored or exchanged
        /// as integers.
        /// </summary>
        BAIDU = 0, GOOGLE = 1, SOGOU = 2, BAIDUMOBILE = 3, SOGOUMOBILE = 4
    }

    public enum BidStrategyType
    {
        /// <summary>
        /// These values are explicit integers, so reordering the members keeps each value the same.
        /// </summary>
        NoStrategy = 0,//不作操作
        SurpassCompetitor = 1,//超越竞争对手
        RankSpecified = 2,//排名维持
        CPCOptimization = 3,//CPC优化
        DisplayAdwords = 4//广告展现放置
    }

    /// <summary>
    /// 监测状态
    /// </summary>
    public enum MonitorStatus
    {
        /// <summary>
        /// 准备状态
        /// </summary>
        READY = 0,
        /// <summary>
        /// 运行中
        /// </summary>
        RUNNING = 1,
        /// <summary>
        /// 运行成功
        /// </summary>
        DONE = 2,
        /// <summary>
        /// 失败
        /// </summary>
        FAIL = 3
    }
}
