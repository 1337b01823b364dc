/*
 * Loads one settings stream into typed settings objects: a flattened region list, match-type and
 * quality lookups, per-view grid layout and info-panel assembly names, and checkbox lists for the
 * insert, find-replace and URL forms. The constructor fetches the stream for the given number,
 * hands it to ReadAppSettingsFromConfig, and closes it even when parsing throws.
 * ReadAppSettingsFromConfig walks the root's children by element name and sends each section to
 * one of the Trans* helpers, which build the objects from XML attributes. Every field starts null
 * and stays null when its section is absent, so any getter can return null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using AGBaseEntity;
using CALNOLIO;


namespace TeltaLix
{
    /// <summary>
    /// Each instance parses its stream once, in the constructor, and nothing re-reads it, so a
    /// changed settings file needs a new instance. Only AccountGraphSetting can be replaced after
    /// construction.
    /// </summary>
    public class AppSettingsHelper
    {
        /// <summary>
        /// Flattened region list in which each region's descendants come before it; see
        /// TransRegionSettings.
        /// </summary>
        private List<RegionSetting> _regionSettings = null;
        /// <summary>
        /// Maps a match type's Value, upper-cased with the current culture, to its Name attribute.
        /// </summary>
        private Dictionary<string, string> _matchTypeSettings = null;
        /// <summary>
        /// Maps a quality Value, upper-cased with the invariant culture, to its ImageIndex.
        /// </summary>
        private Dictionary<string, int> _qualitySettings = null;


        /// <summary>
        /// Taken from the first AccountGraph element under EditorSettings/AccountSettings.
        /// </summary>
        private AssemblySettings _accountGraphSetting = null;
        private EditorSettings _planViewSettings = null;
        private EditorSettings _unitViewSettings = null;
        private EditorSettings _keywordViewSettings = null;
        private EditorSettings _creativeViewSettings = null;
        private EditorSettings _sunlinkViewSettings = null;
        private EditorSettings _imageViewSettings = null;
        private EditorSettings _phoneViewSettings = null;
        /// <summary>
        /// Checkbox lists per form and entity: the InsertSettings, FindReplaceSettings and
        /// URLSettings sections each hold Keyword, Creative and Sublink children.
        /// </summary>
        private List<CheckBoxSettings> _keywordInsertFormSettings = null;
        private List<CheckBoxSettings> _creativeInsertFormSettings = null;
        private List<CheckBoxSettings> _sublinkInsertFormSettings = null;
        private List<CheckBoxSettings> _keywordFindReplaceFormSettings = null;
        private List<CheckBoxSettings> _creativeFindReplaceFormSettings = null;
        private List<CheckBoxSettings> _sublinkFindReplaceFormSettings = null;
        private List<CheckBoxSettings> _keywordURLFormSettings = null;
        private List<CheckBoxSettings> _creativeURLFormSettings = null;
        private List<CheckBoxSettings> _sublinkURLFormSettings = null;

        public AppSettingsHelper(int se)
        {
            Stream stream = null;
            try
            {
                // The number se picks which stream is read, and the finally block closes it
                // whether or not parsing succeeds.
                stream = AGResource.Instance().GetSettingStream(se);
                ReadAppSettingsFromConfig(stream);
            }
            finally
            {
                if (null != stream) stream.Close();
            }
        }

        public List<RegionSetting> Regions
        {
            get { return _regionSettings; }
        }

        public Dictionary<string, string> MatchTypeSettings
        {
            get
            {
                return _matchTypeSettings;
            }
        }

        public Dictionary<string, int> QualitySettings 
        {
            get 
            {
                return _qualitySettings;
            }
        }

        public AssemblySettings AccountGraphSetting
        {
            get { return _accountGraphSetting; }
            set { _accountGraphSetting = value; }
        }

        public EditorSettings PlanViewSettings 
        {
            get { return _planViewSettings; } 
        }

        public EditorSettings UnitViewSettings 
        {
            get { return _unitViewSettings; } 
        }

        public EditorSettings KeywordViewSettings 
        {
            get { return _keywordViewSettings; } 
        }

        public EditorSettings CreativeViewSettings 
        {
            get { return _creativeViewSettings; } 
        }

        public EditorSettings SublinkViewSettings 
        {
            get { return _sunlinkViewSettings; } 
        }

        public EditorSettings ImageViewSettings 
        {
            get { return _imageViewSettings; } 
        }

        public EditorSettings PhoneViewSettings
        {
            get { return _phoneViewSettings; }
        }

        public List<CheckBoxSettings> KeywordInsertFormSettings
        {
            get { return _keywordInsertFormSettings; }
        }

        public List<CheckBoxSettings> CreativeInsertFormSettings
        {
            get { return _creativeInsertFormSettings; }
        }

        public List<CheckBoxSettings> SublinkInsertFormSettings
        {
            get { return _sublinkInsertFormSettings; }
        }

        public List<CheckBoxSettings> KeywordFindReplaceFormSettings
        {
            get { return _keywordFindReplaceFormSettings; }
        }

        public List<CheckBoxSettings> CreativeFindReplaceFormSettings
        {
            get { return _creativeFindReplaceFormSettings; }
        }

        public List<CheckBoxSettings> SublinkFindReplaceFormSettings
        {
            get { return _sublinkFindReplaceFormSettings; }
        }

        public List<CheckBoxSettings> KeywordURLFormSettings
        {
            get { return _keywordURLFormSettings; }
        }

        public List<CheckBoxSettings> CreativeURLFormSettings
        {
            get { return _creativeURLFormSettings; }
        }

        public List<CheckBoxSettings> SublinkURLFormSettings
        {
            get { return _sublinkURLFormSettings; }
        }

        private static object _lock = new object();

        private void ReadAppSettingsFromConfig(Stream stream)
        {
            XmlDocument doc = new XmlDocument();

            doc.Load(stream);

            // The root element must be named exactly AppConfig, since XPath names are
            // case-sensitive; sections are read only from its direct children.
            XmlNode xNode = doc.SelectSingleNode(@"AppConfig");
            XmlNodeList nodes = xNode.ChildNodes;
            XmlElement xElem = null;
            #region
            // Sections are matched by name and unknown names are ignored. When a section repeats,
            // the later one overwrites whatever the earlier one set.
            foreach (XmlNode n1 in nodes)
            {
                if (string.Equals(n1.Name, @"RegionSettings", StringComparison.OrdinalIgnoreCase))
                {
                    // Top-level regions are given ParentCode 0.
                    _regionSettings = TransRegionSettings(n1, 0);
                }
                else if (string.Equals(n1.Name, @"EditorSettings"))
                {
                    #region
                    // EditorSettings is matched with the default ordinal comparison, so unlike its
                    // sibling sections its case must match exactly.
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        if (string.Equals(n2.Name, @"AccountSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (XmlNode n3 in n2.ChildNodes)
                            {
                                if (string.Equals(n3.Name, @"AccountGraph", StringComparison.OrdinalIgnoreCase))
                                {
                                    // The cast requires an element node. The break keeps the first
                                    // AccountGraph and skips any later ones.
                                    xElem = (XmlElement)n3;
                                    _accountGraphSetting = TransAssemblySettings(xElem);
                                    break;
                                }
                            }
                        }
                        else if (string.Equals(n2.Name, @"PlanSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            // Each TransViewSettings call makes a new EditorSettings, so a
                            // repeated view section replaces the earlier one instead of merging
                            // with it.
                            _planViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"UnitSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            _unitViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"KeywordSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            _keywordViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"CreativeSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            _creativeViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"SublinkSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            _sunlinkViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"ImageSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            _imageViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"PhoneSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            _phoneViewSettings = TransViewSettings(n2);
                        }
                        else if (string.Equals(n2.Name, @"InsertSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            // InsertSettings, FindReplaceSettings and URLSettings share one shape:
                            // Keyword, Creative and Sublink children, each holding checkbox
                            // elements. Other child names are skipped.
                            foreach (XmlNode n3 in n2.ChildNodes)
                            {
                                if (string.Equals(n3.Name, @"Keyword", StringComparison.OrdinalIgnoreCase))
                                {
                                    _keywordInsertFormSettings = TransCheckBoxSettings(n3);
                                }
                                else if (string.Equals(n3.Name, @"Creative", StringComparison.OrdinalIgnoreCase))
                                {
                                    _creativeInsertFormSettings = TransCheckBoxSettings(n3);
                                }
                                else if (string.Equals(n3.Name, @"Sublink", StringComparison.OrdinalIgnoreCase))
                                {
                                    _sublinkInsertFormSettings = TransCheckBoxSettings(n3);
                                }
                            }
                        }
                        else if (string.Equals(n2.Name, @"FindReplaceSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (XmlNode n3 in n2.ChildNodes)
                            {
                                if (string.Equals(n3.Name, @"Keyword", StringComparison.OrdinalIgnoreCase))
                                {
                                    _keywordFindReplaceFormSettings = TransCheckBoxSettings(n3);
                                }
                                else if (string.Equals(n3.Name, @"Creative", StringComparison.OrdinalIgnoreCase))
                                {
                                    _creativeFindReplaceFormSettings = TransCheckBoxSettings(n3);
                                }
                                else if (string.Equals(n3.Name, @"Sublink", StringComparison.OrdinalIgnoreCase))
                                {
                                    _sublinkFindReplaceFormSettings = TransCheckBoxSettings(n3);
                                }
                            }
                        }
                        else if (string.Equals(n2.Name, @"URLSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (XmlNode n3 in n2.ChildNodes)
                            {
                                if (string.Equals(n3.Name, @"Keyword", StringComparison.OrdinalIgnoreCase))
                                {
                                    _keywordURLFormSettings = TransCheckBoxSettings(n3);
                                }
                                else if (string.Equals(n3.Name, @"Creative", StringComparison.OrdinalIgnoreCase))
                                {
                                    _creativeURLFormSettings = TransCheckBoxSettings(n3);
                                }
                                else if (string.Equals(n3.Name, @"Sublink", StringComparison.OrdinalIgnoreCase))
                                {
                                    _sublinkURLFormSettings = TransCheckBoxSettings(n3);
                                }
                            }
                        }
                    }
                    #endregion
                }
                else if (string.Equals(n1.Name, @"MediaSettings", StringComparison.OrdinalIgnoreCase))
                {
                    #region
                    foreach (XmlNode n2 in n1.ChildNodes)
                    {
                        if (string.Equals(n2.Name, @"MatchTypeSettings", StringComparison.OrdinalIgnoreCase))
                        {
                            // A new dictionary is made for each MatchTypeSettings section, so a
                            // repeated section discards the entries of the earlier one.
                            _matchTypeSettings = new Dictionary<string, string>();

                            foreach (XmlNode n3 in n2.ChildNodes)
                            {
                                xElem = (XmlElement)n3;
                                // Two children whose Values are equal after upper-casing make Add
                                // throw ArgumentException, and every child must be an element for
                                // the cast to succeed.
                                _matchTypeSettings.Add(xElem.GetAttribute("Value").ToUpper(), xElem.GetAttribute("Name"));
                            }
                        }
                        else if (string.Equals(n2.Name, @"QualitySettings", StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (XmlNode n3 in n2.ChildNodes)
                            {
                                xElem = (XmlElement)n3;
                                // Created lazily and kept across repeated QualitySettings
                                // sections, so their entries accumulate. With no children, the
                                // field stays null.
                                if (_qualitySettings == null)
                                    _qualitySettings = new Dictionary<string, int>();

                                int ImageIndex = -1;
                                int.TryParse(xElem.GetAttribute("ImageIndex"), out ImageIndex);

                                // The key is upper-cased with the invariant culture, so
                                // Value="high" is stored as "HIGH".
                                _qualitySettings.Add(xElem.GetAttribute("Value").ToUpperInvariant(), ImageIndex);
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion
        }

        /// <summary>
        /// Recursively flattens nested Region elements into one list in post-order. For example,
        /// Region Code=1 containing Region Code=2 yields [2 with parent 1, 1 with parent
        /// parentcode]. Children not named Region are skipped.
        /// </summary>
        private List<RegionSetting> TransRegionSettings(XmlNode regionSettingsNode, int parentcode)
        {
            XmlElement xElem = null;
            List<RegionSetting> regions = new List<RegionSetting>();

            foreach (XmlNode node in regionSettingsNode.ChildNodes)
            {
                if (string.Equals(node.Name, @"Region", StringComparison.OrdinalIgnoreCase))
                {
                    RegionSetting r = new RegionSetting();

                    xElem = (XmlElement)node;
                    int t = 0;
                    // A missing or non-numeric Code leaves t at 0, and that 0 is also passed down
                    // as the ParentCode of this region's children.
                    int.TryParse(xElem.GetAttribute("Code"), out t);
                    r.Code = t;
                    r.ParentCode = parentcode;
                    r.RegionName = xElem.GetAttribute("Name");

                    // Any child node starts the recursion, and its own name filter then drops
                    // children that are not Region.
                    if (node.HasChildNodes)
                        regions.AddRange(TransRegionSettings(node, t));
                    regions.Add(r);
                }
            }

            return regions;
        }

        /// <summary>
        /// Builds one view's settings from its Grid and InfoPanel children. A missing child leaves
        /// that property unset, and a repeated one overwrites the earlier value.
        /// </summary>
        private EditorSettings TransViewSettings(XmlNode viewSettingsNode)
        {
            XmlElement xElem = null;
            EditorSettings editorSetting = new EditorSettings();

            foreach (XmlNode node in viewSettingsNode.ChildNodes)
            {
                if (string.Equals(node.Name, @"Grid", StringComparison.OrdinalIgnoreCase))
                {
                    xElem = (XmlElement)node;
                    // GetAttribute returns an empty string when LayoutFile is missing.
                    editorSetting.GridLayoutFileName = xElem.GetAttribute("LayoutFile");
                }
                else if (string.Equals(node.Name, @"InfoPanel", StringComparison.OrdinalIgnoreCase))
                {
                    xElem = (XmlElement)node;
                    editorSetting.InfoPanelSettings = TransAssemblySettings(xElem);
                }
            }

            return editorSetting;
        }

        /// <summary>
        /// Turns every child of a Keyword, Creative or Sublink node into one CheckBoxSettings, in
        /// document order. Every child must be an element, because each is cast to XmlElement.
        /// </summary>
        private List<CheckBoxSettings> TransCheckBoxSettings(XmlNode settingsNode)
        {
            List<CheckBoxSettings> settingsList = new List<CheckBoxSettings>();
            XmlElement xElem = null;
            CheckBoxSettings tempSettings = null;
            int size = 0;
            foreach (XmlNode n in settingsNode.ChildNodes)
            {
                xElem = (XmlElement)n;
                tempSettings = new CheckBoxSettings();
                tempSettings.Name = xElem.GetAttribute("Name");
                tempSettings.Target = xElem.GetAttribute("Target");
                tempSettings.Text = xElem.GetAttribute("Text");
                // Only the text TRUE, in any case, sets Checked. A missing attribute, "1" or "yes"
                // leaves it false.
                tempSettings.Checked = string.Equals(xElem.GetAttribute("Checked"), "TRUE", StringComparison.OrdinalIgnoreCase);

                // Width and Height are assigned only when they parse as integers; otherwise they
                // keep the new object's defaults. Reusing size is harmless because each parse
                // overwrites it.
                if (int.TryParse(xElem.GetAttribute("Width"), out size))
                {
                    tempSettings.Width = size;
                }
                if (int.TryParse(xElem.GetAttribute("Height"), out size))
                {
                    tempSettings.Height = size;
                }
                settingsList.Add(tempSettings);
            }

            return settingsList;
        }

        /// <summary>
        /// Copies AssemblyName and InstanceName, and missing attributes come back as empty strings.
        /// </summary>
        private AssemblySettings TransAssemblySettings(XmlElement xElem)
        {
            AssemblySettings assemblyInfo = new AssemblySettings();
            assemblyInfo.AssemblyName = xElem.GetAttribute("AssemblyName");
            assemblyInfo.InstanceName = xElem.GetAttribute("InstanceName");
            return assemblyInfo;
        }
    }
}
