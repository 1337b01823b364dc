/*
 * Carries the before-and-after of a single local bid: the price and rank text on each side,
 * whether it succeeded, a message, the mobile ratio and the path of the saved result page. Each
 * property is a plain get/set wrapper, so the object enforces nothing and every field holds
 * exactly what the caller last set.
 */
namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 本地出价历史（一次出价的结果），按bidHistoryId与关键词关联
    /// </summary>
    public class BidHistoryInfo
    {
        private bool bidresult;
        private double lastBid;
        private double currentBid;
        /// <summary>
        /// Ranks are kept as text, not numbers, so they are neither parsed nor ordered here.
        /// </summary>
        private string lastRankInfo;
        private string currentRankInfo;
        /// <summary>
        /// The ID is a string, so linking it to a keyword's bidHistoryId is a text comparison.
        /// </summary>
        private string bidHistoryId;
        private string msg;
        /// <summary>
        /// Ratio starts at 0, so a record whose ratio was never set reads as a PC bid.
        /// </summary>
        private double ratio;
        private string htmlPath;

        /// <summary>
        /// 出价是否成功
        /// </summary>
        public bool Bidresult
        {
            get { return bidresult; }
            set { bidresult = value; }
        }

        /// <summary>
        /// 出价前价格
        /// </summary>
        public double LastBid
        {
            get { return lastBid; }
            set { lastBid = value; }
        }

        /// <summary>
        /// 出价后价格
        /// </summary>
        public double CurrentBid
        {
            get { return currentBid; }
            set { currentBid = value; }
        }

        /// <summary>
        /// 出价前排名
        /// </summary>
        public string LastRankInfo
        {
            get { return lastRankInfo; }
            set { lastRankInfo = value; }
        }

        /// <summary>
        /// 出价后排名
        /// </summary>
        public string CurrentRankInfo
        {
            get { return currentRankInfo; }
            set { currentRankInfo = value; }
        }

        /// <summary>
        /// 出价历史ID
        /// </summary>
        public string BidHistoryId
        {
            get { return bidHistoryId; }
            set { bidHistoryId = value; }
        }

        /// <summary>
        /// 出价消息
        /// </summary>
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        /// <summary>
        /// 移动出价比例，PC出价为0
        /// </summary>
        public double Ratio
        {
            get { return ratio; }
            set { ratio = value; }
        }

        /// <summary>
        /// 结果页面本地路径
        /// </summary>
        public string HtmlPath
        {
            get { return htmlPath; }
            set { htmlPath = value; }
        }
    }
}

