/*
 * Saves a bid-adjustment schema held in memory to an XML file and loads one back from a zipped XML
 * file. On save, the Schema element with its attributes is written under an AGSchema root. Its
 * AllRules child holds each rule with its conditions and scopes, and its Scopes child holds the
 * schema-level scopes. The result goes to FileName in the temp directory. On load, FileName is
 * read as an archive path: one XML entry is extracted to temp, parsed, deleted, and walked in the
 * same nesting to rebuild CurrentAGSchema. Both directions share _schemaXml and read or replace
 * currentAGSchema, so the load helpers rely on GetSchemaFromXml having created the schema and its
 * rule list first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using NorraTor.Entity;
using NorraTor.Common;
using System.Windows.Forms;
using AGZip;

namespace NorraTor.DataController.Condition
{
    /// <summary>
    /// Holds one schema in memory (CurrentAGSchema) and the file name used to save or load it; one
    /// XmlDocument is reused for both directions.
    /// </summary>
    public class CLSchema
    {
        /// <summary>
        /// Reused document: SaveSchemaToXml clears and rebuilds it, and GetSchemaFromXml replaces
        /// its content with the loaded file.
        /// </summary>
        private XmlDocument _schemaXml = null;
        private string filename = string.Empty;
        private AGSchema currentAGSchema = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CLSchema()
        {
            _schemaXml = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that a file
            // refers to.
            _schemaXml.XmlResolver = null;
        }
        #region 属性字段
        /// <summary>
        /// 当前方案
        /// </summary>
        public AGSchema CurrentAGSchema
        {
            get { return currentAGSchema; }
            set { currentAGSchema = value; }
        }
    
        /// <summary>
        /// 方案文件名
        /// </summary>
        public string FileName
        {
            get { return filename; }
            set { filename = value; }
        }
        #endregion
        #region  将方案保存到文件
        /// <summary>
        /// 将方案保存到文件
        /// </summary>
        public void SaveSchemaToXml()
        {
            // With no file name nothing is built or written.
            if (string.IsNullOrEmpty(filename)) return;
          
            XmlElement xmlEltschema = null;
            XmlElement xmlEltAllRules = null;
            XmlElement xmlEltScopes = null;

            XmlDeclaration xmldecl;
            // Clearing first keeps repeated saves from piling a second declaration and root onto
            // the earlier content.
            _schemaXml.RemoveAll();

            xmldecl = (XmlDeclaration)_schemaXml.CreateNode(XmlNodeType.XmlDeclaration, "xml", string.Empty);
            xmldecl.Standalone = "yes";
            xmldecl.Encoding = "utf-8";
            _schemaXml.AppendChild(xmldecl);

            //创建根节点
            XmlElement root = (XmlElement)_schemaXml.CreateNode(XmlNodeType.Element, "AGSchema", "AGSchema");
            _schemaXml.AppendChild(root);

            // With no current schema, the file holds only the declaration and an empty root, and
            // loading it yields an empty schema.
            if (currentAGSchema != null)
            {
                xmlEltschema = _schemaXml.CreateElement("Schema");
                xmlEltschema.SetAttribute("CID", currentAGSchema.CID.ToString());
                xmlEltschema.SetAttribute("SchemaKey", currentAGSchema.SchemaKey);
                xmlEltschema.SetAttribute("Name", currentAGSchema.Name);
                // Times are written as yyyy-MM-dd HH:mm:ss; GetSchemaFromXml reads them back with
                // DateTime.TryParse.
                xmlEltschema.SetAttribute("CreateTime", currentAGSchema.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                xmlEltschema.SetAttribute("UpdateTime", currentAGSchema.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                // ScopeCount and RuleCount are written from the stored properties, not counted
                // from the lists, so they match the lists only if the caller has kept them in
                // step.
                xmlEltschema.SetAttribute("ScopeCount", currentAGSchema.ScopeCount.ToString());
                xmlEltschema.SetAttribute("RuleCount", currentAGSchema.RuleCount.ToString());
                xmlEltschema.SetAttribute("Version", currentAGSchema.Version.ToString());
                xmlEltschema.SetAttribute("Status", currentAGSchema.Status);
                xmlEltschema.SetAttribute("Modified", currentAGSchema.Modified.ToString());
                // An explicit empty default namespace on each child keeps it out of the root's
                // namespace when the file is read back.
                xmlEltschema.SetAttribute("xmlns", "");
                root.AppendChild(xmlEltschema);

                //支持多规则
                xmlEltAllRules = _schemaXml.CreateElement("AllRules");
                xmlEltschema.AppendChild(xmlEltAllRules);
                // Rules come before the schema-level Scopes element; the loader matches children
                // by name, so this order is not required when reading.
                appendNodeAGRule(xmlEltAllRules);

                xmlEltScopes = _schemaXml.CreateElement("Scopes");
                xmlEltschema.AppendChild(xmlEltScopes);
                List<string[]> allSchemaScopes = currentAGSchema.Scope;
                appendNodeSchemaScopes(xmlEltScopes, allSchemaScopes);
            }
            // Deleting a file that is not there does not throw; the new document then replaces any
            // earlier copy under the same name in the temp directory.
            File.Delete(Path.GetTempPath() + "\\" + filename);
            _schemaXml.Save(Path.GetTempPath() + "\\" + filename);
        }
        /// <summary>
        /// 添加【规则】节点
        /// </summary>
        /// <param name="allrules"></param>
        private void appendNodeAGRule(XmlElement allrules)
        {
            XmlElement xmlEltrule = null;
            XmlElement xmlEltConditions = null;
            XmlElement xmlEltScopes = null;
            // Reads rules from the current schema directly; SaveSchemaToXml calls this only after
            // checking that the schema is not null.
            List<AGRule> rules = currentAGSchema.AllRules;

            if (rules != null && rules.Count > 0)
            {
                for (int i = 0; i < rules.Count; i++)
                {
                    AGRule rule = rules[i];

                    xmlEltrule = _schemaXml.CreateElement("AGRule");
                    xmlEltrule.SetAttribute("RuleKey", rule.RuleKey);
                    xmlEltrule.SetAttribute("Name", rule.Name);
                    xmlEltrule.SetAttribute("ConditionType", rule.ConditionType);
                    xmlEltrule.SetAttribute("OprType", rule.OprType);
                    xmlEltrule.SetAttribute("BidType", rule.BidType);
                    xmlEltrule.SetAttribute("BidValue", rule.BidValue);
                    xmlEltrule.SetAttribute("xmlns", "");
                    // Each rule element gets two children, AllConditions and Scopes, which
                    // getRulesNodes looks up by name on load.
                    allrules.AppendChild(xmlEltrule);

                    xmlEltConditions = _schemaXml.CreateElement("AllConditions");
                    xmlEltConditions.SetAttribute("xmlns", "");
                    xmlEltrule.AppendChild(xmlEltConditions);
                    appendNodeConditions(xmlEltConditions, rule);

                    xmlEltScopes = _schemaXml.CreateElement("Scopes");
                    xmlEltScopes.SetAttribute("xmlns", "");
                    xmlEltrule.AppendChild(xmlEltScopes);
                    appendNodeScopes(xmlEltScopes, rule);
                }

            }
        }
        /// <summary>
        /// 添加【条件】节点
        /// </summary>
        /// <param name="AllConditions"></param>
        /// <param name="rule"></param>
        private void appendNodeConditions(XmlElement AllConditions, AGRule rule)
        {
            // A null or empty condition list still leaves an empty AllConditions element, which
            // loads back as an empty list.
            XmlElement xmlEltcondition = null;
            List<AGConditon> conditions = rule.AllConditions;
            if (conditions != null && conditions.Count > 0)
            {
                for (int j = 0; j < conditions.Count; j++)
                {
                    AGConditon condition = conditions[j];

                    xmlEltcondition = _schemaXml.CreateElement("Condition");
                    xmlEltcondition.SetAttribute("LogicSymbol", condition.LogicSymbol);
                    xmlEltcondition.SetAttribute("Target", condition.Target);
                    xmlEltcondition.SetAttribute("TargetValue", condition.TargetValue);
                    xmlEltcondition.SetAttribute("TimeLevel", condition.TimeLevel);
                    xmlEltcondition.SetAttribute("xmlns", "");
                    AllConditions.AppendChild(xmlEltcondition);
                }
            }
        }
        /// <summary>
        /// 添加【Rule下的作用域】节点
        /// </summary>
        /// <param name="scopes"></param>
        /// <param name="rule"></param>
        private void appendNodeScopes(XmlElement scopes, AGRule rule)
        {
            XmlElement xmlEltScope = null;
            // Each scope is a string array read by position: account name, plan, unit, keyword,
            // match type, ukey. Arrays shorter than six throw IndexOutOfRangeException.
            List<string[]> tmpRuleScopes = rule.Scope;
            if (tmpRuleScopes != null && tmpRuleScopes.Count > 0)
            {
                for (int k = 0; k < tmpRuleScopes.Count; k++)
                {
                    string[] strScope = tmpRuleScopes[k];

                    xmlEltScope = _schemaXml.CreateElement("Scope");
                    xmlEltScope.SetAttribute("accname", strScope[0]);
                    xmlEltScope.SetAttribute("plan", strScope[1]);
                    xmlEltScope.SetAttribute("unit", strScope[2]);
                    xmlEltScope.SetAttribute("keyword", strScope[3]);
                    xmlEltScope.SetAttribute("matchtype", strScope[4]);
                    xmlEltScope.SetAttribute("ukey", strScope[5]);
                    xmlEltScope.SetAttribute("xmlns", "");
                    scopes.AppendChild(xmlEltScope);
                }
            }
        }

        /// <summary>
        /// 添加【方案下的作用域】节点
        /// </summary>
        /// <param name="scopes"></param>
        /// <param name="allSchemaScopes"></param>
        private void appendNodeSchemaScopes(XmlElement scopes, List<string[]> allSchemaScopes)
        {
            // Same six-field layout as rule scopes, but these sit directly under the Schema
            // element and apply to the schema as a whole.
            XmlElement xmlEltScope = null;
            if (allSchemaScopes != null && allSchemaScopes.Count > 0)
            {
                for (int m = 0; m < allSchemaScopes.Count; m++)
                {
                    string[] strScope = allSchemaScopes[m];
                    xmlEltScope = _schemaXml.CreateElement("Scope");
                    xmlEltScope.SetAttribute("accname", strScope[0]);
                    xmlEltScope.SetAttribute("plan", strScope[1]);
                    xmlEltScope.SetAttribute("unit", strScope[2]);
                    xmlEltScope.SetAttribute("keyword", strScope[3]);
                    xmlEltScope.SetAttribute("matchtype", strScope[4]);
                    xmlEltScope.SetAttribute("ukey", strScope[5]);
                    xmlEltScope.SetAttribute("xmlns", "");
                    scopes.AppendChild(xmlEltScope);
                }
            }
        }
        #endregion
        #region  将方案读取到内存
        /// <summary>
        /// 获取【规则】节点
        /// </summary>
        /// <param name="childNodesAGRule"></param>
        private void getRulesNodes(XmlNodeList childNodesAGRule)
        {
            // Only AGRule children are read; other nodes under AllRules, such as whitespace or
            // comments, are skipped.
            if (childNodesAGRule != null && childNodesAGRule.Count > 0)
            {

                for (int k = 0; k < childNodesAGRule.Count; k++)
                {
                    XmlNode xnAGRule = childNodesAGRule[k];
                    // Element names are compared case-insensitively here and in every other loader
                    // helper.
                    if (xnAGRule.Name.ToUpper() == "AGRule".ToUpper())
                    {
                        AGRule rule = new AGRule();
                        // All six rule attributes must be present; a missing one gives a null
                        // attribute and a NullReferenceException.
                        rule.RuleKey = xnAGRule.Attributes["RuleKey"].Value.ToString();
                        rule.Name = xnAGRule.Attributes["Name"].Value.ToString();
                        rule.ConditionType = xnAGRule.Attributes["ConditionType"].Value.ToString();
                        rule.OprType = xnAGRule.Attributes["OprType"].Value.ToString();
                        rule.BidType = xnAGRule.Attributes["BidType"].Value.ToString();
                        rule.BidValue = xnAGRule.Attributes["BidValue"].Value.ToString();

                        // Needs currentAGSchema with its AllRules list and SchemaKey already set;
                        // GetSchemaFromXml does both before reaching the child nodes.
                        rule.SchemaKey = currentAGSchema.SchemaKey;
                        // The condition list is created here, before the children are walked,
                        // because getConditionNodes adds to it.
                        rule.AllConditions = new List<AGConditon>();
                        currentAGSchema.AllRules.Add(rule);

                        //获取Rule一个规则的【条件、作用域】
                        XmlNodeList xnllconditonAndScope = childNodesAGRule[k].ChildNodes;
                        // AllConditions and Scopes may come in either order; any other child name
                        // is skipped.
                        for (int i = 0; i < xnllconditonAndScope.Count; i++)
                        {
                            if (xnllconditonAndScope[i].Name.ToUpper() == "AllConditions".ToUpper())
                            {
                                getConditionNodes(xnllconditonAndScope[i], rule);
                            }
                            else if (xnllconditonAndScope[i].Name.ToUpper() == "Scopes".ToUpper())
                            {
                                getScopeNodes(xnllconditonAndScope[i], rule);
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 获取【条件】节点
        /// </summary>
        /// <param name="xmlnodecondition"></param>
        /// <param name="rule"></param>
        private void getConditionNodes(XmlNode xmlnodecondition, AGRule rule)
        {
            for (int i = 0; i < xmlnodecondition.ChildNodes.Count; i++)
            {
                XmlNode xnConditon = xmlnodecondition.ChildNodes[i];
                if (xnConditon.Name.ToUpper() == "Condition".ToUpper())
                {
                    AGConditon condition = new AGConditon();
                    condition.LogicSymbol = xnConditon.Attributes["LogicSymbol"].Value.ToString();
                    condition.Target = xnConditon.Attributes["Target"].Value.ToString();
                    condition.TargetValue = xnConditon.Attributes["TargetValue"].Value.ToString();
                    condition.TimeLevel = xnConditon.Attributes["TimeLevel"].Value.ToString();

                    // Each condition inherits the rule's key and its schema key, which
                    // getRulesNodes copied from the schema earlier.
                    condition.RuleKey = rule.RuleKey;
                    condition.SchemaKey = rule.SchemaKey;
                    rule.AllConditions.Add(condition);
                }
            }
        }
        /// <summary>
        /// 获取【Rule下的作用域】节点
        /// </summary>
        /// <param name="xmlnodeScopes"></param>
        /// <param name="rule"></param>
        private void getScopeNodes(XmlNode xmlnodeScopes, AGRule rule)
        {
            for (int i = 0; i < xmlnodeScopes.ChildNodes.Count; i++)
            {
                XmlNode xnScope = xmlnodeScopes.ChildNodes[i];
                if (xnScope.Name.ToUpper() == "Scope".ToUpper())
                {
                    // The scope list is created only when a first Scope element is found, so a
                    // rule with an empty Scopes element keeps Scope as it was when the rule was
                    // built.
                    if (rule.Scope == null)
                    {
                        rule.Scope = new List<string[]>();
                    }
                    // Rebuilds the six-slot array in the order appendNodeScopes wrote it, so
                    // scopes survive a save and load unchanged.
                    string[] strScope = new string[6];
                    strScope[0] = xnScope.Attributes["accname"].Value.ToString();
                    strScope[1] = xnScope.Attributes["plan"].Value.ToString();
                    strScope[2] = xnScope.Attributes["unit"].Value.ToString();
                    strScope[3] = xnScope.Attributes["keyword"].Value.ToString();
                    strScope[4] = xnScope.Attributes["matchtype"].Value.ToString();
                    strScope[5] = xnScope.Attributes["ukey"].Value.ToString();
                    rule.Scope.Add(strScope);
                }
            }
        }
        /// <summary>
        /// 获取【方案下的作用域】节点
        /// </summary>
        /// <param name="childNodesSchemaScope"></param>
        private void getSchemaScopeNodes(XmlNodeList childNodesSchemaScope)
        {
            for (int i = 0; i < childNodesSchemaScope.Count; i++)
            {
                XmlNode xnScope = childNodesSchemaScope[i];
                if (xnScope.Name.ToUpper() == "Scope".ToUpper())
                {
                    // Same lazy creation as for rule scopes; the schema's Scope list is created
                    // only when the file actually holds a schema-level Scope.
                    if (currentAGSchema.Scope == null)
                    {
                        currentAGSchema.Scope = new List<string[]>();
                    }
                    string[] strScope = new string[6];
                    strScope[0] = xnScope.Attributes["accname"].Value.ToString();
                    strScope[1] = xnScope.Attributes["plan"].Value.ToString();
                    strScope[2] = xnScope.Attributes["unit"].Value.ToString();
                    strScope[3] = xnScope.Attributes["keyword"].Value.ToString();
                    strScope[4] = xnScope.Attributes["matchtype"].Value.ToString();
                    strScope[5] = xnScope.Attributes["ukey"].Value.ToString();
                    currentAGSchema.Scope.Add(strScope);
                }
            }
        }
        /// <summary>
        /// 加载方案到内存
        /// </summary>
        public void GetSchemaFromXml()
        {
            if (string.IsNullOrEmpty(filename)) return;

            string sXmlPath = Path.GetTempPath();
            // Name arithmetic: if FileName has 50 characters, st keeps its first 43; with a
            // DataPath of 20 characters, rightlength is 30, so Subst is characters 30–42 of st.
            // Names shorter than these offsets throw ArgumentOutOfRangeException.
            string st = filename.Substring(0, filename.Length - 7);
            int rightlength = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath.Length + 10;
            string Subst = st.Substring(rightlength);

            // Any file left in temp under the target name is removed before extraction.
            File.Delete(sXmlPath + Subst + ".xml");
            // FileName is used here as the archive path. The entry named Subst.xml is extracted
            // into the temp directory and loaded from there.
            Zip.UnZipFile(this.filename, sXmlPath, Subst + ".xml");

            // The extracted copy is deleted right after parsing, so only the in-memory document
            // remains.
            _schemaXml.Load(sXmlPath + Subst + ".xml");
            if (_schemaXml == null) return;
            File.Delete(sXmlPath + Subst + ".xml");

            // Finds the root by its AGSchema namespace; without such an element the method
            // returns, and any schema previously in currentAGSchema is kept.
            XmlElement rootElement = GetXmlElementByID("AGSchema");
            if (rootElement == null) return;

       
            XmlNode xmlnodeSchema = null;
            XmlNodeList rootElenodes = rootElement.ChildNodes;

            // From here on the previous schema is replaced, and its rule list must exist before
            // getRulesNodes adds to it.
            currentAGSchema = new AGSchema();

            currentAGSchema.AllRules = new List<AGRule>();

            for (int index = 0; index < rootElenodes.Count; index++)
            {
                if (rootElenodes[index].Name.ToUpper() == "Schema".ToUpper())
                {
                    xmlnodeSchema = rootElement.ChildNodes[index];
                    // inum and fnum are reused by every attribute parse below; a value that fails
                    // to parse leaves that property unchanged rather than setting it to the zero
                    // that TryParse outputs.
                    int inum = -1;
                    float fnum = 0;
                    // CID, SchemaKey and Name must be present, or the lookup yields null and
                    // throws; all later attributes are optional and checked with HasAttribute
                    // first.
                    if (int.TryParse(rootElenodes[index].Attributes["CID"].Value, out inum))
                    {
                        currentAGSchema.CID = inum;
                    }
                    currentAGSchema.SchemaKey = rootElenodes[index].Attributes["SchemaKey"].Value;
                    currentAGSchema.Name = rootElenodes[index].Attributes["Name"].Value;

                    DateTime dt = DateTime.MinValue;
                    if ((xmlnodeSchema as XmlElement).HasAttribute("CreateTime"))
                    {
                        if (rootElenodes[index].Attributes["CreateTime"].Value.ToString() == null)
                        {
                            currentAGSchema.CreateTime = DateTime.Now;
                        }
                        else
                        {
                            // Reads back the yyyy-MM-dd HH:mm:ss text written by SaveSchemaToXml;
                            // a value that does not parse leaves CreateTime as constructed.
                            if (DateTime.TryParse(rootElenodes[index].Attributes["CreateTime"].Value.ToString(), out dt))
                            {
                                currentAGSchema.CreateTime = dt;
                            }
                        }
                    }
                    if ((xmlnodeSchema as XmlElement).HasAttribute("UpdateTime"))
                    {
                        if (rootElenodes[index].Attributes["UpdateTime"].Value.ToString() == null)
                        {
                            currentAGSchema.UpdateTime = DateTime.Now;
                        }
                        else
                        {
                            if (DateTime.TryParse(rootElenodes[index].Attributes["UpdateTime"].Value.ToString(), out dt))
                            {
                                currentAGSchema.UpdateTime = dt;
                            }
                        }
                    }
                    if ((xmlnodeSchema as XmlElement).HasAttribute("ScopeCount"))
                    {
                        if (rootElenodes[index].Attributes["ScopeCount"].Value.ToString() == null)
                        {
                            currentAGSchema.ScopeCount = 0;
                        }
                        else
                        {
                            if (int.TryParse(rootElenodes[index].Attributes["ScopeCount"].Value, out inum))
                            {
                                currentAGSchema.ScopeCount = inum;
                            }
                        }

                    }
                    if ((xmlnodeSchema as XmlElement).HasAttribute("RuleCount"))
                    {
                        if (rootElenodes[index].Attributes["RuleCount"].Value.ToString() == null)
                        {
                            currentAGSchema.RuleCount = 0;
                        }
                        else
                        {
                            if (int.TryParse(rootElenodes[index].Attributes["RuleCount"].Value, out inum))
                            {
                                currentAGSchema.RuleCount = inum;
                            }
                        }
                    }
                    if ((xmlnodeSchema as XmlElement).HasAttribute("Version"))
                    {
                        if (rootElenodes[index].Attributes["Version"].Value.ToString() == null)
                        {
                            currentAGSchema.Version = 0.1f;
                        }
                        else
                        {
                            if (float.TryParse(rootElenodes[index].Attributes["Version"].Value, out fnum))
                            {
                                currentAGSchema.Version = fnum;
                            }
                        }
                    }
                    if ((xmlnodeSchema as XmlElement).HasAttribute("Status"))
                    {
                        if (rootElenodes[index].Attributes["Status"].Value.ToString() == null)
                        {
                            currentAGSchema.Status = "1";
                        }
                        else
                        {
                            // Status is taken as raw text; no parsing or checking is applied.
                            currentAGSchema.Status = rootElenodes[index].Attributes["Status"].Value;
                        }
                    }
                    if ((xmlnodeSchema as XmlElement).HasAttribute("Modified"))
                    {
                        if (rootElenodes[index].Attributes["Modified"].Value.ToString() == null)
                        {
                            currentAGSchema.Modified = 0;
                        }
                        else
                        {
                            if (int.TryParse(rootElenodes[index].Attributes["Modified"].Value, out inum))
                            {
                                currentAGSchema.Modified = inum;
                            }
                        }

                    }

                    //获取【Schema】节点下的【规则】【方案下的作用域】节点
                    XmlNodeList childNodesAGRuleOrSchemaScope = rootElenodes[index].ChildNodes;//获取【规则】节点、【方案下的作用域】节点
                    // The schema attributes, SchemaKey above all, are read before this loop
                    // because getRulesNodes copies SchemaKey into every rule it builds.
                    for (int i = 0; i < childNodesAGRuleOrSchemaScope.Count; i++)
                    {
                        XmlNodeList childNodesAllrulesOrScopes;
                        // If several Schema elements exist, each one overwrites the scalar
                        // properties and appends its rules and scopes to the same lists.
                        if (childNodesAGRuleOrSchemaScope[i].Name.ToUpper() == "AllRules".ToUpper())//获取【规则】节点
                        {
                            childNodesAllrulesOrScopes = childNodesAGRuleOrSchemaScope[i].ChildNodes;
                            getRulesNodes(childNodesAllrulesOrScopes);
                        }
                        else if (childNodesAGRuleOrSchemaScope[i].Name.ToUpper() == "Scopes".ToUpper())//获取【方案下的作用域】节点
                        {
                            childNodesAllrulesOrScopes = childNodesAGRuleOrSchemaScope[i].ChildNodes;
                            getSchemaScopeNodes(childNodesAllrulesOrScopes);
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 当前方案文件中包含指定XML元素的节点
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private XmlElement GetXmlElementByID(string ID)
        {
            // The wildcard local name with ID as the namespace URI matches every element in that
            // namespace; only the first match in document order is returned.
            XmlNodeList nodes = _schemaXml.GetElementsByTagName("*", ID);
            if (nodes != null && nodes.Count > 0)
            {
                if (nodes[0].NodeType == XmlNodeType.Element)
                    return nodes[0] as XmlElement;
            }
            return null;
        }
    }
}
