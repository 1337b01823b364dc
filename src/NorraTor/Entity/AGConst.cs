namespace NorraTor.Entity
{
    /// <summary>
    /// Constants of the AG report downloads.
    /// </summary>
    public class AGConst
    {
        /// <summary>AGDownLoadInfo.Status of a report file.</summary>
        public enum DownloadStatus
        {
            /// <summary>Downloaded and unzipped, not yet stored in the local database.</summary>
            FileDownloaded = 1
        }
    }
}
