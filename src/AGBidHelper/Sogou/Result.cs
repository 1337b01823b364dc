using TeltaLix.Bid.Sogou.Util;

namespace AGBidHelper.Sogou
{
    /// <summary>
    /// 搜狗单个关键词竞价的结果：结果代码和说明
    /// </summary>
    public class Result
    {
        private ResultCode code = ResultCode.UNSET;
        private string description = null;

        public ResultCode Code { get { return code; } set { code = value; } }
        public string Description { get { return description; } set { description = value; } }
    }
}
