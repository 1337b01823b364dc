using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 规则条件（规则服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGCondition
    {
        public int ID { get; set; }
        public string RuleKey { get; set; }
        public string SchemaKey { get; set; }
        public string LogicSymbol { get; set; }
        public string Target { get; set; }
        public string TargetValue { get; set; }
        public string TimeLevel { get; set; }
    }
}
