using System;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// One row of a 360 report: the day, where it sits (plan, group and the keyword, creative,
    /// sublink or region id), the names, the search query and the figures.
    /// </summary>
    public class ReportData
    {
        public DateTime Date { get; set; }

        public long CampaignId { get; set; }

        public string CampaignName { get; set; }

        public long GroupId { get; set; }

        public string GroupName { get; set; }

        public long Id { get; set; }

        public string Keyword { get; set; }

        public long CreativeId { get; set; }

        public string CreativeName { get; set; }

        public string Queryword { get; set; }

        public long Views { get; set; }

        public long Clicks { get; set; }

        public double TotalCost { get; set; }
    }
}
