/*
 * Holds a server-side AG task as plain data: ids, name, type, status, pause value, detail rows and
 * schedule entries.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A server-side AG task with its details and schedule.
    /// </summary>
    public class AGTaskInfo
    {
        public int ID { get; set; }
        public int CID { get; set; }
        public string TaskID { get; set; }
        public string TaskName { get; set; }
        public string TaskType { get; set; }
        public string Status { get; set; }
        public int Pause { get; set; }
        /// <summary>
        /// Jagged array, so each row can have its own length.
        /// </summary>
        public string[][] Detail { get; set; }
        public List<AGTaskScheduleConfig> AllTaskTime { get; set; }
    }
}
