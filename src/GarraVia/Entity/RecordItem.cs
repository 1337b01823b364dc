/*
 * Carries one entry from a search-results page: site name, link, title, ad text, highlighted
 * words, snapshot link and several rank numbers. The parser creates each item with the
 * constructor's defaults and overwrites a number only when the matching XML text parses as an
 * integer. A -1 left in Seopos, Position or SemPos therefore means the value was absent or not
 * numeric.
 */
using GarraVia.Common;
using System.Collections.Generic;

namespace GarraVia.Entity
{
    /// <summary>
    /// 记录项对象
    /// </summary>
    public class RecordItem
    {
        private string website;
        public string Website
        {
            get { return website; }
            set { website = value; }
        }
        private string url;
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        private int seopos;
        public int Seopos
        {
            get { return seopos; }
            set { seopos = value; }
        }
        private int position;
        public int Position
        {
            get { return position; }
            set { position = value; }
        }
        private int semPos;

        public int SemPos
        {
            get { return semPos; }
            set { semPos = value; }
        }
        /// <summary>
        /// True only when the IsLeft text parsed as exactly 1; any other number, or no value,
        /// leaves it false.
        /// </summary>
        private bool isLeft;

        public bool IsLeft
        {
            get { return isLeft; }
            set { isLeft = value; }
        }
        private int semNum;

        public int SemNum
        {
            get { return semNum; }
            set { semNum = value; }
        }
        private int semType;

        public int SemType
        {
            get { return semType; }
            set { semType = value; }
        }
        private string idea;

        public string Idea
        {
            get { return idea; }
            set { idea = value; }
        }

        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Starts as an empty list from the constructor; the parser replaces it with the
        /// semicolon-split words when that text is non-empty.
        /// </summary>
        private List<string> redWords;

        public List<string> RedWords
        {
            get { return redWords; }
            set { redWords = value; }
        }

        private string localFilePath;
        public string LocalFilePath
        {
            get { return localFilePath; }
            set { localFilePath = value; }
        }

        private string snapshotUrl;

        public string SnapshotUrl
        {
            get { return snapshotUrl; }
            set { snapshotUrl = value; }
        }

        /// <summary>
        /// Website and Url start empty and the three positions start at -1, while Title, Idea,
        /// LocalFilePath and SnapshotUrl stay null and SemNum and SemType start at 0.
        /// </summary>
        public RecordItem()
        {
            website = url = string.Empty;
            seopos = position = semPos = -1;
            redWords = new List<string>();
        }
    }
}
