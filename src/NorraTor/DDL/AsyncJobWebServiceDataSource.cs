/*
 * Wraps the asynchronous job web service that produces report downloads. A caller submits a task
 * and gets back an integer job ID. The caller then polls that ID for a status, which is translated
 * into DownLoadStatus. Finally the caller asks for the result URL. The status and URL queries each
 * build a service client from the current account's auth header and pass the account's CID. Every
 * service call is wrapped so that a failure is logged and turned into a sentinel (-1, an Error
 * status or null) instead of an exception.
 */
using System;
using System.Collections.Generic;
using NorraTor.Interface;
using NorraTor.Entity;
using NorraTor.Function;
using asyncJobWebService = NorraTor.DDL.asyncJobWebService;
using NorraTor.Common;

namespace NorraTor.DDL
{
    /// <summary>
    /// 任务大致流程为：1、添加报表下载任务->返回后台的异步JobID，2、根据JobID访问异步任务的状态GetAGReportDownloadTaskStatus
    /// GetAGReportUrl-》访问报表附件地址
    /// </summary>
    class AsyncJobWebServiceDataSource : BaseAsyncJobWebService
    {
        /// <summary>
        /// 增加报表下载任务
        /// </summary>
        /// <param name="agReportDownloadTask">报表下载任务</param>
        /// <returns>大于0的异步任务ID，-1代表失败</returns>
        public int AddAGReportDownloadTask(AGReportDownloadTask agReportDownloadTask)
        {
            try
            {
                // The factory chooses the IAsyncReportJob implementation from TaskType, so
                // submission behaviour varies by task type; a null task throws here and ends in
                // the catch with -1.
                IAsyncReportJob asyncReportJob = AsyncReportJobFactory.GetInstance().CreateAsyncReportJob(agReportDownloadTask.TaskType);
                // Timeout is assigned before AddAsyncReportJob runs, so the submission already
                // sees the value 1800.
                asyncReportJob.Timeout = 1800;
                int jobID = asyncReportJob.AddAsyncReportJob(agReportDownloadTask);

                return jobID;
            }
            catch (Exception ex)
            {
                // Exceptions from the factory, the job or the service all collapse into -1, so
                // callers test the return value rather than catching.
                CLLog.Error("执行AddAGReportDownloadTask()时发生错误！", ex);
                return -1;
            }
        }

        /// <summary>
        /// 增加报表路由任务
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        public int AddAGRevRouteTask(AGReportDownloadTask agReportDownloadTask)
        {

            return -1;
        }
        
        /// <summary>
        /// 根据JOBID获取后台的异步处理任务
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public AGReportDownloadStatus GetAGReportDownloadTaskStatus(int jobID)
        {
            // Starting from Error means an exception, or a status code that none of the branches
            // below match, is reported as Error.
            AGReportDownloadStatus retval = new AGReportDownloadStatus()
            {
                StatusCode = DownLoadStatus.Error
            };
            try
            {
                // The client is built per call from the current account, so the account and its
                // AuthHeader must be set before polling; if either is null, the resulting
                // exception is caught and Error is returned.
                asyncJobWebService.AsyncJobWebServiceV2 jobService = BaseAsyncJobWebService.GetInstance(Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                var response = jobService.GetJobStatus(jobID, UserInfoHelper.GetInstance().Account.UserCID);

                CLLog.Debug("[AsyncJobWebServiceDataSource.GetAGReportDownloadTaskStatus] - "
                                    + "RetCode=" + response.status.ToString()
                                    + ", ErrorMessage=" + GetErrorMessage(response.errors));
                var responseStatus = response.JobStatus;
                // Mapping: RUNNING becomes Pending, FAIL becomes Error, NotEXIST becomes NotExist,
                // SUCCESS becomes Complete and WAIT becomes Queue.
                if (responseStatus.statusCode == asyncJobWebService.JobStatusCode.RUNNING)
                {
                    retval.StatusCode = DownLoadStatus.Pending;
                    return retval;
                }
                else if (responseStatus.statusCode == asyncJobWebService.JobStatusCode.FAIL)
                {
                    retval.StatusCode = DownLoadStatus.Error;
                    // Only the failure branch copies the server's error text; the other branches
                    // leave Error unset.
                    retval.Error = responseStatus.error;
                    return retval;
                }
                else if (responseStatus.statusCode == asyncJobWebService.JobStatusCode.NotEXIST)
                {
                    retval.StatusCode = DownLoadStatus.NotExist;
                    return retval;
                }
                else if (responseStatus.statusCode == asyncJobWebService.JobStatusCode.SUCCESS)
                {
                    retval.StatusCode = DownLoadStatus.Complete;
                    return retval;
                }
                
                // Reached only when the code matched none of the four branches above.
                if (responseStatus.statusCode == asyncJobWebService.JobStatusCode.WAIT)
                {
                    retval.StatusCode = DownLoadStatus.Queue;
                    return retval;
                }

            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGReportDownloadTaskStatus()时发生错误！", ex);
            }

            return retval;

        }

        /// <summary>
        /// 获得报表下载地址(附件的下载地址、千次展现及其余的数据均通过此方法获得）
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public string GetAGReportUrl(int jobID)
        {
            try
            {
                asyncJobWebService.AsyncJobWebServiceV2 jobService = BaseAsyncJobWebService.GetInstance(Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                // Uses the same account CID as the status query, so the URL is requested under the
                // same identity that polled the job.
                var response = jobService.GetUrl(jobID, UserInfoHelper.GetInstance().Account.UserCID);

                CLLog.Debug("[AsyncJobWebServiceDataSource.GetAGReportDownloadTaskStatus] - "
                                     + "RetCode=" + response.status.ToString()
                                     + ", ErrorMessage=" + GetErrorMessage(response.errors));

                return response.Url;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGReport()时发生错误！", ex);
            }
            // Returned only after an exception was caught and logged; callers should treat null as
            // failure.
            return null;
        }
    }
}
