using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 任务执行结果（任务服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGTaskResult
    {
        public int ID { get; set; }
        public string TaskID { get; set; }
        public string FileName { get; set; }
        public string Result { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
