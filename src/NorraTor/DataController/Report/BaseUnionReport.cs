/*
 * Downloads an ad-network report that the server splits into jobs, one per site. It then records
 * the report's header in SQLite. DownLoadReport sets progress, then runs the private overload that
 * gets all job IDs and polls them until each is ready. Each ready job is downloaded as a zip,
 * unzipped to CSV and appended to one target CSV. The writer, header flag, target path and
 * progress counters are inherited from ReportDownloadUtils and shared across these calls. The
 * writer is closed once, after polling ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;

namespace NorraTor.DataController.Report
{	

    /// <summary>
    /// The inherited fields path, writer, isHeaderWritten, progressStep and downloadProgress are
    /// not declared here; every job of one task reads and updates them.
    /// </summary>
    public class BaseUnionReport : ReportDownloadUtils, IAGReport
    { 
        /// <summary>
        /// 下载网盟报表
        /// </summary>
        /// <param name="agTask"></param>
        /// <returns></returns>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            // Exceptions are logged and then false is returned, so a caller sees failure when
            // the header setup or the download threw.
            try
            {
                //设置报表下载进度值(2% ：metadb读取成功)
                base.SetDownloadProgress(agTask, dataSourceList, 2);

                // The SQLite header is set up only after every job file has been merged into the
                // CSV at path.
                bool isDownloaded = this.DownLoadReportFile(agTask, dataSourceList, ref msg);
                if (!isDownloaded)
                    return false;

                #region 初始化报表头到sqlite
                // GetAGReport receives the report name and the path twice each; it reads the
                // merged CSV produced by the download step.
                AGReportDataController agReportDC = new AGReportDataController();
                agReportDC.GetAGReport(agTask,
                    agTask.ReportName, agTask.ReportName,
                    path, path);
                #endregion
            }
            catch (Exception ex)
            {
                CLLog.Error("执行网盟报表下载DownLoadReport()时出错，错误原因为：", ex);
                msg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when no job failed, whether the failure came from getting job IDs,
        /// checking a job's status or downloading a file.
        /// </summary>
        private bool DownLoadReportFile(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            List<AGReportDownloadTask> falseJobIdList = new List<AGReportDownloadTask>(); //保存执行失败的job_id列表
            // GetAllJobId puts failed requests into falseJobIdList; the returned dictionary maps
            // each job ID to its per-site sub-task.
            Dictionary<int, AGReportDownloadTask> jobIdDic = GetAllJobId(agTask, falseJobIdList, ref msg); //得到所有网站的jod_id
            SetDownloadProgress(agTask, dataSourceList, 5); //设置报表下载进度值(5% ：jobIDs获取成功)
            // Any failure while getting job IDs ends the method before polling; progress has
            // already reached 5.
            if (falseJobIdList.Count > 0) return false;
            //进度跳转值=（100-5）/job的数量
            progressStep = GetProgressStep(jobIdDic);
            //循环处理直到获取到全部job_id的数据
            int finishedJobCount = 0;
            //保存要下载的job_id列表总数
            int paiqucount = jobIdDic.Keys.Count;
            if (paiqucount > 0)
            {
                //保存已下载完成的job_id的列表
                List<int> OKlist = new List<int>();
                // Each pass visits unfinished jobs only, and passes repeat until all are done or a
                // failure is recorded.
                while (finishedJobCount < paiqucount)
                {
                    // Stays true when no job finished in this pass, which triggers the pause
                    // below; one finished job skips the pause.
                    bool status = true;
                    if (falseJobIdList.Count > 0)
                    {
                        break;
                    }
                    foreach (int jobId in jobIdDic.Keys)
                    {
                        if (OKlist.Contains(jobId))
                            continue;
                        if (falseJobIdList.Count > 0)
                        {
                            break;
                        }
                        // When CheckJobStatus returns false, the job is tried again on a later
                        // pass, unless the call added to falseJobIdList; that stops the loop.
                        if (CheckJobStatus(jobId, jobIdDic[jobId], falseJobIdList, ref msg))
                        {
                            ArrayList param = new ArrayList();
                            param.Add(jobId);
                            param.Add(jobIdDic[jobId]);
                            param.Add(agTask);

                            if (DownLoadReportFile(param))
                            {
                                // Progress grows by progressStep per finished job. With 5 jobs and
                                // a step of 19, the values go 5, 24, 43, 62, 81, 100.
                                status = false;
                                OKlist.Add(jobId);
                                finishedJobCount++;
                                downloadProgress += progressStep;
                                SetDownloadProgress(agTask, dataSourceList, downloadProgress); //设置报表下载进度值（每个网站文件下载进度）
                            }
                            else
                            {
                                // Adding the failure stops this pass at the next job and ends the
                                // while loop.
                                falseJobIdList.Add(jobIdDic[jobId]);//保存执行失败的job_id列表
                                msg = "下载失败原因：服务器下载失败";

                            }
                        }
                    }
                    if (status)
                    {
                        // Waits two seconds between polling passes when no job became ready.
                        Thread.Sleep(2 * 1000);
                    }
                }
            }
            // The shared writer is flushed and closed whether polling succeeded or stopped on a
            // failure.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            return falseJobIdList.Count == 0;
        }

        /// <summary>
        /// Expects an ArrayList holding, in order, the job ID (int), the per-site sub-task and the
        /// parent task.
        /// </summary>
        private bool DownLoadReportFile(object param)
        {
            bool isDownloaded = true;
            ArrayList arrayList = (ArrayList)param;
            int jobId = (int)arrayList[0];
            AGReportDownloadTask subAgTask = (AGReportDownloadTask)arrayList[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)arrayList[2];
            // The per-site zip and CSV are named after the sub-task's report name, in the AGReport
            // folder under the user's data path.
            string datapath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            DataReader dataReader = new DataReader();
            string StrUrl = dataReader.GetAGReportUrl(jobId); //网站下载URL
            // Old files are removed first so a stale file is never unzipped or appended.
            // File.Delete does not throw when the file is already absent.
            File.Delete(datapath + subAgTask.ReportName + ".zip");
            File.Delete(datapath + subAgTask.ReportName + ".csv");

            // The assignment inside the condition keeps the last step's result, so a failed
            // download or unzip is returned as false. The append step is skipped in that case.
            if (isDownloaded = DownloadFile(StrUrl, datapath + subAgTask.ReportName + ".zip")) //由URL下载文件
            {
                if (isDownloaded = this.UnZipFile(datapath + subAgTask.ReportName + ".zip")) //解压文件（commprs压缩）为csv文件
                {
                    //写入报存报表列名的文件（这里是获取列名的操作）
                    string tempfilepath = datapath + subAgTask.ReportName + ".csv";
                    // Every job writes to the same target path, named after the parent task. The
                    // writer and header flag are passed by ref, so their state carries over from
                    // one job to the next.
                    string tempfile = path + agTask.ReportName + ".csv";
                    WriteDataToFile(tempfilepath, tempfile, ref writer, ref isHeaderWritten);
                }
            }
            return isDownloaded;
        }
        
    }
}
