using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A report download task sent to the async job service.
    /// </summary>
    public class AGReportDownloadTask
    {
        public int TaskType { get; set; }
        public string ReportName { get; set; }
        public string ReportGrain { get; set; }
        public string StatementType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public List<ZallaBexInfo> AccountList { get; set; }
        public List<string> AccName { get; set; }
        public bool HaveRouteData { get; set; }
        public int Device { get; set; }
        public int NoCache { get; set; }
    }
}
