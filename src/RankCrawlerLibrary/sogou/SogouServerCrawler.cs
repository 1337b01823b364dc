/*
 * Runs a logged-in session with the Sogou ad back office. The session is one cookie string in
 * CurrentCookie, which GetHeader1 adds to each later request when it is not empty. Every HTTP call
 * goes through GetHttpWebResponse, which never throws and reports failure through
 * HttpResponseResult. Login needs a set order on one instance. First, GetCodeFileName (or GetCode)
 * fetches the login page, sets the cookie, parses the hidden fields and captcha source into
 * parser, and saves the captcha image. Then Login posts those fields with the typed code and
 * merges the returned Set-Cookie. After that, IsLogined, GetPreview, GetKwInfo, SetKeywordPrice,
 * GetDomains and GetJsonStrByURL reuse the cookie, and fetched pages are saved through SaveFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ISogouRankCrawler;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Web;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Configuration;
using log4net;
using log4net.Config;

namespace RankCrawlerLibrary.sogou {
    public class SogouServerCrawler : ISogouRankClient {
        /// <summary>
        /// Static, so all instances write to one logger named after this class.
        /// </summary>
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int MaxReqCnt = 3;

        /// <summary>
        /// Only read by GetVersion.
        /// </summary>
        private float version = 1.0f; //版本号

        /// <summary>
        /// The Sogou hosts requests go to, from the app settings SogouAuthHost (auth.p4p.sogou.com,
        /// the login), SogouXuriHost (xuri.p4p.sogou.com, the back office) and SogouWebHost
        /// (www.sogou.com, a preview's result page).
        /// </summary>
        private static string SogouAuthHost { get { return ConfigurationManager.AppSettings["SogouAuthHost"] ?? "http://127.0.0.1:18090/auth.p4p.sogou.com"; } }
        /// <summary>
        /// Internal rather than private, so other code in this assembly can build back-office URLs
        /// from it too.
        /// </summary>
        internal static string SogouXuriHost { get { return ConfigurationManager.AppSettings["SogouXuriHost"] ?? "http://127.0.0.1:18090/xuri.p4p.sogou.com"; } }
        private static string SogouWebHost { get { return ConfigurationManager.AppSettings["SogouWebHost"] ?? "http://127.0.0.1:18090/www.sogou.com"; } }

        /// <summary>
        /// Holds name=value pairs joined by ';' with no spaces, or null before the first login
        /// step. FirstStep replaces it outright, SetCookie sets it, and RefreshCurrentCookie merges
        /// new pairs into it.
        /// </summary>
        private string CurrentCookie = null;
        private Dictionary<string, string> areaDic = null;
        /// <summary>
        /// Static, so all instances share the folder that SaveFile writes relative file names into,
        /// under the working directory.
        /// </summary>
        public static string HTMLPath = "sogou";

        /// <summary>
        /// Read by SecondStep (captcha Src) and Login (Hidden fields). GetCodeFileName replaces it
        /// before parsing each login page, so Login only sees the fields of the most recent login
        /// page.
        /// </summary>
        private HtmlParser parser = null;

        /// <summary>
        /// The order is significant: GetRegion emits one flag character per entry, so with 34
        /// entries every region code is 34 characters long and the position of the '1' names the
        /// region.
        /// </summary>
        private string[] regions = new string[] { "全国", "北京", "上海", "天津", "重庆", "安徽", "福建", "甘肃", "广东", "广西", "贵州", "海南", "河北", "河南", "黑龙江", "湖北", "湖南", "吉林", "江苏", "江西", "辽宁", "内蒙古", "宁夏", "青海", "山东", "山西", "陕西", "四川", "西藏", "新疆", "云南", "浙江", "港澳台及海外", "其他" };

        /// <summary>
        /// Starts with a parser of its own; GetCodeFileName replaces it before any login fields are
        /// read.
        /// </summary>
        public SogouServerCrawler() {
            parser = new HtmlParser();
        }

        private static SogouServerCrawler instance = null;

        /// <summary>
        /// The crawler (and so the session cookie) that NorraTor.DataController.AccData.SogouAccDataWeb reads the back office's
        /// account pages with.
        /// </summary>
        public static SogouServerCrawler GetInstance() {
            // Created on the first call and kept for the process. The constructor is still public,
            // so separately built instances hold separate cookies.
            if (instance == null) {
                instance = new SogouServerCrawler();
            }
            return instance;
        }

        /// <summary>
        /// GETs a back-office page with the session cookie and returns its text (the JSON of the
        /// account lists); null when the request fails.
        /// </summary>
        public string GetJsonStrByURL(string url) {
            // Sends the current cookie with no referer. res is never null, because
            // GetHttpWebResponse always returns a result object.
            HttpResponseResult res = GetHttpWebResponse(url, "GET", GetHeader1(), null, null);
            try {
                return res.Success ? GetTextFromResponse(res.Response) : null;
            } finally {
                // Runs even if reading the body throws, so the connection is released either way.
                if (res.Response != null)
                    res.Response.Close();
            }
        }

        /// <summary>
        /// 设置cookie
        /// </summary>
        /// <param name="cookie"></param>
        public void SetCookie(string cookie) {
            // Replaces the whole cookie instead of merging it, and the next GetHeader1 call sends
            // it as given.
            CurrentCookie = cookie;
        }

        /// <summary>
        /// 获取url的请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private HttpResponseResult GetHttpWebResponse(string url, string method, Dictionary<string, string> headers,
            Dictionary<string, string> parms, string referer, params object[] others) {
            HttpWebRequest req = null;
            HttpWebResponse res = null;
            HttpResponseResult result = new HttpResponseResult();

            Stopwatch sw = Stopwatch.StartNew();
            try {
                // Any exception from here on, including an invalid or null url, is caught below
                // and turned into a failed result.
                req = WebRequest.Create(url) as HttpWebRequest;
                req.AllowAutoRedirect = true;
                req.Method = method;
                req.UserAgent = @"Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; WOW64; Trident/6.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; BRI/2; MASM; InfoPath.2; .NET4.0C; .NET4.0E; Creative AutoUpdate v1.40.04)";
                req.ProtocolVersion = HttpVersion.Version11;
                req.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                // Set for GETs as well; only POSTs carry a body below.
                req.ContentType = "application/x-www-form-urlencoded";
                if (referer != null)
                    req.Referer = referer;
                // When given, others[0] overrides redirect following; GetAccountInfo passes false
                // so it can read each Location header and collect each hop's Set-Cookie itself.
                if (others != null && others.Length > 0) {
                    req.AllowAutoRedirect = Convert.ToBoolean(others[0]);
                }
                // These headers ask for gzip, but the request does not decompress automatically,
                // so callers read bodies through GetTextFromResponse, which unzips gzip itself.
                if (headers != null) {
                    foreach (var key in headers.Keys) {
                        req.Headers.Add(key, headers[key]);
                    }
                }
                req.KeepAlive = true;
                // Stops the POST body from waiting on a 100-Continue reply before it is sent.
                req.ServicePoint.Expect100Continue = false;
                // The method is compared case-insensitively. Values are URL-encoded but keys are
                // written as given: {username:"a b", validateCode:"x1"} becomes
                // "username=a+b&validateCode=x1".
                if (parms != null && method.ToLower().Trim() == "post") {
                    StringBuilder sb = new StringBuilder();
                    int i = 0;
                    foreach (var key in parms.Keys) {
                        if (i > 0) {
                            sb.AppendFormat("&{0}={1}", key, HttpUtility.UrlEncode(parms[key]));
                        } else {
                            sb.AppendFormat("{0}={1}", key, HttpUtility.UrlEncode(parms[key]));
                        }
                        i++;
                    }
                    // The encoded values are ASCII, so ASCII bytes carry them unchanged.
                    byte[] bytes = Encoding.ASCII.GetBytes(sb.ToString());
                    using (Stream reqStream = req.GetRequestStream()) {
                        reqStream.Write(bytes, 0, bytes.Length);
                    }
                }
                // For 4xx and 5xx status codes GetResponse throws a WebException, so those end in
                // the catch with Success false and no Response. When redirects are off, 3xx
                // replies return normally.
                res = req.GetResponse() as HttpWebResponse;
                result.Response = res;
            } catch (Exception e) {
                // Response stays null on failure, so callers must check Success before touching
                // it.
                result.Success = false;
                result.ErrMsg = e.Message;
                log.Error(e.Message, e);
            } finally {
                if (sw != null) {
                    sw.Stop();
                    // Only logs a request that took over a minute; the request is not cut short
                    // and the result is unchanged.
                    if (sw.ElapsedMilliseconds > 60 * 1000) {
                        log.Error("Long request time:" + sw.ElapsedMilliseconds);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 从响应头中获得Cookie
        /// </summary>
        /// <param name="headers"></param>
        /// <returns></returns>
        private string GetCookieFromResHeaders(WebHeaderCollection headers) {
            // Returns null when no Set-Cookie header is present. When a response has several
            // Set-Cookie headers, WebHeaderCollection returns them as one comma-joined value,
            // which is why GetCookieString splits on ','.
            string cookie = null;
            if (headers != null) {
                foreach (var key in headers.Keys) {
                    string headerName = key.ToString();
                    string value = headers[headerName];
                    if (headerName.Trim().ToLower() == "set-cookie")
                        cookie = value;
                }
            }
            return cookie;
        }

        /// <summary>
        /// 获得cookie字符串
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetCookieString(string text) {
            // Keeps the name=value pieces and drops those containing "path=" or "domain=". For
            // example, "a=1; path=/; domain=.x,b=2; path=/" becomes "a=1;b=2". A null text throws
            // here; when FirstStep gets no Set-Cookie, its catch leaves loginPage null.
            string[] sCookieArray = text.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string sCookie = string.Empty;
            if (sCookieArray != null) {
                int length = sCookieArray.Length;
                for (int i = 0; i < length; i++) {
                    string cookie = sCookieArray[i];
                    string subCookie = string.Empty;
                    string[] subCookies = cookie.Split(',');
                    if (subCookies != null) {
                        foreach (var item in subCookies) {
                            // The match is case-sensitive, so "Path=" or "Domain=" pieces are
                            // kept.
                            if (item != null && !item.Contains("path=") && !item.Contains("domain=")) {
                                if (string.IsNullOrEmpty(subCookie))
                                    subCookie = item;
                                else
                                    subCookie = subCookie + "," + item;
                            }
                        }
                    }
                    if (subCookie != string.Empty) {
                        if (sCookie == string.Empty)
                            sCookie = subCookie;
                        else {
                            sCookie = sCookie + ";" + subCookie;
                        }
                    }
                }
            }
            return sCookie;
        }

        /// <summary>
        /// 刷新当前Cookie字符串
        /// </summary>
        /// <param name="cookie"></param>
        private void RefreshCurrentCookie(string cookie) {
            // Merges pairs from cookie into CurrentCookie: new values win and unseen names are
            // appended. For example, old "a=1;_euid=9" with new "a=2;SUV=5" gives "a=2;SUV=5". An
            // empty string only rebuilds the cookie, while null throws.
            string[] strs = cookie.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string[] sOldCookies = string.IsNullOrEmpty(CurrentCookie) ? null : CurrentCookie.Split(';');

            Dictionary<string, string> oldCookiesDic = new Dictionary<string, string>();
            if (sOldCookies != null) {
                foreach (var str in sOldCookies) {
                    // An old pair keeps only the text between its first and second '=', and for a
                    // duplicated name the first occurrence wins.
                    string[] keyValue = str.Split('=');
                    if (keyValue.Length < 2)
                        continue;
                    if (!oldCookiesDic.ContainsKey(keyValue[0]))
                        oldCookiesDic.Add(keyValue[0], keyValue[1]);
                }
            }

            if (strs != null) {
                foreach (var str in strs) {
                    string[] keyValue = str.Split('=');
                    // A new pair with more than one '=' (a value containing '=') is skipped, so
                    // the old value, if any, survives.
                    if (keyValue == null || keyValue.Length != 2) {
                        continue;
                    }
                    if (!oldCookiesDic.ContainsKey(keyValue[0]))
                        oldCookiesDic.Add(keyValue[0], keyValue[1]);
                    else
                        oldCookiesDic[keyValue[0]] = keyValue[1];
                }
            }

            // Rebuilt from the dictionary. If nothing survives, CurrentCookie stays null and
            // GetHeader1 sends no cookie header.
            CurrentCookie = null;
            foreach (var key in oldCookiesDic.Keys) {
                string value = oldCookiesDic[key];
                if (key == "_euid") //删除_euid的值，发现有这个值就不能更换关键词竞价
                    continue;
                if (CurrentCookie == null)
                    CurrentCookie = string.Format("{0}={1}", key, value);
                else
                    CurrentCookie += string.Format(";{0}={1}", key, value);
            }
        }

        /// <summary>
        /// 获取响应报文
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private string GetTextFromResponse(HttpWebResponse res) {
            // ContentEncoding is empty when the header is absent, which takes the plain branch.
            // Both branches decode as UTF-8 whatever charset the server declares.
            string body = null;
            if (res.ContentEncoding.ToLower().Contains("gzip")) {
                using (Stream webStream = res.GetResponseStream()) {
                    using (GZipStream gzipStream = new GZipStream(webStream, CompressionMode.Decompress)) {
                        using (StreamReader streamReader = new StreamReader(gzipStream, Encoding.UTF8)) {
                            body = streamReader.ReadToEnd();
                        }
                    }
                }
            } else {
                using (Stream webStream = res.GetResponseStream()) {
                    using (StreamReader streamReader = new StreamReader(webStream, Encoding.UTF8)) {
                        body = streamReader.ReadToEnd();
                    }
                }
            }
            return body;
        }

        /// <summary>
        /// 登录第一部，获得cookie,开始登录
        /// </summary>
        /// <returns></returns>
        private string FirstStep() {
            HttpResponseResult res = null;
            string loginPage = null;
            // Uses the headers without a cookie, so the login starts a fresh session instead of
            // reusing an old cookie.
            Dictionary<string, string> headers = GetDefaultHeader();
            try {
                res = GetHttpWebResponse(SogouAuthHost + "/login?service=http://xuri.p4p.sogou.com", "GET",
                   headers, null, null);
                if (res.Success) {
                    // Replaces rather than merges, so any cookie from an earlier session is
                    // discarded. This runs before the body is read, so a missing Set-Cookie aborts
                    // the step.
                    CurrentCookie = GetCookieString(GetCookieFromResHeaders(res.Response.Headers));
                    loginPage = GetTextFromResponse(res.Response);
                    SaveFile(loginPage, "sogouLogin.html");
                }
            } catch (Exception e) {
                log.Error(e.Message, e);
            } finally {
                if (res.Response != null)
                    res.Response.Close();
            }
            return loginPage;
        }

        /// <summary>
        /// 获得第二部所需要的验证码
        /// </summary>
        /// <returns></returns>
        private string SecondStep() {
            HttpResponseResult res = null;
            string fileName = null;
            try {
                // Relative to the working directory, not to HTMLPath.
                if (!Directory.Exists("code")) {
                    Directory.CreateDirectory("code");
                }
                Dictionary<string, string> headers = GetHeader1();
                // parser.Src must already hold the captcha path from ParseLogin. The cookie is
                // sent so the image belongs to the same session.
                res = GetHttpWebResponse(SogouAuthHost + parser.Src, "GET", headers, null, null);
                if (res.Success) {
                    Bitmap bitmap = null;
                    if (res.Response.ContentEncoding.ToLower().Contains("gzip")) {
                        using (Stream webStream = res.Response.GetResponseStream()) {
                            using (GZipStream gzipStream = new GZipStream(webStream, CompressionMode.Decompress)) {
                                // The gzip bytes are copied into a seekable MemoryStream first;
                                // Bitmap is built from that copy and the MemoryStream is kept
                                // open, as GDI+ bitmaps need their source stream for their
                                // lifetime.
                                MemoryStream imageStream = new MemoryStream();
                                gzipStream.CopyTo(imageStream);
                                imageStream.Position = 0;
                                bitmap = new Bitmap(imageStream);
                            }
                        }
                    } else
                        bitmap = new Bitmap(res.Response.GetResponseStream());
                    // code.jpg in the working directory is overwritten on every call, while the
                    // timestamped copy under code is kept and returned, for example
                    // code\code<yyyyMMddHHmmss>.jpg.
                    bitmap.Save("code.jpg");
                    string codeFile = string.Format(@"code\code{0}.jpg", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    bitmap.Save(codeFile);
                    fileName = codeFile;
                }
            } catch (Exception e) {
                log.Error(e.Message, e);
            } finally {
                if (res != null && res.Response != null)
                    res.Response.Close();
            }
            return fileName;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool Login(string username, string password, string code) {
            HttpResponseResult res = null;
            bool isSuccess = false;

            try {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                // Hidden fields from the last parsed login page go first. If one of them is named
                // username, password or validateCode, Add throws and Login returns false.
                foreach (var key in parser.Hidden.Keys) {
                    parms.Add(key, parser.Hidden[key]);
                }
                parms.Add("username", username);
                parms.Add("password", password);
                parms.Add("validateCode", code);
                res = GetHttpWebResponse(SogouAuthHost + "/login?service=http://xuri.p4p.com", "POST",
                    GetHeader1(), parms, null);
                if (res.Success) {
                    string loginResultPage = GetTextFromResponse(res.Response);
                    SaveFile(loginResultPage, "sogouLogin2.html");
                    string cookie = GetCookieFromResHeaders(res.Response.Headers);
                    // Success here only means the reply set a cookie; it does not check the page
                    // content. IsLogined checks whether the session actually works.
                    if (!string.IsNullOrEmpty(cookie)) {
                        string newCookie = GetCookieString(cookie);
                        RefreshCurrentCookie(newCookie);
                        isSuccess = true;
                    }
                }
            } catch (Exception e) {
                isSuccess = false;
                log.Error(e.Message, e);
            } finally {
                if (res != null && res.Response != null)
                    res.Response.Close();
            }
            return isSuccess;
        }

        /// <summary>
        /// 判断是否已经登录
        /// </summary>
        /// <returns></returns>
        public bool IsLogined() {
            bool isLogined = false;
            HttpResponseResult res = null;
            try {
                // Redirects are followed, so an expired session that lands on another page has a
                // different title and yields false.
                res = GetHttpWebResponse(SogouXuriHost + "/index/init.action", "GET", GetHeader1(), null, null);
                if (res.Success) {
                    string initPage = GetTextFromResponse(res.Response);
                    SaveFile(initPage, "init.action.html");
                    HtmlParser htmlParser = new HtmlParser();
                    string title = htmlParser.GetTitle(initPage);
                    if (title != null) {
                        // The login is judged only by the page title containing the back office's
                        // system name.
                        isLogined = title.Contains("搜狗推广服务管理系统");
                    }
                }
            } catch (Exception e) {
                isLogined = false;
                log.Error(e.Message, e);
            } finally {
                if (res.Response != null)
                    res.Response.Close();
            }
            return isLogined;
        }
        /// <summary>
        /// 获得关键词预览
        /// </summary>
        /// <param name="adkey"></param>
        /// <param name="region"></param>
        /// <param name="page"></param>
        /// <param name="device">PC端：0  无线端:1</param>
        /// <returns></returns>
        public ISogouRankCrawler.entity.PreviewResult GetPreview(string adkey, string region, int page, int device) {
            string sPcontent = "";
            HttpResponseResult res = null;
            ISogouRankCrawler.entity.PreviewResult previewRes = new ISogouRankCrawler.entity.PreviewResult();
            try {
                DateTime beginTime = new DateTime(1970, 1, 1, 0, 0, 0);
                // province is the 34-character flag string from GetRegion, and city is always the
                // literal text null.
                string param = string.Format("adKey={0}&page={1}&province={2}&city=null", HttpUtility.UrlEncode(adkey), page,
                    HttpUtility.UrlEncode(GetRegion(region)));

                // Builds SUV as microseconds since 1970 by local clock plus a random 0–1000, with
                // no decimals: at 1,000,000,000,000 ms and a random 437 it is "1000000000000437".
                string suv = ((DateTime.Now.Subtract(beginTime).TotalMilliseconds) * 1000 + Math.Round(new Random().NextDouble() * 1000)).ToString("F0");
                RefreshCurrentCookie("SUV=" + suv);

                HttpResponseResult result = null;

                string url = null;
                // 0 selects the PC preview, and any other value selects the mobile one.
                if (device == 0) {
                    url = SogouXuriHost + "/tool/adlive/previewPage.action?" + param;
                } else {
                    url = SogouXuriHost + "/tool/adlive/previewMobilePage.action?" + param;
                }

                res = GetHttpWebResponse(url, "GET", GetHeader1(), null, null);
                if (res.Success) {
                    sPcontent = GetTextFromResponse(res.Response);
                    // \S+ is greedy, so the match runs to the last ';' before whitespace and may
                    // carry further pairs, which RefreshCurrentCookie merges as well.
                    Regex regex = new Regex(@"SNUID=(\S)+;");
                    Regex regex1 = new Regex("\"/web\\?query=[^\"]+\"");
                    Match m = regex.Match(sPcontent);
                    SaveFile(sPcontent, string.Format("adlive_{0}{1}.html", adkey, DateTime.Now.ToString("yyyyMMddHHmmss")));

                    // Without an SNUID the preview page itself goes to the title check below. With
                    // one, a fresh SUV is set and the quoted /web?query=... link in it is fetched
                    // from the web host, with the preview URL as referer.
                    if (!string.IsNullOrEmpty(m.Value)) {
                        RefreshCurrentCookie(m.Value);

                        suv = ((DateTime.Now.Subtract(beginTime).TotalMilliseconds) * 1000 + Math.Round(new Random().NextDouble() * 1000)).ToString("F0");
                        RefreshCurrentCookie("SUV=" + suv);

                        Match m1 = regex1.Match(sPcontent);

                        if (!string.IsNullOrEmpty(m1.Value)) {
                            // Cleared so that a failed fetch leaves no text and skips the title
                            // check, leaving only ErrMsg.
                            sPcontent = null;
                            result = GetHttpWebResponse(SogouWebHost + m1.Value.Trim('"'), "GET",
                                          GetHeader1(), null, url);
                            if (result.Success) {
                                // Disposes the second response here; the preview response in res
                                // is closed in finally.
                                using (HttpWebResponse res2 = result.Response) {
                                    sPcontent = GetTextFromResponse(res2);
                                    SaveFile(sPcontent, string.Format("web_{0}{1}.html", adkey, DateTime.Now.ToString("yyyyMMddHHmmss")));
                                }
                            } else {
                                previewRes.ErrMsg = result.ErrMsg;
                            }
                        } else {
                            // sPcontent still holds the preview page on this path, so the title
                            // check below runs on it and may overwrite the Success and ErrMsg set
                            // here.
                            string err = "can not match /web\\?query=[^\"]+";
                            log.Error(err);
                            previewRes.ErrMsg = err;
                            previewRes.Success = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(sPcontent)) {
                        HtmlParser parser = new HtmlParser();
                        string msg = parser.GetTitle(sPcontent);
                        if (msg != null) {
                            // Counts as found only when the result page's title contains adkey;
                            // otherwise the title is returned as the message.
                            previewRes.Success = msg.Contains(adkey);
                            if (!previewRes.Success)
                                previewRes.ErrMsg = msg;
                        } else {
                            previewRes.Success = false;
                            previewRes.ErrMsg = @"标题为空";
                        }
                        previewRes.Text = sPcontent;
                    }
                } else {
                    previewRes.ErrMsg = res.ErrMsg;
                }
            } catch (Exception e) {
                previewRes.ErrMsg = e.Message;
                log.Error(e.Message, e);
            } finally {
                if (res != null && res.Response != null)
                    res.Response.Close();
            }
            return previewRes;
        }

        /// <summary>
        /// 获得查询的城市代码
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        private string GetRegion(string region) {
            // Gives one character per entry in regions, '1' where the name matches exactly: "上海"
            // gives "0010000000000000000000000000000000", and an unknown name gives 34 zeros.
            int length = regions.Length;
            string code = "";
            for (int i = 0; i < length; i++) {
                if (region == regions[i])
                    code += "1";
                else
                    code += "0";
            }
            return code;
        }

        /// <summary>
        /// 批量获得关键词的信息
        /// </summary>
        /// <param name="src2"></param>
        /// <param name="keyword"></param>
        /// <param name="keyMatchType"></param>
        /// <returns></returns>
        public List<ISogouRankCrawler.entity.KwInfo> GetKwInfo(long src2, string keyword, int keyMatchType) {
            List<ISogouRankCrawler.entity.KwInfo> lists = null;
            JsonParser jsonParser = new JsonParser();
            // Outside the try, so request failures from GetKeyword reach the caller unchanged.
            string keywordJson = GetKeyword(src2, keyword, keyMatchType);
            try {
                lists = jsonParser.ParseKeywordJosn(keywordJson);
            } catch (Exception e) {
                log.Error(e.Message, e);
                HtmlParser htmlParser = new HtmlParser();
                string msg = htmlParser.GetTitle(keywordJson);
                // A body that fails JSON parsing is read as HTML and its title becomes the thrown
                // message; the parse exception itself is only logged.
                throw new Exception(msg);
            }
            return lists;
        }

        /// <summary>
        /// 获得关键词信息，返回json结果
        /// </summary>
        /// <param name="src2"></param>
        /// <param name="keyword"></param>
        /// <param name="keyMatchType"></param>
        /// <returns></returns>
        private string GetKeyword(long src2, string keyword, int keyMatchType) {
            string keywordJson = null;
            HttpResponseResult res = null;
            try {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("queryDto.queryStatus", "-1");
                parms.Add("queryDto.matchType", keyMatchType.ToString());
                parms.Add("queryDto.searchInfo", keyword);
                // src2 goes out as the group id and keyMatchType as its integer value; the referer
                // is a fixed back-office URL that does not follow SogouXuriHost.
                parms.Add("queryDto.cpcGrpId", src2.ToString());

                string url = SogouXuriHost + "/manage/showkeylist.action";
                res = GetHttpWebResponse(url, "POST", GetHeader1(), parms,
                    "http://xuri.p4p.sogou.com/cpcadindex/init.action");
                if (res.Success) {
                    keywordJson = GetTextFromResponse(res.Response);
                } else {
                    // Turns a failed request into an exception so GetKwInfo's caller sees the
                    // error message.
                    throw new Exception(res.ErrMsg);
                }
            } catch (Exception e) {
                log.Error(e.Message, e);
                throw e;
            } finally {
                if (res.Response != null)
                    res.Response.Close();
            }
            return keywordJson;
        }

        /// <summary>
        /// 修改关键词的信息，返回json
        /// </summary>
        /// <param name="src3"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        private string ModifyKeywordPrice(long src3, double price) {
            string responseText = null;
            HttpResponseResult res = null;
            try {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("keyIdArr", src3.ToString());
                // Formatted with the current culture, so the decimal separator follows the
                // machine's settings.
                parms.Add("cpcDto.maxPrice", price.ToString());
                parms.Add("cpcDto.isUseGprPrice", "0");

                string url = SogouXuriHost + "/manage/modikeyprice.action";
                res = GetHttpWebResponse(url, "POST", GetHeader1(), parms,
                    "http://xuri.p4p.sogou.com/cpcadindex/init.action");
                if (res.Success)
                    responseText = GetTextFromResponse(res.Response);
                else
                    throw new Exception(res.ErrMsg);
            } catch (Exception e) {
                log.Error(e.Message, e);
                throw e;
            } finally {
                if (res.Response != null)
                    res.Response.Close();
            }
            return responseText;
        }

        /// <summary>
        /// 修改关键词价格
        /// </summary>
        /// <param name="src3"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public ISogouRankCrawler.entity.KwInfo SetKeywordPrice(long src3, double price, out string msg) {
            ISogouRankCrawler.entity.KwInfo kwInfo = null;
            msg = null;
            try {
                string responseText = ModifyKeywordPrice(src3, price);
                // A leading '{' is taken as JSON; any other body is treated as an HTML page whose
                // title becomes msg. On any exception the message goes to msg and null is
                // returned.
                if (responseText.StartsWith("{")) {
                    JsonParser jsonParser = new JsonParser();
                    kwInfo = jsonParser.ParseModifypriceInfo(responseText, out msg);
                } else {
                    HtmlParser parse = new HtmlParser();
                    msg = parse.GetTitle(responseText);
                }
            } catch (Exception e) {
                log.Error(e.Message, e);
                msg = e.Message;
            }
            return kwInfo;
        }

        /// <summary>
        /// 获得第二部所需要的验证码
        /// </summary>
        /// <returns></returns>
        public string GetCodeFileName() {
            string fileName = null;
            // Order matters: FirstStep sets the cookie, ParseLogin fills parser, and SecondStep
            // needs both. An empty page or a failed parse returns null without fetching an image.
            string loginPage = FirstStep();
            if (!string.IsNullOrEmpty(loginPage)) {
                parser = new HtmlParser();
                if (parser.ParseLogin(loginPage)) {
                    fileName = SecondStep();
                }
            }
            return fileName;
        }

        /// <summary>
        /// 获得默认Head
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetDefaultHeader() {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            // Used only by FirstStep, so the first login request carries no cookie.
            headers.Add("Accept-Encoding", "gzip,deflate");
            headers.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return headers;
        }

        /// <summary>
        /// 获得默认Head，包含cookie
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetHeader1() {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Accept-Encoding", "gzip,deflate");
            headers.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            if (!string.IsNullOrEmpty(CurrentCookie)) {
                // Added only when a cookie exists; an empty value would be sent as an empty
                // header.
                headers.Add("cookie", CurrentCookie);
            }
            return headers;
        }

        /// <summary>
        /// 保存HTML文本到文件
        /// </summary>
        /// <param name="text"></param>
        /// <param name="file"></param>
        public void SaveFile(string text, string file) {
            // A rooted path (SogouAccDataWeb's account files, in the account data folder) is
            // written where it names.
            bool rooted = Path.IsPathRooted(file);
            // A relative name lands under HTMLPath in the working directory. FileMode.Create
            // overwrites an existing file, and Encoding.UTF8 writes a byte-order mark first.
            string path = rooted ? file : HTMLPath + @"\" + file;
            if (!rooted && !Directory.Exists(HTMLPath)) {
                Directory.CreateDirectory(HTMLPath);
            }

            using (FileStream fileStream = new FileStream(path, FileMode.Create)) {
                using (StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8)) {
                    writer.Write(text);
                }
            }
        }

        public string GetCode() {
            // Same as GetCodeFileName: the captcha file name, or null.
            return GetCodeFileName();
        }

        public List<string> GetDomains() {
            // accountPage is null when any hop fails, and it is handed to the parser as is.
            string accountPage = GetAccountInfo();
            HtmlParser parser = new HtmlParser();
            return parser.GetDomains(accountPage);
        }

        private string GetAccountInfo() {
            string accountPage = null;
            HttpResponseResult res = null;
            try {
                string url1 = SogouXuriHost + "/index/p4pAccountManage.action?http_request_head_menu_param=12";
                // Redirects are off for the first two hops, so each Location is read by hand and
                // each Set-Cookie merged before the next hop. Automatic redirects would not carry
                // those cookies along.
                res = GetHttpWebResponse(url1, "GET", GetHeader1(), null, "http://p4p.sogou.com/atlasHeader.jsp?http_request_head_menu_param=12", false);
                if (res.Success) {
                    string url2 = GetField(res.Response, "Location");
                    // If a hop has no Set-Cookie, an empty string is passed here and the cookie is
                    // left as it is.
                    RefreshCurrentCookie(GetCookieFromResHeaders(res.Response.Headers) ?? "");
                    res.Response.Close();
                    // When the first reply had no Location, url2 is null; the request then fails
                    // inside GetHttpWebResponse and the method returns null.
                    res = GetHttpWebResponse(url2, "GET", GetHeader1(), null, "http://p4p.sogou.com/atlasHeader.jsp?http_request_head_menu_param=12", false);
                    if (res.Success) {
                        string url3 = GetField(res.Response, "Location");
                        RefreshCurrentCookie(GetCookieFromResHeaders(res.Response.Headers) ?? "");
                        res.Response.Close();

                        // The last hop follows redirects normally and sends the previous hop's URL
                        // as referer.
                        res = GetHttpWebResponse(url3, "GET", GetHeader1(), null, url2);
                        if (res.Success) {
                            accountPage = GetTextFromResponse(res.Response);
                            SaveFile(accountPage, "account.html");
                        }
                        // When this request failed, Response is null; the exception is caught and
                        // logged below, and null is returned.
                        res.Response.Close();                        
                    }                    
                }                
            } catch (Exception e) {
                log.Error(e.Message, e);
            }
            return accountPage;
        }

        private string GetField(HttpWebResponse res, string fieldName) {
            string header = null;
            try {
                // The indexer returns null for an absent header; exceptions are logged and also
                // give null.
                header = res.Headers[fieldName];
            } catch (Exception e) {
                log.Error(e.Message, e);
            }
            return header;
        }

        /// <summary>
        /// 获得版本号
        /// </summary>
        /// <returns></returns>
        public float GetVersion() {
            // Always 1.0, since nothing assigns the field after construction.
            return version;
        }
    }
}
