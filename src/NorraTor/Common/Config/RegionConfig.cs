/*
 * Parses the embedded region.xml and keeps the result in one shared instance. The result is a flat
 * list of region nodes for a tree, plus name-to-code and code-to-name maps for three search
 * engines. Under the RegionSettings root, first-level elements become tree roots. Their children
 * become second-level nodes carrying Code (used for the Baidu maps), qihoo and sogou codes, and
 * the children of those become third-level nodes with Code and qihoo only. Parsing happens once,
 * in the private constructor reached through GetInstance; any failure is logged and leaves
 * whatever was read before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using NorraTor.Entity.Config;
using NorraTor.Function;

namespace NorraTor.Common.Config
{
    public class RegionConfig
    {
        private static RegionConfig instance = null;
        /// <summary>
        /// Lazily creates the instance, so the first call parses the XML; later calls return the
        /// same object, even one whose load stopped on an error.
        /// </summary>
        public static RegionConfig GetInstance()
        {
            if (instance == null)
            {
                instance = new RegionConfig();
            }
            return instance;
        }


        /// <summary>
        /// Region name to Baidu code, filled from the Code attribute at the second and third
        /// levels; a name repeated across those levels makes Add throw and ends the load.
        /// </summary>
        private Dictionary<string, int> baiduRegionMap;
        /// <summary>
        /// 百度地区类型键值对
        /// </summary>
        public Dictionary<string, int> BaiduRegionMap
        {
            get { return baiduRegionMap; }
            set { baiduRegionMap = value; }
        }

        /// <summary>
        /// Region name to qihoo code, filled from both lower levels; a repeated name makes Add
        /// throw, as with BaiduRegionMap.
        /// </summary>
        private Dictionary<string, int> qihooRegionMap;
        /// <summary>
        /// 360地区类型键值对
        /// </summary>
        public Dictionary<string, int> QihooRegionMap
        {
            get { return qihooRegionMap; }
            set { qihooRegionMap = value; }
        }

        /// <summary>
        /// Region name to sogou code, filled from the second level only; a name already present is
        /// skipped silently, so the first code read for it stays.
        /// </summary>
        private Dictionary<string, int> sogouRegionMap;
        /// <summary>
        /// 搜狗地区类型键值对
        /// </summary>
        public Dictionary<string, int> SogouRegionMap
        {
            get { return sogouRegionMap; }
            set { sogouRegionMap = value; }
        }


        /// <summary>
        /// Baidu code to region name; a repeated Baidu code also makes Add throw and ends the load.
        /// </summary>
        private Dictionary<int, string> baiduRegionMap_codekey;
        /// <summary>
        /// 百度地区类型键值对
        /// </summary>
        public Dictionary<int, string> BaiduRegionMap_codekey
        {
            get { return baiduRegionMap_codekey; }
            set { baiduRegionMap_codekey = value; }
        }

        /// <summary>
        /// Qihoo code to region name; when several regions share a code, the first one read keeps
        /// it and the later ones appear only in QihooRegionMap.
        /// </summary>
        private Dictionary<int, string> qihooRegionMap_codekey;
        /// <summary>
        /// 360地区类型键值对
        /// </summary>
        public Dictionary<int, string> QihooRegionMap_codekey
        {
            get { return qihooRegionMap_codekey; }
            set { qihooRegionMap_codekey = value; }
        }

        /// <summary>
        /// Sogou code to region name, second level only; the first region read for a shared code
        /// keeps it.
        /// </summary>
        private Dictionary<int, string> sogouRegionMap_codekey;
        /// <summary>
        /// 搜狗地区类型键值对
        /// </summary>
        public Dictionary<int, string> SogouRegionMap_codekey
        {
            get { return sogouRegionMap_codekey; }
            set { sogouRegionMap_codekey = value; }
        }

        /// <summary>
        /// Flat list of roots (Pid 0) and second-level nodes; third-level nodes live only in the
        /// Children list of their second-level node and link back through Pid.
        /// </summary>
        private List<RegionNode> treeListSource = null;
        public List<RegionNode> TreeListSource
        {
            get { return treeListSource; }
            set { treeListSource = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private RegionConfig()
        {
            try
            {
                BaiduRegionMap = new Dictionary<string, int>();
                QihooRegionMap = new Dictionary<string, int>();
                SogouRegionMap = new Dictionary<string, int>();

                BaiduRegionMap_codekey = new Dictionary<int, string>();
                QihooRegionMap_codekey = new Dictionary<int, string>();
                SogouRegionMap_codekey = new Dictionary<int, string>();

                TreeListSource = new List<RegionNode>();

                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorraTor.Common.Config.region.xml"))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(stream);
                    {
                        // 遍历指定节点下所有的子节点
                        foreach (XmlNode parentNode in xmlDoc.ChildNodes)
                        {
                            if (parentNode.Name == "RegionSettings")
                            {
                                foreach (XmlNode node in parentNode.ChildNodes)
                                {
                                    RegionNode rootnode = new RegionNode();
                                    rootnode.Pid = 0;
                                    rootnode.Id = Convert.ToInt32(node.Attributes["Code"].Value);
                                    rootnode.Des = node.Attributes["Name"].Value;
                                    TreeListSource.Add(rootnode);
                                    foreach (XmlNode cchild in node.ChildNodes)
                                    {
                                        string baiduCode = cchild.Attributes["Code"].Value;
                                        string qihooCode = cchild.Attributes["qihoo"].Value;
                                        string sogouCode = cchild.Attributes["sogou"].Value;
                                        string regionName = cchild.Attributes["Name"].Value;
                                        RegionNode node1 = new RegionNode();
                                        // A second-level Id is its Baidu code and its Pid is the
                                        // root's Code, which is how the flat list encodes the
                                        // tree.
                                        node1.Pid = rootnode.Id;
                                        node1.Id = Convert.ToInt32(baiduCode);
                                        node1.Des = regionName;

                                        if (!string.IsNullOrEmpty(baiduCode))
                                        {
                                            BaiduRegionMap.Add(regionName, Convert.ToInt32(baiduCode));
                                            BaiduRegionMap_codekey.Add(Convert.ToInt32(baiduCode), regionName);
                                        }
                                        if (!string.IsNullOrEmpty(qihooCode))
                                        {
                                            int code = Convert.ToInt32(qihooCode);
                                            QihooRegionMap.Add(regionName, code);
                                            // Example: two regions with qihoo code 12 both go into
                                            // QihooRegionMap, while QihooRegionMap_codekey maps 12
                                            // to whichever was read first.
                                            if (!QihooRegionMap_codekey.ContainsKey(code))
                                                QihooRegionMap_codekey.Add(code, regionName);
                                            else
                                            {
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(sogouCode) && !SogouRegionMap.ContainsKey(regionName))
                                        {
                                            int code = Convert.ToInt32(sogouCode);
                                            SogouRegionMap.Add(regionName, code);
                                            if (!SogouRegionMap_codekey.ContainsKey(code))
                                                SogouRegionMap_codekey.Add(code, regionName);
                                            else
                                            {

                                            }
                                        }




                                        List<RegionNode> children = new List<RegionNode>();
                                        foreach (XmlNode c in cchild.ChildNodes)
                                        {
                                            string bdCode = c.Attributes["Code"].Value;
                                            string qhCode = c.Attributes["qihoo"].Value;
                                            string regionName3 = c.Attributes["Name"].Value;
                                            RegionNode node3 = new RegionNode();
                                            node3.Pid = node1.Id;
                                            // A third-level node with no Baidu code takes its
                                            // qihoo code as Id, so Ids in one Children list may
                                            // come from either scheme.
                                            node3.Id = string.IsNullOrEmpty(bdCode) ? Convert.ToInt32(qhCode) : Convert.ToInt32(bdCode);
                                            node3.Des = regionName3;
                                            children.Add(node3);
                                            if (!string.IsNullOrEmpty(bdCode))
                                            {
                                                BaiduRegionMap.Add(regionName3, Convert.ToInt32(bdCode));
                                                BaiduRegionMap_codekey.Add(Convert.ToInt32(bdCode), regionName3);
                                            }
                                            if (!string.IsNullOrEmpty(qhCode))
                                            {
                                                int code = Convert.ToInt32(qhCode);
                                                QihooRegionMap.Add(regionName3, Convert.ToInt32(qhCode));
                                                if (!QihooRegionMap_codekey.ContainsKey(code))
                                                {
                                                    QihooRegionMap_codekey.Add(Convert.ToInt32(qhCode), regionName3);
                                                }
                                                else
                                                {
                                                }
                                            }








                                        }
                                        // Each second-level node enters the flat list only after
                                        // its children are attached, right after its root or its
                                        // preceding sibling.
                                        node1.Children = children;

                                        TreeListSource.Add(node1);
                                    }

                                }

                            }




                        }

                    }
                }

            }

            catch (System.Exception ex)
            {
                // Only the message is logged and the exception does not reach the caller, so the
                // partly filled maps and list stay in use.
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Builds an empty table with int pid and id columns and string des and cids columns,
        /// matching RegionNode's Pid, Id and Des plus a cids text column.
        /// </summary>
        private DataTable CreateTable()
        {

            DataTable dt = new DataTable()
            {
                Columns =
                            {
                                { "pid", typeof(int) },
                                { "id", typeof(int) },
                                { "des", typeof(string) },
                                { "cids", typeof(string) }
                            }
            };
            return dt;
        }
    }
}
