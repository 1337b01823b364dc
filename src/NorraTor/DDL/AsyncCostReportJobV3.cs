/*
 * Turns a report download task into a ReportJobInfoV3 request and submits it to the asynchronous
 * job web service, returning the job id the service gives back. The base class holds what callers
 * of that service need: a proxy whose address comes from the AsyncJobWebServiceAddr app setting
 * and whose SOAP header carries the current user's id, token and product id, plus a formatter for
 * service errors. AsyncCostReportJobV3 reads the same logged-in account through UserInfoHelper,
 * both for the proxy header and for the fields copied into the request. Set Timeout before calling
 * AddAsyncReportJob, because the value is only read while the request is being built.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;
using System.Linq;

namespace NorraTor.DDL
{
    class BaseAsyncJobWebService
    {

        /// <summary>
        /// Joins every error into one string for the debug log, each written as
        /// [errorCode:X,errmsg:Y]; with no separator between them, so two errors give two bracketed
        /// parts that each end in a semicolon; a null array gives an empty string.
        /// </summary>
        protected string GetErrorMessage(NorraTor.DDL.asyncJobWebService.WebServiceError[] errors)
        {
            if (errors == null) return string.Empty;
            string errMsg = string.Empty;
            foreach (NorraTor.DDL.asyncJobWebService.WebServiceError err in errors)
            {
                errMsg += "[errorCode:" + err.errorCode + ",errmsg:" + err.errmsg + "];";
            }
            return errMsg;
        }

        /// <summary>
        /// 当前登录用户的异步任务服务验证头
        /// </summary>
        protected NorraTor.DDL.asyncJobWebService.AsyncSoapHeader GetAsyncSoapHeader()
        {
            // Fills a header from the logged-in account; GetInstance below fills an equivalent
            // header from its parameters instead.
            NorraTor.DDL.asyncJobWebService.AsyncSoapHeader header = new NorraTor.DDL.asyncJobWebService.AsyncSoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            return header;
        }
        /// <summary>
        /// Returns a new proxy on each call, or null when the address setting is empty or reading
        /// it throws; callers must be ready for null.
        /// </summary>
        protected static NorraTor.DDL.asyncJobWebService.AsyncJobWebServiceV2 GetInstance(string userName, string token, int productId)
        {
            NorraTor.DDL.asyncJobWebService.AsyncJobWebServiceV2 proxy = null;
            try
            {
                // AppSettings gives null for a missing key and ToString then throws; the catch
                // below logs that and the method returns null.
                string addr = System.Configuration.ConfigurationSettings.AppSettings["AsyncJobWebServiceAddr"].ToString();

                if (!string.IsNullOrEmpty(addr))
                {
                    proxy = new NorraTor.DDL.asyncJobWebService.AsyncJobWebServiceV2();
                    proxy.Url = addr;
                    NorraTor.DDL.asyncJobWebService.AsyncSoapHeader asb = new NorraTor.DDL.asyncJobWebService.AsyncSoapHeader();
                    asb.Username = userName;
                    asb.ProductId = productId;
                    asb.Token = token;
                    // Setting the header on the proxy makes every call made through it send these
                    // credentials.
                    proxy.AsyncSoapHeaderValue = asb;
                }
                else
                {
                    NorraTor.Function.CLLog.Info("AsyncJobWebServiceV2 is null.");
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            return proxy;
        }

    }

    /// <summary>
    /// Submits cost report download jobs: transReportJobInfo does the field mapping and
    /// AddAsyncReportJob makes the call.
    /// </summary>
    class AsyncCostReportJobV3:BaseAsyncJobWebService,NorraTor.Interface.IAsyncReportJob
    {
        #region IAsyncReportJob 成员
        /// <summary>
        /// Sent as the job's timeout; it stays -1 unless the Timeout setter changes it, and that
        /// setter is the only writer.
        /// </summary>
        private int timeout = -1;

        public int AddAsyncReportJob(AGReportDownloadTask agTask)
        {
            // Neither a null proxy nor a null response is checked here, so both end as exceptions
            // thrown to the caller; when transReportJobInfo fails it returns null, and that null
            // is what gets submitted.
            NorraTor.DDL.asyncJobWebService.AsyncJobWebServiceV2 proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID, UserInfoHelper.GetInstance().Account.AuthHeader.Token, UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
            NorraTor.DDL.asyncJobWebService.AsyncJobIdResponse response = proxy.AddAsyncReportJobV3(transReportJobInfo(agTask), Common.UserInfoHelper.GetInstance().Account.UserCID);
            CLLog.Debug("[AsyncUnionDailyReportJob.AddAsyncReportJobV3] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
            return response.JobId;
        }

        /// <summary>
        /// Returns null for a null task, or when any step throws, after logging the exception.
        /// </summary>
        private NorraTor.DDL.asyncJobWebService.ReportJobInfoV3 transReportJobInfo(AGReportDownloadTask agReportDownloadTask)
        {
            try
            {
                if (agReportDownloadTask != null)
                {
                    NorraTor.DDL.asyncJobWebService.ReportJobInfoV3 reportJobInfo = new NorraTor.DDL.asyncJobWebService.ReportJobInfoV3();
                    // A StatementType not listed leaves reportTimeLevel at the value the new
                    // object starts with; the same holds for ReportGrain below.
                    switch (agReportDownloadTask.StatementType)
                    {
                        case "5": reportJobInfo.reportTimeLevel = 0; break;
                        case "4": reportJobInfo.reportTimeLevel = 1; break;
                        case "3": reportJobInfo.reportTimeLevel = 2; break;
                        case "8": reportJobInfo.reportTimeLevel = 3; break;
                    }

                    switch (agReportDownloadTask.ReportGrain)
                    {
                        case "2": reportJobInfo.reportStatLevel = 0; break;
                        case "10": reportJobInfo.reportStatLevel = 1; break;
                        case "11": reportJobInfo.reportStatLevel = 2; break;
                        case "14": reportJobInfo.reportStatLevel = 3; break;
                        case "12": reportJobInfo.reportStatLevel = 5; break;
                        // "99" maps to the same level as "14".
                        case "99": reportJobInfo.reportStatLevel = 3; break;
                        case "5": reportJobInfo.reportStatLevel = 10; break;
                        case "4": reportJobInfo.reportStatLevel = 9; break;
                    }
                    // TaskType 1 gives job type 15; any other TaskType gives 14.
                    if (agReportDownloadTask.TaskType == 1)
                    {
                        reportJobInfo.type = 15;
                    }
                    else
                    {
                        reportJobInfo.type = 14;
                    }
                    reportJobInfo.startDate = agReportDownloadTask.StartDate;
                    // For StatementType "3" the end is moved to the day before the same day of the
                    // next month, so an EndDate on the first of a month becomes that month's last
                    // day. If that day is today or later, it is cut to one second before today's
                    // midnight, which is 23:59:59 yesterday.
                    if (agReportDownloadTask.StatementType == "3")
                    {
                        DateTime d= agReportDownloadTask.EndDate.AddMonths(1);
                        DateTime etime = d.AddDays(-1);
                        DateTime now = DateTime.Now.Date;
                        if (etime >= now)
                        {
                            etime = now.AddSeconds(-1);
                        }
                        reportJobInfo.endDate=etime ;
                        
                    }
                    else
                    {
                        reportJobInfo.endDate = agReportDownloadTask.EndDate;
                    }
                    reportJobInfo.name = agReportDownloadTask.ReportName;
                    reportJobInfo.startTime = DateTime.Now;
                    reportJobInfo.timeout = timeout;
                    // HaveRouteData true is sent as 1 and false as -1, not 0.
                    reportJobInfo.haveRouteData = agReportDownloadTask.HaveRouteData ? 1 : -1;

                    // A null list leaves accidList unset instead of sending an empty array.
                    List<int> accidList = GetSelectedAccidList(agReportDownloadTask);
                    if (accidList != null) reportJobInfo.accidList = accidList.ToArray();
                    reportJobInfo.username = NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID; ;
                    reportJobInfo.token = NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    reportJobInfo.cid = NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID;
                    reportJobInfo.productId = NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    reportJobInfo.device = agReportDownloadTask.Device;
                    reportJobInfo.No_cache = agReportDownloadTask.NoCache;
                    return reportJobInfo;
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行transReportJobInfo()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// A null or empty AccountList gives null; otherwise the result is the Accid of each
        /// account in list order, with duplicates kept.
        /// </summary>
        private List<int> GetSelectedAccidList(AGReportDownloadTask agReportDownloadTask)
        {
            if (agReportDownloadTask.AccountList == null || agReportDownloadTask.AccountList.Count <= 0) return null;
            return agReportDownloadTask.AccountList.Select(t => t.Accid).ToList();
        }

        #endregion

        #region IAsyncReportJob 成员

        /// <summary>
        /// Write-only; the value takes effect the next time transReportJobInfo builds a request.
        /// </summary>
        public int Timeout
        {
            set
            {
                timeout = value;
            }
        }

        #endregion
    }
}
