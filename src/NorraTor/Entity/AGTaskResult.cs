using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The result of one run of a server-side AG task.
    /// </summary>
    public class AGTaskResult
    {
        public int ID { get; set; }
        public string TaskID { get; set; }
        public string FileName { get; set; }
        public string Result { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
