/*
 * Keeps one shared object that reads tuning values from config\commonConfig.xml, a path relative
 * to the working directory, and writes a default file when none exists. GetInstance builds the
 * object when none exists or the file has vanished. It then reloads the whole file on every call
 * and passes the minimum threads, maximum threads and wait time to CLLog.Error. The integer
 * getters scan the loaded XmlDocument; when their element is missing, they append it with a
 * default and save the file back. Load must have run before any getter, because each reads the
 * document field.
 */
using NorraTor.Function;
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace AGBaseUtils.Utils
{
    public class CommonConfig
    {
        /// <summary>
        /// Taken only around the second check in GetInstance, so threads that both saw a null
        /// instance or a missing file construct one at a time.
        /// </summary>
        private static object instanceLock = new object();
        /// <summary>
        /// Replaced whenever the file is missing, so deleting the file makes the next GetInstance
        /// regenerate defaults and hand out a new object.
        /// </summary>
        private static CommonConfig _innerConfig = null;
        /// <summary>
        /// Element and attribute names used both when writing defaults and when reading; renaming
        /// one changes what an existing file must contain to be found.
        /// </summary>
        private string elem_root = "config";
        private string elem_stopwatch = "smb_stopwatch";
        private string attr_watch = "watch";

        private string elem_bid_wait_time = "bid_wait_time";
        private string attr_time = "time";

        private string elem_max_thread = "max_thread";
        /// <summary>
        /// Shared by the max_thread and min_thread elements; each element carries its own attribute
        /// of this name.
        /// </summary>
        private string attr_thread = "thread";
        private string elem_min_thread = "min_thread";

        private string ele_max_crawl_cnt = "max_crawl_cnt";
        private string attr_common_value = "value";

        /// <summary>
        /// Null until Load succeeds. The integer getters catch the resulting exception and return
        /// their defaults, while WatchAvailable has no handler and lets it escape.
        /// </summary>
        private XmlDocument document = null;

        /// <summary>
        /// Only creates what is absent: an existing file is never overwritten, so edited values
        /// survive restarts.
        /// </summary>
        private CommonConfig()
        {
            if (!Directory.Exists("config"))
                Directory.CreateDirectory("config");

            if (!File.Exists("config\\commonConfig.xml"))
            {
                createDefaultValues();
            }
        }

        public static CommonConfig GetInstance()
        {
            try
            {
                if (_innerConfig == null || !File.Exists("config\\commonConfig.xml"))
                {
                    lock (instanceLock)
                    {
                        if (_innerConfig == null || !File.Exists("config\\commonConfig.xml"))
                        {
                            _innerConfig = new CommonConfig();
                        }
                    }
                }

                // Runs on every call, not only after construction, so edits to the file show up at
                // the next GetInstance. A malformed or missing file makes Load throw; the catch
                // below reports it and the object keeps its previous document, which is still null
                // for a newly built one.
                _innerConfig.Load();

                // Reading these properties can itself append missing elements and save the file.
                CLLog.Error("线程池最小线程数：" + _innerConfig.MinThread);
                CLLog.Error("线程池最大线程数：" + _innerConfig.MaxThread);
                CLLog.Error("调价等待时间：" + _innerConfig.WaitTime);

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return _innerConfig;
        }

        /// <summary>
        /// Builds a config root with five child elements and saves it. Any failure is reported and
        /// swallowed, and Load later throws on the missing file. The thread defaults written here
        /// are 23, which MaxThread and MinThread clamp to 20 when read.
        /// </summary>
        private void createDefaultValues()
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                XmlElement xe = null;
                XmlAttribute xa = null;

                XmlDeclaration xdl = xd.CreateXmlDeclaration("1.0", "utf-8", null);
                xd.AppendChild(xdl);
                xe = xd.CreateElement(elem_root);
                xd.AppendChild(xe);

                // Fetches the root element just appended, so the children below land inside it
                // rather than beside it.
                XmlNode xn = xd.SelectSingleNode(elem_root);

                xe = xd.CreateElement(elem_stopwatch);
                xa = xd.CreateAttribute(attr_watch);
                xa.Value = "off";
                xe.Attributes.Append(xa);
                xn.AppendChild(xe);

                xe = xd.CreateElement(elem_bid_wait_time);
                xa = xd.CreateAttribute(attr_time);
                xa.Value = "12";
                xe.Attributes.Append(xa);
                xn.AppendChild(xe);

                xe = xd.CreateElement(elem_max_thread);
                xa = xd.CreateAttribute(attr_thread);
                xa.Value = "23";
                xe.Attributes.Append(xa);
                xn.AppendChild(xe);

                xe = xd.CreateElement(elem_min_thread);
                xa = xd.CreateAttribute(attr_thread);
                xa.Value = "23";
                xe.Attributes.Append(xa);
                xn.AppendChild(xe);

                xe = xd.CreateElement(ele_max_crawl_cnt);
                xa = xd.CreateAttribute(attr_common_value);
                xa.Value = "10";
                xe.Attributes.Append(xa);

                xn.AppendChild(xe);

                xd.Save("config\\commonConfig.xml");
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Parses into a local first, so a parse failure leaves the previously loaded document in
        /// place.
        /// </summary>
        public void Load()
        {
            XmlDocument loaded = new XmlDocument();
            loaded.Load("config\\commonConfig.xml");
            document = loaded;
        }

        public XmlDocument Document
        {
            get { return document; }
        }

        /// <summary>
        /// 爬虫并发数
        /// </summary>
        public int SemaphoreCnt
        {
            get
            {
                // The default covers a missing root or attribute, where the exception fires before
                // TryParse runs. A present but non-numeric value is different: TryParse writes 0,
                // so "abc" yields 0, not 10, and no bounds are applied.
                int semapCnt = 10;
                try
                {
                    XmlNode xn = document.SelectSingleNode(elem_root);
                    bool b = false;
                    // Only direct children of the root are scanned and the first matching name
                    // wins; a duplicate element later in the file is ignored.
                    foreach (XmlNode x in xn.ChildNodes)
                    {
                        if (x.Name == ele_max_crawl_cnt)
                        {
                            string t = x.Attributes[attr_common_value].Value;
                            int.TryParse(t, out semapCnt);
                            b = true;
                            break;
                        }
                    }

                    // Missing element: append it with "10" and save, so the file gains the key the
                    // first time it is read; the return is still the default 10.
                    if (!b)
                    {
                        XmlElement xe = document.CreateElement(ele_max_crawl_cnt);
                        XmlAttribute xa = document.CreateAttribute(attr_common_value);
                        xa.Value = "10";
                        xe.Attributes.Append(xa);
                        xn.AppendChild(xe);
                        document.Save("config\\commonConfig.xml");
                    }
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                }

                return semapCnt;
            }
        }

        /// <summary>
        /// 秒表是否可用
        /// </summary>
        public bool WatchAvailable
        {
            get
            {
                bool b = false;

                XmlNode xn = document.SelectSingleNode(elem_root);
                XmlNode watchNode = xn.SelectSingleNode(elem_stopwatch);
                string v = watchNode.Attributes[attr_watch].Value;

                // ToLower makes "ON" or "On" count; any other value, including an empty one, gives
                // false.
                if (v.ToLower() == "on")
                    b = true;
                else
                    b = false;

                return b;
            }
        }

        public int WaitTime
        {
            get
            {
                int intTime = 12;
                try
                {
                    XmlNode xn = document.SelectSingleNode(elem_root);
                    bool b = false;
                    foreach (XmlNode x in xn.ChildNodes)
                    {
                        if (x.Name == elem_bid_wait_time)
                        {
                            string t = x.Attributes[attr_time].Value;
                            int.TryParse(t, out intTime);
                            b = true;
                            break;
                        }
                    }

                    if (!b)
                    {
                        XmlElement xe = document.CreateElement(elem_bid_wait_time);
                        XmlAttribute xa = document.CreateAttribute(attr_time);
                        xa.Value = "12";
                        xe.Attributes.Append(xa);
                        xn.AppendChild(xe);
                        document.Save("config\\commonConfig.xml");
                    }
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                }

                // Values under 10, including the 0 TryParse leaves for non-numeric text, become
                // 12: "8" reads as 12, "15" as 15. There is no upper bound.
                if (intTime < 10)
                    intTime = 12;

                return intTime;
            }
        }

        public int MaxThread
        {
            get
            {
                int threadCnt = 20;
                try
                {
                    XmlNode xn = document.SelectSingleNode(elem_root);
                    bool b = false;
                    foreach (XmlNode x in xn.ChildNodes)
                    {
                        if (x.Name == elem_max_thread)
                        {
                            string t = x.Attributes[attr_thread].Value;
                            int.TryParse(t, out threadCnt);
                            b = true;
                            break;
                        }
                    }

                    // A missing element is written back as "20", unlike the "23" that
                    // createDefaultValues writes.
                    if (!b)
                    {
                        XmlElement xe = document.CreateElement(elem_max_thread);
                        XmlAttribute xa = document.CreateAttribute(attr_thread);
                        xa.Value = "20";
                        xe.Attributes.Append(xa);
                        xn.AppendChild(xe);
                        document.Save("config\\commonConfig.xml");
                    }
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                }

                // Clamped into 1 through 20: the file default "23" reads as 20, and "0" or text
                // that fails to parse (TryParse leaves 0) reads as 1.
                if (threadCnt > 20)
                    threadCnt = 20;

                if (threadCnt < 1)
                    threadCnt = 1;

                return threadCnt;
            }
        }

        public int MinThread
        {
            get
            {
                int threadCnt = 20;
                try
                {
                    XmlNode xn = document.SelectSingleNode(elem_root);
                    bool b = false;
                    foreach (XmlNode x in xn.ChildNodes)
                    {
                        if (x.Name == elem_min_thread)
                        {
                            string t = x.Attributes[attr_thread].Value;
                            int.TryParse(t, out threadCnt);
                            b = true;
                            break;
                        }
                    }

                    if (!b)
                    {
                        XmlElement xe = document.CreateElement(elem_min_thread);
                        XmlAttribute xa = document.CreateAttribute(attr_thread);
                        xa.Value = "20";
                        xe.Attributes.Append(xa);
                        xn.AppendChild(xe);
                        document.Save("config\\commonConfig.xml");
                    }
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                }

                // Same 1 through 20 clamp as MaxThread, applied on its own, so nothing here ties
                // MinThread to MaxThread.
                if (threadCnt > 20)
                    threadCnt = 20;

                if (threadCnt < 1)
                    threadCnt = 1;
                return threadCnt;
            }
        }
    }
}
