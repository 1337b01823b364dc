/*
 * Checks edited ad-data rows and builds the short display texts the editor shows for negative
 * words, regions, excluded IPs, schedules and display mode. A single lazily created instance is
 * shared, and it also builds and caches an area table from an embedded text resource on first use.
 * Each row check reads named columns from a DataRow and hands each value to the InfoService
 * reached through BaseGlobalData, so the rules themselves live there. Every check comes in two
 * forms: one collects messages and returns true when any were found, the other stops at the first
 * failure and returns true when the row is valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using NorraTor.Function;
using NorraTor.Interface;
using System.Data;

namespace TeltaLix
{
    /// <summary>
    /// 公用方法
    /// </summary>
    public class AGEditorUtility
    {
        /// <summary>
        /// Holds the one shared instance; the first GetInstance call creates it and nothing
        /// replaces it afterwards.
        /// </summary>
        private static AGEditorUtility uniqueEditorUtility;

        private AGEditorUtility() { }
        /// <summary>
        /// Creates the instance on first use and returns the same object on every later call;
        /// because the constructor is private, this is the only way to get one.
        /// </summary>
        public static AGEditorUtility GetInstance()
        {
            if (uniqueEditorUtility == null)
            {
                uniqueEditorUtility = new AGEditorUtility();
            }
            return uniqueEditorUtility;
        }

        /// <summary>
        /// Area names keyed first by the third tab-separated column of the resource and then by the
        /// second; null until AreaData is first read.
        /// </summary>
        private Dictionary<int, Dictionary<int, string>> areaDic = null;

        /// <summary>
        /// 地域
        /// </summary>
        public Dictionary<int, Dictionary<int, string>> AreaData
        {
            get
            {
                // GetAreaData fills areaDic itself, so its return value is not needed here; the
                // resource is read once and the cached table is returned afterwards.
                if (areaDic == null)
                {
                    this.GetAreaData();
                }
                return areaDic;
            }
        }

        #region 检查列表终端录入的数据合法性


        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Plan(DataRow dr, ref List<string> errList )
        {
            // Returns true when at least one check failed, the opposite sense of the
            // single-argument overload, so callers must treat true as "row has errors". A missing
            // column name makes the DataRow indexer throw.
            string planName = dr["des1"].ToString();
            string budget = dr["budget"].ToString();
            string priceRatio = dr["priceRatio"].ToString();
            // The caller's list is replaced rather than appended to, so messages from an earlier
            // row do not carry over; the caller sees the new list through ref.
            errList = new List<string>();
            // One message buffer is shared by every check, and a failing check's message is added
            // to errList straight away, before the next check can set the buffer again.
            string strErrInfo = string.Empty;

            // This name check also receives the row's table, unlike the overload without errList,
            // which passes only the name.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PlanName(planName, dr.Table, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PlanBudget(budget, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PlanPriceRatio(priceRatio, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            return errList.Count > 0;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Group(DataRow dr, ref List<string> errList)
        {
            string groupName = dr["des2"].ToString();
            string maxPrice = dr["maxPrice"].ToString();
            errList = new List<string>();
            string strErrInfo = string.Empty;

            // The group name is checked together with the row's src1 value and its table.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_GroupName(groupName, dr["src1"].ToString(), dr.Table, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_GroupMaxPrice(maxPrice, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            return errList.Count > 0;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Keyword(DataRow dr, ref List<string> errList)
        {
            string keywordName = dr["des3"].ToString();
            string price = dr["price"].ToString();
            string pcUrl = dr["trackingUrl"].ToString();
            string mobileUrl = dr["mobileDestinationUrl"].ToString();
            errList = new List<string>();
            string strErrInfo = string.Empty;

            // The keyword name is checked together with src1, src2 and the row's table; price, the
            // PC URL (read from trackingUrl) and the mobile URL are then checked on their own, and
            // every failure is kept.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordName(keywordName, dr["src1"].ToString(),dr["src2"].ToString(), dr.Table, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordPrice(price, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordPCDestinationURL(pcUrl, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordMobileDestinationURL(mobileUrl, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            return errList.Count > 0;
        }


        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Idea(DataRow dr, ref List<string> errList)
        {
            // Reads eight columns; description 2 (des5) is optional, and device drives the
            // cross-field rules at the end.
            string title = dr["des3"].ToString();
            string description1 = dr["des4"].ToString();
            string description2 = dr["des5"].ToString(); ;
            string device = dr["device"].ToString();
            string url = dr["url"].ToString();
            string displayUrl = dr["displayUrl"].ToString();
            string mobileUrl = dr["mobileDestinationUrl"].ToString();
            string mobileDisplayUrl = dr["mobileDisplayUrl"].ToString();
            errList = new List<string>();
            string strErrInfo = string.Empty;

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaTitle(title, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaDes1(description1, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            // An empty des5 skips its check (a DBNull cell also gives an empty string), so only a
            // second description that is present must be valid.
            if (!string.IsNullOrEmpty(description2))
            {
                if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaDes2(description2, ref strErrInfo))
                {
                    errList.Add(strErrInfo);
                }
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaPCDestinationURL(url, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaPCDisplayURL(displayUrl, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaMobileDestinationURL(mobileUrl, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaMobileDisplayURL(mobileDisplayUrl, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            // 投放终端包含移动端时，移动URL与移动显示URL必填
            if ("1".Equals(device) && (string.IsNullOrEmpty(mobileDisplayUrl) || string.IsNullOrEmpty(mobileUrl)))
            {
                errList.Add("投放设备为移动端时创意的移动链接网址与移动显示网址不能为空");
            }
            //投放终端包含计算机+移动端时，PCURL与PC显示URL必填
            if ("0".Equals(device) && (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(displayUrl)))
            {
                errList.Add("投放设备为计算机+移动端时创意的链接网址与显示网址不能为空");
            }

            // Device is compared as exact text, so only "1" and "0" add the required-URL rules;
            // any other value, including " 1", adds neither.
            return errList.Count > 0;
        }


        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Plan(DataRow dr)
        {
            // Returns true only when every check passes and stops at the first failure, so its
            // result is the inverse of the errList overload's and no message is produced.
            string planName = dr["des1"].ToString();
            string budget = dr["budget"].ToString();
            string priceRatio = dr["priceRatio"].ToString();
            string strErrInfo = string.Empty;

            // Uses the name-only check, so rules that need the surrounding table are not applied
            // here.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PlanName(planName))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PlanBudget(budget, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PlanPriceRatio(priceRatio, ref strErrInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Group(DataRow dr)
        {
            string groupName = dr["des2"].ToString();
            string maxPrice = dr["maxPrice"].ToString();
            string strErrInfo = string.Empty;

            // As in the plan form, the name is checked without src1 or the table.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_GroupName(groupName))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_GroupMaxPrice(maxPrice, ref strErrInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Keyword(DataRow dr)
        {
            string keywordName = dr["des3"].ToString();
            string price = dr["price"].ToString();
            string pcUrl = dr["trackingUrl"].ToString();
            string mobileUrl = dr["mobileDestinationUrl"].ToString();
            string strErrInfo = string.Empty;

            // The name is checked alone, without the src1, src2 and table values the errList
            // overload passes.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordName(keywordName))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordPrice(price, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordPCDestinationURL(pcUrl, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_KeywordMobileDestinationURL(mobileUrl, ref strErrInfo))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Idea(DataRow dr)
        {
            // Runs the same checks in the same order as the errList overload, including the
            // optional des5 and the device rules, but returns false on the first one that fails.
            string title = dr["des3"].ToString();
            string description1 = dr["des4"].ToString();
            string description2 = dr["des5"].ToString(); ;
            string url = dr["url"].ToString();
            string displayUrl = dr["displayUrl"].ToString();
            string mobileUrl = dr["mobileDestinationUrl"].ToString();
            string mobileDisplayUrl = dr["mobileDisplayUrl"].ToString();
            string device = dr["device"].ToString();
            string strErrInfo = string.Empty;

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaTitle(title, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaDes1(description1, ref strErrInfo))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(description2))
            {
                if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaDes2(description2, ref strErrInfo))
                {
                    return false;
                }
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaPCDestinationURL(url, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaPCDisplayURL(displayUrl, ref strErrInfo))
            {
                return false;
            }


            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaMobileDestinationURL(mobileUrl, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_IdeaMobileDisplayURL(mobileDisplayUrl, ref strErrInfo))
            {
                return false;
            }

            // 投放终端包含移动端时，移动URL与移动显示URL必填
            if ("1".Equals(device) && (string.IsNullOrEmpty(mobileDisplayUrl) || string.IsNullOrEmpty(mobileUrl)))
            {
                return false;
            }
            //投放终端包含计算机+移动端时，PCURL与PC显示URL必填
            if ("0".Equals(device) && (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(displayUrl)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Sublink(DataRow dr, ref List<string> errList)
        {
            // Unlike the plan, group, keyword and idea forms, errList is not recreated here, so it
            // must be non-null, and any messages already in it stay and count toward a true
            // result.
            string subDes = dr["subdes1"].ToString();
            string url = dr["sublink1"].ToString();
            int device = 0;
            // A missing or non-numeric device leaves 0, since TryParse sets its out value to 0 on
            // failure; that 0 is then judged by the device check.
            int.TryParse(dr["device"].ToString(), out device);

            string strErrInfo = string.Empty;

            // The description rule is given the device number, so the same text can pass or fail
            // depending on the device.
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_SublinkDes(subDes, device, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_SublinkDevice(device, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }


            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_SublinkUrl(url, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }
            return errList.Count > 0;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Sublink(DataRow dr)
        {
            string subDes = dr["subdes1"].ToString();
            string url = dr["sublink1"].ToString();
            int device = 0;
            int.TryParse(dr["device"].ToString(), out device);

            string strErrInfo = string.Empty;

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_SublinkDes(subDes, device, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_SublinkDevice(device, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_SublinkUrl(url, ref strErrInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Phone(DataRow dr, ref List<string> errList)
        {
            // Appends to the caller's list without clearing it, so the result is true when the
            // list already held messages, even if the phone number passes.
            string phonenum = dr["phonenum"].ToString();
            string strErrInfo = string.Empty;

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PhoneNum(phonenum, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            return errList.Count>0;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Phone(DataRow dr)
        {
            string phonenum = dr["phonenum"].ToString();
            string strErrInfo = string.Empty;

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_PhoneNum(phonenum, ref strErrInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Image(DataRow dr, ref List<string> errList)
        {
            // Like the sublink check, this appends to the given list; the link, the image URL with
            // the parsed device, and the device are each checked, and every failure is kept.
            string imgurl = dr["imgurl"].ToString();
            string linkUrl = dr["link"].ToString();
            int device = 0;
            int.TryParse(dr["device"].ToString(), out device);
            string strErrInfo = string.Empty;
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_ImageLink(linkUrl, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_ImageUrl(imgurl, device, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_ImageDevice(device, ref strErrInfo))
            {
                errList.Add(strErrInfo);
            }
            return errList.Count > 0;
        }

        /// <summary>
        /// 检查列表终端录入的数据合法性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CheckInputInfo_Image(DataRow dr)
        {
            // Same three checks in the same order as the errList overload, returning false at the
            // first failure.
            string imgurl = dr["imgurl"].ToString();
            string linkUrl = dr["link"].ToString();
            int device = 0;
            int.TryParse(dr["device"].ToString(), out device);
            string strErrInfo = string.Empty;
            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_ImageLink(linkUrl, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_ImageUrl(imgurl, device, ref strErrInfo))
            {
                return false;
            }

            if (!BaseGlobalData.GetInstance().InfoService.CheckInputInfo_ImageDevice(device, ref strErrInfo))
            {
                return false;
            }

            return true;
        }

        #endregion 检查列表终端录入的数据合法性


        /// <summary>
        /// 获取否定词类型的列表显示值
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string GetNGWords(DataRow unit)
        {
            // Shows "(broad,exact)" word counts, or 未设置 when the row is null or both counts are 0;
            // for negativeWords "a|b" and exactNegativeWords "c" the result is "(2,1)".
            string ngWords = "未设置";

            if (unit != null)
            {
                // Trim strips only outer whitespace; ToString on a DBNull cell gives an empty
                // string, which counts as 0.
                int wordsCount1 = this.GetWordsCount(unit["negativeWords"].ToString().Trim());

                int wordsCount2 = this.GetWordsCount(unit["exactNegativeWords"].ToString().Trim());

                if (wordsCount1 == 0 && wordsCount2 == 0)
                {
                    ngWords = "未设置";
                }
                else
                {
                    ngWords = string.Format("({0},{1})", wordsCount1, wordsCount2);
                }
            }

            return ngWords;
        }

        private int GetWordsCount(string input)
        {
            if (string.IsNullOrEmpty(input))
                return 0;

            // Splits on '|' and drops empty pieces, so "a||b|" counts 2; the count argument of 200
            // caps the result at 200 pieces.
            string[] words = input.Split(new char[] {'|', '|' }, 200, StringSplitOptions.RemoveEmptyEntries);

            if (words != null && words.Length > 0)
            {
                return words.Length;
            }

            return 0;
        }

        private Dictionary<int, Dictionary<int, string>> GetAreaData()
        {
            // Each resource line holds a name, then a number used as the inner key, then a number
            // used as the outer key, separated by tabs; a non-numeric field becomes 0, and a line
            // with fewer than three fields throws IndexOutOfRangeException.
            int selectedCountId = 0;
            int selectedCityId = 0;
            string line = null;
            // The table is rebuilt from scratch on each call, so calling this again replaces
            // whatever AreaData had cached.
            areaDic = new Dictionary<int, Dictionary<int, string>>();
            Dictionary<int, string> dic = null;
            string[] asArray = null;

            // The area list is read from a resource embedded in the parts' assembly (AGBaiduViewer's
            // Config/BaiduAreaFile.txt) in the program's folder, whatever the working directory is.
            System.Reflection.Assembly ab = System.Reflection.Assembly.LoadFrom(Application.StartupPath + "\\Parts.dll");
            // If no resource has this exact name, the stream is null and the StreamReader
            // constructor throws ArgumentNullException.
            System.IO.Stream stream = ab.GetManifestResourceStream("AGBaiduViewer.Config.BaiduAreaFile.txt");
            System.IO.StreamReader sr = new System.IO.StreamReader(stream);

            while ((line = sr.ReadLine()) != null)
            {
                asArray = line.Split('\t');
                int.TryParse(asArray[1].ToString(), out selectedCountId);
                int.TryParse(asArray[2].ToString(), out selectedCityId);
                // The line "X\t5\t3" stores areaDic[3][5] = "X"; a later line with the same two
                // numbers is ignored, so the first name read wins.
                if (!areaDic.ContainsKey(selectedCityId))
                {
                    dic = new Dictionary<int, string>();
                    dic.Add(selectedCountId, asArray[0].ToString());
                    areaDic.Add(selectedCityId, dic);
                }
                else
                {
                    if (!areaDic[selectedCityId].ContainsKey(selectedCountId))
                    {
                        areaDic[selectedCityId].Add(selectedCountId, asArray[0].ToString());
                    }
                }
            }

            return areaDic;
        }

        public string GetRegionDescription(string regionValue)
        {
            // An empty value maps to 账户地域; only the service's AllRegionTag, in any letter case,
            // maps to 全部地域, and any other text maps to 自定义地域.
            if (string.IsNullOrEmpty(regionValue)) return "账户地域";

            if (string.Equals(regionValue, BaseGlobalData.GetInstance().InfoService.AllRegionTag, StringComparison.OrdinalIgnoreCase)) return "全部地域";

            return "自定义地域";
        }

        public string GetRegionDescription(int[] regionTarget)
        {
            // Null returns null rather than a label, while an empty array falls through to 全部地域.
            if (regionTarget == null) return null;

            string r = "全部地域";
            if (regionTarget == null || regionTarget.Length == 0)
            {
                
            }
            else
            {
                if (regionTarget.Length == 1)
                {
                    // 9999999 is the value GetRegionDataValue writes for an empty list, so a lone
                    // 9999999 reads back as 全部地域; any other single value, or more than one value,
                    // gives 自定义地域.
                    if (regionTarget[0] == 9999999) r = "全部地域";
                    else r = "自定义地域";
                }
                else
                {
                    r = "自定义地域";
                }
            }
            return r;
        }

        public string GetRegionDataValue(int[] regions)
        {
            string r = string.Empty;
            // Joins the values with "||", so [3, 7, 12] becomes "3||7||12"; null or empty gives
            // "9999999", which GetRegionDescription(int[]) shows as 全部地域.
            if (regions != null && regions.Length > 0)
            {
                int length = regions.Length;
                for (int i = 0; i < length; i++)
                {
                    if (i == 0) r = regions[i].ToString();
                    else r += string.Format("||{0}", regions[i]);
                }
            }
            else r = "9999999";

            return r;
        }

        public string GetExcludeIpDescription(string[] ips)
        {
            // A lone "0" returns null instead of a label; null or empty gives 未设置.
            if (ips != null && ips.Length == 1 && ips[0] == "0")
                return null;

            string r = "未设置";

            if (ips == null || ips.Length == 0)
            {
                r = "未设置";
            }
            else
            {
                List<string> ips1 = new List<string>();

                List<string> ips2 = new List<string>();

                string[] asArray = null;

                foreach (string val in ips)
                {
                    // Only entries with exactly four dot-separated parts are counted; others are
                    // skipped without error, but the label still says 已设置.
                    asArray = val.Split(".".ToCharArray());

                    if (asArray == null || asArray.Length != 4)
                    {
                    }
                    else
                    {
                        // Only the third part decides the group: "1.2.*.*" goes to the second
                        // count, while "1.2.3.*" goes to the first.
                        if (asArray[2] == "*")
                            ips2.Add(val);
                        else
                        ips1.Add(val);
                    }
                }

                r = string.Format("已设置({0};{1})", ips1.Count, ips2.Count);
            }
            return r;
        }

        /// <summary>
        /// 获取时段说明
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        public string GetScheduleDescription(string schedule)
        {
            // Any non-empty schedule text gives 自定义时段; its content is not inspected.
            if (string.IsNullOrEmpty(schedule)) return "全部时段";

            return "自定义时段";
        }

        public string GetShowProbDescription(int id)
        {
            string r = "优选";
            // Only 1 maps to 优选; 0, negative numbers and every other id give 轮替.
            if (id == 1) r = "优选";
            else r = "轮替";

            return r;
        }
    }
}
