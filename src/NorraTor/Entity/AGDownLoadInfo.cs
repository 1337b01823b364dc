namespace NorraTor.Entity
{
    /// <summary>
    /// One report file of an account, day and device as the AG report server hands it out for
    /// download (the server's update time of that day's data is the base), with its local state:
    /// Status 0 listed, 1 downloaded and unzipped, 2 stored in the local database. TaskType picks
    /// the background step that stores it (BackGroundProFactory); CKey names it.
    /// </summary>
    public class AGDownLoadInfo : AGUpdateTimeInfo
    {
        public int TaskType { get; set; }
        public string AccName { get; set; }
        public string CKey { get; set; }
        public string FileName { get; set; }
        public int Status { get; set; }
        public int Device { get; set; }
        public bool IsContainsRouteData { get; set; }

        public AGDownLoadInfo Clone()
        {
            return (AGDownLoadInfo)MemberwiseClone();
        }
    }
}
