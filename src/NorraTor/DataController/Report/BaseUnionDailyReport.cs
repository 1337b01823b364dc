/*
 * Downloads the daily union report for one task and passes it to AGReportDataController for
 * processing. DownLoadReport calls the polling overload of DownLoadReportFile. That overload gets
 * the report jobs, checks each job's status in repeated passes, and for each ready job calls the
 * single-argument overload. The single-argument overload fetches a listing CSV, then downloads,
 * unzips and appends each listed file into one CSV named after the report, using the inherited
 * writer and header flag. Progress goes to 2, then 5, then rises by progressStep for each
 * completed job.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorraTor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Threading;
using NorraTor.DDL;
using NorraTor.Interface;
using NorraTor.Function;
using NorraTor.Entity;
using log4net;
using System.ComponentModel;
using BralaRio;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// 为了兼容之前就代码，新的NorraTor网盟下载基类
    /// </summary>
    public class BaseUnionDailyReport:ReportDownloadUtils,IAGReport
    {

        #region IAGReport 成员

        /// <summary>
        /// Progress is set to 2 before the download starts. Exceptions thrown during the download
        /// or processing are logged here, and false is returned after them. False is also returned
        /// when the file download reports failure.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            try
            {
                //下载数据
                SetDownloadProgress(agTask, dataSourceList, 2);
                // Processing below runs only if every job's files were appended; a failure returns
                // false first.
                bool rt = DownLoadReportFile(agTask, dataSourceList, ref msg);
                if (!rt) return false;

                //处理数据
                AGReportDataController tmpController = new AGReportDataController();
                tmpController.GetAGReport(agTask, agTask.ReportName,agTask.ReportName,path,path);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行网盟报表下载DownLoadReport()时出错，错误原因为：" , ex);
                msg = ex.Message;
                return false;
            }

            return true;
        }

        private bool DownLoadReportFile(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList,ref string msg)
        {
            //获取JobIdMap
            List<AGReportDownloadTask> failList = new List<AGReportDownloadTask>();
            // Any failure while getting the jobs ends the download before polling starts, though
            // progress is still set to 5 first.
            Dictionary<int, AGReportDownloadTask> jobIdMap = GetAllJobId(agTask, failList, ref msg);
            SetDownloadProgress(agTask, dataSourceList, 5);
            if (failList.Count > 0) return false;

            //计算进度每步的值
            progressStep = GetProgressStep(jobIdMap);

            //开始下载
            int count = 0;
            // With no jobs the loop is skipped and true is returned, without anything downloaded.
            int jobCount = jobIdMap.Keys.Count;

            if(jobCount>0)
            {
                List<int> completeList = new List<int>();//记录已经下载成功的

                // Each pass visits every pending job. The loop ends when all jobs are complete, or
                // on a failure, which is checked at the top of each pass and before each job.
                while (count < jobCount)
                {
                    // The 2-second pause happens only after a pass in which no job finished, so
                    // passes that make progress follow each other at once.
                    bool isSleep = true; 
                    if (failList.Count > 0)
                    {
                        break;
                    }

                    foreach (int keyId in jobIdMap.Keys)
                    {
                        if (completeList.Contains(keyId)) {
                            continue;//跳出本次循环，变得防止重复下载
                        }

                         if (failList.Count > 0)
                        {
                            break;
                        }

                        if (CheckJobStatus(keyId, jobIdMap[keyId], failList, ref msg))
                        {
                            // Packs keyId, the job's task and the report task in this order, and
                            // the single-argument overload unpacks them by position.
                            ArrayList al = new ArrayList();
                            al.Add(keyId);
                            al.Add(jobIdMap[keyId]);
                            al.Add(agTask);

                            if (DownLoadReportFile(al))
                            {
                                isSleep = false;
                                completeList.Add(keyId);
                                count++;
                                downloadProgress += progressStep;
                                SetDownloadProgress(agTask, dataSourceList, downloadProgress);
                            }
                            else { 
                                // A failed download is not retried: the next failList check ends
                                // both loops.
                                failList.Add(jobIdMap[keyId]);
                                msg = "下载失败原因：服务器下载失败";
                            }
                        }
                    }

                    if (isSleep)
                    {
                        Thread.Sleep(2000);
                    }
                }
            }

            // Every appended file shares this writer, so it is flushed and closed once here, also
            // after a failure.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }

            return failList.Count == 0;
        }

        private bool DownLoadReportFile(object param)
        {
            bool result = true;

            ArrayList args = (ArrayList)param;
            int keyID = (int)args[0];
            AGReportDownloadTask jobID = (AGReportDownloadTask)args[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)args[2];

            string dataPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\AGReport\";
            DataReader dataReader = new DataReader();
            string downloadUrl = dataReader.GetAGReportUrl(keyID);
            // The listing for a job is saved under the AGReport working folder as its key plus
            // .csv.
            string tmpFileName = dataPath + keyID + ".csv";
            if (result = DownloadFile(downloadUrl, tmpFileName))
            {
                List<AGDownLoadInfo> downloadInfoList = GetDownloadInfoFromFile(tmpFileName);
                // A null or empty listing sets result to false.
                if (result = (downloadInfoList != null && downloadInfoList.Count > 0))
                {
                    //循环处理下载文件，进入每个downloadId的过程
                    foreach (AGDownLoadInfo downloadInfo in downloadInfoList)
                    {
                        // The zip and its extracted CSV share one name: account ID, underscore,
                        // then the report date as yyyyMMdd.
                        string targetZipFile = dataPath + downloadInfo.Accid + "_" + downloadInfo.RptDate.ToString("yyyyMMdd") + ".zip";
                        // When a download or unzip fails, result becomes false and the loop stops,
                        // so that failure is returned.
                        if (result = DownloadFile(downloadInfo.FileName, targetZipFile))
                        {
                            if (result = UnZipFile(targetZipFile))
                            {
                                string unzipFilePath = dataPath + downloadInfo.Accid + "_" + downloadInfo.RptDate.ToString("yyyyMMdd") + ".csv";
                                // Every listed file of every job goes to this same target. The
                                // writer and isHeaderWritten are passed by reference, so their
                                // state carries across files and jobs.
                                string targetFilePath = path + agTask.ReportName + ".csv";
                                WriteDataToFile(unzipFilePath, targetFilePath, ref writer, ref isHeaderWritten);
                            }
                        }
                        if (!result) break;
                    }
                }
            }

            return result;
        }

        #endregion

    }
}
