using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The conversions of one level of a conversion route.
    /// </summary>
    public class LevelRev
    {
        public int Level { get; set; }
        public double Orev { get; set; }
        public double[] REV { get; set; }
    }
}
