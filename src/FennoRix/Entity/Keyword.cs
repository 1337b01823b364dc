using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// A keyword row (AD_BASE.AD3): plan (Des1), unit (Des2), keyword text (Des3) and its URLs.
    /// </summary>
    [Serializable]
    public class Keyword
    {
        /// <summary>
        /// Stored as its number; the names are what CLFunction.TransAGMatchType translates.
        /// </summary>
        public enum MATCH_TYPE { INVALID = 0, EXACT = 1, BROAD = 2, PHRASE = 3, PHRASE_INTELLIGENCE = 5 }

        public int Cid { get; set; }
        public int Accid { get; set; }
        public int Uid { get; set; }
        public string Src1 { get; set; }
        public string Src2 { get; set; }
        public string Src3 { get; set; }
        public string SeId { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public MATCH_TYPE MatchType { get; set; }
        public float Price { get; set; }
        public float MiniPrice { get; set; }
        public float Qs { get; set; }
        public int Pause { get; set; }
        public int Status { get; set; }
        public int Tag { get; set; }
        public string Url { get; set; }
        public string TrackingUrl { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// The match type named by text ("exact", "broad", ...), case ignored; INVALID otherwise.
        /// </summary>
        public static MATCH_TYPE GetMatchType(string matchType)
        {
            MATCH_TYPE result;
            if (!string.IsNullOrEmpty(matchType) && !char.IsDigit(matchType.Trim()[0])
                && Enum.TryParse(matchType.Trim(), true, out result))
            {
                return result;
            }
            return MATCH_TYPE.INVALID;
        }
    }
}
