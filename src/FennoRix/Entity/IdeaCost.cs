/*
 * Holds one creative's cost row as settable properties.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// One day's cost of a creative (AD_BASE.AdCost).
    /// </summary>
    [Serializable]
    public class IdeaCost
    {
        public int Cid { get; set; }
        public int Accid { get; set; }
        public string Src1 { get; set; }
        public string Src2 { get; set; }
        public string Src3 { get; set; }
        public string Des3 { get; set; }
        public string Ukey { get; set; }
        /// <summary>
        /// DateLine is the day the figures belong to, kept apart from the row's CreateTime and
        /// UpdateTime.
        /// </summary>
        public DateTime DateLine { get; set; }
        /// <summary>
        /// All five figures are float, so large counts and sums lose exactness past about seven
        /// significant digits; nothing here computes Cpc from Cost and Click.
        /// </summary>
        public float Impression { get; set; }
        public float Click { get; set; }
        public float Cost { get; set; }
        public float Cpc { get; set; }
        public float Position { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
