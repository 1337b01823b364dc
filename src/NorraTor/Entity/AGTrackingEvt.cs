/*
 * Plain data holder for one tracked conversion event. It holds the event's keys (Rkey, Ukey), its
 * event id and parameters Evtp1..Evtp4, the keyword's descriptive fields, and then the report-file
 * columns below, with revenue and the click route.
 */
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
        /// <summary>
        /// Des2..Des5 and Uname sit in the first group; Des1 and the numeric ids come with the
        /// report-file columns.
        /// </summary>
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public string Uname { get; set; }
        // The event's own columns as the transaction report files carry them (NorraTor.DataController.Report).
        public int Cid { get; set; }
        public int Accid { get; set; }
        public int Uid { get; set; }
        public string Tid { get; set; }
        public string UserId { get; set; }
        public string UserIp { get; set; }
        public string Media { get; set; }
        public string Channel { get; set; }
        public string Des1 { get; set; }
        public string Src3 { get; set; }
        public int MatchType { get; set; }
        public string SearchWord { get; set; }
        public string InURL { get; set; }
        public string RefURL { get; set; }
        public string RefWebsite { get; set; }
        public string Param { get; set; }
        /// <summary>
        /// Region1..Region3 are int codes, not names.
        /// </summary>
        public int Region1 { get; set; }
        public int Region2 { get; set; }
        public int Region3 { get; set; }
        public double Orev { get; set; }
        /// <summary>
        /// One value per revenue item, like AGReportData.REV; null until set.
        /// </summary>
        public double[] REV { get; set; }
        /// <summary>
        /// Each ClickLevel carries its own Rkey and LevelClick list, and a new event leaves this
        /// list null.
        /// </summary>
        public List<ClickLevel> ClickLevelList { get; set; }
    }
}
