using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A search query recommended for a keyword, with its traffic figures.
    /// </summary>
    public class BaiduSearchKeyword
    {
        public string Query { get; set; }
        public string RawQuery { get; set; }
        public string Words { get; set; }
        public string DateLine { get; set; }
        public int PV { get; set; }
        public int EPV { get; set; }
        public int IMP { get; set; }
        public int Click { get; set; }
        public double Charge { get; set; }
        public int Hour { get; set; }
    }
}
