using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// One word of a segmented keyword, with its word type.
    /// </summary>
    public class AGSegmention
    {
        public string KeyWord { get; set; }
        public string WordType { get; set; }
    }
}
