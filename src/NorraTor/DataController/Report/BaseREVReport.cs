/*
 * Downloads keyword report data for a set of accounts through server-side jobs, then either loads
 * each account-day into monthly SQLite tables or appends its rows to a tab-separated export file,
 * and finally reads the stored rows back as a daily listing or as per-keyword sums.
 * GetKeywordReportData builds a task and calls DownLoadReportFile, which submits one job per
 * account and date range, polls every three seconds, and passes each finished job to
 * DownloadRptFile. DownloadRptFile fetches the job's index file and one zip per account-day, and
 * hands each to AddREVDataToDB or to the open writer. The inherited writer, the progress counters
 * and the revInsertFailed flag are shared between these steps.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Common.DbReltOprt;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// 抽象类报表类
    /// </summary>
    public class BaseREVReport : ReportDownloadUtils, Interface.IAGReport
    {
        /// <summary>
        /// Full path of the .csv that WriteFileHeader created most recently; it is set there just
        /// before the writer is opened on it.
        /// </summary>
        private string rptFileName = null;

        /// <summary>
        /// Copied from the task at the start of each GetKeywordDailyReportDataAsync call, so it
        /// holds the name of the last task handled by this instance.
        /// </summary>
        private string reportName = null;

        /// <summary>
        /// Carries the outcome of addREVReportToDB back to AddREVDataToDB, because the insert
        /// method returns void. It is reset to false before each insert and set to true when the
        /// insert transaction does not return 1 or an exception is thrown.
        /// </summary>
        private bool revInsertFailed = false;

        #region IAGReport成员

        /// <summary>
        /// 获取关键词每日报表数据
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            // The result is true only when the file manager reports a successful download and
            // ContinueDownloadFlag is still set before and after it; on failure msg may hold the
            // reason.
            return GetKeywordDailyReportDataAsync(agTask, dataSourceList, ref msg);
        }

        /// <summary>
        /// 通过异步的方式从AG获取关键词每日报表数据
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool GetKeywordDailyReportDataAsync(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            // The background processor's IsActive is cleared for the whole download and set back
            // in finally, so it is true again on every exit path: early returns, exceptions and
            // normal completion.
            try
            {

                reportName = agTask.ReportName;
                BackGroundPro.BackGroundProManager.GetInstance().IsActive = false;

                CLLog.Info("GetKeywordDailyReportDataAsync() -- Start-- " + System.DateTime.Now);

                List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
                // Progress is reported as 2 before any download work starts.
                SetDownloadProgress(agTask, dataSourceList, 2);

                // A cleared ContinueDownloadFlag stops the method with false and leaves msg
                // unchanged; the flag is checked again after the download.
                if (!BaseAGReportCommon.ContinueDownloadFlag)
                    return false;

                Dictionary<string, List<string>> historyInfoDic = null;

                // historyInfoDic goes in as null and is filled by the manager through ref; msg
                // receives any failure text from it.
                bool isDownloaded = ReportDownloadFile.ReportDownloadFileManager.GetInstance().DoDownLoadReportFile(agTask, dataSourceList, ref historyInfoDic, ref msg);

                if (!isDownloaded)
                    return false;

                if (failJobList.Count > 0)
                    return false;

                CLLog.Debug("GetAGReport() -- Start -- " + System.DateTime.Now);

                if (!BaseAGReportCommon.ContinueDownloadFlag)
                    return false;

                CLLog.Debug("GetAGReport() -- End --" + System.DateTime.Now);
                // IsActive is also set true in finally; setting it here as well restores it before
                // the final log line.
                BackGroundPro.BackGroundProManager.GetInstance().IsActive = true;

                CLLog.Info("GetKeywordDailyReportDataAsync() -- End --" + System.DateTime.Now);

            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordDailyReportDataAsync() : ", ex);
                // The exception text is returned through msg, and the finally block still
                // reactivates the background processor.
                msg = ex.Message;
                return false;
            }
            finally
            {
                BackGroundPro.BackGroundProManager.GetInstance().IsActive = true;
            }
            // Reached only when no check returned early and nothing threw.
            return true;
        }

        /// <summary>
        /// 获取关键词报表数据
        /// </summary>
        /// <param name="accids"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="reportType"></param>
        /// <param name="haveRouteData"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public DataTable GetKeywordReportData(int[] accids, DateTime startDate, DateTime endDate, string reportType, bool haveRouteData, int device)
        {
            // Returns null for a null or empty id array without logging or touching the database.
            if (accids == null || accids.Length == 0)
                return null;

            CLLog.Info("GetKeywordReportData() -- Start-- " + System.DateTime.Now);

            DataTable rtnTb = null;
            try
            {
                BindingList<AGReportDownloadTask> dataSourceList = new BindingList<AGReportDownloadTask>();
                string msg = "";
                List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
                Dictionary<string, string> jobXmlDic = new Dictionary<string, string>();

                // ReportName is the user id, "__", then start and end in yyyyMMdd, e.g.
                // UserID__20xx0301_20xx0331 for one month. StartDate and EndDate keep only the
                // date part, so a time of day on the inputs does not shift which days are
                // requested.
                AGReportDownloadTask task = new AGReportDownloadTask
                    {
                        AccountList = FilterAccountByAccid(accids),
                        ReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "__" +
                                    startDate.ToString("yyyyMMdd") + "_" + endDate.ToString("yyyyMMdd"),
                        ReportType = "costReport",
                        ReportGrain = "14",
                        StatementType = "5",
                        StartDate = startDate.Date,
                        EndDate = endDate.Date,
                        HaveRouteData = haveRouteData,
                        Device = device
                    };

                Dictionary<string, List<string>> historyInfoDic = null;

                // With isSaveAsFile false each downloaded account-day is inserted into the
                // database through AddREVDataToDB rather than written to a file. historyInfoDic
                // comes back mapping cid to the yyyyMM months that are held locally.
                bool isDownloaded = DownLoadReportFile(task, dataSourceList, ref historyInfoDic, ref msg, false);

                if (!isDownloaded)
                    return null;

                // reportType is lowered, so "Daily" and "DAILY" both match; any other value leaves
                // rtnTb null. A null reportType throws here, and the catch below turns that into a
                // null result.
                switch (reportType.ToLower())
                {
                    case "daily":
                        // Reads the stored rows for each cid and month listed in historyInfoDic
                        // and appends them into one table.
                        rtnTb = GetKeywordDailyReportData(historyInfoDic, haveRouteData);
                        break;
                    case "sum":
                        // Builds per-keyword sums from ckeys derived from the task's accounts,
                        // dates and device, without using historyInfoDic.
                        rtnTb = getKeywordSumReportData(task);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets whatever rtnTb held when the exception
                // occurred, which is null when it happened before the switch.
                CLLog.Error("GetKeywordReportData() : ", ex);
            }

            CLLog.Info("GetKeywordReportData() -- End-- " + System.DateTime.Now);
            return rtnTb;
        }

        /// <summary>
        /// 根据accid获取账户信息
        /// </summary>
        /// <param name="accids"></param>
        /// <returns></returns>
        private List<ZallaBexInfo> FilterAccountByAccid(int[] accids)
        {
            // Returns null, not an empty list, when no ids are given, the user has no account list
            // or nothing matches.
            if (accids == null || accids.Length == 0)
                return null;

            List<ZallaBexInfo> accInfoList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;

            if (accInfoList == null)
                return null;

            List<ZallaBexInfo> rtnList = null;
            // The query is a cross join of accounts and ids, so an id given twice yields the same
            // account twice, and ids with no matching account are dropped. The order follows the
            // user's account list.
            foreach (ZallaBexInfo accInfo in (from accInfo in accInfoList from accid in accids where accid == accInfo.Accid select accInfo))
            {
                if (rtnList == null)
                    rtnList = new List<ZallaBexInfo>();
                rtnList.Add(accInfo);
            }
            return rtnList;
        }

        /// <summary>
        /// 把下载文件中的数据添加到数据库中
        /// </summary>
        public void AddREVDataToDB(AGDownLoadInfo downloadInfo)
        {
            bool isNegativeNumberChange = true;
            // Reads the downloaded file named in downloadInfo.FileName into a table.
            DataTable dt = GetReportData(downloadInfo.IsContainsRouteData, downloadInfo.FileName, ref isNegativeNumberChange);
            // A file that is missing or can't be read leaves the stored rows and the status as
            // they are.
            if (dt == null)
                return;

            // Existing rows for this ckey are removed from both monthly tables before the insert,
            // so downloading the same account-day again replaces its rows instead of adding a
            // second copy.
            DeleteREVDataFromDB(downloadInfo);

            // The flag is a field that outlives each call, so it must be cleared before this
            // insert is judged.
            revInsertFailed = false;
            // The ckey passed here is written into every inserted row, which is what
            // DeleteREVDataFromDB matches on the next time.
            addREVReportToDB(dt, downloadInfo.IsContainsRouteData, downloadInfo.Device, downloadInfo.CKey);
            if (revInsertFailed)
                return;

            // Status becomes 2 only after the insert transaction returned 1; DownloadRptFile had
            // set it to 1 when the file was unzipped, so a failed insert leaves it at 1 in the
            // database.
            downloadInfo.Status = 2;
            UpdateTrackingREVDownLoadInfoStatus(downloadInfo);

            dt = null;
            // The local reference is dropped first so that this forced collection can reclaim the
            // table's rows.
            GC.Collect();
        }

        /// <summary>
        /// 从数据库删除要添加的数据
        /// </summary>
        /// <param name="downloadInfo"></param>
        private void DeleteREVDataFromDB(AGDownLoadInfo downloadInfo)
        {
            // Both deletes run in one Transaction call against tables picked by RptDate's month,
            // e.g. a date in March gives TrackingREVReport_yyyy03 and TrackingLevelInfo_yyyy03.
            // Any exception is logged and swallowed, so AddREVDataToDB goes on to insert even when
            // the delete did not happen.
            try
            {
                SQLite.SQLite agData = new SQLite.SQLite();
                agData.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                string yearMonth = downloadInfo.RptDate.ToString("yyyyMM");
                string[] sqlArr = new string[]
                    {
                        "DELETE FROM TrackingREVReport_" + yearMonth + " WHERE ckey=@ckey",
                        "DELETE FROM TrackingLevelInfo_" + yearMonth + " WHERE ckey=@ckey"
                    };
                // Each statement gets its own parameter array; the two arrays line up by index
                // with sqlArr.
                SQLiteParameter[][] parArr = new SQLiteParameter[][]
                    {
                        new SQLiteParameter[] { new SQLiteParameter("ckey", downloadInfo.CKey) },
                        new SQLiteParameter[] { new SQLiteParameter("ckey", downloadInfo.CKey) }
                    };
                agData.Transaction(sqlArr, parArr);
                sqlArr = null;
                // CloseDB takes the same database constant and password as OpenDB.
                agData.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                GC.Collect();
            }
            catch(Exception ex)
            {
                CLLog.Error("DeleteREVDataFromDB() : ", ex);
            }
        }

        /// <summary>
        /// Starts a fresh export file at path + ReportName + ".csv". The old .csv and its .agrpt
        /// companion are deleted only when the .csv exists. The header is the column names of
        /// initDT, plus the extra columns from AddColumns when route data is requested, each
        /// followed by a tab, so it ends with a trailing tab like the data rows. The file is
        /// written in GB2312. The writer is left open in append mode for WriteDataFromDBToFile and
        /// WriteDataToFile, and DownLoadReportFile closes it when polling ends.
        /// </summary>
        private void WriteFileHeader(AGReportDownloadTask curDownloadTask)
        {
            string fileName = path + curDownloadTask.ReportName + ".csv";

            if (File.Exists(fileName))
            {
                File.Delete(fileName);
                File.Delete(path + curDownloadTask.ReportName + ".agrpt");
            }

            DataTable dt = initDT();
            //获取报表的表头信息
            if (curDownloadTask.HaveRouteData)
            {
                AddColumns(dt);
            }

            string strColumns = string.Empty;
            foreach (DataColumn dc in dt.Columns)
            {
                strColumns += dc.ColumnName + "\t";
            }

            // The path is recorded before the writer opens, so it is set even if opening the file
            // fails.
            this.rptFileName = fileName;

            // Opening without append truncates any content still there, and the header is flushed
            // and closed before the append writer is created.
            writer = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("GB2312"));
            writer.WriteLine(strColumns);
            writer.Flush();
            writer.Close();
            writer.Dispose();
            // Reopened with append true, so every later WriteLine lands after the header.
            writer = new StreamWriter(fileName, true, System.Text.Encoding.GetEncoding("GB2312"));
        }

        /// <summary>
        /// 从本地数据库获取数据写到文件中
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="historyInfoDic"></param>
        private void WriteDataFromDBToFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList, Dictionary<string, List<string>> historyInfoDic)
        {
            // Writes the months already held in the database to the open writer: for each cid,
            // each yyyyMM listed in historyInfoDic is read and appended. Progress advances by
            // progressStep for each cid and month pair. WriteFileHeader must have run first so
            // that writer is open.
            DataTable dtAll = null;
            foreach (string cid in historyInfoDic.Keys)
            {
                foreach (string yearMonth in historyInfoDic[cid])
                {
                    CLLog.Info("WriteKeywordDailyReportToFile() --" + yearMonth + " -- Start -- " + System.DateTime.Now);
                    dtAll = GetKeywordDailyReportDataFromDB(cid, yearMonth, curDownloadTask.HaveRouteData);
                    WriteDataToFile(dtAll);
                    CLLog.Info("WriteKeywordDailyReportToFile() --" + yearMonth + " -- " + dtAll.Rows.Count + " -- End -- " + System.DateTime.Now);
                    dtAll = null;
                    downloadProgress += progressStep;
                    SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                }
            }
        }

        /// <summary>
        /// 从文件中获取数据写到另外一个文件中
        /// </summary>
        /// <param name="downloadInfo"></param>
        private void WriteDataFromFileToFile(AGDownLoadInfo downloadInfo)
        {
            // Re-reads a downloaded account-day file and appends its rows to the open writer. A
            // file that cannot be read gives a null table, which writes nothing and logs a count
            // of 0.
            CLLog.Debug("GetReportData() begins.");
            bool isNegativeNumberChange = true;
            DataTable dt = GetReportData(downloadInfo.IsContainsRouteData, downloadInfo.FileName, ref isNegativeNumberChange);
            CLLog.Debug("GetReportData() ends.");
            CLLog.Debug("WriteDataToFile() begins.");
            WriteDataToFile(dt);
            CLLog.Debug("WriteDataToFile() ends. datacount:" + (dt == null ? 0 : dt.Rows.Count));
            dt = null;
            GC.Collect();
        }

        /// <summary>
        /// 将数据写到文件中
        /// </summary>
        /// <param name="dataDT"></param>
        private void WriteDataToFile(DataTable dataDT)
        {
            // A null table writes nothing. The ID column is removed from the caller's table
            // itself, so it is never exported and the table no longer has it after this call.
            if (dataDT == null)
                return;

            if (dataDT.Columns.Contains("ID"))
            {
                dataDT.Columns.Remove("ID");
            }

            string strColumns = null;
            DateTime dtTmp = DateTime.MinValue;

            // Each row becomes one line of values, each followed by a tab, in column order, so the
            // columns line up with the header from WriteFileHeader only when both come from the
            // same schema.
            foreach (DataRow dr in dataDT.Rows)
            {
                strColumns = string.Empty;
                for (int i = 0; i < dataDT.Columns.Count; i++)
                {
                    // Only columns typed System.DateTime are reformatted as yyyy/MM/dd HH:mm:ss. A
                    // value that fails to parse, such as DBNull whose text is empty, makes
                    // TryParse set MinValue, which prints as 0001/01/01 00:00:00.
                    if (dataDT.Columns[i].DataType.Name.Trim().ToLower() == "datetime")
                    {
                        dtTmp = DateTime.MinValue;
                        DateTime.TryParse(dr[i].ToString(), out dtTmp);
                        strColumns += dtTmp.ToString("yyyy/MM/dd HH:mm:ss") + "\t";
                    }
                    else
                    {
                        strColumns += dr[i].ToString() + "\t";
                    }
                }

                // Uses the inherited writer, which must already be open.
                writer.WriteLine(strColumns);//格式化文件
            }
        }

        /// <summary>
        /// 从远端服务器上下载报表文件
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="historyInfoDic"></param>
        /// <param name="msg"></param>
        /// <param name="isSaveAsFile"></param>
        /// <returns></returns>
        private bool DownLoadReportFile(AGReportDownloadTask curDownloadTask, 
            BindingList<AGReportDownloadTask> dataSourceList, 
            ref Dictionary<string, List<string>> historyInfoDic, 
            ref string msg,
            bool isSaveAsFile)
        {
            // Runs the whole download: GetAllJobId submits the jobs and fills the info
            // dictionaries, these are stored, progress is set to 5, the step size is computed,
            // outdated rows are deleted and the tables are prepared, then jobs are polled and
            // downloaded. The return value is true only when no job was recorded as failed.
            // historyInfoDic is handed back through ref for the read-back step.
            List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
            Dictionary<string, List<string>> delInfoDic = new Dictionary<string, List<string>>();
            historyInfoDic = new Dictionary<string, List<string>>();

            Dictionary<string, AGDownLoadInfo> downloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();

            CLLog.Info("GetAllJobId() --  Start -- " + System.DateTime.Now);
            // All outputs are passed by ref because GetAllJobId replaces each dictionary with a
            // new instance. The ones created above are discarded.
            Dictionary<int, AGReportDownloadTask> jobXmlDic = GetAllJobId(curDownloadTask, failJobList,
                ref downloadInfoDic, ref historyInfoDic, ref delInfoDic,
                ref needSaveDBInfoDic, ref msg);
            AddDownLoadInfoToDB(jobXmlDic, downloadInfoDic);
            SetDownloadProgress(curDownloadTask, dataSourceList, 5);
            CLLog.Info("GetAllJobId() --  End -- " + System.DateTime.Now);

            // The step is computed from the number of history months and jobs, so the progress
            // counter moves once per month written from the database and once per job downloaded.
            progressStep = GetProgressStep(historyInfoDic, jobXmlDic);

            // Deleting outdated rows and calling CreateDataTable both come before any download, so
            // their effect is in place before addREVReportToDB or the writer receives new rows.
            DeleteOutdateDataInDB(delInfoDic);
            CreateDataTable(downloadInfoDic);

            // In file mode the order is: header (which opens the writer), then months already in
            // the database, then the needSaveDBInfoDic entries. Each of those entries is rewritten
            // from its local file into the export and queued with the background processor. In
            // database mode none of this runs and the needSaveDBInfoDic entries are not handled
            // here.
            if (isSaveAsFile)
            {
                WriteFileHeader(curDownloadTask);            
                WriteDataFromDBToFile(curDownloadTask, dataSourceList, historyInfoDic);

                foreach (string hashCode in needSaveDBInfoDic.Keys)
                {
                    CLLog.Debug(string.Format("WriteDataToFile() begins. cid:{0} accid:{1} reportDate:{2} ckey:{3}", needSaveDBInfoDic[hashCode].Cid,
                            needSaveDBInfoDic[hashCode].Accid, needSaveDBInfoDic[hashCode].RptDate, needSaveDBInfoDic[hashCode].CKey));
                    WriteDataFromFileToFile(needSaveDBInfoDic[hashCode]);
                    BackGroundPro.BackGroundProManager.GetInstance().AddWaitingTaskInfo(needSaveDBInfoDic[hashCode]);
                    CLLog.Debug(string.Format("WriteDataToFile() ends. cid:{0} accid:{1} reportDate:{2} ckey:{3}", needSaveDBInfoDic[hashCode].Cid,
                            needSaveDBInfoDic[hashCode].Accid, needSaveDBInfoDic[hashCode].RptDate, needSaveDBInfoDic[hashCode].CKey));
                }
            }

            // count tracks finished jobs. With no submitted jobs the polling is skipped and the
            // method succeeds as long as nothing was marked failed during submission.
            int count = 0;
            int totalCount = jobXmlDic.Keys.Count;

            if (totalCount > 0)
            {
                #region DownloadRptFile
                List<int> doneJobList = new List<int>();

                while (count < totalCount)
                {
                    // The sleep comes first, so even the first status check waits three seconds
                    // after submission.
                    Thread.Sleep(3000);
                    CLLog.Debug("LoopJobStatus ---- " + System.DateTime.Now);
                    // Failures are checked at the start of each round and before each job, so one
                    // failed job stops the remaining checks and downloads.
                    if (failJobList.Count > 0)
                    {
                        break;
                    }

                    // Jobs already in doneJobList are skipped, so each job is downloaded at most
                    // once while the others keep being polled.
                    foreach (int key in jobXmlDic.Keys)
                    {
                        if (doneJobList.Contains(key))
                        {
                            continue;
                        }
                        if (failJobList.Count > 0)
                            break;

                        if (CheckJobStatus(key, jobXmlDic[key], failJobList, ref msg))
                        {
                            // The values are packed in the order DownloadRptFile casts them back:
                            // job id, task, info dictionary, save-as-file flag. Changing the order
                            // on either side breaks those casts.
                            ArrayList paraList = new ArrayList();
                            paraList.Add(key);
                            paraList.Add(jobXmlDic[key]);
                            paraList.Add(downloadInfoDic);
                            paraList.Add(isSaveAsFile);

                            if (!DownloadRptFile(paraList))   //下载文件(os文件)
                            {
                                // The job is marked failed and the message is set. After the
                                // break, the while loop exits at its next failure check, one sleep
                                // later.
                                failJobList.Add(jobXmlDic[key]);
                                msg = "下载失败原因：服务器下载失败";
                                break;
                            }

                            // History is updated only after a job's files were fetched and
                            // handled, before the job counts as done.
                            AdjustHistoryInfo(jobXmlDic[key], downloadInfoDic, ref historyInfoDic);
                            doneJobList.Add(key);
                            count++;

                            downloadProgress += progressStep;
                            SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                        }
                    }
                }
                #endregion
            }
            // The writer is flushed and closed whenever it is set, which in file mode finishes the
            // export after the last appended row.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            return failJobList.Count == 0;
        }

        /// <summary>
        /// 获取所有job的Id
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="failJobList"></param>
        /// <param name="downloadInfoDic"></param>
        /// <param name="historyInfoDic"></param>
        /// <param name="delInfoDic"></param>
        /// <param name="needSaveDBInfoDic"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private Dictionary<int, AGReportDownloadTask> GetAllJobId(
            AGReportDownloadTask curDownloadTask, 
            List<AGReportDownloadTask> failJobList,
            ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
            ref Dictionary<string, List<string>> historyInfoDic,
            ref Dictionary<string, List<string>> delInfoDic,
            ref Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic,
            ref string msg)
        {
            // A null task returns null. Every ref output is replaced with a fresh dictionary and
            // filled by GetNeededDownloadInfo, which groups the needed days by account. For each
            // account, getDateList and getDownloadDate turn those days into start and end pairs,
            // and one job is submitted per pair.
            if (null == curDownloadTask)
                return null;

            Dictionary<int, AGReportDownloadTask> tasksDic = new Dictionary<int, AGReportDownloadTask>();
            delInfoDic = new Dictionary<string, List<string>>();
            historyInfoDic = new Dictionary<string, List<string>>();
            downloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();

            Dictionary<ZallaBexInfo, List<AGDownLoadInfo>> downloadDic = new Dictionary<ZallaBexInfo, List<AGDownLoadInfo>>();    

            downloadDic = GetNeededDownloadInfo(curDownloadTask, ref downloadInfoDic, ref historyInfoDic, ref delInfoDic, ref needSaveDBInfoDic);
            List< DateTime > datelist = null;
            Dictionary<DateTime, DateTime> dateDic = null;

            AGReportDownloadTask runJob = null;

            int jobId = -1;
            foreach (ZallaBexInfo accInfo in downloadDic.Keys)
            {                
                datelist = this.getDateList(downloadDic[accInfo]);                
                dateDic = getDownloadDate(datelist);
                foreach (DateTime s_date in dateDic.Keys)
                {
                    jobId = SubmitReportTaskToServer(curDownloadTask, accInfo, s_date, dateDic[s_date], failJobList, ref runJob, ref msg);

                    // Only positive job ids are kept. A repeated id keeps its first task. A
                    // non-positive id is simply left out here; the submit call may already have
                    // recorded a failure in failJobList.
                    if (jobId>0&&!tasksDic.ContainsKey(jobId))
                    {
                        tasksDic.Add(jobId, runJob);
                    }
                }

            }

            return tasksDic;
        }

        /// <summary>
        /// 从服务器下载报表文件
        /// </summary>
        /// <param name="param">jobId, 下载任务, 下载信息词典, 是否保存为文件</param>
        /// <returns></returns>
        private bool DownloadRptFile(object param)
        {
            // Unpacks the ArrayList built in DownLoadReportFile in its fixed order. The job's
            // result file is saved as DataPath\AGReport\<jobId>.csv, and GetDownloadInfoFromFile
            // reads from it one entry per cid, account and day, each naming its own remote zip.
            // Any entry without a matching download record, or whose download or unzip fails, ends
            // the whole job with false. Entries handled before that keep their effects.
            ArrayList paramList = (ArrayList)param;
            int jobId = (int)paramList[0];
            AGReportDownloadTask curDownloadTask = (AGReportDownloadTask)paramList[1];
            Dictionary<string, AGDownLoadInfo> downloadInfoDic = (Dictionary<string, AGDownLoadInfo>)paramList[2];
            bool isSaveAsFile = (bool)paramList[3];

            string downLoadUrl;
            string localFilePath;
            DataReader dr = new DataReader();

            string strPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            // The same local path variable is reused below for each entry's unzipped .csv.
            localFilePath = strPath + jobId + ".csv";

            string downString = dr.GetAGReportUrl(jobId);
            downLoadUrl = downString;

            if (!DownloadFile(downLoadUrl, localFilePath))
            {
                return false;
            }

            string downloadPath;
            List<AGDownLoadInfo> agList = GetDownloadInfoFromFile(localFilePath);
            AGDownLoadInfo agdownloadInfo;
            foreach (AGDownLoadInfo info in agList)
            {
                // Names combine cid, account id and day, e.g. cid c1, account 123 gives
                // c1_123_yyyyMMdd.zip and c1_123_yyyyMMdd.csv.
                downloadPath = strPath + info.Cid + "_" + info.Accid + "_" + info.RptDate.ToString("yyyyMMdd") + ".zip";
                localFilePath = strPath + info.Cid + "_" + info.Accid + "_" + info.RptDate.ToString("yyyyMMdd") + ".csv";

                // Old copies are removed before downloading; File.Delete does not throw when the
                // file is simply absent.
                File.Delete(downloadPath);
                File.Delete(localFilePath);

                // The record is looked up by account, day and the task's device in the dictionary
                // filled by GetAllJobId.
                agdownloadInfo = GetAGDownloadInfo(info.Accid, info.RptDate, curDownloadTask.Device, downloadInfoDic);
                if (agdownloadInfo==null)
                    return false;

                // The short-circuit means unzipping is attempted only after a successful download.
                if (!DownloadFile(info.FileName, downloadPath) || !UnZipFile(downloadPath))
                {
                    return false;
                }

                agdownloadInfo.IsContainsRouteData = curDownloadTask.HaveRouteData;
                agdownloadInfo.Status = 1;
                // The record now points at the .csv beside the zip, which is the name
                // GetReportData opens later, so the unzip must produce that name.
                agdownloadInfo.FileName = localFilePath;
                // Status 1 and the file path are saved before the contents are consumed, so the
                // database records the file even if loading it fails later.
                UpdateDownLoadInfoData(agdownloadInfo);                
               
                
                // File mode appends the rows to the export and queues the record for the
                // background processor. Database mode inserts the rows synchronously, and
                // AddREVDataToDB then sets status 2.
                if(isSaveAsFile){
                    CLLog.Debug(string.Format("WriteDataToFile() -- {0} -- {1} -- Start  -- {2}", info.Accid, info.RptDate, System.DateTime.Now));
                    WriteDataFromFileToFile(agdownloadInfo);

                    BackGroundPro.BackGroundProManager.GetInstance().AddWaitingTaskInfo(agdownloadInfo);
                    CLLog.Debug(string.Format("WriteDataToFile() -- {0} -- {1} -- End -- {2}", info.Accid, info.RptDate, System.DateTime.Now));
                }else
                {
                    CLLog.Debug(string.Format("AddREVDataToDB() -- {0} -- {1} -- Start -- {2}", info.Accid, info.RptDate, System.DateTime.Now));
                    AddREVDataToDB(agdownloadInfo);      
                    CLLog.Debug(string.Format("AddREVDataToDB() -- {0} -- {1} -- End -- {2}", info.Accid, info.RptDate, System.DateTime.Now));
                }

            }
            // Also reached when the index file lists no entries.
            return true;
        }

        /// <summary>
        /// 合并数据表
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        private void MergeDataTable(DataTable source, DataTable target)
        {
            // Appends each source row to target by copying, column by name, every column of
            // target. The source must be non-null and contain each of those names, or the indexer
            // throws; extra source columns are ignored.
            DataRow dr = null;
            foreach (DataRow row in source.Rows)
            {
                dr = target.NewRow();
                foreach (DataColumn dc in target.Columns)
                {
                    dr[dc.ColumnName] = row[dc.ColumnName];
                }

                target.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 获取消费报告
        /// </summary>
        /// <param name="historyInfoDic"></param>
        /// <returns></returns>
        private DataTable GetKeywordDailyReportData(Dictionary<string, List<string>> historyInfoDic, bool isContainsRouteData)
        {
            // The first table read becomes the result, so its columns decide which columns are
            // kept from later tables. An empty dictionary returns null.
            if (historyInfoDic == null)
                return null;

            DataTable rtnDataTable = null;
            DataTable dt = null;
            foreach(string cid in historyInfoDic.Keys)
            {
                foreach (string yearMonth in historyInfoDic[cid])
                {
                    dt = GetKeywordDailyReportDataFromDB(
                            cid,
                            yearMonth, 
                            isContainsRouteData);
                    if (rtnDataTable == null)
                    {
                        rtnDataTable = dt;
                    }
                    else
                    {
                        MergeDataTable(dt, rtnDataTable);
                    }
                }
            }

            return rtnDataTable;
        }

        /// <summary>
        /// 获取关键词汇总报告数据
        /// </summary>
        /// <param name="agTask"></param>
        /// <returns></returns>
        private DataTable getKeywordSumReportData(AGReportDownloadTask agTask)
        {
            // GetExistDownloadInfoFromDB supplies the records used to turn account, day and device
            // into ckeys, and GetDateDic splits the range into months. For each account the month
            // tables are queried and appended into dtTmp, then reduced to rows in rtnDataTable.
            // Errors are logged and the partial result is returned.
            if (null == agTask)
                return null;

            DataTable rtnDataTable = null;

            try
            {
                DataTable dt = null;
                DataTable dtTmp = null;

                Dictionary<string, AGDownLoadInfo> downloadInfoDic = GetExistDownloadInfoFromDB();

                // Each month maps to its days, because the query for one call reads a single
                // month's table.
                Dictionary<string, List<DateTime>> dateDic = GetDateDic(agTask.StartDate, agTask.EndDate);

                List<DateTime> dtDownloadList;
                foreach (ZallaBexInfo accountInfo in agTask.AccountList)
                {
                    dtTmp = null;

                    foreach (string month in dateDic.Keys)
                    {
                        dtDownloadList = dateDic[month];
                        dt = getKeywordSumReportDataFromDB
                            (accountInfo.Accid, dtDownloadList, agTask.Device, downloadInfoDic);
                        if (dtTmp == null)
                        {
                            dtTmp = dt;
                        }
                        else
                        {
                            MergeDataTable(dt, dtTmp);
                        }
                        dt = null;
                    }

                    if (rtnDataTable == null)
                    {
                        // The result schema is cloned from the first account's data, so later
                        // accounts are appended into those same columns.
                        rtnDataTable = dtTmp.Clone();
                        // ip is dropped from the output; it is the SUM(sumimp * position) helper
                        // that the summing step uses to work out a weighted position.
                        rtnDataTable.Columns.Remove("ip");
                    }

                    // Across several months the same keyword can come back once per month table,
                    // so MoreMonthDataSum combines those rows. For one month the query's GROUP BY
                    // already gives one row per src1, src2 and src3.
                    if ((dateDic.Keys.Count > 1) && (dtTmp != null))
                    {
                        MoreMonthDataSum(accountInfo.Accid, dtTmp, rtnDataTable);
                    }
                    else if (dtTmp != null)
                    {
                        OneMonthDataSum(dtTmp, rtnDataTable);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordReportData() : ", ex);
            }

            return rtnDataTable;
        }

        /// <summary>
        /// 多月份情况下对数据作汇总
        /// </summary>
        /// <param name="allDt"></param>
        /// <param name="sumDt"></param>
        private void MoreMonthDataSum(int accid, DataTable allDt, DataTable sumDt)
        {
            // Emits one summed row per distinct src3 found in allDt for this account, keyed as
            // accid_src3 in cacheDic so later rows with the same key are skipped. Rows that share
            // src3 are combined even when src1 or src2 differ. The descriptive columns come from
            // the first row seen for that key.
            if (null == allDt || null == sumDt)
                return;

            Dictionary<string, string> cacheDic = new Dictionary<string, string>();
            string src3 = null;
            string keyTmp = null;
            string filter = null;
            double avgPosition = -1;
            double ip = 0;
            double tmpAvgPosition = -1;
            object sumimp = null;
            object ip_Compute = null;
            object sumcost = null;
            object sumclick = null;
            object orev = null;
            object[] sumrevs = new object[24];

            foreach (DataRow dr in allDt.Rows)
            {
                src3 = dr["src3"].ToString();
                keyTmp = accid + "_" + src3;
                if (!cacheDic.ContainsKey(keyTmp))
                {
                    // Single quotes in src3 are doubled so the DataTable filter expression stays
                    // valid.
                    filter = "accid =" + accid + " AND src3 = '" + src3.Replace("'", "''") + "'";
                    sumimp = allDt.Compute("SUM(sumimp)", filter);
                    sumcost = allDt.Compute("SUM(sumcost)", filter);
                    sumclick = allDt.Compute("SUM(sumclick)", filter);
                    orev = allDt.Compute("SUM(orev)", filter);
                    for (int i = 1; i < 25; i++)
                    {
                        // Fills sumrevs[0..23] from rev1..rev24. The array is reused for every
                        // keyword; getSumDataTable copies its values into the row before the next
                        // keyword overwrites it.
                        sumrevs[i - 1] = allDt.Compute("SUM(rev" + i + ")", filter);
                    }
                    ip_Compute = allDt.Compute("SUM(ip)", filter);
                    // avgPosition receives the summed sumimp here. A DBNull sum has empty text, so
                    // TryParse sets 0.
                    double.TryParse(sumimp.ToString(), out avgPosition);
                    double.TryParse(ip_Compute.ToString(), out ip);
                    // The position is weighted by impressions: SUM(ip)/SUM(sumimp). For example,
                    // 100 impressions at 2 (ip 200) and 300 at 4 (ip 1200) give 1400/400 = 3.5. It
                    // is 0 when either sum is 0.
                    tmpAvgPosition = (ip == 0 || avgPosition == 0) ? 0 : ip / avgPosition;
                    DataRow row = sumDt.NewRow();
                    // The new target row is passed first and the source row second, which is the
                    // order getSumDataTable writes and reads them.
                    getSumDataTable(row, dr, sumimp, sumcost,
                        sumclick, tmpAvgPosition, orev,
                        sumrevs);
                    sumDt.Rows.Add(row);

                    cacheDic.Add(keyTmp, keyTmp);
                }
            }
        }

        /// <summary>
        /// 单月份情况下对数据作汇总
        /// </summary>
        /// <param name="allDt"></param>
        /// <param name="sumDt"></param>
        private void OneMonthDataSum(DataTable allDt, DataTable sumDt)
        {
            // Computes the ratio columns row by row in allDt itself, then copies the rows into
            // sumDt, whose schema has no ip column. Each ratio is 0 when either operand is 0 or
            // unparseable. The -1 starting values never survive, because TryParse always assigns
            // its out value and sets 0 on failure.
            if (null == allDt || null == sumDt)
                return;

            double realcost = -1;
            double revenue = -1;
            double click = -1;
            double imp = -1;
            double ip = -1;
            foreach (DataRow row in allDt.Rows)
            {
                double.TryParse(row["sumimp"].ToString(), out imp);
                double.TryParse(row["ip"].ToString(), out ip);

                double.TryParse(row["sumcost"].ToString(), out realcost);
                double.TryParse(row["sumclick"].ToString(), out click);
                double.TryParse(row["orev"].ToString(), out revenue);

                // The weighted position comes from ip/imp, e.g. ip 350 over 100 impressions gives
                // 3.5.
                row["position"] = (imp == 0 || ip == 0) ? 0 : ip / imp;
                // Cost 50 over 20 clicks gives a totalCPC of 2.5, and revenue 150 over cost 50
                // gives an ROI of 3.
                row["totalCPC"] = (realcost == 0 || click == 0) ? 0 : realcost / click;
                row["ROI"] = (revenue == 0 || realcost == 0) ? 0 : revenue / realcost;
            }

            MergeDataTable(allDt, sumDt);
        }

        /// <summary>
        /// 获取日期词典
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private Dictionary<string, List<DateTime>> GetDateDic(DateTime startDate, DateTime endDate)
        {
            // Groups every day from start to end inclusive under its yyyyMM key, e.g. a range from
            // the 30th of one January to the 2nd of February gives yyyy01 with days 30 and 31 and
            // yyyy02 with days 1 and 2. A start after the end yields an empty dictionary. The
            // comparison includes time of day, so whole-day inputs are expected.
            Dictionary<string, List<DateTime>> dateDic = new Dictionary<string, List<DateTime>>();

            DateTime dttmp = startDate;
            string yearMonth = null;
            while (dttmp.CompareTo(endDate) <= 0)
            {
                yearMonth = dttmp.ToString("yyyyMM");
                if (!dateDic.ContainsKey(yearMonth))
                {
                    dateDic.Add(yearMonth, new List<DateTime>());
                }
                if (dateDic.ContainsKey(yearMonth))
                {
                    dateDic[yearMonth].Add(dttmp);
                }
                dttmp = dttmp.AddDays(1);
            }

            return dateDic;
        }

        /// <summary>
        /// 获取汇总的DataTable
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="row"></param>
        /// <param name="sumimp"></param>
        /// <param name="sumcost"></param>
        /// <param name="sumclick"></param>
        /// <param name="avgPosition"></param>
        /// <param name="sumorev"></param>
        /// <param name="sumrevs"></param>
        private void getSumDataTable(DataRow dr, DataRow row, object sumimp,
            object sumcost, object sumclick, double avgPosition,
            object sumorev, object[] sumrevs)
        {
            // dr is the new output row and row is the source row. All the named columns must exist
            // in both, or the indexer throws. Text and setting columns are copied from the source,
            // and the counts come from the sums passed in.
            dr["id"] = row["id"];
            dr["ckey"] = row["ckey"];
            dr["haveRouteData"] = row["haveRouteData"];
            dr["cid"] = row["cid"];
            dr["accid"] = row["accid"];
            dr["accname"] = row["accname"];
            dr["ideaurl"] = row["ideaurl"];
            dr["uv"] = row["uv"];
            dr["arrive"] = row["arrive"];
            dr["startdiff"] = row["startdiff"];
            dr["enddiff"] = row["enddiff"];
            dr["des1"] = row["des1"];
            dr["des2"] = row["des2"];
            dr["des3"] = row["des3"];
            dr["des4"] = row["des4"];
            dr["des5"] = row["des5"];
            dr["src1"] = row["src1"];
            dr["src2"] = row["src2"];
            dr["src3"] = row["src3"];
            dr["bid"] = row["bid"];
            dr["matchtype"] = row["matchtype"];
            dr["pause"] = row["pause"];
            dr["status"] = row["status"];
            dr["qs"] = row["qs"];
            dr["revsrcid"] = row["revsrcid"];
            dr["uid"] = row["uid"];
            dr["tag"] = row["tag"];
            dr["kwurl"] = row["kwurl"];
            dr["kwtrackingurl"] = row["kwtrackingurl"];
            dr["createtime"] = row["createtime"];
            dr["updatetime"] = row["updatetime"];
            dr["uname"] = row["uname"];

            dr["sumimp"] = sumimp;

            double cost = -1;
            double revenue = -1;
            double click = -1;
            double.TryParse(sumcost.ToString(), out cost);
            // Summed values arrive as objects from DataTable.Compute. Unparseable or DBNull text
            // becomes 0 through TryParse.
            dr["sumcost"] = cost;

            double.TryParse(sumclick.ToString(), out click);
            dr["sumclick"] = click;

            double.TryParse(sumorev.ToString(), out revenue);
            dr["orev"] = revenue;

            // CPC and ROI are recomputed from the summed cost, clicks and revenue rather than by
            // averaging the monthly ratios.
            dr["totalCPC"] = (cost == 0 || click == 0) ? 0 : cost / click;
            dr["ROI"] = (revenue == 0 || cost == 0) ? 0 : revenue / cost;

            dr["position"] = avgPosition;

            for (int i = 1; i < 25; i++)
            {
                // rev1..rev24 are stored as Compute returned them, so a keyword with no values
                // gets DBNull.
                dr["rev" + i] = sumrevs[i - 1];
            }
        }

        #region DB

        /// <summary>
        /// 把转化报告数据保存更新入数据库
        /// </summary>
        /// <param name="dt"></param>
        private void addREVReportToDB(DataTable dt, bool routeData, int device, string ckey)
        {
            // Returns without touching revInsertFailed when the table is null or ckey is empty, so
            // AddREVDataToDB treats that as success. All rows are inserted in one Transaction
            // call, and only a result of 1 counts as success. Level rows are written in a second
            // transaction only when route data is present and the first one succeeded; that second
            // result is not checked. Exceptions set the failure flag.
            if (null == dt || string.IsNullOrEmpty(ckey))
                return;

            try
            {
                SQLite.SQLite agData = new SQLite.SQLite();

                agData.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();

                // Stored as the integer 1 or 0 in the haveRouteData column.
                int r = routeData ? 1 : 0;

                string sqlText = null;
                DateTime startdiff = DateTime.MinValue;
                string tableName = null;

                foreach (DataRow row in dt.Rows)
                {
                    sqlText = null;
                    // Each row's table is picked by its own startdiff month; text that does not
                    // parse leaves MinValue and so names the table suffix 000101.
                    DateTime.TryParse(row["startdiff"].ToString(), out startdiff);

                    tableName = "TrackingREVReport_" + startdiff.ToString("yyyyMM");
                    // The id column receives null and the other 68 values are bound by name, in
                    // the same order GetParameter fills its array.
                    sqlText = "INSERT INTO " + tableName + " VALUES (null,@ckey,@haveRouteData,@device,@cid,@accid,@accname,@ideaurl,@uv,@arrive,@startdiff,@enddiff,@sumimp,@sumcost,@sumclick,@totalCPC,@des1,@des2,@des3,@des4,@des5,@src1,@src2,@src3,@bid,@matchtype,@pause,@status,@position,@mposition,@qs,@mqs,@revsrcid,@uid,@ROI,@seid,@tag,@kwurl,@kwtrackingurl,@murl,@mtrackingurl,@createtime,@updatetime,@uname,@orev,@rev1,@rev2,@rev3,@rev4,@rev5,@rev6,@rev7,@rev8,@rev9,@rev10,@rev11,@rev12,@rev13,@rev14,@rev15,@rev16,@rev17,@rev18,@rev19,@rev20,@rev21,@rev22,@rev23,@rev24)";
                    sqlList.Add(sqlText);

                    SQLiteParameter[] arr =  new SQLiteParameter[68];
                    GetParameter(row, startdiff, arr, r, ckey);
                    parList.Add(arr);
                }

                // tableName still holds the table of the last row, so the ckey and src3 indexes
                // are dropped on that table only, before the bulk insert.
                AGSqliteProps.DropIndex(agData, tableName, new List<string> { "ckey" });
                AGSqliteProps.DropIndex(agData, tableName, new List<string> { "src3" });
                int result = agData.Transaction(sqlList.ToArray(), parList.ToArray());
                revInsertFailed = result != 1;

                if (result == 1 && routeData)
                {
                    sqlList.Clear();
                    parList.Clear();
                    // Adds five level inserts per row to the now empty lists, one for each level
                    // from 1 to 5.
                    AddLevelInfo(dt, device, sqlList, parList, ckey);
                    agData.Transaction(sqlList.ToArray(), parList.ToArray());
                }

                sqlList = null;
                parList = null;

                agData.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);

                GC.Collect();
            }
            catch (Exception ex)
            {
                CLLog.Error("AddREVReportToDB() : ", ex);
                revInsertFailed = true;
            }
        }

        #endregion

        /// <summary>
        /// 解析返回的参数
        /// </summary>
        /// <param name="row"></param>
        /// <param name="startdiff"></param>
        /// <param name="par"></param>
        private void GetParameter(DataRow row, DateTime startdiff, SQLiteParameter[] par, int haveRouteData, string ckey)
        {
            // Fills indices 0 to 67 of the 68-slot array, matching the named parameters of the
            // insert. An added column needs a new slot, a larger array and a change to the SQL
            // together. Dates are written as sortable "s" text such as yyyy-MM-ddTHH:mm:ss;
            // unparseable dates become 0001-01-01T00:00:00 and an unparseable accid becomes 0. All
            // other values are bound as the row's raw objects.
            int accid = -1;
            DateTime enddiff = DateTime.MinValue;
            DateTime createtime = DateTime.MinValue;
            DateTime updatetime = DateTime.MinValue;

            DateTime.TryParse(row["enddiff"].ToString(), out enddiff);
            DateTime.TryParse(row["createtime"].ToString(), out createtime);
            DateTime.TryParse(row["updatetime"].ToString(), out updatetime);

            int.TryParse(row["accid"].ToString(), out accid);

            par[0] = new SQLiteParameter("ckey", ckey);
            par[1] = new SQLiteParameter("haveRouteData", haveRouteData);
            // device is read from the row, not from the device argument passed to
            // addREVReportToDB.
            par[2] = new SQLiteParameter("device", row["device"]);
            par[3] = new SQLiteParameter("cid", row["cid"]);
            par[4] = new SQLiteParameter("accid", accid);
            par[5] = new SQLiteParameter("accname", row["accname"]);
            par[6] = new SQLiteParameter("ideaurl", row["ideaurl"]);
            par[7] = new SQLiteParameter("uv", row["uv"]);
            par[8] = new SQLiteParameter("arrive", row["arrive"]);
            par[9] = new SQLiteParameter("startdiff", startdiff.ToString("s"));
            par[10] = new SQLiteParameter("enddiff", enddiff.ToString("s"));
            par[11] = new SQLiteParameter("sumimp", row["sumimp"]);
            par[12] = new SQLiteParameter("sumcost", row["sumcost"]);
            par[13] = new SQLiteParameter("sumclick", row["sumclick"]);
            par[14] = new SQLiteParameter("totalCPC", row["totalCPC"]);
            par[15] = new SQLiteParameter("des1", row["des1"]);
            par[16] = new SQLiteParameter("des2", row["des2"]);
            par[17] = new SQLiteParameter("des3", row["des3"]);
            par[18] = new SQLiteParameter("des4", row["des4"]);
            par[19] = new SQLiteParameter("des5", row["des5"]);
            par[20] = new SQLiteParameter("src1", row["src1"]);
            par[21] = new SQLiteParameter("src2", row["src2"]);
            par[22] = new SQLiteParameter("src3", row["src3"]);
            par[23] = new SQLiteParameter("bid", row["bid"]);
            par[24] = new SQLiteParameter("matchtype", row["matchtype"]);
            par[25] = new SQLiteParameter("pause", row["pause"]);
            par[26] = new SQLiteParameter("status", row["status"]);
            par[27] = new SQLiteParameter("position", row["position"]);
            par[28] = new SQLiteParameter("mposition", row["mposition"]);
            par[29] = new SQLiteParameter("qs", row["qs"]);
            par[30] = new SQLiteParameter("mqs", row["mqs"]);
            par[31] = new SQLiteParameter("revsrcid", row["revsrcid"]);
            par[32] = new SQLiteParameter("uid", row["uid"]);
            par[33] = new SQLiteParameter("ROI", row["ROI"]);
            par[34] = new SQLiteParameter("seid", row["seid"]);
            par[35] = new SQLiteParameter("tag", row["tag"]);
            par[36] = new SQLiteParameter("kwurl", row["kwurl"]);
            par[37] = new SQLiteParameter("kwtrackingurl", row["kwtrackingurl"]);
            par[38] = new SQLiteParameter("murl", row["murl"]);
            par[39] = new SQLiteParameter("mtrackingurl", row["mtrackingurl"]);
            par[40] = new SQLiteParameter("createtime", createtime.ToString("s"));
            par[41] = new SQLiteParameter("updatetime", updatetime.ToString("s"));
            par[42] = new SQLiteParameter("uname", row["uname"]);
            par[43] = new SQLiteParameter("orev", row["orev"]);
            // rev1..rev24 go into slots 44 to 67, right after orev at 43.
            for (int i = 1; i < 25; i++)
            {
                par[43 + i] = new SQLiteParameter("rev" + i, row["rev" + i]);
            }
        }

        /// <summary>
        /// 生成各层级转化信息的插入语句
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="device"></param>
        /// <param name="sqls"></param>
        /// <param name="pars"></param>
        /// <param name="ckey"></param>
        private void AddLevelInfo(DataTable dt, int device, List<string> sqls, List<SQLiteParameter[]> pars, string ckey)
        {
            // For each row, five level rows are generated, one for each of levels 1 to 5, each
            // with that level's orevN total. The row must have orev1..orev5 and the per-level rev
            // columns, or the indexer throws. Unparseable values become 0.
            DateTime startdiff = DateTime.MinValue;
            int accid = -1;
            string src3 = null;
            double orev1 = 0;
            double orev2 = 0;
            double orev3 = 0;
            double orev4 = 0;
            double orev5 = 0;
            foreach (DataRow row in dt.Rows)
            {
                src3 = row["src3"].ToString();
                DateTime.TryParse(row["startdiff"].ToString(), out startdiff);
                int.TryParse(row["accid"].ToString(), out accid);
                double.TryParse(row["orev1"].ToString(), out orev1);
                double.TryParse(row["orev2"].ToString(), out orev2);
                double.TryParse(row["orev3"].ToString(), out orev3);
                double.TryParse(row["orev4"].ToString(), out orev4);
                double.TryParse(row["orev5"].ToString(), out orev5);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 1, sqls, pars, row, orev1);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 2, sqls, pars, row, orev2);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 3, sqls, pars, row, orev3);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 4, sqls, pars, row, orev4);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 5, sqls, pars, row, orev5);
            }
        }

        /// <summary>
        /// 生成单个层级转化信息的插入语句和参数
        /// </summary>
        private void AddRevLevelInfoToDB(string src3, int device, DateTime startdiff, string ckey, int level, List<string> sqls, List<SQLiteParameter[]> pars, DataRow dr, double orev)
        {
            // Reads the 24 per-level values from columns named rev{i}-{level}, e.g. i 3 at level 2
            // reads "rev3-2". Unparseable values become 0, because TryParse overwrites the -1
            // default.
            double[] revs = new double[24];
            for (int i = 1; i < 25; i++)
            {
                revs[i - 1] = -1;
                double.TryParse(dr["rev" + i + "-" + level].ToString(), out revs[i - 1]);
            }

            // The table is chosen by the row's startdiff month, the same way addREVReportToDB
            // chooses the main table.
            string sqlText = "INSERT INTO TrackingLevelInfo_" + startdiff.ToString("yyyyMM") + " VALUES (null,@ckey,@src3,@device,@startdiff,@level,@orev,@rev1,@rev2,@rev3,@rev4,@rev5,@rev6,@rev7,@rev8,@rev9,@rev10,@rev11,@rev12,@rev13,@rev14,@rev15,@rev16,@rev17,@rev18,@rev19,@rev20,@rev21,@rev22,@rev23,@rev24)";
            sqls.Add(sqlText);

            // 30 slots: ckey, src3, device, startdiff, level, orev, then rev1..rev24 at indices 6
            // to 29.
            SQLiteParameter[] par = new SQLiteParameter[30];
            par[0] = new SQLiteParameter("ckey", ckey);
            par[1] = new SQLiteParameter("src3", src3);
            par[2] = new SQLiteParameter("device", device);
            // Unlike the main table, startdiff is bound as a DateTime object, so its stored text
            // format is decided by the SQLite provider.
            par[3] = new SQLiteParameter("startdiff", startdiff);
            par[4] = new SQLiteParameter("level", level);
            par[5] = new SQLiteParameter("orev", orev);
            for (int i = 1; i < 25; i++)
            {
                par[5 + i] = new SQLiteParameter("rev" + i, revs[i - 1]);
            }
            pars.Add(par);
        }

        /// <summary>
        /// 更新请求报表下载的status
        /// </summary>
        /// <param name="downloadInfo">报表请求下载项</param>
        private void UpdateTrackingREVDownLoadInfoStatus(AGDownLoadInfo downloadInfo)
        {
            // Writes only the status column of the row with this ckey. A null argument and any
            // database error both end the method silently (errors are logged), so callers cannot
            // tell whether the update happened.
            try
            {
                if (null == downloadInfo)
                    return;

                SQLite.SQLite agData = new SQLite.SQLite();

                agData.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                agData.Transaction(
                    new string[] { "UPDATE TrackingREVDownLoadInfo SET status=@status WHERE ckey=@ckey" },
                    new SQLiteParameter[][]
                    {
                        new SQLiteParameter[]
                        {
                            new SQLiteParameter("status", downloadInfo.Status),
                            new SQLiteParameter("ckey", downloadInfo.CKey)
                        }
                    });
                agData.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateTrackingREVDownLoadInfoStatus() : ", ex);
            }
        }

        /// <summary>
        /// 获取汇总的DataTable
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="dateList"></param>
        /// <param name="device"></param>
        /// <param name="downloadInfoDic"></param>
        /// <returns></returns>
        private DataTable getKeywordSumReportDataFromDB
            (int accid, List<DateTime> dateList,
            int device, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            // Returns null for a missing or empty day list without opening the database. Otherwise
            // it sums one month's rows for the ckeys of the listed days, grouped by src1, src2 and
            // src3.
            if (dateList == null || dateList.Count == 0)
                return null;

            SQLite.SQLite agData = new SQLite.SQLite();
            agData.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);

            try
            {
                string ckeyFilter = "";

                for (int i = 0; i < dateList.Count; i++)
                {
                    // A day with no ckey gives null, which concatenates as empty text and so
                    // produces the clause ckey = ''.
                    string ckey = GetCkey(accid, dateList[i], device, downloadInfoDic);
                    // Each ckey is quoted with its single quotes doubled, e.g. two days give "ckey
                    // = 'k1' or ckey = 'k2' or " before trimming.
                    ckeyFilter += "ckey = '" + (ckey == null ? null : ckey.Replace("'", "''")) + "' or ";
                }
                if (!string.IsNullOrEmpty(ckeyFilter))
                {
                    // TrimEnd() removes the final space, then trimming 'o' and 'r' characters
                    // strips "or", leaving the filter ending at the last closing quote plus a
                    // space.
                    ckeyFilter = ckeyFilter.TrimEnd().TrimEnd(new char[] { 'o', 'r' });

                    NameValuePair nameValuePair = new NameValuePair();
                    DataTable dt = null;
                    // The table comes from the first day's month, so every day in the list must
                    // share that month, as GetDateDic provides. ip holds SUM(sumimp * position)
                    // for the weighted position used later. Ungrouped columns take values from one
                    // row of each group, as SQLite does for bare columns.
                    string sqlTxt = string.Format("SELECT id,ckey,haveRouteData,cid,accid,accname,ideaurl,uv,arrive,startdiff,enddiff,SUM(sumimp) AS sumimp,SUM(sumimp * position) AS ip,SUM(sumcost) AS sumcost,SUM(sumclick) AS sumclick,totalCPC,des1,des2,des3,des4,des5,src1,src2,src3,bid,matchtype,pause,status,position,qs,revsrcid,uid,ROI,seid,tag,kwurl,kwtrackingurl,createtime,updatetime,uname,SUM(orev) AS orev,SUM(rev1) AS rev1,SUM(rev2) AS rev2,SUM(rev3) AS rev3,SUM(rev4) AS rev4,SUM(rev5) AS rev5,SUM(rev6) AS rev6,SUM(rev7) AS rev7,SUM(rev8) AS rev8,SUM(rev9) AS rev9,SUM(rev10) AS rev10,SUM(rev11) AS rev11,SUM(rev12) AS rev12,SUM(rev13) AS rev13,SUM(rev14) AS rev14,SUM(rev15) AS rev15,SUM(rev16) AS rev16,SUM(rev17) AS rev17,SUM(rev18) AS rev18,SUM(rev19) AS rev19,SUM(rev20) AS rev20,SUM(rev21) AS rev21,SUM(rev22) AS rev22,SUM(rev23) AS rev23,SUM(rev24) AS rev24 FROM TrackingREVReport_{0} WHERE {1} group by src1,src2,src3", dateList[0].ToString("yyyyMM"), ckeyFilter);
                    dt = agData.GetDataTable(sqlTxt);
                    agData.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordSumReportDataFrom() : ", ex);
                // The database is closed on every path: after the query, in the catch, and before
                // the final null return.
                agData.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            agData.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            return null;
        }

        /// <summary>
        /// 获取指定格式的时间
        /// </summary>
        /// <param name="rptType"></param>
        /// <param name="startDiff"></param>
        /// <param name="endDiff"></param>
        /// <returns></returns>
        public string GetTimeDiff(string rptType, DateTime startDiff, DateTime endDiff)
        {
            // "5" gives the start date as yyyy/MM/dd, "3" gives yyyy/MM, and any other value,
            // including null, gives both dates joined by 至. The end date is used only in that last
            // case.
            string strret = string.Empty;
            if (rptType == "5")//daily
            {
                strret = startDiff.ToString("yyyy/MM/dd");
            }
            else if (rptType == "3")//monthly
            {
                strret = startDiff.ToString("yyyy/MM");
            }
            else
            {
                strret = startDiff.ToString("yyyy/MM/dd") + "至" + endDiff.ToString("yyyy/MM/dd");
            }
            return strret;
        }

        #endregion

    }
}
