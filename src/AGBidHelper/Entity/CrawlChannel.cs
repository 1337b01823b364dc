namespace AGBidHelper.Entity
{
    /// <summary>
    /// 爬取数据渠道
    /// </summary>
    public enum CrawlChannel
    {
        /// <summary>
        /// 百度账户服务
        /// </summary>
        BaiduCloud = 0,
        /// <summary>
        /// 自有账户服务
        /// </summary>
        AgWebservice = 1
    }
}
