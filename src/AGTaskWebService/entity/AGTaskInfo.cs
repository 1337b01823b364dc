using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 任务信息（任务服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGTaskInfo
    {
        public int ID { get; set; }
        public int CID { get; set; }
        public string TaskID { get; set; }
        public string TaskName { get; set; }
        public string TaskType { get; set; }
        public string Status { get; set; }
        public int Pause { get; set; }
        public List<string[]> Detail { get; set; }
        public List<AGTaskScheduleConfig> AllTaskTime { get; set; }
    }
}
