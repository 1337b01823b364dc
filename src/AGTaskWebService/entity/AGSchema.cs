using System;
using System.Collections.Generic;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// 规则方案（规则服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AGSchema
    {
        public int ID { get; set; }
        public int CID { get; set; }
        public string SchemaKey { get; set; }
        public string Name { get; set; }
        public int ScopeCount { get; set; }
        public int RuleCount { get; set; }
        public float Version { get; set; }
        public string Status { get; set; }
        public int Modified { get; set; }
        public List<string[]> Scope { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public List<AGRule> AllRules { get; set; }
    }
}
