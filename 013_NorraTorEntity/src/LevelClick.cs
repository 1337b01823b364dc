using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// One click of a click route.
    /// </summary>
    public class LevelClick
    {
        public int Level { get; set; }
        public DateTime IndateTime { get; set; }
        public string AccName { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Uname { get; set; }
    }
}
