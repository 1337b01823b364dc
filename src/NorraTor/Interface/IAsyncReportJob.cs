using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>
    /// 异步报表下载任务：把报表下载任务提交到异步任务服务
    /// </summary>
    public interface IAsyncReportJob
    {
        /// <summary>
        /// 任务超时（秒），-1为服务默认
        /// </summary>
        int Timeout { set; }

        /// <summary>
        /// 提交任务，返回服务端的任务ID
        /// </summary>
        int AddAsyncReportJob(AGReportDownloadTask agTask);
    }
}
