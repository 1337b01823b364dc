/*
 * Holds a task's schedule kind, its start and end dates, its run time, and its recurrence, with
 * ReccurringDate kept as one string.
 */
using System;

namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// When a scheduled task runs.
    /// </summary>
    public class AGTaskSchedule
    {
        public Schedule_Type ScheduleType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime ExcuteTime { get; set; }
        public string ReccurringDate { get; set; }
    }
}
