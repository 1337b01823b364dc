using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 任务组（任务服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGTaskGroup
    {
        public int ID { get; set; }
        public int CID { get; set; }
        public string TaskName { get; set; }
        public string TaskIDs { get; set; }
        public string GroupNames { get; set; }
        public int OprType { get; set; }
        public int Pause { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
