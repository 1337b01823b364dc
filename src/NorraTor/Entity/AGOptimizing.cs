using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// An optimizing group (SEM scheme) or one of its attributes.
    /// </summary>
    public class AGOptimizing
    {
        public int Uid { get; set; }
        public int Cid { get; set; }
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
        public int Type { get; set; }
        public int LV { get; set; }
        public int ST { get; set; }
        public int DelFlag { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
