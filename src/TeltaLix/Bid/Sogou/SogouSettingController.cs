/*
 * Registers three Sogou setting keys with the base SettingController, loads them and the
 * temporary-region setting into the SogouGlobalData singleton, and writes single values back
 * through AgSetting.SetSettingInfo. InitSogouVariables is the read path. It parses the
 * temporary-region text into an integer dictionary, turns the two numeric flags into ints, and
 * falls back to an IPSearch lookup when no local level-1 region is stored. The Update methods
 * persist one value each. UpdateTempRegionId edits the shared dictionary in place and writes back
 * the whole map, serialized by GetTempDicStr in the same "a:b|c:d" form that GetTempRegionDic
 * parses.
 */
using System;
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Entity;
using AGBaseDao.agsetting;
using AGBidHelper.Utils;
using TeltaLix.Common;

namespace TeltaLix.Bid.Sogou
{
    /// <summary>
    /// 搜狗专用的配置项
    /// </summary>
    public class SogouSettingController : SettingController
    {
        /// <summary>
        /// These keys are used both to register the items in the constructor and to read and write
        /// them through GetItemValue and GetSettingsInfo, so renaming one changes which stored
        /// setting is used.
        /// </summary>
        private string Str_BidWhileHigherThanTarget = "BidWhileHigherThanTarget";
        private string Str_PriorToLeft = "PriorToLeft";
        private string Str_LocalLevel1 = "local1";

        public SogouSettingController()
        {
            AddItem(Str_BidWhileHigherThanTarget, "现排名高于目标排名");
            AddItem(Str_PriorToLeft, "优先抢左侧排名");
            AddItem(Str_LocalLevel1, "本地一级地域");
        }

        /// <summary>
        /// The steps share one try block, so an exception in an early step, such as a non-numeric
        /// temporary-region entry, is logged and skips every later field, leaving those
        /// SogouGlobalData values as they were.
        /// </summary>
        public void InitSogouVariables()
        {
            try
            {
                AgSetting agS = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);

                // 全局的临时地域
                SogouGlobalData GlbData = SogouGlobalData.GetInstance();
                string stTempRegionCode = GetItemValue(Str_TempRegionCode);
                GlbData.TempAccToRegion = GetTempRegionDic(stTempRegionCode);

                // 现排名高于目标排名
                string stbidWhileHigherThanTarget = GetItemValue(Str_BidWhileHigherThanTarget);
                // int.TryParse writes 0 on failure, so both an empty value and unparsable text
                // give 0.
                int nbidWhileHigherThanTarget = 0;
                if (!string.IsNullOrEmpty(stbidWhileHigherThanTarget))
                    int.TryParse(stbidWhileHigherThanTarget, out nbidWhileHigherThanTarget);
                GlbData.BidWhileHigherThanTarget = nbidWhileHigherThanTarget;

                // 操作方向
                string stDirct = GetItemValue(Str_PriorToLeft);
                // The default 1 only survives an empty value: TryParse on text such as "x"
                // overwrites nDirct with 0, which the UpdatePriorToLeft doc reads as the rightward
                // direction.
                int nDirct = 1;
                if (!string.IsNullOrEmpty(stDirct))
                    int.TryParse(stDirct, out nDirct);
                GlbData.PriorToLeft = nDirct;

                // 本地一级地域
                string stLocL1 = GetItemValue(Str_LocalLevel1);
                // When nothing is stored, the region comes from IPSearch and is persisted through
                // UpdateLocal1 only if non-empty; the global field is assigned either way, so it
                // can end up null or empty.
                if (string.IsNullOrEmpty(stLocL1))
                {
                    IPSearch ips = IPSearch.GetInstance();
                    stLocL1 = ips.GetSogouLocalLevel1();
                    if (!string.IsNullOrEmpty(stLocL1))
                    {
                        UpdateLocal1(stLocL1);
                    }
                }
                GlbData.LocalNameL1 = stLocL1;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only the stored setting changes: SogouGlobalData keeps its old value until
        /// InitSogouVariables runs again, and there is no try/catch here, so storage exceptions
        /// reach the caller.
        /// </summary>
        public void UpdateBidWileHigherThanTarget(int value)
        {
            AgSetting agS = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);

            BaseAppSetting bas = BaseAppSetting.GetInstance();
            agS.SetSettingInfo(GetSettingsInfo(Str_BidWhileHigherThanTarget, value.ToString()));
            CLLog.Error(string.Format("bidWhileHigherThanTarget:{0}", value));
        }

        /// <summary>
        /// 1 代表向左移动
        ///0 代表向右移动
        /// </summary>
        /// <param name="value"></param>
        public void UpdatePriorToLeft(int value)
        {
            AgSetting agS = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);

            BaseAppSetting bas = BaseAppSetting.GetInstance();
            agS.SetSettingInfo(GetSettingsInfo(Str_PriorToLeft, value.ToString()));
            CLLog.Error(string.Format("priorToLeft:{0}", value));
        }

        /// <summary>
        /// 保存本地一级地域
        /// </summary>
        /// <param name="value"></param>
        public void UpdateLocal1(string value)
        {
            AgSetting agS = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);

            BaseAppSetting bas = BaseAppSetting.GetInstance();
            agS.SetSettingInfo(GetSettingsInfo(Str_LocalLevel1, value));
            CLLog.Error(string.Format("local1:{0}", value));
        }

        /// <summary>
        /// 把string转换成字典
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private Dictionary<int, int> GetTempRegionDic(string value)
        {
            // Parses "12:3|15:7" into {12→3, 15→7}; null or empty input gives an empty map. Pieces
            // without ':' or without exactly two non-empty parts ("12:", "1:2:3") are logged and
            // skipped, a repeated key keeps its first value, and non-numeric parts make
            // Convert.ToInt32 throw to the caller.
            Dictionary<int, int> map = new Dictionary<int, int>();
            if (!string.IsNullOrEmpty(value))
            {
                string[] split = value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (split != null && split.Length > 0)
                {
                    int iCount = split.Length;
                    foreach (string s in split)
                    {
                        if (!s.Contains(":"))
                        {
                            CLLog.Error(s);
                            continue;
                        }
                        string[] tempsplit = s.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        if (tempsplit == null || tempsplit.Length != 2)
                        {
                            CLLog.Error(s);
                            continue;
                        }

                        int iTempAID = Convert.ToInt32(tempsplit[0]);
                        int iTempRegionID = Convert.ToInt32(tempsplit[1]);
                        if (!map.ContainsKey(iTempAID))
                            map.Add(iTempAID, iTempRegionID);
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// 根据字典生成字符串
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        private string GetTempDicStr(Dictionary<int, int> map)
        {
            // Inverse of GetTempRegionDic: {12→3, 15→7} becomes "12:3|15:7" in dictionary
            // enumeration order; an empty map gives an empty string.
            string value = string.Empty;
            foreach (int key in map.Keys)
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Format("{0}:{1}", key, map[key]);
                }
                else
                {
                    value = value + "|" + string.Format("{0}:{1}", key, map[key]);
                }
            }
            return value;
        }

        /// <summary>
        /// 令牌ID和地域ID
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="regionId"></param>
        public void UpdateTempRegionId(int accid, int regionId)
        {
            try
            {
                // 先获取现在的值
                SogouGlobalData GlbData = SogouGlobalData.GetInstance();
                // This is the dictionary held by SogouGlobalData, not a copy, so the in-memory
                // entry is changed before the write and stays changed if the write throws. A null
                // map throws here, and the catch below logs it.
                Dictionary<int, int> map = GlbData.TempAccToRegion;
                if (!map.ContainsKey(accid))
                    map.Add(accid, regionId);
                else
                    map[accid] = regionId;

                string value = GetTempDicStr(map);

                // 写数据库
                AgSetting agS = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
                agS.SetSettingInfo(GetSettingsInfo(Str_TempRegionCode, value));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
    }
}
