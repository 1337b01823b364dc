/*
 * Carries one unit row, the type the account tree's UnitMap holds. It has the names and IDs of the
 * unit and its plan, the max price, negative words, price factors as strings, and numeric CPC,
 * cost and clicks.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// A unit (ad group) of a plan; PID is its plan's ID, ID its own.
    /// </summary>
    public class UnitInfo : OperateInfo
    {
        public int MediaID { get; set; }

        public string AccName { get; set; } = string.Empty;

        public string PlanName { get; set; } = string.Empty;

        public string PID { get; set; } = string.Empty;

        public string ID { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string MaxPrice { get; set; } = string.Empty;

        /// <summary>
        /// NegativeWordsCount is stored beside this string rather than computed from it. Whoever
        /// fills NegativeWords must therefore set the count too; the exact negative pair below
        /// works the same way.
        /// </summary>
        public string NegativeWords { get; set; } = string.Empty;

        public int NegativeWordsCount { get; set; }

        public string ExactNegativeWords { get; set; } = string.Empty;

        public int ExactNegativeWordsCount { get; set; }

        /// <summary>
        /// Every price ratio and factor is kept as a string, so any arithmetic needs parsing first;
        /// an unset factor is "" rather than zero.
        /// </summary>
        public string PriceRatio { get; set; } = string.Empty;

        public string PcPriceRatioStr { get; set; } = string.Empty;

        public string AccuPriceFactor { get; set; } = string.Empty;

        public string WordPriceFactor { get; set; } = string.Empty;

        public string WidePriceFactor { get; set; } = string.Empty;

        public string MatchPriceStatus { get; set; } = string.Empty;

        /// <summary>
        /// ADPlatformOS is an int that starts at zero.
        /// </summary>
        public int ADPlatformOS { get; set; }

        public string Pause { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        /// <summary>
        /// CPC and Cost are floats and Click an int, all zero until filled.
        /// </summary>
        public float CPC { get; set; }

        public float Cost { get; set; }

        public int Click { get; set; }
    }
}
