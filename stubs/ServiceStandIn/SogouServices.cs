// Stand-in for the remote services (see Program.cs): Sogou's. The API's AccountService (SogouAPIV2 proxy:
// SOAP at /sem/sms/v1/AccountService) on the data's Sogou accounts (se 3), and the back office as the
// RankCrawlerLibrary.sogou.SogouServerCrawler drives it: the login page with its verification code picture, the login, the
// session check, the live preview leading to the result page, the keyword list and price change, and
// the account's domains. Not Sogou's code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ServiceStandIn
{
    public class SogouServices : IHandler
    {
        private static readonly XNamespace Common = "http://api.sogou.com/sem/common/v1";
        /// <summary>
        /// The back office's host names are used here as the first segment of the path on this one
        /// local server, not as hosts, so a client has to put them in front of the path it would
        /// have sent to that host.
        /// </summary>
        private const string Auth = "/auth.p4p.sogou.com", Xuri = "/xuri.p4p.sogou.com";

        private readonly Store store;
        private readonly Random random = new Random();
        /// <summary>Login pages shown: their id (the hidden field lt) and verification code.</summary>
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        /// <summary>Back-office sessions: cookie value and account user name.</summary>
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        public SogouServices(Store store)
        {
            this.store = store;
        }

        public bool Handle(Exchange x)
        {
            lock (store.Lock)
            {
                if (x.Path == "/sem/sms/v1/AccountService") return AccountService(x);
                if (x.Path.StartsWith(Auth + "/")) return Login(x);
                if (x.Path.StartsWith(Xuri + "/")) return BackOffice(x);
            }
            return false;
        }

        /// <summary>getAccountInfo and updateAccountInfo (budget, regions, excluded IPs) of the header's account.</summary>
        private bool AccountService(Exchange x)
        {
            SoapCall call = SoapCall.Parse(x);
            if (call == null) return false;
            XElement auth = call.Header("AuthHeader");
            XElement account = store.Account(3, SoapCall.Value(auth, "username"));
            bool known = account != null && SoapCall.Value(auth, "password") == Store.Attr(account, "password") && SoapCall.Value(auth, "token") == Store.Attr(account, "token");
            // oprs, oprtime and quota are fixed values, and rquota is read from the account's data
            // and never counted down, whereas the real API reports the figures of each call.
            XElement header = new XElement(Common + "ResHeader", new XElement("desc", known ? "success" : "failure"),
                known ? null : new XElement("failures", new XElement("code", 8), new XElement("message", "用户名、密码或令牌错误")),
                new XElement("oprs", 1), new XElement("oprtime", 0), new XElement("quota", 1), new XElement("rquota", known ? Store.Int(account, "rquota") : 0), new XElement("status", known ? 0 : 2));
            if (!known)
            {
                call.Answer(x, header);
                return true;
            }
            if (call.Name == "updateAccountInfo")
            {
                XElement sent = call.Args("accountInfoType").First();
                if (SoapCall.Value(sent, "budget") != null) account.SetAttributeValue("budget", SoapCall.Value(sent, "budget"));
                if (SoapCall.Value(sent, "budgetType") != null) account.SetAttributeValue("budgetType", SoapCall.Value(sent, "budgetType"));
                account.SetAttributeValue("regionTarget", string.Join("|", SoapCall.Child(sent, "regions").Select(e => e.Value)));
                account.SetAttributeValue("excludeIp", string.Join("|", SoapCall.Child(sent, "excludeIps").Select(e => e.Value)));
                store.Save();
            }
            else if (call.Name != "getAccountInfo")
            {
                SoapCall.Fault(x, "The stand-in does not provide " + call.Name);
                return true;
            }
            XElement info = new XElement("accountInfoType", new XElement("accountid", Store.Attr(account, "userid")), new XElement("balance", Store.Attr(account, "balance", "0")),
                new XElement("budget", Store.Attr(account, "budget", "0")), new XElement("budgetType", Store.Attr(account, "budgetType", "0")));
            foreach (string[] list in new[] { new[] { "regionTarget", "regions" }, new[] { "excludeIp", "excludeIps" }, new[] { "openDomains", "domains" } })
                info.Add(Store.Attr(account, list[0]).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(v => new XElement(list[1], v)));
            call.Answer(x, header, info);
            return true;
        }

        #region back office

        /// <summary>
        /// GET /login: the login form (three hidden fields, lt naming this page) and its code picture;
        /// GET /validateCode: the picture; POST /login: a Sogou account's user name and password with
        /// the page's code start a session (cookie), anything else gives the form again, no cookie.
        /// </summary>
        private bool Login(Exchange x)
        {
            string path = x.Path.Substring(Auth.Length);
            if (path == "/login" && x.Method == "GET")
            {
                string page = Guid.NewGuid().ToString("N");
                codes[page] = random.Next(1000, 10000).ToString();
                x.AddHeader("Set-Cookie", "JSESSIONID=" + page + "; Path=/");
                x.Text("<html><head><meta charset=\"utf-8\"><title>搜狗推广登录</title></head><body><form id=\"accountFBean\" method=\"post\" action=\"/login\">"
                    + "<input type=\"hidden\" name=\"lt\" value=\"" + page + "\"/><input type=\"hidden\" name=\"execution\" value=\"e1s1\"/><input type=\"hidden\" name=\"_eventId\" value=\"submit\"/>"
                    + "<input type=\"text\" name=\"username\"/><input type=\"password\" name=\"password\"/><input type=\"text\" name=\"validateCode\"/>"
                    + "<img id=\"validateCodeImg\" src=\"/validateCode?lt=" + page + "\"/></form></body></html>");
                return true;
            }
            if (path == "/validateCode")
            {
                string code;
                if (!x.Query.TryGetValue("lt", out code) || !codes.TryGetValue(code, out code)) return false;
                using (Bitmap picture = new Bitmap(80, 30))
                using (Graphics g = Graphics.FromImage(picture))
                using (Font font = new Font(FontFamily.GenericMonospace, 16, FontStyle.Bold))
                using (MemoryStream png = new MemoryStream())
                {
                    g.Clear(Color.White);
                    g.DrawString(code, font, Brushes.Black, 4, 2);
                    picture.Save(png, ImageFormat.Png);
                    x.Bytes(png.ToArray(), "image/png");
                }
                return true;
            }
            if (path == "/login" && x.Method == "POST")
            {
                Dictionary<string, string> form = x.Form();
                string page, code, user, password, typed;
                form.TryGetValue("lt", out page);
                form.TryGetValue("username", out user);
                form.TryGetValue("password", out password);
                form.TryGetValue("validateCode", out typed);
                XElement account = store.Account(3, user);
                if (page != null && codes.TryGetValue(page, out code) && code == typed && account != null && Store.Attr(account, "password") == password)
                {
                    codes.Remove(page);
                    string session = Guid.NewGuid().ToString("N");
                    sessions[session] = user;
                    x.AddHeader("Set-Cookie", "XURISESSION=" + session + "; Path=/");
                    x.Text("<html><head><meta charset=\"utf-8\"><title>登录成功</title></head><body></body></html>");
                }
                else
                {
                    x.Text("<html><head><meta charset=\"utf-8\"><title>搜狗推广登录</title></head><body>用户名、密码或验证码错误</body></html>");
                }
                return true;
            }
            return false;
        }

        /// <summary>The back office of the session's account; without a session every page is the login page.</summary>
        private bool BackOffice(Exchange x)
        {
            string path = x.Path.Substring(Xuri.Length), session = x.Cookie("XURISESSION"), user;
            XElement account = session != null && sessions.TryGetValue(session, out user) ? store.Account(3, user) : null;
            if (account == null)
            {
                x.Text("<html><head><meta charset=\"utf-8\"><title>搜狗推广登录</title></head><body></body></html>");
                return true;
            }
            Dictionary<string, string> form = x.Form();
            string value;
            switch (path)
            {
                case "/index/init.action":
                    x.Text("<html><head><meta charset=\"utf-8\"><title>搜狗推广服务管理系统</title></head><body>" + Store.Attr(account, "username") + "</body></html>");
                    return true;
                case "/tool/adlive/previewPage.action":
                case "/tool/adlive/previewMobilePage.action":
                    string keyword = x.Query.TryGetValue("adKey", out value) ? value : "";
                    x.Text("<html><head><meta charset=\"utf-8\"><title>推广实况</title><script>document.cookie=\"SNUID=" + Guid.NewGuid().ToString("N").Substring(0, 16)
                        + "; path=/\"; location.href=\"/web?query=" + Uri.EscapeDataString(keyword) + "&page=1\";</script></head><body></body></html>");
                    return true;
                case "/manage/showkeylist.action":
                    string text = form.TryGetValue("queryDto.searchInfo", out value) ? value : "";
                    string unit = form.TryGetValue("queryDto.cpcGrpId", out value) ? value : "0";
                    x.Json(new
                    {
                        data = Store.Keywords(account).Where(k => Store.Attr(k, "keyword").Contains(text) && (unit == "0" || unit == "" || Store.Attr(k, "adgroupId") == unit))
                            .Select(k => new Dictionary<string, object>
                            {
                                { "cpcPlanId", long.Parse(Store.Attr(k.Parent.Parent, "campaignId")) }, { "cpcgrpid", long.Parse(Store.Attr(k, "adgroupId")) },
                                { "cpcid", long.Parse(Store.Attr(k, "keywordId")) }, { "key", Store.Attr(k, "keyword") }, { "showprice", Store.Attr(k, "price") },
                                { "showstatus", Store.Paused(k) ? "暂停" : "有效" }, { "showonlinestatus", Store.Paused(k) ? "下线" : "在线" }, { "showofflinereason", "" },
                            }).ToList()
                    });
                    return true;
                case "/manage/modikeyprice.action":
                    XElement kw = Store.ById(Store.Keywords(account), "keywordId", form.TryGetValue("keyIdArr", out value) ? value : "");
                    double price;
                    if (kw == null || !form.TryGetValue("cpcDto.maxPrice", out value) || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out price) || price < 0.01 || price > 999.99)
                    {
                        x.Json(new { flag = "1", msg = new[] { kw == null ? "关键词不存在" : "出价超出范围" } });
                        return true;
                    }
                    kw.SetAttributeValue("price", price.ToString("0.00", CultureInfo.InvariantCulture));
                    store.Save();
                    x.Json(new { flag = "0", data = new[] { Store.Attr(kw, "keywordId"), Store.Paused(kw) ? "暂停" : "有效", Store.Attr(kw, "price"), Store.Paused(kw) ? "下线" : "在线", "" } });
                    return true;
                case "/index/p4pAccountManage.action":
                    Redirect(x, "/index/accountManage.action");
                    return true;
                case "/index/accountManage.action":
                    Redirect(x, "/index/accountInfo.action");
                    return true;
                case "/index/accountInfo.action":
                    x.Text("<html><head><meta charset=\"utf-8\"><title>账户信息</title></head><body><div><ul>"
                        + string.Concat(Store.Attr(account, "openDomains").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(d => "<li><div class=\"item-con\"><a href=\"http://" + d + "\">" + d + "</a></div></li>"))
                        + "</ul></div></body></html>");
                    return true;
            }
            return false;
        }

        private static void Redirect(Exchange x, string path)
        {
            x.Status = 302;
            x.AddHeader("Location", x.BaseUrl + Xuri + path);
            x.AddHeader("Set-Cookie", "p4pstep=" + path.Length + "; Path=/");
            x.Text("");
        }

        #endregion
    }
}
