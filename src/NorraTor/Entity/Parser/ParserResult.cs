using System;

namespace NorraTor.Entity.Parser
{
    /// <summary>
    /// The positions found on a crawled results page.
    /// </summary>
    public class ParserResult
    {
        public int Code { get; set; }
        public string Description { get; set; }
        public SEPosition[] allPositions { get; set; }
    }
}
