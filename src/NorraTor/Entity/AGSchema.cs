/*
 * Plain data holder for a rule scheme and its AGRule list.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A rule scheme with its rules.
    /// </summary>
    public class AGSchema
    {
        public int ID { get; set; }
        public int CID { get; set; }
        public string SchemaKey { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ScopeCount and RuleCount are stored separately, not derived from Scope or AllRules, so
        /// they can differ from those lists' counts.
        /// </summary>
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
