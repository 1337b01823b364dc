/*
 * Groups a user's SEM options in one serializable object. It holds corporate and competitor sites,
 * search-engine choice, bid step and ceiling, the numbered rule fields, region, the Source,
 * Medium, Term, Content and Campaign strings, and a domain list.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A user's SEM settings (the Settings table rows of itemType SEM, GA and Domain).
    /// </summary>
    [Serializable]
    public class SEMSettings
    {
        public string CorpName { get; set; }
        public string CorpSite { get; set; }
        public string CompetitorSite { get; set; }
        /// <summary>
        /// Several engines are held together in one string, not a list, so readers have to split it
        /// themselves.
        /// </summary>
        public string CheckedSearchEngines { get; set; }
        public bool MonitorDesDetailYn { get; set; }
        public bool MonitorAllDomainsYn { get; set; }
        public int Compete { get; set; }
        /// <summary>
        /// BidStep and MaxBid are doubles that default to zero; nothing here enforces that the step
        /// stays below the maximum.
        /// </summary>
        public double BidStep { get; set; }
        public double MaxBid { get; set; }
        public int StatusTarget { get; set; }
        public int CheckPageNO { get; set; }
        public bool LeftOnly { get; set; }
        public bool IgnoreLeft { get; set; }
        public bool IsExistLocal { get; set; }
        public int RuleNO { get; set; }
        public int Rule_poslb { get; set; }
        public int Rule_posub { get; set; }
        public int Rule_seo_p1 { get; set; }
        public int Rule_seo_p2 { get; set; }
        public bool Rule_forever { get; set; }
        public int Rule_apppage { get; set; }
        public int RegionCode { get; set; }
        public string Source { get; set; }
        public string Medium { get; set; }
        public string Term { get; set; }
        public string Content { get; set; }
        public string Campaign { get; set; }
        public string IsChecked { get; set; }
        public string Define_pc { get; set; }
        public string Define_mobile { get; set; }
        /// <summary>
        /// Domains starts as an empty list, unlike the string properties, which stay null until
        /// set. Code can therefore add domains without a null check.
        /// </summary>
        public List<string> Domains { get; set; } = new List<string>();
    }
}
