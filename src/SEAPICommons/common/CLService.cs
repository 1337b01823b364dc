using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// The program's client of one engine account: every call to the ad platform goes through
    /// here to the engine service of the header's engine (SEServiceFactory.createService). On top
    /// of the engine it finds plans, units, keywords and creatives by name (the lists it reads
    /// are kept until ClearCache or the next change), fills in the ids of objects given by name
    /// before sending them, and downloads the account's files.
    /// </summary>
    public class CLService
    {
        /// <summary>How long a file download may take, in milliseconds.</summary>
        public static int DownloadTimeout = 300000;

        private SEAuthHeader header = null;
        private BaseService service = null;
        private SEPlan[] plans = null;
        private Dictionary<long, SEUnit[]> units = new Dictionary<long, SEUnit[]>();
        private Dictionary<long, SEKeyword[]> keywords = new Dictionary<long, SEKeyword[]>();
        private Dictionary<long, SECreative[]> creatives = new Dictionary<long, SECreative[]>();

        public CLService(SEAuthHeader header)
        {
            this.header = header;
            this.service = new SEServiceFactory().createService(header);
        }

        public SEAuthHeader Header
        {
            get { return header; }
        }

        /// <summary>Forgets the plans, units, keywords and creatives read so far.</summary>
        public void ClearCache()
        {
            plans = null;
            units.Clear();
            keywords.Clear();
            creatives.Clear();
            service.ClearCache();
        }

        #region 账户

        public SEAccountInfo GetAccountInfo()
        {
            return service.GetAccountInfo();
        }

        public OperResult UpdateAccountInfo(SEAccountInfo info)
        {
            return service.UpdateAccountInfo(info);
        }

        /// <summary>
        /// Asks the engine for the account's files and returns their addresses in urls: for Baidu
        /// the plan, unit, keyword and creative files (gzip text), for 360 one CSV file.
        /// </summary>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startDate, DateTime endDate)
        {
            return service.GetAllStatusReportFile(ref urls, startDate, endDate, null);
        }

        /// <summary>The same, for the plans given only.</summary>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startDate, DateTime endDate, long[] planIds)
        {
            return service.GetAllStatusReportFile(ref urls, startDate, endDate, planIds);
        }

        /// <summary>
        /// Asks the engine for the account's files and saves file i of the answer as files[i],
        /// unpacked when it comes gzip-compressed. A file that cannot be fetched fails the call.
        /// </summary>
        public OperResult GetAllStatusReportFile(string[] files, DateTime startDate, DateTime endDate)
        {
            string[] urls = null;
            OperResult result = GetAllStatusReportFile(ref urls, startDate, endDate);
            if (result.Code != AGSTATUS.SUCCESS) return result;
            if (urls == null || urls.Length < files.Length) return Failed("服务器返回的文件数不足");
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    DownloadFile(urls[i], files[i]);
                }
                catch (Exception ex)
                {
                    return Failed(string.Format("下载文件失败：{0}（{1}）", urls[i], ex.Message));
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the file at url as fileName. A gzip file (it begins with the bytes 1F 8B) is
        /// saved unpacked.
        /// </summary>
        private static void DownloadFile(string url, string fileName)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = DownloadTimeout;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream body = response.GetResponseStream())
            using (MemoryStream data = new MemoryStream())
            {
                body.CopyTo(data);
                data.Position = 0;
                bool zipped = data.Length >= 2 && data.GetBuffer()[0] == 0x1F && data.GetBuffer()[1] == 0x8B;
                using (FileStream file = File.Create(fileName))
                {
                    if (zipped)
                    {
                        using (GZipStream unzip = new GZipStream(data, CompressionMode.Decompress))
                        {
                            unzip.CopyTo(file);
                        }
                    }
                    else
                    {
                        data.CopyTo(file);
                    }
                }
            }
        }

        #endregion

        #region 按名称查找

        private SEPlan[] AllPlans()
        {
            if (plans == null) plans = service.GetPlanByName(null) ?? new SEPlan[0];
            return plans;
        }

        private SEUnit[] UnitsOf(long planId)
        {
            SEUnit[] planUnits;
            if (!units.TryGetValue(planId, out planUnits))
            {
                planUnits = service.GetUnitByPlanId(planId) ?? new SEUnit[0];
                units[planId] = planUnits;
            }
            return planUnits;
        }

        /// <summary>The plans of those names, as the engine has them now (all plans for null).</summary>
        public SEPlan[] GetPlanByName(string[] planNames)
        {
            return service.GetPlanByName(planNames);
        }

        /// <summary>The id of the plan of that name, 0 when there is none.</summary>
        public long GetPlanIdByName(string planName)
        {
            foreach (SEPlan plan in AllPlans())
            {
                if (plan.PlanName == planName) return plan.PlanId;
            }
            return 0;
        }

        /// <summary>The unit of that name in the plan of that name, or null.</summary>
        public SEUnit GetUnitByUnitName(string planName, string unitName)
        {
            long planId = GetPlanIdByName(planName);
            if (planId <= 0) return null;
            foreach (SEUnit unit in UnitsOf(planId))
            {
                if (unit.UnitName == unitName)
                {
                    unit.PlanId = planId;
                    unit.PlanName = planName;
                    return unit;
                }
            }
            return null;
        }

        /// <summary>The id of the unit of that name in the plan of that name, 0 when there is none.</summary>
        public long GetUnitIdByName(string planName, string unitName)
        {
            SEUnit unit = GetUnitByUnitName(planName, unitName);
            return unit != null ? unit.UnitId : 0;
        }

        /// <summary>The keyword of that text in the unit, read again from the engine, or null.</summary>
        public SEKeyword GetKeywordByName(string planName, string unitName, string keyword)
        {
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;
            SEKeyword[] unitKeywords;
            if (!keywords.TryGetValue(unitId, out unitKeywords))
            {
                unitKeywords = service.GetKeywordByUnitId(unitId) ?? new SEKeyword[0];
                keywords[unitId] = unitKeywords;
            }
            foreach (SEKeyword k in unitKeywords)
            {
                if (k.Keyword == keyword)
                {
                    SEKeyword[] current = service.GetKeywordById(new long[] { k.KeywordId });
                    SEKeyword found = current != null && current.Length > 0 ? current[0] : null;
                    if (found != null)
                    {
                        found.PlanId = GetPlanIdByName(planName);
                        found.PlanName = planName;
                        found.UnitName = unitName;
                    }
                    return found;
                }
            }
            return null;
        }

        /// <summary>The creative of that title in the unit, or null.</summary>
        public SECreative GetCreativeByCreativeTitle(string planName, string unitName, string title)
        {
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;
            SECreative[] unitCreatives;
            if (!creatives.TryGetValue(unitId, out unitCreatives))
            {
                unitCreatives = service.GetCreativeByUnitId(unitId) ?? new SECreative[0];
                creatives[unitId] = unitCreatives;
            }
            foreach (SECreative c in unitCreatives)
            {
                if (c.Title == title)
                {
                    c.PlanId = GetPlanIdByName(planName);
                    c.PlanName = planName;
                    c.AdgroupName = unitName;
                    return c;
                }
            }
            return null;
        }

        public SEKeyword[] GetKeywordById(long[] keywordIds)
        {
            return service.GetKeywordById(keywordIds);
        }

        public SECreative[] GetCreativeByCreativeId(long[] creativeIds)
        {
            return service.GetCreativeByCreativeId(creativeIds);
        }

        #endregion

        #region 增删改

        /// <summary>
        /// Sends a change of the account's structure and forgets what was read, so later lookups
        /// see it. (A change of keywords or creatives forgets only those.) The objects given by
        /// name get their ids first.
        /// </summary>
        private OperResult Change(Func<OperResult> call)
        {
            OperResult result = call();
            ClearCache();
            return result;
        }

        public OperResult AddPlan(SEPlan[] plans)
        {
            return Change(() => service.AddPlan(plans));
        }

        public OperResult UpdatePlan(SEPlan[] plans)
        {
            foreach (SEPlan p in plans)
            {
                if (p.PlanId <= 0) p.PlanId = GetPlanIdByName(p.PlanName);
            }
            return Change(() => service.UpdatePlan(plans));
        }

        public OperResult DeletePlan(SEPlan[] plans)
        {
            foreach (SEPlan p in plans)
            {
                if (p.PlanId <= 0) p.PlanId = GetPlanIdByName(p.PlanName);
            }
            return Change(() => service.DeletePlan(plans));
        }

        public OperResult AddUnit(SEUnit[] units)
        {
            foreach (SEUnit u in units)
            {
                if (u.PlanId <= 0) u.PlanId = GetPlanIdByName(u.PlanName);
            }
            return Change(() => service.AddUnit(units));
        }

        public OperResult UpdateUnit(SEUnit[] units)
        {
            FillUnitIds(units);
            return Change(() => service.UpdateUnit(units));
        }

        public OperResult DeleteUnit(SEUnit[] units)
        {
            FillUnitIds(units);
            return Change(() => service.DeleteUnit(units));
        }

        private void FillUnitIds(SEUnit[] units)
        {
            foreach (SEUnit u in units)
            {
                if (u.UnitId > 0) continue;
                SEUnit found = GetUnitByUnitName(u.PlanName, u.UnitName);
                if (found != null)
                {
                    u.UnitId = found.UnitId;
                    u.PlanId = found.PlanId;
                }
            }
        }

        public OperResult AddKeyword(SEKeyword[] keywords)
        {
            foreach (SEKeyword k in keywords)
            {
                if (k.UnitId <= 0) k.UnitId = GetUnitIdByName(k.PlanName, k.UnitName);
            }
            return Change(() => service.AddKeyword(keywords));
        }

        public OperResult UpdateKeyword(SEKeyword[] keywords)
        {
            foreach (SEKeyword k in keywords)
            {
                if (k.KeywordId > 0) continue;
                SEKeyword found = GetKeywordByName(k.PlanName, k.UnitName, k.Keyword);
                if (found != null)
                {
                    k.KeywordId = found.KeywordId;
                    k.UnitId = found.UnitId;
                }
            }
            OperResult result = service.UpdateKeyword(keywords);
            this.keywords.Clear();
            return result;
        }

        public OperResult DeleteKeyword(SEKeyword[] keywords)
        {
            return Change(() => service.DeleteKeyword(keywords));
        }

        public OperResult AddCreative(SECreative[] creatives)
        {
            foreach (SECreative c in creatives)
            {
                if (c.AdgroupId <= 0) c.AdgroupId = GetUnitIdByName(c.PlanName, c.AdgroupName);
            }
            return Change(() => service.AddCreative(creatives));
        }

        public OperResult UpdateCreative(SECreative[] creatives)
        {
            FillCreativeIds(creatives);
            OperResult result = service.UpdateCreative(creatives);
            this.creatives.Clear();
            return result;
        }

        public OperResult DeleteCreative(SECreative[] creatives)
        {
            FillCreativeIds(creatives);
            return Change(() => service.DeleteCreative(creatives));
        }

        private void FillCreativeIds(SECreative[] creatives)
        {
            foreach (SECreative c in creatives)
            {
                if (c.CreativeId > 0) continue;
                SECreative found = GetCreativeByCreativeTitle(c.PlanName, c.AdgroupName, c.Title);
                if (found != null)
                {
                    c.CreativeId = found.CreativeId;
                    c.AdgroupId = found.AdgroupId;
                }
            }
        }

        /// <summary>Changes the sublinks shown on PC (device 0) or on mobile (device 1).</summary>
        public OperResult UpdateSublink(SESublinkType[] sublinks, int device)
        {
            return service.UpdateSublink(sublinks, device);
        }

        public OperResult UpdateSublink(SESublinkType[] sublinks)
        {
            return UpdateSublink(sublinks, 0);
        }

        public OperResult AddSublink(SESublinkType[] sublinks, int device)
        {
            return service.AddSublink(sublinks, device);
        }

        public OperResult DeleteSublink(SESublinkType[] sublinks, int device)
        {
            return service.DeleteSublink(sublinks, device);
        }

        public OperResult AddPhone(SEPhoneType[] phones)
        {
            return service.AddPhone(phones);
        }

        public OperResult UpdatePhone(SEPhoneType[] phones)
        {
            return service.UpdatePhone(phones);
        }

        public OperResult DeletePhone(SEPhoneType[] phones)
        {
            return service.DeletePhone(phones);
        }

        /// <summary>Adds the images shown on PC (device 0) or on mobile (device 1).</summary>
        public OperResult AddImage(SEImageType[] images, int device)
        {
            return service.AddImage(images, device);
        }

        public OperResult UpdateImage(SEImageType[] images, int device)
        {
            return service.UpdateImage(images, device);
        }

        public OperResult DeleteImage(SEImageType[] images, int device)
        {
            return service.DeleteImage(images, device);
        }

        #endregion

        #region 报告

        public OperResult GetProfessionalReportId(SEReport report)
        {
            return service.GetProfessionalReportId(report);
        }

        /// <summary>
        /// Asks for a report of the type over the range in the time unit, at the type's level of
        /// detail (the same levels the cost download asks for) with impressions, clicks and cost.
        /// </summary>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int reportType, int unitOfTime, int device)
        {
            SEReport report = new SEReport();
            report.StartDate = startDate;
            report.EndDate = endDate;
            report.ReportType = reportType;
            report.UnitOfTime = unitOfTime;
            report.Device = device;
            report.StatRange = 2;
            report.PerformanceData = new string[] { "impression", "click", "cost" };
            switch (reportType)
            {
                case 2: report.LevelOfDetails = 2; break;
                case 10: report.LevelOfDetails = 3; break;
                case 11: report.LevelOfDetails = 5; break;
                case 12: report.LevelOfDetails = 7; break;
                default: report.LevelOfDetails = 11; break;
            }
            return service.GetProfessionalReportId(report);
        }

        public OperResult GetReportState(string reportId)
        {
            return service.GetReportState(reportId);
        }

        public OperResult GetReportFileUrl(string reportId)
        {
            return service.GetReportFileUrl(reportId);
        }

        /// <summary>The service that downloads this engine's reports (360: QihooReportService).</summary>
        public object ReportService
        {
            get { return service.ReportService; }
        }

        #endregion

        #region 其他

        public OperResult GetFolder(long[] folderIds)
        {
            return service.GetFolder(folderIds);
        }

        public OperResult GetMonitorWordByFolderId(long[] folderIds)
        {
            return service.GetMonitorWordByFolderId(folderIds);
        }

        public SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter)
        {
            return service.GetKRByseedWord(seedWord, seedFilter);
        }

        /// <summary>The program's state code of an engine state code.</summary>
        public int GetSEStatus(int status)
        {
            return service.GetSEStatus(status);
        }

        public int GetAGStatus(int status)
        {
            return service.GetSEStatus(status);
        }

        public string GetAGMatchType(int seMatchType, int subType)
        {
            return service.GetAGMatchType(seMatchType, subType);
        }

        #endregion

        #region 网盟与应用

        // The engines' network-display (网盟) and app-store services are not among the services
        // the program's engines hold: these calls find nothing and change nothing.

        public SEPlan[] GetNmsAllPlan()
        {
            return null;
        }

        public SEUnit[] GetNmsUnitByPlan(long planId)
        {
            return null;
        }

        public SECreative[] GetNmsCreativeByAdgroupId(long unitId)
        {
            return null;
        }

        public OperResult UpdateNmsCreative(SECreative[] creatives)
        {
            return Failed("该媒体不支持网盟创意");
        }

        public List<AndroidApp> GetAndroidApps()
        {
            return null;
        }

        public IosApp GetIosAppByAppId(long appId)
        {
            return null;
        }

        #endregion

        private static OperResult Failed(string message)
        {
            OperResult result = new OperResult();
            result.Code = AGSTATUS.ERROR;
            result.Message = message;
            OperFailure failure = new OperFailure();
            failure.FailureMessage = message;
            result.FailureCollection.Add(failure);
            return result;
        }
    }
}
