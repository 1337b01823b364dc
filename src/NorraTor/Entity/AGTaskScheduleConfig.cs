/*
 * Plain data holder for a task's schedule, keyed by TaskID like AGTaskResult.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// When a server-side AG task runs.
    /// </summary>
    public class AGTaskScheduleConfig
    {
        public int ID { get; set; }
        public string TaskID { get; set; }
        /// <summary>
        /// RunType, RecurringTimeLevel, RecurringDate, TaskBegin and TaskEnd are plain strings;
        /// only the one-time dates are typed.
        /// </summary>
        public string RunType { get; set; }
        public DateTime OneTimeBeginDate { get; set; }
        public DateTime OneTimeEndDate { get; set; }
        public string RecurringTimeLevel { get; set; }
        public string RecurringDate { get; set; }
        public string TaskBegin { get; set; }
        public string TaskEnd { get; set; }
    }
}
