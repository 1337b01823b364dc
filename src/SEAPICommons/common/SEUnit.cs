using System.Collections.Generic;

namespace SEAPICommons.common
{
    /// <summary>
    /// 推广单元（搜索引擎API的单元对象）. A field is sent with an update only when its Specified flag
    /// is set; UnitLine is the input row the unit came from.
    /// </summary>
    public class SEUnit
    {
        public long UnitId { get; set; }

        public long PlanId { get; set; }

        public string PlanName { get; set; }

        public string UnitName { get; set; }

        public bool UnitNameSpecified { get; set; }

        public double MaxPrice { get; set; }

        public bool MaxPriceSpecified { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        /// <summary>-1 when the pause state is left as it is, ObjectUpdateStatus.Update to send it.</summary>
        public int PauseStatus { get; set; } = -1;

        public int Status { get; set; }

        public bool StatusSpecified { get; set; }

        public string[] NegativeWords { get; set; }

        public bool NegativeWordsSpecified { get; set; }

        public string[] ExactNegativeWords { get; set; }

        public bool ExactNegativeSpecified { get; set; }

        public double PriceRatio { get; set; }

        public bool PriceRatioSpecified { get; set; }

        public double PcPriceRatio { get; set; }

        public bool PcPriceRatioSpecified { get; set; }

        public int UnitLine { get; set; }
    }

    /// <summary>
    /// A unit as the engines return it.
    /// </summary>
    public class SEUnitBaiduV2 : SEUnit
    {
    }

    /// <summary>
    /// Units of one account to send together.
    /// </summary>
    public class SEUnitCollection : List<SEUnit>
    {
        public bool Contains(string planName, string unitName, int mediaId)
        {
            return Exists(u => u.PlanName == planName && u.UnitName == unitName);
        }
    }
}
