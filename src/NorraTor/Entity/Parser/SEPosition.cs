/*
 * Holds one results-page entry as plain properties with lowercase names. The four ints seopos,
 * semPos, semNum and position are kept separately and default to zero.
 */
using System;

namespace NorraTor.Entity.Parser
{
    /// <summary>
    /// One entry of a crawled results page.
    /// </summary>
    public class SEPosition
    {
        public string website { get; set; }
        public string url { get; set; }
        public int seopos { get; set; }
        public int semPos { get; set; }
        public int semNum { get; set; }
        public int position { get; set; }
        public bool isLeft { get; set; }
        public string title { get; set; }
        public string idea { get; set; }
    }
}
