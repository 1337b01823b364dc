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
        // The click's own columns as the transaction report files carry them (NorraTor.DataController.Report).
        public int Accid { get; set; }
        public int Uid { get; set; }
        public string Media { get; set; }
        public string Channel { get; set; }
        public string Des1 { get; set; }
        public string Src3 { get; set; }
        public string IdeaId { get; set; }
        public int MatchType { get; set; }
        public string SearchWord { get; set; }
        public string RefURL { get; set; }
    }
}
