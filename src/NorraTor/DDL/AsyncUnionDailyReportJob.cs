/*
 * Submits an asynchronous report job for the current signed-in account and returns the job id that
 * the service assigns. AddAsyncReportJob turns the download task into a WebNetWorkReportJobInfo
 * through TransWebNetWorkReportJobInfo, which copies the credentials, dates and selected account
 * ids, maps the task's string codes to numeric levels and adds the stored timeout. Credentials are
 * read from the UserInfoHelper singleton both when the service is created and when the job body is
 * filled. Set Timeout before submitting, because its value is copied into the job when it is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.DDL.asyncJobWebService;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;

namespace NorraTor.DDL
{
    class AsyncUnionDailyReportJob : BaseAsyncJobWebService, IAsyncReportJob
    {
        /// <summary>
        /// Read only when a job is built, so a later Timeout assignment does not change jobs
        /// already submitted.
        /// </summary>
        private int timeout = -1;  //设置超时为 -1代表会采用系统默认的超时时间
        /// <summary>
        /// AsyncJobWebServiceV2 接口类 AddAsyncReportJob 接口的实现
        /// </summary>
        /// <param name="agTask"></param>
        /// <returns></returns>
        public int AddAsyncReportJob(AGReportDownloadTask agTask)
        {
            AsyncJobWebServiceV2 service = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID, UserInfoHelper.GetInstance().Account.AuthHeader.Token, UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
            // The customer id goes both into the job body and into this second argument.
            asyncJobWebService.AsyncJobIdResponse response = service.AddAsyncWebNetWorkReportJob(TransWebNetWorkReportJobInfo(agTask), UserInfoHelper.GetInstance().Account.UserCID);
            // The status and errors are only logged; JobId is returned whatever the status, so
            // callers must judge the returned id themselves.
            CLLog.Debug("[AsyncUnionDailyReportJob.AddAsyncReportJob] - RetCode=" + response.status + ", ErrorMessage=" + GetErrorMessage(response.errors));
            return response.JobId;
        }

        /// <summary>
        /// 转成 WebNetWorkReportJobInfo 实体
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        private WebNetWorkReportJobInfo TransWebNetWorkReportJobInfo(AGReportDownloadTask agReportDownloadTask)
        {
            // Stays null when the task is null, and that null is what gets submitted.
            WebNetWorkReportJobInfo jobInfo = null;
            try
            {
                if (agReportDownloadTask != null)
                {
                    jobInfo = new WebNetWorkReportJobInfo();
                    jobInfo.username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    jobInfo.token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    jobInfo.productId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    jobInfo.cid = UserInfoHelper.GetInstance().Account.UserCID;
                    jobInfo.name = agReportDownloadTask.ReportName;
                    // Stamped with the local clock when the job is built; the task's own dates go
                    // into startDate and endDate.
                    jobInfo.startTime = DateTime.Now;
                    jobInfo.startDate = agReportDownloadTask.StartDate;
                    jobInfo.endDate = agReportDownloadTask.EndDate;
                    // ReportGrain is mapped by exact string match; for example "16" gives
                    // reportStatLevel 1. Any other value leaves reportStatLevel at its default.
                    switch (agReportDownloadTask.ReportGrain)
                    {
                        case "15":
                            jobInfo.reportStatLevel = 0;
                            break;
                        case "16":
                            jobInfo.reportStatLevel = 1;
                            break;
                        case "17":
                            jobInfo.reportStatLevel = 2;
                            break;
                        case "19":
                            jobInfo.reportStatLevel = 3;
                            break;
                    }
                    // The order is reversed here: "5" gives 0 and "3" gives 2. Any code not listed
                    // leaves reportTimeLevel at its default.
                    switch (agReportDownloadTask.StatementType)
                    {
                        case "5":
                            jobInfo.reportTimeLevel = 0;
                            break;
                        case "4":
                            jobInfo.reportTimeLevel = 1;
                            break;
                        case "3":
                            jobInfo.reportTimeLevel = 2;
                            break;
                        case "8":
                            jobInfo.reportTimeLevel = 3;
                            break;
                    }
                    // The value 8 picks an entry from the list of promotion types at the end of
                    // the class.
                    jobInfo.type = 8;
                    // An empty or null AccountList makes GetSelectedAccidList return null, and
                    // accidList is then left null while timeout is still set below.
                    List<int> selectedAccids = GetSelectedAccidList(agReportDownloadTask);
                    jobInfo.accidList = selectedAccids == null ? null : selectedAccids.ToArray();//获取选中的 AccountDayReportInfo对象中的ID
                    jobInfo.timeout = this.timeout;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the caller may get a partly filled
                // object with the fields set before the failure.
                CLLog.Error("执行网盟报表下载TransWebNetWorkReportJobInfo()时出现错误，错误原因为：", ex);
            }
            return jobInfo;
        }

        /// <summary>
        /// 获取选中的 AccountDayReportInfo对象中的ID
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        private List<int> GetSelectedAccidList(AGReportDownloadTask agReportDownloadTask)
        {
            if (agReportDownloadTask.AccountList == null || agReportDownloadTask.AccountList.Count <= 0)
                return null;
            // Keeps the list order and any duplicate Accid values, so the array sent to the
            // service matches AccountList one to one.
            return agReportDownloadTask.AccountList.Select(t => t.Accid).ToList<int>();
        }

        /// <summary>
        /// AsyncJobWebServiceV2 接口类 AddAsyncReportJob 接口中最后一个入参，用于注入异步任务超时时间
        /// </summary>
        public int Timeout { set { this.timeout = value; } }
        //推广类型：0推广业绩报表 1网络营销下载报表 2计划报表 3关键词报表 4创意报表 5地域报表 6关系报表 7Adgroup报表 8网盟分区域日报表详细 9网盟分区域日报表 10网盟分区域周报表 11网盟分区域月报表 12增强版搜索分区域日报表 13增强版搜索分区域周报表 14增强版搜索分区域月报表 15钻展账户层级日报表 16钻展账户层级周报表 17钻展账户层级月报表 18桌面报表 19钻展展位层级日报表 20钻展展位层级周报表 21钻展展位层级月报表 22钻展推广单元层级日报表 23钻展推广单元层级周报表 24钻展推广单元层级月报表
    }
}
