/*
 * Records what happened on one bid for a Sogou keyword: how many bids were made, whether a bid was
 * placed, whether it succeeded and whether the strategy is to be dropped, the price and rank
 * before and after, a local page path, a message and a history id. It is what
 * Keyword.LatestBidResult points at. The class only stores values; nothing here keeps the flags or
 * the before and after figures consistent with each other.
 */
namespace AGBaseEntity.sogou
{
    /// <summary>
    /// 搜狗关键词最近一次出价的结果
    /// </summary>
    public class SogouBidResult
    {
        /// <summary>
        /// A fresh instance has a count of 0, all three flags false, both prices 0 and every string
        /// null.
        /// </summary>
        private int allBidCnt;
        private bool bidded;
        private bool isRemoveStrategy;
        private bool success;
        private double pricebeforebid;
        private double priceafterbid;
        /// <summary>
        /// Ranks are kept as text rather than numbers, so nothing here compares the before and
        /// after ranks numerically.
        /// </summary>
        private string rankbeforebid;
        private string rankafterbid;
        private string htmlpath;
        private string msg;
        /// <summary>
        /// Stored as a string, unlike the numeric ids in Keyword.
        /// </summary>
        private string lastBidHistoryId;

        /// <summary>
        /// 出价次数
        /// </summary>
        public int AllBidCnt
        {
            get { return allBidCnt; }
            set { allBidCnt = value; }
        }

        /// <summary>
        /// 是否已出价
        /// </summary>
        public bool Bidded
        {
            get { return bidded; }
            set { bidded = value; }
        }

        /// <summary>
        /// 出价后是否移除策略
        /// </summary>
        public bool IsRemoveStrategy
        {
            get { return isRemoveStrategy; }
            set { isRemoveStrategy = value; }
        }

        /// <summary>
        /// 出价是否成功
        /// </summary>
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        /// <summary>
        /// 出价前价格
        /// </summary>
        public double Pricebeforebid
        {
            get { return pricebeforebid; }
            set { pricebeforebid = value; }
        }

        /// <summary>
        /// 出价后价格
        /// </summary>
        public double Priceafterbid
        {
            get { return priceafterbid; }
            set { priceafterbid = value; }
        }

        /// <summary>
        /// 出价前排名
        /// </summary>
        public string Rankbeforebid
        {
            get { return rankbeforebid; }
            set { rankbeforebid = value; }
        }

        /// <summary>
        /// 出价后排名
        /// </summary>
        public string Rankafterbid
        {
            get { return rankafterbid; }
            set { rankafterbid = value; }
        }

        /// <summary>
        /// 结果页面本地路径
        /// </summary>
        public string Htmlpath
        {
            get { return htmlpath; }
            set { htmlpath = value; }
        }

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        /// <summary>
        /// 出价记录ID
        /// </summary>
        public string LastBidHistoryId
        {
            get { return lastBidHistoryId; }
            set { lastBidHistoryId = value; }
        }
    }
}

