// Stand-in for the remote services (see Program.cs): the Baidu SEM API v3 as the BaiduAPIV3 proxies call it
// (POST /sem/sms/v3/<Service>, SOAP with AuthHeader in, ResHeader out), on the data's Baidu accounts
// (se 1): account, plans, units, keywords and creatives read and changed, the account's bulk files and
// cost reports made from the data, monitor folders, keyword recommendations and the live result pages
// of keywords. Not the API's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace ServiceStandIn
{
    public class BaiduApi : IHandler
    {
        private static readonly XNamespace Common = "http://api.baidu.com/sem/common/v2";
        private static readonly string[] AccountFields = { "userid", "balance", "pcBalance", "mobileBalance", "cost", "payment", "budgetType", "budget", "regionTarget", "excludeIp", "openDomains", "regDomain", "userStat" };

        /// <summary>How the objects of one level are kept and named on the wire.</summary>
        private class Level
        {
            public string Element, Id, ParentId, Name, Wire;
            public int Status;
        }

        private static readonly Level Campaign = new Level { Element = "Campaign", Id = "campaignId", Name = "campaignName", Wire = "campaignTypes", Status = 21 };
        private static readonly Level Adgroup = new Level { Element = "Adgroup", Id = "adgroupId", ParentId = "campaignId", Name = "adgroupName", Wire = "adgroupTypes", Status = 31 };
        private static readonly Level Keyword = new Level { Element = "Keyword", Id = "keywordId", ParentId = "adgroupId", Name = "keyword", Wire = "keywordTypes", Status = 41 };
        private static readonly Level Creative = new Level { Element = "Creative", Id = "creativeId", ParentId = "adgroupId", Name = "title", Wire = "creativeTypes", Status = 51 };
        private static readonly Level Sublink = new Level { Element = "Sublink", Id = "sublinkId", ParentId = "adgroupId", Wire = "sublinkTypes" };
        private static readonly Level MobileSublink = new Level { Element = "MobileSublink", Id = "mobileSublinkId", ParentId = "adgroupId", Wire = "mobileSublinkTypes" };

        private readonly Store store;

        public BaiduApi(Store store)
        {
            this.store = store;
        }

        public bool Handle(Exchange x)
        {
            if (!x.Path.StartsWith("/sem/sms/v3/")) return false;
            SoapCall call = SoapCall.Parse(x);
            if (call == null) return false;
            lock (store.Lock)
            {
                XElement auth = call.Header("AuthHeader");
                XElement account = store.Account(1, SoapCall.Value(auth, "username"));
                if (account == null || SoapCall.Value(auth, "password") != Store.Attr(account, "password")
                    || SoapCall.Value(auth, "token") != Store.Attr(account, "token"))
                {
                    call.Answer(x, ResHeader(null, new List<XElement> { Failure(8, "用户名、密码或令牌错误", "AuthHeader") }, 1));
                    return true;
                }
                List<XElement> failures = new List<XElement>();
                object[] results = Run(x, call, account, failures);
                if (results == null)
                {
                    SoapCall.Fault(x, "The stand-in does not provide " + call.Name);
                    return true;
                }
                int sent = Math.Max(1, call.Operation.Elements().Count(e => e.HasElements || e.Name.LocalName.EndsWith("Ids")));
                call.Answer(x, ResHeader(account, failures, sent), results);
            }
            return true;
        }

        private object[] Run(Exchange x, SoapCall call, XElement account, List<XElement> failures)
        {
            switch (call.Name)
            {
                case "getAccountInfo":
                    return new object[] { AccountInfo(account) };
                case "updateAccountInfo":
                    SoapCall.Apply(account, call.Args("accountInfoType").First(), Except(AccountFields, "budgetType", "budget", "regionTarget", "excludeIp"));
                    store.Save();
                    return new object[] { AccountInfo(account) };
                case "getAllCampaign":
                    return Items(Campaign, Store.Campaigns(account));
                case "getCampaignByCampaignId":
                    return Items(Campaign, Find(Store.Campaigns(account), Campaign, call.Args("campaignIds")));
                case "addCampaign":
                    return Add(account, Campaign, call, failures);
                case "updateCampaign":
                    return Update(account, Campaign, call, failures);
                case "deleteCampaign":
                    return new object[] { new XElement("result", Delete(account, Campaign, call.Args("campaignIds"), failures)) };
                case "getAdgroupByCampaignId":
                    return Grouped(account, call.Args("campaignIds"), Campaign, Adgroup, "campaignAdgroups");
                case "getAdgroupByAdgroupId":
                    return Items(Adgroup, Find(Store.Adgroups(account), Adgroup, call.Args("adgroupIds")));
                case "addAdgroup":
                    return Add(account, Adgroup, call, failures);
                case "updateAdgroup":
                    return Update(account, Adgroup, call, failures);
                case "deleteAdgroup":
                    return new object[] { new XElement("result", Delete(account, Adgroup, call.Args("adgroupIds"), failures)) };
                case "getKeywordByAdgroupId":
                    return Grouped(account, call.Args("adgroupIds"), Adgroup, Keyword, "groupKeywords");
                case "getKeywordByKeywordId":
                    return Items(Keyword, Find(Store.Keywords(account), Keyword, call.Args("keywordIds")));
                case "addKeyword":
                    return Add(account, Keyword, call, failures);
                case "updateKeyword":
                    return Update(account, Keyword, call, failures);
                case "deleteKeyword":
                    return new object[] { new XElement("result", Delete(account, Keyword, call.Args("keywordIds"), failures)) };
                case "getCreativeByAdgroupId":
                    return Grouped(account, call.Args("adgroupIds"), Adgroup, Creative, "groupCreatives");
                case "getCreativeByCreativeId":
                    return Items(Creative, Find(Store.Creatives(account), Creative, call.Args("creativeIds")));
                case "addCreative":
                    return Add(account, Creative, call, failures);
                case "updateCreative":
                    return Update(account, Creative, call, failures);
                case "deleteCreative":
                    return new object[] { new XElement("result", Delete(account, Creative, call.Args("creativeIds"), failures)) };
                case "UpdateSublink":
                    return Update(account, Sublink, call, failures);
                case "UpdateMobileSublink":
                    return Update(account, MobileSublink, call, failures);
                case "getAllObjects":
                    return new object[] { new XElement("fileId", AccountFiles(account, call.Args("campaignIds").Select(e => e.Value).ToList())) };
                case "getFileState":
                    return new object[] { new XElement("isGenerated", FileState(call.Arg("fileId"), failures)) };
                case "getFilePath":
                    if (FileState(call.Arg("fileId"), failures) != 3) return new object[0];
                    return new object[] { new XElement("filePaths", new[] { "campaign", "adgroup", "keyword", "creative" }
                        .Select(level => new XElement(level + "FilePath", x.BaseUrl + "/files/" + call.Arg("fileId") + "/" + level + ".gz"))) };
                case "getProfessionalReportId":
                    return new object[] { new XElement("reportId", Report(account, call.Args("reportRequestType").First())) };
                case "getReportState":
                    return new object[] { new XElement("isGenerated", FileState(call.Arg("reportId"), failures)) };
                case "getReportFileUrl":
                    if (FileState(call.Arg("reportId"), failures) != 3) return new object[0];
                    return new object[] { new XElement("reportFilePath", x.BaseUrl + "/files/" + call.Arg("reportId") + "/report.csv") };
                case "getFolder":
                    return Folders(account, call).Select(f => (object)new XElement("folders", new XElement("folderId", Store.Attr(f, "folderId")), new XElement("folderName", Store.Attr(f, "folderName")))).ToArray();
                case "getMonitorWordByFolderId":
                    return Folders(account, call).Select(f => (object)new XElement("folderMonitors", new XElement("folderId", Store.Attr(f, "folderId")),
                        f.Elements("Monitor").Select(m => SoapCall.Item("monitors", m)))).ToArray();
                case "getPreview":
                    bool mobile = call.Arg("device") == "1";
                    return call.Args("keyWords").Select(k => (object)new XElement("previewInfos", new XElement("keyword", k.Value),
                        new XElement("data", Convert.ToBase64String(Gzip(Encoding.UTF8.GetBytes(SearchPages.BaiduPage(store, k.Value, mobile))))))).ToArray();
                case "getKRbySeedWord":
                    return Recommend(call.Arg("seedWord") ?? "").ToArray();
            }
            return null;
        }

        #region answers

        /// <summary>
        /// The keywords recommended for a seed word: the keyword texts of the data (accounts' and
        /// rivals') that hold the seed or that it holds, with their daily searches from the
        /// keywords' Stat (exact: that text; phrase and broad: the texts holding it) and the
        /// competition from the number of ads bidding on it.
        /// </summary>
        private IEnumerable<object> Recommend(string seed)
        {
            List<XElement> keywords = store.Root.Descendants("Keyword").ToList();
            IEnumerable<string> words = keywords.Select(k => Store.Attr(k, "keyword")).Concat(store.Root.Elements("Rival").Select(r => Store.Attr(r, "keyword")))
                .Where(w => w.Length > 0 && (w.Contains(seed) || seed.Contains(w))).Distinct();
            foreach (string word in words)
            {
                long exact = (long)keywords.Where(k => Store.Attr(k, "keyword") == word).Elements("Stat").Sum(st => Store.Num(st, "impression"));
                long phrase = (long)keywords.Where(k => Store.Attr(k, "keyword").Contains(word)).Elements("Stat").Sum(st => Store.Num(st, "impression"));
                yield return new XElement("krResult", new XElement("word", word), new XElement("exactPV", exact), new XElement("phrasePV", phrase), new XElement("broadPV", phrase),
                    new XElement("competition", Math.Min(100, store.Ads(word, 1, false).Count * 20)), new XElement("hotMonth", 0), new XElement("hotMonthPV", 0),
                    new XElement("group", seed), new XElement("flag1", 0), new XElement("flag2", 0));
            }
        }

        private static XElement AccountInfo(XElement account)
        {
            XElement shown = new XElement("Account", account.Attributes().Where(a => AccountFields.Contains(a.Name.LocalName)));
            return SoapCall.Item("accountInfoType", shown);
        }

        private static string[] Except(string[] fields, params string[] changeable)
        {
            return fields.Except(changeable).Concat(new[] { "username", "password", "token" }).ToArray();
        }

        private static XElement ResHeader(XElement account, List<XElement> failures, int sent)
        {
            int status = failures.Count == 0 ? 0 : failures.Count < sent ? 1 : 2;
            return new XElement(Common + "ResHeader",
                new XElement("desc", status == 0 ? "success" : "failure"),
                failures,
                new XElement("oprs", sent),
                new XElement("oprtime", 0),
                new XElement("quota", 1),
                new XElement("rquota", account == null ? 0 : Store.Int(account, "rquota")),
                new XElement("status", status));
        }

        private static XElement Failure(int code, string message, string position)
        {
            return new XElement("failures", new XElement("code", code), new XElement("message", message), new XElement("position", position), new XElement("content", ""));
        }

        private static object[] Items(Level level, IEnumerable<XElement> items)
        {
            return items.Select(e => (object)SoapCall.Item(level.Wire, e)).ToArray();
        }

        private static IEnumerable<XElement> Find(IEnumerable<XElement> all, Level level, IEnumerable<XElement> ids)
        {
            return ids.Select(id => Store.ById(all, level.Id, id.Value)).Where(e => e != null).ToList();
        }

        /// <summary>The children of each parent asked for, as {parent id, children} groups.</summary>
        private static object[] Grouped(XElement account, IEnumerable<XElement> parentIds, Level parent, Level child, string group)
        {
            IEnumerable<XElement> parents = parent == Campaign ? Store.Campaigns(account) : Store.Adgroups(account);
            return parentIds.Select(id => (object)new XElement(group, new XElement(parent.Id, id.Value),
                Items(child, (Store.ById(parents, parent.Id, id.Value) ?? new XElement("none")).Elements(child.Element)))).ToArray();
        }

        #endregion

        #region changes

        private static IEnumerable<XElement> All(XElement account, Level level)
        {
            return level == Campaign ? Store.Campaigns(account) : Store.Adgroups(account).SelectMany(a => level == Adgroup ? new[] { a } : a.Elements(level.Element));
        }

        /// <summary>
        /// Adds the objects sent under their parents (the account, or the plan or unit named by the
        /// parent id), each with a new id. One without its parent or name, or whose name its parent
        /// already has, fails at its position.
        /// </summary>
        private object[] Add(XElement account, Level level, SoapCall call, List<XElement> failures)
        {
            List<object> saved = new List<object>();
            int i = 0;
            foreach (XElement item in call.Args(level.Wire))
            {
                string position = level.Wire + "[" + i++ + "]";
                string parentId = level.ParentId == null ? null : SoapCall.Value(item, level.ParentId);
                XElement parent = level.ParentId == null ? account : Store.ById(All(account, level == Adgroup ? Campaign : Adgroup), level.ParentId, parentId);
                string name = SoapCall.Value(item, level.Name);
                if (parent == null)
                    failures.Add(Failure(901, "所属的推广对象不存在", position));
                else if (string.IsNullOrEmpty(name))
                    failures.Add(Failure(902, "名称不能为空", position));
                else if (level != Creative && parent.Elements(level.Element).Any(e => Store.Attr(e, level.Name) == name))
                    failures.Add(Failure(903, "名称已存在", position));
                else
                {
                    XElement e = new XElement(level.Element, new XAttribute(level.Id, store.NewId()));
                    if (level.ParentId != null) e.SetAttributeValue(level.ParentId, parentId);
                    e.SetAttributeValue("pause", "false");
                    e.SetAttributeValue("status", level.Status);
                    SoapCall.Apply(e, item, level.Id, level.ParentId ?? "", "status");
                    parent.Add(e);
                    saved.Add(SoapCall.Item(level.Wire, e));
                }
            }
            if (saved.Count > 0) store.Save();
            return saved.ToArray();
        }

        /// <summary>
        /// Changes the fields sent of the objects named by their ids. An unknown id, or a keyword
        /// price outside 0.01 to 999.99, fails at its position.
        /// </summary>
        private object[] Update(XElement account, Level level, SoapCall call, List<XElement> failures)
        {
            List<object> saved = new List<object>();
            int i = 0;
            foreach (XElement item in call.Args(level.Wire))
            {
                string position = level.Wire + "[" + i++ + "]";
                XElement e = Store.ById(All(account, level), level.Id, SoapCall.Value(item, level.Id));
                double price;
                string sentPrice = SoapCall.Value(item, "price");
                if (e == null)
                    failures.Add(Failure(904, "推广对象不存在", position));
                else if (sentPrice != null && (!double.TryParse(sentPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out price) || price < 0.01 || price > 999.99))
                    failures.Add(Failure(905, "出价超出范围", position));
                else
                {
                    SoapCall.Apply(e, item, level.Id, level.ParentId ?? "", "status");
                    saved.Add(SoapCall.Item(level.Wire, e));
                }
            }
            if (saved.Count > 0) store.Save();
            return saved.ToArray();
        }

        /// <summary>Removes the objects of the ids (with what they hold); 1 when all were found.</summary>
        private int Delete(XElement account, Level level, IEnumerable<XElement> ids, List<XElement> failures)
        {
            int i = 0;
            foreach (XElement id in ids.ToList())
            {
                XElement e = Store.ById(All(account, level), level.Id, id.Value);
                if (e == null) failures.Add(Failure(904, "推广对象不存在", level.Id + "s[" + i + "]"));
                else e.Remove();
                i++;
            }
            store.Save();
            return failures.Count == 0 ? 1 : 0;
        }

        private static IEnumerable<XElement> Folders(XElement account, SoapCall call)
        {
            List<string> ids = call.Args("folderIds").Select(e => e.Value).ToList();
            return account.Elements("Folder").Where(f => ids.Count == 0 || ids.Contains(Store.Attr(f, "folderId"))).ToList();
        }

        #endregion

        #region files

        /// <summary>3 (ready) for a file made here, else a failure.</summary>
        private int FileState(string fileId, List<XElement> failures)
        {
            if (fileId != null && store.GetFile(fileId) != null) return 3;
            failures.Add(Failure(906, "文件不存在", "fileId"));
            return 0;
        }

        private static readonly string[] CampaignColumns = { "campaignId", "campaignName", "budget", "regionTarget", "negativeWords", "exactNegativeWords", "excludeIp", "schedule(weekDay startHour endHour)", "showProb", "device", "priceRatio", "pcPriceRatio", "bidPrefer", "pause", "status" };
        private static readonly string[] AdgroupColumns = { "campaignId", "adgroupId", "adgroupName", "maxPrice", "negativeWords", "exactNegativeWords", "priceRatio", "pcPriceRatio", "accuPriceFactor", "wordPriceFactor", "widePriceFactor", "matchPriceFactorStatus", "pause", "status" };
        private static readonly string[] KeywordColumns = { "campaignId", "adgroupId", "keywordId", "keyword", "price", "pcDestinationUrl", "mobileDestinationUrl", "matchType", "phraseType", "pause", "status", "quality", "reason", "reliable", "mobileQuality", "mobileReason", "mobileReliable", "temp" };
        private static readonly string[] CreativeColumns = { "campaignId", "adgroupId", "creativeId", "title", "description1", "description2", "pcDestinationUrl", "pcDisplayUrl", "mobileDestinationUrl", "mobileDisplayUrl", "pause", "status", "temp" };

        /// <summary>
        /// Makes the account's bulk files now (of the plans given, else all): plan, unit, keyword
        /// and creative, each a gzip of GB2312 text, tab-separated under a header of the field
        /// names (a plan's or unit's id taken from the row's parents). An empty list is "-", a
        /// missing field empty; a value holding a quote or a hyphen is quoted (quotes doubled).
        /// </summary>
        private string AccountFiles(XElement account, List<string> campaignIds)
        {
            List<XElement> campaigns = Store.Campaigns(account).Where(c => campaignIds.Count == 0 || campaignIds.Contains(Store.Attr(c, "campaignId"))).ToList();
            List<XElement> adgroups = campaigns.Elements("Adgroup").ToList();
            string fileId = "bulk-" + store.NewId();
            store.PutFile(fileId + "/campaign.gz", Gzip(Table(CampaignColumns, campaigns)));
            store.PutFile(fileId + "/adgroup.gz", Gzip(Table(AdgroupColumns, adgroups)));
            store.PutFile(fileId + "/keyword.gz", Gzip(Table(KeywordColumns, adgroups.Elements("Keyword"))));
            store.PutFile(fileId + "/creative.gz", Gzip(Table(CreativeColumns, adgroups.Elements("Creative"))));
            store.PutFile(fileId, new byte[0]);
            store.Save();
            return fileId;
        }

        private static byte[] Table(string[] columns, IEnumerable<XElement> rows)
        {
            StringBuilder text = new StringBuilder(string.Join("\t", columns)).Append("\r\n");
            foreach (XElement row in rows)
            {
                text.Append(string.Join("\t", columns.Select(c =>
                {
                    XAttribute a = row.AncestorsAndSelf().SelectMany(e => e.Attributes()).FirstOrDefault(at => at.Name.LocalName.Equals(c, StringComparison.OrdinalIgnoreCase));
                    bool list = Store.ListFields.Contains(c) || c.StartsWith("schedule");
                    if (a == null || a.Value.Length == 0) return list ? "-" : c == "temp" ? "0" : "";
                    string value = list ? a.Value.Replace("|", "||") : a.Value;
                    return value.Contains("\"") || value.Contains("-") ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
                }))).Append("\r\n");
            }
            return Encoding.GetEncoding("GB2312").GetBytes(text.ToString());
        }

        public static byte[] Gzip(byte[] bytes)
        {
            using (MemoryStream zipped = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
                    zip.Write(bytes, 0, bytes.Length);
                return zipped.ToArray();
            }
        }

        /// <summary>
        /// Makes a cost report of the account now, from the keywords' (and creatives') daily Stat
        /// of the device asked (0 both): one row per object and day (unitOfTime 5) or per object
        /// for the whole range, as GB2312 tab-separated text. reportType 2 account, 10 plan,
        /// 11 unit, 14 keyword (with its rank now), 12 creative.
        /// </summary>
        private string Report(XElement account, XElement request)
        {
            DateTime start = DateTime.Parse(SoapCall.Value(request, "startDate")).Date;
            DateTime end = DateTime.Parse(SoapCall.Value(request, "endDate")).Date;
            int type = int.Parse(SoapCall.Value(request, "reportType") ?? "2");
            int device = int.Parse(SoapCall.Value(request, "device") ?? "0");
            bool daily = SoapCall.Value(request, "unitOfTime") == "5";
            string accountId = Store.Attr(account, "userid"), accountName = Store.Attr(account, "username");

            List<XElement> objects;
            Func<XElement, string[]> describe;
            string names;
            switch (type)
            {
                case 10:
                    objects = Store.Campaigns(account).ToList();
                    names = "计划ID\t计划";
                    describe = c => new[] { Store.Attr(c, "campaignId"), Store.Attr(c, "campaignName") };
                    break;
                case 11:
                    objects = Store.Adgroups(account).ToList();
                    names = "计划ID\t计划\t单元ID\t单元";
                    describe = a => new[] { Store.Attr(a.Parent, "campaignId"), Store.Attr(a.Parent, "campaignName"), Store.Attr(a, "adgroupId"), Store.Attr(a, "adgroupName") };
                    break;
                case 14:
                    objects = Store.Keywords(account).ToList();
                    names = "计划ID\t计划\t单元ID\t单元\t关键词ID\t关键词\t匹配模式";
                    describe = k => new[] { Store.Attr(k.Parent.Parent, "campaignId"), Store.Attr(k.Parent.Parent, "campaignName"), Store.Attr(k.Parent, "adgroupId"), Store.Attr(k.Parent, "adgroupName"), Store.Attr(k, "keywordId"), Store.Attr(k, "keyword"), Store.Attr(k, "matchType") };
                    break;
                case 12:
                    objects = Store.Creatives(account).ToList();
                    names = "计划ID\t计划\t单元ID\t单元\t创意ID\t标题\t描述1\t描述2\t显示URL";
                    describe = c => new[] { Store.Attr(c.Parent.Parent, "campaignId"), Store.Attr(c.Parent.Parent, "campaignName"), Store.Attr(c.Parent, "adgroupId"), Store.Attr(c.Parent, "adgroupName"), Store.Attr(c, "creativeId"), Store.Attr(c, "title"), Store.Attr(c, "description1"), Store.Attr(c, "description2"), Store.Attr(c, "pcDisplayUrl") };
                    break;
                default:
                    objects = new List<XElement> { account };
                    names = null;
                    describe = a => new string[0];
                    break;
            }
            StringBuilder text = new StringBuilder("日期\t账户ID\t账户\t" + (names == null ? "" : names + "\t") + "展现\t点击\t消费\t点击率\t平均点击价格\t千次展现消费\t转化" + (type == 14 ? "\t平均排名" : "") + "\r\n");
            int days = (end - start).Days + 1;
            for (DateTime day = start; day <= end; day = day.AddDays(daily ? 1 : days))
            {
                foreach (XElement o in objects)
                {
                    IEnumerable<XElement> stats = (type == 12 ? new[] { o } : o.DescendantsAndSelf("Keyword")).Elements("Stat")
                        .Where(s => device == 0 || Store.Int(s, "device") == device);
                    int times = daily ? 1 : days;
                    double impression = stats.Sum(s => Store.Num(s, "impression")) * times, click = stats.Sum(s => Store.Num(s, "click")) * times;
                    double cost = stats.Sum(s => Store.Num(s, "cost")) * times, conversion = stats.Sum(s => Store.Num(s, "conversion")) * times;
                    List<string> row = new List<string> { day.ToString("yyyy-MM-dd"), accountId, accountName };
                    row.AddRange(describe(o));
                    row.AddRange(new[] { impression, click, cost, Ratio(click, impression), Ratio(cost, click), Ratio(cost * 1000, impression), conversion }.Select(Number));
                    if (type == 14) row.Add(Rank(o, device == 2).ToString());
                    text.Append(string.Join("\t", row)).Append("\r\n");
                }
            }
            string reportId = "report-" + store.NewId();
            store.PutFile(reportId + "/report.csv", Encoding.GetEncoding("GB2312").GetBytes(text.ToString()));
            store.PutFile(reportId, new byte[0]);
            store.Save();
            return reportId;
        }

        private static double Ratio(double a, double b)
        {
            return b == 0 ? 0 : a / b;
        }

        private static string Number(double value)
        {
            return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The keyword's place among the ads of its text now (0 when it shows no ad).</summary>
        private int Rank(XElement keyword, bool mobile)
        {
            List<Ad> ads = store.Ads(Store.Attr(keyword, "keyword"), 1, mobile);
            string url = Store.Attr(keyword, mobile ? "mobileDestinationUrl" : "pcDestinationUrl");
            return ads.FindIndex(a => a.Url == url) + 1;
        }

        #endregion
    }
}
