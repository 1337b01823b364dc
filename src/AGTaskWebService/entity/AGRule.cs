using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 规则（规则服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGRule
    {
        public int ID { get; set; }
        public string RuleKey { get; set; }
        public string SchemaKey { get; set; }
        public string Name { get; set; }
        public string ConditionType { get; set; }
        public string OprType { get; set; }
        public string BidType { get; set; }
        public string BidValue { get; set; }
        public List<string[]> Scope { get; set; }
        public List<AGCondition> AllConditions { get; set; }
    }
}
