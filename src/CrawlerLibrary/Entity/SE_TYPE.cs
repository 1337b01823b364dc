namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// The result pages a crawler reads. 1 to 3 are the engine ids the crawl services use
    /// (1 Baidu, 2 Google, 3 Sogou).
    /// </summary>
    public enum SE_TYPE
    {
        BAIDU = 1,
        GOOGLE = 2,
        SOUGOU = 3,
        BAIDU_MOBILE = 4,
        SOUGOU_MOBILE = 5
    }
}
