// Stand-in for the remote services (see Program.cs): the search engines' result pages (Baidu and
// Sogou, PC and mobile) built from the data's ads and natural results, the Baidu back office's login
// and live preview, and the vendor's preview relay (keyword quota and previews). Not their code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    /// <summary>
    /// Serves the search engines' result pages, the Baidu back office and the vendor's preview
    /// relay from the shared Store. Handle picks the endpoint by path while holding store.Lock, and
    /// returns false for any path it does not serve. The page builders turn store.Ads (the bids)
    /// and store.Sites (the natural results) into HTML, placing top ads first and the rest after or
    /// beside the natural results. The back office keeps its logins in an in-memory session table,
    /// so a preview works only after a login on the same server run. The relay checks an account's
    /// password against the data; keywordsCount is the only call here that writes the file back.
    /// </summary>
    public class SearchPages : IHandler
    {
        /// <summary>Ads shown above the natural results; the others go to the side (PC) or below (mobile).</summary>
        private const int TopAds = 3, MobileTopAds = 2;

        private readonly Store store;
        /// <summary>
        /// Maps a session id (the FCSESSION cookie) to the Baidu user name that logged in; it is
        /// only read or written under store.Lock and is never saved, so sessions end when the
        /// process does.
        /// </summary>
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        public SearchPages(Store store)
        {
            this.store = store;
        }

        public bool Handle(Exchange x)
        {
            string page;
            // The whole dispatch runs under the lock, and the back office and relay answer inside
            // it; a result page is only built under the lock and is written after the lock is
            // released.
            lock (store.Lock)
            {
                if (x.Path == "/www.baidu.com" || x.Path == "/www.baidu.com/")
                    page = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>百度一下</title></head><body><form action=\"/www.baidu.com/s\"><input name=\"wd\"/></form></body></html>";
                else if (x.Path == "/www.baidu.com/s")
                    page = FirstPage(x, "pn") ? BaiduPage(store, Get(x, "wd"), false) : BaiduPage(null, Get(x, "wd"), false);
                else if (x.Path == "/m.baidu.com/s")
                    page = FirstPage(x, "pn") ? BaiduPage(store, Get(x, "word"), true) : BaiduPage(null, Get(x, "word"), true);
                else if (x.Path == "/www.sogou.com/web")
                    page = SogouPage(Get(x, "page") == "1" || Get(x, "page") == "" ? store : null, Get(x, "query"), false);
                else if (x.Path == "/wap.sogou.com/web/searchList.jsp")
                    page = SogouPage(Get(x, "p") == "1" || Get(x, "p") == "" ? store : null, Get(x, "keyword"), true);
                else if (x.Path.StartsWith("/fengchao.baidu.com/nirvana/"))
                    return BackOffice(x);
                else if (x.Path.StartsWith("/agrest/"))
                    return Relay(x);
                else
                    return false;
            }
            x.Text(page);
            return true;
        }

        /// <summary>
        /// A missing parameter gives "" rather than null, so keywords and page tests never see
        /// null.
        /// </summary>
        private static string Get(Exchange x, string name)
        {
            string value;
            return x.Query.TryGetValue(name, out value) ? value : "";
        }

        private static bool FirstPage(Exchange x, string offset)
        {
            string pn = Get(x, offset);
            return pn == "" || pn == "0";
        }

        #region pages

        /// <summary>
        /// A Baidu result page: the ads by bid (ids from 3001 above the natural results in
        /// div#content_left, the rest from 4001 in div#content_right; on mobile div#results with
        /// ec_wise_ad entries above and below the c-result ones). A null store gives a page without
        /// entries (the pages after the first).
        /// </summary>
        public static string BaiduPage(Store store, string keyword, bool mobile)
        {
            List<Ad> ads = store == null ? new List<Ad>() : store.Ads(keyword, 1, mobile);
            List<Ad> sites = store == null ? new List<Ad>() : store.Sites(keyword);
            StringBuilder html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Html(keyword) + "_百度搜索</title></head><body>");
            if (mobile)
            {
                html.Append("<div id=\"results\">");
                // On mobile the first two ads come before the natural results and the rest after
                // them; Take and Skip also cope with fewer than two ads.
                ads.Take(MobileTopAds).ToList().ForEach(a => html.Append(Entry("div", "class=\"ec_wise_ad\"", a, keyword)));
                sites.ForEach(s => html.Append(Entry("div", "class=\"c-result\"", s, keyword)));
                ads.Skip(MobileTopAds).ToList().ForEach(a => html.Append(Entry("div", "class=\"ec_wise_ad\"", a, keyword)));
                html.Append("</div>");
            }
            else
            {
                html.Append("<div id=\"content_left\">");
                // On PC the first three ads get ids 3001 upward in content_left, the natural
                // results get ids 1 upward, and the rest of the ads go to content_right from 4001.
                // With five ads, ids 3001–3003 go to the left and 4001–4002 to the right.
                for (int i = 0; i < Math.Min(TopAds, ads.Count); i++)
                    html.Append(Entry("div", "id=\"" + (3001 + i) + "\" class=\"ec_pp\"", ads[i], keyword));
                for (int i = 0; i < sites.Count; i++)
                    html.Append(Entry("div", "id=\"" + (i + 1) + "\" class=\"result c-container\"", sites[i], keyword));
                html.Append("</div><div id=\"content_right\">");
                for (int i = TopAds; i < ads.Count; i++)
                    html.Append(Entry("div", "id=\"" + (4001 + i - TopAds) + "\" class=\"ec_pp\"", ads[i], keyword));
                html.Append("</div>");
            }
            return html.Append("</body></html>").ToString();
        }

        /// <summary>
        /// A Sogou result page: div.results holding the natural results, the top ads as the items of
        /// div#promotion_adv_container and the others of div#right (on mobile ad_result entries
        /// above and below the vrResult ones).
        /// </summary>
        public static string SogouPage(Store store, string keyword, bool mobile)
        {
            List<Ad> ads = store == null ? new List<Ad>() : store.Ads(keyword, 3, mobile);
            List<Ad> sites = store == null ? new List<Ad>() : store.Sites(keyword);
            StringBuilder html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Html(keyword) + " - 搜狗搜索</title></head><body>");
            if (mobile)
            {
                html.Append("<div class=\"results\">");
                ads.Take(MobileTopAds).ToList().ForEach(a => html.Append(Entry("div", "class=\"ad_result\"", a, keyword)));
                sites.ForEach(s => html.Append(Entry("div", "class=\"vrResult\"", s, keyword)));
                ads.Skip(MobileTopAds).ToList().ForEach(a => html.Append(Entry("div", "class=\"ad_result\"", a, keyword)));
                html.Append("</div>");
            }
            else
            {
                html.Append("<div id=\"promotion_adv_container\"><ul>");
                // Sogou's PC page has no numbered ids: the top three ads are li items of
                // promotion_adv_container, and the others are li items of div#right.
                ads.Take(TopAds).ToList().ForEach(a => html.Append(Entry("li", "", a, keyword)));
                html.Append("</ul></div><div class=\"results\">");
                sites.ForEach(s => html.Append(Entry("div", "class=\"rb\"", s, keyword)));
                html.Append("</div><div id=\"right\"><ul>");
                ads.Skip(TopAds).ToList().ForEach(a => html.Append(Entry("li", "", a, keyword)));
                html.Append("</ul></div>");
            }
            return html.Append("</body></html>").ToString();
        }

        /// <summary>One entry: its title (h3 link), text and shown address, the keyword in em.</summary>
        private static string Entry(string tag, string attributes, Ad ad, string keyword)
        {
            // The URL, shown address, title and text are all escaped; only the em tags added by
            // Red stay as markup.
            return "<" + tag + (attributes.Length > 0 ? " " + attributes : "") + "><h3><a href=\"" + Html(ad.Url) + "\">" + Red(ad.Title, keyword) + "</a></h3>"
                + "<div class=\"c-abstract\">" + Red(ad.Description, keyword) + "</div><span class=\"c-showurl\">" + Html(ad.ShownUrl) + "</span></" + tag + ">";
        }

        private static string Red(string text, string keyword)
        {
            string shown = Html(text);
            // The escaped keyword is searched for in the escaped text, so both use the same
            // escaping. The match is case-sensitive. An empty keyword is skipped because
            // string.Replace throws on an empty search value.
            return keyword.Length == 0 ? shown : shown.Replace(Html(keyword), "<em>" + Html(keyword) + "</em>");
        }

        private static string Html(string text)
        {
            // The ampersand is replaced first; otherwise the ampersands of the entities added
            // afterwards would be escaped again.
            return (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        #endregion

        #region Baidu back office

        /// <summary>
        /// POST /fengchao.baidu.com/nirvana/login (username, password of a Baidu account) starts a
        /// session (cookie); /nirvana/preview (keyword, area, device) gives the live result page
        /// within a session.
        /// </summary>
        private bool BackOffice(Exchange x)
        {
            Dictionary<string, string> form = x.Form();
            string value;
            if (x.Path.EndsWith("/login"))
            {
                // A missing username is passed as null. Store.Attr never returns null, so no
                // account matches, and this gives the same -9 answer as a wrong password.
                XElement account = store.Account(1, form.TryGetValue("username", out value) ? value : null);
                if (account == null || !form.TryGetValue("password", out value) || value != Store.Attr(account, "password"))
                {
                    x.Json(new { status = -9, message = "用户名或密码错误" });
                    return true;
                }
                // A fresh 32-hex-digit id per login; the same account can hold several sessions at
                // once.
                string session = Guid.NewGuid().ToString("N");
                sessions[session] = Store.Attr(account, "username");
                x.AddHeader("Set-Cookie", "FCSESSION=" + session + "; Path=/");
                x.Json(new { status = 0, message = "" });
                return true;
            }
            if (x.Path.EndsWith("/preview"))
            {
                // Without a cookie from a successful login, the preview answers status -5 rather
                // than failing the HTTP request.
                string session = x.Cookie("FCSESSION");
                if (session == null || !sessions.ContainsKey(session))
                {
                    x.Json(new { status = -5, message = "未登录" });
                    return true;
                }
                string keyword = form.TryGetValue("keyword", out value) ? value : "";
                // Only device "1" means mobile; any other value or none gives the PC page.
                bool mobile = form.TryGetValue("device", out value) && value == "1";
                x.Json(new { status = 0, message = "", data = new { html = BaiduPage(store, keyword, mobile) } });
                return true;
            }
            return false;
        }

        #endregion

        #region preview relay

        /// <summary>
        /// The vendor's preview relay (JSON): /keywordsCount counts keywords bid on against the
        /// Baidu account's keywordQuota, /customerInfo tells the quota and use, /getPreview gives
        /// the live pages of keywords (gzip, base64) in the Baidu API's answer form.
        /// </summary>
        private bool Relay(Exchange x)
        {
            JObject request = JObject.Parse(x.BodyText);
            if (x.Path == "/agrest/getPreview")
            {
                // getPreview carries its credentials in header and its arguments in body, unlike
                // the other relay calls, which read accname and password at the top level.
                JToken header = request["header"], body = request["body"];
                XElement account = store.Account(1, (string)header["username"]);
                bool known = account != null && (string)header["password"] == Store.Attr(account, "password");
                bool mobile = (int?)body["device"] == 1;
                JArray infos = new JArray();
                JArray failures = new JArray();
                if (known)
                {
                    // Each keyword's first Baidu page is encoded as UTF-8, compressed by
                    // BaiduApi.Gzip, then base64-encoded, in the order the keywords were sent.
                    foreach (JToken keyword in (JArray)body["keyWords"])
                        infos.Add(new JObject { ["keyword"] = keyword, ["data"] = Convert.ToBase64String(BaiduApi.Gzip(Encoding.UTF8.GetBytes(BaiduPage(store, (string)keyword, mobile)))) });
                }
                else
                {
                    // A wrong login gives no previews, one failure with code 8, and header status
                    // 2 with rquota 0.
                    failures.Add(new JObject { ["code"] = 8, ["message"] = "用户名或密码错误", ["position"] = "_sys.getPreviewRequest[header]", ["content"] = "" });
                }
                JObject answer = new JObject
                {
                    ["header"] = new JObject
                    {
                        ["desc"] = known ? "success" : "failure", ["oprs"] = infos.Count, ["succ"] = infos.Count, ["oprtime"] = 0, ["quota"] = infos.Count,
                        ["rquota"] = known ? Store.Int(account, "rquota") : 0, ["status"] = known ? 0 : 2, ["failures"] = failures,
                    },
                    ["body"] = new JObject { ["data"] = new JArray(new JObject { ["previewInfos"] = infos }) },
                };
                // The API answer is serialised to a string and put in msg, so the client parses
                // JSON inside JSON.
                x.Json(new { ret = 200, msg = answer.ToString(Formatting.None) });
                return true;
            }
            XElement owner = store.Account(1, (string)request["accname"]);
            // A missing accname finds no account, so it fails as ret 1 like a wrong password.
            if (owner == null || (string)request["password"] != Store.Attr(owner, "password"))
            {
                x.Json(new { ret = 1, msg = "账户验证失败" });
                return true;
            }
            if (x.Path == "/agrest/keywordsCount")
            {
                // The count sent is added to the stored use and the file is written back; a
                // missing count adds 0. For example, kwUsed 10 plus count 5 stores 15.
                owner.SetAttributeValue("kwUsed", Store.Int(owner, "kwUsed") + ((int?)request["count"] ?? 0));
                store.Save();
            }
            else if (x.Path != "/agrest/customerInfo")
            {
                // Other /agrest/ paths are not served, although the body has already been parsed
                // by this point.
                return false;
            }
            // keywordsCount and customerInfo give the same answer, so after an increment the
            // caller sees the new kwUsed.
            x.Json(new { ret = 0, keywordQuota = Store.Int(owner, "keywordQuota"), kwUsed = Store.Int(owner, "kwUsed") });
            return true;
        }

        #endregion
    }
}
