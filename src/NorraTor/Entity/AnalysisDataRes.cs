/*
 * Plain data holder for one day's keyword analysis of an account: match type and quality counts,
 * valid and invalid counts, and traffic figures.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// Keyword analysis and validity figures.
    /// </summary>
    public class AnalysisDataRes
    {
        public int CID { get; set; }
        public int AccID { get; set; }
        public DateTime DateLine { get; set; }
        public int MatchType { get; set; }
        /// <summary>
        /// MatchType1..3 and Quality1..3 are separate int counts beside the single MatchType and
        /// QS.
        /// </summary>
        public int MatchType1 { get; set; }
        public int MatchType2 { get; set; }
        public int MatchType3 { get; set; }
        public int Quality1 { get; set; }
        public int Quality2 { get; set; }
        public int Quality3 { get; set; }
        public double QS { get; set; }
        public int Valid { get; set; }
        public int Intvalid { get; set; }
        public int IMP { get; set; }
        /// <summary>
        /// Figures come in pairs such as IMP and IMPKW; the class does not compute one from the
        /// other.
        /// </summary>
        public int IMPKW { get; set; }
        public int Click { get; set; }
        public int ClickKW { get; set; }
        public double Cost { get; set; }
        public double CostKW { get; set; }
        public double OREV { get; set; }
        public double OREVKW { get; set; }
    }
}
