namespace AGBidHelper.Entity
{
    /// <summary>
    /// 搜索引擎服务端返回的关键词出价和状态。Msg is null when the call succeeded, else the
    /// service's error text.
    /// </summary>
    public class KwServer
    {
        /// <summary>
        /// 关键词状态为搜索无效
        /// </summary>
        public const string SearchInvalid = "搜索无效";

        private double price = 0;
        private string status = null;
        private string msg = null;
        private string showonlinestatus = null;
        private string showofflinereason = null;

        public double Price { get { return price; } set { price = value; } }
        public string Status { get { return status; } set { status = value; } }
        public string Msg { get { return msg; } set { msg = value; } }
        public string Showonlinestatus { get { return showonlinestatus; } set { showonlinestatus = value; } }
        public string Showofflinereason { get { return showofflinereason; } set { showofflinereason = value; } }

        /// <summary>
        /// 是否搜索无效。The service reports one status per keyword, so every device reads the
        /// same status.
        /// </summary>
        public bool IsSearchInValid(int device)
        {
            return status != null && status.Contains(SearchInvalid);
        }
    }
}
