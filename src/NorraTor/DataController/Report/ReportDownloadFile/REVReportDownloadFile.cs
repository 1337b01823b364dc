/*
 * Runs a report download in three steps: submitting server jobs, preparing local data, and
 * fetching the finished jobs. GetAllJobId submits one job per account and date pair and returns
 * the job ids with their tasks. PrepareDownload records the pending downloads in the database,
 * removes outdated rows and writes data that is already held locally into the destination report.
 * Download then polls the jobs; DownloadRptFile fetches, unzips and converts each finished job,
 * and hands it to the background manager. destReportName is set only by GetAllJobId, and every
 * conversion reads it, so GetAllJobId has to run first on the same instance;
 * BaseAGReportCommon.ContinueDownloadFlag is checked throughout as a cancel switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Text;
using System.Threading;

using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Entity;

using NorraTor.DDL;
using NorraTor.DataController.BackGroundPro;
using NorraTor.DataController.Report;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    class REVReportDownloadFile : ReportDownloadUtils, NorraTor.Interface.IReportDownloadFile
    {
        /// <summary>
        /// Name, without folder or extension, of the intermediate file in sourceFileName that
        /// AGReportDataController converts; each writer method overwrites it before converting.
        /// </summary>
        private string sourceReportName = null;
        /// <summary>
        /// Destination report name taken from the task in GetAllJobId; it stays null until that
        /// method has run.
        /// </summary>
        private string destReportName = null;

        /// <summary>
        /// Folder for intermediate files: downloaded job lists, zips, unzipped data and the file
        /// exported from the database.
        /// </summary>
        private string sourceFileName = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\AGReport\";
        /// <summary>
        /// Folder that receives the converted destination report.
        /// </summary>
        private string destFileName = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BaiduReport\";

        /// <summary>
        /// 提交报告任务到用于生成报告的服务器
        /// </summary>
        public Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask, List<AGReportDownloadTask> failJobList,
                                                                 ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
                                                                 ref Dictionary<string, List<string>> historyInfoDic,
                                                                 ref Dictionary<string, List<string>> delInfoDic,
                                                                 ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic,
                                                                 ref string msg, BindingList<AGReportDownloadTask> dataSourceList, 
                                                                 ref List<string> deleteCkeyList, ref List<string> existCkeyList)
        {
            if (curDownloadTask == null)
                return null;

            this.destReportName = curDownloadTask.ReportName;

            Dictionary<int, AGReportDownloadTask> jobsDic = new Dictionary<int, AGReportDownloadTask>();
            // The ref dictionaries are replaced with new instances before GetNeededDownloadInfo
            // fills them, so the caller never sees entries from an earlier run.
            delInfoDic = new Dictionary<string, List<string>>();
            historyInfoDic = new Dictionary<string, List<string>>();
            downloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            nonSaveToDBInfoDic = new Dictionary<string, AGDownLoadInfo>();

            //  对符合条件的账户的需要下载的报告进行处理
            Dictionary<ZallaBexInfo, List<AGDownLoadInfo>> reportInfoList = new Dictionary<ZallaBexInfo, List<AGDownLoadInfo>>();
            List<DateTime> dates = null;
            Dictionary<DateTime, DateTime> downloadDate = null;

            //  获取账户信息
            reportInfoList = GetNeededDownloadInfo(curDownloadTask, ref downloadInfoDic,
                                                   ref historyInfoDic, ref delInfoDic, 
                                                   ref nonSaveToDBInfoDic);
            // A null return here covers the same case as a null task or a cancel, so callers
            // cannot tell these apart.
            if (reportInfoList == null)
                return null;

            AGReportDownloadTask jobTask = null;
            int jobId = -1;
            foreach (ZallaBexInfo account in reportInfoList.Keys)
            {
                // Cancelling returns null and drops the ids of any jobs that were already
                // submitted.
                if (!BaseAGReportCommon.ContinueDownloadFlag)
                    return null;

                // The account's download entries are reduced to a list of dates and then to date
                // pairs; each key, together with its value, is submitted below as one job.
                dates = getDateList(reportInfoList[account]);
                downloadDate = getDownloadDate(dates);

                foreach (DateTime rptDate in downloadDate.Keys)
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag)
                        return null;

                    jobId = SubmitReportTaskToServer(curDownloadTask, account, rptDate, downloadDate[rptDate], failJobList, ref jobTask, ref msg);
                    // Only positive ids are kept, and a duplicate id keeps the task from its first
                    // submission.
                    if (jobId > 0)
                    {
                        if(!jobsDic.ContainsKey(jobId))
                        {
                            jobsDic.Add(jobId, jobTask);
                        }
                    }
                }
            }

            return jobsDic;
        }

        public bool PrepareDownload(AGReportDownloadTask curDownloadTask,
                            ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
                            ref Dictionary<string, List<string>> historyInfoDic,
                            ref Dictionary<string, List<string>> delInfoDic,
                            ref Dictionary<string, int> headerDic,
                            ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic,
                            ref List<string> deleteCkeyList, ref List<string> existCkeyList,
                            ref Dictionary<int, List<string>> eidDic, ref Dictionary<int, string> transItemDic,
                            ref string evtpHeader,
                            Dictionary<int, AGReportDownloadTask> jobsDic, BindingList<AGReportDownloadTask> dataSourceList)
        {
            // Only the loop over nonSaveToDBInfoDic changes this value, so the method returns true
            // when that dictionary is null or empty.
            bool bSuccess = true;
            
            //  将需要下载的报告信息保存到数据库中
            AddDownLoadInfoToDB(jobsDic, downloadInfoDic);

            //  5%进度
            SetDownloadProgress(curDownloadTask, dataSourceList, 5);

            CLLog.Info("GetAllJobId() --  End -- " + DateTime.Now);

            //  计算进度条每次前进的步数
            this.progressStep = GetProgressStep(historyInfoDic, jobsDic);

            if (!BaseAGReportCommon.ContinueDownloadFlag)
                return false;

            // Outdated rows are deleted before the local data is exported, so the export contains
            // only data that is still current.
            DeleteOutdateDataInDB(delInfoDic);

            CreateDataTable(downloadInfoDic);

            if (!BaseAGReportCommon.ContinueDownloadFlag)
                return false;

            // Uses destReportName, which GetAllJobId set.
            WriteDataFromDBToFile(curDownloadTask, dataSourceList, historyInfoDic, existCkeyList, eidDic, transItemDic);
            //假如有百度和360合并的报告要下载，处理数据
            if (nonSaveToDBInfoDic != null && nonSaveToDBInfoDic.Count > 0)
            {
                foreach (string key in nonSaveToDBInfoDic.Keys)
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag)
                        return false;

                    CLLog.Debug(string.Format("WriteDataToFile() begins. cid:{0} accid:{1} reportDate:{2} ckey:{3}",
                                nonSaveToDBInfoDic[key].Cid, 
                                nonSaveToDBInfoDic[key].Accid, 
                                nonSaveToDBInfoDic[key].RptDate,
                                nonSaveToDBInfoDic[key].CKey));

                    // An assignment, not a comparison: each entry overwrites bSuccess, so the
                    // result reflects only the last entry processed, and only successful entries
                    // are queued for background processing.
                    if (bSuccess = this.WriteDataFromFileToFile(nonSaveToDBInfoDic[key], nonSaveToDBInfoDic[key].FileName + ".csv", curDownloadTask,
                                                                ref headerDic, eidDic, transItemDic))
                    {
                        BackGroundProManager.GetInstance().AddWaitingTaskInfo(nonSaveToDBInfoDic[key]);

                        CLLog.Debug(string.Format("WriteDataToFile() ends. cid:{0} accid:{1} reportDate:{2} ckey:{3}",
                                nonSaveToDBInfoDic[key].Cid, nonSaveToDBInfoDic[key].Accid,
                                nonSaveToDBInfoDic[key].RptDate, nonSaveToDBInfoDic[key].CKey));
                    }
                }
            }

            return bSuccess;
        }
        /// <summary>
        /// 下载报告
        /// </summary>
        public bool Download(Dictionary<int, AGReportDownloadTask> jobsDic, List<AGReportDownloadTask> failJobList,
                             ref string msg, ref Dictionary<string, int> headerDic,
                             ref Dictionary<int, List<string>> eidDic, ref Dictionary<int, string> transItemDic,
                             AGReportDownloadTask curDownloadTask,
                             ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
                            ref Dictionary<string, List<string>> historyInfoDic,
                             BindingList<AGReportDownloadTask> dataSourceList)
        {
            bool bSuccess = true;

            // A null dictionary returns true, and an empty one gives 0 == 0, which is also true.
            if (jobsDic != null)
            {
                int loopCount = 0;
                int jobCount = jobsDic.Keys.Count;

                if (jobCount > 0)
                {
                    List<int> downloadedJobIdList = new List<int>();

                    while (loopCount < jobCount)
                    {
                        if (!BaseAGReportCommon.ContinueDownloadFlag)
                            return false;

                        bool noChangeFlag = true;

                        CLLog.Debug("LoopJobStatus ---- " + DateTime.Now);

                        // Checked at the start of each pass, so a failure already in the list when
                        // Download is called ends the loop at once and returns false.
                        if (failJobList.Count > 0)
                        {
                            break;
                        }

                        foreach (int jobId in jobsDic.Keys)
                        {
                            if (!BaseAGReportCommon.ContinueDownloadFlag)
                                return false;

                            // Finished jobs stay in jobsDic, so they are skipped through this list
                            // rather than removed while the dictionary is being enumerated.
                            if (downloadedJobIdList.Contains(jobId))
                            {
                                continue;
                            }

                            // A job is downloaded only once CheckJobStatus reports it ready; the
                            // same call receives failJobList, so a failure it records stops the
                            // pass at the check below.
                            if (CheckJobStatus(jobId, jobsDic[jobId], failJobList, ref msg))
                            {
                                if (!DownloadRptFile(jobsDic[jobId], jobId, downloadInfoDic,
                                                                        curDownloadTask, ref headerDic,
                                                                         eidDic, transItemDic))
                                {
                                    failJobList.Add(jobsDic[jobId]);
                                    msg = "下载失败原因：服务器下载失败";
                                    // Leaves only the foreach; the failJobList check at the start
                                    // of the next pass then ends the while loop, leaving loopCount
                                    // below jobCount.
                                    break;
                                }

                                //  调整history表
                                AdjustHistoryInfo(jobsDic[jobId], downloadInfoDic, ref historyInfoDic);

                                downloadedJobIdList.Add(jobId);
                                loopCount++;

                                noChangeFlag = false;

                                downloadProgress += progressStep;

                                //  进度条5%—>95%，每一个报告完成时，进度条相应变化
                                SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                            }

                            if (failJobList.Count > 0)
                            {
                                break;
                            }
                        }

                        // The thread sleeps only after a full pass that downloaded nothing; for
                        // example, with 3 jobs a pass that finishes job 2 loops again at once,
                        // while an idle pass waits 2000 ms.
                        if (noChangeFlag)
                        {
                            System.Threading.Thread.Sleep(2000);
                        }
                    }
                }

                bSuccess = (loopCount == jobCount);
            }

            return bSuccess;
        }

        /// <summary>
        /// 根据ckey取得本地文件名
        /// </summary>
        private string GetLocalFileNameByCkey(string ckey)
        {
            string sql = null;
            string fileName = null;
            SQLite.SQLite db = new SQLite.SQLite();

            db.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);

            try
            {
                // Single quotes are doubled so that the key stays inside the SQL string literal,
                // and a null key is searched as an empty string.
                sql = string.Format("SELECT * FROM TrackingREVDownLoadInfo WHERE ckey = '{0}'", (ckey ?? string.Empty).Replace("'", "''"));
                DataTable downloadInfoTable = db.GetDataTable(sql);
                if (downloadInfoTable != null)
                {
                    // Takes the first matching row; an empty result makes Rows[0] throw, which is
                    // logged, and the method returns null.
                    fileName = downloadInfoTable.Rows[0]["fileName"].ToString();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // The database is closed in finally, so it is closed even after a failed query.
                db.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }

            return fileName;
        }

        #region 下载报告工具
        /// <summary>
        /// 把DB文件中的数据写入文件
        /// </summary>
        public void WriteDataFromDBToFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList, Dictionary<string, List<string>> historyInfoDic, List<string> existCkeyList, Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            if (!BaseAGReportCommon.ContinueDownloadFlag)
                return;

            try
            {
                if (historyInfoDic != null && historyInfoDic.Keys.Count > 0)
                {
                    DataTable dtAccountData = null;
                    string line = null;

                    this.sourceReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_DataFromDB";

                    TextWriter tw = null;

                    foreach (string accid in historyInfoDic.Keys)
                    {
                        if (!BaseAGReportCommon.ContinueDownloadFlag)
                            return;

                        foreach (string rptDate in historyInfoDic[accid])
                        {
                            if (!BaseAGReportCommon.ContinueDownloadFlag)
                                return;

                            CLLog.Debug("WriteKeywordDailyReportToFile() --" + rptDate + " -- Start -- " + DateTime.Now);

                            // Loads one account's daily keyword data for one date; the task's
                            // HaveRouteData flag is passed through.
                            dtAccountData = GetKeywordDailyReportDataFromDB(accid, rptDate, curDownloadTask.HaveRouteData);

                            if (dtAccountData != null)
                            {
                                if (dtAccountData.Columns.Contains("ID"))
                                {
                                    // The ID column is removed before the header and rows are
                                    // built, so it does not appear in either.
                                    dtAccountData.Columns.Remove("ID");
                                }

                                // The writer and the header are created from the first non-null
                                // table, so an account or date that returns no data does not
                                // create the file.
                                if (tw == null)
                                {
                                    // append is false, so any export left from an earlier run is
                                    // overwritten; the file is written in GB2312.
                                    tw = new StreamWriter(this.sourceFileName + this.sourceReportName + ".csv", false, Encoding.GetEncoding("GB2312"));

                                    foreach (DataColumn dc in dtAccountData.Columns)
                                    {
                                        // Each column name is followed by a tab, and the two extra
                                        // columns mediaid and medianame are appended to match what
                                        // WriteDataTableToFile adds to each row.
                                        line = line + dc.ColumnName + "\t";
                                    }
                                    line += "mediaid\t";
                                    line += "medianame\t";
                                    tw.WriteLine(line);
                                }

                                WriteDataTableToFile(tw, dtAccountData);
                            }

                            CLLog.Debug("WriteKeywordDailyReportToFile() --" + rptDate + " -- " + (dtAccountData != null ? dtAccountData.Rows.Count : 0) + " -- End -- " + DateTime.Now);

                            dtAccountData = null;

                            // Progress moves once per account and date, whether or not data came
                            // back.
                            downloadProgress += progressStep;

                            //  进度条5%—>95%，每一个报告完成时，进度条相应变化
                            SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                        }
                    }

                    if (tw != null)
                    {
                        tw.Flush();
                        tw.Close();

                        tw.Dispose();
                    }

                    // The file exists only if at least one table was written, so conversion is
                    // skipped when nothing was found.
                    if (File.Exists(sourceFileName + this.sourceReportName + ".csv"))
                    {
                        AGReportDataController agReportDataController = new AGReportDataController();
                        agReportDataController.GetAGReport(curDownloadTask, sourceReportName, this.destReportName,
                                                            this.sourceFileName, this.destFileName);

                        File.Delete(sourceFileName + this.sourceReportName + ".csv");
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// 把Zip报告文件中解出来的数据写到文件中
        /// </summary>
        public bool WriteDataFromFileToFile(AGDownLoadInfo downloadInfo, string srcFileName, AGReportDownloadTask curDownloadTask,
                                            ref Dictionary<string, int> headerDic,
                                            Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            bool bSuccess = true;

            CLLog.Debug("GetReportData() begins.");
            // For example, a FileName of "...\\DataFromServer_12_20230101.csv" becomes
            // "DataFromServer_12_20230101", which GetAGReport then looks for in sourceFileName.
            this.sourceReportName = Path.GetFileNameWithoutExtension(downloadInfo.FileName);

            AGReportDataController agReportDataController = new AGReportDataController();
            agReportDataController.GetAGReport(curDownloadTask, sourceReportName, this.destReportName,
                                                this.sourceFileName, this.destFileName);

            CLLog.Debug("GetReportData() ends.");
            CLLog.Debug("WriteDataToFile() begins.");

            GC.Collect();

            return bSuccess;
        }
        /// <summary>
        /// 下载报告文件
        /// </summary>
        private bool DownloadRptFile(AGReportDownloadTask job, int jobId, Dictionary<string, AGDownLoadInfo> downloadInfoDic, AGReportDownloadTask curDownloadTask, ref Dictionary<string, int> headerDic, Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            bool bSuccess = true;

            string dataPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            DataReader dr = new DataReader();
            string url = dr.GetAGReportUrl(jobId);
            // First holds the job's list-file path; inside the loop the same variable is reused
            // for each entry's unzipped .csv path, which is why the list file is deleted later
            // through a rebuilt path.
            string zipFileName = sourceFileName + jobId + ".csv";
            if (bSuccess = DownloadFile(url, zipFileName))
            {
                string zip = null;
                List<AGDownLoadInfo> infoList = GetDownloadInfoFromFile(zipFileName);
                bool allEntriesOk = true;

                foreach (AGDownLoadInfo info in infoList)
                {
                    // The previous entry's result is folded in at the start of each iteration; for
                    // example, with entries A ok, B failed, C ok, the value becomes false when C
                    // starts and stays false.
                    allEntriesOk = allEntriesOk && bSuccess;
                    AGUpdateTimeInfo timeInfo = info;

                    //  下载zip文件
                    zip = sourceFileName + "DataFromServer_" + timeInfo.Accid + "_" + timeInfo.RptDate.ToString("yyyyMMdd") + ".zip";
                    zipFileName = sourceFileName + "DataFromServer_" + timeInfo.Accid + "_" + timeInfo.RptDate.ToString("yyyyMMdd") + ".csv";
                    // Leftover files from an earlier attempt are removed before this entry is
                    // downloaded and unzipped; File.Delete does not throw when the file is
                    // missing.
                    File.Delete(zip);
                    File.Delete(zipFileName);

                    // Matches the entry to a pending download record by account, report date and
                    // the job's device; an entry with no match counts as a failure.
                    AGDownLoadInfo tmp = GetAGDownloadInfo(timeInfo.Accid, timeInfo.RptDate, job.Device, downloadInfoDic);
                    // When one entry fails, the loop moves to the next. The result of each entry
                    // is gathered in allEntriesOk, so a failure in the middle is still reported.
                    if (!(bSuccess = (tmp != null)))
                        continue;

                    if (!(bSuccess = this.DownloadFile(info.FileName, zip)))
                        continue;
                    if (!(bSuccess = this.UnZipFile(zip)))
                        continue;
                    //  保存信息到DB
                    tmp.IsContainsRouteData = job.HaveRouteData;
                    tmp.Status = (int)AGConst.DownloadStatus.FileDownloaded;
                    // Stores the unzipped .csv path, which WriteDataFromFileToFile reduces to a
                    // bare name to pick its source file.
                    tmp.FileName = zipFileName;
                    UpdateDownLoadInfoData(tmp);

                    CLLog.Debug("WriteDataToFile() -- " + timeInfo.Accid + " -- " + timeInfo.RptDate + " -- Start  -- " + DateTime.Now);

                    if (bSuccess = WriteDataFromFileToFile(tmp, string.Empty, job, ref headerDic, eidDic, transItemDic))
                    {
                        //  将已经下载成功的报告信息放入等待解析任务队列，供后台进程处理
                        BackGroundProManager.GetInstance().AddWaitingTaskInfo(tmp);

                        CLLog.Debug("WriteDataToFile() -- " + timeInfo.Accid + " -- " + timeInfo.RptDate + " -- End -- " + DateTime.Now);
                    }
                }

                // Folds in the last entry's result, which the loop itself never reached.
                bSuccess = bSuccess && allEntriesOk;
                File.Delete(sourceFileName + jobId + ".csv");
            }

            return bSuccess;
        }
        #endregion

        #region 下载报告工具
        /// <summary>
        /// 把DataTable中的数据写入文件
        /// </summary>
        private void WriteDataTableToFile(TextWriter tw, DataTable dataDT)
        {
            if (dataDT == null)
                return;
            
            string content = null;
            DateTime dtTmp = DateTime.MinValue;
            // The current user's accounts are scanned to map each accid to its media id, and the
            // result is cached in mediaDic so that each account is looked up only once per table.
            List<ZallaBexInfo> aglist = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            Dictionary<int, int> mediaDic = new Dictionary<int, int>();
            Dictionary<int, string> mediaNameDic = new Dictionary<int, string>();
            // Display names for four media ids; any other id gets an empty name.
            mediaNameDic.Add(1, "百度");
            mediaNameDic.Add(3, "搜狗");
            mediaNameDic.Add(10, "360");
            mediaNameDic.Add(15,"神马");
            foreach (DataRow dr in dataDT.Rows)
            {
                if (!BaseAGReportCommon.ContinueDownloadFlag)
                    return;

                int accid = Convert.ToInt32(dr["accid"]);
                if (!mediaDic.ContainsKey(accid))
                {
                    int idx = 0;
                    foreach (ZallaBexInfo info in aglist)
                    {
                        if (info.Accid == accid)
                        {
                            mediaDic.Add(accid, info.MediaId);
                            break;
                        }

                        idx++;
                    }

                    // idx reaches the list count only when no account matched; that case is
                    // logged, and the row is still written.
                    if (idx == aglist.Count)
                    {
                        CLLog.Error(string.Format("Not found {0}",accid));
                    }
                }

                content = string.Empty;
                for (int i = 0; i < dataDT.Columns.Count; i++)
                {
                    // DateTime columns are parsed back from text and written in a fixed pattern
                    // whose "/" takes the current culture's date separator; text that does not
                    // parse is written as DateTime.MinValue.
                    if (dataDT.Columns[i].DataType.Name.Trim().ToLower() == "datetime")
                    {
                        dtTmp = DateTime.MinValue;

                        DateTime.TryParse(dr[i].ToString(), out dtTmp);
                        content = content + dtTmp.ToString("yyyy/MM/dd HH:mm:ss") + "\t";
                    }
                    else
                    {
                        content = content + dr[i].ToString() + "\t";
                    }
                }

                int mediaId = -1;
                // When the account was not found, TryGetValue sets mediaId to 0, the default for
                // int, and the name lookup then leaves mediaName null, which is written as empty.
                mediaDic.TryGetValue(accid, out mediaId);
                content = content + mediaId + "\t";
                string mediaName = "";
                mediaNameDic.TryGetValue(mediaId, out mediaName);
                content = content + mediaName + "\t";
                tw.WriteLine(content);
            }
        }
        #endregion
    }
}
