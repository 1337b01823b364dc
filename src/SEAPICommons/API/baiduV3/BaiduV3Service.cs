/*
 * Exposes the Baidu v3 SOAP services (account, bulk job, campaign, adgroup, keyword, creative,
 * sublink, report, folder) through the SE* entity methods of the base class. Most public methods
 * follow one path: convert the SE entities to the proxy's types, get a proxy with the account's
 * AuthHeader from Proxy<T>, run the call through Run, then convert what the server wrote back with
 * ToArray. Run turns the ResHeader into an OperResult and points each failure at the SE entity it
 * names. Proxy, Run and GetField reach AuthHeaderValue and ResHeaderValue by name through
 * reflection, so the same code serves every generated proxy type. Each call builds a fresh proxy;
 * nothing is kept between calls but the header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Services.Protocols;
using BaiduAPIV3.AccountServiceV3;
using BaiduAPIV3.AdgroupServiceV3;
using BaiduAPIV3.BulkJobServiceV3;
using BaiduAPIV3.CampaignServiceV3;
using BaiduAPIV3.CreativeServiceV3;
using BaiduAPIV3.FolderServiceV3;
using BaiduAPIV3.KeywordServiceV3;
using BaiduAPIV3.NewCreativeServiceV3;
using BaiduAPIV3.ReportServiceV3;
using SEAPICommons.API.baiduV2;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;

namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// The calls of a Baidu account, made through the v3 SOAP proxies of BaiduAPIV3. Every call
    /// sends the account's AuthHeader and reads the ResHeader back: status 0 is SUCCESS, 1
    /// FAILURE_PART, 2 ERROR; each failure is tied to the object it names by its position
    /// ("keywordTypes[2]" is the third object sent). A call that throws (no answer, a SOAP fault)
    /// is an ERROR carrying the exception's message.
    /// </summary>
    public class BaiduV3Service : BaiduV3APIInfoService
    {
        public BaiduV3Service(SEAuthHeader header)
            : base(header)
        {
        }

        #region 调用

        /// <summary>A proxy of the service with the account's AuthHeader.</summary>
        private T Proxy<T>() where T : SoapHttpClientProtocol, new()
        {
            T proxy = new T();
            // The property and its type are found by name at run time, so T must be a proxy that
            // declares AuthHeaderValue; otherwise authProperty is null and the next line throws.
            PropertyInfo authProperty = typeof(T).GetProperty("AuthHeaderValue");
            object auth = Activator.CreateInstance(authProperty.PropertyType);
            // The AuthHeader type must declare all five fields, because SetField does not check
            // for a missing field and would throw on it.
            SetField(auth, "username", header.User);
            SetField(auth, "password", header.Password);
            SetField(auth, "token", header.Token);
            SetField(auth, "target", header.Target);
            // A null ClientID is sent as an empty string rather than as null.
            SetField(auth, "clientId", header.ClientID ?? string.Empty);
            authProperty.SetValue(proxy, auth, null);
            return proxy;
        }

        private static void SetField(object target, string name, object value)
        {
            // Looks up only public instance fields by exact name; a missing name gives a null
            // FieldInfo and a NullReferenceException.
            target.GetType().GetField(name).SetValue(target, value);
        }

        private static object GetField(object target, string name)
        {
            // Unlike SetField, a missing field yields null here instead of throwing, which lets
            // Run read failures even when the header type has none.
            FieldInfo field = target.GetType().GetField(name);
            return field != null ? field.GetValue(target) : null;
        }

        /// <summary>
        /// Runs one call and turns the ResHeader into the result. sent is the array of objects the
        /// call sent, the ones failure positions point into.
        /// </summary>
        private OperResult Run(string operation, SoapHttpClientProtocol proxy, Action call, IList sent)
        {
            OperResult result = new OperResult();
            // The call is passed as a lambda so each caller can capture the proxy's return value
            // in its own local; any exception (no answer, SOAP fault) ends the call here and the
            // ResHeader is not read.
            try
            {
                call();
            }
            catch (Exception ex)
            {
                log.Error("[Baidu." + operation + "] - " + ex.Message);
                return Failed(ex.Message);
            }
            // The ResHeader is read only after the call returned, from the proxy's ResHeaderValue
            // property.
            object res = proxy.GetType().GetProperty("ResHeaderValue").GetValue(proxy, null);
            if (res == null)
            {
                return Failed("服务器没有返回结果");
            }
            // The status number is cast straight onto AGSTATUS, so the enum's values carry the
            // meaning of each status.
            int status = (int)GetField(res, "status");
            result.Code = (AGSTATUS)status;
            result.Rquota = (int)GetField(res, "rquota");
            string desc = (string)GetField(res, "desc");
            string failureDesc = string.Empty;
            // Read as IList, so the failure array of any proxy's ResHeader type can be walked; a
            // header without failures leaves the collection empty.
            IList failures = GetField(res, "failures") as IList;
            if (failures != null)
            {
                foreach (object f in failures)
                {
                    OperFailure failure = new OperFailure();
                    failure.FailureCode = (int)GetField(f, "code");
                    failure.FailureMessage = (string)GetField(f, "message");
                    // The failure's position is resolved against sent; for reads, where sent is
                    // null, FailureObj stays null.
                    failure.FailureObj = FindSent(sent, (string)GetField(f, "position"));
                    result.FailureCollection.Add(failure);
                    // Failure messages are joined with "|": two failures "A" and "B" give "A|B".
                    if (failureDesc.Length > 0) failureDesc += "|";
                    failureDesc += failure.FailureMessage;
                }
            }
            // The joined failure messages take precedence over desc; desc is the message only when
            // no failure came back.
            result.Message = failureDesc.Length > 0 ? failureDesc : desc;
            string operDesc = "[Baidu." + operation + "] - status=" + status + ", desc=" + desc + ", rquota=" + result.Rquota + ", failures=" + failureDesc;
            // Only status 0 is logged at debug level; partial failures and errors are logged as
            // errors.
            if (status == 0) log.Debug(operDesc); else log.Error(operDesc);
            return result;
        }

        /// <summary>The object a failure position such as "keywordTypes[2]" points at, or null.</summary>
        private static object FindSent(IList sent, string position)
        {
            // A null sent list or an empty position gives null.
            if (sent == null || string.IsNullOrEmpty(position)) return null;
            // Only the first bracketed number counts: "keywordTypes[2]" yields 2 and so sent[2],
            // the third object; an index at or past sent.Count gives null.
            Match m = Regex.Match(position, @"\[(\d+)\]");
            if (!m.Success) return null;
            int index = int.Parse(m.Groups[1].Value);
            return index < sent.Count ? sent[index] : null;
        }

        #endregion

        #region 账户

        public override SEAccountInfo GetAccountInfo()
        {
            // The result is never null: on failure only Username, Rquota and Error are filled.
            AccountService proxy = Proxy<AccountService>();
            AccountInfoType info = null;
            // Asks for the fields named by the single entry account_all, and sends no objects, so
            // failures carry no object.
            OperResult result = Run("GetAccountInfo", proxy, () => info = proxy.getAccountInfo(new string[] { "account_all" }), null);
            SEAccountInfoBaiduV2 account = new SEAccountInfoBaiduV2();
            account.Username = header.User;
            account.Rquota = result.Rquota;
            if (result.Code != AGSTATUS.SUCCESS || info == null)
            {
                // A generic message is used when Run left Message empty.
                account.Error = string.IsNullOrEmpty(result.Message) ? "获取账户信息失败" : result.Message;
                return account;
            }
            account.Userid = info.userid;
            account.Balance = info.balance;
            account.PcBalance = info.pcBalance;
            account.MobileBalance = info.mobileBalance;
            account.Budget = info.budget;
            account.BudgetType = info.budgetType;
            account.RegionTarget = info.regionTarget;
            account.ExcludeIp = info.excludeIp;
            account.OpenDomains = info.openDomains;
            account.UserStat = info.userStat;
            account.IsDynamicCreative = info.isDynamicCreative;
            account.IsDynamicTagSublink = info.isDynamicTagSublink;
            // The Specified flags are copied with the values so a caller can tell a field the
            // server left unset from a false one.
            account.IsDynamicTagSublinkSpecified = info.isDynamicTagSublinkSpecified;
            account.IsDynamicTitle = info.isDynamicTitle;
            account.IsDynamicTitleSpecified = info.isDynamicTitleSpecified;
            account.IsDynamicHotRedirect = info.isDynamicHotRedirect;
            account.IsDynamicHotRedirectSpecified = info.isDynamicHotRedirectSpecified;
            // A null budgetOfflineTime leaves BudgetOfflineTime unset; otherwise each entry is
            // copied in the same order.
            if (info.budgetOfflineTime != null)
            {
                account.BudgetOfflineTime = new SEOfflineTime[info.budgetOfflineTime.Length];
                for (int i = 0; i < info.budgetOfflineTime.Length; i++)
                {
                    account.BudgetOfflineTime[i] = new SEOfflineTime();
                    account.BudgetOfflineTime[i].Flag = info.budgetOfflineTime[i].flag;
                    account.BudgetOfflineTime[i].Time = info.budgetOfflineTime[i].time;
                }
            }
            return account;
        }

        public override OperResult UpdateAccountInfo(SEAccountInfo info)
        {
            AccountInfoType type = new AccountInfoType();
            // Budget and budget type are sent together only when BudgetTypeStatus is 1; otherwise
            // their Specified flags stay false and the serializer leaves both out.
            if (info.BudgetTypeStatus == 1)
            {
                type.budgetType = info.BudgetType;
                type.budgetTypeSpecified = true;
                type.budget = info.Budget;
                type.budgetSpecified = true;
            }
            // Region target and excluded IPs are always copied from info, whatever was changed.
            type.regionTarget = info.RegionTarget;
            type.excludeIp = info.ExcludeIp;
            AccountService proxy = Proxy<AccountService>();
            return Run("UpdateAccountInfo", proxy, () => proxy.updateAccountInfo(type), null);
        }

        #endregion

        #region 账户下载

        /// <summary>
        /// Asks for the whole account (or the plans given) as bulk files and waits until they are
        /// ready; urls are then the addresses of the plan, unit, keyword and creative files (gzip
        /// text).
        /// </summary>
        public override OperResult GetAllStatusReportFile(ref string[] urls, DateTime startDate, DateTime endDate, long[] planIds)
        {
            // The steps must run in order: getAllObjects gives a file id, getFileState is polled
            // until it reports the files ready, then getFilePath gives their addresses.
            BulkJobService proxy = Proxy<BulkJobService>();
            // Initialised because the compiler cannot see that the lambda runs before the value is
            // read.
            string fileId = null;
            // The plan ids and the fixed flags and numbers are passed as they stand.
            OperResult result = Run("GetAllObjects", proxy, () => fileId = proxy.getAllObjects(planIds, true, true, true, true, 0, false, null, 0, false, 0, false, false, false, 1, true, 0, false), null);
            if (result.Code != AGSTATUS.SUCCESS) return result;
            if (string.IsNullOrEmpty(fileId)) return Failed("服务器没有返回文件编号");
            // The loop makes at most FileStatePollCount state calls: state 3 is ready, anything
            // above 3 is a failure, anything below waits FileStatePollInterval and asks again.
            // With a count of 10, the tenth answer below 3 (i = 9) ends with the timeout message,
            // without sleeping after it.
            for (int i = 0; ; i++)
            {
                // Set before each call for the same definite-assignment reason as fileId;
                // specified is never read, so it needs no value.
                int isGenerated = 0;
                bool specified;
                result = Run("GetFileState", proxy, () => proxy.getFileState(fileId, out isGenerated, out specified), null);
                if (result.Code != AGSTATUS.SUCCESS) return result;
                if (isGenerated == 3) break;
                if (isGenerated > 3) return Failed("账户文件生成失败");
                if (i + 1 >= FileStatePollCount) return Failed("账户文件生成超时");
                Thread.Sleep(FileStatePollInterval);
            }
            FilePathType path = null;
            result = Run("GetFilePath", proxy, () => path = proxy.getFilePath(fileId), null);
            if (result.Code != AGSTATUS.SUCCESS) return result;
            if (path == null) return Failed("服务器没有返回文件地址");
            // urls is assigned only on success, so on any failure the caller's array is left as it
            // was; the order is plan, unit, keyword, creative.
            urls = new string[] { path.campaignFilePath, path.adgroupFilePath, path.keywordFilePath, path.creativeFilePath };
            return result;
        }

        #endregion

        #region 计划

        public override SEPlan[] GetPlanByName(string[] planNames)
        {
            CampaignService proxy = Proxy<CampaignService>();
            CampaignType[] campaigns = null;
            // Every campaign is fetched and filtered here; null planNames returns all of them, and
            // names match only by exact equality.
            OperResult result = Run("GetAllCampaign", proxy, () => campaigns = proxy.getAllCampaign(), null);
            // A failed call gives null rather than an empty array, so a caller can tell it apart
            // from no match.
            if (result.Code != AGSTATUS.SUCCESS || campaigns == null) return null;
            List<SEPlan> plans = new List<SEPlan>();
            foreach (CampaignType campaign in campaigns)
            {
                if (campaign != null && (planNames == null || Array.IndexOf(planNames, campaign.campaignName) >= 0))
                    plans.Add(ToPlan(campaign));
            }
            return plans.ToArray();
        }

        public override OperResult AddPlan(SEPlan[] plans)
        {
            // The converted array keeps the order of plans, so failure positions index straight
            // into plans, the list passed to Run.
            CampaignType[] campaigns = Array.ConvertAll(plans, ToCampaign);
            CampaignService proxy = Proxy<CampaignService>();
            // campaigns goes by ref and the lambda captures the local itself, so the array the
            // proxy writes back is the one ToArray converts.
            OperResult result = Run("AddCampaign", proxy, () => proxy.addCampaign(ref campaigns), plans);
            // ToArray drops null entries, so Obj can be shorter than plans and its indexes need
            // not line up with them.
            result.Obj = ToArray<CampaignType, SEPlan>(campaigns, ToPlan);
            return result;
        }

        public override OperResult UpdatePlan(SEPlan[] plans)
        {
            CampaignType[] campaigns = Array.ConvertAll(plans, ToCampaign);
            CampaignService proxy = Proxy<CampaignService>();
            OperResult result = Run("UpdateCampaign", proxy, () => proxy.updateCampaign(ref campaigns), plans);
            result.Obj = ToArray<CampaignType, SEPlan>(campaigns, ToPlan);
            return result;
        }

        public override OperResult DeletePlan(SEPlan[] plans)
        {
            // Only the ids are sent, but plans is passed to Run so each failure still points at
            // the plan it names.
            long[] ids = Array.ConvertAll(plans, p => p.PlanId);
            CampaignService proxy = Proxy<CampaignService>();
            return Run("DeleteCampaign", proxy, () => proxy.deleteCampaign(ids), plans);
        }

        private static SEPlan ToPlan(CampaignType c)
        {
            // c is not checked for null; ToArray filters null campaigns out before calling this.
            SEPlanBaiduV2 plan = new SEPlanBaiduV2();
            plan.PlanId = c.campaignId;
            plan.PlanName = c.campaignName;
            plan.Budget = c.budget;
            // Region codes come back as ints and are stored as strings; ToCampaign parses them
            // back.
            plan.RegionTarget = c.regionTarget == null ? null : Array.ConvertAll(c.regionTarget, r => r.ToString());
            plan.NegativeWords = c.negativeWords;
            plan.ExactNegativeWords = c.exactNegativeWords;
            plan.ExcludeIp = c.excludeIp;
            plan.ShowProb = c.showProb;
            plan.Device = c.device;
            plan.BidPrefer = c.bidPrefer;
            plan.PriceRatio = c.priceRatio;
            plan.PcPriceRatio = c.pcPriceRatio;
            plan.StartDate = c.startDate;
            plan.EndDate = c.endDate;
            plan.Pause = c.pause;
            plan.Status = c.status;
            if (c.schedule != null)
            {
                plan.Schedule = Array.ConvertAll(c.schedule, s => new Schedule { WeekDay = s.weekDay, StartHour = s.startHour, EndHour = s.endHour });
            }
            return plan;
        }

        /// <summary>The campaign to send: the id, and each field whose Specified flag is set.</summary>
        private static CampaignType ToCampaign(SEPlan p)
        {
            CampaignType c = new CampaignType();
            c.campaignId = p.PlanId;
            // An id of 0 or less marks a new plan: the id is then left out, and the name is always
            // sent.
            c.campaignIdSpecified = p.PlanId > 0;
            if (p.PlanNameSpecified || p.PlanId <= 0) c.campaignName = p.PlanName;
            c.budget = p.Budget;
            c.budgetSpecified = p.BudgetSpecified;
            // Each region string goes through int.Parse, so a non-numeric entry throws
            // FormatException during conversion, before Run is reached.
            if (p.RegionTargetSpecified) c.regionTarget = p.RegionTarget == null ? null : Array.ConvertAll(p.RegionTarget, int.Parse);
            if (p.NegativeWordsSpecified) c.negativeWords = p.NegativeWords;
            if (p.ExactNegativeWordsSpecified) c.exactNegativeWords = p.ExactNegativeWords;
            if (p.ExcludeIpSpecified) c.excludeIp = p.ExcludeIp;
            if (p.ScheduleSpecified && p.Schedule != null)
            {
                // Every schedule field is marked specified, so each entry is sent in full.
                c.schedule = Array.ConvertAll(p.Schedule, s => new BaiduAPIV3.CampaignServiceV3.ScheduleType { weekDay = s.WeekDay, weekDaySpecified = true, startHour = s.StartHour, startHourSpecified = true, endHour = s.EndHour, endHourSpecified = true });
            }
            c.showProb = p.ShowProb;
            c.showProbSpecified = p.ShowProbSpecified;
            c.device = p.Device;
            c.deviceSpecified = p.DeviceSpecified;
            c.bidPrefer = p.BidPrefer;
            c.bidPreferSpecified = p.BidPreferSpecified;
            c.priceRatio = p.PriceRatio;
            c.priceRatioSpecified = p.PriceRatioSpecified;
            c.pcPriceRatio = p.PcPriceRatio;
            c.pcPriceRatioSpecified = p.PcPriceRatioSpecified;
            c.startDate = p.StartDate;
            c.startDateSpecified = p.StartDateSpecified;
            c.endDate = p.EndDate;
            c.endDateSpecified = p.EndDateSpecified;
            c.pause = p.Pause;
            // Pause is also sent when PauseStatus is Update, even if PauseSpecified is false.
            c.pauseSpecified = p.PauseSpecified || p.PauseStatus == (int)ObjectUpdateStatus.Update;
            return c;
        }

        #endregion

        #region 单元

        public override SEUnit[] GetUnitByPlanId(long planId)
        {
            AdgroupService proxy = Proxy<AdgroupService>();
            CampaignAdgroup[] groups = null;
            // Adgroups come back grouped by campaign; the groups are flattened into one array.
            OperResult result = Run("GetAdgroupByCampaignId", proxy, () => groups = proxy.getAdgroupByCampaignId(new long[] { planId }), null);
            if (result.Code != AGSTATUS.SUCCESS || groups == null) return null;
            List<SEUnit> units = new List<SEUnit>();
            foreach (CampaignAdgroup group in groups)
            {
                // Unlike ToArray, null adgroups inside a group are kept as null entries, since
                // ToUnit returns null for them.
                if (group != null && group.adgroupTypes != null)
                    units.AddRange(Array.ConvertAll(group.adgroupTypes, ToUnit));
            }
            return units.ToArray();
        }

        public override OperResult AddUnit(SEUnit[] units)
        {
            AdgroupType[] adgroups = Array.ConvertAll(units, ToAdgroup);
            AdgroupService proxy = Proxy<AdgroupService>();
            // Same ref pattern as AddPlan: the server's adgroups, with their new ids, replace the
            // sent ones before conversion.
            OperResult result = Run("AddAdgroup", proxy, () => proxy.addAdgroup(ref adgroups), units);
            result.Obj = ToArray<AdgroupType, SEUnit>(adgroups, ToUnit);
            return result;
        }

        public override OperResult UpdateUnit(SEUnit[] units)
        {
            AdgroupType[] adgroups = Array.ConvertAll(units, ToAdgroup);
            AdgroupService proxy = Proxy<AdgroupService>();
            OperResult result = Run("UpdateAdgroup", proxy, () => proxy.updateAdgroup(ref adgroups), units);
            result.Obj = ToArray<AdgroupType, SEUnit>(adgroups, ToUnit);
            return result;
        }

        public override OperResult DeleteUnit(SEUnit[] units)
        {
            // Only ids are sent; units goes to Run so failures point at the units.
            long[] ids = Array.ConvertAll(units, u => u.UnitId);
            AdgroupService proxy = Proxy<AdgroupService>();
            return Run("DeleteAdgroup", proxy, () => proxy.deleteAdgroup(ids), units);
        }

        private static SEUnit ToUnit(AdgroupType a)
        {
            if (a == null) return null;
            SEUnitBaiduV2 unit = new SEUnitBaiduV2();
            unit.UnitId = a.adgroupId;
            unit.PlanId = a.campaignId;
            unit.UnitName = a.adgroupName;
            unit.MaxPrice = a.maxPrice;
            unit.NegativeWords = a.negativeWords;
            unit.ExactNegativeWords = a.exactNegativeWords;
            unit.PriceRatio = a.priceRatio;
            unit.PcPriceRatio = a.pcPriceRatio;
            unit.Pause = a.pause;
            unit.Status = a.status;
            return unit;
        }

        private static AdgroupType ToAdgroup(SEUnit u)
        {
            AdgroupType a = new AdgroupType();
            a.adgroupId = u.UnitId;
            // Unit and plan ids are sent only when positive; a unit id of 0 or less marks a new
            // unit, whose name is then always sent.
            a.adgroupIdSpecified = u.UnitId > 0;
            a.campaignId = u.PlanId;
            a.campaignIdSpecified = u.PlanId > 0;
            if (u.UnitNameSpecified || u.UnitId <= 0) a.adgroupName = u.UnitName;
            a.maxPrice = u.MaxPrice;
            a.maxPriceSpecified = u.MaxPriceSpecified;
            if (u.NegativeWordsSpecified) a.negativeWords = u.NegativeWords;
            // Exact negative words follow ExactNegativeSpecified.
            if (u.ExactNegativeSpecified) a.exactNegativeWords = u.ExactNegativeWords;
            a.priceRatio = u.PriceRatio;
            a.priceRatioSpecified = u.PriceRatioSpecified;
            a.pcPriceRatio = u.PcPriceRatio;
            a.pcPriceRatioSpecified = u.PcPriceRatioSpecified;
            a.pause = u.Pause;
            // Pause is sent on PauseSpecified or when PauseStatus is Update, as for plans.
            a.pauseSpecified = u.PauseSpecified || u.PauseStatus == (int)ObjectUpdateStatus.Update;
            return a;
        }

        #endregion

        #region 关键词

        public override SEKeyword[] GetKeywordByUnitId(long unitId)
        {
            KeywordService proxy = Proxy<KeywordService>();
            GroupKeyword[] groups = null;
            // One adgroup id is sent; the extra numbers and flags are passed as they stand, and
            // the groups are flattened with nulls kept.
            OperResult result = Run("GetKeywordByAdgroupId", proxy, () => groups = proxy.getKeywordByAdgroupId(new long[] { unitId }, 0, false, 0, false), null);
            if (result.Code != AGSTATUS.SUCCESS || groups == null) return null;
            List<SEKeyword> keywords = new List<SEKeyword>();
            foreach (GroupKeyword group in groups)
            {
                if (group != null && group.keywordTypes != null)
                    keywords.AddRange(Array.ConvertAll(group.keywordTypes, ToKeyword));
            }
            return keywords.ToArray();
        }

        public override SEKeyword[] GetKeywordById(long[] keywordIds)
        {
            KeywordService proxy = Proxy<KeywordService>();
            KeywordType[] types = null;
            // Null entries in the answer are dropped by ToArray.
            OperResult result = Run("GetKeywordByKeywordId", proxy, () => types = proxy.getKeywordByKeywordId(keywordIds, 0, false, 0, false), null);
            if (result.Code != AGSTATUS.SUCCESS || types == null) return null;
            return ToArray<KeywordType, SEKeyword>(types, ToKeyword);
        }

        public override OperResult AddKeyword(SEKeyword[] keywords)
        {
            KeywordType[] types = Array.ConvertAll(keywords, ToKeywordType);
            KeywordService proxy = Proxy<KeywordService>();
            // types goes by ref; the number and flag after it are passed as they stand.
            OperResult result = Run("AddKeyword", proxy, () => proxy.addKeyword(ref types, 0, false), keywords);
            result.Obj = ToArray<KeywordType, SEKeyword>(types, ToKeyword);
            return result;
        }

        public override OperResult UpdateKeyword(SEKeyword[] keywords)
        {
            KeywordType[] types = Array.ConvertAll(keywords, ToKeywordType);
            KeywordService proxy = Proxy<KeywordService>();
            OperResult result = Run("UpdateKeyword", proxy, () => proxy.updateKeyword(ref types, 0, false), keywords);
            result.Obj = ToArray<KeywordType, SEKeyword>(types, ToKeyword);
            return result;
        }

        public override OperResult DeleteKeyword(SEKeyword[] keywords)
        {
            // Only ids are sent; keywords goes to Run so failures point at them.
            long[] ids = Array.ConvertAll(keywords, k => k.KeywordId);
            KeywordService proxy = Proxy<KeywordService>();
            return Run("DeleteKeyword", proxy, () => proxy.deleteKeyword(ids), keywords);
        }

        private SEKeyword ToKeyword(KeywordType k)
        {
            // An instance method, since the match-type helpers it calls come from the base class.
            if (k == null) return null;
            SEKeyword keyword = new SEKeywordBaiduV2();
            keyword.KeywordId = k.keywordId;
            keyword.UnitId = k.adgroupId;
            keyword.Keyword = k.keyword;
            keyword.Price = k.price;
            keyword.PcDestinationUrl = k.pcDestinationUrl;
            keyword.MobileDestinationUrl = k.mobileDestinationUrl;
            // The phrase type is passed only when the server flagged it specified; otherwise -1
            // goes in its place.
            keyword.MatchType = TransMatchType_CN(GetAGMatchType(k.matchType, k.phraseTypeSpecified ? k.phraseType : -1));
            keyword.Pause = k.pause;
            keyword.Status = k.status;
            return keyword;
        }

        /// <summary>The keyword to send: the ids, and each field whose Specified flag is set.</summary>
        private KeywordType ToKeywordType(SEKeyword k)
        {
            KeywordType t = new KeywordType();
            t.keywordId = k.KeywordId;
            // Ids are sent only when positive; a keyword id of 0 or less marks a new keyword,
            // whose text and match type are always sent.
            t.keywordIdSpecified = k.KeywordId > 0;
            t.adgroupId = k.UnitId;
            t.adgroupIdSpecified = k.UnitId > 0;
            if (k.KeywordId <= 0 || k.KeywordNameSpecified) t.keyword = k.Keyword;
            t.price = k.Price;
            t.priceSpecified = k.PriceSpecified;
            if (k.PcDestinationUrlSpecified) t.pcDestinationUrl = k.PcDestinationUrl;
            if (k.MobileDestinationUrlSpecified) t.mobileDestinationUrl = k.MobileDestinationUrl;
            if (k.MatchTypeSpecified || k.KeywordId <= 0)
            {
                int phraseType;
                // GetSEMatchType splits the SE match type into the service's match type and phrase
                // type; each is flagged specified only when above 0, so 0 leaves it out.
                t.matchType = GetSEMatchType(k.MatchType, out phraseType);
                t.matchTypeSpecified = t.matchType > 0;
                t.phraseType = phraseType;
                t.phraseTypeSpecified = phraseType > 0;
            }
            t.pause = k.Pause;
            // Pause is sent on PauseSpecified or when PauseStatus is Update.
            t.pauseSpecified = k.PauseSpecified || k.PauseStatus == (int)ObjectUpdateStatus.Update;
            return t;
        }

        #endregion

        #region 创意

        public override SECreative[] GetCreativeByUnitId(long unitId)
        {
            CreativeService proxy = Proxy<CreativeService>();
            GroupCreative[] groups = null;
            // One adgroup id is sent; the number and flag after it are passed as they stand, and
            // null creatives in a group are kept.
            OperResult result = Run("GetCreativeByAdgroupId", proxy, () => groups = proxy.getCreativeByAdgroupId(new long[] { unitId }, 0, false), null);
            if (result.Code != AGSTATUS.SUCCESS || groups == null) return null;
            List<SECreative> creatives = new List<SECreative>();
            foreach (GroupCreative group in groups)
            {
                if (group != null && group.creativeTypes != null)
                    creatives.AddRange(Array.ConvertAll(group.creativeTypes, ToCreative));
            }
            return creatives.ToArray();
        }

        public override SECreative[] GetCreativeByCreativeId(long[] creativeIds)
        {
            CreativeService proxy = Proxy<CreativeService>();
            CreativeType[] types = null;
            OperResult result = Run("GetCreativeByCreativeId", proxy, () => types = proxy.getCreativeByCreativeId(creativeIds, 0, false), null);
            if (result.Code != AGSTATUS.SUCCESS || types == null) return null;
            return ToArray<CreativeType, SECreative>(types, ToCreative);
        }

        public override OperResult AddCreative(SECreative[] creatives)
        {
            CreativeType[] types = Array.ConvertAll(creatives, ToCreativeType);
            CreativeService proxy = Proxy<CreativeService>();
            // types goes by ref, so Obj holds the creatives the server wrote back, nulls dropped.
            OperResult result = Run("AddCreative", proxy, () => proxy.addCreative(ref types), creatives);
            result.Obj = ToArray<CreativeType, SECreative>(types, ToCreative);
            return result;
        }

        public override OperResult UpdateCreative(SECreative[] creatives)
        {
            CreativeType[] types = Array.ConvertAll(creatives, ToCreativeType);
            CreativeService proxy = Proxy<CreativeService>();
            OperResult result = Run("UpdateCreative", proxy, () => proxy.updateCreative(ref types), creatives);
            result.Obj = ToArray<CreativeType, SECreative>(types, ToCreative);
            return result;
        }

        public override OperResult DeleteCreative(SECreative[] creatives)
        {
            long[] ids = Array.ConvertAll(creatives, c => c.CreativeId);
            CreativeService proxy = Proxy<CreativeService>();
            // deleted stays 0 when the call throws; otherwise it holds the count the server
            // returned, copied to Ivalue.
            int deleted = 0;
            bool specified;
            OperResult result = Run("DeleteCreative", proxy, () => proxy.deleteCreative(ids, out deleted, out specified), creatives);
            result.Ivalue = deleted;
            return result;
        }

        private static SECreative ToCreative(CreativeType c)
        {
            if (c == null) return null;
            // Returns SECreativeBaiduV3 entities, with device preference included.
            SECreative creative = new SECreativeBaiduV3();
            creative.CreativeId = c.creativeId;
            creative.AdgroupId = c.adgroupId;
            creative.Title = c.title;
            creative.Description1 = c.description1;
            creative.Description2 = c.description2;
            creative.PcDestinationUrl = c.pcDestinationUrl;
            creative.PcDisplayUrl = c.pcDisplayUrl;
            creative.MobileDestinationUrl = c.mobileDestinationUrl;
            creative.MobileDisplayUrl = c.mobileDisplayUrl;
            creative.Pause = c.pause;
            creative.Status = c.status;
            creative.DevicePreference = c.devicePreference;
            return creative;
        }

        /// <summary>The creative to send: the ids, and each field whose Specified flag is set.</summary>
        private static CreativeType ToCreativeType(SECreative c)
        {
            // For a new creative (id 0 or less), every title, description and URL field is sent
            // whatever its Specified flag; for an existing one only flagged fields go.
            bool isNew = c.CreativeId <= 0;
            CreativeType t = new CreativeType();
            t.creativeId = c.CreativeId;
            t.creativeIdSpecified = !isNew;
            t.adgroupId = c.AdgroupId;
            t.adgroupIdSpecified = c.AdgroupId > 0;
            if (isNew || c.TitleSpecified) t.title = c.Title;
            if (isNew || c.Des1Specified) t.description1 = c.Description1;
            if (isNew || c.Des2Specified) t.description2 = c.Description2;
            if (isNew || c.PCDestinationUrlSpecified) t.pcDestinationUrl = c.PcDestinationUrl;
            if (isNew || c.PCDisplayUrlSpecified) t.pcDisplayUrl = c.PcDisplayUrl;
            if (isNew || c.MobileDestinationUrlSpecified) t.mobileDestinationUrl = c.MobileDestinationUrl;
            if (isNew || c.MobileDisplayUrlSpecified) t.mobileDisplayUrl = c.MobileDisplayUrl;
            t.pause = c.Pause;
            // Pause is sent on PauseSpecified or when PauseStatus is Update.
            t.pauseSpecified = c.PauseSpecified || c.PauseStatus == (int)ObjectUpdateStatus.Update;
            t.devicePreference = c.DevicePreference;
            // Device preference follows IsDevicePreferenceSpecified, for new and existing
            // creatives alike.
            t.devicePreferenceSpecified = c.IsDevicePreferenceSpecified;
            return t;
        }

        #endregion

        #region 子链

        /// <summary>Changes the sublinks shown on PC (device 0) or on mobile (any other device).</summary>
        public override OperResult UpdateSublink(SESublinkType[] sublinks, int device)
        {
            // Both branches send every sublink id as specified, the adgroup id only when positive,
            // and convert the server's answer back the same way; they differ only in the proxy
            // type and call.
            NewCreativeService proxy = Proxy<NewCreativeService>();
            OperResult result;
            if (device == 0)
            {
                // PC sublinks use SublinkType and sublinkId.
                SublinkType[] types = Array.ConvertAll(sublinks, s => new SublinkType { sublinkId = s.SublinkId, sublinkIdSpecified = true, adgroupId = s.AdgroupId, adgroupIdSpecified = s.AdgroupId > 0, sublinkInfos = ToSublinkInfos(s.SublinkInfos), pause = s.Pause, pauseSpecified = s.PauseSpecified });
                result = Run("UpdateSublink", proxy, () => proxy.updateSublink(ref types), sublinks);
                result.Obj = ToArray<SublinkType, SESublinkType>(types, t => ToSublink(t.sublinkId, t.adgroupId, t.sublinkInfos, t.pause, t.status));
            }
            else
            {
                // Mobile sublinks use MobileSublinkType and its mobileSublinkId.
                MobileSublinkType[] types = Array.ConvertAll(sublinks, s => new MobileSublinkType { mobileSublinkId = s.SublinkId, mobileSublinkIdSpecified = true, adgroupId = s.AdgroupId, adgroupIdSpecified = s.AdgroupId > 0, sublinkInfos = ToSublinkInfos(s.SublinkInfos), pause = s.Pause, pauseSpecified = s.PauseSpecified });
                result = Run("UpdateMobileSublink", proxy, () => proxy.updateMobileSublink(ref types), sublinks);
                result.Obj = ToArray<MobileSublinkType, SESublinkType>(types, t => ToSublink(t.mobileSublinkId, t.adgroupId, t.sublinkInfos, t.pause, t.status));
            }
            return result;
        }

        private static SublinkInfo[] ToSublinkInfos(SESublinkInfo[] infos)
        {
            if (infos == null) return null;
            // Null entries stay null at the same position, so the order of infos is kept.
            return Array.ConvertAll(infos, i => i == null ? null : new SublinkInfo { description = i.Description, destinationUrl = i.DestinationUrl });
        }

        private static SESublinkType ToSublink(long id, long adgroupId, SublinkInfo[] infos, bool pause, int status)
        {
            SESublinkType sublink = new SESublinkType();
            sublink.SublinkId = id;
            sublink.AdgroupId = adgroupId;
            sublink.Pause = pause;
            sublink.Status = status;
            if (infos != null)
                sublink.SublinkInfos = Array.ConvertAll(infos, i => i == null ? null : new SESublinkInfo { Description = i.description, DestinationUrl = i.destinationUrl });
            return sublink;
        }

        #endregion

        #region 报告

        public override OperResult GetProfessionalReportId(SEReport report)
        {
            // Every request field except performanceData is flagged specified, so all are always
            // sent.
            ReportRequestType request = new ReportRequestType();
            request.performanceData = report.PerformanceData;
            request.startDate = report.StartDate;
            request.startDateSpecified = true;
            request.endDate = report.EndDate;
            request.endDateSpecified = true;
            request.levelOfDetails = report.LevelOfDetails;
            request.levelOfDetailsSpecified = true;
            request.reportType = report.ReportType;
            request.reportTypeSpecified = true;
            request.statRange = report.StatRange;
            request.statRangeSpecified = true;
            request.unitOfTime = report.UnitOfTime;
            request.unitOfTimeSpecified = true;
            request.device = report.Device;
            request.deviceSpecified = true;
            ReportService proxy = Proxy<ReportService>();
            string reportId = null;
            OperResult result = Run("GetProfessionalReportId", proxy, () => reportId = proxy.getProfessionalReportId(request), null);
            // Svalue holds the report id on success and stays null when the call throws.
            result.Svalue = reportId;
            return result;
        }

        /// <summary>The report's state in Ivalue: 1 waiting, 2 being made, 3 ready.</summary>
        public override OperResult GetReportState(string reportId)
        {
            ReportService proxy = Proxy<ReportService>();
            int state = 0;
            // state stays 0 when the call throws, so 0 means the state was never read.
            OperResult result = Run("GetReportState", proxy, () => state = proxy.getReportState(reportId), null);
            result.Ivalue = state;
            return result;
        }

        /// <summary>The address of the report's file in Svalue.</summary>
        public override OperResult GetReportFileUrl(string reportId)
        {
            ReportService proxy = Proxy<ReportService>();
            string url = null;
            // Svalue stays null when the call throws.
            OperResult result = Run("GetReportFileUrl", proxy, () => url = proxy.getReportFileUrl(reportId), null);
            result.Svalue = url;
            return result;
        }

        #endregion

        #region 监控文件夹

        /// <summary>The folders (all when folderIds is null) as SEFolder[] in Obj.</summary>
        public override OperResult GetFolder(long[] folderIds)
        {
            FolderService proxy = Proxy<FolderService>();
            FolderType[] folders = null;
            OperResult result = Run("GetFolder", proxy, () => folders = proxy.getFolder(folderIds), null);
            // Obj is set whenever folders came back, even if the status is not SUCCESS.
            if (folders != null)
                result.Obj = Array.ConvertAll(folders, f => new SEFolder { FolderId = f.folderId, FolderName = f.folderName });
            return result;
        }

        /// <summary>The monitored keywords of the folders (all when folderIds is null) as SEFolderMonitor[] in Obj.</summary>
        public override OperResult GetMonitorWordByFolderId(long[] folderIds)
        {
            FolderService proxy = Proxy<FolderService>();
            FolderMonitor[] folders = null;
            OperResult result = Run("GetMonitorWordByFolderId", proxy, () => folders = proxy.getMonitorWordByFolderId(folderIds), null);
            if (folders != null)
            {
                result.Obj = Array.ConvertAll(folders, f => new SEFolderMonitor
                {
                    FolderId = f.folderId,
                    Monitors = f.monitors == null ? null : Array.ConvertAll(f.monitors, m => new SEMonitor { Id = m.id, FolderId = f.folderId, CampaignId = m.campaignId, AdgroupId = m.adgroupId })
                });
            }
            return result;
        }

        #endregion

        public override SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter)
        {
            // Keyword research goes through BaiduV2KRService, built anew for each call with the
            // same header.
            return new BaiduV2KRService(header).GetKRByseedWord(seedWord, seedFilter);
        }

        /// <summary>The items the engine returned, converted, leaving out the ones it left empty.</summary>
        private static TResult[] ToArray<TSource, TResult>(TSource[] items, Func<TSource, TResult> convert)
        {
            // A null array gives null; null items are skipped, so the result can be shorter than
            // items and its indexes need not match.
            if (items == null) return null;
            List<TResult> converted = new List<TResult>();
            foreach (TSource item in items)
            {
                if (item != null) converted.Add(convert(item));
            }
            return converted.ToArray();
        }
    }
}
