/*
 * Holds one plan's settings and figures as plain settable properties. Inheriting OperateInfo lets
 * the same object also carry its sheet row and the outcome that a batch operation writes back.
 * Every string property starts empty rather than null.
 */
using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// A plan of an account as the account data and batch operations carry it; ID is the plan's
    /// engine ID.
    /// </summary>
    public class PlanInfo : OperateInfo
    {
        public int MediaID { get; set; }

        public string AccName { get; set; } = string.Empty;

        public string ID { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Budget { get; set; } = string.Empty;

        public string RegionTarget { get; set; } = string.Empty;

        public string ExcludeIp { get; set; } = string.Empty;

        public string NegativeWords { get; set; } = string.Empty;

        /// <summary>
        /// The count is stored on its own and not derived from NegativeWords, so whoever fills one
        /// must set the other to match.
        /// </summary>
        public int NegativeWordsCount { get; set; }

        public string ExactNegativeWords { get; set; } = string.Empty;

        public int ExactNegativeWordsCount { get; set; }

        public string Schedule { get; set; } = string.Empty;

        /// <summary>
        /// BeginTime and EndTime have no initializer, so one left unset stays DateTime.MinValue.
        /// </summary>
        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        public int ShowProb { get; set; }

        public int Device { get; set; }

        public double PriceRatio { get; set; }

        public string PcPriceRatioStr { get; set; } = string.Empty;

        public string BidPreferStr { get; set; } = string.Empty;

        public string Pause { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        public float CPC { get; set; }

        public float Cost { get; set; }

        public int Click { get; set; }
    }
}
