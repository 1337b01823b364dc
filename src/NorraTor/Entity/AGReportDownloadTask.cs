/*
 * Plain data holder for one report download task. The properties above the grid comment describe
 * the request (type, grain, statement type, dates, accounts, device, cache flag), and the string
 * properties below keep how the task is shown and tracked.
 */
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
        /// <summary>
        /// AccountList and AccName both name the accounts; the class does not keep them, or the
        /// joined AccNames text, in step.
        /// </summary>
        public List<ZallaBexInfo> AccountList { get; set; }
        public List<string> AccName { get; set; }
        public bool HaveRouteData { get; set; }
        public int Device { get; set; }
        public int NoCache { get; set; }
        // The task as the report download grid (NorraTor.DataController.Report) shows and keeps it.
        public string ReportType { get; set; }
        public string ReportGrainCN { get; set; }
        public string AccNames { get; set; }
        public string ReportTimeRange { get; set; }
        public string MailBoxName { get; set; }
        public string NewBuiltDate { get; set; }
        public string IsTemplate { get; set; }
        public List<NameValuePair> SelectedDataItems { get; set; }
        public List<NameValuePair> SelectedTransItems { get; set; }
        /// <summary>
        /// Status, progress, time taken, finish time and file size are kept as display strings, not
        /// numbers.
        /// </summary>
        public string DownloadStatus { get; set; }
        public string DownloadProgress { get; set; }
        public string DownloadTimeConsum { get; set; }
        public string FinishedTime { get; set; }
        public string FileSize { get; set; }
        public string ErrorMsg { get; set; }
        public string OpenFileLinkText { get; set; }
        public string SaveAsFileLinkText { get; set; }
        public bool DeletedFromTaskGrid { get; set; }
    }
}
