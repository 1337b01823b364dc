/*
 * Immutable snapshot of bid progress. The constructor stores the number of items already bid, the
 * total and a message, and the three read-only properties return them unchanged, with no range or
 * null checks.
 */
namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 出价进度信息
    /// </summary>
    public class BidProgressInfo
    {
        private int bidOverCount = 0;
        private int total = 0;
        private string message = null;





        public BidProgressInfo(int bidOverCount, int total, string message)
        {
            this.bidOverCount = bidOverCount;
            this.total = total;
            this.message = message;
        }

        /// <summary>
        /// 已出价数目
        /// </summary>
        public int BidOverCount
        {
            get { return bidOverCount; }
        }
        /// <summary>
        /// 总数目
        /// </summary>
        public int Total
        {
            get { return total; }
        }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Message
        {
            get { return message; }
        }
    }
}
