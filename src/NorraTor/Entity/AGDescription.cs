using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// An AG plan, unit, keyword or creative as the AG web services hand it over; Des3..Des7 hold the names and texts, Ukey the unique key.
    /// </summary>
    public class AGDescription
    {
        public int Accid { get; set; }
        public int Cid { get; set; }
        public int Uid { get; set; }
        public string Seid { get; set; }
        public string AccName { get; set; }
        public int MediaId { get; set; }
        public string Uname { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Des6 { get; set; }
        public string Des7 { get; set; }
        public int MatchType { get; set; }
        public string MatchType_CN { get; set; }
        public double Price { get; set; }
        public double MiniPrice { get; set; }
        public double QS { get; set; }
        public int Pause { get; set; }
        public int Status { get; set; }
        public int Tag { get; set; }
        public string URL { get; set; }
        public string TrackingURL { get; set; }
        public string Ukey { get; set; }
        public string Src5 { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
