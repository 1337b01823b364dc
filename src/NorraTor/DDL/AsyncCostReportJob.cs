/*
 * Builds asynchronous report jobs and submits them to a remote SOAP service. AddAsyncReportJob
 * creates an AsyncJobWebServiceV2 client and attaches the SOAP header from the base class. It then
 * sends the ReportJobInfo that transReportJobInfo derives from a download task, along with the
 * current user's CID. The conversion reads account ids and credentials from the shared
 * user/account singleton. It also copies the timeout last given to the Timeout setter, so that
 * setter must run before a job is added if -1 is not wanted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.DDL.asyncJobWebService;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    class AsyncCostReportJob : BaseAsyncJobWebService, NorraTor.Interface.IAsyncReportJob
    {
        /// <summary>
        /// Only settable through Timeout; stays -1 until set, and every job built afterwards copies
        /// it unchanged.
        /// </summary>
        private int timeout = -1;
        public int Timeout{
            set
            {
                timeout = value;
            }
        }

        public int AddAsyncReportJob(NorraTor.Entity.AGReportDownloadTask agTask)
        {
            // A new client is made per call, and the header is set before the remote call so the
            // request carries it.
            AsyncJobWebServiceV2 remoteService = new AsyncJobWebServiceV2();
            remoteService.AsyncSoapHeaderValue = GetAsyncSoapHeader();
            // The job passed here is null when the task is null or when the conversion throws.
            return remoteService.AddAsyncReportJob(transReportJobInfo(agTask), UserInfoHelper.GetInstance().Account.UserCID);
        }

        /// <summary>
        /// Maps task fields to the service's job record through fixed lookup cases. Returns null
        /// for a null task or on any exception; the exception is logged, not rethrown.
        /// </summary>
        private ReportJobInfo transReportJobInfo(AGReportDownloadTask agReportDownloadTask)
        {
            try
            {
                if (agReportDownloadTask != null)
                {
                    ReportJobInfo reportJobInfo = new ReportJobInfo();
                    //报表时间粒度
                    switch (agReportDownloadTask.StatementType)
                    {
                        // A StatementType outside these four cases leaves reportTimeLevel at
                        // whatever value a new ReportJobInfo starts with.
                        case "5":
                            reportJobInfo.reportTimeLevel = 0;
                            break;
                        case "4":
                            reportJobInfo.reportTimeLevel = 1;
                            break;
                        case "3":
                            reportJobInfo.reportTimeLevel = 2;
                            break;
                        case "8":
                            reportJobInfo.reportTimeLevel = 3;
                            break;
                    }

                    //REPORT_STAT_LEVEL_ACCOUNT  帐户 = 0;
                    //REPORT_STAT_LEVEL_UNIT  单元 = 1;
                    //REPORT_STAT_LEVEL_KEYWORD  关键词 = 2;
                    //REPORT_STAT_LEVEL_ACCOUNT_REGION  帐户地域 = 3;
                    //REPORT_STAT_LEVEL_KEYWORD_REGION  关键词地域=5;

                    switch (agReportDownloadTask.ReportGrain)
                    {
                        // Both "14" and "99" map to 3; an unlisted grain leaves reportStatLevel at
                        // its initial value.
                        case "2":
                            reportJobInfo.reportStatLevel = 0;
                            break;
                        case "10":
                            reportJobInfo.reportStatLevel = 1;
                            break;
                        case "11":
                            reportJobInfo.reportStatLevel = 2;
                            break;
                        case "14":
                            reportJobInfo.reportStatLevel = 3;
                            break;
                        case "12":
                            reportJobInfo.reportStatLevel = 5;
                            break;
                        case "99":
                            reportJobInfo.reportStatLevel = 3;
                            break;
                    }
                    
                    // Any TaskType other than 1, including 0, becomes type 2.
                    if (agReportDownloadTask.TaskType == 1)
                    {
                        reportJobInfo.type = 5;
                    }
                    else
                    {
                        reportJobInfo.type = 2;
                    }

                    reportJobInfo.startDate = agReportDownloadTask.StartDate;
                    // Adding a month and then subtracting a day gives the day before the same date
                    // next month. From the 1st of a 30-day month this gives the 30th, the last day
                    // of that month.
                    if (agReportDownloadTask.StatementType == "3")
                    {
                        reportJobInfo.endDate = agReportDownloadTask.EndDate.AddMonths(1).AddDays(-1);
                    }
                    else
                    {
                        reportJobInfo.endDate = agReportDownloadTask.EndDate;
                    }
                    reportJobInfo.name = agReportDownloadTask.ReportName;
                    reportJobInfo.startTime = DateTime.Now;
                    reportJobInfo.timeout = this.timeout;
                    // The flag is sent as 1 or -1, not as 0 or 1.
                    reportJobInfo.haveRouteData = (agReportDownloadTask.HaveRouteData ? 1 : -1);

                    // Names are matched in AccName order, and each takes the first account with
                    // the same name. Unknown names are skipped, and repeated names give repeated
                    // ids. A null account list or an empty or null name list yields an empty
                    // array.
                    List<int> accidList = new List<int>();
                    List<ZallaBexInfo> zallaBexInfoList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                    if (zallaBexInfoList != null)
                    {
                        if (agReportDownloadTask.AccName!=null&&agReportDownloadTask.AccName.Count > 0)
                        {
                            for (int i = 0; i < agReportDownloadTask.AccName.Count; i++)
                            {
                                foreach (ZallaBexInfo zallaBexInfo in zallaBexInfoList)
                                {
                                    if (zallaBexInfo.Accname == agReportDownloadTask.AccName[i])
                                    {
                                        accidList.Add(zallaBexInfo.Accid);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    reportJobInfo.accidList = accidList.ToArray();
                    // The credentials and product id come from the same account singleton as the
                    // CID that AddAsyncReportJob sends alongside the job.
                    reportJobInfo.username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    reportJobInfo.password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
                    reportJobInfo.cid = UserInfoHelper.GetInstance().Account.UserCID;
                    reportJobInfo.productId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;

                    return reportJobInfo;
                }
            }
            catch (Exception e)
            {
                CLLog.Error("执行transReportJobInfo()时发生错误！", e);
            }
            return null;
        }
    }
}
