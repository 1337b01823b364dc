/*
 * Holds process-wide bid defaults, rival and domain lists, and the region-code tables that
 * translate crawler area codes to the region codes configured in settings stream 1. GetInstance
 * creates the single object, and its constructor prepares empty maps. AreaCodeMap and
 * AreaCodeMap_keyofapi stay empty until InitAreaDic fills them in place or a setter replaces them.
 * InitAreaDic matches the crawler's area names to the configured region names, and derives the
 * inverse map from the result. AreaMapping and AreaMapping_keyofapi build their tables lazily on
 * first read, and InitDomainMapping rebuilds the account-to-domain map from the global account
 * list.
 */
using System;
using System.Collections.Generic;

using AGBaseEntity;
using NorraTor.Entity;
using TeltaLix.Bid.Baidu;
using NorraTor.Function;
using GarraVia.Entity;

namespace TeltaLix
{
    /// <summary>
    /// The constructor is private, so every caller shares the one instance that GetInstance
    /// returns.
    /// </summary>
    public class BaseAppSetting
    {
        public double OptPosRatio = 0.1;
        public float DefaultMaxBid = 20;
        public double MinStepSize = 0.1;
        public double DefaultBudget = 0;
        public double DefaultMaxPrice = 0.3;
        public float DefaultMaxMobileBid = 15;
        public double Budget_account = 0;
        public double MinPrice = 0.01;
        public string ZHDomain = null;
        /// <summary>
        /// 推广网址：the company's own site, saved as the OurDomain setting.
        /// </summary>
        public string Domain = null;
        /// <summary>
        /// 方案地域：scheme number to the region id its bids run in (0 when none is chosen yet).
        /// </summary>
        public Dictionary<int, int> RegionMapping = new Dictionary<int, int>();
        public List<RemoteRegion> RemoteRegionList;
        public List<string> RivalList;
        public int DailyCloudUsedCnt = 0;
        public int TempRegionCode = -1;
        public string KeepHistroyFileLimitedTime;
        public bool IsUrlCaseSensitive;

        public Dictionary<int, int> AreaCodeMap { 
            get { return areaCodeMap; } 
            set { areaCodeMap = value; } }
        public Dictionary<int, int> AreaCodeMap_keyofapi
        {
            get { return areaCodeMap_keyofapi; }
            set { areaCodeMap_keyofapi = value; }
        }

        public Dictionary<int, string> AreaDic
        {
            get
            {
                return areaDic;
            }
            set
            {
                areaDic = value;
            }
        }
        public Dictionary<int, string> AreaDic_keyofapi
        {
            get
            {
                return areaDic_keyofapi;
            }
            set
            {
                areaDic_keyofapi = value;
            }
        }

        /// <summary>
        /// Region name to API region code, from AreaDic_keyofapi; the first code of a name wins.
        /// </summary>
        public Dictionary<string, int> AreaCodeMap_keyofname_api
        {
            get
            {
                // A new map is built on every read, so edits to the returned dictionary are not
                // kept, and a null areaDic_keyofapi gives an empty map.
                Dictionary<string, int> map = new Dictionary<string, int>();
                if (areaDic_keyofapi != null)
                {
                    foreach (KeyValuePair<int, string> pair in areaDic_keyofapi)
                    {
                        if (!map.ContainsKey(pair.Value))
                            map.Add(pair.Value, pair.Key);
                    }
                }
                return map;
            }
        }

        public Dictionary<string, string> DomainMapping 
        { 
            get { return domainMapping; } 
            set { domainMapping = value; } }

        /// <summary>
        /// Fills areaCodeMap with pairs of crawler area code and configured region code, matched by
        /// name, then rebuilds areaCodeMap_keyofapi as its inverse. It replaces areaDic,
        /// areaDic_keyofapi and areaMapping, and clears both code maps before refilling them, so it
        /// relies on the constructor having created those maps.
        /// </summary>
        public void InitAreaDic()
        {
            areaDic = BaiduServerCrawler.Util.AreaUtil.GetCrawlAreaDic();
            areaDic_keyofapi = new Dictionary<int, string>();
            areaMapping = BaiduServerCrawler.Util.AreaUtil.GetCrawlAreaMapping();

               AppSettingsHelper appsettinghelper = new AppSettingsHelper(1);
                List<RegionSetting> listT = appsettinghelper.Regions;
                Dictionary<int, string> areaDicT = GetInstance().AreaDic;
                Dictionary<string, List<int>> nameDics = new Dictionary<string, List<int>>();
                Dictionary<string, List<int>> nameCodeDics = new Dictionary<string, List<int>>();
                // Groups crawler codes by name, because one name can belong to several crawler
                // areas. Each list keeps areaDic's enumeration order.
                foreach (int temp in areaDic.Keys)
                {
                    if (!nameDics.ContainsKey(areaDic[temp]))
                    {
                        nameDics.Add(areaDic[temp], new List<int> { temp });
                    }
                    else
                    {
                        nameDics[areaDic[temp]].Add(temp);
                    }
                }
                areaCodeMap.Clear();
                foreach (RegionSetting region in listT)
                {
                    // Codes of zero or below are skipped, which includes regions whose Code failed
                    // to parse.
                    if (region.Code <= 0)
                    {
                        continue;
                    }
                    CLLog.Debug(string.Format("eliminate {0}",region.RegionName));
                    // The first region seen with a given code sets that code's name in
                    // areaDic_keyofapi.
                    if (!areaDic_keyofapi.ContainsKey(region.Code))
                    {
                        areaDic_keyofapi.Add(region.Code, region.RegionName);
                    }
                    if (!nameCodeDics.ContainsKey(region.RegionName))
                    {
                        nameCodeDics.Add(region.RegionName, new List<int> { region.Code });
                    }
                    else
                    {
                        if (region.ParentCode < 0)
                        {
                            nameCodeDics[region.RegionName].Insert(0, region.Code);
                        }
                        else
                        {
                            nameCodeDics[region.RegionName].Add(region.Code);
                        }
                    }
                    if (nameDics.ContainsKey(region.RegionName))
                    {
                        // A name held by only one crawler area maps directly. If that crawler code
                        // is already mapped, the earlier region keeps it.
                        if (nameDics[region.RegionName].Count == 1)
                        {
                            if(!areaCodeMap.ContainsKey(nameDics[region.RegionName][0]))
                                areaCodeMap.Add(nameDics[region.RegionName][0], region.Code);
                        }
                        else
                        {
                            // For a shared name, only the first two crawler codes are considered.
                            // Example: name X has crawler codes [10, 20] and 10 is a key in
                            // areaMapping, so a region with ParentCode < 0 maps 10 and any other
                            // region maps 20. If 10 is not a key, the choice flips.
                            if (region.ParentCode < 0)
                            {
                                if (areaMapping.ContainsKey(nameDics[region.RegionName][0]))
                                    areaCodeMap.Add(nameDics[region.RegionName][0], region.Code);
                                else 
                                    areaCodeMap.Add(nameDics[region.RegionName][1], region.Code);
                            }
                            else
                            {
                                if (areaMapping.ContainsKey(nameDics[region.RegionName][0]))
                                    areaCodeMap.Add(nameDics[region.RegionName][1], region.Code);
                                else
                                    areaCodeMap.Add(nameDics[region.RegionName][0], region.Code);
                            }
                        }
                    }
                    else
                    {
                        // A region whose name matches no crawler area stays unmapped and is only
                        // logged.
                        CLLog.Debug(string.Format("[{0}:{1}]",region.Code,region.RegionName));
                    }
                }
                // Crawler code 0 is always paired with configured code 9999999.
                areaCodeMap.Add(0, 9999999);
                areaCodeMap_keyofapi.Clear();
                // The inverse is built from the finished map, so areaCodeMap_keyofapi[configured
                // code] gives the crawler code.
                foreach (int key in areaCodeMap.Keys)
                {
                    areaCodeMap_keyofapi.Add(areaCodeMap[key], key);
                }
        }

        private Dictionary<int, string> areaDic = null;
        private Dictionary<int, string> areaDic_keyofapi = null;
        private Dictionary<int, int> areaCodeMap = null;
        private Dictionary<int, int> areaCodeMap_keyofapi = null;
        private Dictionary<string, string> domainMapping = null;
        private Dictionary<int, List<int>> areaMapping = null;
        /// <summary>
        /// Loaded from the crawler utility on first read, unless InitAreaDic has already set it.
        /// </summary>
        public Dictionary<int, List<int>> AreaMapping
        {
            get
            {
                if (areaMapping == null)
                {
                    areaMapping = BaiduServerCrawler.Util.AreaUtil.GetCrawlAreaMapping();
                }
                return areaMapping;
            }
        }
        private Dictionary<int, List<int>> areaMapping_keyofapi = null;
        /// <summary>
        /// Maps a parent's configured code to the codes of its direct children, built once from
        /// settings stream 1 and then cached. Every region with a code above 0 and ParentCode 0 or
        /// above is listed under that parent code, so top-level regions, which AppSettingsHelper
        /// gives ParentCode 0, collect under key 0.
        /// </summary>
        public Dictionary<int, List<int>> AreaMapping_keyofapi
        {
            get
            {
                if (areaMapping_keyofapi == null)
                {
                    areaMapping_keyofapi = new Dictionary<int, List<int>>();
                    AppSettingsHelper appsettinghelper = new AppSettingsHelper(1);
                    foreach (RegionSetting region in appsettinghelper.Regions)
                    {
                        if (region.Code <= 0)
                        {
                            continue;
                        }
                        // A root region gets an empty child list only if its code is not yet a
                        // key. Otherwise its existing child list is kept.
                        if (region.ParentCode < 0)
                        {
                            if (!areaMapping_keyofapi.ContainsKey(region.Code))
                                areaMapping_keyofapi.Add(region.Code, new List<int>());
                        }
                        else
                        {
                            if (!areaMapping_keyofapi.ContainsKey(region.ParentCode))
                            {
                                areaMapping_keyofapi.Add(region.ParentCode, new List<int> { region.Code });
                            }
                            else
                                areaMapping_keyofapi[region.ParentCode].Add(region.Code);
                        }
                    }
                }
                return areaMapping_keyofapi;
            }
        }

        private static object customSettingLock = new object();
        private static BaseAppSetting instance_customSetting = null;

        /// <summary>
        /// Creates the empty collections that InitAreaDic and InitDomainMapping later fill. An
        /// exception here is only logged.
        /// </summary>
        private BaseAppSetting()
        {
            try
            {
                this.RivalList = new List<string>();
                KeepHistroyFileLimitedTime = "0";
                IsUrlCaseSensitive = false;
                areaCodeMap = new Dictionary<int, int>();
                areaCodeMap_keyofapi = new Dictionary<int, int>();
                domainMapping = new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取单例对象
        /// </summary>
        /// <returns></returns>
        public static BaseAppSetting GetInstance()
        {
            try
            {
                // The outer null test avoids taking the lock once the instance exists. The inner
                // test stops two threads that both saw null from each creating an instance.
                if (instance_customSetting == null)
                {
                    lock (customSettingLock)
                    {
                        if (instance_customSetting == null)
                        {
                            instance_customSetting = new BaseAppSetting();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return instance_customSetting;
        }

        public DateTime GetDailyUsedCntDate()
        {
            return DateTime.MinValue;
        }
        public void SetDailyCloudUsedCnt(int cnt)
        {
        }

        public string Rivals
        {
            get
            {
                // Joins RivalList with '|': [a, b, c] gives "a|b|c", and an empty list gives an
                // empty string.
                string result = string.Empty;
                int count = this.RivalList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (i == 0)
                        result += this.RivalList[i];
                    else
                        result = result + "|" + this.RivalList[i];
                }
                return result;
            }
        }

        /// <summary>
        /// Rebuilds the account-to-domain map for SE 1 accounts only. The first account with a
        /// given name wins. Names with no stored domain of their own bid for the main domain (推广网址,
        /// Domain). A null account list gives an empty map.
        /// </summary>
        public void InitDomainMapping()
        {
            //加载百度账户
            Dictionary<string, string> dicTemp = new Dictionary<string, string>();
            List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
            if (accountList != null)
            {
                BaiduSettingController baiduSettingController = new BaiduSettingController();
                // The stored per-account domains are read once, before the loop.
                Dictionary<string, string> dbSet = baiduSettingController.GetDomainMapping();
                foreach (ZallaBexInfo account in accountList)
                {
                    if (account.SE == 1)
                    {
                        if (!dicTemp.ContainsKey(account.Accname))
                        {
                            if (dbSet.ContainsKey(account.Accname))
                                dicTemp.Add(account.Accname, dbSet[account.Accname]);
                            else
                                dicTemp.Add(account.Accname, Domain);
                        }
                    }
                }
            }
            // The map is replaced rather than merged, so accounts that have left the list, or are
            // no longer SE 1, drop out of it.
            domainMapping = dicTemp;
        }
    }
}
