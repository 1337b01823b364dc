/*
 * Loads per-media settings once from a common XML settings stream and turns them into service
 * objects on demand. The private constructor reads the stream and parses three sections into
 * dictionaries keyed by the SE number, and GetInstance guards that one-time construction with a
 * lock. Info services and settings helpers are then created lazily per media id and cached, while
 * cost-report objects are built fresh on every request. The XML names each service by an assembly
 * file in the program folder and a type name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TeltaLix.Interface;
using System.Windows.Forms;
using System.Reflection;
using AGBaseEntity;
using System.IO;

namespace TeltaLix
{
    public class AppCommonSettingsHelper
    {
        /// <summary>
        /// Tag passed to the resource lookup to pick this program's common settings.
        /// </summary>
        private const string APPTAG = "BaiduEditor";
        private List<int> _medias = null;
        /// <summary>
        /// Per-media caches and settings; each dictionary stays null until first needed, and the
        /// settings ones stay null when the XML has no valid entry for their section.
        /// </summary>
        private Dictionary<int, AppSettingsHelper> _appSettingsHelperDic = null;
        private Dictionary<int, IInfo> _infoServiceDic = null;
        private Dictionary<int, ICostDataDownload> _costReportDic = null;
        private Dictionary<int, AssemblySettings> _infoServiceSettings = null;
        private Dictionary<int, AssemblySettings> _costReportSettings = null;
        private Dictionary<int, string> _trackingSettings = null;

        private AppCommonSettingsHelper() 
        {
            Stream stream = null;
            try
            {
                stream = CALNOLIO.AGResource.Instance().GetCommonSettingStream(APPTAG);

                this.ReadAppSettingsFromConfig(stream);
            }
            finally
            {
                // Closing in finally releases the stream even when the XML fails to parse; in that
                // case the exception leaves GetInstance without an instance, and a later call
                // tries again.
                if (null != stream) stream.Close();
            }  
        }

        public static AppCommonSettingsHelper GetInstance()
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from building two instances.
                    if (_instance == null)
                    {
                        _instance = new AppCommonSettingsHelper();
                    }
                }
            }
            return _instance;
        }

        public List<int> Medias
        {
            get
            {
                // Built once from the InfoServiceSettings keys; with no such section the list is
                // empty, not null.
                if (_medias == null)
                {
                    _medias = new List<int>();
                    if (_infoServiceSettings != null)
                    {
                        foreach (int key in _infoServiceSettings.Keys)
                        {
                            _medias.Add(key);
                        }
                    }
                }
                return _medias;
            }
        }

        public Dictionary<int, string> TrackingSettings
        {
            // Null when the XML had no TrackingSettings entry with a numeric SE.
            get{return _trackingSettings;}
        }



        public AppSettingsHelper GetAppSettingsHelper( int mediaId)
        {
            // Creates one AppSettingsHelper per media id on first request and returns the same one
            // afterwards.
            if (_appSettingsHelperDic == null)
            {
                _appSettingsHelperDic = new Dictionary<int, AppSettingsHelper>();
            }
            if (!_appSettingsHelperDic.ContainsKey(mediaId))
            {
                _appSettingsHelperDic.Add(mediaId, new AppSettingsHelper(mediaId));
            }
            return _appSettingsHelperDic[mediaId];
        }

        public IInfo GetInfoService(int mediaId)
        {
            if (_infoServiceDic == null)
            {
                _infoServiceDic = new Dictionary<int, IInfo>();
            }
            if (!_infoServiceDic.ContainsKey(mediaId))
            {
                // The first result is cached even if it is null, so a failed type lookup is not
                // retried.
                _infoServiceDic.Add(mediaId, this.InitInfoService(mediaId));
            }
            return _infoServiceDic[mediaId];
        }
        public ICostDataDownload GetCostDataUtil(int mediaId)
        {
            // There is no cache here: every call creates a new object.
            return this.InitCostDataUtil(mediaId);
        }

        private IInfo InitInfoService(int mediaId)
        {
            // A media id missing from the InfoServiceSettings section throws KeyNotFoundException,
            // and a missing section throws NullReferenceException.
            AssemblySettings settings = _infoServiceSettings[mediaId];
            string appPath = Application.StartupPath + "\\" + settings.AssemblyName;
            // The type name is matched ignoring case; the as cast yields null when the created
            // object does not implement IInfo.
            return Assembly.LoadFrom(appPath).CreateInstance(settings.InstanceName, true) as IInfo;
        }

        private ICostDataDownload InitCostDataUtil(int mediaId)
        {
            AssemblySettings settings = _costReportSettings[mediaId];
            string appPath = Application.StartupPath + "\\" + settings.AssemblyName;
            return Assembly.LoadFrom(appPath).CreateInstance(settings.InstanceName, true) as ICostDataDownload;
        }

        private void ReadAppSettingsFromConfig(Stream stream)
        {
            XmlDocument xDoc = new XmlDocument();
            // A null resolver keeps XmlDocument from fetching external DTDs or entities while
            // loading.
            xDoc.XmlResolver = null;
            xDoc.Load(stream);

            // The root must be AppConfig; otherwise rootNode is null and reading ChildNodes
            // throws.
            XmlNode rootNode = xDoc.SelectSingleNode("AppConfig");
            XmlNodeList nodes = rootNode.ChildNodes;
            XmlElement xElem = null;
            int key = -1;
            //对类进行解析
            foreach (XmlNode node1 in nodes)
            {
                if (string.Equals(node1.Name, "InfoServiceSettings", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (XmlNode node2 in node1.ChildNodes)
                    {
                        // Each child is cast to XmlElement, so a comment or text node inside a
                        // section throws InvalidCastException; element names are not checked.
                        xElem = (XmlElement) node2;
                        // Entries whose SE is missing or not an integer are skipped, and for a
                        // repeated SE the first entry wins; SE="2" AssemblyName="X.dll"
                        // InstanceName="N.T" stores key 2.
                        if (int.TryParse(xElem.GetAttribute("SE"), out key))
                        {
                            if (_infoServiceSettings == null) _infoServiceSettings = new Dictionary<int, AssemblySettings>();
                            if (!_infoServiceSettings.ContainsKey(key))
                            {
                                _infoServiceSettings.Add(key, this.TransAssemblySettings(xElem));
                            }
                        }
                    }
                }
                else if (string.Equals(node1.Name, "CostReportSettings", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (XmlNode node2 in node1.ChildNodes)
                    {
                        xElem = (XmlElement) node2;
                        if (int.TryParse(xElem.GetAttribute("SE"), out key))
                        {
                            if (_costReportSettings == null) _costReportSettings = new Dictionary<int, AssemblySettings>();
                            if (!_costReportSettings.ContainsKey(key))
                            {
                                _costReportSettings.Add(key, this.TransAssemblySettings(xElem));
                            }
                        }
                    }
                }
                else if (string.Equals(node1.Name, "TrackingSettings", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (XmlNode node2 in node1.ChildNodes)
                    {
                        xElem = (XmlElement) node2;
                        if (int.TryParse(xElem.GetAttribute("SE"), out key))
                        {
                            if (_trackingSettings == null) _trackingSettings = new Dictionary<int, string>();
                            if (!_trackingSettings.ContainsKey(key))
                            {
                                // A missing Value attribute is stored as an empty string.
                                _trackingSettings.Add(key, xElem.GetAttribute("Value"));
                            }
                        }
                    }
                }
            }
        }

        private AssemblySettings TransAssemblySettings(XmlElement xElem)
        {
            AssemblySettings settings = new AssemblySettings();
            // GetAttribute gives an empty string for a missing attribute, so an entry without
            // AssemblyName later resolves to the program folder path itself.
            settings.AssemblyName = xElem.GetAttribute("AssemblyName");
            settings.InstanceName = xElem.GetAttribute("InstanceName");
            return settings;
        }

        static object _lock = new object();
        static AppCommonSettingsHelper _instance = null;

    }
}
