using System.Collections.Generic;

namespace NorraTor.Entity
{
    public class WordTermFrequencyCollection : List<WordTermFrequency>
    {
        /// <summary>The entry of that seed and word; null when there is none.</summary>
        public WordTermFrequency this[string seed, string word]
        {
            get { return Find(w => w.Seed == seed && w.Word == word); }
        }
    }
}
