using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A keyword to be crawled on a search engine results page.
    /// </summary>
    public class KeywordRequest
    {
        public string KwName { get; set; }
        public SE_TYPE SeType { get; set; }
        public Agent Agent { get; set; }
        public int PageNo { get; set; }
    }
}
