// Stand-in for the remote services (see Program.cs): the 360 API as the project's client calls it
// (SEAPICommons.API.qihoo.QihooBaseService: POST /qihoo/2.0/<service>/<method>, form fields, JSON answers with failures),
// on the data's 360 accounts (se 10): sign-in for an access token (the program's developer key, then an
// account, or a service provider with his clients), account, plans, units, keywords and creatives read
// and changed, sublinks, phones and images changed under their unit, the account file (GB2312 CSV, gzip) and keyword and creative reports made from the data;
// and the open platform's sign-in by mobile number, which always refuses. Not 360's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    /// <summary>
    /// Answers the 360 API calls and the open platform's mobile sign-in from the shared store,
    /// holding the store's lock for each API call. A client or manager sign-in checks the developer
    /// key and the password against the data, then hands out a new token that is kept only in this
    /// object's memory, so tokens last only until the process ends. Every other call looks up its
    /// token and fails with code 2 when it has none or an unknown one. Reads turn data elements
    /// into client-named JSON, while add, update and delete write the XML and save it. Reports and
    /// the gzip account file are built at once from the data.
    /// </summary>
    public class QihooApi : IHandler
    {
        private const string Prefix = "/qihoo/2.0/";
        private const int PageSize = 100;

        /// <summary>Data fields named otherwise in the client's objects, per level.</summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Names = new Dictionary<string, Dictionary<string, string>>
        {
            { "Campaign", new Dictionary<string, string> { { "campaignId", "PlanId" }, { "campaignName", "PlanName" } } },
            { "Adgroup", new Dictionary<string, string> { { "adgroupId", "UnitId" }, { "campaignId", "PlanId" }, { "adgroupName", "UnitName" } } },
            { "Keyword", new Dictionary<string, string> { { "adgroupId", "UnitId" }, { "campaignId", "PlanId" } } },
            { "Creative", new Dictionary<string, string> { { "campaignId", "PlanId" } } },
            { "Sublink", new Dictionary<string, string>() },
            { "Phone", new Dictionary<string, string>() },
            { "Image", new Dictionary<string, string> { { "imageId", "id" }, { "adgroupId", "groupId" }, { "imgUrl", "imgUrl" }, { "link", "link" } } },
        };

        /// <summary>The fields a client may set, per level.</summary>
        private static readonly Dictionary<string, string[]> Writable = new Dictionary<string, string[]>
        {
            { "Campaign", new[] { "campaignName", "budget", "regionTarget", "negativeWords", "exactNegativeWords", "priceRatio", "pause" } },
            { "Adgroup", new[] { "adgroupName", "maxPrice", "negativeWords", "exactNegativeWords", "pause" } },
            { "Keyword", new[] { "keyword", "price", "matchType", "pcDestinationUrl", "mobileDestinationUrl", "pause" } },
            { "Creative", new[] { "title", "description1", "description2", "pcDestinationUrl", "pcDisplayUrl", "mobileDestinationUrl", "mobileDisplayUrl", "pause" } },
            { "Sublink", new[] { "sublinkInfos", "pause" } },
            { "Phone", new[] { "phoneNum", "pause" } },
            { "Image", new[] { "imgUrl", "link", "pause" } },
        };

        /// <summary>The client's flags telling a field was set, where not named field + Specified.</summary>
        private static readonly Dictionary<string, string> Flags = new Dictionary<string, string>
        {
            { "Keyword", "KeywordNameSpecified" }, { "Description1", "Des1Specified" }, { "Description2", "Des2Specified" }, { "DevicePreference", "IsDevicePreferenceSpecified" },
            { "imgUrl", "IsImgUrlSpecified" }, { "link", "IsLinkSpecified" },
        };

        private readonly Store store;
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        public QihooApi(Store store)
        {
            this.store = store;
        }

        public bool Handle(Exchange x)
        {
            if (x.Path.StartsWith("/open.e.360.cn/") || x.Path.StartsWith("/api.e.360.cn/")) return WebLogin(x);
            if (!x.Path.StartsWith(Prefix)) return false;
            string call = x.Path.Substring(Prefix.Length);
            Dictionary<string, string> form = x.Form();
            JObject answer = new JObject();
            JArray failures = new JArray();
            lock (store.Lock)
            {
                if (call == "account/clientLogin" || call == "account/managerLogin")
                {
                    // The program's developer key (apiKey, apiSecret), then the account or the manager (service provider) and his clients.
                    bool manager = call == "account/managerLogin";
                    XElement account = manager ? store.Root.Elements("Manager").FirstOrDefault(m => Store.Attr(m, "username") == Field(form, "username")) : store.Account(10, Field(form, "username"));
                    if (account == null || Field(form, "passwd") != Store.Attr(account, "password")
                        || !store.Root.Elements("Developer").Any(d => Store.Attr(d, "apiKey") == x.Header("apiKey") && Store.Attr(d, "apiSecret") == Field(form, "apiSecret")))
                    {
                        failures.Add(Failure(1, "用户名、密码或密钥错误", null));
                    }
                    else
                    {
                        string token = Guid.NewGuid().ToString("N");
                        tokens[token] = Store.Attr(account, "username");
                        answer["accessToken"] = token;
                        if (manager) answer["clientList"] = new JArray(Store.Attr(account, "clients").Split('|').Select(c => new JObject { ["Username"] = c }));
                    }
                }
                else
                {
                    string user;
                    XElement account = tokens.TryGetValue(x.Header("accessToken") ?? "", out user) ? store.Account(10, user) : null;
                    if (account == null) failures.Add(Failure(2, "accessToken无效，请重新登录", null));
                    else if (!Run(x, call, form, account, answer, failures)) return false;
                    if (account != null) answer["rquota"] = Store.Int(account, "rquota");
                }
            }
            if (failures.Count > 0) answer["failures"] = failures;
            x.Text(answer.ToString(), "application/json; charset=utf-8");
            return true;
        }

        /// <summary>
        /// The 360 open platform's sign-in by mobile number (API360MobileToken.FrmWebbrowser): the page (error
        /// paragraph, send-code link, number, code, submit) and the session API. A sign-in
        /// service: no code is sent and every sign-in is refused.
        /// </summary>
        private static bool WebLogin(Exchange x)
        {
            if (x.Path == "/api.e.360.cn/account/sessionLogin")
            {
                x.Text("{\"failures\":[{\"code\":\"1\",\"message\":\"未登录\"}]}", "application/json; charset=utf-8");
                return true;
            }
            if (x.Path != "/open.e.360.cn/auth/login.html") return false;
            string error = x.Method == "POST" ? "本机的服务替身不提供手机登录。" : "";
            x.Text("<html><head><meta charset=\"utf-8\"><title>360点睛登录</title></head><body><form method=\"post\" action=\"/open.e.360.cn/auth/login.html?type=1\">"
                + "<p>" + error + "</p><a href=\"/open.e.360.cn/auth/login.html?type=1\">获取验证码</a><input type=\"text\" name=\"mobile\"/><input type=\"text\" name=\"code\"/>"
                + "<input type=\"hidden\" name=\"type\" value=\"1\"/><input type=\"submit\" value=\"登录\"/></form></body></html>");
            return true;
        }

        private bool Run(Exchange x, string call, Dictionary<string, string> form, XElement account, JObject answer, JArray failures)
        {
            switch (call)
            {
                case "account/getInfo":
                    answer["account"] = new JObject { ["Username"] = Store.Attr(account, "username"), ["Userid"] = Store.Attr(account, "userid"), ["Balance"] = Store.Attr(account, "balance"),
                        ["Budget"] = Store.Attr(account, "budget"), ["OpenDomains"] = new JArray(Store.Attr(account, "openDomains").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)) };
                    return true;
                case "account/update":
                    JObject info = JObject.Parse(Field(form, "account"));
                    if ((int?)info["BudgetTypeStatus"] == 1) account.SetAttributeValue("budget", (string)info["Budget"]);
                    store.Save();
                    return true;
                case "account/getAllObjects":
                    answer["fileId"] = AccountFile(account, Ids(form, "campaignIds"));
                    return true;
                case "account/getFileState":
                    answer["isGenerated"] = store.GetFile(Field(form, "fileId")) != null ? 3 : 4;
                    return true;
                case "account/getFilePath":
                    answer["filePath"] = x.BaseUrl + "/files/" + Field(form, "fileId") + "/account.csv.gz";
                    return true;
                case "campaign/getAll":
                    answer["list"] = List(Store.Campaigns(account));
                    return true;
                case "group/getByCampaignId":
                    answer["list"] = List(Store.Adgroups(account).Where(a => Store.Attr(a.Parent, "campaignId") == Field(form, "campaignId")));
                    return true;
                case "keyword/getByGroupId":
                    answer["list"] = List(Store.Keywords(account).Where(k => Store.Attr(k.Parent, "adgroupId") == Field(form, "groupId")));
                    return true;
                case "keyword/getByIdList":
                    answer["list"] = List(Store.Keywords(account).Where(k => Ids(form, "idList").Contains(Store.Attr(k, "keywordId"))));
                    return true;
                case "creative/getByGroupId":
                    answer["list"] = List(Store.Creatives(account).Where(c => Store.Attr(c.Parent, "adgroupId") == Field(form, "groupId")));
                    return true;
                case "creative/getByIdList":
                    answer["list"] = List(Store.Creatives(account).Where(c => Ids(form, "idList").Contains(Store.Attr(c, "creativeId"))));
                    return true;
            }
            if (call.StartsWith("report/"))
            {
                string type = call.Substring("report/".Length);
                bool counting = type.EndsWith("Count");
                if (counting) type = type.Substring(0, type.Length - "Count".Length);
                List<JObject> rows = ReportRows(account, type, form);
                if (counting)
                {
                    answer["totalNumber"] = rows.Count;
                    answer["totalPage"] = (rows.Count + PageSize - 1) / PageSize;
                }
                else
                {
                    answer["list"] = new JArray(rows.Skip((int.Parse(Field(form, "page") ?? "1") - 1) * PageSize).Take(PageSize));
                }
                return true;
            }
            string[] parts = call.Split('/');
            string level = parts[0] == "group" ? "Adgroup" : Writable.ContainsKey(char.ToUpper(parts[0][0]) + parts[0].Substring(1)) ? char.ToUpper(parts[0][0]) + parts[0].Substring(1) : null;
            if (level == null || parts.Length != 2 || !new[] { "add", "update", "delete" }.Contains(parts[1])) return false;
            answer["list"] = Change(account, level, parts[1], JArray.Parse(Field(form, "list") ?? "[]"), failures);
            return true;
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : null;
        }

        private static List<string> Ids(Dictionary<string, string> form, string name)
        {
            string json = Field(form, name);
            return string.IsNullOrEmpty(json) || json == "null" ? new List<string>() : JArray.Parse(json).Select(t => (string)t).ToList();
        }

        private static JObject Failure(int code, string message, string position)
        {
            return new JObject { ["code"] = code, ["message"] = message, ["position"] = position };
        }

        #region objects

        private static string IdField(string level)
        {
            return level == "Adgroup" ? "adgroupId" : char.ToLower(level[0]) + level.Substring(1) + "Id";
        }

        /// <summary>An object of the data as the client's object: its fields that have a value, named as the client names them.</summary>
        private static JObject ToJson(XElement e)
        {
            Dictionary<string, string> names = Names[e.Name.LocalName];
            JObject o = new JObject();
            if (e.Parent != null && e.Parent.Name.LocalName == "Adgroup") o["PlanId"] = Store.Attr(e.Parent.Parent, "campaignId");
            foreach (XAttribute a in e.Attributes().Where(a => a.Value.Length > 0))
            {
                string field = a.Name.LocalName;
                string name = names.ContainsKey(field) ? names[field] : char.ToUpper(field[0]) + field.Substring(1);
                o[name] = a.Value.StartsWith("[{") ? JArray.Parse(a.Value) : Store.ListFields.Contains(field) ? (JToken)new JArray(a.Value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)) : a.Value;
            }
            return o;
        }

        private static JArray List(IEnumerable<XElement> items)
        {
            return new JArray(items.Select(ToJson));
        }

        /// <summary>
        /// Adds, changes or deletes the objects sent. A new object goes under the parent its id names,
        /// with a new id and the fields it carries; a change writes the fields whose flag is set; an
        /// unknown id or parent fails at its position list[i].
        /// </summary>
        private JArray Change(XElement account, string level, string action, JArray items, JArray failures)
        {
            string idField = IdField(level);
            string idName = JsonName(level, idField);
            IEnumerable<XElement> all = level == "Campaign" ? Store.Campaigns(account) : level == "Adgroup" ? Store.Adgroups(account) : Store.Adgroups(account).Elements(level);
            JArray saved = new JArray();
            for (int i = 0; i < items.Count; i++)
            {
                JObject item = (JObject)items[i];
                string position = "list[" + i + "]";
                if (action == "add")
                {
                    string parentField = level == "Adgroup" ? "campaignId" : "adgroupId";
                    XElement parent = level == "Campaign" ? account
                        : Store.ById(level == "Adgroup" ? Store.Campaigns(account) : Store.Adgroups(account), parentField, (string)item[level == "Adgroup" ? "PlanId" : JsonName(level, "adgroupId")]);
                    if (parent == null)
                    {
                        failures.Add(Failure(901, "所属的推广对象不存在", position));
                        continue;
                    }
                    XElement e = new XElement(level, new XAttribute(idField, store.NewId()), new XAttribute("pause", "false"), new XAttribute("systemStatus", "有效"));
                    if (level != "Campaign") e.SetAttributeValue(parentField, Store.Attr(parent, parentField));
                    Apply(e, item, level, true);
                    parent.Add(e);
                    saved.Add(ToJson(e));
                    continue;
                }
                XElement existing = Store.ById(all.ToList(), idField, (string)item[idName]);
                if (existing == null)
                {
                    failures.Add(Failure(904, "推广对象不存在", position));
                }
                else if (action == "delete")
                {
                    existing.Remove();
                }
                else
                {
                    Apply(existing, item, level, false);
                    saved.Add(ToJson(existing));
                }
            }
            store.Save();
            return saved;
        }

        /// <summary>
        /// Writes the client's fields into the data's object: for a new object every field it
        /// carries, for a change those whose flag is set (Pause also when PauseStatus is 1); a list
        /// of objects (a sublink's links, each with its own flags) is kept whole, as JSON.
        /// </summary>
        private static void Apply(XElement e, JObject item, string level, bool isNew)
        {
            foreach (string field in Writable[level])
            {
                string name = JsonName(level, field);
                JToken value = item[name];
                if (value == null || value.Type == JTokenType.Null) continue;
                string flag = Flags.ContainsKey(name) ? Flags[name] : name + "Specified";
                bool objects = value.Type == JTokenType.Array && value.Any(v => v.Type == JTokenType.Object);
                bool set = isNew || objects || item.Properties().Any(f => f.Name.Equals(flag, StringComparison.OrdinalIgnoreCase) && f.Value.Type == JTokenType.Boolean && (bool)f.Value)
                    || (name == "Pause" && (int?)item["PauseStatus"] == 1);
                if (!set) continue;
                e.SetAttributeValue(field, objects ? value.ToString(Newtonsoft.Json.Formatting.None) : value.Type == JTokenType.Array ? string.Join("|", value.Select(v => (string)v))
                    : value.Type == JTokenType.Boolean ? ((bool)value ? "true" : "false") : (string)value);
            }
        }

        private static string JsonName(string level, string field)
        {
            return Names[level].ContainsKey(field) ? Names[level][field] : char.ToUpper(field[0]) + field.Substring(1);
        }

        #endregion

        #region files and reports

        private static readonly string[] Columns =
        {
            "ID", "推广计划名称", "推广计划每日预算", "推广计划状态", "推广计划系统状态", "推广计划推广地域", "推广计划推广时段", "推广计划开始时间", "推广计划结束时间", "移动搜索出价比例",
            "计划否定关键词", "计划精确否定关键词", "推广组名称", "推广组出价", "推广组状态", "推广组系统状态", "组否定关键词", "组精确否定关键词",
            "关键词", "关键词出价", "关键词匹配模式", "关键词状态", "关键词系统状态", "链接网址", "关键词移动链接网址", "关键词质量度", "移动质量度",
            "创意标题", "创意描述1", "创意描述2", "显示网址", "创意移动链接网址", "创意移动显示网址", "创意状态", "创意系统状态",
        };

        /// <summary>
        /// Makes the account file now (of the plans given, else all): one CSV (GB2312, gzip) with a
        /// row per plan, unit, keyword and creative under their names, ending in EOF.
        /// </summary>
        private string AccountFile(XElement account, List<string> campaignIds)
        {
            StringBuilder csv = new StringBuilder(string.Join(",", Columns)).Append("\r\n");
            foreach (XElement c in Store.Campaigns(account).Where(c => campaignIds.Count == 0 || campaignIds.Contains(Store.Attr(c, "campaignId"))))
            {
                Row(csv, Store.Attr(c, "campaignId"), c, null, new Dictionary<string, string>
                {
                    { "推广计划每日预算", Store.Attr(c, "budget") }, { "推广计划状态", State(c) }, { "推广计划系统状态", Store.Attr(c, "systemStatus") },
                    { "推广计划推广地域", Store.Attr(c, "regionTarget", "全国") }, { "推广计划推广时段", Store.Attr(c, "schedule") },
                    { "推广计划开始时间", Store.Attr(c, "startDate") }, { "推广计划结束时间", Store.Attr(c, "endDate") },
                    { "移动搜索出价比例", (Store.Num(c, "priceRatio") * 100).ToString() },
                });
                foreach (XElement a in c.Elements("Adgroup"))
                {
                    Row(csv, Store.Attr(a, "adgroupId"), c, a, new Dictionary<string, string>
                        { { "推广组出价", Store.Attr(a, "maxPrice") }, { "推广组状态", State(a) }, { "推广组系统状态", Store.Attr(a, "systemStatus") } });
                    foreach (XElement k in a.Elements("Keyword"))
                        Row(csv, Store.Attr(k, "keywordId"), c, a, new Dictionary<string, string>
                        {
                            { "关键词", Store.Attr(k, "keyword") }, { "关键词出价", Store.Attr(k, "price") }, { "关键词匹配模式", Store.Attr(k, "matchType") },
                            { "关键词状态", State(k) }, { "关键词系统状态", Store.Attr(k, "systemStatus") }, { "链接网址", Store.Attr(k, "pcDestinationUrl") },
                            { "关键词移动链接网址", Store.Attr(k, "mobileDestinationUrl") }, { "关键词质量度", Store.Attr(k, "quality", "0") }, { "移动质量度", Store.Attr(k, "mobileQuality", "0") },
                        });
                    foreach (XElement r in a.Elements("Creative"))
                        Row(csv, Store.Attr(r, "creativeId"), c, a, new Dictionary<string, string>
                        {
                            { "创意标题", Store.Attr(r, "title") }, { "创意描述1", Store.Attr(r, "description1") }, { "创意描述2", Store.Attr(r, "description2") },
                            { "显示网址", Store.Attr(r, "pcDisplayUrl") }, { "链接网址", Store.Attr(r, "pcDestinationUrl") }, { "创意移动链接网址", Store.Attr(r, "mobileDestinationUrl") },
                            { "创意移动显示网址", Store.Attr(r, "mobileDisplayUrl") }, { "创意状态", State(r) }, { "创意系统状态", Store.Attr(r, "systemStatus") },
                        });
                }
            }
            csv.Append("EOF\r\n");
            string fileId = "qihoo-" + store.NewId();
            store.PutFile(fileId + "/account.csv.gz", BaiduApi.Gzip(Encoding.GetEncoding("GB2312").GetBytes(csv.ToString())));
            store.PutFile(fileId, new byte[0]);
            store.Save();
            return fileId;
        }

        private static string State(XElement e)
        {
            return Store.Paused(e) ? "暂停" : "启用";
        }

        private static void Row(StringBuilder csv, string id, XElement campaign, XElement adgroup, Dictionary<string, string> values)
        {
            values["ID"] = id;
            values["推广计划名称"] = Store.Attr(campaign, "campaignName");
            if (adgroup != null) values["推广组名称"] = Store.Attr(adgroup, "adgroupName");
            csv.Append(string.Join(",", Columns.Select(c => values.ContainsKey(c) ? "\"" + values[c].Replace("\"", "\"\"") + "\"" : ""))).Append("\r\n");
        }

        /// <summary>
        /// One row per keyword (keyword, queryword: the keyword searched for) or creative and day of the
        /// range, from its daily Stat (both devices); the data holds no sublink or region figures.
        /// </summary>
        private static List<JObject> ReportRows(XElement account, string type, Dictionary<string, string> form)
        {
            bool keywords = type == "keyword" || type == "queryword";
            if (!keywords && type != "creative") return new List<JObject>();
            DateTime start = DateTime.Parse(Field(form, "startDate")), end = DateTime.Parse(Field(form, "endDate"));
            List<JObject> rows = new List<JObject>();
            for (DateTime day = start; day <= end; day = day.AddDays(1))
            {
                foreach (XElement e in keywords ? Store.Keywords(account) : Store.Creatives(account))
                {
                    XElement adgroup = e.Parent, campaign = adgroup.Parent;
                    JObject row = new JObject
                    {
                        ["Date"] = day.ToString("yyyy-MM-dd"), ["CampaignId"] = Store.Attr(campaign, "campaignId"), ["CampaignName"] = Store.Attr(campaign, "campaignName"),
                        ["GroupId"] = Store.Attr(adgroup, "adgroupId"), ["GroupName"] = Store.Attr(adgroup, "adgroupName"),
                        ["Id"] = Store.Attr(e, keywords ? "keywordId" : "creativeId"),
                        ["Views"] = (long)e.Elements("Stat").Sum(s => Store.Num(s, "impression")), ["Clicks"] = (long)e.Elements("Stat").Sum(s => Store.Num(s, "click")),
                        ["TotalCost"] = Math.Round(e.Elements("Stat").Sum(s => Store.Num(s, "cost")), 2),
                    };
                    if (keywords) row[type == "queryword" ? "Queryword" : "Keyword"] = Store.Attr(e, "keyword");
                    else { row["CreativeId"] = Store.Attr(e, "creativeId"); row["CreativeName"] = Store.Attr(e, "title"); }
                    rows.Add(row);
                }
            }
            return rows;
        }

        #endregion
    }
}
