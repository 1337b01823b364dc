/*
 * Holds one keyword tracking refresh result: where the keyword sits (account, plan and unit
 * names), its match type, bid, and PC and mobile URLs, plus the status, outcome and time of the
 * refresh. Each property only reads or writes its backing field, with no checks or conversions, so
 * callers can fill the record in any order and nothing is validated here.
 */
using System;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 关键词追踪（监控地址刷新）记录
    /// </summary>
    public class AGSmbRefreshURLRecord
    {
        private string accName;
        private string planName;
        private string unitName;
        private string name;
        private string matchType;
        /// <summary>
        /// Price is kept as text, not a number, so any arithmetic on it needs a parse first.
        /// </summary>
        private string price;
        private string uRL;
        private string mobileDestinationUrl;
        private string status;
        /// <summary>
        /// The refresh outcome is text rather than a bool, and no value is checked here, so readers
        /// must compare against the exact strings that were written.
        /// </summary>
        private string isRefreshSuccess;
        /// <summary>
        /// RefreshTime is a DateTime struct, so a record whose time was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime refreshTime;

        /// <summary>
        /// 账户
        /// </summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        /// <summary>
        /// 计划
        /// </summary>
        public string PlanName
        {
            get { return planName; }
            set { planName = value; }
        }

        /// <summary>
        /// 单元
        /// </summary>
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 匹配方式
        /// </summary>
        public string MatchType
        {
            get { return matchType; }
            set { matchType = value; }
        }

        /// <summary>
        /// 出价
        /// </summary>
        public string Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// PC访问URL
        /// </summary>
        public string URL
        {
            get { return uRL; }
            set { uRL = value; }
        }

        /// <summary>
        /// 移动访问URL
        /// </summary>
        public string MobileDestinationUrl
        {
            get { return mobileDestinationUrl; }
            set { mobileDestinationUrl = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 刷新结果
        /// </summary>
        public string IsRefreshSuccess
        {
            get { return isRefreshSuccess; }
            set { isRefreshSuccess = value; }
        }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public DateTime RefreshTime
        {
            get { return refreshTime; }
            set { refreshTime = value; }
        }
    }
}

