namespace TeltaLix.Bid
{
    /// <summary>
    /// Which preview channel the crawler uses: the relay (baidu cloud) while it answers, otherwise
    /// the SOAP preview service. CntOfWebService counts the SOAP calls made since the relay was
    /// given up; after 50 of them CrawlUtil tries the relay again.
    /// </summary>
    public class CrawlState
    {
        private static readonly CrawlState instance = new CrawlState();

        public static CrawlState GetInstance()
        {
            return instance;
        }

        public bool IsBaiduCloudAccessible = true;

        public int CntOfWebService = 0;
    }
}
