/*
 * Declares the three steps of a report download, run in the order GetAllJobId, PrepareDownload,
 * Download. The caller passes the same ref dictionaries and lists through each step, so any step
 * can read or replace what an earlier step left there. The job map that GetAllJobId returns has
 * the same type that the two later steps take as jobsDic.
 */
using System.Collections.Generic;
using System.ComponentModel;
using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>
    /// 报表文件下载：取任务的全部 job、准备下载（本地已有的数据、表头）、下载 job 文件并写入报表
    /// （ReportDownloadFileManager 按任务类型经 ReportDownloadFileFactory 创建）
    /// </summary>
    public interface IReportDownloadFile
    {
        /// <summary>
        /// Each ref argument may be replaced by the implementation, so the caller must read the
        /// results back from its own variables after the call.
        /// </summary>
        Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask, List<AGReportDownloadTask> failJobList,
            ref Dictionary<string, AGDownLoadInfo> downloadInfoDic, ref Dictionary<string, List<string>> historyInfoDic,
            ref Dictionary<string, List<string>> delInfoDic, ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic,
            ref string msg, BindingList<AGReportDownloadTask> dataSourceList, ref List<string> deleteCkeyList, ref List<string> existCkeyList);

        bool PrepareDownload(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
            ref Dictionary<string, List<string>> historyInfoDic, ref Dictionary<string, List<string>> delInfoDic,
            ref Dictionary<string, int> headerDic, ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic,
            ref List<string> deleteCkeyList, ref List<string> existCkeyList,
            ref Dictionary<int, List<string>> eidDic, ref Dictionary<int, string> transItemDic, ref string evtpHeader,
            Dictionary<int, AGReportDownloadTask> jobsDic, BindingList<AGReportDownloadTask> dataSourceList);

        /// <summary>
        /// Of what PrepareDownload receives, this step takes back headerDic, eidDic and
        /// transItemDic. It does not take evtpHeader, delInfoDic, nonSaveToDBInfoDic or the two
        /// ckey lists.
        /// </summary>
        bool Download(Dictionary<int, AGReportDownloadTask> jobsDic, List<AGReportDownloadTask> failJobList,
            ref string msg, ref Dictionary<string, int> headerDic, ref Dictionary<int, List<string>> eidDic,
            ref Dictionary<int, string> transItemDic, AGReportDownloadTask curDownloadTask,
            ref Dictionary<string, AGDownLoadInfo> downloadInfoDic, ref Dictionary<string, List<string>> historyInfoDic,
            BindingList<AGReportDownloadTask> dataSourceList);
    }
}
