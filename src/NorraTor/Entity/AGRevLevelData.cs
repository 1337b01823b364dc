using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The conversion route of one keyword or creative, level by level.
    /// </summary>
    public class AGRevLevelData
    {
        public int Cid { get; set; }
        public int Uid { get; set; }
        public string Uname { get; set; }
        public string Ukey { get; set; }
        public DateTime StartDiff { get; set; }
        public DateTime EndDiff { get; set; }
        public List<LevelRev> LevelRevList { get; set; }
    }
}
