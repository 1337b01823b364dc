namespace GarraVia.Entity
{
    /// <summary>
    /// One page of one keyword to be crawled by the remote crawl service, as the executors build
    /// it from a KeywordRecord.
    /// </summary>
    public class LocalKeywordRequest
    {
        private string keyword = string.Empty;
        private int pageNo = 1;
        private SearchEngine seType = SearchEngine.BAIDU;
        private Agent agent = Agent.OTHER;
        private bool saveLocalYn = false;
        private RemoteRegion region = null;

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        public SearchEngine SeType
        {
            get { return seType; }
            set { seType = value; }
        }

        public Agent Agent
        {
            get { return agent; }
            set { agent = value; }
        }

        public bool SaveLocalYn
        {
            get { return saveLocalYn; }
            set { saveLocalYn = value; }
        }

        public RemoteRegion Region
        {
            get { return region; }
            set { region = value; }
        }
    }
}
