/*
 * Static helpers used across the program: a daily tab-separated operation log, per-user file names
 * for reports, schemes, batch and rank files, full-width text normalisation, the ...Negative
 * eligibility checks, tracking-URL cleanup, translation of result messages, media id/tag/name
 * mapping, and conversion of an API account record into the local account entity. Most name
 * builders and the eligibility checks read the current user from the UserInfoHelper singleton, so
 * it must be filled before they are called. URL cleanup runs DecodeURL, then DecodeTrackingURL,
 * then GetBaseUrl and GetRequestParams. The last two locate parameters through IndexOfParam
 * against a lazily built, shared set of parameter names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Web;
using NorraTor.Entity;
using NorraTor.Common.Config;
using FennoRix.Operation;

namespace NorraTor.Common
{
    /// <summary>
    /// 函数类，提供各种小函数方法
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 记录系统内操作日志
        /// </summary>
        /// <param name="logData"></param>
        public static void SaveLog(LogData logData)
        {
            // Null entries are ignored silently, so callers can pass a possibly missing log record
            // without checking it first.
            if (logData == null)
            {
                return;
            }

            // The logs folder sits under the application start-up directory and is created on
            // demand.
            if (!Directory.Exists(Application.StartupPath + "\\logs"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\logs");
            }

            // One timestamp drives both the file name and the OpTime column, so an entry always
            // lands in the file for the date it carries.
            DateTime saveTime = DateTime.Now;
            string fileName = "baidutools." + saveTime.ToString("yyyyMMdd") + ".log";
            // Existence is tested before the StreamWriter opens in append mode, because opening
            // creates the file. This flag decides whether the header row is written, so a new
            // day's file starts with the header.
            bool isExit = File.Exists(Application.StartupPath + "\\logs\\" + fileName);
            using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\logs\\" + fileName, true))
            {
                string reLog = string.Empty;
                if (!isExit)
                {
                    reLog = "GUID\tCID\tIP\tOpTime\tOpType\tText\tOpResult\r\n";
                }
                // Seven tab-separated columns in the same order as the header. Values are written
                // as they are, so a tab or line break inside Text shifts or splits the row.
                reLog += string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", logData.GUID, logData.CID, logData.IP, saveTime.ToString("yyyy-MM-dd HH:mm:ss"), logData.OpName, logData.Text, logData.OpResult);
                sw.WriteLine(reLog);
            }
        }


        /// <summary>
        /// 获取当前账户的不重复报告的文件名称
        /// </summary>
        /// <param name="accName"></param>
        /// <param name="grain"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetReportFileName(string accName, string grain, string date)
        {
            // Result is "<UserID>_<accName>_<grain>_<date>.txt" with each part trimmed. For
            // example, user 42, account "shop", grain "day" and date "d" give "42_shop_day_d.txt".
            // IsCurUserReportFile matches this prefix.
            return UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim() + "_" + accName.Trim() + "_" + grain.Trim() + "_" + date.Trim() + ".txt";
        }

        /// <summary>
        /// Case-insensitive prefix test against path + "&lt;UserID&gt;_&lt;accName&gt;_". Path is
        /// joined directly, so it must already end with the separator that comes before the file
        /// name in pathFileName.
        /// </summary>
        public static bool IsCurUserReportFile(string pathFileName, string path, string accName)
        {
            return pathFileName.ToLower().StartsWith(path.ToLower() + UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim().ToLower() + "_" + accName.Trim().ToLower() + "_");
        }

        /// <summary>
        /// Looser than IsCurUserReportFile: path may appear anywhere and the user id is not
        /// checked. Report files of any user with this account name match, as do names where
        /// "_accName_" occurs as some other segment.
        /// </summary>
        public static bool IsCurAccNameReportFile(string pathFileName, string path, string accName)
        {
            return pathFileName.ToLower().Contains(path.ToLower()) && pathFileName.ToLower().Contains("_" + accName.Trim().ToLower() + "_");
        }

        /// <summary>
        /// 方案存储名称
        /// </summary>
        /// <param name="schemeName"></param>
        /// <param name="version"></param>
        /// <param name="suffix"></param>
        /// <returns></returns>
        public static string GetSchemeFileName(string schemeName, float version, string suffix)
        {
            // Fields are joined with '^'. Version is formatted by float.ToString under the current
            // culture, so 1.5 with suffix ".xml" gives "user^scheme^1.5.xml" where '.' is the
            // decimal separator.
            return UserInfoHelper.GetInstance().Account.UserName.Trim() + "^" + schemeName.Trim() + "^" + version + suffix.Trim();
        }

        /// <summary>
        /// 获取和AG交互的文件名称
        /// </summary>
        /// <returns></returns>
        public static string GetAGReportDownloadFileName()
        {
            // Mixes both separators: "<UserID>_<UserName>^AGReportDownloadInfo.xml".
            return UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim() + "_" + UserInfoHelper.GetInstance().Account.UserName.Trim() + "^" + "AGReportDownloadInfo.xml";
        }

        /// <summary>
        /// 获取排名查询任务文件名
        /// </summary>
        /// <returns></returns>
        public static string GetAGRankTaskFileName()
        {
            // Keyed on UserName only, unlike the report and batch names, which use UserID.
            return UserInfoHelper.GetInstance().Account.UserName.Trim() + "^" + "RankTask.xml";
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime GetTime(string time)
        {
            // Expects at least 14 characters in yyyyMMddHHmmss order. A shorter string makes
            // Substring throw before any parsing. Fourteen digits that form no real date (month
            // 13, say) yield DateTime.MinValue, and characters past the fourteenth are ignored.
            DateTime dateTime = DateTime.MinValue;
            // Rebuilds the compact stamp as "yyyy-MM-dd HH:mm:ss" so DateTime.TryParse can read
            // it.
            string timeslot = time.Substring(0, 4) + "-" + time.Substring(4, 2) + "-" + time.Substring(6, 2) + " " + time.Substring(8, 2) + ":" + time.Substring(10, 2) + ":" + time.Substring(12, 2);
            if (DateTime.TryParse(timeslot, out dateTime))
            {
                return dateTime;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 大批量操作提交文件名
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetBatchFileName(string dateTime)
        {
            // For example, user 42 and "t1" give "Operate_42_t1.tsv". GetBatchResultFileName
            // builds the matching "OperateResult_42_t1.tsv" from the same inputs.
            return string.Format("Operate_{0}_{1}.tsv", UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim(), dateTime.Trim());
        }

        /// <summary>
        /// 大批量操作结果文件名
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetBatchResultFileName(string dateTime)
        {
            return string.Format("OperateResult_{0}_{1}.tsv", UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim(), dateTime.Trim());
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FullToHalfangle(string input)
        {
            // Works on a copied character array, so the input string is not changed. A null input
            // throws here.
            char[] cs = input.ToCharArray();
            for (int i = 0; i < cs.Length; i++)
            {
                // 12288 is U+3000, the ideographic space, and it becomes an ASCII space. It is
                // handled separately because it lies outside the block the offset rule below
                // covers.
                if (cs[i] == 12288)
                {
                    cs[i] = (char)32;
                    continue;
                }
                // The full-width forms U+FF01..U+FF5E sit exactly 65248 above ASCII '!'..'~'. For
                // example, full-width 'Ａ' (65313) becomes 'A' (65). All other characters pass
                // through unchanged.
                if (cs[i] > 65280 && cs[i] < 65375)
                    cs[i] = (char)(cs[i] - 65248);
            }
            return new string(cs);
        }

        /// <summary>
        /// 单元是否存在排除资格(账户下单元共享单元排除，方案共享方案排除及属性)
        /// </summary>
        /// <param name="accName"></param>
        /// <returns></returns>
        public static bool UnitIsExistNegative(string accName)
        {
            // Scans every account entry of the current user whose name matches, ignoring case and
            // surrounding spaces. One match with SE 2 or 3 is enough to answer false, and an
            // account name with no match answers true.
            foreach (var item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.Accname.ToLower().Trim() == accName.ToLower().Trim())
                {
                    if (item.SE == 2 || item.SE == 3)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 单元是否存在排除资格V2，账户下单元共享单元排除，方案共享方案排除及属性
        /// </summary>
        /// <param name="mediaId">账户所属媒体id</param>
        /// <returns></returns>
        public static bool IsUnitNegativeExist(int mediaId)
        {
            // Same rule as UnitIsExistNegative, applied to a media id the caller already has, so
            // no account lookup is needed.
            return (mediaId == 2 || mediaId == 3) ? false : true;
        }
        /// <summary>
        /// 计划是否存在排除资格(计划共享计划排除)
        /// </summary>
        /// <param name="mediaId"></param>
        /// <returns></returns>
        public static bool IsPlanNegativeExist(int mediaId)
        {
            // Only media 2 is excluded here, whereas the unit check also excludes 3.
            return (mediaId == 2) ? false : true;
        }
        /// <summary>
        /// 计划是否存在排除资格(账户下计划共享计划排除)
        /// </summary>
        /// <param name="accName"></param>
        /// <returns></returns>
        public static bool PlanIsExistNegative(string accName)
        {
            // Mirrors UnitIsExistNegative, but only SE 2 answers false. No matching account
            // answers true.
            foreach (var item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.Accname.ToLower().Trim() == accName.ToLower().Trim())
                {
                    if (item.SE == 2)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// URL解码
        /// </summary>
        /// <param name="trackingURL"></param>
        /// <returns></returns>
        public static string DecodeURL(string trackingURL)
        {
            DecodeOption de = new DecodeOption();
            de.AllowRemoveGA = false;
            // Tabs are removed after decoding, so a tab that arrived percent-encoded in the
            // redirect form is stripped as well.
            string url = DecodeTrackingURL(trackingURL);
            url = url.Replace('\t'.ToString(), string.Empty);
            return url;
        }
        private static String DecodeTrackingURL(String kwURL)
        {
            // Null or empty input yields an empty string rather than null, so the Replace in
            // DecodeURL always has a string to work on.
            if (String.IsNullOrEmpty(kwURL))
                return String.Empty;

            String url = kwURL.Trim();
            // Both markers are found case-insensitively. The redirect form needs the host marker
            // after position 0 and a "&d=" parameter; LastIndexOf picks the final "&d=", so
            // earlier occurrences are ignored.
            int index = url.ToLower().IndexOf("redirect.example");
            int landingIndex = url.ToLower().LastIndexOf("&d=");
            if (index > 0 && landingIndex > 0)
            {
                //带有ag域名 进行特殊解析
                url = url.Substring(landingIndex + "&d=".Length);
                url = HttpUtility.UrlDecode(url);
            }
            else
            {
                // Only URLs with a '?' are rewritten; without one, the trimmed URL is returned as
                // it is.
                int x = kwURL.IndexOf('?');
                if (x > -1)
                {
                    //添加参数之前将以下参数在后面的，拿到前面来
                    string newUrl = GetBaseUrl(url);
                    string specailParams = string.Empty;
                    Dictionary<string, string> otherRe = GetRequestParams(url, ref specailParams);
                    // Kept name=value pairs are appended first and the pieces without '='
                    // collected in specailParams come last, so bare flags move after the named
                    // pairs.
                    if (otherRe != null)
                    {
                        if (otherRe.Count > 0)
                        {
                            foreach (var item in otherRe)
                            {
                                newUrl += item.Key;
                                newUrl += "=";
                                newUrl += item.Value;
                                newUrl += "&";
                            }
                        }
                        newUrl += specailParams;
                        if (newUrl.EndsWith("&"))
                            newUrl = newUrl.TrimEnd('&');
                        if (newUrl.EndsWith("?"))
                            newUrl = newUrl.TrimEnd('?');
                        url = newUrl;
                    }
                }
            }

            return url;
        }
        /// <summary>
        /// Returns the position where the first listed parameter name begins (just after its '?' or
        /// '&amp;'), or the URL length if none occurs. GetBaseUrl repeats the same search and cuts
        /// there, and GetRequestParams starts reading there, so the two halves meet without
        /// overlap.
        /// </summary>
        private static int GetBaseIndex(string url)
        {
            // Starting at the URL length means that, with no listed parameter present, the split
            // point is the end of the string and the whole URL counts as base.
            int baseUrlIndex = url.Length;
            var systemParams = InitSystemParams();
            if (systemParams.Count > 0)
            {
                Dictionary<string, int> indexs = new Dictionary<string, int>();
                foreach (var item in systemParams.Keys)
                {
                    string paramName = item;
                    // The name must follow '?' or '&'. A position of 0 is not counted.
                    int i = IndexOfParam(url, paramName);
                    if (i > 0)
                    {
                        indexs.Add(paramName, i);
                    }
                }

                // The smallest position wins. For example, in "?id=5&kw=a&utm_source=x" the index
                // of "kw" is chosen, so kw and everything after it are treated as parameters.
                foreach (var item in indexs.Keys)
                {
                    string paramName = item;
                    int i = indexs[paramName];
                    if (i < baseUrlIndex)
                    {
                        baseUrlIndex = i;
                    }
                }
            }
            return baseUrlIndex;
        }
        private static int IndexOfParam(string url, string paramName)
        {
            // The match is case-sensitive and needs '=' right after the name, so a bare
            // "utm_source" or "UTM_SOURCE=x" is not found here.
            int i = url.IndexOf("?" + paramName + "=");
            int j = url.IndexOf("&" + paramName + "=");
            // Takes the earlier of the two matches, with -1 meaning absent. For example, i=-1 and
            // j=20 give 20; i=14 and j=8 give 8.
            if (i < 0 || (j >= 0 && j < i))
                i = j;
            // Returns the index of the name itself, one past the separator, so the caller's cut
            // keeps the separator in the base.
            return i < 0 ? -1 : i + 1;
        }
        /// <summary>
        /// Same position search as GetBaseIndex; the prefix before that position is returned.
        /// </summary>
        private static string GetBaseUrl(string url)
        {
            string baseUrl = url;
            var systemParams = InitSystemParams();
            if (systemParams.Count > 0)
            {
                Dictionary<string, int> indexs = new Dictionary<string, int>();
                foreach (var item in systemParams.Keys)
                {
                    string paramName = item;
                    int i = IndexOfParam(url, paramName);
                    if (i > 0)
                    {
                        indexs.Add(paramName, i);
                    }
                }

                int baseUrlIndex = url.Length;
                foreach (var item in indexs.Keys)
                {
                    string paramName = item;
                    int i = indexs[paramName];
                    if (i < baseUrlIndex)
                    {
                        baseUrlIndex = i;
                    }
                }
                // Substring keeps the '?' or '&' just before the first listed parameter, which
                // lets the rebuilt URL append "name=value&" directly.
                baseUrl = url.Substring(0, baseUrlIndex);
            }
            return baseUrl;
        }
        /// <summary>
        /// Cache shared by every caller, filled on first use by InitSystemParams and not changed
        /// afterwards. Only the keys are read; each value repeats its key.
        /// </summary>
        static Dictionary<string, string> _systemParams = null;
        private static Dictionary<string, string> InitSystemParams()
        {
            // Lazy creation on first call. The lowercase names below are the parameters
            // IndexOfParam locates and GetRequestParams removes.
            if (_systemParams == null)
            {
                _systemParams = new Dictionary<string, string>();
                _systemParams.Add("utm_source", "utm_source");
                _systemParams.Add("utm_medium", "utm_medium");
                _systemParams.Add("utm_term", "utm_term");
                _systemParams.Add("utm_content", "utm_content");
                _systemParams.Add("utm_campaign", "utm_campaign");
                _systemParams.Add("ag_kwid", "ag_kwid");

                _systemParams.Add("src", "src");
                _systemParams.Add("medium", "medium");
                _systemParams.Add("network", "network");
                _systemParams.Add("nerwork", "nerwork");
                _systemParams.Add("kw", "kw");
                _systemParams.Add("ad", "ad");
                _systemParams.Add("site", "site");

                //巨量神马相关
                _systemParams.Add("mt", "mt");
                _systemParams.Add("ap", "ap");
                _systemParams.Add("plid", "plid");
                _systemParams.Add("grid", "grid");
            }
            return _systemParams;
        }
        private static Dictionary<string, string> GetRequestParams(string url, ref string specialParams)
        {
            // Parsing starts at the first listed parameter, so pairs before it are never seen here
            // and stay untouched in the base URL.
            int baseIndex = GetBaseIndex(url);
            if (baseIndex == -1)
                return null;

            _systemParams = InitSystemParams();
            // specialParams is reset on each call; it collects the pieces that lack '=', each
            // followed by '&'.
            specialParams = string.Empty;

            Dictionary<string, string> otherRe = new Dictionary<string, string>();

            url = url.Substring(baseIndex);
            // Empty pieces from "&&" or a trailing '&' have no '=' either, so each adds a lone '&'
            // to specialParams.
            string[] splits = url.Split(new char[] { '&' });
            string[] items = null;
            if (splits != null && splits.Length > 0)
            {
                for (int i = 0; i < splits.Length; i++)
                {
                    string paramName = string.Empty;
                    string paramValue = string.Empty;
                    items = splits[i].Split(new char[] { '=' });
                    // Pieces with no '=' are kept verbatim rather than dropped.
                    if (items != null && items.Length < 2)
                    {
                        specialParams += splits[i] + "&";
                        continue;
                    }

                    // Listed names are removed regardless of case and surrounding spaces, whereas
                    // IndexOfParam only finds exact-case names when choosing the split point.
                    if (_systemParams.ContainsKey(items[0].Trim().ToLower()))
                    {
                        continue;
                    }
                    else
                    {
                        // Rejoins everything after the first '=', so a value containing '='
                        // survives. For example, "ret=a=b" gives name "ret" and value "a=b".
                        for (int ii = 0; ii < items.Length; ii++)
                        {
                            if (ii == 0)
                            {
                                paramName = items[0];
                            }
                            else if (ii == 1)
                            {
                                paramValue = items[1];
                            }
                            else
                            {
                                paramValue += "=" + items[ii];
                            }
                        }

                        // The first occurrence wins: a repeated name keeps its first value and
                        // later copies are dropped.
                        if (!otherRe.ContainsKey(paramName))
                        {
                            otherRe.Add(paramName, paramValue);
                        }
                    }
                }
            }
            return otherRe;
        }

        /// <summary>
        /// 翻译创意削词
        /// </summary>
        /// <param name="resultmsg"></param>
        /// <returns></returns>
        public static string TransCrtResultMsg(string resultmsg)
        {
            // Null or empty comes back unchanged.
            if (string.IsNullOrEmpty(resultmsg))
                return resultmsg;
            else
            {
                // When "blacklist" appears, the whole message comes back lowercased with the
                // English terms replaced by Chinese. Otherwise the original text is returned with
                // its casing intact.
                string str = resultmsg.ToLower();
                if (str.Contains("blacklist"))
                {
                    str = str.Replace("creative", "创意");
                    str = str.Replace("description", "描述");
                    str = str.Replace("triggers", "触发");
                    str = str.Replace("blacklist", "黑名单");

                    return str;
                }
                else
                {
                    return resultmsg;
                }
            }
        }
        /// <summary>
        /// Keyword counterpart of TransCrtResultMsg with the same rule: the message is lowercased
        /// and translated only if "blacklist" occurs, else returned as given.
        /// </summary>
        public static string TransKWResultMsg(string resultmsg)
        {
            if (string.IsNullOrEmpty(resultmsg))
                return resultmsg;
            else
            {
                string str = resultmsg.ToLower();
                if (str.Contains("blacklist"))
                {
                    str = str.Replace("keyword", "关键词");
                    str = str.Replace("des3", "描述");
                    str = str.Replace("triggers", "触发");
                    str = str.Replace("blacklist", "黑名单");

                    return str;
                }
                else
                {
                    return resultmsg;
                }
            }
        }

        /// <summary>
        /// 是否包含系统错误信息
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool isContainsSystemError(string errMsg)
        {
            // Each entry is tested as a case-sensitive substring of errMsg, so a longer message
            // that merely contains one of these phrases counts. The array is rebuilt on every
            // call.
            string[] systemError = new string[] {
                      "系统错误"
                     ,"错误的用户名、密码或者token请求过于频繁"
                     ,"错误的密码请求过于频繁"
                     ,"SOAP版本不合法，请使用SOAP/1.1"
                     ,"Json message不合法"
                     ,"缺少用户名信息"
                     ,"用户名不合法"
                     ,"没有权限操作该用户"
                     ,"缺少密码信息"
                     ,"密码不合法"
                     ,"被操作的用户不合法"
                     ,"没有权限操作该用户"
                     ,"缺少token信息"
                     ,"token不合法"
                     ,"token已删除"
                     ,"没有申请搜索推广API服务"
                     ,"没有申请网盟推广API服务"
                     ,"没有权限使用搜索推广API服务"
                     ,"没有权限使用网盟推广API服务"
                     ,"没有权限使用该token"
                     ,"没有权限操作该用户"
                     ,"没有权限操作其他用户"
                     ,"配额不足"
                     ,"未知服务器错误，稍后再试"
                     ,"请求头信息不合法"
                     ,"请求的SOAP信息不合法"
                             };
            // Null or empty counts as no system error.
            if (string.IsNullOrEmpty(errMsg))
                return false;
            else
            {
                foreach (var item in systemError)
                {
                    if (errMsg.Contains(item))
                        return true;
                }
                return false;
            }
        }

        //获取Media文本标识
        public static string GetMediaTag(int id)
        {
            // Unlisted ids such as 7, 9 or 14 return null. GetMediaId maps every tag returned here
            // back to its id.
            string str = null;
            switch (id)
            {
                case 1:
                    str = "[Baidu]";
                    break;
                case 2:
                    str = "[Google]";
                    break;
                case 3:
                    str = "[Sogou]";
                    break;
                case 5:
                    str = "[腾讯]";
                    break;
                case 6:
                    str = "[必应]";
                    break;
                case 10:
                    str = "[360]";
                    break;
                case 15:
                    str = "[Shenma]";
                    break;
                case 4:
                    str = "[淘宝]";
                    break;
                case 11:
                    str = "[新浪]";
                    break;
                case 13:
                    str = "[电信]";
                    break;
                case 12:
                    str = "[EDM]";
                    break;
                case 8:
                    str = "[网易]";
                    break;
            }
            return str;
        }

        //将标识转换为mediaId
        public static int GetMediaId(string tag)
        {
            // Exact, case-sensitive match on bracketed tags and on bare Chinese or English names.
            // Anything else, including "Baidu" without brackets, returns 0.
            int mediaId = 0;
            switch (tag)
            {
                case "百度":
                case "[Baidu]":
                case "baidu":
                    mediaId = 1;
                    break;
                case "谷歌":
                case "[Google]":
                case "Google":
                    mediaId = 2;
                    break;
                case "搜狗":
                case "[Sogou]":
                    mediaId = 3;
                    break;
                case "腾讯":
                case "[腾讯]":
                    mediaId = 5;
                    break;
                case "必应":
                case "[必应]":
                    mediaId = 6;
                    break;
                case "360":
                case "[360]":
                    mediaId = 10;
                    break;
                case "神马":
                case "Shenma":
                case "[Shenma]":
                    mediaId = 15;
                    break;
                case "淘宝":
                case "[淘宝]":
                    mediaId = 4;
                    break;
                case "新浪":
                case "[新浪]":
                    mediaId = 11;
                    break;
                case "电信":
                case "[电信]":
                    mediaId = 13;
                    break;
                case "EDM":
                case "[EDM]":
                    mediaId = 12;
                    break;
                case "[网易]":
                    mediaId = 8;
                    break;
            }
            return mediaId;
        }

        //获取Media文本标识
        public static string GetMediaCHText(int id)
        {
            // Returns bare names except for id 8, which comes back bracketed; GetMediaId still
            // maps that text back to 8. Unlisted ids return null.
            string str = null;
            switch (id)
            {
                case 1:
                    str = "百度";
                    break;
                case 2:
                    str = "谷歌";
                    break;
                case 3:
                    str = "搜狗";
                    break;
                case 5:
                    str = "腾讯";
                    break;
                case 6:
                    str = "必应";
                    break;
                case 10:
                    str = "360";
                    break;
                case 15:
                    str = "神马";
                    break;
                case 4:
                    str = "淘宝";
                    break;
                case 11:
                    str = "新浪";
                    break;
                case 13:
                    str = "电信";
                    break;
                case 12:
                    str = "EDM";
                    break;
                case 8:
                    str = "[网易]";
                    break;
            }
            return str;
        }

        /// <summary>
        /// 数组转换
        /// </summary>
        /// <param name="seInfo"></param>
        /// <returns></returns>
        public static NorraTor.Entity.AccData.Accountinfo GetAccountInfo(SEAPICommons.common.SEAccountInfo seInfo, int mediaId)
        {
            // Plain fields are copied for every media; the dynamic-creative flags below are set
            // only for Baidu.
            var re = new NorraTor.Entity.AccData.Accountinfo();
            re.Balance = seInfo.Balance;
            re.Accname = seInfo.Username;
            re.Budget = seInfo.Budget;
            re.BudgetType = seInfo.BudgetType;
            re.PcBalance = seInfo.PcBalance;
            re.MobileBalance = seInfo.MobileBalance;
            if (mediaId == (int)MediatypeEnum.BAIDU)
            {
                //动态创意添加
                re.IsDynamicCreative = (seInfo.IsDynamicCreative) ? 1 : 0;
                if (seInfo.IsDynamicHotRedirectSpecified)
                    re.IsDynamicHotRedirect = (seInfo.IsDynamicHotRedirect) ? 1 : 0;
                if (seInfo.IsDynamicTagSublinkSpecified)
                    re.IsDynamicTagSublink = (seInfo.IsDynamicTagSublink) ? 1 : 0;
                if (seInfo.IsDynamicTitleSpecified)
                    re.IsDynamicTitle = (seInfo.IsDynamicTitle) ? 1 : 0;
            }

            // Entries with Flag 0 go to Offlinetime and entries with any other flag go to
            // Onlinetime. An array stays unassigned when no entry falls into it.
            if (seInfo.BudgetOfflineTime != null)
            {
                List<DateTime> off = new List<DateTime>();
                List<DateTime> on = new List<DateTime>();
                foreach (var time in seInfo.BudgetOfflineTime)
                {
                    if (time.Flag == 0)
                    {
                        off.Add(time.Time);
                    }
                    else
                    {
                        on.Add(time.Time);
                    }
                }

                if (off.Count > 0)
                    re.Offlinetime = off.ToArray();
                if (on.Count > 0)
                    re.Onlinetime = on.ToArray();
            }

            //账户区域显示trans 100->xx而不是101155102
            re.RegionTarget = GetRegionTarget(seInfo.RegionTarget, mediaId);
            // UserStat becomes text only for Baidu and QIHOO; every other media gets an empty
            // string.
            re.UserStat = GetUserStat(seInfo.UserStat, mediaId);
            return re;
        }
        private static string GetRegionTarget(int[] p, int mediaId)
        {
            // A null or empty array gives null. Otherwise the names are joined by ',' in input
            // order, so two known codes give "nameA,nameB", and an unknown code contributes "未知".
            string re = null;
            if (p != null)
            {
                foreach (var code in p)
                {
                    if (re == null)
                        re = TransToRegionChs(code, mediaId);
                    else
                        re += ("," + TransToRegionChs(code, mediaId));
                }
            }
            return re;
        }
        private static string TransToRegionChs(int regionCode, int mediaId)
        {
            // Reads the RegionConfig singleton's code-keyed maps. A code missing from its map, or
            // any media other than Baidu, QIHOO and SOGOU, yields "未知".
            var c = RegionConfig.GetInstance();
            string re = "未知";

            if (mediaId == (int)MediatypeEnum.BAIDU)
            {
                // Baidu's all-regions code is checked before the map lookup, as is Sogou's code 1
                // below.
                if (regionCode == 9999999)
                    re = "全部地域";
                else if (c.BaiduRegionMap_codekey.ContainsKey(regionCode))
                    re = c.BaiduRegionMap_codekey[regionCode];
            }
            else if (mediaId == (int)MediatypeEnum.QIHOO)
            {
                if (c.QihooRegionMap_codekey.ContainsKey(regionCode))
                    re = c.QihooRegionMap_codekey[regionCode];
            }
            else if (mediaId == (int)MediatypeEnum.SOGOU)
            {
                if (regionCode == 1)
                    re = "全部地域";
                else if (c.SogouRegionMap_codekey.ContainsKey(regionCode))
                    re = c.SogouRegionMap_codekey[regionCode];
            }
             
            return re;
        }
        private static string GetUserStat(int code, int mediaId)
        {
            // Unmapped codes and other media give an empty string, not null, unlike the region
            // helper's "未知".
            string re = "";
            if (mediaId == (int)MediatypeEnum.BAIDU)
            {
                switch (code)
                {
                    case 1:
                        re = "开户金未到";
                        break;
                    case 2:
                        re = "正常生效";
                        break;
                    case 3:
                        re = "余额为零";
                        break;
                    case 4:
                        re = "未通过审核";
                        break;
                    case 5:
                        re = "审核中";
                        break;
                    case 6:
                        re = "被禁用";
                        break;
                    case 11:
                        re = "预算不足";
                        break;

                }
            }
            else if (mediaId == (int)MediatypeEnum.QIHOO)
            {
                // QIHOO codes include zero and negatives, and the same number can mean a different
                // state per media: 2 is "正常生效" for Baidu but "余额不足" here.
                switch (code)
                {
                    case 1:
                        re = "已审核";
                        break;
                    case 0:
                        re = "未审核账户";
                        break;
                    case -1:
                        re = "未填写信息";
                        break;
                    case 2:
                        re = "余额不足";
                        break;
                    case -3:
                        re = "被拒绝";
                        break;
                    case -2:
                        re = "未充值";
                        break;
                    case -4:
                        re = "账户关闭";
                        break;
                    case -5:
                        re = "待分配审核";
                        break;
                    case -6:
                        re = "账户被删除";
                        break;
                    case -7:
                        re = "待销售确认";
                        break;
                }
            }
            return re;
        }
    }
}
