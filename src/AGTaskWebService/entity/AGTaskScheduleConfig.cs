using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 任务调度配置（任务服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGTaskScheduleConfig
    {
        public int ID { get; set; }
        public string TaskID { get; set; }
        public string RunType { get; set; }
        public DateTime OneTimeBeginDate { get; set; }
        public DateTime OneTimeEndDate { get; set; }
        public string RecurringTimeLevel { get; set; }
        public string RecurringDate { get; set; }
        public string TaskBegin { get; set; }
        public string TaskEnd { get; set; }
    }
}
