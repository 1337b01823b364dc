/*
 * Holds the outcome of fetching one search-results page for a keyword: the engine and page number,
 * the parsed result items, a snapshot link, a local file path, a progress status and a free-text
 * description. The static strings are fixed message texts for that description, and the remote
 * crawl service writes NoRemoteResultErr into it when polling yields nothing.
 */
namespace GarraVia.Entity
{
    public class PageRecord
    {
        public static readonly string ParseError = "解析网页出错";
        /// <summary>
        /// 网页获取访问次数过多
        /// </summary>
        public static readonly string SealedError = "访问过于频繁";
        /// <summary>
        /// 操作超时
        /// </summary>
        public static readonly string OptTimeOut = "操作超时";
        /// <summary>
        /// 基础连接已经关闭
        /// </summary>
        public static readonly string ConnectionClosed = "基础连接已经关闭";
        /// <summary>
        /// 无法连接到远程服务器
        /// </summary>
        public static readonly string RemoteConError = "无法连接到远程服务器";

        public static readonly string downloadError = "下载网页失败";

        public static readonly string SuccessMsg = "获取成功！";

        public static readonly string NoRemoteResultErr = "未在指定时间内获取到服务器返回的结果！";

        public static readonly string HtmlNullError = "抓取的网页为空";

        /// <summary>
        /// Public field set to 1 on construction; nothing in this class reads or changes it.
        /// </summary>
        public int Code = 1;

        /// <summary>
        /// Processing stages numbered 1 to 5 in order; a new record starts at Crawl through the
        /// statusInfo default.
        /// </summary>
        public enum Status
        {
            Crawl = 1,
            Check = 2,
            Parse = 3,
            SaveToLocal = 4,
            Done = 5
        }

        private Status statusInfo = Status.Crawl;

        public Status StatusInfo
        {
            get { return statusInfo; }
            set { statusInfo = value; }
        }
        /// <summary>
        /// Stays null, not an empty array, when the parsed result held no RankInfo entries, so
        /// readers must check for null before iterating.
        /// </summary>
        private RecordItem[] recordItems = null;

        public RecordItem[] RecordItems
        {
            get { return recordItems; }
            set { recordItems = value; }
        }

        private string keyword = null;

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        private int pageNo = 0;

        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        private SearchEngine se;

        public SearchEngine Se
        {
            get { return se; }
            set { se = value; }
        }

        /// <summary>
        /// When filled by the XML parser, this is the first non-empty snapshot link found among the
        /// page's result items.
        /// </summary>
        private string snapshotUrl = string.Empty;

        public string SnapshotUrl
        {
            get { return snapshotUrl; }
            set { snapshotUrl = value; }
        }

        private string localFilePath = string.Empty;

        public string LocalFilePath
        {
            get { return localFilePath; }
            set { localFilePath = value; }
        }

        private string description = string.Empty;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
