// Stand-in for the remote services (see Program.cs): the vendor's own services. The user service's
// sign-ins always refuse (they are the licence check), so the services that act for a signed-in user
// refuse too; the crawl task services answer from the result pages of the data; the update check tells
// the data's published version; the word segmentation cuts texts into the data's words; log uploads,
// sign-in records and usage logs are taken and dropped; the files made by the other services are
// served. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ServiceStandIn
{
    public class VendorServices : IHandler
    {
        private readonly Store store;
        private readonly Dictionary<string, XElement> crawls = new Dictionary<string, XElement>();

        public VendorServices(Store store)
        {
            this.store = store;
        }

        public bool Handle(Exchange x)
        {
            if (x.Path.StartsWith("/files/"))
            {
                byte[] file = store.GetFile(x.Path.Substring("/files/".Length));
                if (file == null) return false;
                x.Bytes(file, "application/octet-stream");
                return true;
            }
            if (x.Path.EndsWith(".asmx"))
            {
                SoapCall call = SoapCall.Parse(x);
                if (call == null) return false;
                if (x.Path.EndsWith("/UserWebService.asmx")) UserService(x, call);
                else if (x.Path.EndsWith("/CrawTaskService.asmx")) CrawlService(x, call);
                // The vendor's other services act for a signed-in user (the token of MySoapHeader);
                // the user service gives no token, so they refuse.
                else SoapCall.Fault(x, "未登录：令牌无效");
                return true;
            }
            if (x.Path.EndsWith("Version.aspx"))
            {
                XElement version = store.Root.Element("Version");
                x.Text(string.Join(",", new[] { "latest", "version", "date", "file" }.Select(a => Store.Attr(version, a))), "text/plain; charset=utf-8");
                return true;
            }
            if (x.Path == "/ip")
            {
                // The IP lookup: the region the data places the caller's address in (none: an empty answer).
                XElement place = store.Root.Elements("IpRegion").FirstOrDefault(p => Store.Attr(p, "ip") == x.Caller);
                x.Text(place == null ? "" : Store.Attr(place, "region"), "text/plain; charset=utf-8");
                return true;
            }
            if (x.Path == "/Update/ReleaseNotes.xml")
            {
                XElement version = store.Root.Element("Version");
                XElement notes = new XElement("ReleaseNotes", new XElement("Version", new XAttribute("Number", Store.Attr(version, "latest")),
                    version.Elements("Note").Select(n => new XElement("Item", new XAttribute("Text", Store.Attr(n, "Text"))))));
                x.Text(notes.ToString(), "text/xml; charset=utf-8");
                return true;
            }
            if (x.Path.StartsWith("/LogWeb/UploadServlet/") || x.Path == "/LogonHistService.svc/Add" || x.Path.StartsWith("/SEMLog/"))
            {
                Console.WriteLine("taken: {0} ({1} bytes)", x.Path, x.Body.Length);
                x.Text(x.Path.EndsWith("/Add") ? "{\"AddResult\":true}" : "OK", x.Path.EndsWith("/Add") ? "application/json" : "text/plain");
                return true;
            }
            if (x.Path == "/wordsplit/baidusplit")
            {
                string text;
                x.Form().TryGetValue("keyword", out text);
                lock (store.Lock) x.Text(string.Join("\t", (text ?? "").Split('\t').Select(Segment)), "text/plain; charset=utf-8");
                return true;
            }
            if (x.Path == "/View/LoginToPage.aspx")
            {
                x.Text("<html><head><meta charset=\"utf-8\"><title>AG</title></head><body>本机的服务替身没有门户网站。</body></html>");
                return true;
            }
            return false;
        }

        /// <summary>
        /// The word segmentation (NorraTor.DataController keyword grouping): a text cut into the words the data knows
        /// (keywords, units, plans), the longest first, other characters one by one; comma-separated.
        /// </summary>
        private string Segment(string text)
        {
            HashSet<string> words = new HashSet<string>(store.Root.Descendants().SelectMany(e => new[] { Store.Attr(e, "keyword"), Store.Attr(e, "adgroupName") })
                .Concat(store.Root.Descendants("Campaign").SelectMany(c => Store.Attr(c, "campaignName").Split('-'))).Where(w => w.Length > 1));
            List<string> parts = new List<string>();
            for (int i = 0; i < text.Length;)
            {
                int length = Enumerable.Range(2, Math.Max(0, text.Length - i - 1)).Reverse().FirstOrDefault(n => words.Contains(text.Substring(i, n)));
                if (length == 0) length = 1;
                if (text.Substring(i, length).Trim().Length > 0) parts.Add(text.Substring(i, length));
                i += length;
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// The user service: every sign-in (AGUserValid, AGUserValid1, AGSmbUserValid with its
        /// loginStatus12/13, GetAccessToken) answers LoginStatus FAIL with no licence; the calls that need a
        /// signed-in user fail.
        /// </summary>
        private static void UserService(Exchange x, SoapCall call)
        {
            if (!call.Name.Contains("UserValid") && call.Name != "GetAccessToken")
            {
                SoapCall.Fault(x, "未登录");
                return;
            }
            List<object> results = new List<object> { Refused(call.Ns + (call.Name + "Result"), call.Ns) };
            if (call.Name == "AGSmbUserValid")
            {
                results.Add(Refused(call.Ns + "loginStatus12", call.Ns));
                results.Add(Refused(call.Ns + "loginStatus13", call.Ns));
            }
            call.Answer(x, null, results.ToArray());
        }

        private static XElement Refused(XName name, XNamespace ns)
        {
            return new XElement(name, new XElement(ns + "StatusCode", "FAIL"), new XElement(ns + "ErrMsg", "本机的服务替身不发放许可，登录被拒绝。"),
                new XElement(ns + "CusRoleLicensList"));
        }

        #region crawl tasks

        /// <summary>
        /// The crawl task services (V1 and V2 alike): GetCrawlResultId takes keyword requests and
        /// gives one id each; GetCrawlResultByIds (and GetCrawlResult at once) gives each result as
        /// the XML the clients parse, read from the engine's result page of the data; GetAllRegionInfo
        /// lists the data's regions.
        /// </summary>
        private void CrawlService(Exchange x, SoapCall call)
        {
            XNamespace ns = call.Ns;
            lock (store.Lock)
            {
                switch (call.Name)
                {
                    case "GetCrawlResultId":
                        List<object> ids = new List<object>();
                        foreach (XElement request in call.Args("keywordRequests").SelectMany(r => r.Elements()))
                        {
                            string id = "crawl-" + store.NewId();
                            crawls[id] = request;
                            ids.Add(new XElement(ns + "string", id));
                        }
                        store.Save();
                        call.Answer(x, null, new XElement(ns + "GetCrawlResultIdResult", ids));
                        return;
                    case "GetCrawlResultByIds":
                        call.Answer(x, null, new XElement(ns + "GetCrawlResultByIdsResult",
                            call.Args("crawlResultId").SelectMany(r => r.Elements()).Where(e => crawls.ContainsKey(e.Value))
                                .Select(e => new XElement(ns + "KeywordResult", new XElement(ns + "Id", e.Value), new XElement(ns + "Result", CrawlResult(x, crawls[e.Value]))))));
                        return;
                    case "GetCrawlResult":
                        call.Answer(x, null, new XElement(ns + "GetCrawlResultResult", CrawlResult(x, call.Args("keywordRequest").First())));
                        return;
                    case "GetAllRegionInfo":
                        call.Answer(x, null, new XElement(ns + "GetAllRegionInfoResult", store.Root.Elements("Region").Select(r =>
                            new XElement(ns + "Region", new XElement(ns + "RegionId", Store.Attr(r, "id")), new XElement(ns + "RegionName", Store.Attr(r, "name"))))));
                        return;
                }
            }
            SoapCall.Fault(x, "The stand-in does not provide " + call.Name);
        }

        /// <summary>The result of one keyword request: the ads and natural results of its page.</summary>
        private string CrawlResult(Exchange x, XElement request)
        {
            string keyword = SoapCall.Value(request, "KwName") ?? "";
            string se = SoapCall.Value(request, "SeType") ?? "BAIDU";
            int seId = se == "SOGOU" ? 3 : se == "GOOGLE" ? 2 : 1;
            string page = SoapCall.Value(request, "PageNo") ?? "1";
            List<Ad> ads = seId == 2 || (page != "1" && page != "0") ? new List<Ad>() : store.Ads(keyword, seId, false);
            List<Ad> sites = seId == 2 || (page != "1" && page != "0") ? new List<Ad>() : store.Sites(keyword);
            XElement set = new XElement("RankInfoSet", new XAttribute("seId", seId), new XAttribute("totalResults", ads.Count + sites.Count),
                new XAttribute("totalPages", 1), new XAttribute("createTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new XAttribute("agentId", AgentId(SoapCall.Value(request, "Agent"))), new XAttribute("pageNo", page),
                new XAttribute("snapshotUrl", x.BaseUrl + (seId == 3 ? "/www.sogou.com/web?query=" : "/www.baidu.com/s?wd=") + Uri.EscapeDataString(keyword)));
            int top = 3, position = 0;
            for (int i = 0; i < ads.Count && i < top; i++)
                set.Add(RankInfo(ads[i], ++position, -1, i + 1, ads.Count, true, keyword));
            for (int i = 0; i < sites.Count; i++)
                set.Add(RankInfo(sites[i], ++position, i + 1, -1, ads.Count, true, keyword));
            for (int i = top; i < ads.Count; i++)
                set.Add(RankInfo(ads[i], ++position, -1, i + 1, ads.Count, false, keyword));
            return new XElement("CrawlResult", new XElement("Status", "Done"), new XElement("KeyWord", keyword), set).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The request's agent as a number: V2 sends the region id, V1 a name (OTHER, BEIJING, SHANGHAI, GUANGZHOU).</summary>
        private static int AgentId(string agent)
        {
            int id;
            return int.TryParse(agent, out id) ? id : Math.Max(0, Array.IndexOf(new[] { "OTHER", "BEIJING", "SHANGHAI", "GUANGZHOU" }, agent));
        }

        private static XElement RankInfo(Ad ad, int position, int seoPos, int semPos, int semNum, bool left, string keyword)
        {
            return new XElement("RankInfo", new XElement("WebName", ad.ShownUrl.Split('/')[0]), new XElement("Url", ad.ShownUrl),
                new XElement("SeoPos", seoPos), new XElement("SemPos", semPos), new XElement("SemNum", semNum), new XElement("Position", position),
                new XElement("IsLeft", left ? 1 : 0), new XElement("RedWords", keyword + ";"), new XElement("Title", ad.Title), new XElement("Idea", ad.Description));
        }

        #endregion
    }
}
