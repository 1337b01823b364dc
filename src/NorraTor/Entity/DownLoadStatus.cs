namespace NorraTor.Entity
{
    /// <summary>
    /// Download state of a report; NotEXIST is zero, the default for an unset value.
    /// </summary>
    public enum DownLoadStatus
    {
        NotEXIST = 0,
        WAIT = 1,
        RUNNING = 2,
        FAIL = 3,
        SUCCESS = 4,
        // The states an async report job is reported in (AGReportDownloadStatus.StatusCode).
        Pending = 5,
        Queue = 6,
        Complete = 7,
        Error = 8,
        NotExist = 9,
        // The names NorraTor.DataController.Report uses for these job states.
        COMPLETE = Complete,
        Waiting = Pending,
        FAILED = Error,
        Fail = Error,
        NOTFOUND = NotExist,
        NoData = NotExist
    }
}
