

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 信息类，用于记录上传和下载的状态
    /// </summary>
    public enum DownLoadStatus
    {
        /// <summary>
        /// Numbers don't follow progress order: NOTBEGINING is 5 but DOWNLOADING is 0, so compare
        /// states by equality, not with &lt; or &gt;.
        /// </summary>
        DOWNLOADING = 0,
        CANCELDOWNLOAD = 1,
        DOWNLOADFINISH = 2,
        COMPLETE = 3,
        COSTREPORTDOWNLOADING = 4,
        NOTBEGINING = 5,
        BEGINDATATODB=6,
        // The names JaldaTix's download dialog and its account and cost-report rows use for the same states.
        WAITING = NOTBEGINING, InQueue = NOTBEGINING, Ready = NOTBEGINING,
        INIT = DOWNLOADING,
        Running = COSTREPORTDOWNLOADING, DownLoading = COSTREPORTDOWNLOADING,
        INITCOMPLETE = DOWNLOADFINISH, DownLoaded = DOWNLOADFINISH,
        EXPORTDBCOMPLETE = COMPLETE, Finished = COMPLETE, Completed = COMPLETE,
        CANCEL = CANCELDOWNLOAD, Cancel = CANCELDOWNLOAD, Error = CANCELDOWNLOAD
    }
    public enum UpLoadStatus
    {
        /// <summary>
        /// INITIALVALUE is 0, so an unassigned UpLoadStatus field starts here by default.
        /// </summary>
        INITIALVALUE = 0,
        NORMAL = 1,
        CANCEL = 2,
        COMPLETE = 3
    }
    /// <summary>
    /// 操作结果
    /// </summary>
    public enum OperateResult
    {
        /// <summary>
        /// 忽略此次操作，你意识不到有这个操作为止
        /// </summary>
        IGNORE,
        /// <summary>
        /// 成功，让人放心
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 失败，你可要多看看啊
        /// </summary>
        FAIL
    }

}
