/*
 * Builds the report settings list from an XML file embedded in the assembly. The constructor runs
 * the parser once. The parser asks the lookup method for the root element, then turns each
 * ReportSettings child into a settings object and each Column grandchild into a column. The result
 * is exposed read-only through AllReportSettings and is not rebuilt after construction. The loaded
 * document is kept in a field that each lookup replaces.
 */
using System;
using System.Xml;
using System.Reflection;
using System.IO;

using NorraTor.Entity;

namespace NorraTor.Common.Config
{
    /// <summary>
    /// Config读取类
    /// </summary>
    public class AGConditionReportConfig
    {
        /// <summary>
        /// 用来读取xml的XmlDocument
        /// </summary>
        private XmlDocument _configXml = null;

        /// <summary>
        /// Filled only by the constructor's parse; it stays empty when the resource or the root
        /// element cannot be found.
        /// </summary>
        private ReportSettingsCollection _allReportSettings = new ReportSettingsCollection();
        public AGConditionReportConfig()
        {
            GetAllReportSettingsFromConfig();
        }

        /// <summary>
        /// 所有报表的配置信息
        /// </summary>
        public ReportSettingsCollection AllReportSettings
        {
            get { return _allReportSettings; }
        }

        /// <summary>
        /// 获取所有报表的设置
        /// </summary>
        private void GetAllReportSettingsFromConfig()
        {
            // The root is looked up once; if it is null, nothing is added and no exception is
            // raised.
            XmlElement agRootElement = GetXmlElementByID("AGRoot");
            if (agRootElement != null && agRootElement.ChildNodes != null)
            {
                XmlNode itemElement;
                for (int i = 0; i < agRootElement.ChildNodes.Count; i++)
                {
                    // Names are compared case-insensitively, and any other child node (other
                    // elements, comments, text) is skipped.
                    if (agRootElement.ChildNodes[i].Name.ToUpper() == "ReportSettings".ToUpper())
                    {
                        ReportSettings oriSettings = new ReportSettings();
                        // The six attributes read here are required: a missing one makes the
                        // indexer return null so reading Value throws, and int.Parse throws on
                        // non-numeric text, which aborts the constructor.
                        oriSettings.ReportSource = agRootElement.ChildNodes[i].Attributes["ReportSource"].Value;
                        oriSettings.GrainName = agRootElement.ChildNodes[i].Attributes["GrainName"].Value;
                        oriSettings.ReportType = agRootElement.ChildNodes[i].Attributes["ReportType"].Value;
                        oriSettings.ClickCol = int.Parse(agRootElement.ChildNodes[i].Attributes["ClickCol"].Value.ToString());
                        oriSettings.ImpressCol = int.Parse(agRootElement.ChildNodes[i].Attributes["ImpressCol"].Value.ToString());
                        oriSettings.AVGRankCol = int.Parse(agRootElement.ChildNodes[i].Attributes["AVGRankCol"].Value.ToString());
                        this._allReportSettings.Add(oriSettings);
                        int colIndex = 0;//列的绝对Index，不包含隐藏列及客户端自定义的列（主要为错位对齐列使用）
                        int colRealIndex = 0;//列的真实Index，包含隐藏列
                        for (int j = 0; j < agRootElement.ChildNodes[i].ChildNodes.Count; j++)
                        {
                            itemElement = agRootElement.ChildNodes[i].ChildNodes[j];
                            if (itemElement.Name.ToUpper() == "Column".ToUpper())
                            {
                                Column col = new Column();
                                // Only regular columns advance colRealIndex, so a custom or Eid
                                // column gets the same real index as the regular column that
                                // follows it.
                                col.ColumnRealIndex = colRealIndex;
                                col.ColumnName = itemElement.Attributes["Name"].Value.ToString();
                                // Only the text FALSE (any case, trimmed) hides a column; any
                                // other value keeps it visible. Name, Visible, Const, AllowGroup,
                                // ColumnWidth, CalculateFormula and Format must all be present or
                                // the read throws.
                                col.Hidden = (itemElement.Attributes["Visible"].Value.ToUpper().Trim() == "FALSE");
                                col.Const = (itemElement.Attributes["Const"].Value.ToUpper().Trim() == "TRUE");
                                col.AllowGroup = (itemElement.Attributes["AllowGroup"].Value.ToUpper().Trim() == "TRUE");
                                double colWidth = 12;
                                double.TryParse(itemElement.Attributes["ColumnWidth"].Value, out colWidth);
                                col.ColumnWidth = colWidth;
                                col.CalculateFormula = itemElement.Attributes["CalculateFormula"].Value.ToUpper().Trim();
                                col.Format = itemElement.Attributes["Format"].Value.Trim();
                                // Special and TimesValue are optional; when absent, the column
                                // keeps whatever default the Column type gives it.
                                if ((itemElement as XmlElement).HasAttribute("Special"))
                                {
                                    int special = -1;
                                    int.TryParse(itemElement.Attributes["Special"].Value, out special);
                                    col.SpecialIndex = special;
                                }

                                if ((itemElement as XmlElement).HasAttribute("TimesValue"))
                                {
                                    float i_timesValue = 1f;
                                    float.TryParse(itemElement.Attributes["TimesValue"].Value, out i_timesValue);
                                    col.TimesValue = i_timesValue;
                                }
                                
                                if (!col.Hidden)//如果是可显示的列，则在可显示数内递增
                                {
                                    col.ColumnIndex = colIndex;
                                    colIndex++;
                                }
                                // The optional type is stored trimmed and lowercased, while
                                // CalculateFormula above is stored uppercased, so comparisons
                                // elsewhere must match those cases.
                                if ((itemElement as XmlElement).HasAttribute("type"))
                                {
                                    col.ColumnType = itemElement.Attributes["type"].Value.Trim().ToLower();
                                }

                                // The attribute's presence, not its value, routes the column: even
                                // CustomCol="false" makes it the settings' CustomColumn rather
                                // than a regular column, and a later such column replaces an
                                // earlier one. A visible custom column hands back its display
                                // index, so visible A, custom C, visible B get ColumnIndex 0, 1,
                                // 1.
                                if ((itemElement as XmlElement).HasAttribute("CustomCol"))
                                {
                                    col.IsCustomCol = (itemElement.Attributes["CustomCol"].Value.ToUpper().Trim() == "TRUE");
                                    oriSettings.CustomColumn = col;
                                    if (!col.Hidden) colIndex--;
                                    
                                }
                                else if ((itemElement as XmlElement).HasAttribute("EidCol"))
                                {
                                    // Reached only when CustomCol is absent; the column is handled
                                    // the same way but ends up as EidColumn.
                                    col.IsEidCol = (itemElement.Attributes["EidCol"].Value.ToUpper().Trim() == "TRUE");
                                    oriSettings.EidColumn = col;
                                    if (!col.Hidden) colIndex--;
                                   
                                }
                                else
                                {
                                    // Only these columns enter Columns, in document order.
                                    oriSettings.Columns.Add(col);
                                    colRealIndex++;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 按照ID值获取相应节点表中的元素
        /// </summary>
        /// <param name="ID">指定的ID值</param>
        private XmlElement GetXmlElementByID(string ID)
        {
            // Each call reloads the embedded resource into a new document, which replaces the one
            // held in _configXml.
            this._configXml = new XmlDocument();
            System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"NorraTor.Common.Config.ReportConfig.ReportConfig.xml");
            if (stream == null)
            {
                // A missing resource yields null, which the caller treats as having no settings.
                return null;
            }
            _configXml.Load(stream);
            
            // This overload matches by local name and namespace URI, so "*" with ID selects every
            // element whose namespace URI equals ID. Only the first match is returned, and only if
            // it is an element.
            XmlNodeList matchingNodes = _configXml.GetElementsByTagName("*", ID);//获取所有节点
            if (matchingNodes != null && matchingNodes.Count > 0)
            {

                if (matchingNodes[0].NodeType == XmlNodeType.Element) return matchingNodes[0] as XmlElement;
            }
            return null;
        }
               
    }
}
