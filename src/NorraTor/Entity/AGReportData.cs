/*
 * Plain property bag for one report row. It holds the row's identity (customer, account, unit,
 * Ukey), the Des1..Des7 texts, the report period, the traffic figures and per-row revenue, and
 * AGRevLevelData entries hold its conversion route. No property has logic or an initializer, so
 * the array and the list stay null until set.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// One row of an AG cost and conversion report.
    /// </summary>
    public class AGReportData
    {
        public int Cid { get; set; }
        public int Accid { get; set; }
        /// <summary>The engine of the account (NorraTor.DataController.Graph.BaseAnalyseGraph names the match type by it).</summary>
        public int MediaId { get; set; }
        public string AccName { get; set; }
        public int Uid { get; set; }
        public string Uname { get; set; }
        public string Ukey { get; set; }
        public string Seid { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Des6 { get; set; }
        public string Des7 { get; set; }
        public int StartLevel { get; set; }
        public int ReportTimeLevel { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// AGRevLevelData carries the same StartDiff and EndDiff pair.
        /// </summary>
        public DateTime StartDiff { get; set; }
        public DateTime EndDiff { get; set; }
        public int MatchType { get; set; }
        public string SearchWord { get; set; }
        public int Tag { get; set; }
        public int Status { get; set; }
        public int Pause { get; set; }
        public double QS { get; set; }
        public string KWURL { get; set; }
        public string KWTrackingURL { get; set; }
        public string IdeaURL { get; set; }
        /// <summary>
        /// Counts are int and money or ratio figures are double; CTR, CPC and ROI are stored as
        /// given, not computed here from IMP, Click and Cost.
        /// </summary>
        public int IMP { get; set; }
        public int Click { get; set; }
        public double Cost { get; set; }
        public double CTR { get; set; }
        public double CPC { get; set; }
        public double ROI { get; set; }
        public double Position { get; set; }
        public double Bid { get; set; }
        public int Arrive { get; set; }
        public int UV { get; set; }
        public double Orev { get; set; }
        /// <summary>
        /// One value per revenue item; this class fixes no length, and a new instance leaves it
        /// null.
        /// </summary>
        public double[] REV { get; set; }
        public int REVSrcId { get; set; }
        public DateTime CreateTime { get; set; }
        public List<AGRevLevelData> AGRevLevelDataList { get; set; }
    }
}
