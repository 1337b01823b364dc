using System.Collections.Generic;

namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// One entry of a result page. position counts every entry of the page from 1. An ad has
    /// semPos (left or top ads first, then right or bottom ads) and seoPos -1; a natural result
    /// has seoPos (from 1 on each page) and semPos -1. isLeft is 1 for the left column (top on
    /// mobile pages) and 0 for the right column (bottom on mobile pages).
    /// </summary>
    public class RankInfo
    {
        public int position = -1;
        public int isLeft = 0;
        public int semPos = -1;
        public int seoPos = -1;
        public string url = string.Empty;
        public string webName = string.Empty;

        private List<string> redWords = new List<string>();
        private string title = string.Empty;
        private string idea = string.Empty;

        /// <summary>
        /// The highlighted words of the entry, each once.
        /// </summary>
        public List<string> RedWords
        {
            get { return redWords; }
            set { redWords = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Idea
        {
            get { return idea; }
            set { idea = value; }
        }
    }
}
