/*
 * Builds a tab-separated conversion detail report, encoded in GB2312, for a date range. It
 * combines three sources: rows already stored in a local SQLite tracking database, rows re-read
 * from day files downloaded earlier, and rows from freshly downloaded day archives. GetAllJobId
 * decides which source each day uses and registers one server job per run of consecutive days.
 * PrepareDownload builds the event-parameter column layout, records and prunes day rows, writes
 * the header and appends reused rows. Download then polls the jobs and appends each new day. Each
 * step fills ref collections that the next one reads, and loops check
 * BaseAGReportCommon.ContinueDownloadFlag to stop early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController.BackGroundPro;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using SQLite;
using SQLiteParameter = System.Data.SQLite.SQLiteParameter;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    /// <summary>
    /// The class declares no fields. All working state travels in the ref parameters passed between
    /// its public methods, in the TrackingDownLoadInfoAsync, TrackingEventAsync and
    /// TrackingEventRouteAsync tables, and in the report file under the application's startup
    /// directory.
    /// </summary>
    internal class TransDetailReportDownloadFile : ReportDownloadUtils, IReportDownloadFile
    {
        /// <summary>
        /// 获取所有jobId
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="failJobList"></param>
        /// <param name="downloadInfoDic"></param>
        /// <param name="historyInfoDic"></param>
        /// <param name="delInfoDic"></param>
        /// <param name="nonSaveToDBInfoDic"></param>
        /// <param name="msg"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="deleteCkeyList"></param>
        /// <param name="existCkeyList"></param>
        public Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask, List<AGReportDownloadTask> failJobList,
            ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
            ref Dictionary<string, List<string>> historyInfoDic, ref Dictionary<string, List<string>> delInfoDic,
            ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic, ref string msg, BindingList<AGReportDownloadTask> dataSourceList,
            ref List<string> deleteCkeyList, ref List<string> existCkeyList)
        {
            // Progress steps are 5 percent here, then 30 and 60 percent in Download.
            this.SetDownloadProgress(curDownloadTask, dataSourceList, 5);   //进度5%
            var usedDownloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            // The same throwaway dictionary fills both the history slot and the delete slot of
            // GetNeededDownloadInfo. The historyInfoDic and delInfoDic passed to this method are
            // therefore left untouched; only downloadInfoDic, nonSaveToDBInfoDic, deleteCkeyList
            // and existCkeyList are filled here.
            var emptyDownloadInfoDic = new Dictionary<string, List<string>>();
            //计算需要下载时间段，根据匹配的下载信息，确定历史数据要删除的数据对应的ckey， 并更新downloadInfoDic
            GetNeededDownloadInfo(curDownloadTask, ref downloadInfoDic, ref emptyDownloadInfoDic, ref emptyDownloadInfoDic, ref nonSaveToDBInfoDic, ref deleteCkeyList, ref existCkeyList);
            // An empty plan means IsNeedDownLoad answered false for every day. Each day is then
            // served from stored rows or an existing file, so no server job is needed and null is
            // returned.
            if (curDownloadTask == null || downloadInfoDic == null || downloadInfoDic.Count == 0)
                return null;
            if (!BaseAGReportCommon.ContinueDownloadFlag) return null;
            //在数据库中增加分日期的ReportDownloadTask
            var dr = new DataReader();
            Dictionary<int, AGReportDownloadTask> jobsDic = null;
            var index = 0;
            var keyCount = downloadInfoDic.Keys.Count;
            var startDate = DateTime.MinValue;
            var endDate = DateTime.MinValue;
            // Walks the day keys in the ascending order GetNeededDownloadInfo added them and folds
            // each run of consecutive days into one job. For keys on days D, D+1 and D+3, the
            // inner loop steps over D+1, so the first job spans D to D+1. The second pass starts
            // at D+3 and creates a one-day job.
            while (index < keyCount)
            {
                if (!BaseAGReportCommon.ContinueDownloadFlag) return null;
                // Keys must be eight-digit yyyyMMdd strings; KeyToDate parses them by fixed
                // substrings.
                startDate = KeyToDate(downloadInfoDic.Keys.ElementAt(index));
                //连续的日期合并为一个下载任务
                while (index != keyCount - 1
                       && KeyToDate(downloadInfoDic.Keys.ElementAt(index + 1)) == KeyToDate(downloadInfoDic.Keys.ElementAt(index)).AddDays(1))
                {
                    index++;
                }
                endDate = KeyToDate(downloadInfoDic.Keys.ElementAt(index));
                var jobId = -1;
                // The sub-task's EndDate is stretched to the last millisecond of endDate, so the
                // job covers the whole final day.
                var subDownloadTask = ConstructReportDownloadTask(curDownloadTask, startDate, endDate);
                jobId = dr.AddAGReportDownloadTask(subDownloadTask);
                // AddAGReportDownloadTask hands back the new job id, and any value of zero or less
                // is treated as a failed registration.
                if (jobId <= 0)
                {
                    // A single failed registration discards the jobs collected so far in this
                    // call. The caller receives null, not a partial map, and treats the whole task
                    // as having no jobs.
                    jobsDic = null;
                    break;
                }
                if (jobsDic == null)
                {
                    jobsDic = new Dictionary<int, AGReportDownloadTask>();
                }
                // If the database ever returns an id twice, the first task stored under that id is
                // kept.
                if (!jobsDic.ContainsKey(jobId))
                {
                    jobsDic.Add(jobId, subDownloadTask);
                }
                index++;
            }
            return jobsDic;
        }

        /// <summary>
        /// 准备下载工作
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="downloadInfoDic"></param>
        /// <param name="historyInfoDic"></param>
        /// <param name="delInfoDic"></param>
        /// <param name="headerDic"></param>
        /// <param name="nonSaveToDBInfoDic"></param>
        /// <param name="deleteCkeyList"></param>
        /// <param name="existCkeyList"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        /// <param name="evtpHeader"></param>
        /// <param name="jobsDic"></param>
        /// <param name="dataSourceList"></param>
        public bool PrepareDownload(AGReportDownloadTask curDownloadTask,
            ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
            ref Dictionary<string, List<string>> historyInfoDic, ref Dictionary<string, List<string>> delInfoDic,
            ref Dictionary<string, int> headerDic,
            ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic, ref List<string> deleteCkeyList,
            ref List<string> existCkeyList, ref Dictionary<int, List<string>> eidDic,
            ref Dictionary<int, string> transItemDic, ref string evtpHeader,
            Dictionary<int, AGReportDownloadTask> jobsDic, BindingList<AGReportDownloadTask> dataSourceList)
        {
            // This flag reflects only the re-reading of existing day files below. The database
            // rows and the header step do not change it.
            var writeDataOk = true;
            // GetEidDic must run first: WriteFileHeader needs evtpHeader, and both row writers
            // need eidDic and transItemDic to place parameter columns.
            GetEidDic(curDownloadTask, ref eidDic, ref transItemDic, ref evtpHeader);
            // The two calls below first insert a status-0 row for every planned day under its new
            // GUID ckey. They then delete the info, event and route rows of the stale ckeys that
            // IsNeedDownLoad collected. The new ckeys are fresh GUIDs that never enter
            // deleteCkeyList, so the delete cannot remove the rows just inserted.
            if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
            //历史数据直接从数据库中读出来
            AddDownLoadInfoToDB(jobsDic, downloadInfoDic);
            //删除过期数据根据匹配的下载信息
            DeleteOutdateDataInDB(delInfoDic, deleteCkeyList, true);
            if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
            // WriteFileHeader deletes and recreates the report file. It therefore has to come
            // before both append steps here and before Download appends the downloaded days, or
            // their rows would be lost.
            WriteFileHeader(curDownloadTask, evtpHeader);   //写文件头
            // Appends rows for days whose events are already in the database (status 2), read by
            // the ckeys in existCkeyList.
            WriteDataFromDBToFile(curDownloadTask, dataSourceList, historyInfoDic, existCkeyList, eidDic, transItemDic);
            if (nonSaveToDBInfoDic != null && nonSaveToDBInfoDic.Count > 0)
            {
                // The keys of nonSaveToDBInfoDic are yyyyMMdd day keys, not ckeys. Each value's
                // FileName is stored without an extension, which is why ".csv" is appended when
                // the file is read.
                foreach (var ckey in nonSaveToDBInfoDic.Keys)
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                    CLLog.Debug(string.Format("WriteDataToFile() begins. cid:{0} accid:{1} reportDate:{2} ckey:{3}", nonSaveToDBInfoDic[ckey].Cid, nonSaveToDBInfoDic[ckey].Accid, nonSaveToDBInfoDic[ckey].RptDate, nonSaveToDBInfoDic[ckey].CKey));
                    // writeDataOk turns false once any file fails, and stays false for the
                    // remaining files.
                    if (WriteDataFromFileToFile(nonSaveToDBInfoDic[ckey], nonSaveToDBInfoDic[ckey].FileName + ".csv", curDownloadTask, ref headerDic, eidDic, transItemDic))
                    {
                        // Only a day whose file was appended in full is handed to the background
                        // manager; a failed day is not queued.
                        BackGroundProManager.GetInstance().AddWaitingTaskInfo(nonSaveToDBInfoDic[ckey]);
                        CLLog.Debug(string.Format("WriteDataToFile() ends. cid:{0} accid:{1} reportDate:{2} ckey:{3}", nonSaveToDBInfoDic[ckey].Cid, nonSaveToDBInfoDic[ckey].Accid, nonSaveToDBInfoDic[ckey].RptDate, nonSaveToDBInfoDic[ckey].CKey));
                    }
                    else
                    {
                        writeDataOk = false;
                    }
                }
            }
            return writeDataOk;
        }

        /// <summary>
        /// 实际下载
        /// </summary>
        /// <param name="jobsDic"></param>
        /// <param name="failJobList"></param>
        /// <param name="msg"></param>
        /// <param name="headerDic"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        /// <param name="curDownloadTask"></param>
        /// <param name="downloadInfoDic"></param>
        /// <param name="historyInfoDic"></param>
        /// <param name="dataSourceList"></param>
        public bool Download(Dictionary<int, AGReportDownloadTask> jobsDic, List<AGReportDownloadTask> failJobList,
            ref string msg, ref Dictionary<string, int> headerDic, ref Dictionary<int, List<string>> eidDic,
            ref Dictionary<int, string> transItemDic, AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
            ref Dictionary<string, List<string>> historyInfoDic, BindingList<AGReportDownloadTask> dataSourceList)
        {
            // The loop below polls each registered job until it is ready, downloads it, and stops
            // at the first recorded failure.
            this.SetDownloadProgress(curDownloadTask, dataSourceList, 30);  //进度30%
            //默认实际下载是完整的
            var isJobsOver = true;
            // A null jobsDic means there was nothing to download, and the method reports the run
            // as complete.
            if (jobsDic != null)
            {
                var finishedJobCount = 0;
                var maxNum = jobsDic.Keys.Count;
                if (maxNum > 0)
                {
                    var finishedDownloadList = new List<int>();    //记录完成下载
                    // The loop has no timeout of its own. It ends when every job has finished,
                    // when failJobList gains an entry, or when ContinueDownloadFlag is cleared,
                    // which returns false at once.
                    while (finishedJobCount < maxNum)
                    {
                        if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                        bool noJobReady = true;   //判断本次循环是否找到可以处理的Job
                        CLLog.Debug("LoopJobStatus ---- " + DateTime.Now);
                        // Failures can be added here or by CheckJobStatus, which receives the same
                        // list. The check runs before each pass so that no further job is started
                        // once anything has failed.
                        if (failJobList.Count > 0)
                            break;
                        foreach (var jobId in jobsDic.Keys)
                        {
                            if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                            // finishedDownloadList keeps a job from being downloaded twice across
                            // passes.
                            if (finishedDownloadList.Contains(jobId))
                                continue;
                            if (failJobList.Count > 0)
                                break;
                            // CheckJobStatus returns true once a job is ready for download. It may
                            // also record a failure in failJobList and msg, which the next check
                            // picks up.
                            if (this.CheckJobStatus(jobId, jobsDic[jobId], failJobList, ref msg))
                            {
                                // DownloadRptFile appends every day of the job to the report. If
                                // any day fails, the whole job is recorded as failed and the pass
                                // stops.
                                if (!this.DownloadRptFile(jobsDic[jobId], jobId, downloadInfoDic, curDownloadTask, ref headerDic, eidDic, transItemDic))
                                {
                                    failJobList.Add(jobsDic[jobId]);   //记录失败的job
                                    msg = "下载失败原因：服务器下载失败";
                                    break;
                                }
                                finishedDownloadList.Add(jobId);
                                finishedJobCount++;
                                noJobReady = false;
                            }
                        }
                        // The loop sleeps only when a full pass made no progress. A pass that
                        // finished at least one job rescans immediately, because other jobs may
                        // already be ready.
                        if (noJobReady)
                        {
                            Thread.Sleep(2000);
                        }
                    }
                }
                // The run is complete only if every job was downloaded. A failure or an early stop
                // leaves finishedJobCount below maxNum.
                isJobsOver = (finishedJobCount == maxNum);   //判断整个任务是否完整
                // The 60 percent mark is reached only on a normal exit; a stop request returns
                // earlier without it.
                this.SetDownloadProgress(curDownloadTask, dataSourceList, 60);  //进度60%
            }

            // An empty jobsDic gives finishedJobCount 0 equal to maxNum 0, so it also counts as
            // complete.
            return isJobsOver;

        }

        /// <summary>
        /// 获取需要下载的信息
        /// </summary>
        /// <param name="curDownloadTask">当前下载任务</param>
        /// <param name="downloadInfoDic">需要下载的信息</param>
        /// <param name="historyData">（删除）的历史数据</param>
        /// <param name="nonSaveToDBInfoDic">不需要重新下载的，但是需要写入文件的数据信息</param>
        /// <param name="deleteCkeyList">删除的ckeyList</param>
        /// <param name="delData">（不用管）从数据库中删除的历史数据</param>
        /// <param name="existCkeyList">已存在的记录唯一标识【不用管】</param>
        /// <returns></returns>
        public Dictionary<string, List<AGDownLoadInfo>> GetNeededDownloadInfo(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadInfoDic,
                                                                                                        ref Dictionary<string, List<string>> historyData,
                                                                                                        ref Dictionary<string, List<string>> delData,
                                                                                                        ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic,
                                                                                                        ref List<string> deleteCkeyList, ref List<string> existCkeyList)
        {
            // All results travel through the ref parameters; the dictionary return value is null
            // on every path.
            if (curDownloadTask == null)
                return null;
            //查出来的时间补全(按照一天一天排列)
            var dateList = GetMeantime(curDownloadTask.StartDate, curDownloadTask.EndDate);
            //根据时间，查询需要下载数据的最新时间
            var rptDownLoadInfoFromServer = GetUpdateTimeInfoFromServer(curDownloadTask, dateList);
            //根据时间，查询之前已经下载的数据信息
            var existDownLoadInfoFromDB = GetExistDownloadInfoFromDB(dateList);
            //一天一天进行匹配
            foreach (var dateTime in dateList)
            {
                // This yyyyMMdd key is the common index of every dictionary in this class.
                var key = dateTime.ToString("yyyyMMdd");
                var ifNeedDownload = false; //下载Job记录数可能为0，也要新增相应日期下的下载任务记录
                var nonSaveToDBDownLoadInfoDic = new Dictionary<string, AGDownLoadInfo>();
                var emptyDownloadInfoDic = new Dictionary<string, List<string>>(); //这个参数没有任何意义
                //该天根据匹配情况判断是否要进行下载任务；
                //需要下载的：downloadInfoDic[key]；需要从文件读取并写入目的文件的：nonSaveToDBInfoDic[key]；需要删除的文件的ckey<CKey：下载完成就开始删除文件>
                if (!IsNeedDownLoad(ifNeedDownload, key, rptDownLoadInfoFromServer,
                    existDownLoadInfoFromDB, ref emptyDownloadInfoDic, ref emptyDownloadInfoDic,
                    ref nonSaveToDBInfoDic, ref deleteCkeyList, ref existCkeyList))
                    continue;
                //需要下载/需要从文件顺利写入目标文件/需要删除的 都将根据AGDownLoadInfo._cKey新建会话下载;
                //需要从文件顺利写入目的文件的 在新建会话完成后进行操作；
                //需要下载/需要从文件写入目的文件 异常的 做为差异进行补偿
                if (downloadInfoDic == null)
                    downloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
                // A day already planned keeps its first entry, so repeated calls with the same
                // downloadInfoDic do not create new ckeys for it.
                if (downloadInfoDic.ContainsKey(key)) continue;
                //报表BI中的报表就是一天一天的绝对下载，差异补偿只是清除残留文件
                var dDownload = new AGDownLoadInfo
                {
                    TaskType = 1,
                    RptDate = dateTime,
                    UpdateTime = rptDownLoadInfoFromServer != null && rptDownLoadInfoFromServer.ContainsKey(key) ? rptDownLoadInfoFromServer[key].UpdateTime : DateTime.MinValue,
                    CKey = Guid.NewGuid().ToString(),
                };
                // Each planned day gets a fresh GUID as its ckey, which later ties its info row,
                // event rows and route rows together. UpdateTime falls back to DateTime.MinValue
                // when the server returned no time for that day.
                downloadInfoDic.Add(key, dDownload);
            }
            return null;
        }

        /// <summary>
        /// 从服务器上获取时间信息
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="dateList"></param>
        /// <returns></returns>
        public Dictionary<string, AGUpdateTimeInfo> GetUpdateTimeInfoFromServer(AGReportDownloadTask curDownloadTask, List<DateTime> dateList)
        {
            // Empty or null input returns null, and IsNeedDownLoad reads null as no server times
            // at all.
            if (dateList == null || dateList.Count == 0)
                return null;
            Dictionary<string, AGUpdateTimeInfo> updateTimeInfoDic = null;
            try
            {
                var dr = new DataReader();
                var updateTimeInfoList = new List<AGUpdateTimeInfo>();
                foreach (DateTime dt in dateList)
                {
                    AGUpdateTimeInfo updateTimeInfo = new AGUpdateTimeInfo();
                    // One query item is built per day, each stamped with the current user's CID,
                    // and all items go to the server in a single call.
                    updateTimeInfo.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                    updateTimeInfo.RptDate = dt;
                    updateTimeInfoList.Add(updateTimeInfo);
                }
                if (updateTimeInfoList.Count > 0)
                {
                    var updateTimeInfoDataList = dr.GetRevMinUpdateTimeByDate(updateTimeInfoList.ToArray()).ToList();
                    foreach (var item in updateTimeInfoDataList)
                    {
                        var updateTimeInfo = item;
                        if (updateTimeInfoDic == null)
                        {
                            updateTimeInfoDic = new Dictionary<string, AGUpdateTimeInfo>();
                        }
                        var key = updateTimeInfo.RptDate.ToString("yyyyMMdd");
                        // If the server returns several entries for the same day, the first one is
                        // kept.
                        if (!updateTimeInfoDic.ContainsKey(key))
                        {
                            updateTimeInfoDic.Add(key, updateTimeInfo);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the dictionary built so far is returned, possibly
                // null. With null, IsNeedDownLoad answers true for every stored day without
                // queueing its old ckey for deletion, so every day is planned for download.
                CLLog.Error("GetUpdateTimeInfoFromServer() : ", ex);
            }
            return updateTimeInfoDic;
        }

        /// <summary>
        /// 从数据库中查询下载信息
        /// </summary>
        /// <param name="dateList">时间段，为null在查询所有日期</param>
        /// <returns></returns>
        public Dictionary<string, AGDownLoadInfo> GetExistDownloadInfoFromDB(List<DateTime> dateList)
        {
            if (dateList == null || dateList.Count == 0)
                return null;
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            Dictionary<string, AGDownLoadInfo> dlDic = null;
            try
            {
                // The whole table is read and then filtered in memory against dateList.
                var sql = string.Format("SELECT * FROM TrackingDownLoadInfoAsync");
                var dt = db.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // downLoadDate was written with the "s" format by AddDownLoadInfoToDB, so
                        // DateTime.Parse restores it to the second. The Contains check then needs
                        // an exact match, including the time of day carried by dateList.
                        var rDate = DateTime.Parse(dr["downLoadDate"].ToString());
                        if (dateList != null && !dateList.Contains(rDate))
                            continue;
                        if (dlDic == null)
                        {
                            dlDic = new Dictionary<string, AGDownLoadInfo>();
                        }
                        var key = rDate.ToString("yyyyMMdd");
                        // Only the first row read for a day is used, and any later rows for the
                        // same day are ignored.
                        if (!dlDic.ContainsKey(key))
                        {
                            var downLoadInfo = new AGDownLoadInfo()
                             {
                                 TaskType = 1,
                                 CKey = dr["ckey"].ToString(),
                                 RptDate = rDate,
                                 UpdateTime = DateTime.Parse(dr["updateTime"].ToString()),
                                 Status = int.Parse(dr["status"].ToString()),
                                 FileName = dr["fileName"].ToString(),
                             };
                            dlDic.Add(key, downLoadInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse error in any row is logged and ends the scan. The rows read before it
                // are returned.
                CLLog.Error("GetExistDownloadInfoFromDB() Error.", ex);
            }
            finally
            {
                db.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
            return dlDic;
        }

        /// <summary>
        /// 根据查询出来的历史下载信息、时间信息，看最后是不是需要更新下载
        /// </summary>
        /// <param name="haveRouteData">是否含有journey信息(当前报表该参数无实际意义)</param>
        /// <param name="key">传入的key</param>
        /// <param name="updateTimeInfoDic">服务器端最新更新时间</param>
        /// <param name="existDownloadInfoDic">已存在的下载信息（从数据库读出来的）</param>
        /// <param name="historyInfo">要删除的历史(不用管)</param>
        /// <param name="delInfo">从数据库中删除的历史(不用管)</param>
        /// <param name="nonSaveToDBInfoDic">共通Job插入数据库【没有创建下载任务下载，而是需要从存在的文件读数据进行匹配插入】</param>
        /// <param name="deleteCkeyList">删除的ckeyList【如果需要下载，在该列表中出现，需要删除从数据库读出来的记录信息、以及相关的文件，然后重新下载】</param>
        /// <param name="existCkeyList">已存在的ckeyList【需要下载，但文件已经存在，此时不需要下载】</param>
        /// <returns></returns>
        public bool IsNeedDownLoad(bool haveRouteData, string key, Dictionary<string, AGUpdateTimeInfo> updateTimeInfoDic,
                                                Dictionary<string, AGDownLoadInfo> existDownloadInfoDic,
                                                ref Dictionary<string, List<string>> historyInfo,
                                                ref Dictionary<string, List<string>> delInfo,
                                                ref Dictionary<string, AGDownLoadInfo> nonSaveToDBInfoDic, ref List<string> deleteCkeyList, ref List<string> existCkeyList)
        {
            // Decision per day, keyed by yyyyMMdd. With no stored row, or no server time for it,
            // the day is downloaded. A stored row that is older than the server time, at status 0,
            // or at status 1 without its CSV is stale and downloaded again. Status 2 is read from
            // the database. Any other case re-reads the existing file.
            bool ifNeedDownload = true;
            if (existDownloadInfoDic != null && existDownloadInfoDic.ContainsKey(key))
            {
                // When a day has a stored row but the server sent no time, the method still
                // returns true, yet the old ckey is not added to deleteCkeyList. Its old info row
                // therefore stays beside the new one.
                if (updateTimeInfoDic != null && updateTimeInfoDic.ContainsKey(key))
                {
                    // 更新过需要调整下载并从新建
                    if (existDownloadInfoDic[key].UpdateTime < updateTimeInfoDic[key].UpdateTime
                        || existDownloadInfoDic[key].Status == 0
                        || (existDownloadInfoDic[key].Status == 1 && (string.IsNullOrEmpty(existDownloadInfoDic[key].FileName)
                                                                    || !File.Exists(existDownloadInfoDic[key].FileName + ".csv"))))//没有下载完成已失败 处理和更新时间变化一致
                    {
                        // Stale day: the old CKey is collected so that DeleteOutdateDataInDB
                        // removes its info, event and route rows. The true result then makes
                        // GetNeededDownloadInfo plan a new row and job.
                        if (deleteCkeyList == null)
                        {
                            deleteCkeyList = new List<string>();
                        }
                        if (!deleteCkeyList.Contains(key))
                        {
                            deleteCkeyList.Add(existDownloadInfoDic[key].CKey);
                        }
                    }
                    else if (existDownloadInfoDic[key].Status == 2)//下载的文件插入成功
                    {
                        // Status 2 means the day's events are already in TrackingEventAsync. The
                        // ckey goes to existCkeyList for WriteDataFromDBToFile, and no download is
                        // planned.
                        if (existCkeyList == null)
                        {
                            existCkeyList = new List<string>();
                        }
                        if (!existCkeyList.Contains(key))
                        {
                            existCkeyList.Add(existDownloadInfoDic[key].CKey);
                        }
                        ifNeedDownload = false;
                    }
                    else//文件没有成功插入
                    {
                        // Reached by status 1 with its CSV on disk, or by any status other than 0,
                        // 1 and 2. The stored info goes to nonSaveToDBInfoDic so that
                        // PrepareDownload re-reads that file instead of downloading.
                        if (nonSaveToDBInfoDic == null)
                        {
                            nonSaveToDBInfoDic = new Dictionary<string, AGDownLoadInfo>();
                        }
                        if (!nonSaveToDBInfoDic.ContainsKey(key))
                        {
                            nonSaveToDBInfoDic.Add(key, existDownloadInfoDic[key]);
                        }
                        ifNeedDownload = false;
                    }
                }
            }
            return ifNeedDownload;
        }

        /// <summary>
        /// 删除数据库中相关的历史数据：根据匹配、文件异常无法插入数据
        /// </summary>
        /// <param name="delDataDic"></param>
        /// <param name="deleteCkeyList"></param>
        /// <param name="ifDeleteInfoData"></param>
        /// <returns></returns>
        public bool DeleteOutdateDataInDB(Dictionary<string, List<string>> delDataDic, List<string> deleteCkeyList, bool ifDeleteInfoData)
        {
            // With nothing to delete the database is not opened.
            if (deleteCkeyList == null || deleteCkeyList.Count == 0)
                return false;
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            try
            {
                //增加ckey条件
                string ckeyStr = string.Empty;
                // Builds an OR chain of equality tests. For ckeys a and b the condition is "ckey =
                // 'a' or ckey = 'b'", and a single ckey gives just "ckey = 'a'".
                for (int i = 0; i < deleteCkeyList.Count; i++)
                {
                    // Single quotes inside a ckey are doubled for the SQL literal, and a null
                    // entry becomes an empty literal.
                    var escapedCkey = (deleteCkeyList[i] ?? string.Empty).Replace("'", "''");
                    if (i == deleteCkeyList.Count - 1)
                    {
                        ckeyStr += "ckey = '" + escapedCkey + "'";
                    }
                    else
                    {
                        ckeyStr += "ckey = '" + escapedCkey + "' or ";
                    }
                }

                var sql = string.Empty;
                // When ifDeleteInfoData is false, the day's info row is kept and only its events
                // and routes are cleared. PrepareDownload passes true.
                if (ifDeleteInfoData)
                {
                    sql = string.Format("DELETE FROM TrackingDownLoadInfoAsync WHERE {0}", ckeyStr);
                    db.ExecuteNonQuery(sql);
                }
                // Event and route rows are removed in separate statements, so an exception in the
                // route delete leaves the earlier deletes in place.
                sql = string.Format("DELETE FROM TrackingEventAsync WHERE {0}", ckeyStr);
                db.ExecuteNonQuery(sql);

                sql = string.Format("DELETE FROM TrackingEventRouteAsync WHERE {0}", ckeyStr);
                db.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteTrackingDataInDB() : ", ex);
            }
            finally
            {
                db.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
            // The result is false on every path, and PrepareDownload does not read it.
            return false;
        }

        /// <summary>
        /// 添加下载信息
        /// </summary>
        /// <param name="jobsDic"></param>
        /// <param name="downloadInfoDic"></param>
        public void AddDownLoadInfoToDB(Dictionary<int, AGReportDownloadTask> jobsDic, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            if (downloadInfoDic == null || downloadInfoDic.Count == 0)
                return;
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            try
            {
                // Each day is inserted in its own transaction. A stop request or an exception
                // partway leaves the days already inserted in the table.
                foreach (var key in downloadInfoDic.Keys)
                {
                    // Returning here still runs the finally block, so the database is closed.
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return;
                    var sqlList = new List<string>();
                    var parameterList = new List<SQLiteParameter[]>();
                    var ckey = downloadInfoDic[key].CKey;
                    var cid = UserInfoHelper.GetInstance().Account.UserCID;
                    var accid = 1;
                    var device = 2;
                    var updateTime = downloadInfoDic[key].UpdateTime;
                    var downLoadDate = downloadInfoDic[key].RptDate;
                    var status = 0;//下载状态：0=已删除，1=文件下载完成，2=文件写入数据库完成，3=已查看
                    // The file name stays empty until DownloadRptFile stores the unzipped file's
                    // base path with status 1.
                    var fileName = string.Empty;
                    // The VALUES list is positional, so its order must match the table's columns;
                    // the leading null fills the first column.
                    var sqlStr = "INSERT INTO TrackingDownLoadInfoAsync VALUES (null,@ckey,@cid,@accid,@device,@updateTime,@downLoadDate,@status,@fileName)";
                    sqlList.Add(sqlStr);
                    var param = new[] {
                                                          new SQLiteParameter("ckey",ckey),
                                                          new SQLiteParameter("cid",cid),
                                                          new SQLiteParameter("accid",accid),
                                                          new SQLiteParameter("device",device),
                                                          new SQLiteParameter("updateTime",updateTime.ToString("s")),
                                                          new SQLiteParameter("downLoadDate",downLoadDate.ToString("s")),
                                                          new SQLiteParameter("status",status),
                                                          new SQLiteParameter("fileName",fileName)
                                                      };
                    parameterList.Add(param);
                    db.Transaction(sqlList.ToArray(), parameterList.ToArray());
                    sqlList = null;
                    parameterList = null;
                }

            }
            catch (Exception ex)
            {
                CLLog.Error("AddDownLoadInfoToDB() : ", ex);
            }
            finally
            {
                db.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 写文件头
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="evtpHeader"></param>
        public void WriteFileHeader(AGReportDownloadTask curDownloadTask, string evtpHeader)
        {
            // This path is shared with WriteDataFromDBToFile and WriteDataFromFileToFile, all
            // derived from the task's ReportName.
            var fileName = Application.StartupPath + "\\BaiduReport\\" + curDownloadTask.ReportName + ".csv";
            // The delete runs outside the try, so an I/O error here propagates to the caller
            // instead of being logged.
            if (File.Exists(fileName))
                File.Delete(fileName);
            try
            {
                // Writes in GB2312 like the readers and writers below. Append mode on a freshly
                // deleted file simply creates it.
                using (var sw = new StreamWriter(fileName, true, Encoding.GetEncoding("GB2312")))
                {
                    // The columns are date, conversion item, the evtp columns, then five groups of
                    // seven click fields: the event's own click plus up to four route levels.
                    // evtpHeader already ends with a tab. With three evtp entries the header has 2
                    // + 3 + 35 = 40 columns.
                    var header = "日期\t转化项目\t" + evtpHeader
                        + "点击时间\t账户\t媒体\t计划\t单元\t关键词\t优化组\t"
                        + "点击时间\t账户\t媒体\t计划\t单元\t关键词\t优化组\t"
                        + "点击时间\t账户\t媒体\t计划\t单元\t关键词\t优化组\t"
                        + "点击时间\t账户\t媒体\t计划\t单元\t关键词\t优化组\t"
                        + "点击时间\t账户\t媒体\t计划\t单元\t关键词\t优化组";

                    sw.WriteLine(header);
                }

            }
            catch (Exception ex)
            {
                CLLog.Error("WriteTrackingEventHeaderToFile()", ex);
            }
        }

        /// <summary>
        /// 从数据库中将数据写入文件
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="historyInfoDic"></param>
        /// <param name="existCkeyList"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        public void WriteDataFromDBToFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList,
                                                                Dictionary<string, List<string>> historyInfoDic, List<string> existCkeyList,
                                                                Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            // existCkeyList holds the ckeys of status-2 days, so only those days' stored events
            // are written here.
            if (existCkeyList == null || existCkeyList.Count == 0)
                return;
            var fileName = Application.StartupPath + "\\BaiduReport\\" + curDownloadTask.ReportName + ".csv";
            try
            {
                using (var sw = new StreamWriter(fileName, true, Encoding.GetEncoding("GB2312")))
                {
                    // All events and all route levels for the listed ckeys are loaded before any
                    // line is written. A stop request during loading returns with nothing written.
                    var base1 = this.GetTrackingEventDataFromDB(existCkeyList);
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return;
                    var route1 = this.GetTrackingEventRouteDataFromDB(existCkeyList);
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return;
                    if (base1 == null) return;

                    var str = string.Empty;
                    foreach (var baseTrackingEvent in base1)
                    {
                        if (!BaseAGReportCommon.ContinueDownloadFlag) return;

                        var temp = string.Empty;
                        // Events whose item is not among the selected ones have no eidDic layout
                        // and are skipped.
                        if (!eidDic.ContainsKey(baseTrackingEvent.EvenTid))
                            continue;   //不存在的转化项目:一般来说是不会的：数据是按照下载任务设置的项目下载的


                        // eidDic gives the item's staggered parameter slots, so values land under
                        // the matching evtpHeader columns. An empty slot yields an empty field.
                        foreach (var s in eidDic[baseTrackingEvent.EvenTid])
                        {
                            //每个eid，有多少个自定义参数项目，该项目用空补全
                            if (string.IsNullOrEmpty(s))
                            {
                                temp += "\t";
                                continue;
                            }
                            //转化参数
                            if (s == "evtp1")
                            {
                                temp = temp + baseTrackingEvent.Evtp1 + "\t";
                            }
                            else if (s == "evtp2")
                            {
                                temp = temp + baseTrackingEvent.Evtp2 + "\t";
                            }
                            else if (s == "evtp3")
                            {
                                temp = temp + baseTrackingEvent.Evtp3 + "\t";
                            }
                            else if (s == "evtp4")
                            {
                                temp = temp + baseTrackingEvent.Evtp4 + "\t";
                            }
                        }

                        // Every eid in eidDic was added to transItemDic first in GetEidDic, so
                        // this lookup finds a name. DateTime values are written with the default
                        // ToString, so their text follows the current culture.
                        str = baseTrackingEvent.EvtDateTime + "\t" +
                              transItemDic[baseTrackingEvent.EvenTid] + "\t" +
                              temp;

                        // The event's own click fills the first group of seven and ends with a
                        // tab, ready for the next group.
                        str = str + baseTrackingEvent.IndateTime + "\t" +
                              baseTrackingEvent.AccName + "\t" +
                              baseTrackingEvent.Media + "\t" +
                              baseTrackingEvent.Des1 + "\t" +
                              baseTrackingEvent.Des2 + "\t" +
                              baseTrackingEvent.Des3 + "\t" +
                              baseTrackingEvent.Uname + "\t";

                        //该单条信息渠道行巨数目，多余的用空补全
                        var clickLevel = 0;
                        // Four route levels plus the event's own click make the five click groups
                        // of the header.
                        int maxClickLevel = 4;
                        // Route levels are joined by Rkey. An event with no route rows keeps
                        // clickLevel 0 and is padded across all four remaining groups.
                        if (route1 != null && route1.ContainsKey(baseTrackingEvent.Rkey))
                        {
                            clickLevel = route1[baseTrackingEvent.Rkey].LevelClickList.Count;
                            for (var j = 0; j < clickLevel; j++)
                            {
                                var tmpEvent = route1[baseTrackingEvent.Rkey].LevelClickList[j];
                                // The last route level ends without a tab so that padding or the
                                // line end follows directly.
                                if (j == clickLevel - 1)
                                {
                                    str = str + tmpEvent.IndateTime + "\t" +
                                                        tmpEvent.AccName + "\t" +
                                                        tmpEvent.Media + "\t" +
                                                        tmpEvent.Des1 + "\t" +
                                                        tmpEvent.Des2 + "\t" +
                                                        tmpEvent.Des3 + "\t" +
                                                        tmpEvent.Uname;
                                }
                                else
                                {
                                    str = str + tmpEvent.IndateTime + "\t" +
                                                        tmpEvent.AccName + "\t" +
                                                        tmpEvent.Media + "\t" +
                                                        tmpEvent.Des1 + "\t" +
                                                        tmpEvent.Des2 + "\t" +
                                                        tmpEvent.Des3 + "\t" +
                                                        tmpEvent.Uname + "\t";
                                }
                            }
                        }

                        // With clickLevel 0 the line already ends in a tab, and 7 + 7 + 7 + 6 = 27
                        // more tabs add 28 empty fields, four groups of seven. With clickLevel 4
                        // no padding is added.
                        var maxTmpTransNum = maxClickLevel - clickLevel;
                        for (var j = 0; j < maxTmpTransNum; j++ )
                        {
                            if (j == maxTmpTransNum - 1)
                            {
                                str += "\t\t\t\t\t\t";
                            }
                            else
                            {
                                str += "\t\t\t\t\t\t\t";
                            }
                        }


                        sw.WriteLine(str);
                    }
                    base1 = null;
                    route1 = null;
                }
            }
            catch (Exception ex)
            {
                // Lines written before the error remain in the file, because the using block
                // disposes the writer on the way out.
                CLLog.Error("WriteTrackingEventDataFromDBToFile()", ex);
                GC.Collect();
            }

        }

        /// <summary>
        /// 从文件里读取数据并插入新文件
        /// </summary>
        /// <param name="downloadInfo"></param>
        /// <param name="srcFileName"></param>
        /// <param name="curDownloadTask"></param>
        /// <param name="headerDic"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        /// <returns></returns>
        public bool WriteDataFromFileToFile(AGDownLoadInfo downloadInfo, string srcFileName, AGReportDownloadTask curDownloadTask, ref Dictionary<string, int> headerDic, Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            var writeDataOk = true;
            // Rows are appended to the same report file that WriteFileHeader created.
            var destFileName = Application.StartupPath + "\\BaiduReport\\" + curDownloadTask.ReportName + ".csv";
            try
            {
                var sr = new StreamReader(srcFileName, Encoding.GetEncoding("GB2312"));
                var lineIndex = 0;
                var maxHeaderCount = 0;
                var line = string.Empty;
                string[] items = null;
                var dataArrList = new List<string[]>();
                while ((line = sr.ReadLine()) != null)
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                    // The first line is the source file's own header. Its column map replaces
                    // headerDic through ref, so the caller ends up holding the map of the last
                    // file read.
                    if (lineIndex == 0)
                    {
                        var tmpLine = line.Split('\t');
                        headerDic = this.BuildHeaderIndexMap(tmpLine);
                        maxHeaderCount = tmpLine.Length;
                    }
                    else if (lineIndex != 0)
                    {
                        items = line.Split('\t');
                        // Each data row is normalised to the header's width, so the indexes from
                        // headerDic can be used on every row.
                        items = FormatArrayLength(items, maxHeaderCount);
                        dataArrList.Add(items);
                        // lineIndex counts the header as line 0, so the first flush happens after
                        // exactly 250 data rows. This bounds the number of rows held in memory.
                        if (lineIndex % 250 == 0)
                        {
                            WriteTrackingEventDataFromArrListToFile(destFileName, dataArrList, headerDic, eidDic,
                                                        transItemDic);
                            dataArrList.Clear();
                        }
                    }
                    lineIndex++;
                }
                // Flushes the final partial batch. With 600 data rows the flushes hold 250, 250
                // and then 100 rows.
                if (dataArrList != null && dataArrList.Count > 0)
                {
                    WriteTrackingEventDataFromArrListToFile(destFileName, dataArrList, headerDic, eidDic, transItemDic);
                    dataArrList = null;
                }
                sr.Close();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                // Any read, parse or write error makes the result false. Batches already flushed
                // stay in the destination file.
                writeDataOk = false;
                CLLog.Error("WriteTrackingEventDataFromFileToFile()", ex);
            }
            return writeDataOk;
        }

        /// <summary>
        /// 下载报表对应文件
        /// </summary>
        /// <param name="job"></param>
        /// <param name="jobId"></param>
        /// <param name="curDownloadTask"></param>
        /// <param name="downloadInfoDic"></param>
        /// <param name="headerDic"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        public bool DownloadRptFile(AGReportDownloadTask job, int jobId, Dictionary<string, AGDownLoadInfo> downloadInfoDic,
            AGReportDownloadTask curDownloadTask, ref Dictionary<string, int> headerDic, Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            var downloadOk = true;
            var dr = new DataReader();
            // The job's URL points to an info file listing the job's days. That file is saved
            // under the user data path with the job's ReportName, and each entry's FileName is
            // used as the download source of that day's archive.
            var urlOri = dr.GetAGReportUrl(jobId);
            var infoFileName = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\" + job.ReportName + "_downloadinfo.csv";
            if ((downloadOk = DownloadFile(urlOri, infoFileName)))//下载増量Bi的下载信息
            {
                var downloadInfoList = GetDownloadInfoFromFile(infoFileName);
                if (downloadInfoList != null && downloadInfoList.Count > 0)
                {
                    // allDaysOk keeps processing the remaining days after one fails but still
                    // reports the failure. With three days and a failure on the second, the third
                    // is still downloaded and the method returns false.
                    var allDaysOk = true;
                    foreach (var downloadInfo in downloadInfoList)
                    {
                        // Day files are named from the user ID, user name and yyyyMMdd. The unzip
                        // step is expected to produce a CSV with the same base name.
                        var destBaseFileName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + UserInfoHelper.GetInstance().Account.UserName + "_" + downloadInfo.RptDate.ToString("yyyyMMdd");
                        var destZipFile = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\" + destBaseFileName + ".zip";
                        if ((downloadOk = DownloadFile(downloadInfo.FileName, destZipFile)))//下载日期数据
                        {
                            if ((downloadOk = this.UnZipFile(destZipFile)))//解压
                            {
                                var destFile = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\" + destBaseFileName + ".csv";
                                var key = downloadInfo.RptDate.ToString("yyyyMMdd");
                                // Status 1 and the extension-less path are saved before the day is
                                // appended. If the append then fails, the next run sees status 1
                                // with the CSV present, and IsNeedDownLoad routes the day to
                                // re-reading the file instead of downloading it again.
                                downloadInfoDic[key].Status = 1;
                                downloadInfoDic[key].FileName = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\" + destBaseFileName;
                                this.UpdateDownLoadInfoData(downloadInfoDic[key]);
                                // The day is queued for background processing only after its rows
                                // were appended to the report.
                                if ((downloadOk = this.WriteDataFromFileToFile(null, destFile, curDownloadTask, ref headerDic, eidDic, transItemDic)))//写入文件
                                {
                                    BackGroundProManager.GetInstance().AddWaitingTaskInfo(downloadInfoDic[key]);
                                }
                            }
                        }
                        allDaysOk = allDaysOk && downloadOk;
                    }
                    downloadOk = allDaysOk;
                }
            }
            // A failed info-file download returns false. An info file that yields no entries
            // returns true, because nothing was attempted.
            return downloadOk;
        }

        /// <summary>
        /// 更新下载信息
        /// </summary>
        /// <param name="downloadInfo"></param>
        public void UpdateDownLoadInfoData(AGDownLoadInfo downloadInfo)
        {
            if (downloadInfo == null)
                return;
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            try
            {
                // The row is matched by ckey, so an info object whose ckey has no row updates
                // nothing.
                var sql = "UPDATE TrackingDownLoadInfoAsync SET status=@status,fileName=@fileName WHERE ckey=@ckey";
                var param = new[] {
                                      new SQLiteParameter("status", downloadInfo.Status),
                                      new SQLiteParameter("fileName", downloadInfo.FileName),
                                      new SQLiteParameter("ckey", downloadInfo.CKey)
                                  };
                db.Transaction(new[] { sql }, new[] { param });
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateDownLoadInfoToDB() : ", ex);
            }
            finally
            {
                db.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 获取eidDic
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        /// <param name="evtpHeader"></param>
        public void GetEidDic(AGReportDownloadTask curDownloadTask, ref Dictionary<int, List<string>> eidDic, ref Dictionary<int, string> transItemDic, ref string evtpHeader)
        {
            //下载任务下
            List<int> selectedEidIntList = null;
            // Each selected item value must parse as an int, or int.Parse throws.
            foreach (NameValuePair nv in curDownloadTask.SelectedTransItems)
            {
                if (selectedEidIntList == null)
                {
                    selectedEidIntList = new List<int>();
                }
                selectedEidIntList.Add(int.Parse(nv.Value.ToString()));
            }
            // With no selected items the method returns before touching eidDic, transItemDic or
            // evtpHeader.
            if (selectedEidIntList == null || selectedEidIntList.Count == 0)
                return;

            //eid下的evtp个数
            var maxEvtpNum = 0;
            //所有转化参数（用于构建eidDic）
            for (var i = 0; i < UserInfoHelper.GetInstance().Custom.EidCols.Count; i++)
            {
                var eid = UserInfoHelper.GetInstance().Custom.EidCols[i].Eid;
                if (transItemDic == null)
                {
                    transItemDic = new Dictionary<int, string>();
                }
                if (!transItemDic.ContainsKey(eid))
                {
                    // Every configured item gets a display name, including items that are not
                    // selected.
                    transItemDic.Add(eid, UserInfoHelper.GetInstance().Custom.EidCols[i].Ename);
                }

                // Only selected items get parameter slots and header columns.
                if (!selectedEidIntList.Contains(eid))
                    continue;
                if (eidDic == null)
                {
                    eidDic = new Dictionary<int, List<string>>();
                }
                if (!eidDic.ContainsKey(eid))
                {
                    eidDic.Add(eid, new List<string>());
                }
                //构建
                for (var j = 0; j < maxEvtpNum; j++)
                {
                    // Each selected item's list begins with one empty slot for every parameter
                    // column that earlier items already claimed. For example, item A has evtp1 and
                    // evtp2 and item B has evtp1. A gets [evtp1, evtp2] and B gets ["", "",
                    // evtp1].
                    eidDic[eid].Add(string.Empty);
                }
                if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp1))
                {
                    eidDic[eid].Add("evtp1");
                    // Each header entry is "item name:parameter name" followed by a tab, appended
                    // in the same order the slots are counted. Any text already in evtpHeader
                    // stays as a prefix.
                    evtpHeader += UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp1 + "\t";
                    maxEvtpNum++;
                }
                if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp2))
                {
                    eidDic[eid].Add("evtp2");
                    evtpHeader += UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp2 + "\t";
                    maxEvtpNum++;
                }
                if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp3))
                {
                    eidDic[eid].Add("evtp3");
                    evtpHeader += UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp3 + "\t";
                    maxEvtpNum++;
                }
                if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp4))
                {
                    eidDic[eid].Add("evtp4");
                    evtpHeader += UserInfoHelper.GetInstance().Custom.EidCols[i].Ename + ":" + UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp4 + "\t";
                    maxEvtpNum++;
                }
            }
            //补全
            foreach (var key in eidDic.Keys)
            {
                var eid = key;
                var curNumEvtpThisEid = eidDic[eid].Count;
                for (var j = 0; j + curNumEvtpThisEid < maxEvtpNum; j++)
                {
                    eidDic[eid].Add(string.Empty);
                }
            }
        }

        /// <summary>
        /// 构建新的下载任务
        /// </summary>
        /// <param name="curDownloadTask">当前下载任务</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        private AGReportDownloadTask ConstructReportDownloadTask(AGReportDownloadTask curDownloadTask, DateTime startDate, DateTime endDate)
        {
            // The sub-task's ReportName also names the info file that DownloadRptFile saves for
            // this job.
            var subDownloadTask = new AGReportDownloadTask
            {
                ReportType = curDownloadTask.ReportType,
                ReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + UserInfoHelper.GetInstance().Account.UserName + "_" + startDate.ToString("yyyyMMdd") + "_" + endDate.ToString("yyyyMMdd"),
                StartDate = startDate,
                EndDate = endDate.AddDays(1).AddMilliseconds(-1),//20150107:为了使从数据库读月数据时取到更新过的并且下载中的同一天的数据
                Device = 2
            };
            return subDownloadTask;
        }

        /// <summary>
        /// 将yyyyMMdd格式的key转换为日期
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static DateTime KeyToDate(string key)
        {
            // Keys shorter than eight characters throw ArgumentOutOfRangeException, and non-digit
            // parts throw FormatException.
            return new DateTime(int.Parse(key.Substring(0, 4)), int.Parse(key.Substring(4, 2)), int.Parse(key.Substring(6, 2)));
        }

        /// <summary>
        /// 获取时间段
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private List<DateTime> GetMeantime(DateTime startDate, DateTime endDate)
        {
            // A start after the end yields null.
            if (startDate.CompareTo(endDate) > 0)
                return null;
            var dateList = new List<DateTime>();
            // Both ends are included and every entry keeps the start's time of day. From midnight
            // on day D to midnight on D+2 the list holds D, D+1 and D+2.
            for (var tmptDatetime = startDate; tmptDatetime.CompareTo(endDate) <= 0; tmptDatetime = tmptDatetime.AddDays(1))
            {
                dateList.Add(tmptDatetime);    //添加时间
            }
            return dateList;
        }

        /// <summary>
        /// 从数据库里获取具体TrackingEvent数据
        /// </summary>
        /// <param name="ckeyList">使用该ckey数据</param>
        /// <returns></returns>
        private List<AGTrackingEvt> GetTrackingEventDataFromDB(List<string> ckeyList)
        {
            if (ckeyList == null || ckeyList.Count == 0)
            {
                return null;
            }
            List<AGTrackingEvt> retEvtList = null;
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            try
            {
                // One query runs per ckey, with quotes doubled inside the literal.
                foreach (var ckey in ckeyList)
                {
                    // A stop request returns null, discarding the events already collected.
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return null;
                    var sql = string.Format("SELECT * FROM TrackingEventAsync WHERE ckey = '{0}'", (ckey ?? string.Empty).Replace("'", "''"));
                    var dt = db.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (retEvtList == null)
                        {
                            retEvtList = new List<AGTrackingEvt>();
                        }
                        // Rows are collected per ckey and added only after all of them parse. A
                        // bad row therefore drops its whole ckey from the result, and the
                        // exception is logged.
                        var tmpAgTrackingEvenList = new List<AGTrackingEvt>();
                        foreach (DataRow eventRow in dt.Rows)
                        {
                            var agTrackingEven = new AGTrackingEvt();

                            agTrackingEven.Rkey = eventRow["rkey"].ToString();
                            // Cid is taken from the current user, not from the row.
                            agTrackingEven.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                            agTrackingEven.Accid = int.Parse(eventRow["accid"].ToString());
                            agTrackingEven.AccName = eventRow["accname"].ToString();
                            agTrackingEven.Des1 = eventRow["des1"].ToString();
                            agTrackingEven.Des2 = eventRow["des2"].ToString();
                            agTrackingEven.Des3 = eventRow["des3"].ToString();
                            agTrackingEven.EvenTid = int.Parse(eventRow["eventid"].ToString());
                            agTrackingEven.EvtDateTime = DateTime.Parse(eventRow["evtdatetime"].ToString());
                            agTrackingEven.IndateTime = DateTime.Parse(eventRow["indatetime"].ToString());
                            agTrackingEven.Evtp1 = eventRow["evtp1"].ToString();
                            agTrackingEven.Evtp2 = eventRow["evtp2"].ToString();
                            agTrackingEven.Evtp3 = eventRow["evtp3"].ToString();
                            agTrackingEven.Evtp4 = eventRow["evtp4"].ToString();
                            agTrackingEven.InURL = eventRow["inurl"].ToString();
                            agTrackingEven.MatchType = int.Parse(eventRow["matchType"].ToString());
                            agTrackingEven.Orev = double.Parse(eventRow["orev"].ToString());
                            // Revenue columns rev1 to rev12 fill a twelve-element array; a blank
                            // column leaves its slot at 0.
                            agTrackingEven.REV = new double[12];
                            for (var i = 1; i <= 12; i++)
                            {
                                if (eventRow["rev" + i].ToString().Trim().Length > 0)
                                {
                                    agTrackingEven.REV[i - 1] = double.Parse(eventRow["rev" + i].ToString());
                                }
                            }
                            agTrackingEven.Param = eventRow["param"].ToString();
                            agTrackingEven.RefURL = eventRow["refurl"].ToString();
                            agTrackingEven.RefWebsite = eventRow["refwebsite"].ToString();
                            agTrackingEven.Region1 = int.Parse(eventRow["region1"].ToString());
                            agTrackingEven.Region2 = int.Parse(eventRow["region2"].ToString());
                            agTrackingEven.Region3 = int.Parse(eventRow["region3"].ToString());
                            agTrackingEven.SearchWord = eventRow["searchword"].ToString();
                            agTrackingEven.Tid = eventRow["tid"].ToString();
                            agTrackingEven.Uid = int.Parse(eventRow["uid"].ToString());
                            agTrackingEven.Uname = eventRow["uname"].ToString();
                            agTrackingEven.UserId = eventRow["userid"].ToString();
                            agTrackingEven.UserIp = eventRow["userip"].ToString();
                            agTrackingEven.Src3 = eventRow["src3"].ToString();
                            agTrackingEven.Channel = eventRow["channel"].ToString();
                            agTrackingEven.Media = eventRow["media"].ToString();
                            tmpAgTrackingEvenList.Add(agTrackingEven);
                        }
                        retEvtList.AddRange(tmpAgTrackingEvenList);
                        dt = null;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingEventDataFromDB()", ex);
            }
            finally
            {
                db.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
            // After an error the events of the ckeys finished before it are returned, or null if
            // none were.
            return retEvtList;
        }

        /// <summary>
        /// 从数据库里获取具体TrackingEventRoute数据
        /// </summary>
        /// <param name="ckeyList">使用该ckey数据</param>
        /// <returns></returns>
        private Dictionary<string, ClickLevel> GetTrackingEventRouteDataFromDB(List<string> ckeyList)
        {
            if (ckeyList == null || ckeyList.Count == 0)
            {
                return null;
            }
            Dictionary<string, ClickLevel> retEvtDic = null;
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            try
            {
                // Route rows from all ckeys are grouped into one dictionary by rkey, so events
                // from different days that share an rkey share one route list.
                foreach (var ckey in ckeyList)
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return null;
                    var sql = string.Format("SELECT * FROM TrackingEventRouteAsync WHERE ckey = '{0}'", (ckey ?? string.Empty).Replace("'", "''"));
                    var dt = db.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (retEvtDic == null)
                        {
                            retEvtDic = new Dictionary<string, ClickLevel>();
                        }

                        var tmpClickList = new List<LevelClick>();
                        foreach (DataRow routeRow in dt.Rows)
                        {
                            // A stop request returns null, discarding the routes already gathered.
                            if (!BaseAGReportCommon.ContinueDownloadFlag) return null;
                            var curRkey = routeRow["rkey"].ToString();
                            if (!retEvtDic.ContainsKey(curRkey))
                            {
                                retEvtDic.Add(curRkey, new ClickLevel());
                                retEvtDic[curRkey].Rkey = curRkey;
                                retEvtDic[curRkey].LevelClickList = new List<LevelClick>();
                            }

                            var clickLevel = retEvtDic[curRkey];

                            var tmpTrackingRoute = new LevelClick();
                            tmpTrackingRoute.Accid = int.Parse(routeRow["accid"].ToString());
                            tmpTrackingRoute.AccName = routeRow["accname"].ToString();
                            tmpTrackingRoute.Des1 = routeRow["des1"].ToString();
                            tmpTrackingRoute.Des2 = routeRow["des2"].ToString();
                            tmpTrackingRoute.Des3 = routeRow["des3"].ToString();
                            tmpTrackingRoute.IdeaId = routeRow["ideaid"].ToString();
                            tmpTrackingRoute.IndateTime = DateTime.Parse(routeRow["indatetime"].ToString());
                            // Level is stored on each click but not used for ordering. Levels
                            // appear in the order the query returns the rows.
                            tmpTrackingRoute.Level = int.Parse(routeRow["level"].ToString());
                            tmpTrackingRoute.MatchType = int.Parse(routeRow["matchtype"].ToString());
                            tmpTrackingRoute.RefURL = routeRow["refurl"].ToString();
                            tmpTrackingRoute.SearchWord = routeRow["searchword"].ToString();
                            tmpTrackingRoute.Uid = int.Parse(routeRow["uid"].ToString());
                            tmpTrackingRoute.Uname = routeRow["uname"].ToString();
                            tmpTrackingRoute.Src3 = routeRow["src3"].ToString();
                            tmpTrackingRoute.Channel = routeRow["channel"].ToString();
                            tmpTrackingRoute.Media = routeRow["media"].ToString();
               
                            clickLevel.LevelClickList.Add(tmpTrackingRoute);                            
                        }

                        dt = null;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingEventRouteDataFromDB()", ex);
            }
            finally
            {
                db.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
            // After an error the groups built so far are returned, possibly null.
            return retEvtDic;
        }

        /// <summary>
        /// 从List中写入文件
        /// </summary>
        /// <param name="destFileName"></param>
        /// <param name="dataArrList"></param>
        /// <param name="headerDic"></param>
        private void WriteTrackingEventDataFromArrListToFile(string destFileName, List<string[]> dataArrList, Dictionary<string, int> headerDic, Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            // The conversion happens before the file is opened, and each batch reopens the file in
            // append mode.
            var dataList = ConvertArrListToList(dataArrList, headerDic, eidDic, transItemDic);
            var sw = new StreamWriter(destFileName, true, Encoding.GetEncoding("GB2312"));
            // An empty or fully skipped batch still opens and closes the file but writes nothing.
            if (dataList != null)
            {
                foreach (var line2Write in dataList)
                {
                    sw.WriteLine(line2Write);
                }
            }
            sw.Flush();
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 将arrList转化成list
        /// </summary>
        /// <param name="dataArrList"></param>
        /// <param name="headerDic"></param>
        /// <param name="eidDic"></param>
        /// <param name="transItemDic"></param>
        /// <returns></returns>
        private List<string> ConvertArrListToList(List<string[]> dataArrList, Dictionary<string, int> headerDic, Dictionary<int, List<string>> eidDic, Dictionary<int, string> transItemDic)
        {
            if (dataArrList == null || dataArrList.Count == 0)
                return null;
            List<String> convertToStrList = null;
            foreach (var strList in dataArrList)
            {
                // GetValue returns -1 for a column missing from the header, and every lookup below
                // then falls back to an empty string or DateTime.MinValue.
                var key = -1;
                var eventTime = DateTime.MinValue;
                key = GetValue("evtdatetime", headerDic);
                if (key != -1)
                {
                    // An unparsable event time stays DateTime.MinValue and is written as such.
                    DateTime.TryParse(strList[key], out eventTime);
                }

                var eid = 0;
                key = GetValue("eventid", headerDic);
                if (key != -1)
                {
                    // An unparsable item id stays 0 and is kept only if eidDic has an entry for 0.
                    Int32.TryParse(strList[key], out eid);
                }

                if (!eidDic.ContainsKey(eid))
                    continue;

                //获得eid相关的所有evtp
                var evtpHeader = string.Empty;
                // Uses the same staggered slot layout as WriteDataFromDBToFile, reading each
                // parameter from its header column.
                foreach (var s in eidDic[eid])
                {
                    //实际没有这项，补全
                    if (string.IsNullOrEmpty(s))
                    {
                        evtpHeader += "\t";
                        continue;
                    }
                    //转化参数
                    if (s == "evtp1")
                    {
                        var evtp1 = string.Empty;
                        key = GetValue("evtp1", headerDic);
                        if (key != -1)
                        {
                            evtp1 = strList[key];
                        }
                        evtpHeader = evtpHeader + evtp1 + "\t";
                    }
                    else if (s == "evtp2")
                    {
                        var evtp2 = string.Empty;
                        key = GetValue("evtp2", headerDic);
                        if (key != -1)
                        {
                            evtp2 = strList[key];
                        }
                        evtpHeader = evtpHeader + evtp2 + "\t";
                    }
                    else if (s == "evtp3")
                    {
                        var evtp3 = string.Empty;
                        key = GetValue("evtp3", headerDic);
                        if (key != -1)
                        {
                            evtp3 = strList[key];
                        }
                        evtpHeader = evtpHeader + evtp3 + "\t";
                    }
                    else if (s == "evtp4")
                    {
                        var evtp4 = string.Empty;
                        key = GetValue("evtp4", headerDic);
                        if (key != -1)
                        {
                            evtp4 = strList[key];
                        }
                        evtpHeader = evtpHeader + evtp4 + "\t";
                    }
                }
                var indatetime = DateTime.MinValue;
                key = GetValue("indatetime", headerDic);
                if (key != -1)
                {
                    DateTime.TryParse(strList[key], out indatetime);
                }
                var accnameStr = string.Empty;
                key = GetValue("accname", headerDic);
                if (key != -1)
                {
                    accnameStr = strList[key];
                }
                var mediaStr = string.Empty;
                key = GetValue("media", headerDic);
                if (key != -1)
                {
                    mediaStr = strList[key];
                }
                var planStr = string.Empty;
                key = GetValue("des1", headerDic);
                if (key != -1)
                {
                    planStr = strList[key];
                }
                var groupStr = string.Empty;
                key = GetValue("des2", headerDic);
                if (key != -1)
                {
                    groupStr = strList[key];
                }
                var kwStr = string.Empty;
                key = GetValue("des3", headerDic);
                if (key != -1)
                {
                    kwStr = strList[key];
                } 
                var unameStr = string.Empty;
                key = GetValue("uname", headerDic);
                if (key != -1)
                {
                    unameStr = strList[key];
                }

                var simpleLineStr = string.Empty;


                // The line starts like the database path: event time, item name, parameter fields,
                // then the first click group ending in a tab.
                simpleLineStr = eventTime + "\t" +
                                transItemDic[eid] + "\t" +
                                evtpHeader + indatetime + "\t" +
                                accnameStr + "\t" +
                                mediaStr + "\t" +
                                planStr + "\t" +
                                groupStr + "\t" +
                                kwStr + "\t" +
                                unameStr + "\t";

                // Click levels 2 to 5 come from columns with an underscore suffix, such as
                // indatetime_2.
                for (var i = 2; i <= 5; i++)
                {
                    var indatetime_2 = DateTime.MinValue;
                    key = GetValue("indatetime_" + i, headerDic);
                    if (key != -1)
                    {
                        DateTime.TryParse(strList[key], out indatetime_2);
                    }
                    //没有该级点击时跳出循环
                    if (indatetime_2 == DateTime.MinValue)
                    {
                        break;
                    }
                    var accname2Str = string.Empty;
                    key = GetValue("accname_" + i, headerDic);
                    if (key != -1)
                    {
                        accname2Str = strList[key];
                    }
                    var media2Str = string.Empty;
                    key = GetValue("media_" + i, headerDic);
                    if (key != -1)
                    {
                        media2Str = strList[key];
                    }
                    var plan2Str = string.Empty;
                    key = GetValue("des1 _" + i, headerDic);
                    if (key != -1)
                    {
                        plan2Str = strList[key];
                    }
                    // When both suffix forms of the plan column exist, this later lookup's value
                    // replaces the earlier one.
                    key = GetValue("des1_" + i, headerDic);
                    if (key != -1)
                    {
                        plan2Str = strList[key];
                    }
                    var group2Str = string.Empty;
                    key = GetValue("des2_" + i, headerDic);
                    if (key != -1)
                    {
                        group2Str = strList[key];
                    }
                    var kw2Str = string.Empty;
                    key = GetValue("des3_" + i, headerDic);
                    if (key != -1)
                    {
                        kw2Str = strList[key];
                    }
                    var uname2Str = string.Empty;
                    key = GetValue("uname_" + i, headerDic);
                    if (key != -1)
                    {
                        uname2Str = strList[key];
                    }
                    // The fifth group ends without a tab, matching the header's last column.
                    if (i == 5)
                    {
                        simpleLineStr = simpleLineStr + indatetime_2 + "\t" +
                                        accname2Str + "\t" +
                                        media2Str + "\t" +
                                        plan2Str + "\t" +
                                        group2Str + "\t" +
                                        kw2Str + "\t" +
                                        uname2Str;
                    }
                    else
                    {
                        simpleLineStr = simpleLineStr + indatetime_2 + "\t" +
                                        accname2Str + "\t" +
                                        media2Str + "\t" +
                                        plan2Str + "\t" +
                                        group2Str + "\t" +
                                        kw2Str + "\t" +
                                        uname2Str + "\t";
                    }
                }

                if (convertToStrList == null)
                {
                    convertToStrList = new List<string>();
                }
                // Rows skipped for unselected items are not added, so the result can be null even
                // when the batch had rows.
                convertToStrList.Add(simpleLineStr);
            }
            return convertToStrList;
        }
    }
}
