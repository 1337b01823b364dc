namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// A folder of monitored keywords.
    /// </summary>
    public class SEFolder
    {
        public long FolderId { get; set; }

        public string FolderName { get; set; }
    }

    /// <summary>
    /// One monitored keyword (Id is the keyword id) and where it sits.
    /// </summary>
    public class SEMonitor
    {
        public long Id { get; set; }

        public long FolderId { get; set; }

        public long CampaignId { get; set; }

        public long AdgroupId { get; set; }
    }

    /// <summary>
    /// The monitored keywords of one folder.
    /// </summary>
    public class SEFolderMonitor
    {
        public long FolderId { get; set; }

        public SEMonitor[] Monitors { get; set; }
    }
}
