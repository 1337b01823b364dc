/*
 * Fetches report data for the current user's accounts from the customer report SOAP service and
 * converts it into NorraTor entity objects. Each public method gets a new client from GetInstance,
 * fills a request option, calls the service, and treats status 1000 with a non-null payload as
 * success. GetInstance reads the service address from app settings and attaches the user's SOAP
 * auth header. Compressed payloads are unpacked with CLFunction and copied field by field into
 * AGReportData or AnalysisDataRes by the trans methods. Each public method logs failures and
 * returns null instead of throwing, and only the cost/revenue and search-word fetches retry, and
 * then only after an exception.
 */
namespace NorraTor.DDL
{
    using NorraTor.Common;
    using NorraTor.DDL.customerReportService;
    using NorraTor.Entity;
    using NorraTor.Function;
    using CustomerReportWebServiceV4.entity;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Threading;

    internal class CustomerReportServiceDataSource
    {
        /// <summary>
        /// Delegates the fetch and its retries to getAGCostAndRev, then maps the rows. A null from
        /// the fetch passes through transAGReportData as null, so a null result can mean either
        /// failure or no data.
        /// </summary>
        public List<AGReportData> GetAGCostAndRevData(int[] accids, DateTime startDate, DateTime endDate, string grainName, string rptType, int statisticsType)
        {
            try
            {
                var data = getAGCostAndRev(accids, startDate, endDate, grainName, rptType, statisticsType);

                return transAGReportData(data);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGCostAndRevData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// grainName picks the statistics level from the four Chinese labels, and rptType picks the
        /// time grain from the codes "5", "4", "3" and "8". Any other value leaves that option
        /// field as ReportOption sets it. statisticsType is passed unchanged as revDateMode.
        /// </summary>
        public List<NewReportDataRes> getAGCostAndRev(int[] accids, DateTime startDate, DateTime endDate, string grainName, string rptType, int statisticsType)
        {
            // Up to three attempts, but only an exception starts another one. A reply with a
            // status other than 1000, or without a payload, ends the loop at the break below.
            for (int i = 0; i < 3; i++)
                try
                {
                    List<NewReportDataRes> dataRes = null;
                    ReportOption option = new ReportOption();

                    switch (grainName)
                    {
                        case "计划":
                            option.reportStatLevel = STAT_LEVEL.AD1;
                            break;
                        case "单元":
                            option.reportStatLevel = STAT_LEVEL.AD2;
                            break;
                        case "关键词":
                            option.reportStatLevel = STAT_LEVEL.AD3;
                            break;
                        case "创意":
                            option.reportStatLevel = STAT_LEVEL.IDEA;
                            break;
                    }
                    switch (rptType)
                    {
                        case "5":
                            option.reportTimeLevel = TIME_LEVEL.DAY;
                            break;
                        case "4":
                            option.reportTimeLevel = TIME_LEVEL.WEEK;
                            break;
                        case "3":
                            option.reportTimeLevel = TIME_LEVEL.MONTH;
                            break;
                        case "8":
                            option.reportTimeLevel = TIME_LEVEL.SUM;
                            break;
                    }
                    option.accidList = accids;
                    option.startDate = startDate;
                    option.endDate = endDate;
                    option.revDateMode = statisticsType;

                    // A new client is created for each attempt. If GetInstance returns null, the
                    // call on the next line throws and the attempt counts as failed.
                    CustomerReportService cs = GetInstance();

                    ByteResponse rt = cs.GetZipCostAndRev(option, UserInfoHelper.GetInstance().Account.UserCID);

                    CLLog.Debug("[CustomerReportServiceDataSource.getAGCostAndRev] - RetCode=" + rt.status + ", ErrorMessage=" + GetErrorMessage(rt.errors));

                    // Success needs both status 1000 and a payload; the payload is compressed
                    // protobuf bytes unpacked straight into the row list.
                    if (rt.status == 1000 && rt.value != null)
                    {
                        dataRes = CLFunction.UnzipProtoBuf<List<NewReportDataRes>>(rt.value);
                        return dataRes;
                    }
                    // Reached on a non-success reply: there is no retry and the method returns
                    // null.
                    break;
                }
                catch (Exception ex)
                {
                    CLLog.Error("执行GetAGCostAndRev()时发生错误！", ex);
                    // Waits one second before the next attempt. The wait also runs after the third
                    // failure, so three failing attempts sleep about three seconds in all before
                    // null is returned.
                    Thread.Sleep(1000);
                    continue;
                }
            return null;
        }

        /// <summary>
        /// Copies each service row into a new AGReportData, keeping list order. Null input gives
        /// null and an empty list gives an empty list. Any exception during copying is logged and
        /// discards the whole result.
        /// </summary>
        private List<AGReportData> transAGReportData(List<NewReportDataRes> newReportDataList)
        {
            try
            {
                if (newReportDataList != null)
                {
                    List<AGReportData> listData = new List<AGReportData>();

                    AGReportData data;
                    foreach (NewReportDataRes nr in newReportDataList)
                    {
                        data = new AGReportData();
                        data.Accid = nr.accid;
                        data.MediaId = nr.medialid;
                        data.Cid = nr.cid;
                        data.AccName = nr.accname;
                        // The per-level revenue list is not filled from the service row and is
                        // always null in this mapping.
                        data.AGRevLevelDataList = null;
                        data.Arrive = nr.arrive;
                        data.Bid = nr.bid;
                        data.Click = nr.click;
                        data.Cost = nr.cost;
                        data.CPC = nr.cpc;
                        data.CreateTime = nr.createTime;
                        data.CTR = nr.ctr;
                        // Des slots are shifted: Des1 and Des2 take the media and channel names,
                        // and the service's des1 to des5 land in Des3 to Des7.
                        data.Des1 = nr.medianame;
                        data.Des2 = nr.channelname;
                        data.Des3 = nr.des1;
                        data.Des4 = nr.des2;
                        data.Des5 = nr.des3;
                        data.Des6 = nr.des4;
                        data.Des7 = nr.des5;
                        data.EndDate = nr.endDate;
                        data.EndDiff = nr.endDiff;
                        data.IdeaURL = nr.ideaurl;
                        data.IMP = nr.imp;
                        data.KWTrackingURL = nr.kwtrackingurl;
                        data.KWURL = nr.kwurl;
                        data.MatchType = nr.matchType;
                        data.Orev = nr.orev;
                        data.Pause = nr.pause;
                        data.Position = nr.position;
                        data.QS = nr.qs;
                        // Both enum levels are stored as their integer values in the entity.
                        data.ReportTimeLevel = (int)nr.reportTimeLevel;
                        data.REV = nr.rev;
                        data.REVSrcId = nr.revSrcId;
                        data.ROI = nr.roi;
                        data.SearchWord = nr.searchword;
                        data.Seid = nr.seid;
                        data.StartDate = nr.startDate;
                        data.StartDiff = nr.startDiff;
                        data.StartLevel = (int)nr.statLevel;
                        data.Status = nr.status;
                        data.Tag = nr.tag;
                        data.Uid = nr.uid;
                        // Ukey is filled from the service field src3.
                        data.Ukey = nr.src3;
                        data.Uname = nr.uname;
                        data.UV = nr.uv;
                        listData.Add(data);
                    }
                    return listData;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGReportData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Search-word counterpart of GetAGCostAndRevData: it fetches with retries through
        /// getAGSearchWord, then maps with the same transAGReportData.
        /// </summary>
        public List<AGReportData> GetAGSearchWordData(int[] accids, DateTime startDate, DateTime endDate, string rptType)
        {
            try
            {
                var data = getAGSearchWord(accids, startDate, endDate, rptType);

                return transAGReportData(data);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGSearchWordData()时发生错误！", ex);
            }
            return null;
        }
        /// <summary>
        /// Only the time grain varies, with the same rptType codes as getAGCostAndRev. The
        /// statistics level is fixed to SEARCHWORD and no revDateMode is set. Retries match
        /// getAGCostAndRev: up to three attempts, repeated only after exceptions.
        /// </summary>
        private List<NewReportDataRes> getAGSearchWord(int[] accids, DateTime startDate, DateTime endDate, string rptType)
        {
            for (int i = 0; i < 3; i++)
                try
                {
                    List<NewReportDataRes> dataRes = null;
                    ReportOption option = new ReportOption();
                    option.startDate = startDate;
                    option.endDate = endDate;
                    switch (rptType)
                    {
                        case "5":
                            option.reportTimeLevel = TIME_LEVEL.DAY;
                            break;
                        case "4":
                            option.reportTimeLevel = TIME_LEVEL.WEEK;
                            break;
                        case "3":
                            option.reportTimeLevel = TIME_LEVEL.MONTH;
                            break;
                        case "8":
                            option.reportTimeLevel = TIME_LEVEL.SUM;
                            break;
                    }
                    option.accidList = accids;
                    option.reportStatLevel = STAT_LEVEL.SEARCHWORD;
                    CustomerReportService cs = GetInstance();
                    // Calls the search-word endpoint, whose payload is unpacked into the same
                    // NewReportDataRes row type as the cost/revenue call.
                    ByteResponse rt = cs.GetZipSearchWord(option, UserInfoHelper.GetInstance().Account.UserCID);

                    CLLog.Debug("[CustomerReportServiceDataSource.getAGSearchWord] - RetCode=" + rt.status + ", ErrorMessage=" + GetErrorMessage(rt.errors));
                    if (rt.status == 1000 && rt.value != null)
                    {
                        dataRes = CLFunction.UnzipProtoBuf<List<NewReportDataRes>>(rt.value);
                        return dataRes;
                    }
                    break;
                }
                catch (Exception ex)
                {
                    CLLog.Error("执行GetAGSearchWord()时发生错误！", ex);
                    Thread.Sleep(1000);
                    continue;
                }
            return null;
        }


        /// <summary>
        /// Single-attempt cost and revenue query with a caller-supplied time level and device
        /// filter. key is matched case-insensitively, so "Plan" and "PLAN" both select AD1, and
        /// "all" and "account" both select the account level. An unknown key leaves the level unset
        /// but still sends the request. A null key returns null before any service call, though the
        /// client has already been built.
        /// </summary>
        public List<AGReportData> GetCostAndRev(string key, int[] accids, DateTime startDate, DateTime endDate, TIME_LEVEL timeLevel, int device)
        {
            try
            {
                CustomerReportService cs = GetInstance();
                ReportOption option = new ReportOption();
                option.reportTimeLevel = timeLevel;
                option.accidList = accids;
                option.startDate = startDate;
                option.endDate = endDate;
                option.device = device;

                if (key == null)
                    return null;

                switch (key.ToLower())
                {
                    case "all":
                        option.reportStatLevel = STAT_LEVEL.ACCID;
                        break;
                    case "account":
                        option.reportStatLevel = STAT_LEVEL.ACCID;
                        break;
                    case "plan":
                        option.reportStatLevel = STAT_LEVEL.AD1;
                        break;
                    case "unit":
                        option.reportStatLevel = STAT_LEVEL.AD2;
                        break;
                    case "keyword":
                        option.reportStatLevel = STAT_LEVEL.AD3;
                        break;
                    case "creative":
                        option.reportStatLevel = STAT_LEVEL.IDEA;
                        break;
                    default:
                        break;
                }
                ByteResponse rt = cs.GetZipCostAndRev(option, UserInfoHelper.GetInstance().Account.UserCID);

                CLLog.Debug("[CustomerReportServiceDataSource.GetCostAndRev] - RetCode=" + rt.status + ", ErrorMessage=" + GetErrorMessage(rt.errors));

                // Unlike the fetch helpers, this path unzips and maps in one step and has no
                // retry.
                if (rt.status == 1000 && rt.value != null)
                {
                    var data = CLFunction.UnzipProtoBuf<List<NewReportDataRes>>(rt.value);
                    return transAGReportData(data);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetCostAndRev()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Fetches keyword validity data for the accounts and date range. The payload is unpacked
        /// with CLFunction.UnzipResult and cast to the service's AnalysisDataRes list. A payload of
        /// another type makes the cast throw, which is logged and yields null.
        /// </summary>
        public List<NorraTor.Entity.AnalysisDataRes> GetKWValidData(int[] accidint, DateTime startDate, DateTime endDate)
        {
            try
            {
                CustomerReportService cs = GetInstance();

                ByteResponse rt = cs.GetKWValidData(accidint, startDate, endDate, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[CustomerReportServiceDataSource.GetKWValidData] - RetCode=" + rt.status + ", ErrorMessage=" + GetErrorMessage(rt.errors));
                if (rt.status == 1000 && rt.value != null)
                {
                    List<CustomerReportWebServiceV4.entity.AnalysisDataRes> data = (List<CustomerReportWebServiceV4.entity.AnalysisDataRes>)CLFunction.UnzipResult(rt.value);
                    return transAGAnalysisData(data);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKWValidData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Copies each service AnalysisDataRes into the entity type of the same name, keeping
        /// order. Null input gives null, and an exception anywhere drops the whole list.
        /// </summary>
        private List<NorraTor.Entity.AnalysisDataRes> transAGAnalysisData(List<CustomerReportWebServiceV4.entity.AnalysisDataRes> datas)
        {
            try
            {
                if (datas != null)
                {
                    List<NorraTor.Entity.AnalysisDataRes> listData = new List<NorraTor.Entity.AnalysisDataRes>();

                    NorraTor.Entity.AnalysisDataRes data;
                    foreach (CustomerReportWebServiceV4.entity.AnalysisDataRes a in datas)
                    {
                        data = new NorraTor.Entity.AnalysisDataRes();
                        data.AccID = a.accid;
                        data.CID = a.cid;
                        data.Click = a.click;
                        data.ClickKW = a.clickkw;
                        data.Cost = a.cost;
                        data.CostKW = a.costkw;
                        data.DateLine = a.dateline;
                        data.IMP = a.imp;
                        data.IMPKW = a.impkw;
                        data.Intvalid = a.intvalid;
                        data.MatchType = a.matchtype;
                        data.MatchType1 = a.matchtype1;
                        data.MatchType2 = a.matchtype2;
                        data.MatchType3 = a.matchtype3;
                        data.OREV = a.orev;
                        data.OREVKW = a.orevkw;
                        data.QS = a.qs;
                        data.Quality1 = a.quality1;
                        data.Quality2 = a.quality2;
                        data.Quality3 = a.quality3;
                        data.Valid = a.valid;
                        listData.Add(data);
                    }
                    return listData;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGAnalysisData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Keyword analysis for one day: timeBegin is used as both start and end date, results are
        /// not grouped by account, and type selects the statistics type. Decoding and mapping
        /// follow GetKWValidData.
        /// </summary>
        public List<NorraTor.Entity.AnalysisDataRes> GetKWAnalysisData(int[] accidint, DateTime timeBegin, STAT_TYPE type)
        {
            try
            {
                CustomerReportService cs = GetInstance();
                AnalysisOption option = new AnalysisOption();
                option.isgroupbyaccid = false;
                option.accidList = accidint;
                option.reportStatType = type;
                option.startDate = timeBegin;
                option.endDate = timeBegin;

                ByteResponse rt = cs.GetKWAnalysisData(option, UserInfoHelper.GetInstance().Account.UserCID);

                CLLog.Debug("[CustomerReportServiceDataSource.GetKWAnalysisData] - RetCode=" + rt.status + ", ErrorMessage=" + GetErrorMessage(rt.errors));

                if (rt.status == 1000 && rt.value != null)
                {
                    List<CustomerReportWebServiceV4.entity.AnalysisDataRes> analysisData = (List<CustomerReportWebServiceV4.entity.AnalysisDataRes>)CLFunction.UnzipResult(rt.value);
                    return transAGAnalysisData(analysisData);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKWAnalysisData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Sends the caller's update-time records to the service and returns what it sends back,
        /// converted to AGUpdateTimeInfo. A null input array throws inside the try and yields null.
        /// Any reply other than status 1000 with a value also yields null.
        /// </summary>
        public AGUpdateTimeInfo[] GetUpdateTime(AGUpdateTimeInfo[] agUpdateTime)
        {
            try
            {
                List<UpdateTimeInfo> datas = new List<UpdateTimeInfo>();

                for (int i = 0; i < agUpdateTime.Length; i++)
                {
                    var ath = new UpdateTimeInfo();
                    ath.cid = agUpdateTime[i].Cid;
                    ath.accid = agUpdateTime[i].Accid;
                    ath.rptDate = agUpdateTime[i].RptDate;
                    ath.updateTime = agUpdateTime[i].UpdateTime;
                    datas.Add(ath);
                }

                CustomerReportService cs = GetInstance();
                // Replaces the five-minute timeout set in GetInstance with 1,500,000 ms, which is
                // 25 minutes. This affects only this call, since the client is created per call.
                cs.Timeout = 1500000;
                UpdateTimeInfoListResponse rt = cs.GetUpdateTime(datas.ToArray(), UserInfoHelper.GetInstance().Account.UserCID);

                CLLog.Debug("[CustomerReportServiceDataSource.GetRevMinUpdateTimeByDate] - RetCode=" + rt.status + ", ErrorMessage=" + GetErrorMessage(rt.errors));

                if (rt.status == 1000 && rt.value != null)
                {
                    List<AGUpdateTimeInfo> auth = new List<AGUpdateTimeInfo>();
                    for (int i = 0; i < rt.value.Length; i++)
                    {
                        AGUpdateTimeInfo authT = new AGUpdateTimeInfo();
                        authT.Cid = rt.value[i].cid;
                        authT.Accid = rt.value[i].accid;
                        authT.RptDate = rt.value[i].rptDate;
                        authT.UpdateTime = rt.value[i].updateTime;
                        auth.Add(authT);
                        // Each returned record is logged at debug level, so the log grows with the
                        // size of the reply.
                        CLLog.Debug(string.Format("cid:{0} accid:{1} rptDate:{2} updateTime:{3}",authT.Cid,authT.Accid,authT.RptDate,authT.UpdateTime));
                    }

                    return auth.ToArray();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUpdateTime()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Joins service errors into one log string, one bracketed entry per error, each ending
        /// with a semicolon. For example, codes 1 and 2 with messages a and b give
        /// "[errorCode:1,errmsg:a];[errorCode:2,errmsg:b];". A null or empty array gives an empty
        /// string.
        /// </summary>
        private string GetErrorMessage(WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string strErrorMessage = string.Empty;
            foreach (var error in errors)
            {
                strErrorMessage += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return strErrorMessage;
        }

        /// <summary>
        /// Creates a new report service client on each call, pointed at the
        /// CustomerReportServiceAddr app setting. The client carries the current account's user ID,
        /// product ID and token in the SOAP header. It returns null when the setting is empty, and
        /// a missing key makes ToString throw, which is logged and also returns null. Callers use
        /// the result directly, so a null surfaces as an exception inside their own try blocks.
        /// </summary>
        private CustomerReportService GetInstance()
        {
            CustomerReportService cs = null;
            try
            {
                string Url = ConfigurationSettings.AppSettings["CustomerReportServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(Url))
                {
                    cs = new CustomerReportService();
                    cs.Url = Url;

                    MySoapHeader authentication = new MySoapHeader();
                    authentication.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    authentication.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    authentication.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;

                    cs.MySoapHeaderValue = authentication;
                    // Timeout is in milliseconds, so 300000 is five minutes; GetUpdateTime raises
                    // it afterwards for its own call.
                    cs.Timeout = 300000;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.customerReportService.CustomerReportService URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return cs;
        }
    }
}
