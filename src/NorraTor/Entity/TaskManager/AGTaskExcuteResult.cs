using System;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// One run of a scheduled task, as the scheduler service reports it.
    /// </summary>
    public class AGTaskExcuteResult
    {
        public string TaskName { get; set; }
        public DateTime ExcuteTime { get; set; }
        public DateTime NextExcuteTime { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
    }
}
