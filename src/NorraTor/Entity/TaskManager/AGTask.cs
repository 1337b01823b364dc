namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A scheduled task: what it works on (the scope file at ScopeUrl), when it runs (TaskSchedule
    /// and its cron expression) and whether it is paused.
    /// </summary>
    public class AGTask
    {
        public enum groupid
        {
            ReportData = 1,
            ReportDownloaded = 2,
            RankTask = 3
        }

        public enum scheduleType
        {
            once = 0,
            period = 1
        }

        public int Cid { get; set; }
        public int AppId { get; set; }
        public string TaskName { get; set; }
        public groupid TaskType { get; set; }
        public bool Pause { get; set; }
        public string ScopeUrl { get; set; }
        public scheduleType CronType { get; set; }
        public string Cronexp { get; set; }
        public AGTaskSchedule TaskSchedule { get; set; }
        /// <summary>Whether the task's result is mailed to EmailAddress (NorraTor.DataController.TaskManager.TaskConfigWithXml).</summary>
        public bool SendEmail { get; set; }
        public string EmailAddress { get; set; }
        /// <summary>What the task works on, as written to and read from the scope file.</summary>
        public System.Collections.Generic.List<AGTaskScope> TaskScope { get; set; }
    }
}
