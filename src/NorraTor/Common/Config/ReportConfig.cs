/*
 * Builds a collection of report settings, at construction, from an XML resource embedded in the
 * executing assembly. The constructor runs the parser, which asks the lookup helper to load that
 * resource and return the first element in the "AGRoot" namespace. It then turns each matching
 * ReportSettings child into a settings object with its Column entries. The custom and Eid columns
 * are kept apart from the regular column list, and visible regular columns get running display
 * indexes.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using NorraTor.Entity;

namespace NorraTor.Common.Config
{
    public class ReportConfig
    {
        /// <summary>
        /// Replaced by a fresh document each time GetXmlElementByID runs.
        /// </summary>
        private XmlDocument _configXml = null;
        /// <summary>
        /// Filled once by the constructor; the property hands out this same instance, so changes
        /// made by a caller are seen by every other user of this object.
        /// </summary>
        private ReportSettingsCollection _allReportSettings = new ReportSettingsCollection();

        /// <summary>
        /// 报表配置文件类
        /// </summary>
        public ReportConfig()
        {
            // If the resource is missing, the collection stays empty. Attributes read without a
            // HasAttribute check must exist on every matching node, or the indexer returns null
            // and reading Value throws.
            GetAllReportSettingsFromConfig();
        }

        /// <summary> 
        /// 所有报表配置
        /// </summary>
        public ReportSettingsCollection AllReportSettings
        {
            get { return _allReportSettings; }
        }

        /// <summary> 
        /// 从配置文件中读出所有报表配置
        /// </summary>
        private void GetAllReportSettingsFromConfig()
        {
            // The argument is passed on as a namespace URI, not as an id attribute value.
            XmlElement xmlElement = GetXmlElementByID("AGRoot");
            // Null means the resource was missing or held no element in that namespace, and
            // nothing is added.
            if (xmlElement != null && xmlElement.ChildNodes != null)
            {
                #region 每个渠道
                // Only direct children of the root are scanned. The element name is compared
                // ignoring case, but ReportSource must be exactly "AG".
                for (int i = 0; i < xmlElement.ChildNodes.Count; i++)
                {
                    //报表配置级
                    if (xmlElement.ChildNodes[i].Name.ToUpper() == "ReportSettings".ToUpper() &&
                        xmlElement.ChildNodes[i].Attributes["ReportSource"].Value == "AG")
                    {
                        ReportSettings reportSettings = new ReportSettings();
                        reportSettings.ReportSource = xmlElement.ChildNodes[i].Attributes["ReportSource"].Value;
                        reportSettings.GrainName = xmlElement.ChildNodes[i].Attributes["GrainName"].Value;
						reportSettings.ReportType = xmlElement.ChildNodes[i].Attributes["ReportType"].Value;

						// A blank or whitespace value leaves the property at its default; any
						// other value must be an integer, because int.Parse throws on anything
						// else.
						if (xmlElement.ChildNodes[i].Attributes["ClickCol"].Value.Trim() != string.Empty)
						{
							reportSettings.ClickCol = int.Parse(xmlElement.ChildNodes[i].Attributes["ClickCol"].Value.ToString());
						}
						if (xmlElement.ChildNodes[i].Attributes["ImpressCol"].Value.Trim() != string.Empty)
						{
							reportSettings.ImpressCol = int.Parse(xmlElement.ChildNodes[i].Attributes["ImpressCol"].Value.ToString());
						}
						if (xmlElement.ChildNodes[i].Attributes["AVGRankCol"].Value.Trim() != string.Empty)
						{
							reportSettings.AVGRankCol = int.Parse(xmlElement.ChildNodes[i].Attributes["AVGRankCol"].Value.ToString());
						}

                        //添加到所有报表配置对象集合
                        _allReportSettings.Add(reportSettings);

                        // indexColumn numbers visible regular columns for display, and index
                        // counts the columns added to Columns.
                        int indexColumn = 0;//抛除HideCol的ColumnIndex
                        int index = 0;//有DefaultCheck为true则赋值给ColumnRealIndex

                        //报表列配置级
                        for (int j = 0; j < xmlElement.ChildNodes[i].ChildNodes.Count; j++)
                        {
                            XmlNode sourceReportNode = xmlElement.ChildNodes[i].ChildNodes[j];
                            if (sourceReportNode.Name.ToUpper() == "Column".ToUpper())
                            {
                                Column col = new Column();
                                // For a regular column this is its position in Columns. A custom
                                // or Eid column gets the position the next regular column will
                                // take.
                                col.ColumnRealIndex = index;
                                col.ColumnName = sourceReportNode.Attributes["Name"].Value.ToString();
                                col.DefaultItem = sourceReportNode.Attributes["DefaultItem"].Value.ToUpper().Trim() == "TRUE";
                                // Only "false", in any case, hides a column; every other value
                                // leaves it visible.
                                col.Hidden = sourceReportNode.Attributes["Visible"].Value.ToUpper().Trim() == "FALSE";
                                col.Const = sourceReportNode.Attributes["Const"].Value.ToUpper().Trim() == "TRUE";
                                col.AllowGroup = sourceReportNode.Attributes["AllowGroup"].Value.ToUpper().Trim() == "TRUE";
                                if ((sourceReportNode as XmlElement).HasAttribute("RevenueCol"))
                                {
                                    col.RevenueCol = sourceReportNode.Attributes["RevenueCol"].Value.ToUpper().Trim() == "TRUE";
                                }
                                double width = 12;
                                double.TryParse(sourceReportNode.Attributes["ColumnWidth"].Value, out width);
                                col.ColumnWidth = width;
                                col.CalculateFormula = sourceReportNode.Attributes["CalculateFormula"].Value.ToUpper().Trim();
                                col.Format = sourceReportNode.Attributes["Format"].Value.Trim();
                                // SpecialIndex, TimesValue, ColumnType, DefaultChecked and Device
                                // are set only when their attribute is present, and otherwise keep
                                // the Column defaults.
                                if ((sourceReportNode as XmlElement).HasAttribute("Special"))
                                {
                                    int s = -1;
                                    int.TryParse(sourceReportNode.Attributes["Special"].Value, out s);
                                    col.SpecialIndex = s;
                                }

                                if ((sourceReportNode as XmlElement).HasAttribute("TimesValue"))
                                {
                                    float value = 1;
                                    float.TryParse(sourceReportNode.Attributes["TimesValue"].Value, out value);
                                    col.TimesValue = value;
                                }

                                // Visible columns get consecutive indexes and hidden ones do not
                                // take a slot. For Visible values true, false, true, the first and
                                // third columns get 0 and 1.
                                if (!col.Hidden)
                                {
                                    col.ColumnIndex = indexColumn;
                                    indexColumn++;
                                }
                                if ((sourceReportNode as XmlElement).HasAttribute("type"))
                                {
                                    col.ColumnType = sourceReportNode.Attributes["type"].Value.Trim().ToLower();
                                }
                                if ((sourceReportNode as XmlElement).HasAttribute("DefualtChecked"))
                                {
                                    col.DefaultChecked = sourceReportNode.Attributes["DefualtChecked"].Value.ToUpper().Trim() == "TRUE";
                                }
                                if ((sourceReportNode as XmlElement).HasAttribute("Device"))
                                {
                                    int device = -1;
                                    int.TryParse(sourceReportNode.Attributes["Device"].Value, out device);
                                    col.Device = device;
                                }
                                // CustomCol is checked before EidCol, so a node with both
                                // attributes is treated only as the custom column. A later custom
                                // column replaces an earlier one on the same settings.
                                if ((sourceReportNode as XmlElement).HasAttribute("CustomCol"))
                                {
                                    col.IsCustomCol = sourceReportNode.Attributes["CustomCol"].Value.ToUpper().Trim() == "TRUE";
                                    reportSettings.CustomColumn = col;
                                    // This returns the slot taken above. With regular A visible,
                                    // then a visible custom C, then regular B, A gets 0, and C and
                                    // B both get 1.
                                    if (!col.Hidden) indexColumn--;
                                }
                                else if ((sourceReportNode as XmlElement).HasAttribute("EidCol"))
                                {
                                    col.IsEidCol = sourceReportNode.Attributes["EidCol"].Value.ToUpper().Trim() == "TRUE";
                                    reportSettings.EidColumn = col;
                                    if (!col.Hidden) indexColumn--;
                                }
                                else
                                {
                                    //把配置中所有的列添加到Columns属性(报表配置对象)集合
                                    reportSettings.Columns.Add(col);
                                    index++;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary> 
        /// 获得配置文件对应ID的XmlElement
        /// </summary>
        /// <param name="ID">指定ID</param>
        private XmlElement GetXmlElementByID(string ID)
        {
            _configXml = new XmlDocument();
            // The name must match the manifest resource name exactly; a null stream means the
            // parser adds nothing.
            Stream reportConfigStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorraTor.Common.Config.ReportConfig.AGReportConfig.xml");

            if (reportConfigStream == null)
            {
                return null;
            }

            _configXml.Load(reportConfigStream);

            // With this overload, "*" matches any local name and ID is the namespace URI. The
            // result lists every element in that namespace in document order, and only the first
            // is used.
            XmlNodeList tempNodeList = _configXml.GetElementsByTagName("*", ID);
            if (tempNodeList != null && tempNodeList.Count > 0)
            {
                // The node type check guards the cast, so a non-element first match returns null.
                if (tempNodeList[0].NodeType == XmlNodeType.Element)
                    return tempNodeList[0] as XmlElement;
            }

            return null;
        }

    }

}
