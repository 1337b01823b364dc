using System;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// One scheduled task of the client, as listed from the scheduler service.
    /// </summary>
    public class AGTaskListClass
    {
        public int AppId { get; set; }
        public int GroupId { get; set; }
        public int Cid { get; set; }
        public string TaskName { get; set; }
        public bool Pause { get; set; }
        public string InputFileUrl { get; set; }
        public DateTime PrevFireTime { get; set; }
        public DateTime NextFireTime { get; set; }
        public string Description { get; set; }
    }
}
