/*
 * Carries one keyword row, the type the account tree's KeywordMap holds. Its text fields are
 * strings that default to empty. Quality, reliability and reason each come as a PC and mobile
 * pair. CPC, cost and clicks are numbers, and OperateInfo adds the batch outcome.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// A keyword of a unit; PID and UID are its plan's and unit's IDs. URL is the tracking URL
    /// and RealURL the plain one (MobileDestinationUrl and MobileURL likewise).
    /// </summary>
    public class KeyWordInfo : OperateInfo
    {
        public int MediaID { get; set; }

        public string AccName { get; set; } = string.Empty;

        public string PlanName { get; set; } = string.Empty;

        public string UnitName { get; set; } = string.Empty;

        public string PID { get; set; } = string.Empty;

        public string UID { get; set; } = string.Empty;

        public string ID { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string MatchType { get; set; } = string.Empty;

        /// <summary>
        /// Price and Bid are separate strings. Neither is parsed or derived from the other here, so
        /// each must be filled on its own.
        /// </summary>
        public string Price { get; set; } = string.Empty;

        public string Bid { get; set; } = string.Empty;

        public string URL { get; set; } = string.Empty;

        public string RealURL { get; set; } = string.Empty;

        public string MobileDestinationUrl { get; set; } = string.Empty;

        public string MobileURL { get; set; } = string.Empty;

        public string Pause { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        public string Quality { get; set; } = string.Empty;

        /// <summary>
        /// Mobilequality is an int, unlike the string Quality beside it, so it reads as zero rather
        /// than empty when unset.
        /// </summary>
        public int Mobilequality { get; set; }

        public string PcReliable { get; set; } = string.Empty;

        public string MobileReliable { get; set; } = string.Empty;

        public string PcReason { get; set; } = string.Empty;

        public string MobileReason { get; set; } = string.Empty;

        public string ShowOnlineStatus { get; set; } = string.Empty;

        public string ShowOffLineReason { get; set; } = string.Empty;

        public string CustomInfo { get; set; } = string.Empty;

        public string Temp { get; set; } = string.Empty;

        /// <summary>
        /// CPC and Cost are floats and Click an int. All three start at zero, so a keyword with no
        /// figures filled in cannot be told apart from one with zero activity.
        /// </summary>
        public float CPC { get; set; }

        public float Cost { get; set; }

        public int Click { get; set; }
    }
}
