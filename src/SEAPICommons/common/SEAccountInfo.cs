using System;

namespace SEAPICommons.common
{
    /// <summary>
    /// The engine account: balances, budget, targeting and the call quota left. Error holds the
    /// engine's message when the account could not be read. An update sends only the fields that
    /// are set (not null, Budget and BudgetType with BudgetTypeStatus 1).
    /// </summary>
    public class SEAccountInfo
    {
        public string Username { get; set; }

        public double Balance { get; set; }

        public double PcBalance { get; set; }

        public double MobileBalance { get; set; }

        public double Budget { get; set; }

        /// <summary>0 no budget, 1 daily, 2 weekly.</summary>
        public int BudgetType { get; set; }

        /// <summary>1 when BudgetType and Budget are to be sent with an update.</summary>
        public int BudgetTypeStatus { get; set; }

        public SEOfflineTime[] BudgetOfflineTime { get; set; }

        public int[] RegionTarget { get; set; }

        public string[] ExcludeIp { get; set; }

        public int UserStat { get; set; }

        public bool IsDynamicCreative { get; set; }

        public bool IsDynamicHotRedirect { get; set; }

        public bool IsDynamicHotRedirectSpecified { get; set; }

        public bool IsDynamicTagSublink { get; set; }

        public bool IsDynamicTagSublinkSpecified { get; set; }

        public bool IsDynamicTitle { get; set; }

        public bool IsDynamicTitleSpecified { get; set; }

        public int Rquota { get; set; }

        public string Error { get; set; }
    }

    /// <summary>
    /// The account as the engines return it, with the domains it may promote and its user id.
    /// </summary>
    public class SEAccountInfoBaiduV2 : SEAccountInfo
    {
        public long Userid { get; set; }

        public string[] OpenDomains { get; set; }
    }

    /// <summary>
    /// A time the account went offline (Flag 0) or online again (any other Flag) for its budget.
    /// </summary>
    public class SEOfflineTime
    {
        public int Flag { get; set; }

        public DateTime Time { get; set; }
    }
}
