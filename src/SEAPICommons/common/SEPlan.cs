using System;
using System.Collections.Generic;

namespace SEAPICommons.common
{
    /// <summary>
    /// 推广计划（搜索引擎API的计划对象）. A field is sent with an update only when its Specified flag
    /// is set; PlanLine is the input row the plan came from.
    /// </summary>
    public class SEPlan
    {
        public long PlanId { get; set; }

        public string PlanName { get; set; }

        public bool PlanNameSpecified { get; set; }

        public double Budget { get; set; }

        public bool BudgetSpecified { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        /// <summary>-1 when the pause state is left as it is, ObjectUpdateStatus.Update to send it.</summary>
        public int PauseStatus { get; set; } = -1;

        public int Status { get; set; }

        public int Device { get; set; }

        public bool DeviceSpecified { get; set; }

        public int ShowProb { get; set; }

        public bool ShowProbSpecified { get; set; }

        public int BidPrefer { get; set; }

        public bool BidPreferSpecified { get; set; }

        public double PriceRatio { get; set; }

        public bool PriceRatioSpecified { get; set; }

        public double PcPriceRatio { get; set; }

        public bool PcPriceRatioSpecified { get; set; }

        public string[] RegionTarget { get; set; }

        public bool RegionTargetSpecified { get; set; }

        public Schedule[] Schedule { get; set; }

        public bool ScheduleSpecified { get; set; }

        public string[] NegativeWords { get; set; }

        public bool NegativeWordsSpecified { get; set; }

        public string[] ExactNegativeWords { get; set; }

        public bool ExactNegativeWordsSpecified { get; set; }

        public string[] ExcludeIp { get; set; }

        public bool ExcludeIpSpecified { get; set; }

        public DateTime StartDate { get; set; }

        public bool StartDateSpecified { get; set; }

        public DateTime EndDate { get; set; }

        public bool EndDateSpecified { get; set; }

        public string ExtendAdType { get; set; }

        public bool ExtendAdTypeSpecified { get; set; }

        /// <summary>"open" or "close".</summary>
        public string SearchIntention { get; set; }

        public bool SearchIntentionSpecified { get; set; }

        public int PlanLine { get; set; }
    }

    /// <summary>
    /// A plan as the engines return it.
    /// </summary>
    public class SEPlanBaiduV2 : SEPlan
    {
    }

    /// <summary>
    /// One weekday's promoted hours, from StartHour to EndHour.
    /// </summary>
    public class Schedule
    {
        public long WeekDay { get; set; }

        public long StartHour { get; set; }

        public long EndHour { get; set; }
    }

    /// <summary>
    /// Plans of one account to send together.
    /// </summary>
    public class SEPlanCollection : List<SEPlan>
    {
        public bool Contains(string planName, int mediaId)
        {
            return Exists(p => p.PlanName == planName);
        }
    }
}
