/*
 * Turns an AGReportDownloadTask into an asynchronous report job on the remote job service and
 * returns the job id the service assigns. AddAsyncReportJob chooses one of two request shapes by
 * the task's ReportGrain string, builds it with the matching Trans method, and submits it with the
 * current account's CID. Both builders copy credentials from the shared UserInfoHelper account and
 * map the grain and StatementType strings to numeric levels. They also attach the selected account
 * ids and the timeout from the write-only Timeout property, so Timeout must be set before the job
 * is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Interface;
using NorraTor.DDL.asyncJobWebService;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;


namespace NorraTor.DDL
{
    class AsyncUnionReportJob : BaseAsyncJobWebService, IAsyncReportJob
    {
        /// <summary>
        /// Stays -1 until Timeout is set. It is read only when a job info object is built, so a
        /// later change does not reach jobs already submitted.
        /// </summary>
        private Int32 timeout = -1;

        public Int32 Timeout
        {
            set
            {
                this.timeout = value;
            }
        }

        /// <summary>
        /// 添加网盟异步报表下载任务
        /// </summary>
        /// <returns></returns>
        public Int32 AddAsyncReportJob(AGReportDownloadTask agTask)
        {
            // The proxy comes from the base class, built with the current account's user id, token
            // and product id. The same account supplies the CID sent with each submit.
            NorraTor.DDL.asyncJobWebService.AsyncJobWebServiceV2 asyncJobWebServiceV2 =
               GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
               UserInfoHelper.GetInstance().Account.AuthHeader.Token,
               UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

            int jobId = -1;
            AsyncJobIdResponse response;

            // Only eight grain strings lead to a request: 15, 16, 17 and 19 use the web request
            // shape, and 2, 10, 11 and 18 use the plain one. Any other grain, including null,
            // skips both branches, and the method returns -1 without calling the service.
            if (agTask.ReportGrain == "15" || agTask.ReportGrain == "16" || agTask.ReportGrain == "17" || agTask.ReportGrain == "19")
            {
                response = asyncJobWebServiceV2.AddAsyncWebNetWorkReportJob(TransWebNetWorkReportJobInfo(agTask), UserInfoHelper.GetInstance().Account.UserCID);
                // The status and errors are logged, and the returned id is passed back as is; the
                // status is not checked first.
                CLLog.Debug("[AsyncUnionReportJob.AddAsyncWebNetWorkReportJob] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));

                jobId = response.JobId;
            }
            else if (agTask.ReportGrain == "2" || agTask.ReportGrain == "10" || agTask.ReportGrain == "11" || agTask.ReportGrain == "18")
            {
                response = asyncJobWebServiceV2.AddAsyncNetWorkReportJob(TransNetWorkReportJobInfo(agTask), UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[AsyncUnionReportJob.AddAsyncNetWorkReportJob] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));

                jobId = response.JobId;
            }


            return jobId;
        }


        /// <summary>
        /// 传化网盟异步任务对象，将网盟报表全集下载任务中需要的传递参数添加进去
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        private NetWorkReportJobInfo TransNetWorkReportJobInfo(AGReportDownloadTask agReportDownloadTask)
        {
            // Stays null when the task is null. Errors while building are logged instead of
            // thrown, so no exception leaves this method.
            NetWorkReportJobInfo networkReport = null;

            try
            {
                if (agReportDownloadTask != null)
                {
                    networkReport = new NetWorkReportJobInfo();
                    networkReport.username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    networkReport.token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    networkReport.cid = UserInfoHelper.GetInstance().Account.UserCID;
                    networkReport.productId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;

                    networkReport.name = agReportDownloadTask.ReportName;
                    // startTime records when the request is built, separately from the report's
                    // own startDate to endDate range.
                    networkReport.startTime = DateTime.Now;
                    networkReport.startDate = agReportDownloadTask.StartDate;

                    //需求时间范围为单月，截止时间为月截止日期
                    if (agReportDownloadTask.StatementType == "3")
                    {
                        // For StatementType 3 the end date moves forward one month and then back
                        // one day. An EndDate on the 1st of a month becomes the last day of that
                        // month, while one on the 15th becomes the 14th of the next month.
                        networkReport.endDate = agReportDownloadTask.EndDate.AddMonths(1).AddDays(-1);
                    }
                    //否则为默认时间
                    else {
                        networkReport.endDate = agReportDownloadTask.EndDate;
                    }


                    // Maps grains 2, 10, 11 and 18 to stat levels 0 to 3 in that order. An
                    // unlisted grain leaves reportStatLevel unassigned.
                    switch (agReportDownloadTask.ReportGrain)
                    {
                        case "2":
                            networkReport.reportStatLevel = 0;
                            break;
                        case "10":
                            networkReport.reportStatLevel = 1;
                            break;
                        case "11":
                            networkReport.reportStatLevel = 2;
                            break;
                        case "18":
                            networkReport.reportStatLevel = 3;
                            break;
                    }

                    // Maps StatementType 5, 4, 3 and 8 to time levels 0 to 3 in that order. Any
                    // other value leaves reportTimeLevel unassigned.
                    switch (agReportDownloadTask.StatementType)
                    {
                        case "5":
                            networkReport.reportTimeLevel = 0;
                            break;
                        case "4":
                            networkReport.reportTimeLevel = 1;
                            break;
                        case "3":
                            networkReport.reportTimeLevel = 2;
                            break;
                        case "8":
                            networkReport.reportTimeLevel = 3;
                            break;
                    }
                    // Fixed type code for this request shape; TransWebNetWorkReportJobInfo sets 9
                    // instead.
                    networkReport.type = 7;

                    List<int> accidList = GetSelectedAccidList(agReportDownloadTask);
                    // A null list from GetSelectedAccidList is sent as a null array, not an empty
                    // one.
                    networkReport.accidList = accidList != null ? accidList.ToArray() : null;
                    networkReport.timeout = this.timeout;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error("执行网盟报表下载TransNetWorkReportJobInfo()时出现错误，错误原因为：", exp);
            }

            return networkReport;
        }

        /// <summary>
        /// Builds the request for grains 15, 16, 17 and 19 with the same end-date and time-level
        /// rules as TransNetWorkReportJobInfo. It differs only in the request type, in which grain
        /// strings map to stat levels 0 to 3, and in type code 9.
        /// </summary>
        private WebNetWorkReportJobInfo TransWebNetWorkReportJobInfo(AGReportDownloadTask agReportDownloadTask)
        {
            WebNetWorkReportJobInfo networkReport = null;

            try
            {
                if (agReportDownloadTask != null)
                {
                    networkReport = new WebNetWorkReportJobInfo();
                    networkReport.username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    networkReport.token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    networkReport.cid = UserInfoHelper.GetInstance().Account.UserCID;
                    networkReport.productId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;

                    networkReport.name = agReportDownloadTask.ReportName;
                    networkReport.startTime = DateTime.Now;
                    networkReport.startDate = agReportDownloadTask.StartDate;

                    //需求时间范围为单月，截止时间为月截止日期
                    if (agReportDownloadTask.StatementType == "3")
                    {
                        networkReport.endDate = agReportDownloadTask.EndDate.AddMonths(1).AddDays(-1);
                    }
                    //否则为默认时间
                    else
                    {
                        networkReport.endDate = agReportDownloadTask.EndDate;
                    }


                    switch (agReportDownloadTask.ReportGrain)
                    {
                        case "15":
                            networkReport.reportStatLevel = 0;
                            break;
                        case "16":
                            networkReport.reportStatLevel = 1;
                            break;
                        case "17":
                            networkReport.reportStatLevel = 2;
                            break;
                        case "19":
                            networkReport.reportStatLevel = 3;
                            break;
                    }

                    switch (agReportDownloadTask.StatementType)
                    {
                        case "5":
                            networkReport.reportTimeLevel = 0;
                            break;
                        case "4":
                            networkReport.reportTimeLevel = 1;
                            break;
                        case "3":
                            networkReport.reportTimeLevel = 2;
                            break;
                        case "8":
                            networkReport.reportTimeLevel = 3;
                            break;
                    }
                    networkReport.type = 9;

                    List<int> accidList = GetSelectedAccidList(agReportDownloadTask);
                    networkReport.accidList = accidList != null ? accidList.ToArray() : null;
                    networkReport.timeout = this.timeout;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error("执行网盟报表下载TransWebNetWorkReportJobInfo()时出现错误，错误原因为：", exp);
            }

            return networkReport;
        }


        /// <summary>
        /// 获取下载的AccountInfo账户列表id集合
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedAccidList(AGReportDownloadTask agReportDownloadTask)
        {
            //选择的账户集合为空，则不选报表下载子集
            if (agReportDownloadTask.AccountList == null || agReportDownloadTask.AccountList.Count <= 0) return null;

            // Projects each selected account to its Accid, keeping list order and any duplicate
            // ids.
            return agReportDownloadTask.AccountList.Select(t => t.Accid).ToList();
        }
    }
}
