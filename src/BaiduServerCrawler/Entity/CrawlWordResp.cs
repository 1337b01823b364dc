namespace BaiduServerCrawler.Entity
{
    /// <summary>
    /// The result page of a preview. ErrorCode 0 is success; -5 means the session is not (or no
    /// longer) logged in, -4 that previews come too often, -1 that the back office could not be
    /// reached.
    /// </summary>
    public class CrawlWordResp
    {
        private string html = null;
        private int errorCode = 0;
        private string errorMessage = null;

        public string Html
        {
            get { return html; }
            set { html = value; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
    }
}
