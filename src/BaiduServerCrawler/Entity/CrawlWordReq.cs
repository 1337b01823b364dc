namespace BaiduServerCrawler.Entity
{
    /// <summary>
    /// A keyword to preview in the back office, in one of its area codes (0 all areas), on the
    /// PC or the mobile result page.
    /// </summary>
    public class CrawlWordReq
    {
        private string keyword;
        private int area;
        private bool isMobile;

        public CrawlWordReq(string keyword, int area, bool isMobile)
        {
            this.keyword = keyword;
            this.area = area;
            this.isMobile = isMobile;
        }

        public string Keyword
        {
            get { return keyword; }
        }

        public int Area
        {
            get { return area; }
        }

        public bool IsMobile
        {
            get { return isMobile; }
        }
    }
}
