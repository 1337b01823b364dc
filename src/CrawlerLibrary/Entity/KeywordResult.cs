using System.Collections.Generic;

namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// What a crawler read from one result page, in page order.
    /// </summary>
    public class KeywordResult
    {
        private List<RankInfo> rankInfoSet = new List<RankInfo>();

        public List<RankInfo> RankInfoSet
        {
            get { return rankInfoSet; }
            set { rankInfoSet = value; }
        }
    }
}
