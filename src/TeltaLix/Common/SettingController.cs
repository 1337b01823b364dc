/*
 * Reads and writes application settings as rows in a settings database, keyed by the current
 * user's CID, the item type "Enterprise" and an item key. The values are kept in memory in the
 * BaseAppSetting singleton. The constructor registers each known key with its display name, and
 * GetSettingsInfo uses that to build the record to write. SaveSettingInfos copies singleton values
 * to the database, and InitSettings loads stored values back into the singleton, leaving the
 * current value when a key is absent. Subclasses add their own keys through AddItem. Two helpers
 * delete bidding rank data for an account id.
 */
using AGBaseDao.agbiddingrankdata;
using AGBaseDao.agsetting;
using AGBaseEntity.agSetting;
using NorraTor.Common;
using NorraTor.Function;
using System;
using System.Collections.Generic;
using System.Data;

namespace TeltaLix.Common
{
    public class SettingController
    {
        /// <summary>
        /// Display names keyed by setting key. GetSettingsInfo indexes it directly, so an
        /// unregistered key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> itemDesDic = null;
        /// <summary>
        /// Both GetItemValue and GetSettingsInfo use this type, so reads and writes address the
        /// same rows.
        /// </summary>
        private string itemType = "Enterprise";
        private string Str_IsKeepOldPrice = "IsKeepOldPrice";
        private string Str_KeepHistroyFileLimitedTime = "KeepHistroyFileLimitedTime";
        private string Str_IsUrlCaseSensitive = "IsUrlCaseSensitive";
        private string Str_OurDomain = "OurDomain";
        private string Str_DefaultMaxBid = "MaxBid";
        private string Str_DefaultMaxMobileBid = "MaxMobileBid";
        private string Str_Rivals = "Rivals";
        private string Str_DailyCloudUsedCnt = "DailyCloudUsedCnt";
        private string Str_DefaultBudget = "default_maxPrice";
        private string Str_DefaultMaxPrice = "default_budget";
        /// <summary>
        /// Protected so subclasses can reach this key.
        /// </summary>
        protected string Str_TempRegionCode = "tempRegionCode";
        private string Str_ZhDomain = "zhDomain";
        private string Str_RegionMapping = "RegionMapping";

        public SettingController()
        {
            itemDesDic = new Dictionary<string, string>();
            itemDesDic.Add(Str_IsKeepOldPrice, "调回原始价格");
            itemDesDic.Add(Str_KeepHistroyFileLimitedTime, "保存文件时限");
            itemDesDic.Add(Str_IsUrlCaseSensitive, "是否区分URL大小写");
            itemDesDic.Add(Str_OurDomain, "推广网址");
            itemDesDic.Add(Str_DefaultMaxBid, "默认最高出价");
            itemDesDic.Add(Str_DefaultMaxMobileBid, "默认移动端最高出价");
            itemDesDic.Add(Str_Rivals, "竞争对手");
            itemDesDic.Add(Str_DailyCloudUsedCnt, "每日输入输入验证码次数");
            itemDesDic.Add(Str_DefaultBudget, "默认每日预算");
            itemDesDic.Add(Str_DefaultMaxPrice, "默认推广单元出价");
            itemDesDic.Add(Str_TempRegionCode, "默认地域ID");
            itemDesDic.Add(Str_ZhDomain, "中文域名");   
            itemDesDic.Add(Str_RegionMapping, "方案地域");
        } 

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a key that is already registered, including
        /// the base keys.
        /// </summary>
        protected void AddItem(string key, string value)
        {
            itemDesDic.Add(key, value);
        }

        public SettingsInfo GetSettingsInfo(string itemKey, string itemValue)
        {
            SettingsInfo setting = new SettingsInfo();
            // Needs the current user's account to be set in UserInfoHelper.
            setting.Cid = UserInfoHelper.GetInstance().Account.UserCID;
            setting.ItemKey = itemKey;
            setting.ItemType = itemType;
            setting.ItemName = this.itemDesDic[itemKey];
            setting.ItemValue = itemValue;
            return setting;
        }

        //更新配置信息
        public void SaveSettingInfos()
        {
            try
            {
                // Writes nine keys. TempRegionCode, DailyCloudUsedCnt and RegionMapping are not
                // written here.
                AgSetting baseSetting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
                BaseAppSetting baseAppSetting = BaseAppSetting.GetInstance();
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_ZhDomain, baseAppSetting.ZHDomain));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_OurDomain, baseAppSetting.Domain));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_KeepHistroyFileLimitedTime, baseAppSetting.KeepHistroyFileLimitedTime));
                // bool.ToString gives "True" or "False", which InitSettings matches after
                // upper-casing against "TRUE".
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_IsUrlCaseSensitive, baseAppSetting.IsUrlCaseSensitive.ToString() ));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_DefaultMaxPrice, baseAppSetting.DefaultMaxPrice.ToString()));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_DefaultBudget, baseAppSetting.DefaultBudget.ToString()));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_DefaultMaxBid, baseAppSetting.DefaultMaxBid.ToString()));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_Rivals, baseAppSetting.Rivals));
                baseSetting.SetSettingInfo(GetSettingsInfo(Str_DefaultMaxMobileBid, baseAppSetting.DefaultMaxMobileBid.ToString()));
                CLLog.Error(String.Format("保存记录时间：{0}\t是否大小写：{1}\t最高出价：{2}\t竞争对手域名：{3}\tbudget：{4}\tmaxPrice：{5}\tdefaultMaxMobileBid:{6}\tzhDomain:{7}",
                    baseAppSetting.KeepHistroyFileLimitedTime, baseAppSetting.IsUrlCaseSensitive.ToString(),
                    baseAppSetting.DefaultMaxBid.ToString(), baseAppSetting.Rivals,baseAppSetting.DefaultBudget,baseAppSetting.DefaultMaxPrice,baseAppSetting.DefaultMaxMobileBid,baseAppSetting.ZHDomain));
                // Close is reached only when every write succeeds.
                baseSetting.Close();
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }
        //更新配置信息
        public void UpdateTempRegionCode(int code)
        {
            AgSetting baseSetting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            BaseAppSetting baseAppSetting = BaseAppSetting.GetInstance();
            // The in-memory value is set before the database write, so it changes even if the
            // write throws.
            baseAppSetting.TempRegionCode = code;
            baseSetting.SetSettingInfo(GetSettingsInfo(Str_TempRegionCode, code.ToString()));
            CLLog.Error(String.Format("regionCode：{0}", code));
        }

        //初始化配置信息
        public void InitSettings()
        {
            try
            {
                // This instance is only closed at the end; each GetItemValue call builds its own
                // AgSetting.
                AgSetting baseSetting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
                BaseAppSetting baseAppSetting = BaseAppSetting.GetInstance();

                // Pattern for each key: a missing or empty stored value leaves the existing
                // in-memory value unchanged.
                string value = GetItemValue(Str_KeepHistroyFileLimitedTime);
                if (!String.IsNullOrEmpty(value)) baseAppSetting.KeepHistroyFileLimitedTime = value;

                value = GetItemValue(Str_IsUrlCaseSensitive);
                if (!String.IsNullOrEmpty(value)) baseAppSetting.IsUrlCaseSensitive = value.ToUpper() == "TRUE";

                value = GetItemValue(Str_DefaultMaxBid);
                // On a failed parse TryParse sets its out argument to 0, so a stored "abc" turns
                // DefaultMaxBid into 0, not its previous value.
                if (!String.IsNullOrEmpty(value)) float.TryParse (value, out baseAppSetting.DefaultMaxBid);

                value = GetItemValue(Str_DefaultMaxMobileBid);
                if (!String.IsNullOrEmpty(value)) float.TryParse(value, out baseAppSetting.DefaultMaxMobileBid);
               
                value = GetItemValue(Str_Rivals);
                if (!String.IsNullOrEmpty(value))
                {
                    // The list is cleared only when a value is stored. Split keeps empty segments,
                    // so "a.com||b.com" also adds "".
                    baseAppSetting.RivalList.Clear();
                    string[] items = value.Split( '|');
                    if (items != null)
                    {
                        foreach (string domain in items)
                        {
                            baseAppSetting.RivalList.Add(domain);
                        }
                    }
                }
                #region newcode
                value = GetItemValue(Str_TempRegionCode);
                // As above, an unparsable stored value sets the field to 0.
                if (!String.IsNullOrEmpty(value)) int.TryParse(value, out baseAppSetting.TempRegionCode);
                value = GetItemValue(Str_DefaultBudget);
                if (!String.IsNullOrEmpty(value)) double.TryParse(value, out baseAppSetting.DefaultBudget);
                value = GetItemValue(Str_DefaultMaxPrice);
                if (!String.IsNullOrEmpty(value)) double.TryParse(value, out baseAppSetting.DefaultMaxPrice);
                // Assigned without a check, so a missing key sets ZHDomain to null.
                baseAppSetting.ZHDomain = GetItemValue(Str_ZhDomain);
                #endregion
                value = GetItemValue(Str_OurDomain);
                if (!String.IsNullOrEmpty(value)) baseAppSetting.Domain = value;
                // Stored as "scheme:region" pairs joined by '|'.
                value = GetItemValue(Str_RegionMapping);
                if (!String.IsNullOrEmpty(value))
                {
                    // Example: "1:5|2:7" sets RegionMapping[1]=5 and [2]=7. Pairs that do not have
                    // two integer parts are skipped. The indexer overwrites, so a later pair for
                    // the same scheme wins, and schemes not stored keep their existing entries.
                    foreach (string pair in value.Split('|'))
                    {
                        string[] items = pair.Split(':');
                        int scheme, region;
                        if (items.Length == 2 && int.TryParse(items[0], out scheme) && int.TryParse(items[1], out region))
                            baseAppSetting.RegionMapping[scheme] = region;
                    }
                }
                baseSetting.Close();
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }

        /// <summary>
        /// Returns the itemValue of the first matching row, or null when there is no row or the
        /// column is a database null.
        /// </summary>
        protected string GetItemValue(string itemName)
        {
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            AgSetting baseSetting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            string itemValue = null;
            DataTable tableResult = baseSetting.GetSettingInfo(cid, itemType, itemName);
            if (tableResult != null && tableResult.Rows.Count > 0)
            {
                if (!tableResult.Rows[0].IsNull("itemValue")) itemValue = tableResult.Rows[0]["itemValue"].ToString();
            }
            return itemValue;
        }

        #region 清除数据处理
        //  清除账户轨迹
        public bool DeleteTrackingRecord(int accid)
        {
            // Returns whatever the data-access call reports; false is kept only if that call is
            // never reached.
            bool result = false;
            BaseAgbiddingrankdata rankDb = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            result=rankDb.DeleteTrackingRecord(accid);
            return result;
        }
        // 清除数据表历史竞价记录
        public bool DeleteBidRecord(int accid)
        {
            // Same shape as DeleteTrackingRecord, but removes the locally stored bid records for
            // the account id.
            bool result = false;
            BaseAgbiddingrankdata rankDb = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            result = rankDb.DeleteLocalBidRecord(accid);
            return result;
        }


        #endregion

    }
}
