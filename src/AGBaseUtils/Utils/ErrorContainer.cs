/*
 * Supplies the fixed Chinese message texts that bid-adjustment and rank-fetch code report or
 * compare against. They are readonly fields on one object, which GetInstance creates on first use
 * and returns thereafter.
 */
namespace AGBaseUtils.Utils
{
    public class ErrorContainer
    {
        private static ErrorContainer _errorContainer = null;
        
        public static ErrorContainer GetInstance()
        {
            if (_errorContainer == null)
                _errorContainer = new ErrorContainer();

            return _errorContainer;
        }

        /// <summary>
        /// Private, and the texts are instance fields rather than constants, so the only way to
        /// read them is through GetInstance.
        /// </summary>
        private ErrorContainer() { }

        /// <summary>
        /// 调价时出价高于最高出价的错误描述
        /// </summary>
        public readonly string MaxBidLowerThanCurrentBidMsg = "出价高于最高出价，建议调高最高出价后再执行。";

        public readonly string HigherThanRivalMsg = "已超过竞争对手。";

        /// <summary>
        /// 对手不在首页导致不能调价
        /// </summary>
        public readonly string RivalNotExistMsg = "对手不在首页，建议使用其他策略。";

        /// <summary>
        /// 双方均不在首页导致不能调价
        /// </summary>
        public readonly string NotExistTogetherMsg = "竞争对手和我方排名均不在首页。建议使用其他策略优化我方排名。";

        /// <summary>
        /// 广告链接地址不在首页导致不能调价
        /// </summary>
        public readonly string AdNotExistError = "我方不在首页。建议先使用其他策略优化排名。";

        /// <summary>
        /// 起始价格高于最高出价导致不能调价
        /// </summary>
        public readonly string OriginalBidHigherError = "出价高于最高出价，建议调高最高出价后再执行。";

        /// <summary>
        /// Same text as AccessBaiduError below, so a comparison by value cannot tell the two apart;
        /// MaxBidLowerThanCurrentBidMsg and OriginalBidHigherError above likewise share one text.
        /// </summary>
        public readonly string BaiduAPIError = "连接百度服务器出错。";

        public readonly string ReachMaxBidError_keep = "已优化排名并达到最高出价，建议调高最高出价后再执行。";

        public readonly string BidTimeLimitError_opt = "已优化排名，建议调高最高出价后再执行";

        public readonly string BidTimeLimitError_old = "最高出价设置过低，未能优化排名，已调回原价。建议调高最高出价后再执行。";

        /// <summary>
        /// Differs from BidTimeLimitError_old only by lacking the final full stop, so exact
        /// comparisons distinguish them while users see the same sentence.
        /// </summary>
        public readonly string ReachMaxBidError_old = "最高出价设置过低，未能优化排名，已调回原价。建议调高最高出价后再执行";

        public readonly string BidZeroError = "当前出价低于或等于0，出价自动调整为原始出价。";

        public readonly string StepSizeZeroError = "调价步长为0。";

        public readonly string OriginalBidZeroError = "连接服务器出错，未能获取原始出价信息。";

        public readonly string MaxBidZeroError = "最高出价等于或小于0。";

        public readonly string GetBidError = "读取出价信息出错。";

        public readonly string SearchInvalidError = "该词搜索无效，建议先调至搜索有效后再执行。";
        
        public readonly string BidLowerThanStepError = "调价步长高于或等于现价。";

        public readonly string RivalNotExistIn3Pages = "竞争对手不在前三页。";

        public readonly string NotSetRivalError = "请设置竞争对手域名。";

        public readonly string DomainsNotExistIn3Pages = "竞争对手与我方均不在前三页。";

        /// <summary>
        /// The count of 30 is part of the text itself, so it must be edited by hand if the allowed
        /// number of adjustments changes.
        /// </summary>
        public readonly string BidTimeLimitError = "调价的次数超过30次，已达最大调价次数限制。";

        public readonly string BreakAllError = "被用户取消。";

        public readonly string AccessBaiduError = "连接百度服务器出错。";

        public readonly string UnAccessSpecifiedRankError = "无法到达指定排名。";

        public readonly string LocRivalReachMaxBid = "已接近竞争对手，建议调高最高出价再次执行。";

        public readonly string AdInavailableError = "没有广告位，请稍候重试";

        public readonly string SpecPriceError = "修改出价失败，请稍后重试。";

        /// <summary>
        /// A bare ASCII marker rather than a sentence, unlike every other field here.
        /// </summary>
        public readonly string ExceptionAbort = "abort";

        public readonly string CantFetchPosError = "无法获取排名";

        /// <summary>
        /// Crawl and login outcomes the bid tools compare against: a failed preview, an exhausted
        /// preview quota, a captcha demanded at login, a wrong backend password, the services' own
        /// server faults, and a failed backend crawl.
        /// </summary>
        public readonly string TryAgainLater = "获取排名失败，请稍后重试。";

        public readonly string QuotaUsedUp = "今日排名查询配额已用完。";

        public readonly string TextValidMsg = "登录百度推广需要输入验证码。";

        public readonly string UserPasswordError_baidu = "百度推广账户的用户名或密码错误。";

        public readonly string ServerInternalError = "百度服务器内部错误，请稍后重试。";

        public readonly string ServerException = "排名服务异常。";

        public readonly string FetchPageError1 = "从百度推广后台获取排名失败。";
    }
}
