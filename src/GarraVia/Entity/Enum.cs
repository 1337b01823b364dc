/*
 * Enumerations shared across the program for monitoring mode, agent region and ad side.
 */
namespace GarraVia.Entity
{
    public enum MonitorType
    {
        RankMonitor = 1,
        BrandStealMonitor = 2,
        /// <summary>
        /// One result page, crawled for a bid (BaiduCrawlUtil).
        /// </summary>
        Page = 3
    } 
    public enum Agent
    {
        OTHER = 0,
        BEIJING = 1,
        SHANGHAI = 2,
        GUANGZHOU = 3,
        LOCAL = 4
    }
    /// <summary>
    /// Side puts All at 3 while MonitorSide puts All at 0, so a numeric cast between them changes
    /// meaning.
    /// </summary>
    public enum Side
    {
        Left = 1,
        Right = 2,
        All = 3
    }
    public enum MonitorSide
    {
        All = 0,
        Left = 1,
        Right = 2
    }
}
