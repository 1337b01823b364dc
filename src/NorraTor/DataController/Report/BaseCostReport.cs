/*
 * Downloads a cost report that the server splits into several jobs and appends every job's CSV
 * into one file for the main task. DownLoadReport sets progress to 2 and calls the list-based
 * DownLoadReportFile. That method submits the jobs through GetAllJobId and then polls every three
 * seconds. For each job that CheckJobStatus reports ready, the single-job overload downloads the
 * zip, unzips it and appends its CSV through the shared writer. After the writer is closed,
 * AGReportDataController.GetAGReport runs on the combined file. Progress, the writer and the
 * header flag live in the ReportDownloadUtils base and are shared between the two overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.ComponentModel;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Interface;
using NorraTor.Function;
using System.Net.Mail;
using NorraTor.Controls;
using System.Windows.Forms;
using AGZip;
using DevExpress.XtraEditors.DXErrorProvider;


namespace NorraTor.DataController.Report
{
    public class BaseCostReport : ReportDownloadUtils , IAGReport
    {
        /// <summary>
        /// Called by BaseAGReport.DownLoad. A false result with msg set is shown as a failure; msg
        /// comes from the job helpers or from a caught exception's Message.
        /// </summary>
        public bool  DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            try
            {
                CLLog.Info("GetCostReportDataAsync() -- Start-- " + DateTime.Now.ToString());
                List<AGReportDownloadTask> errorResult = new List<AGReportDownloadTask>();
                // Progress moves from 2 here to 5 after the jobs are submitted, then rises by
                // progressStep for each job downloaded.
                SetDownloadProgress(agTask, dataSourceList, 2);
                bool isSuccess = DownLoadReportFile(agTask, dataSourceList,ref msg);
                if (!isSuccess) return false;
                if (errorResult.Count > 0) return false;
                /// 将下载好的csv文件及对应的config追加到指定的文件中
                CLLog.Debug("GetAGReport() -- Start -- " + DateTime.Now.ToString());
                AGReportDataController reportData = new AGReportDataController();
                // Runs only after every job file has been appended and the writer closed;
                // ReportName is passed for both name arguments and the inherited path for both
                // folders.
                reportData.GetAGReport(agTask, agTask.ReportName, agTask.ReportName, path, path);
                CLLog.Info("GetAGReport() -- End --" + DateTime.Now.ToString());
                CLLog.Info("GetCostReportDataAsync() -- End --" + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                CLLog.Error("GetCostReportDataAsync() : ", ex);
                msg = ex.Message;
                return false;
            }
             // Exceptions thrown here and in the merge step are logged and the method
             // reports failure, as does a false from the file download.
             return true;
        }
        /// <summary>
        /// Tags the message with the managed thread id so log lines from concurrent downloads can
        /// be told apart.
        /// </summary>
        private void LogMsg(string msg)
        {
            const string format = "thread:{0}\t{1}";
            int curThreadID = Thread.CurrentThread.ManagedThreadId;
            CLLog.Info(string.Format(format, curThreadID, msg));
        } 
        /// <summary>
        /// 下载所有的报表文件
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool DownLoadReportFile(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList,ref string msg)
        {
            List<AGReportDownloadTask> errorResult = new List<AGReportDownloadTask>();
            CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now.ToString());
            LogMsg("BaseCostReport---开始提交任务");
            // Maps each job id to the sub-task whose file it will produce; any failure is reported
            // by adding to errorResult and setting msg.
            Dictionary<int, AGReportDownloadTask> jobIDList = GetAllJobId(agTask, errorResult,ref msg);
            SetDownloadProgress(agTask, dataSourceList, 5);
            LogMsg("BaseCostReport---开始检查任务");
            CLLog.Info("GetAllJobId() --  End -- " + DateTime.Now.ToString());
            if (errorResult.Count > 0) return false;
            // Computed once from the job count, before polling starts.
            progressStep = GetProgressStep(jobIDList);
            /// 保存已经下载好的文件
            int count = 0;
            int jobCount = jobIDList.Keys.Count;
            if (jobCount > 0)
            {
                List<int> finished = new List<int>();
                // Polls until every job has been downloaded or an error is recorded. For example,
                // with three jobs where two are ready on the first pass, count reaches 2 after the
                // first pass and 3 after a later one. The three-second sleep comes before each
                // pass, so even the first check waits.
                while (count < jobCount)
                {
                    Thread.Sleep(3000);
                    CLLog.Debug("LoopJobStatus ---- " + DateTime.Now.ToString());
                    if (errorResult.Count > 0)
                    {
                        break;
                    }
                    foreach (int jobId in jobIDList.Keys)
                    {
                        // Jobs already downloaded are skipped, so each file is appended only once.
                        if (finished.Contains(jobId))
                        {
                            continue;
                        }

                        // This break ends only the foreach; the while loop then sleeps once more
                        // and breaks on its own errorResult check.
                        if (errorResult.Count > 0)
                        {
                            break;
                        }
                        
                        if (CheckJobStatus(jobId, jobIDList[jobId], errorResult,ref msg))
                        {
                            // Packs the job id, the job's sub-task and the main task, in that
                            // order, for the single-job overload, which casts them back by index.
                            ArrayList param = new ArrayList();
                            param.Add(jobId);
                            param.Add(jobIDList[jobId]);
                            param.Add(agTask);
                            if (DownLoadReportFile(param))
                            {
                                finished.Add(jobId);
                                count++;
                                downloadProgress += progressStep;
                                SetDownloadProgress(agTask, dataSourceList, downloadProgress);
                            }
                            else
                            {
                                // A failed download records the sub-task and replaces msg, which
                                // stops polling and makes the method return false.
                                errorResult.Add(jobIDList[jobId]);
                                msg = "下载失败原因：服务器下载失败";
                            }
                        }
                    }
                }
            }
            LogMsg("BaseCostReport---检查任务完毕");
            // Closing the shared writer here makes sure all appended rows are written out before
            // the caller works on the combined file.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
           
            return errorResult.Count == 0;
        }
        /// <summary>
        /// Downloads and unpacks one job's file under DataPath\AGReport\ and appends it to the main
        /// task's .csv in path. It returns false if either the download or the unzip fails.
        /// </summary>
        private bool DownLoadReportFile(object param)
        {
            bool isSuccess = true;
            ArrayList arr = (ArrayList)param;
            int jobID = (int)arr[0];
            AGReportDownloadTask oneAGReportDownloadTask = (AGReportDownloadTask)arr[1];
            AGReportDownloadTask mainDTask = (AGReportDownloadTask)arr[2];
            string saveToPath = NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            DataReader dataReader = new DataReader();
            string downloadUrl = dataReader.GetAGReportUrl(jobID);

            // Old files with this sub-task's name are removed first so that a leftover zip or csv
            // is not mistaken for the new one; File.Delete does not throw when they are missing.
            File.Delete(saveToPath + oneAGReportDownloadTask.ReportName + ".zip");
            File.Delete(saveToPath + oneAGReportDownloadTask.ReportName + ".csv");

            // isSuccess takes each step's result, so the unzip runs only after a successful
            // download, and a failed unzip also makes the method return false.
            if (isSuccess = DownloadFile(downloadUrl, saveToPath + oneAGReportDownloadTask.ReportName + ".zip"))
            {
                if (isSuccess = UnZipFile(saveToPath + oneAGReportDownloadTask.ReportName + ".zip"))
                {
                    CLLog.Debug("WriteDataToFile() -- " + oneAGReportDownloadTask.AccNames + " -- Start  -- " + DateTime.Now.ToString());
                    string csvFile = saveToPath + oneAGReportDownloadTask.ReportName + ".csv";
                    string destCsvFile = path + mainDTask.ReportName + ".csv";
                    // The shared writer and header flag are passed by reference, so the method can
                    // open or update them and the next job sees the result.
                    WriteDataToFile(csvFile, destCsvFile, ref writer, ref isHeaderWritten);
                    CLLog.Debug("WriteDataToFile() -- " + oneAGReportDownloadTask.AccNames + " -- End -- " + DateTime.Now.ToString());
                }
            }
            return isSuccess;
        }

        
       
    }
}
