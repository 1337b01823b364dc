/*
 * Fetches revenue route data, tracking events, click routes, column definitions and update times
 * from the revenue web service and converts them into NorraTor.Entity objects. Each public method
 * either goes through a private fetcher or calls the service itself. In both cases a fresh proxy
 * comes from GetInstance with the current user's credentials, the call passes the user's CID, the
 * result is logged, and only status 1000 is accepted. The route and tracking endpoints return a
 * zipped protobuf byte payload, which CLFunction.UnzipProtoBuf decodes into a list before mapping.
 * Exceptions are caught and logged; the route, event and update-time methods then return null,
 * while the two column-definition methods return an empty list.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Holds no fields: each call builds its own proxy, so nothing carries over between calls.
    /// </summary>
    class RevServiceDataSource
    {
        /// <summary>
        /// 获取流向数据
        /// </summary>
        public List<AGRevLevelData> GetAGRevRouteData(int[] accids, DateTime startDate, DateTime endDate,string grainName,string rptType)
        {
            try
            {
                // Null here means the fetch failed or the status was not 1000, and it leads to the
                // null return at the end.
                List<CustomerReportWebServiceV4.entity.RevLevelDataRes> levels = getAGRevRoute(accids, startDate, endDate, grainName, rptType);
                if (levels != null)
                {
                    List<AGRevLevelData> levelList=new List<AGRevLevelData>();
                    // The output keeps the order of the decoded list, one AGRevLevelData per item.
                    foreach (CustomerReportWebServiceV4.entity.RevLevelDataRes level in levels)
                    {
                        AGRevLevelData info=new AGRevLevelData();
                        info.Cid = level.cid;
                        info.EndDiff = level.enddiff;
                        List<LevelRev> revlist = new List<LevelRev>();
                        // LevelRevList is read without a null check, so an item without it throws;
                        // the catch then turns the whole call into null and drops the items
                        // already mapped.
                        for (int r = 0; r < level.LevelRevList.Count; r++)
                        {
                            LevelRev rev = new LevelRev();
                            rev.Level = level.LevelRevList[r].level;
                            rev.Orev = level.LevelRevList[r].orev;
                            rev.REV = level.LevelRevList[r].rev;
                            revlist.Add(rev);
                        }
                        info.LevelRevList = revlist;
                        info.StartDiff = level.startdiff;
                        info.Uid = level.uid;
                        // Ukey is taken from the service field src3.
                        info.Ukey = level.src3;
                        info.Uname = level.uname;
                        levelList.Add(info);
                    }
                    return levelList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGRevRouteData()时发生错误！", ex);
            }
            return null;
        }
        /// <summary>
        /// Builds a ReportOption from the arguments and fetches the zipped route data. It returns
        /// null on a status other than 1000, on a null payload, or on any exception, including the
        /// one a null proxy from GetInstance causes.
        /// </summary>
        private List<CustomerReportWebServiceV4.entity.RevLevelDataRes> getAGRevRoute(int[] accids, DateTime startDate, DateTime endDate, string grainName, string rptType)
        {
            try
            {
                List<CustomerReportWebServiceV4.entity.RevLevelDataRes> levels = null;
                revService.RevWebService proxy = GetInstance();
                revService.ReportOption param = new revService.ReportOption();
                // grainName is matched against four fixed labels ("计划", "单元", "关键词", "创意"); any
                // other text leaves reportStatLevel as the new ReportOption holds it.
                switch (grainName)
                {
                    case "计划":
                        param.reportStatLevel=revService.STAT_LEVEL.AD1;
                        break;
                    case "单元":
                        param.reportStatLevel = revService.STAT_LEVEL.AD2;
                        break;
                    case "关键词":
                        param.reportStatLevel = revService.STAT_LEVEL.AD3;
                        break;
                    case "创意":
                        param.reportStatLevel = revService.STAT_LEVEL.IDEA;
                        break;
                }
                // rptType uses the same codes as StatementType in AsyncCostReportJobV3: "5" gives
                // DAY, "4" WEEK, "3" MONTH and "8" SUM; any other value leaves reportTimeLevel
                // unset.
                switch (rptType)
                {
                    case "5":
                        param.reportTimeLevel = revService.TIME_LEVEL.DAY;
                        break;
                    case "4":
                        param.reportTimeLevel = revService.TIME_LEVEL.WEEK;
                        break;
                    case "3":
                        param.reportTimeLevel = revService.TIME_LEVEL.MONTH;
                        break;
                    case "8":
                        param.reportTimeLevel = revService.TIME_LEVEL.SUM;
                        break;
                }
                param.accidList = accids;
                // The dates go to the service exactly as given, with no month-end adjustment like
                // the one in AsyncCostReportJobV3.
                param.startDate = startDate;
                param.endDate = endDate;
                param.revDateMode = 1;//与服务端约定的取值
                revService.ByteResponse response = proxy.GetZipRevRoute(param, Common.UserInfoHelper.GetInstance().Account.UserCID);
                // --- log
                CLLog.Debug("[RevServiceDataSource.getAGRevRoute] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage( response.errors));
                // --- log
                if (response.status == 1000 && response.value != null)
                {
                    // UnzipProtoBuf decodes the bytes straight into the service entity list; a
                    // decode error is caught below like any other exception.
                    levels = CLFunction.UnzipProtoBuf<List<CustomerReportWebServiceV4.entity.RevLevelDataRes>>(response.value);
                    return levels;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getAGRevRoute()时发生错误！", ex);
            }
            return null;
        }

        #region  追踪点

        /// <summary>
        /// preSymbol only matters for events whose rkey is null or empty, which are named from
        /// preSymbol and their position; every other field is copied as it comes.
        /// </summary>
        public List<AGTrackingEvt> GetTrackingEventData(DateTime startDate, DateTime endDate, int[] eids,string preSymbol)
        {
            try
            {
                List<CustomerReportWebServiceV4.entity.TrackEvtDataRes> levels = getTrackingEvent(startDate, endDate, eids);
                if (levels != null)
                {
                    List<AGTrackingEvt> levelList = new List<AGTrackingEvt>();
                    // eventIndex counts every event, named or not. A blank rkey at position 3 with
                    // preSymbol "T" becomes "T3", not the count of blank keys so far.
                    int eventIndex = 0;
                    foreach (CustomerReportWebServiceV4.entity.TrackEvtDataRes level in levels)
                    {
                        AGTrackingEvt info = new AGTrackingEvt();
                        string name = level.rkey;
                        if (string.IsNullOrEmpty(level.rkey))
                        {
                            name = preSymbol + eventIndex.ToString();
                        }
                        
                            info.Rkey =  name;
                            info.Ukey = level.ukey;
                            info.EvtDateTime = level.evtdatetime;
                            info.EvenTid = level.eventid;
                            info.Evtp1 = level.evtp1;
                            info.Evtp2 = level.evtp2;
                            info.Evtp3 = level.evtp3;
                            info.Evtp4 = level.evtp4;
                            info.IndateTime = level.indatetime;
                            info.AccName = level.accname;
                            // Des2 to Des5 are filled from media, des1, des2 and des3, so each Des
                            // number is one above the service field it comes from, with media
                            // first.
                            info.Des2 = level.media;
                            info.Des3 = level.des1;
                            info.Des4 = level.des2;
                            info.Des5 = level.des3;
                            info.Uname = level.uname;

                           
                            levelList.Add(info);
                            eventIndex++;
                    }
                    return levelList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Returns null unless the status is 1000 and a payload came back; the response is logged
        /// before that check, so failed calls still show their errors.
        /// </summary>
        private List<CustomerReportWebServiceV4.entity.TrackEvtDataRes> getTrackingEvent(DateTime startDate, DateTime endDate, int[] eids)
        {
            try
            {
                List<CustomerReportWebServiceV4.entity.TrackEvtDataRes> tklist = null;
                revService.RevWebService proxy = GetInstance();
                revService.ByteResponse response = proxy.GetZipTrackingEvent(startDate, endDate, eids, Common.UserInfoHelper.GetInstance().Account.UserCID, 2);
                
                // --- log
                CLLog.Debug("[RevServiceDataSource.getTrackingEvent] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                // --- log

                if (response.status == 1000 && response.value != null)
                {
                    tklist = CLFunction.UnzipProtoBuf<List<CustomerReportWebServiceV4.entity.TrackEvtDataRes>>(response.value);
                    return tklist;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEvent()时发生错误！", ex);
            }
            
            return null;
        }

        #endregion

        #region 点击流向
        /// <summary>
        /// Maps each click route to a ClickLevel whose LevelClickList is never null: when the
        /// service sends no LevelClicklist, the result gets an empty list.
        /// </summary>
        public List<NorraTor.Entity.ClickLevel> GetTrackingEventRouteData(DateTime startDate,DateTime endDate,int[] eids)
        {
            try
            {
                List<CustomerReportWebServiceV4.entity.ClickLevelDataResV1> levels = getTrackingEventRoute(startDate,endDate,eids);

                if (levels != null)
                {
                    
                    List<NorraTor.Entity.ClickLevel> levelList = new List<NorraTor.Entity.ClickLevel>();
                    
                    foreach (CustomerReportWebServiceV4.entity.ClickLevelDataResV1  level in levels)
                    {
                        NorraTor.Entity.ClickLevel cl = new NorraTor.Entity.ClickLevel();
                        cl.Rkey = level.rkey;
                        List<LevelClick> lvclist = new List<LevelClick>();
                        if (level.LevelClicklist != null)
                        {
                            foreach (CustomerReportWebServiceV4.entity.LevelClickV1 cllist in level.LevelClicklist)
                            {
                                NorraTor.Entity.LevelClick lvc = new NorraTor.Entity.LevelClick();
                                lvc.Level = cllist.level;
                                lvc.IndateTime = cllist.indatetime;
                                lvc.AccName = cllist.accname;
                               
                                // Uses the same Des shift as GetTrackingEventData: media goes to
                                // Des2, and des1 to des3 go to Des3 to Des5.
                                lvc.Des2 = cllist.media;
                                lvc.Des3 = cllist.des1;
                                lvc.Des4 = cllist.des2;
                                lvc.Des5 = cllist.des3;
                                lvc.Uname = cllist.uname;
                                lvclist.Add(lvc);
                            }
                        }
                        cl.LevelClickList = lvclist;
                        
                        levelList.Add(cl);
                    }
                    return levelList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventRouteData()时发生错误！", ex);
            }
            return null;
        }
        /// <summary>
        /// Same flow as getTrackingEvent, but against the V1 route endpoint, and it decodes
        /// ClickLevelDataResV1 items.
        /// </summary>
        private List<CustomerReportWebServiceV4.entity.ClickLevelDataResV1> getTrackingEventRoute(DateTime startDate, DateTime endDate,int[] eids)
        {
            try
            {
                List<CustomerReportWebServiceV4.entity.ClickLevelDataResV1> clist = null;
                revService.RevWebService proxy = GetInstance();
                revService.ByteResponse response = proxy.GetZipTrackingEventRouteV1(startDate, endDate, eids, Common.UserInfoHelper.GetInstance().Account.UserCID, 2);
                
                // --- log
                CLLog.Debug("[RevServiceDataSource.GetZipTrackingEventRouteV1] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                // --- log
                if (response.status == 1000 && response.value != null)
                {
                    clist = CLFunction.UnzipProtoBuf<List<CustomerReportWebServiceV4.entity.ClickLevelDataResV1>>(response.value);
                    return clist;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventRoute()时发生错误！", ex);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Moves startTime back from its own date by the span the level code names; a code not
        /// listed leaves both values untouched. With "0", a start at any moment of a day becomes
        /// midnight six days earlier, so that day and the six before it make seven days.
        /// </summary>
        private void getTime(ref DateTime startTime, ref DateTime endTime, string trackingEvtTimeLevel)
        {
            switch (trackingEvtTimeLevel)
                {
                    case "0"://最近7天
                        startTime = startTime.Date.AddDays(-6);
                        endTime = startTime.Date;
                        break;
                    case "1"://最近14天
                        startTime = startTime.Date.AddDays(-13);
                        endTime = startTime.Date;
                        break;
                    case "2"://最近1个月
                        startTime = startTime.Date.AddMonths(-1).AddDays(1);
                        endTime = startTime.Date;
                        break;
                    case "3"://最近3个月
                        startTime = startTime.Date.AddMonths(-2).AddDays(1);
                        endTime = startTime.Date;
                        break;
                    case "4"://最近6个月
                        startTime = startTime.Date.AddMonths(-6).AddDays(1);
                        endTime = startTime.Date;
                        break;
                    case "5"://最近1年
                        startTime = startTime.Date.AddYears(-1).AddDays(1);
                        endTime = startTime.Date;
                        break;
                }
        }



        /// <summary>
        /// 从服务获取全局自定义指标列表
        /// 包含基础指标和流向默认指标
        /// </summary>
        public List<AGRevDef> GetCustomCols()
        {
            // Created before the try, so callers get an empty list rather than null on failure or
            // when the service returns nothing.
            List<AGRevDef> levelList = new List<AGRevDef>();
            try
            {
                revService.RevDef[] levels = getCustomCols();
                if (levels != null && levels.Length>0)
                {
                    AGRevDef info;
                    // Each RevDef maps one to one onto an AGRevDef, in the service's order.
                    for (int i = 0; i < levels.Length; i++)
                    {
                        info = new AGRevDef();
                        info.Cal = levels[i].cal;
                        info.Eid = levels[i].eid;
                        info.Name = levels[i].name;
                        info.RevIndex = levels[i].revIndex;
                        info.ValType = levels[i].valtype;
                        levelList.Add(info);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetCustomCols()时发生错误！", ex);
            }
            return levelList;
        }

        /// <summary>
        /// This checks only the status, unlike the route fetchers, so a 1000 response with a null
        /// value passes null up, and GetCustomCols treats that as empty.
        /// </summary>
        private revService.RevDef[] getCustomCols()
        {
            try
            {
                revService.RevWebService proxy = GetInstance();
                revService.RevDefListResponse response = proxy.GetRevDef(Common.UserInfoHelper.GetInstance().Account.UserCID);
                // --- log
                CLLog.Debug("[RevServiceDataSource.getCustomCols] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                // --- log
                if (response.status == 1000)
                {
                    return response.value;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getCustomCols()时发生错误！", ex);
            }
            return null;
        }


        /// <summary>
        /// 获取自定义流向Eid指标列表
        /// </summary>
        public List<AGNewRevDetailDef> GetEidColumns()
        {
            // As in GetCustomCols, failure or no data gives an empty list.
            List<AGNewRevDetailDef> levelList = new List<AGNewRevDetailDef>();
            try
            {
                revService.NewRevDetailDef[] levels = getEidColumns();
                if (levels != null && levels.Length > 0)
                {
                    AGNewRevDetailDef info;
                    for (int i = 0; i < levels.Length; i++)
                    {
                        info = new AGNewRevDetailDef();
                        info.Eid = levels[i].eid;
                        info.Ename = levels[i].ename;
                        info.Evtp1 = levels[i].evtp1;
                        info.Evtp2 = levels[i].evtp2;
                        info.Evtp3 = levels[i].evtp3;
                        info.Evtp4 = levels[i].evtp4;
                        info.ValType1 = levels[i].valtype1;
                        info.ValType2 = levels[i].valtype2;
                        info.ValType3 = levels[i].valtype3;
                        info.ValType4 = levels[i].valtype4;
                        levelList.Add(info);
                    }

                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetEidColumns()时发生错误！", ex);
            }
            return levelList;
        }

        /// <summary>
        /// Returns response.value unchanged on status 1000, even when it is null.
        /// </summary>
        private revService.NewRevDetailDef[] getEidColumns()
        {
            try
            {
                revService.RevWebService proxy = GetInstance();
                revService.NewRevDetailDefListResponse response = proxy.GetRevDetailDef(Common.UserInfoHelper.GetInstance().Account.UserCID);
                // --- log
                CLLog.Debug("[RevServiceDataSource.getEidColumns] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                // --- log
                if (response.status == 1000)
                {
                    return response.value;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getEidColumns()时发生错误！", ex);
            }
            return null;
        }


        /// <summary>
        /// Sends each Cid and RptDate pair to the service and maps the answers back, adding Accid
        /// and UpdateTime. A null input array throws in the loop and, like a status other than 1000
        /// or a null value, ends in a null return.
        /// </summary>
        public AGUpdateTimeInfo[] GetRevMinUpdateTimeByDate(AGUpdateTimeInfo[] agUpdateTime)
        {
            try
            {
                
                // Only Cid and RptDate are copied; any Accid or UpdateTime on the input entries is
                // not sent.
                List<revService.UpdateTimeInfo> revUpdateTime = new List<revService.UpdateTimeInfo>();
                for (int i = 0; i < agUpdateTime.Length; i++)
                {
                    revService.UpdateTimeInfo utf = new revService.UpdateTimeInfo();
                    utf.cid = agUpdateTime[i].Cid;
                    utf.rptDate = agUpdateTime[i].RptDate;
                    revUpdateTime.Add(utf);
                }
                revService.RevWebService proxy = GetInstance();
                revService.UpdateTimeInfoListResponse response = proxy.GetRevMinUpdateTimeByDate(revUpdateTime.ToArray(), Common.UserInfoHelper.GetInstance().Account.UserCID);
                // --- log
                CLLog.Debug("[RevServiceDataSource.GetRevMinUpdateTimeByDate] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                if (response.status == 1000) 
                {
                    if (response.value != null)
                    {
                        List<AGUpdateTimeInfo> AguTimeList = new List<AGUpdateTimeInfo>();
                        // The result is built from the response alone, so its length and order
                        // follow the service, not the input array.
                        for (int i = 0; i < response.value.Length; i++)
                        {
                            AGUpdateTimeInfo auf=new AGUpdateTimeInfo();
                            auf.Cid=response.value[i].cid;
                            auf.Accid = response.value[i].accid;
                            auf.RptDate = response.value[i].rptDate;
                            auf.UpdateTime = response.value[i].updateTime;
                            AguTimeList.Add(auf);
                        }

                        return AguTimeList.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUpdateTime()时发生错误！", ex);
            }
            return null;
        }


        /// <summary>
        /// Same format as BaseAsyncJobWebService.GetErrorMessage but for the revService error type;
        /// this class does not derive from that base.
        /// </summary>
        private string GetErrorMessage(revService.WebServiceError[] errors)
        {
            if (errors == null) return string.Empty;
            string errMsg = string.Empty;
            foreach (revService.WebServiceError err in errors)
            {
                errMsg += "[errorCode:" + err.errorCode + ",errmsg:" + err.errmsg + "];";
            }
            return errMsg;
        } 

        /// <summary>
        /// Builds a new proxy on each call, with a 300000 ms (five minute) request timeout and the
        /// current user's id, product id and token in the SOAP header. Returns null when the
        /// RevWebServiceAddr setting is empty or missing: a missing key throws on ToString and is
        /// logged. Callers then throw on the null proxy inside their own try blocks.
        /// </summary>
        private revService.RevWebService GetInstance()
        {
            revService.RevWebService proxy = null;
            try
            {
                string addr = System.Configuration.ConfigurationSettings.AppSettings["RevWebServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(addr))
                {
                    proxy = new revService.RevWebService();
                    proxy.Timeout = 300000;
                    proxy.Url = addr;
                    revService.MySoapHeader msh = new revService.MySoapHeader();
                    msh.Username = Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    msh.ProductId = Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    msh.Token = Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    proxy.MySoapHeaderValue = msh;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.revService.RevWebService URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return proxy;
        }
    }
}
