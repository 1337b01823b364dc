using System.ComponentModel;
using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>
    /// 报表：下载一个报表任务的数据并写成报表文件（AGReportFactory 按任务类型创建）
    /// </summary>
    public interface IAGReport
    {
        /// <summary>
        /// 下载报表；失败时 msg 为原因，msg 为空表示用户取消
        /// </summary>
        bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg);
    }
}
