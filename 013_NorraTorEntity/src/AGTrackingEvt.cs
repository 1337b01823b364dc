using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A tracked conversion event.
    /// </summary>
    public class AGTrackingEvt
    {
        public string Rkey { get; set; }
        public string Ukey { get; set; }
        public int EvenTid { get; set; }
        public DateTime EvtDateTime { get; set; }
        public string Evtp1 { get; set; }
        public string Evtp2 { get; set; }
        public string Evtp3 { get; set; }
        public string Evtp4 { get; set; }
        public DateTime IndateTime { get; set; }
        public string AccName { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Uname { get; set; }
    }
}
