namespace NorraTor.Entity
{
    /// <summary>
    /// One app creative of a unit (Shenma app promotion) as read from the account's app file,
    /// with its account, plan and unit context, the Android app and channel it downloads.
    /// </summary>
    public class IdeaAPPInfo : OperateInfo
    {
        public string AccName { get; set; } = string.Empty;

        public int MediaId { get; set; }

        public string PlanID { get; set; } = string.Empty;

        public string PlanName { get; set; } = string.Empty;

        public string UnitID { get; set; } = string.Empty;

        public string UnitName { get; set; } = string.Empty;

        public string AppId { get; set; } = string.Empty;

        public string AndroidAppName { get; set; }

        public string AndroidChannelName { get; set; }

        public string Pause { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;
    }
}
