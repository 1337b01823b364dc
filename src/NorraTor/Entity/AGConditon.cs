/*
 * Plain data holder for one rule condition, listed in AGRule.AllConditions; its RuleKey and
 * SchemaKey fields mirror those of AGRule and AGSchema.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A condition of a rule.
    /// </summary>
    public class AGConditon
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
