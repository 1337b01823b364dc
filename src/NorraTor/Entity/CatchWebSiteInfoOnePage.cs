using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// Where a website was found for a keyword on one result page: the positions of its ads on
    /// the left and on the right and of its natural results.
    /// </summary>
    public class CatchWebSiteInfoOnePage
    {
        public string KeyWord { get; set; }
        public string WebSite { get; set; }
        public int CatchPageNo { get; set; }
        public List<int> CatchSemPositionLeft { get; set; } = new List<int>();
        public List<int> CatchSemRealPositionRight { get; set; } = new List<int>();
        public List<int> CatchSeoPosition { get; set; } = new List<int>();
    }
}
