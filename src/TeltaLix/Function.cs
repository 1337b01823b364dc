/*
 * Static helpers for the document-editing code: row-state checks against the global operation
 * types, URL checks and rewriting, bid price calculation with clamping, keyword text insertion,
 * build time lookup, and account updates through the cached media API. The price path runs through
 * GetTargetPrice, which falls back to GetMaxPrice and its lookup in the shared unit table, and
 * ModifyUrl uses GetUrlParamDic when it removes one parameter. The account setters and
 * GetAccountInfo each get an API object from AGAPICache, keyed by media id and account name.
 * InitHeader builds an auth header, asks QihooBaseService for an access token, and writes
 * refreshed tokens back onto the account it was given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TeltaLix.BriroLio;
using System.Windows.Forms;
using NorraTor.Function;
using NorraTor.DDL;
using System.Reflection;
using NorraTor.Entity;
using AGBaseDao;
using AGBaseEntity;
using NorraTor.DataController;
using NorraTor.RENTETIX;
using System.Text.RegularExpressions;
using SEAPICommons.common.Entity;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;
using SEAPICommons.API.qihoo;


namespace TeltaLix
{
    /// <summary>
    /// 通用单据处理函数
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 判断记录是否已删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static bool IsInfoDeleted(DataRow dr)
        {         
            // The state is read from a data column named RowState, not from the DataRow.RowState
            // property, and is compared as text with the global delete operation type; a null row
            // counts as not deleted.
            if (dr != null)
            {
                return dr["RowState"].ToString() == BaseGlobalData.GetInstance().OpType_Del.ToString();                
            }
            return false;
        }

        /// <summary>
        /// 判断记录是否为新增记录
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static bool IsInfoAdded(DataRow dr)
        {
            // Makes the same text comparison as IsInfoDeleted, against the add operation type; a
            // null row gives false.
            if (dr != null)
            {
                return dr["RowState"].ToString() == BaseGlobalData.GetInstance().OpType_Add.ToString();
            }
            return false;
        }


        /// <summary>
        /// 在IE中打开URL
        /// </summary>
        /// <param name="url"></param>
        public static void ForwardToWeb(string url)
        {
            // Starts the browser process with the URL as its only argument and returns right after
            // Start, without waiting for the browser.
            System.Diagnostics.Process web = new System.Diagnostics.Process();
            web.StartInfo.FileName = "iexplore.exe";
            web.StartInfo.Arguments = url;
            web.Start();
        }

        /// <summary>
        /// 判断是否为URL
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsURL(string source)
        {
            if (string.IsNullOrEmpty(source)) return false;
            string urlTemp = source.Trim().ToLower();
            if (!urlTemp.StartsWith("http://") && !urlTemp.StartsWith("https://"))
            {
                urlTemp = "http://" + urlTemp;
            }
            // 域名部分至少4位字符
            return Regex.IsMatch(urlTemp, @"^(http|https)://[-0-9a-zA-Z.]{4,}(/|\?)?[\x21-\x7e]*", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 获取推广计划的最高限价
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static double GetMaxPrice(long planId, long unitId)
        {
            // Starts from the default in app settings, which is returned unchanged when no unit
            // row matches.
            double maxPrice = BaseAppSetting.GetInstance().DefaultMaxPrice;
            DataView tableView = new DataView(BaseGlobalData.GetInstance().UnitTable);
            // Filters the shared unit table on src1 (plan) and src2 (unit); with planId 5 and
            // unitId 9 the filter is "src1=5 and src2=9".
            tableView.RowFilter = string.Format("{0}={1} and {2}={3}", "src1", planId, "src2", unitId);
            if (tableView.Count > 0)
            {
                // Only the first matching row is used, and if its maxPrice text does not parse,
                // TryParse sets maxPrice to 0 rather than keeping the default.
                double.TryParse(tableView[0]["maxPrice"].ToString(), out maxPrice);
            }
            return maxPrice;
        }

        /// <summary>
        /// 根据出价设置决策获取目标价格
        /// </summary>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="price"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public static double GetTargetPrice(long src1, long src2, double price, SetPriceOption option)
        {
            // Stays 0 for any option type not handled below.
            double rtPrice = 0;
            if (option.Type == SetPriceOption.SetOption.EditPercent)
            {
                if (option.IsIncrease)
                {
                    // With IsMultiplyPercent the change is a percentage of price, otherwise it is
                    // an absolute amount: price 2.0 with value 10 gives 2.2 as a percentage or
                    // 12.0 as an amount.
                    rtPrice = price + (option.IsMultiplyPercent ? price * option.IncreasValue * 0.01 : option.IncreasValue);
                }
                else
                {
                    rtPrice = price - (option.IsMultiplyPercent ? price * option.IncreasValue * 0.01 : option.IncreasValue);
                }
                // The negative-price test runs after the arithmetic and replaces the result with
                // the unit's maximum price. Otherwise the result is clamped to 0.3..999, so
                // lowering 3.0 by an amount of 5 gives 0.3.
                if (price < 0)
                    rtPrice = GetMaxPrice(src1, src2);
                else if (rtPrice < 0.3)
                    rtPrice = 0.3;
                else if (rtPrice > 999)
                    rtPrice = 999;
            }
            else if (option.Type == SetPriceOption.SetOption.Specialval)
            {
                // A fixed price is clamped to the same 0.3..999 range, but the max-price branch
                // below is returned without clamping.
                rtPrice = option.Price;
                if (rtPrice < 0.3)
                    rtPrice = 0.3;
                else if (rtPrice > 999)
                    rtPrice = 999;
            }
            else if (option.Type == SetPriceOption.SetOption.MaxPrice)
            {
                rtPrice = GetMaxPrice(src1, src2);
            }
            //消除因浮点数计算导致的误差
            return Math.Round(rtPrice, 2);
        }

        /// <summary>
        /// 插入自定义关键字属性;
        /// </summary>
        /// <param name="option">插入设置</param>
        /// <param name="originalValue">原始值</param>
        /// <returns></returns>
        public static string InsertWith(string originalValue, SetInsertStringOption option)
        {
            // Null or empty input returns an empty string even when OptionString has text.
            if (string.IsNullOrEmpty(originalValue)) return string.Empty;
            string destValue = originalValue;
            // AppendFirst puts the option text in front, and every other option type appends it.
            if (option.Type == SetInsertStringOption.SetOption.AppendFirst)
            {
                destValue = option.OptionString + destValue;
            }
            else
            {
                destValue = destValue + option.OptionString;
            }
            return destValue;
        }

        /// <summary>
        /// 修改URL
        /// </summary>
        /// <param name="url"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public static string ModifyUrl(string url, SetURLOption option)
        {
            // Stays null when option.Type matches none of the four branches.
            string rtUrl = null;
            int pos;
            if (option.Type == SetURLOption.SetOption.ReplaceURL)
            {
                if (option.OptionString.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || option.OptionString.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    rtUrl = option.OptionString;
                }
                else
                {
                    if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                        rtUrl = "http://" + option.OptionString;
                    else if (url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        rtUrl = "https://" + option.OptionString;
                    else
                        rtUrl = option.OptionString;
                }
            }
            else if (option.Type == SetURLOption.SetOption.AppendToURL)
            {
                // Joins the two strings directly, with no separator added.
                rtUrl = url + option.OptionString;
            }
            else if (option.Type == SetURLOption.SetOption.DelSpecParam)
            {
                // Rebuilds the URL from the part up to and including '?', followed by every
                // remaining key=value pair. GetUrlParamDic has already dropped pieces without '='
                // and any repeated key after the first, and the key to remove is matched ignoring
                // case.
                pos = url.IndexOf("?");
                if (pos > -1)
                {
                    string httpUrl = url.Substring(0, pos + 1);
                    Dictionary<string, string> dic = GetUrlParamDic(url);
                    if (dic != null && dic.Count > 0)
                    {
                        if (dic.ContainsKey(option.OptionString))
                        {
                            dic.Remove(option.OptionString);
                        }
                        foreach (string key in dic.Keys)
                        {
                            httpUrl += key;
                            httpUrl += "=";
                            httpUrl += dic[key];
                            httpUrl += "&";
                        }
                        // Trimming '&' removes the last separator, and trimming '?' removes the
                        // question mark when no pair is left: "a.cn/?x=1" with x removed gives
                        // "a.cn/". If no pair was parsed at all, this block is skipped and the
                        // trailing '?' stays.
                        httpUrl = httpUrl.TrimEnd(new char[] { '?', '&' });
                    }
                    rtUrl = httpUrl;
                }
                else
                {
                    rtUrl = url;
                }
            }
            else if (option.Type == SetURLOption.SetOption.DelAllParam)
            {
                pos = url.IndexOf("?");
                if (pos > -1)
                {
                    // Cuts everything from the first '?' onward.
                    rtUrl = url.Substring(0, pos);
                }
                else
                {
                    rtUrl = url;
                }
            }
            return rtUrl;
        }

        /// <summary>
        /// 获取客户端参数列表
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetUrlParamDic(string url)
        {
            // Returns null when there is no '?'; ModifyUrl calls it only after finding one.
            int pos = url.IndexOf("?");
            if (pos == -1) return null;
            // Keys compare ignoring case and the first occurrence wins. "a=1&A=2&b=x=y&c" gives
            // a=1 and b=x=y, because each piece splits at its first '=' only, and "c" is skipped
            // for having no value.
            Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            url = url.Substring(pos + 1);
            string[] fetchArray = url.Split(new char[] { '&' });
            string[] param = null;
            if (fetchArray != null && fetchArray.Length > 0)
            {
                string key = null;
                string val = null;
                for (int i = 0; i < fetchArray.Length; i++)
                {
                    param = fetchArray[i].Split(new char[] { '=' }, 2);
                    if (param != null && param.Length < 2) continue;
                    // Keys are trimmed, but values are kept raw, without URL decoding.
                    key = param[0].Trim();
                    val = param[1];
                    if (!dic.ContainsKey(key))
                    {
                        dic.Add(key, val);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取程序编译时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetBuildTime()
        {
            // Reads the file of the assembly that called this method, which is not necessarily
            // this library.
            string filePath = Assembly.GetCallingAssembly().Location;
            // The offsets follow the PE file format: the 4-byte value at 60 gives the position of
            // the PE header, and the linker timestamp sits 8 bytes after it, past the signature,
            // machine and section-count fields.
            const int cPeHeader = 60;
            const int cLinkerTimestampOffset = 8;
            // Only the first 2048 bytes are read, so the PE header must begin inside that buffer
            // for the lookups below.
            const int cFileHeaderMaxSize = 2048;
            byte[] tmpbuf = new byte[cFileHeaderMaxSize];
            System.IO.Stream s = null;
            try
            {
                s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(tmpbuf, 0, cFileHeaderMaxSize);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(tmpbuf, cPeHeader);
            // The timestamp counts seconds since the Unix epoch in UTC, so it is added to that
            // epoch and then converted to local time.
            int secondsSince1970 = BitConverter.ToInt32(tmpbuf, i + cLinkerTimestampOffset);

            DateTime buildTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            buildTime = buildTime.AddSeconds(secondsSince1970);
            buildTime = buildTime.ToLocalTime();
            return buildTime;
        }

        /// <summary>
        /// 设置账户预算
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="budget"></param>
        /// <param name="budgetType"></param>
        /// <returns></returns>
        public static bool SetAccountBudget(ZallaBexInfo acc, double budget, int budgetType)
        {
            bool updated = true;
            // Without an API object from the cache, nothing is sent and false is returned.
            AGAPI api = AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);
            if (api == null) return false;
            //设置账户信息：预算
            SEAccountInfo seAccInfo = new SEAccountInfo();
            //同样需要设置预算类型
            seAccInfo.BudgetType = budgetType;
            // Sends a new SEAccountInfo with only the budget fields set, unlike the IP and region
            // setters, which fetch the current account info first. BudgetTypeStatus is set to 1
            // together with the type.
            seAccInfo.BudgetTypeStatus = 1;
            seAccInfo.Budget = budget;
            OperResult rt = api.clService.UpdateAccountInfo(seAccInfo);
            // Any code other than success is logged and reported as false, and the caller gets no
            // message.
            if (rt.Code != AGSTATUS.Success)
            {
                updated = false;
                CLLog.Error(rt.Message);
            }
            return updated;
        }

        /// <summary>
        /// 设置账户IP排除列表
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="ipList"></param>
        /// <returns></returns>
        public static bool SetAccountIPExclude(ZallaBexInfo acc, string[] ipList)
        {
            bool updated = true;
            AGAPI api = AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);
            if (api == null) return false;
            //设置账户信息：IP排除
            SEAccountInfo seAccInfo = api.GetAccountInfo();
            // Because the current account info is fetched first, fields other than ExcludeIp go
            // back to the service as they were read.
            seAccInfo.ExcludeIp = ipList;
            OperResult rt = api.clService.UpdateAccountInfo(seAccInfo);
            if (rt.Code != AGSTATUS.Success)
            {
                updated = false;
                CLLog.Error(rt.Message);
            }
            return updated;
        }

        /// <summary>
        /// 设置账户投放地域
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="regions"></param>
        /// <returns></returns>
        public static bool SetAccountRegion(ZallaBexInfo acc, int[] regions)
        {
            bool updated = true;
            AGAPI api = AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);
            if (api == null) return false;
            //设置账户信息：投放地域
            SEAccountInfo seAccInfo = api.GetAccountInfo();
            // Uses the same read-modify-write as SetAccountIPExclude, here replacing RegionTarget.
            seAccInfo.RegionTarget = regions;
            OperResult rt = api.clService.UpdateAccountInfo(seAccInfo);
            if (rt.Code != AGSTATUS.Success)
            {
                updated = false;
                CLLog.Error(rt.Message);
            }
            return updated;
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static SEAccountInfo GetAccountInfo(ZallaBexInfo account)
        {
            // The cache is cleared first, so the API object below is created anew rather than
            // reused.
            AGAPICache.ClearAPIsCache();
            AGAPI api = AGAPICache.GetAPIPro(account.MediaId, account.Accname);
            if (api == null) return null;

            string error = string.Empty;
            SEAccountInfo seAccInfo = api.GetAccountInfo(ref error);
            // Any error text starts retries with tokens from the default accounts that the
            // DataReader returns.
            if (!string.IsNullOrEmpty(error))
            {
                //检测token是否失效
                DataReader reader = new DataReader();
                List<ZallaBexInfo> logonAccList = reader.GetAGDefaultAccount(1, 1);
                if (logonAccList != null && logonAccList.Count != 0)
                {
                    foreach (ZallaBexInfo accInfo in logonAccList)
                    {
                        //使用该天联账户秘钥重新登录API账户
                        account.Token = accInfo.Token;
                        // Each attempt copies one default account's token onto the caller's
                        // account object and reloads the auth head, and the loop stops at the
                        // first call that returns no error. If every attempt fails, the last
                        // result is returned and the account keeps the last token tried.
                        api.SetAuthHead(account);
                        error = string.Empty;
                        seAccInfo = api.GetAccountInfo(ref error);
                        if (string.IsNullOrEmpty(error))
                        {
                            break;
                        }
                    }

                }
            }
            return seAccInfo;
        }

        public static SEAuthHeader InitHeader(ZallaBexInfo accInfo)
        {
            // A null account gives a null header.
            if (accInfo == null) return null;

            // Fills the header from the account's credentials plus fixed agent credentials before
            // the access token check.
            SEAuthHeader header = new SEAuthHeader();
            header.Se = accInfo.SE;
            header.AgentUserName = "<AGENT_USER_NAME>";
            header.AgentPassword = "<AGENT_PASSWORD>";

            header.User = accInfo.Accname;
            header.Password = accInfo.Accpass;
            header.Token = accInfo.Token;
            header.DeveloperToken = accInfo.DeveloperToken;
            string token = string.Empty;
            string developerToken = string.Empty;
            // On success, the token values found on the header after the call are written back to
            // accInfo. The header is returned whether or not the check succeeded.
            if (CheckAccessToken(header, ref token, ref developerToken))
            {
                accInfo.Token = token;
                accInfo.DeveloperToken = developerToken;
            }
            return header;
        }

        private static bool CheckAccessToken(SEAuthHeader authheader, ref string token, ref string developerToken)
        {
            QihooBaseService srv = new QihooBaseService();
            bool result = false;
            // The service call works on the header itself, and Token and DeveloperToken are read
            // back from it only when the call returns true; otherwise the ref arguments keep the
            // values passed in.
            result = srv.GetAccessToken(authheader);
            if (result)
            {
                token = authheader.Token;
                developerToken = authheader.DeveloperToken;
            }
            return result;
        }

    }//end class
}//end namespace
