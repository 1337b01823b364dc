/*
 * Groups one plan's name, mobile price ratio, pause and status text with a dictionary of its units
 * keyed by unit id; the class itself never creates that dictionary.
 */
using System.Collections.Generic;

namespace AGBidHelper.Entity
{
    /// <summary>
    /// 代表一个推广计划，及其下的推广单元（按单元id）
    /// </summary>
    public class AGEnterprisePlanInfo
    {
        private string planName = "";
        /// <summary>
        /// Defaults to 1, the same default as the keyword's PriceRatio.
        /// </summary>
        private double priceRatio = 1;
        private string planPause = "";
        private string planStatus = "";
        /// <summary>
        /// Starts as null, so readers must check UnitDic for null before looking up or adding
        /// units.
        /// </summary>
        private Dictionary<long, AGEnterpriseUnitInfo> unitDic = null;

        public string PlanName { get { return planName; } set { planName = value; } }
        /// <summary>
        /// 计划的移动出价比例
        /// </summary>
        public double PriceRatio { get { return priceRatio; } set { priceRatio = value; } }
        public string PlanPause { get { return planPause; } set { planPause = value; } }
        public string PlanStatus { get { return planStatus; } set { planStatus = value; } }
        /// <summary>
        /// Null until the first unit of the plan is read.
        /// </summary>
        public Dictionary<long, AGEnterpriseUnitInfo> UnitDic { get { return unitDic; } set { unitDic = value; } }
    }
}
