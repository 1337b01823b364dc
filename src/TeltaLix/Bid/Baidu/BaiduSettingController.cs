/*
 * Stores a mapping from domain to account name as one setting string, on top of the base settings
 * store. UpdateMappingInfos joins the dictionary into "domain=account" pairs separated by '|', and
 * GetDomainMapping splits that string back into a dictionary.
 */
using AGBaseDao.agsetting;
using NorraTor.Common;
using NorraTor.Function;
using TeltaLix.Common;
using System;
using System.Collections.Generic;

namespace TeltaLix.Bid.Baidu
{
    public class BaiduSettingController : SettingController
    {
        /// <summary>
        /// The constructor registers this key through AddItem; without that, GetSettingsInfo would
        /// throw when it looks up the display name.
        /// </summary>
        private string Str_DomainMapping = "DomainMapping";

        public BaiduSettingController()
        {
            AddItem(Str_DomainMapping, "账户域名映射");
        }

        /// <summary>
        /// Example: {"a.com":"acc1","b.com":"acc2"} becomes "a.com=acc1|b.com=acc2". An empty
        /// dictionary leaves mappingInfos null, and null is what gets stored.
        /// </summary>
        public void UpdateMappingInfos(Dictionary<string, string> mapping)
        {
            string mappingInfos = null;
            string mappingFMT = "{0}={1}";
            foreach (string domain in mapping.Keys)
            {
                string accName = mapping[domain];
                if (mappingInfos == null)
                    mappingInfos = String.Format(mappingFMT, domain, accName);
                else
                    mappingInfos = mappingInfos+"|"+String.Format(mappingFMT,domain ,accName);
            }

            BaseAppSetting baseAppSetting = BaseAppSetting.GetInstance();
            AgSetting baseSetting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            baseSetting.SetSettingInfo(GetSettingsInfo(Str_DomainMapping, mappingInfos));
            CLLog.Error(String.Format("BaiduSettingController.UpdateMappingInfos:{0}", mappingInfos));
        }

        public Dictionary<string, string> GetDomainMapping()
        {
            Dictionary<string, string> mappingDict = new Dictionary<string, string>();
            string mappingInfos = GetItemValue(Str_DomainMapping);
            if (!String.IsNullOrEmpty(mappingInfos))
            {
                // RemoveEmptyEntries drops blank segments, so a "||" in the stored text is
                // skipped.
                string[] domains = mappingInfos.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string mappingInfo in domains)
                {
                    string[] mappings = mappingInfo.Split("=".ToCharArray());
                    // For a repeated domain the first value is kept. Each entry is read as text
                    // before the first '=' and text between the first and second '='.
                    if (!mappingDict.ContainsKey(mappings[0]))
                        mappingDict.Add(mappings[0], mappings[1]);
                }
            }
            return mappingDict;
        }
    }
}
