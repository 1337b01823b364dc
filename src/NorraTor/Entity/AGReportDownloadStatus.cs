using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The state of an async report job, with the server's error text when it failed.
    /// </summary>
    public class AGReportDownloadStatus
    {
        public DownLoadStatus StatusCode { get; set; }
        public string Error { get; set; }
    }
}
