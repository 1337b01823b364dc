namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// A keyword to crawl: what is searched, on which result pages, and through which proxy (none
    /// when MyProxy is null).
    /// </summary>
    public class Keyword
    {
        private string kwName = string.Empty;
        private SE_TYPE seType = SE_TYPE.BAIDU;
        private ProxySetting myProxy = null;

        public string KwName
        {
            get { return kwName; }
            set { kwName = value; }
        }

        public SE_TYPE SeType
        {
            get { return seType; }
            set { seType = value; }
        }

        public ProxySetting MyProxy
        {
            get { return myProxy; }
            set { myProxy = value; }
        }
    }
}
