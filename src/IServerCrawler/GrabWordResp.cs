namespace IServerCrawler
{
    /// <summary>
    /// The crawled result page of one GrabWordRq; Html stays empty and ErrCode non-zero when the
    /// crawl failed.
    /// </summary>
    public class GrabWordResp
    {
        private string kwd = "";
        private string html = "";
        private int errCode = 0;
        private string errMsg = "";

        public string Kwd
        {
            set { kwd = value; }
            get { return kwd; }
        }
        public string Html
        {
            set { html = value; }
            get { return html; }
        }
        public int ErrCode
        {
            set { errCode = value; }
            get { return errCode; }
        }
        public string ErrMsg
        {
            set { errMsg = value; }
            get { return errMsg; }
        }
    }
}
