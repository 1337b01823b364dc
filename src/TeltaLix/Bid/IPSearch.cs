using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using NorraTor.Function;

namespace TeltaLix.Bid
{
    /// <summary>
    /// The region this machine's IP address lies in, as the IP lookup service (app setting
    /// IPSearchHost) names it in its plain-text answer, e.g. "北京", and the codes of that name in
    /// the area dictionaries InitCity hands in. A place that is unknown, or not yet looked up,
    /// gives code 0 (the whole country).
    /// </summary>
    public class IPSearch
    {
        private static readonly IPSearch instance = new IPSearch();

        public static IPSearch GetInstance()
        {
            return instance;
        }

        private string regionName = null;
        private Dictionary<int, string> areaDic = null;
        private Dictionary<string, int> areaCodeMap_keyofname_api = null;

        /// <summary>
        /// parameters: the backend's area names by code, its area mapping, and the API region
        /// codes by name, as BaseAppSetting holds them.
        /// </summary>
        public void InitCity(List<object> parameters)
        {
            areaDic = parameters[0] as Dictionary<int, string>;
            areaCodeMap_keyofname_api = parameters[2] as Dictionary<string, int>;
        }

        /// <summary>
        /// The backend's area code of this machine's region.
        /// </summary>
        public int CurrentRegionCode_houtai
        {
            get
            {
                string name = GetRegionName();
                if (areaDic != null && name != null)
                {
                    foreach (KeyValuePair<int, string> area in areaDic)
                    {
                        if (area.Value == name) return area.Key;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// The API region code of this machine's region.
        /// </summary>
        public int CurrentRegionCode
        {
            get
            {
                string name = GetRegionName();
                int code = 0;
                if (areaCodeMap_keyofname_api != null && name != null) areaCodeMap_keyofname_api.TryGetValue(name, out code);
                return code;
            }
        }

        /// <summary>
        /// The first-level (province) region name of this machine, as Sogou's region list names it.
        /// </summary>
        public string GetSogouLocalLevel1()
        {
            return GetRegionName();
        }

        /// <summary>
        /// Asks the lookup service once; a failed lookup is logged and asked again on the next call.
        /// </summary>
        private string GetRegionName()
        {
            if (regionName == null)
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.Encoding = Encoding.UTF8;
                        string name = client.DownloadString(ConfigurationManager.AppSettings["IPSearchHost"] ?? "http://127.0.0.1:18090/ip").Trim();
                        if (name.Length > 0) regionName = name;
                    }
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
            }
            return regionName;
        }
    }
}
