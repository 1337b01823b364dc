/*
 * Static helpers shared by the program's forms. They map ad-group match types, statuses, media and
 * device codes to and from Chinese display labels. They reduce URLs to registrable host names and
 * compare them with account domains, parse bid adjustments and CSV lines, and filter form input.
 * They also move data into and out of SpreadsheetGear workbooks. The class keeps no shared state,
 * so calls need no order; GetHostName is reused by both CheckWebSite overloads, and the two
 * decompression helpers differ only in the deserializer applied after GZip.
 */
using NorraTor.Entity;
using ProtoBuf;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
namespace NorraTor.Function
{
    /// <summary>
    /// Holds only static methods and no fields, so every call is independent of the others.
    /// </summary>
    public class CLFunction
    {
        /// <summary>
        /// Accepts either the symbolic name or its numeric code, compared after upper-casing and
        /// trimming, and returns the display label. Only the phrase type depends on mediaId: media
        /// 1, 3 and 10 get their own labels and any other media gets an empty string. Unrecognised
        /// input is echoed back as passed, untrimmed and in its original case.
        /// </summary>
        public static string TransAGMatchType(int mediaId, string agMatchType)
        {
            switch (agMatchType.ToUpper().Trim())
            {
                case "BROAD":
                case "2":
                    return "广泛";
                case "PHRASE":
                case "3":
                    string str = string.Empty;
                    if (mediaId == 1)
                    {
                        str = "高级短语匹配";
                    }
                    else if (mediaId == 3)
                    {
                        str = "词组匹配";
                    }
                    else if (mediaId == 10)
                    {
                        str = "普通短语";
                    }
                    return str;
                case "SYNONYMS_INCLUDE":
                case "31":
                    return  "短语-同义包含";
                case "EXACT_INCLUDE":
                case "32":
                    return "短语-精确包含";
                case "CORE_INCLUDE":
                case "33":
                    return "短语-核心包含";
                case "EXACT":
                case "1":
                    return "精确";
                case "SPECIAL_BANNER_ADS_NOSEM":
                case "99":
                    return "硬广";
                case "5":
                case "PHRASE_INTELLIGENCE":
                    return "智能短语";
                case "UNKNOWN":
                case "-1":
                    return "未知";
            };
            return agMatchType.ToString();
        }

        /// <summary>
        /// Maps the ad-group status codes 40 to 50, 61 and -1 to labels; any other code, including
        /// 51 to 60, keeps the default label set on the first line.
        /// </summary>
        public static string GetAGStatusDes(int agStatusCode)
        {
            string agStatusDesc = "未知";
            switch (agStatusCode)
            {
                case 40:
                    agStatusDesc = "有效-移动url审核中";
                    break;
                case 41:
                    agStatusDesc = "有效";
                    break;
                case 42:
                    agStatusDesc = "暂停推广";
                    break;
                case 43:
                    agStatusDesc = "不宜推广";
                    break;
                case 44:
                    agStatusDesc = "搜索无效";
                    break;
                case 45:
                    agStatusDesc = "待激活";
                    break;
                case 46:
                    agStatusDesc = "审核中";
                    break;
                case 47:
                    agStatusDesc = "搜索量过低";
                    break;
                case 48:
                    agStatusDesc = "部分无效";
                    break;
                case 49:
                    agStatusDesc = "计算机搜索无效";
                    break;
                case 50:
                    agStatusDesc = "移动搜索无效";
                    break;
                case 61:
                    agStatusDesc = "审核拒绝";
                    break;
                case -1:
                    agStatusDesc = "删除";
                    break;
            }
            return agStatusDesc;

        }

        /// <summary>
        /// Uses a different, smaller code set than GetAGStatusDes: 0 to 7 without 3, plus -1. Codes
        /// not listed, such as 3 or 8, return "-".
        /// </summary>
        public static string TransAGStatus(string agStatus)
        {
            // int.TryParse overwrites the -1 start value with 0 when parsing fails, so an empty or
            // non-numeric string lands in case 0 rather than case -1.
            var agSt = -1;
            int.TryParse(agStatus, out agSt);
            switch (agSt)
            {
                case 0:
                    return "有效";
                case 1:
                    return "审核中";
                case 2:
                    return "搜索无效";
                case 4:
                    return "暂停推广";
                case 5:
                    return "部分无效";
                case 6:
                    return "计算机搜索无效";
                case 7:
                    return "移动搜索无效";
                case -1:
                    return "未知";
            }
            return "-";
        }

        /// <summary>
        /// The name argument is ignored; every call returns a fresh random GUID string, so two
        /// calls with the same name give different keys.
        /// </summary>
        public static string GetKey(string name)
        {
           return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Reverse of TransAGMatchType for the three basic types. Input is trimmed and lower-cased,
        /// then English or Chinese spellings map to 2 (broad), 3 (phrase) and 1 (exact), the same
        /// numeric codes TransAGMatchType accepts; anything else gives -1.
        /// </summary>
        public static int GetAGMatchTypeCode(string matchType)
        {

            switch (matchType.Trim().ToLower())
            {
                case "abroadmatch":
                case "广泛匹配":
                case"广泛":
                return 2;
                case "phrasematch":
                case "短语匹配":
                case "短语":
                return 3;
                case "exactmatch":
                case "精确匹配":
                case "精确":
                return 1;
            }
            return -1;
        }

        public static string GetHostName(string URL,bool onlyHost)
        {
            if (string.IsNullOrEmpty(URL))
                return string.Empty;

            string smallURL = null;
            string smallhostNameString = null;

            string returnHost = null;
            //去掉.、@和&开头的Host
            URL = URL.TrimStart('.', '@', '&');
            if (URL.IndexOf("http://") == -1 && URL.IndexOf("https://") == -1)
            {
                URL = "http://" + URL;
            }
            string hostNameString;
            try
            {
                Uri uri = new Uri(URL);
                hostNameString = uri.Host;
                if (hostNameString.StartsWith("www."))
                {
                    hostNameString = hostNameString.Substring(hostNameString.IndexOf('.') + 1).Trim();
                }
                smallURL = URL.ToLower();
                smallhostNameString = hostNameString.ToLower();
                // Uri.Host is lower-case, so the lower-cased copy is used to find the host, and
                // the substring is then cut from the original URL at that position, keeping the
                // input's casing.
                if (smallURL.Contains(smallhostNameString))
                {
                    URL = "www." + URL.Substring(smallURL.IndexOf(smallhostNameString), hostNameString.Length);
                }
                else
                {
                    URL = hostNameString;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }

            string tbString = string.Empty;
            string hostNameLess = string.Empty;
            string tmpHostname = string.Empty;
            // Compound suffixes come before the single ones they end with, so .com.cn is tested
            // before .com and .cn and a host like abc.com.cn is not cut down to com.cn. The first
            // matching entry ends the loop.
            string domain = ".com.cn|.net.cn|.org.cn|.gov.cn|.com|.net|.cn|.org|.cc|.me|.tel|.mobi|.asia|.biz|.info|.name|.tv|.hk|.公司|.中国|.网络";
            string hostPart;
            string[] suffixes = domain.Split(new[] { '|' });
            int i = 0;
            while (i < suffixes.Length)
            {
                if (URL.ToLower().EndsWith(suffixes[i].ToLower()))
                {
                    string tbSub = suffixes[i].ToLower();
                    smallURL = URL.ToLower();
                    // tbString is the suffix in the host's own casing, taken from the last
                    // occurrence of the lower-cased suffix.
                    tbString = URL.Substring(smallURL.LastIndexOf(tbSub));
                    hostNameLess = URL.Substring(0, URL.Length - tbSub.Length);
                    // A dot in what remains means subdomain labels exist: keep the last label,
                    // plus the one before it when onlyHost is false and it is not www, and
                    // re-attach the suffix.
                    if (hostNameLess.IndexOf('.') > 0)
                    {
                        hostPart = hostNameLess;
                        string[] hostLabels = hostPart.Split(new[] { '.' });
                        tmpHostname = hostLabels.GetValue(hostLabels.Length - 1) + tbString;
                        if (!onlyHost&& hostLabels.Length>1)
                        {
                            if (hostLabels.GetValue(hostLabels.Length - 2).ToString().ToLower().Trim() != "www")
                            {
                                tmpHostname = hostLabels.GetValue(hostLabels.Length - 2) + "." + tmpHostname;
                            }
                        }
                        returnHost = tmpHostname;
                        return returnHost;
                    }
                    // No dot left means the host was already a single name plus suffix, so it is
                    // returned unchanged.
                    string strURL = hostNameLess + tbString;
                    returnHost = strURL;
                    return returnHost;
                }
                returnHost = URL;
                i++;
            }
            return URL;
        }

        /// <summary>
        /// Returns true when the string is a single name plus a listed suffix, such as abc.com, or
        /// has no listed suffix at all, and false when labels remain before the suffix, such as
        /// bbs.abc.com. Null or empty gives false. The input is not lower-cased, so an upper-case
        /// suffix matches no entry and the result stays true.
        /// </summary>
        public static bool IsHostNameYn(string domain)
        {
            if (string.IsNullOrEmpty(domain)) return false;
            bool retVal = true;
            //去掉.、@和&开头的Host
            domain = domain.TrimStart('.', '@', '&');
            string s = ".com.cn|.net.cn|.org.cn|.gov.cn|.com|.net|.cn|.org|.cc|.me|.tel|.mobi|.asia|.biz|.info|.name|.tv|.hk|.公司|.中国|.网络";
            string[] suffixes = s.Split(new[] { '|' });
            for (int i = 0; i < suffixes.Length; i++)
            {
                if (domain.EndsWith(suffixes[i].ToLower()))
                {
                    string tbSub = suffixes[i].ToString();
                    // Replace removes every occurrence of the suffix, not only the trailing one,
                    // before the remainder is checked for a dot.
                    string hostNameLess = domain.Replace(tbSub, "");
                    if (hostNameLess.IndexOf('.') > 0)
                    {
                        retVal = false;
                    }
                    break;
                }
            }
           
            return retVal;

        }


        /// <summary>
        /// Requires a letter or digit first, allows a single _, . or - between alphanumeric runs,
        /// and needs a final alphabetic label of at least two letters.
        /// </summary>
        public static bool IsEmail(string source) 
        {
            return Regex.IsMatch(source, @"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Three or four leading digits, an optional hyphen, then six to eight digits, anchored at
        /// both ends, so 010-12345678 and 075512345678 both pass.
        /// </summary>
        public static bool IsTel(string source) 
        {
            return Regex.IsMatch(source, @"^\d{3,4}-?\d{6,8}$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Anchored only at the end, so a string passes when it ends in an eleven-digit number such
        /// as 13812345678, whatever comes before it.
        /// </summary>
        public static bool IsMobile(string source) 
        {
            return Regex.IsMatch(source, @"(1[3,5,8][0-9])\d{8}$", RegexOptions.IgnoreCase);
        }

        public static bool CheckWebSite(string webSite,string domain)
        {
            if (string.IsNullOrEmpty(webSite) || string.IsNullOrEmpty(domain)) return false;
           
                if ((webSite.ToUpper().Trim() == domain.ToUpper().Trim()))
                    return true;
                else if (("www." + webSite).ToUpper().Trim() == domain.ToUpper().Trim())
                    return true;
                else
                {
                    var _domain = GetHostName(webSite, false);
                    if (("."+_domain.ToUpper().Trim()).EndsWith("."+domain.ToUpper().Trim()))
                        return true;
                    else
                        return false;
                }
            
        }

        /// <summary>
        /// Runs the same three checks as the two-argument overload, but folds case only when
        /// isCaseSensitive is false; then both inputs and the extracted host are upper-cased before
        /// comparing.
        /// </summary>
        public static bool CheckWebSite(string url, string domain,bool isCaseSensitive)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(domain))
                return false;

            string newUrl = isCaseSensitive ? url.Trim() : url.ToUpper().Trim();
            string newDomain = isCaseSensitive ? domain.Trim() : domain.ToUpper().Trim();
            if (newUrl == newDomain)
                return true;
            else if ((isCaseSensitive ? "www." : "WWW.") + newUrl == newDomain)
                return true;
            else
            {
                var tempDomain = GetHostName(newUrl, false);
                tempDomain = isCaseSensitive ? tempDomain : tempDomain.ToUpper().Trim();
                if (("." + tempDomain).EndsWith("." + newDomain))
                    return true;
                else
                    return false;
            }

        }

        /// <summary>
        /// The pattern is not anchored, so a string passes if any part of it looks like an http or
        /// https address.
        /// </summary>
        public static bool ValidateWebAddress(string webAddress)
        {
            return Regex.IsMatch(webAddress, @"http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
        }

        /// <summary>
        /// Returns the HTTP status after following up to ten redirects, -1 for null or empty input,
        /// and -2 when anything throws. GetResponse raises WebException for error statuses such as
        /// 404, so those also come back as -2 and are logged instead of returned as codes.
        /// </summary>
        public static int CheckURL(string URL)
        {

            if (string.IsNullOrEmpty(URL)) return -1;

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                req.UserAgent = "Mozilla/4.0";
                req.Method = "GET";
                req.MaximumAutomaticRedirections = 10;
                req.Credentials = CredentialCache.DefaultCredentials;
                req.AllowAutoRedirect = true;
                // The using block disposes the response, releasing the connection, once the status
                // has been read.
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    return (int)resp.StatusCode;
                }

            }
            catch (Exception e)
            {
                CLLog.Error(string.Format("CheckURL({0})时发生错误！", URL), e);
                return -2;
            }
        }

        /// <summary>
        /// path and fileName are joined with no separator, so path must end with one; the
        /// surrounding quotes keep a combined path with spaces together as one argument to the
        /// excel process.
        /// </summary>
        public static void OpenFile(string path, string fileName)
        {
            Process.Start(new ProcessStartInfo("excel", "\"" + path + fileName + "\""));
        }

        /// <summary>
        /// A null box is ignored. ScrollToCaret after AppendText keeps the newest text in view.
        /// </summary>
        public static void OutputLog(TextBox txtInfo, string str)
        {
            if (txtInfo != null)
            {
                txtInfo.AppendText(str);
                txtInfo.ScrollToCaret();
            }
        }



        /// <summary>
        /// Zero-based: 0 gives A, 25 gives Z, 26 gives AA. Traced for 27: 27 &gt; 25, so B comes
        /// from 27 % 26 = 1 and col becomes 27 / 26 - 1 = 0, giving AB.
        /// </summary>
        public static string NumToCol(int col)
        {//根据数字转换成Excel列排序  0->A 26->AA

            string result = "";
            string[] Tabs = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            while (col > 25)
            {
                result += Tabs[col % 26];
                col = col / 26 - 1;
            }
            return Tabs[col] + result;
        }

        /// <summary>
        /// One-based, unlike NumToCol: A gives 1 and AA gives 27. Each letter counts as its
        /// character code minus 64; the last letter is the units digit and each earlier one is
        /// weighted by a further power of 26, so AB is 2 + 1 * 26 = 28. Null or empty gives -1.
        /// </summary>
        public static   int ColToNum(string sCol)
        {
            if (sCol == null || sCol == string.Empty)
                return -1;

            sCol = sCol.ToUpper();
            int iBitValue = 26;

            int iResult = 0;

            for (int i = sCol.Length - 1; i >= 0; i--)
            {
                if (i == sCol.Length - 1)
                    iResult = iResult + Convert.ToInt32(sCol[i]) - 64;
                else
                {
                    iResult = iResult + (Convert.ToInt32(sCol[i]) - 64) * iBitValue;
                    iBitValue *= 26;
                }
            }
            return iResult;
        }

        /// <summary>
        /// Undoes GZip, then BinaryFormatter serialization, returning the object graph for the
        /// caller to cast.
        /// </summary>
        public static object UnzipResult(byte[] zipResult)
        {
            //解压缩
            MemoryStream ms = new MemoryStream();
            ms.Write(zipResult, 0, zipResult.Length);
            ms.Position = 0;
            // leaveOpen is true, so the source stream stays open after the gzip stream closes and
            // is closed separately below.
            GZipStream gzip = new GZipStream(ms, CompressionMode.Decompress, true);
            MemoryStream outputBms = new MemoryStream();
            // Reads in 4096-byte chunks until Read returns 0, since a single Read may return less
            // than the whole payload.
            byte[] buf = new byte[4096];
            int count = -1;
            count = gzip.Read(buf, 0, buf.Length);
            while (count > 0)
            {
                outputBms.Write(buf, 0, count);
                count = gzip.Read(buf, 0, buf.Length);
            }
            gzip.Close();
            byte[] bb = outputBms.ToArray();
            outputBms.Close();
            ms.Close();
            //反序列化为对象
            MemoryStream ms1 = new MemoryStream(bb);
            BinaryFormatter bf = new BinaryFormatter();
            return bf.Deserialize(ms1);
        }

        /// <summary>
        /// Uses the same GZip step as UnzipResult, but reads the result with protobuf-net as T, so
        /// T must match the contract the bytes were written with.
        /// </summary>
        public static T UnzipProtoBuf<T>(byte[] zipResult)
        {
            //解压缩
            MemoryStream ms = new MemoryStream();
            ms.Write(zipResult, 0, zipResult.Length);
            ms.Position = 0;
            GZipStream gzip = new GZipStream(ms, CompressionMode.Decompress, true);
            MemoryStream outputBms = new MemoryStream();
            byte[] buf = new byte[4096];
            int count = -1;
            count = gzip.Read(buf, 0, buf.Length);
            while (count > 0)
            {
                outputBms.Write(buf, 0, count);
                count = gzip.Read(buf, 0, buf.Length);
            }
            gzip.Close();
            byte[] bb = outputBms.ToArray();
            outputBms.Close();
            ms.Close();
            //反序列化为对象
            MemoryStream ms1 = new MemoryStream(bb);
            BinaryFormatter bf = new BinaryFormatter();
            return Serializer.Deserialize<T>(ms1);
        }

        /// <summary>
        /// Evaluates one filter condition of value against targetValue. The operator is matched
        /// case-insensitively, and every operator except NULL returns false for a null value. Text
        /// operators work on value.ToString(). =, &lt;&gt; and the ordering operators compare
        /// numerically when targetType is "float", and the ordering operators compare as dates when
        /// it is "date". Unparsable numbers or dates give false.
        /// </summary>
        public static bool CheckValue(object value, string logicSymbol, string targetValue, string targetType)
        {
            switch (logicSymbol.ToUpper())
            {
                case "CONTAINS":
                    if (value == null) return false;
                    return value.ToString().Contains(targetValue);
                case "NOTCONTAINS":
                    if (value == null) return false;
                    return !value.ToString().Contains(targetValue);
                case "BEGINWITH":
                    if (value == null) return false;
                    return value.ToString().StartsWith(targetValue);
                case "ENDWITH":
                    if (value == null) return false;
                    return value.ToString().EndsWith(targetValue);
                case "=":
                    if (value == null) return false;
                    // Traced: value "3.50" against target "3.5" is equal as float, since both
                    // parse to 3.5, but not equal as text. In the text branch only the value is
                    // trimmed, not targetValue.
                    if (targetType == "float")
                    {
                        float v = 0;
                        float tv = 0;
                        if (!float.TryParse(value.ToString().Trim(), out v)) return false;
                        if (!float.TryParse(targetValue, out tv)) return false;
                        return v == tv;
                    }
                    return value.ToString().Trim() == targetValue;
                case "<>":
                    if (value == null) return false;
                    if (targetType == "float")
                    {
                        float v = 0;
                        float tv = 0;
                        if (!float.TryParse(value.ToString().Trim(), out v)) return false;
                        if (!float.TryParse(targetValue, out tv)) return false;
                        return v != tv;
                    }
                    return value.ToString().Trim() != targetValue;
                case ">":
                case "<":
                case ">=":
                case "<=":
                    if (value == null) return false;
                    if (targetType == "float")
                    {
                        float v = 0;
                        float tv = 0;
                        if (!float.TryParse(value.ToString().Trim(), out v)) return false;
                        if (!float.TryParse(targetValue, out tv)) return false;
                        // The inner switch reuses logicSymbol as passed; these symbols contain no
                        // letters, so the earlier upper-casing changes nothing.
                        switch (logicSymbol)
                        {
                            case ">":
                                return v > tv;
                            case "<":
                                return v < tv;
                            case ">=":
                                return v >= tv;
                            case "<=":
                                return v <= tv;
                        }
                    }
                    else if (targetType == "date")
                    {
                        DateTime v = DateTime.MinValue;
                        DateTime tv = DateTime.MinValue;
                        if (!DateTime.TryParse(value.ToString().Trim(), out v)) return false;
                        if (!DateTime.TryParse(targetValue, out tv)) return false;
                        switch (logicSymbol)
                        {
                            case ">":
                                return v > tv;
                            case "<":
                                return v < tv;
                            case ">=":
                                return v >= tv;
                            case "<=":
                                return v <= tv;
                        }
                    }
                    else if (targetType == "string")
                    {
                        // Ordering on strings is never true; any other targetType breaks out of
                        // the switch and also returns false.
                        return false;
                    }
                    break;
                // NULL and NOTNULL treat an empty ToString() result like null; targetValue and
                // targetType are ignored.
                case "NULL":
                    if (value == null) return true;
                    return value.ToString().Length == 0;
                case "NOTNULL":
                    if (value == null) return false;
                    return value.ToString().Length > 0;
            }
            return false;
        }

        

        /// <summary>
        /// Applies a bid expression to price in place and rounds to two decimals. "~N" sets price
        /// to N percent of itself, "^N%" and "-N%" raise or lower it by N percent, and "^N" and
        /// "-N" add or subtract N. A plain number replaces the price. Traced from 2.00: "~80" gives
        /// 1.6, "^10%" gives 2.2, "-0.5" gives 1.5, "3" gives 3. A leading minus is always read as
        /// subtraction, never as a negative price.
        /// </summary>
        public static  bool GetPrice(string bid, ref double price)
        {
            // Returns false only for null or empty input; a bid whose number fails to parse leaves
            // price as it was, apart from rounding, and still returns true.
            if (string.IsNullOrEmpty(bid) || bid.Length == 0) return false;

            double coff;
            if (bid.StartsWith("~"))
            {
                coff = 1;
                if (double.TryParse(bid.Substring(1, bid.Length - 1), out coff))
                {
                    price = (price * coff / 100);
                }
            }
            else if (bid.StartsWith("^"))
            {
                coff = 0;
                if (bid.EndsWith("%"))
                {
                    // Substring drops both the leading sign and the trailing %, so "^10%" yields
                    // "10".
                    if (double.TryParse(bid.Substring(1, bid.Length - 2), out coff))
                    {
                        price = price * (1 + (coff / 100));
                    }
                }
                else
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 1), out coff))
                    {
                        price = price + coff;
                    }
                }
            }
            else if (bid.StartsWith("-"))
            {
                coff = 0;
                if (bid.EndsWith("%"))
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 2), out coff))
                    {
                        price = price * (1 - (coff / 100));
                    }
                }
                else
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 1), out coff))
                    {
                        price = price - coff;
                    }
                }
            }
            else
            {
                coff = 0;
                if (double.TryParse(bid, out coff))
                {
                    price = coff;
                }
            }

            price = Math.Round(price, 2);

            return true;
        }

        /// <summary>
        /// Accepts the same bid grammar as GetPrice and returns true only when the number part
        /// parses. There is no null guard; an empty string fails every branch and gives false.
        /// </summary>
        public static  bool  CheckPrice(string bid)
        {
           
            double coff;
            if (bid.StartsWith("~"))
            {
                coff = 1;
                if (double.TryParse(bid.Substring(1, bid.Length - 1),out coff))
                {
                    return true;
                }
            }
            else if (bid.StartsWith("^"))
            {
                coff = 0;
                if (bid.EndsWith("%"))
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 2), out coff))
                    {
                       return true;
                    }
                }
                else
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 1), out coff))
                    {
                        return true;
                    }
                }
            }
            else if (bid.StartsWith("-"))
            {
                coff = 0;
                if (bid.EndsWith("%"))
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 2), out coff))
                    {
                        return true;
                    }
                }
                else
                {
                    if (double.TryParse(bid.Substring(1, bid.Length - 1), out coff))
                    {
                        return true;
                    }
                }
            }
            else
            {
                coff = 0;
                if (double.TryParse(bid, out coff))
                {
                    return true;
                }
            }
           
            return false;
        }

        /// <summary>
        /// Opens the save dialog with an empty suggested file name.
        /// </summary>
        public static  void SaveAsExcel(WorkbookView wbv)
        {
            SaveAsExcel(wbv, string.Empty);
        }

        /// <summary>
        /// Saves the active workbook to a file the user picks; cancelling does nothing, and save
        /// errors are logged rather than thrown.
        /// </summary>
        public static void SaveAsExcel(WorkbookView wbv,string fileName)
        {
            // The order must match the dialog's filter entries: FilterIndex is one-based, so the
            // chosen filter minus one picks the format.
            var fileformats = new[]{ SpreadsheetGear.FileFormat.OpenXMLWorkbook,
                                SpreadsheetGear.FileFormat.Excel8,
                                SpreadsheetGear.FileFormat.Text,
                                SpreadsheetGear.FileFormat.OpenXMLWorkbookMacroEnabled };
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|文本(*.txt)|*.txt|XLSM(*.xlsm)|*.xlsm";
            sfd.FileName = fileName;
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // The workbook lock is held during the save and released in finally, even when
                    // SaveAs throws.
                    wbv.GetLock();
                    wbv.ActiveWorkbook.SaveAs(sfd.FileName, fileformats[sfd.FilterIndex-1]);
                }
                catch (Exception e)
                {
                    CLLog.Error("保存到Excel时发生错误！",e);
                }
                finally
                {
                    wbv.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Refills the combo from the account list. It keeps only accounts with SE 1 that are not
        /// paused, takes local ones only when UseLocalAccount is set, and never takes media 1 on
        /// channel 47. Each item shows and holds the account name with image 0. The first item is
        /// selected only when the filtered count equals itemscount; otherwise nothing is selected.
        /// </summary>
        public static  void InitCmbAccount(DevExpress.XtraEditors.ImageComboBoxEdit cmbAccount, int itemscount, List<ZallaBexInfo> CurUserAccountInfo, bool UseLocalAccount)
        {
            cmbAccount.Properties.Items.Clear();
            // The items are cleared before this check, so a null list leaves the combo empty.
            if (CurUserAccountInfo == null) return;
            foreach (ZallaBexInfo acc in CurUserAccountInfo)
            {
                if (acc.SE != 1) continue;
                if (acc.IsPaused) continue;
                if (!UseLocalAccount && acc.IsLocalAccount)
                    continue;
                if (acc.MediaId == 1 && acc.ChannelId == 47)
                    continue;
                cmbAccount.Properties.Items.Add(
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(acc.Accname, acc.Accname, 0));
            }
            cmbAccount.SelectedIndex = cmbAccount.Properties.Items.Count == itemscount ? 0 : -1;
        }

        /// <summary>
        /// Accepts SE 1, 2 or 3 and has no media or channel exclusion, so it can yield more names
        /// than the combo variant for the same input. accList is cleared first and stays empty for
        /// a null account list.
        /// </summary>
        public static void InitCmbAccount(List<string> accList, List<ZallaBexInfo> CurUserAccountInfo, bool UseLocalAccount)
        {
            accList.Clear();
            if (CurUserAccountInfo == null) return;
            foreach (ZallaBexInfo acc in CurUserAccountInfo)
            {
                if(acc.SE!=1 && acc.SE!=2 && acc.SE!=3) continue;
                if (acc.IsPaused) continue;
                if (!UseLocalAccount && acc.IsLocalAccount)
                    continue;
                accList.Add(acc.Accname);
            }

        }

        /// <summary>
        /// Writes each table in order, placing table i from row i * maxCountOfOneDT, and waits 100
        /// ms between tables on the calling thread.
        /// </summary>
        public static void CopyFromDataTable(SpreadsheetGear.IWorksheet worksheet, List<DataTable> data, int maxCountOfOneDT, bool noColumnHeaders)
        {
            for (int i = 0; i < data.Count; i++)
            {
                copyFromDataTable(worksheet, i, maxCountOfOneDT, data[i], noColumnHeaders);
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Rows are zero-based. With headers, each block starts with its header row; without
        /// headers the data starts one row lower, leaving row 0 of the first block free. Traced
        /// with maxCountOfOneDT 1000: table 2 starts at row 2000 with headers or 2001 without.
        /// </summary>
        private static void copyFromDataTable(SpreadsheetGear.IWorksheet worksheet, int index, int maxCountOfOneDT, DataTable data, bool noColumnHeaders)
        {
            if (noColumnHeaders)
            {
                worksheet.Cells[index * maxCountOfOneDT + 1,0].CopyFromDataTable(data, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
            }
            else
            {
                worksheet.Cells[index * maxCountOfOneDT, 0].CopyFromDataTable(data, SpreadsheetGear.Data.SetDataFlags.None);
            }
        }

        /// <summary>
        /// Splits one CSV line on commas outside double quotes, returning null for null or empty
        /// input. Traced: a,"b,c",d gives a, b,c and d; a trailing comma, as in a, gives a and an
        /// empty field.
        /// </summary>
        public static string[] DevideCSVString(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            int quoteCount = 0;
            List<string> fields = new List<string>();
            string temp = string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                // quoteCount toggles between 0 and 1, because the second quote resets it. A
                // doubled quote inside a quoted field therefore leaves the state inside the
                // quotes, and a later comma still does not split.
                if (ch == '"')
                {
                    quoteCount++;
                }
                if (quoteCount == 2) quoteCount = 0;
                if (ch == ',' && quoteCount == 0)
                {
                    // Outer quotes are removed before doubled quotes collapse to one, so a quoted
                    // x""y becomes x"y.
                    if (temp.Length > 0 && temp.StartsWith("\"") && temp.EndsWith("\""))
                    {
                        temp = temp.Substring(1, temp.Length - 2);
                    }
                    if (temp.Contains("\"\""))
                        temp = temp.Replace("\"\"", "\"");
                    fields.Add(temp);
                    temp = string.Empty;
                    continue;
                }
                temp += ch;
            }
            // The last field has its outer quotes removed here; an empty last field is added only
            // when the line ends in a comma.
            if (temp.Length > 0)
            {
                if (temp.StartsWith("\"") && temp.EndsWith("\"")) temp = temp.Substring(1, temp.Length - 2);
                fields.Add(temp);
            }
            else if (s[s.Length - 1] == ',')
            {
                fields.Add(string.Empty);
            }
            return fields.ToArray();
        }

        /// <summary>
        /// KeyPress filter for positive integers: backspace and digits pass, and a 0 typed into an
        /// empty box is rejected so no number starts with zero. Handled is set to true first, so
        /// every rejected key is swallowed. The length comes from the whole text, not the caret
        /// position, so a 0 typed before existing digits is let through. A sender that is neither
        /// TextBox nor TextEdit counts as empty.
        /// </summary>
        public static bool CheckIntegerFormat(object o, KeyPressEventArgs e)
        {
            TextBox t = null; ;
            DevExpress.XtraEditors.TextEdit dt = null;

            int length = 0;
            if (o is TextBox)
            {
                t = o as TextBox;
                length = t.Text.Length;
            }
            else if (o is DevExpress.XtraEditors.TextEdit)
            {
                dt = o as DevExpress.XtraEditors.TextEdit;
                length = dt.Text.Length;
            }

            e.Handled = true;
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return true;
            }
            if (e.KeyChar < (char)48 || e.KeyChar > (char)57)
            {
                return false;
            }
            if (length == 0 && e.KeyChar == (char)48)
            {
                return false;
            }
            e.Handled = false;
            return true;
        }

        /// <summary>
        /// Cleans each element in place and returns the same array; null passes through.
        /// </summary>
        public static string[] TrimDoubleQuotationMarks(string[] data)
        {
            if (data != null)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = TrimDoubleQuotationMarks(data[i]);
                }
            }
            return data;
        }
        /// <summary>
        /// Leaves null, empty and "-" unchanged. Doubled quotes always collapse to one, but outer
        /// quotes are stripped only when the original held a doubled quote or a hyphen, so a quoted
        /// a-b loses its quotes while a quoted ab keeps them.
        /// </summary>
        public static string TrimDoubleQuotationMarks(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                if (data != "-")
                {
                    bool isCaseSensitive = data.Contains("\"\"");
                    if (!isCaseSensitive)
                        isCaseSensitive = data.Contains("-");

                    data = data.Replace("\"\"", "\"");
                    if (isCaseSensitive && data.StartsWith("\"") && data.EndsWith("\""))
                        data = data.Substring(1, data.Length - 2);
                }
            }
            return data;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a single-quoted SQL literal,
        /// turning it's into it''s; null or empty gives an empty string.
        /// </summary>
        public static string GetSQLStringValue(string colValue)
        {
            if (string.IsNullOrEmpty(colValue)) return "";

            if (colValue.Contains("'"))
            {
                colValue = colValue.Replace("'", "''");
            }
            return colValue;
        }

        /// <summary>
        /// Maps a media name to its id by substring tests in a fixed order, matching Chinese names
        /// and, for ids 1 and 3, an English spelling in any case. The first hit wins and no match
        /// gives 0. Names returned by GetMediaName for ids 1, 2, 3, 10 and 15 map back to the same
        /// id.
        /// </summary>
        public static int GetMediaId(string medianame)
        {
            var imageId = 0;
            if (medianame.Contains("百度") || medianame.ToLower().Contains("baidu"))
            {
                imageId = 1;
            }
            else if (medianame.Contains("搜狗") || medianame.ToLower().Contains("sogou"))
            {
                imageId = 3;
            }
            else if (medianame.Contains("谷歌"))
            {
                imageId = 2;
            }
            else if (medianame.Contains("360"))
            {
                imageId = 10;
            }
            else if (medianame.Contains("神马"))
            {
                imageId = 15;
            }
            return imageId;
        }

        /// <summary>
        /// Inverse of GetMediaId for the five known ids; any other id gives an empty string.
        /// </summary>
        public static string GetMediaName(int mediaId)
        {
            string result = "";
            if (mediaId == 1)
                result = "百度";
            else if (mediaId == 2)
                result = "谷歌";
            else if (mediaId == 3)
                result = "搜狗";
            else if (mediaId == 10)
                result = "360";
            else if (mediaId == 15)
                result = "神马";
            return result;
        }

        /// <summary>
        /// True when at least one character lies from U+4E00 up to U+9FBA, the main CJK ideograph
        /// block; null is treated as empty and gives false.
        /// </summary>
        public static bool CheckStringChineseUn(string text)
        {
            if (text == null)
                text = string.Empty;
            var c = text.ToCharArray();
            bool isCh = false;
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] >= 0x4E00 && c[i] < 0x9FBB)
                {
                    isCh = true;
                    break;
                }

            }

            return isCh;

        }

        /// <summary>
        /// Removes each entry of specials in array order, so a later entry can match text that an
        /// earlier removal joined together. A null specials array returns text unchanged.
        /// </summary>
        public static string RemoveSpecialChars(string[] specials, string text)
        {
            string txt = text;
            if (specials != null)
            {
                foreach (var special in specials)
                {
                    txt = txt.Replace(special, "");
                }
            }
            return txt;
        }

        /// <summary>
        /// Mobile is tested first, so text naming both device kinds gives 2. The shorter words are
        /// contained in the longer phrases, so any text containing the mobile or computer word
        /// matches. No match gives 0.
        /// </summary>
        public static int TransToBidPriferCode(string text)
        {
            var bidPrefer = 0;
            if (text.Contains("移动设备优先") || text.Contains("移动设备") || text.Contains("移动优先") || text.Contains("移动"))
            {
                bidPrefer = 2;
            }
            else if (text.Contains("计算机设备优先") || text.Contains("计算机设备") || text.Contains("计算机优先") || text.Contains("计算机"))
            {
                bidPrefer = 1;
            }

            return bidPrefer;
        }

        /// <summary>
        /// Only 1 gets the mobile label; 0 and every other value get the all-devices label.
        /// </summary>
        public static string GetDeviceStr(int device)
        {
            string str = "全部";
            if (device == 0)
            {
                str = "全部";
            }
            else if (device == 1)
            {
                str = "移动端";
            }
            return str;
        }

        /// <summary>
        /// Reverse of TransToBidPriferCode for 1 and 2; 0 or any other code gives an empty string.
        /// </summary>
        public static string TransToBidPriferStr(int bidPrefer)
        {
            var bidPreferText = "";
            switch (bidPrefer)
            {
                case 1:
                    bidPreferText = "计算机设备优先";
                    break;

                case 2:
                    bidPreferText = "移动设备优先";
                    break;
            }
            return bidPreferText;
        }
    }
}
