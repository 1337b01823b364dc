/*
 * Holds one creative as plain settable properties with no checks or defaults beyond the type
 * defaults, so its strings start null and UpdateTime starts at DateTime.MinValue.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// A creative row (AD_BASE.Idea): plan (Des1), unit (Des2), title (Des3), descriptions
    /// (Des4, Des5), its URLs and image.
    /// </summary>
    [Serializable]
    public class Idea
    {
        public int Cid { get; set; }
        public int Accid { get; set; }
        public int Uid { get; set; }
        public string Src2 { get; set; }
        public string Src3 { get; set; }
        /// <summary>
        /// Ukey is stored as given; nothing here derives it from the Des fields.
        /// </summary>
        public string Ukey { get; set; }
        public string SeId { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public int Pause { get; set; }
        public int Status { get; set; }
        public int Tag { get; set; }
        public string Url { get; set; }
        public string TrackingUrl { get; set; }
        public string Imageurl { get; set; }
        /// <summary>
        /// Height and Width are plain ints that nothing here ties to Imageurl; both are 0 when
        /// unset.
        /// </summary>
        public int Height { get; set; }
        public int Width { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
