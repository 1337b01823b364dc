/*
 * Plain data holder for a group of tasks.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A group of server-side AG tasks.
    /// </summary>
    public class AGTaskGroup
    {
        public int ID { get; set; }
        public int CID { get; set; }
        public string TaskName { get; set; }
        /// <summary>
        /// TaskIDs and GroupNames are single strings; this class sets no separator for the items in
        /// them.
        /// </summary>
        public string TaskIDs { get; set; }
        public string GroupNames { get; set; }
        public int OprType { get; set; }
        /// <summary>
        /// Pause is an int, not a bool.
        /// </summary>
        public int Pause { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
