/*
 * Turns editor keyword edits into BaseAgdata writes after resolving an account id with
 * AGAPICache.GetAccID; nothing is written unless that id is positive. AddKeyword returns
 * AddKeywordA's result for a one-element list. UpdateKeyword, DeleteKeyword and RestoreKeyword
 * split their input on Src3, with above zero going to the M calls and everything else to the A
 * calls, and return true on every path. Delete and Restore finish the Src3-positive list with a D
 * call: AddKeywordD and DeleteKeywordD respectively. TransEntity builds the KeywordInfo from three
 * ids and a name/value map, setting a matching Is...Specified flag for each field it fills. Price
 * is the one field that can stay unspecified when its key is present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using AGBaseEntity;
using AGBaseDao.agdata;
using NorraTor.Common;
using NorraTor.RENTETIX;
using NorraTor.DataController;

namespace TeltaLix.Editor
{
    /// <summary>
    /// 编辑器关键词管理器
    /// </summary>
    public class KeywordController
    {
        /// <summary>
        /// 添加关键词
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="kwInfo">添加的关键词</param>
        /// <returns></returns>
        public bool AddKeyword(int mediaId, string curAccname, KeywordInfo kwInfo)
        {
            // False unless the account id is positive and AddKeywordA returns true.
            bool res = false;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<KeywordInfo> infoList = new List<KeywordInfo>();
                infoList.Add(kwInfo);
                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                res = agData.AddKeywordA(accId, infoList);
            }
            return res;
        }
        /// <summary>
        /// 更新关键词
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="keywordInfos">更新的关键词</param>
        /// <returns></returns>    
        public bool UpdateKeyword(int mediaId, string curAccname, List<KeywordInfo> keywordInfos)
        {
            // Stays true on every path, so it says nothing about whether the account resolved or
            // the updates ran.
            bool res = true;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<KeywordInfo> yKwInfoList = new List<KeywordInfo>();
                List<KeywordInfo> wKwInfoList = new List<KeywordInfo>();

                foreach (KeywordInfo kwInfo in keywordInfos)
                {
                    // Src3 above zero sends a keyword to wKwInfoList, and anything else goes to
                    // yKwInfoList. For example, Src3 values 12 and 0 give one entry each, so both
                    // UpdateKeywordA and UpdateKeywordM run with one keyword.
                    if (kwInfo.Src3 > 0)
                    {
                        wKwInfoList.Add(kwInfo);
                    }
                    else
                    {
                        yKwInfoList.Add(kwInfo);
                    }
                }

                // A fresh BaseAgdata is opened per call. The A-list update runs before the M-list
                // one, and an empty list is skipped so neither call receives one.
                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                if (yKwInfoList.Count > 0)
                {
                    agData.UpdateKeywordA(accId, yKwInfoList);
                }
                if (wKwInfoList.Count > 0)
                {
                    agData.UpdateKeywordM(accId, wKwInfoList);
                }
            }
            return res;
        }
        /// <summary>
        /// 删除关键词
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="keywordInfos">更新的关键词</param>
        /// <returns></returns>
        public bool DeleteKeyword(int mediaId, string curAccname, List<KeywordInfo> keywordInfos)
        {
            // Returned unchanged, so it is true even when GetAccID gives zero or less.
            bool result = true;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<KeywordInfo> yKwInfoList = new List<KeywordInfo>();
                List<KeywordInfo> wKwInfoList = new List<KeywordInfo>();

                /*分类*/
                foreach (KeywordInfo info in keywordInfos)
                {
                    if (info.Src3 > 0)
                    {
                        wKwInfoList.Add(info);
                    }
                    else
                    {
                        yKwInfoList.Add(info);
                    }
                }

                /*更新*/
                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                if (yKwInfoList.Count > 0)
                {
                    agData.DeleteKeywordA(accId, yKwInfoList);
                }
                // Src3-positive keywords get the M delete and then AddKeywordD on the same list;
                // the A list gets only DeleteKeywordA.
                if (wKwInfoList.Count > 0)
                {
                    agData.DeleteKeywordM(accId, wKwInfoList);
                    agData.AddKeywordD(accId, wKwInfoList);
                }
            }
            return result;
        }
        /// <summary>
        /// 恢复关键词
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="keywordInfos">更新的关键词</param>
        /// <returns></returns>
        public bool RestoreKeyword(int mediaId, string curAccname, List<KeywordInfo> keywordInfos)
        {
            bool result = true;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<KeywordInfo> yKwInfoList = new List<KeywordInfo>();
                List<KeywordInfo> wKwInfoList = new List<KeywordInfo>();

                /*分类*/
                foreach (KeywordInfo info in keywordInfos)
                {
                    if (info.Src3 > 0)
                    {
                        wKwInfoList.Add(info);
                    }
                    else
                    {
                        yKwInfoList.Add(info);
                    }
                }

                /*更新*/
                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                if (yKwInfoList.Count > 0)
                {
                    agData.DeleteKeywordA(accId, yKwInfoList);
                }
                // Same split and A/M deletes as DeleteKeyword; only the second call differs, with
                // DeleteKeywordD instead of AddKeywordD.
                if (wKwInfoList.Count > 0)
                {
                    agData.DeleteKeywordM(accId, wKwInfoList);
                    agData.DeleteKeywordD(accId, wKwInfoList);
                }
            }
            // True on every path, as in the other list methods.
            return result;
        }
        /// <summary>
        /// 转换关键词实体
        /// </summary>
        /// <param name="src1">源1</param>
        /// <param name="src2">源2</param>
        /// <param name="src3">源3</param>
        /// <param name="keywordValues">所有字段值</param>
        /// <returns></returns>
        public KeywordInfo TransEntity(long src1, long src2, long src3, Dictionary<string, string> keywordValues)
        {
            // The three ids are set first and kept even when keywordValues is null; in that case
            // no Is...Specified flag is set.
            KeywordInfo keywordInfo = new KeywordInfo();
            keywordInfo.Src1 = src1;
            keywordInfo.Src2 = src2;
            keywordInfo.Src3 = src3;

            if (keywordValues != null)
            {
                string proper = string.Empty;

                foreach (string key in keywordValues.Keys)
                {
                    // Lowering the key makes matching case-insensitive, and unknown keys are
                    // ignored. If two keys lower to the same name, the one enumerated later wins,
                    // for both the value and the flag.
                    proper = key.ToLower();
                    switch (proper)
                    {
                        case "des3":
                            keywordInfo.Des3 = keywordValues[key];
                            keywordInfo.IsDes3Specified = true;
                            break;
                        case "matchtype":
                            keywordInfo.MatchType = keywordValues[key];
                            keywordInfo.IsMatchTypeSpecified = true;
                            break;
                        case "pause":
                            int pause = 0;
                            // Unlike price, a failed parse still marks pause specified, with Pause
                            // 0: "off" gives 0, and "1" gives 1.
                            int.TryParse(keywordValues[key], out pause);
                            keywordInfo.Pause = pause;
                            keywordInfo.IsPauseSpecified = true;
                            break;
                        // For example, "1.5" parses on the first try whatever the current culture.
                        // "1,5" fails the invariant parse, since NumberStyles.Float allows no
                        // group separator; it gives 1.5 on the second try only in a culture whose
                        // decimal mark is a comma.
                        case "price":
                            double price = 0;
                            // The price is read with the invariant culture first, then with the
                            // current culture; an unparsable price leaves the field unspecified.
                            if (double.TryParse(keywordValues[key], NumberStyles.Float, CultureInfo.InvariantCulture, out price)
                                || double.TryParse(keywordValues[key], out price))
                            {
                                keywordInfo.Price = price;
                                keywordInfo.IsPriceSpecified = true;
                            }
                            break;
                        case "url":
                            keywordInfo.Url = keywordValues[key];
                            keywordInfo.IsUrlSpecified = true;
                            break;
                        case "trackingurl":
                            keywordInfo.TrackingUrl = keywordValues[key];
                            keywordInfo.IsTrackingUrlSpecified = true;
                            break;
                        case "mobileurl":
                            keywordInfo.MobileURL = keywordValues[key];
                            keywordInfo.IsMobileURLSpecified = true;
                            break;
                        case "mobiledestinationurl":
                            keywordInfo.MobileDestinationUrl = keywordValues[key];
                            keywordInfo.IsMobileDestinationUrlSpecified = true;
                            break;
                    }
                }
            }

            // Fields with no matching key keep KeywordInfo's defaults, and their flags stay unset.
            return keywordInfo;
        }
    }
}
