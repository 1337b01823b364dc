/*
 * Supports downloading per-day tracking revenue reports and tracking them in a local SQLite
 * database: a download-record table `TrackingREVDownLoadInfo`, plus monthly
 * `TrackingREVReport_yyyyMM` and `TrackingLevelInfo_yyyyMM` tables. `GetNeededDownloadInfo`
 * compares server update times with cached records to decide which account-day pairs to fetch, and
 * sorts the rest into history, delete and keep dictionaries. `GetAllJobId` submits server jobs per
 * account and `CheckJobStatus` polls them. `DownloadFile` and `UnZipFile` turn a fetched archive
 * into a tab-separated GB2312 text file, which `GetReportData` parses into a `DataTable`. Records
 * are matched across dictionaries by the string `accid_yyyyMMdd_device` and across tables by a
 * generated `ckey`.
 */
namespace NorraTor.DataController.Report
{
    using NorraTor.RENTETIX;
    using NorraTor.Common;
    using NorraTor.Common.Config;
    using NorraTor.DDL;
    using NorraTor.Entity;
    using NorraTor.Function;
    using ICSharpCode.SharpZipLib.GZip;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// All members are protected or private, so the workflow is driven from derived classes. The
    /// four private SQL fields are shared state: `CreateDataTable` fills them through
    /// `getCreateTableSql` before `BuildDateTable` reads them.
    /// </summary>
    public class ReportDownloadUtils
    {
        /// <summary>
        /// Folder under the application's startup directory, kept with a trailing backslash so file
        /// names can be appended directly.
        /// </summary>
        protected string path = (Application.StartupPath + @"\BaiduReport\");
        /// <summary>
        /// Protected per-instance state that a derived class can pass by reference to
        /// `WriteDataToFile`, which opens the writer and sets the header flag on first use.
        /// </summary>
        protected TextWriter writer = null;
        protected int progressStep = 0;
        protected int downloadProgress = 5;
        protected bool isHeaderWritten = false;
        /// <summary>
        /// DDL text and index definitions for the monthly report and level tables. They stay null
        /// until `getCreateTableSql` has loaded them from `AGDBConfig`.
        /// </summary>
        private string sqlREVReport = null;
        private List<AGDB> sqlREVReportIndex = null;
        private string sqlLevelInfo = null;
        private List<AGDB> sqlLevelInfoIndex = null;

        /// <summary>
        /// Opens the report database once, writes download records for every submitted job, then
        /// closes it. Failures inside a job are logged per job by the helper, so one bad job does
        /// not stop the others.
        /// </summary>
        protected void AddDownLoadInfoToDB(Dictionary<int, AGReportDownloadTask> jobsDic, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            foreach (int jobId in jobsDic.Keys)
            {
                this.addTrackingREVDownLoadInfoDataToDB(sqlite, jobsDic[jobId], downloadInfoDic);
            }
            sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Builds a single multi-row INSERT for one job, with one value group per account-day. Each
        /// group gets its own numbered parameter set, so the whole batch runs as one statement
        /// inside one transaction.
        /// </summary>
        private void addTrackingREVDownLoadInfoDataToDB(SQLite.SQLite sqlite, AGReportDownloadTask jobTask, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            if (jobTask != null)
            {
                try
                {
                    string str = "INSERT INTO TrackingREVDownLoadInfo VALUES ";
                    string key = null;
                    // SQLite stores the flag as an integer, so `true` becomes 1 and `false`
                    // becomes 0.
                    int haveRouteData = jobTask.HaveRouteData ? 1 : 0;
                    int num2 = -1;
                    int index = 0;
                    // Only the start date is truncated to midnight. The loop still stops once the
                    // day passes `EndDate`, so an end date with a time of day still includes its
                    // own day.
                    DateTime startDate = jobTask.StartDate.Date;
                    DateTime endDate = jobTask.EndDate;
                    AGDownLoadInfo downLoadInfo = null;
                    List<SQLiteParameter> agparas = new List<SQLiteParameter>();
                    string[] agsqls = new string[1];
                    string valueGroups = string.Empty;
                    foreach (ZallaBexInfo account in jobTask.AccountList)
                    {
                        while (startDate <= endDate)
                        {
                            // Same key format as `GetAgDownloadInfo` and `GetNeededDownloadInfo`,
                            // so this lookup finds the record prepared for that account, day and
                            // device.
                            key = string.Format("{0}_{1}_{2}", account.Accid, startDate.ToString("yyyyMMdd"), jobTask.Device);
                            // The indexer throws `KeyNotFoundException` when the day has no
                            // prepared record. The catch below then logs it, and nothing is
                            // inserted for this job.
                            downLoadInfo = downloadInfoDic[key];
                            // The index suffix keeps parameter names unique across rows: the first
                            // group uses `@ckey0`, `@cid0` and so on, the second uses `@ckey1`,
                            // and so on.
                            valueGroups = valueGroups + this.GetDownLoadInfoValues(index);
                            agparas.AddRange(this.GetDownLoadInfoParas(index.ToString(), downLoadInfo, haveRouteData));
                            startDate = startDate.AddDays(1.0);
                            index++;
                        }
                    }
                    // Every value group ends with a comma, so the trailing one is trimmed before
                    // the statement is complete.
                    agsqls[0] = str + valueGroups.TrimEnd(new char[] { ',' });
                    SQLiteParameter[][] agparalist = new SQLiteParameter[1][];
                    agparalist[0] = agparas.ToArray();
                    sqlite.Transaction(agsqls, agparalist);
                    agsqls = null;
                    agparalist = null;
                    // Drops the references to the SQL and parameter arrays, then forces a
                    // collection, since a large batch can hold many parameter objects.
                    GC.Collect();
                }
                catch (Exception exception)
                {
                    CLLog.Error("AddTrackingREVDownLoadInfoDataToDB() : ", exception);
                }
            }
        }

        /// <summary>
        /// Widens a report table with per-level revenue columns for levels 1 to 5. Each level gets
        /// `orev{level}` plus 24 hourly columns `rev0-{level}` to `rev23-{level}`, 125 columns in
        /// all. Calling it twice on the same table throws, because the column names repeat.
        /// </summary>
        protected void AddColumns(DataTable dt)
        {
            if (dt != null)
            {
                for (int i = 1; i < 6; i++)
                {
                    dt.Columns.Add("orev" + i);
                    for (int j = 0; j < 0x18; j++)
                    {
                        dt.Columns.Add(string.Concat(new object[] { "rev", j, "-", i }));
                    }
                }
            }
        }

        /// <summary>
        /// Copies one level row into the widened report row. The level row's `rev1`..`rev24` map
        /// onto `rev0-level`..`rev23-level`; for level 2, `rev1` lands in `rev0-2` and `rev24` in
        /// `rev23-2`. The level must be one whose columns `AddColumns` created.
        /// </summary>
        protected void AddRows(DataRow dr, int level, DataRow row)
        {
            dr["orev" + level] = row["orev"];
            for (int i = 0; i < 0x18; i++)
            {
                dr[string.Concat(new object[] { "rev", i, "-", level })] = row["rev" + (i + 1)];
            }
        }

        /// <summary>
        /// Groups the ckeys of the task's account-days by `yyyyMM` month into the caller's
        /// dictionary. Days without a prepared record add an empty string, because `GetCkey`
        /// returns empty for missing entries.
        /// </summary>
        protected void AdjustHistoryInfo(AGReportDownloadTask jobTask, Dictionary<string, AGDownLoadInfo> downloadInfoDic, ref Dictionary<string, List<string>> historyInfoDic)
        {
            int accid = -1;
            string monthYear = null;
            string key = null;
            DateTime startDate = jobTask.StartDate.Date;
            DateTime endDate = jobTask.EndDate.Date;
            foreach (ZallaBexInfo info in jobTask.AccountList)
            {
                while (startDate <= endDate)
                {
                    monthYear = startDate.ToString("yyyyMM");
                    key = this.GetCkey(info.Accid, startDate, jobTask.Device, downloadInfoDic);
                    if (!historyInfoDic.ContainsKey(monthYear))
                    {
                        historyInfoDic.Add(monthYear, new List<string>());
                    }
                    historyInfoDic[monthYear].Add(key);
                    startDate = startDate.AddDays(1.0);
                }
            }
        }

        /// <summary>
        /// Asks the server for a job's status. A failed or no-data status adds the job to
        /// `failTaskList` and sets a user message. `true` comes back only for Complete; any other
        /// status returns `false` and leaves the message and list untouched.
        /// </summary>
        protected bool CheckJobStatus(int jobId, AGReportDownloadTask job, List<AGReportDownloadTask> failTaskList, ref string msg)
        {
            bool isComplete = false;
            DataReader reader = new DataReader();
            AGReportDownloadStatus aGReportDownloadTaskStatus = reader.GetAGReportDownloadTaskStatus(jobId);
            CLLog.Info("CheckJobStatus() -- " + job.AccNames + " -- " + jobId + " -- " + aGReportDownloadTaskStatus.StatusCode + " -- " + ((aGReportDownloadTaskStatus.Error == null) ? string.Empty : aGReportDownloadTaskStatus.Error) + " -- End -- ");
            if (aGReportDownloadTaskStatus.StatusCode == DownLoadStatus.Fail)
            {
                failTaskList.Add(job);
                // The error text is compared in upper case, so `time_out` matches in any letter
                // case and selects the timeout message instead of the generic failure one.
                if ((aGReportDownloadTaskStatus.Error != null) && (aGReportDownloadTaskStatus.Error.ToUpper() == "time_out".ToUpper()))
                {
                    msg = "下载失败原因：服务器下载超时";
                    return isComplete;
                }
                msg = "下载失败原因：服务器下载失败";
                return isComplete;
            }
            if (aGReportDownloadTaskStatus.StatusCode == DownLoadStatus.NoData)
            {
                failTaskList.Add(job);
                msg = "下载失败原因：没有此报表记录";
                return isComplete;
            }
            if (aGReportDownloadTaskStatus.StatusCode == DownLoadStatus.Complete)
            {
                isComplete = true;
            }
            return isComplete;
        }

        /// <summary>
        /// Copies the task's settings into a new single-account task for the given range. The
        /// report name is built as the user id, account name, start and end dates (`yyyyMMdd`)
        /// joined by underscores.
        /// </summary>
        protected AGReportDownloadTask CloneReportTask(AGReportDownloadTask task, ZallaBexInfo accInfo, DateTime startDate, DateTime endDate)
        {
            return new AGReportDownloadTask { AccountList = new List<ZallaBexInfo> { accInfo }, ReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + accInfo.Accname + "_" + startDate.ToString("yyyyMMdd") + "_" + endDate.ToString("yyyyMMdd"), ReportType = task.ReportType, ReportGrain = task.ReportGrain, StatementType = task.StatementType, StartDate = startDate, EndDate = endDate, MailBoxName = task.MailBoxName, NewBuiltDate = task.NewBuiltDate, DownloadStatus = task.DownloadStatus, DownloadTimeConsum = task.DownloadTimeConsum, IsTemplate = task.IsTemplate, SelectedDataItems = task.SelectedDataItems, HaveRouteData = task.HaveRouteData, Device = task.Device, NoCache = task.NoCache };
        }

        /// <summary>
        /// Collects the distinct `yyyyMM` months of the report dates, then makes sure each month
        /// has its report and level tables. When the dictionary is empty, the database is not
        /// opened.
        /// </summary>
        protected void CreateDataTable(Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            List<string> monthYears = new List<string>();
            string datefix = string.Empty;
            foreach (AGDownLoadInfo info in downloadInfoDic.Values)
            {
                datefix = info.RptDate.ToString("yyyyMM");
                if (!monthYears.Contains(datefix))
                {
                    monthYears.Add(datefix);
                }
            }
            if (monthYears.Count > 0)
            {
                // Must run before `BuildDateTable`, since it fills the DDL fields that
                // `BuildDateTable` formats.
                this.getCreateTableSql();
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                foreach (string monthYear in monthYears)
                {
                    this.BuildDateTable(sqlite, monthYear);
                }
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// Creates the month's report and level tables from the loaded DDL templates when they are
        /// absent; existing tables are left untouched. Indexes are created only together with a
        /// newly created table, and any error is logged rather than thrown.
        /// </summary>
        private void BuildDateTable(SQLite.SQLite sqlite, string datefix)
        {
            string ckey = null;
            string sql = null;
            string indexTable = null;
            try
            {
                if (!sqlite.IsTableExisted("TrackingREVReport_" + datefix))
                {
                    sql = "TrackingREVReport_" + datefix;
                    indexTable = string.Empty;
                    // The DDL template takes the concrete table name as placeholder `{0}`; for a
                    // month key of 202401 the result would create `TrackingREVReport_202401`.
                    ckey = string.Format(this.sqlREVReport, sql);
                    sqlite.ExecuteNonQuery(ckey);
                    foreach (AGDB adgb in this.sqlREVReportIndex)
                    {
                        AGDB agdb = adgb;
                        // Index names are templates too, so each month gets distinct index names.
                        // The index SQL receives the table name for both `{0}` and `{1}`.
                        indexTable = string.Format(agdb.Name, sql);
                        ckey = string.Format(agdb.SQLText, sql, sql);
                        if (!sqlite.IsIndexExisted(indexTable))
                        {
                            sqlite.ExecuteNonQuery(ckey);
                        }
                    }
                }
                // Checked separately from the report table, so a month whose report table exists
                // but whose level table does not still gets the level table.
                if (!sqlite.IsTableExisted("TrackingLevelInfo_" + datefix))
                {
                    sql = "TrackingLevelInfo_" + datefix;
                    indexTable = string.Empty;
                    ckey = string.Format(this.sqlLevelInfo, sql);
                    sqlite.ExecuteNonQuery(ckey);
                    foreach (AGDB adgb in this.sqlLevelInfoIndex)
                    {
                        AGDB agdb = adgb;
                        indexTable = string.Format(agdb.Name, sql);
                        ckey = string.Format(agdb.SQLText, sql, sql);
                        if (!sqlite.IsIndexExisted(indexTable))
                        {
                            sqlite.ExecuteNonQuery(ckey);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("BuildDateTable() : ", exception);
            }
        }

        /// <summary>
        /// Deletes outdated rows for the given ckeys from the download-record table and from each
        /// month's report and level tables, all in one transaction. A null dictionary counts as
        /// success; any exception is logged and reported as `false`.
        /// </summary>
        protected bool DeleteOutdateDataInDB(Dictionary<string, List<string>> delDataDic)
        {
            if (delDataDic == null)
            {
                return true;
            }
            bool isDeleted = true;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            List<string> deleteSqls = new List<string>();
            string ckeyFilter = null;
            try
            {
                foreach (string monthYear in delDataDic.Keys)
                {
                    // An empty ckey list yields an empty filter, and that month adds no
                    // statements; without this guard a `DELETE` would end in a bare `WHERE`.
                    ckeyFilter = this.GetCkeys(delDataDic[monthYear]);
                    if (!string.IsNullOrEmpty(ckeyFilter))
                    {
                        deleteSqls.Add("DELETE FROM TrackingREVDownLoadInfo WHERE " + ckeyFilter);
                        deleteSqls.Add("DELETE FROM TrackingREVReport_" + monthYear + " WHERE " + ckeyFilter);
                        deleteSqls.Add("DELETE FROM TrackingLevelInfo_" + monthYear + " WHERE " + ckeyFilter);
                    }
                }
                // All three deletes for all months run together, so a failure does not leave a
                // record deleted while its report rows remain.
                sqlite.Transaction(deleteSqls.ToArray(), null);
                isDeleted = true;
            }
            catch (Exception exception)
            {
                CLLog.Error("DeleteTrackingREVDataFromDB() : ", exception);
                isDeleted = false;
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            return isDeleted;
        }

        /// <summary>
        /// Streams the URL's response body to `fileName` in 1 KB chunks. It returns `false` for an
        /// empty body or for any exception, which is logged with the file name and URL.
        /// </summary>
        protected bool DownloadFile(string url, string fileName)
        {
            bool isDownloaded = true;
            try
            {
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                // `FileMode.Create` truncates an existing file, so an empty response still leaves
                // an empty file behind.
                FileStream destination = new FileStream(fileName, FileMode.Create);
                byte[] buffer = new byte[0x400];
                int count = responseStream.Read(buffer, 0, buffer.Length);
                if (count > 0)
                {
                    while (count > 0)
                    {
                        destination.Write(buffer, 0, count);
                        count = responseStream.Read(buffer, 0, buffer.Length);
                    }
                }
                else
                {
                    isDownloaded = false;
                }
                destination.Close();
                responseStream.Close();
                response.Close();
                request.Abort();
            }
            catch (Exception exception)
            {
                isDownloaded = false;
                CLLog.Error("执行DownloadFile()时发生错误，文件名称为：" + fileName + "，下载URL为" + url + "，错误原因为：",exception);
            }
            return isDownloaded;
        }

        /// <summary>
        /// Picks the decompressor from the file's first four bytes, checked against the two
        /// signatures below. A file matching neither is left unpacked, and the callee's result is
        /// discarded.
        /// </summary>
        private static void UnPackFile(string filePath, string fileName)
        {
            if (IOHelper.CheckSignature(filePath, 4, "50-4B-03-04"))
            {
                UnZipFile(filePath, fileName);
            }
            else if (IOHelper.CheckSignature(filePath, 4, "1F-8B-08-00"))
            {
                UnGZipFile(filePath, fileName);
            }
        }

        /// <summary>
        /// Writes the content of every entry to `fileName` in the archive's own directory. With
        /// several entries, each later one overwrites the earlier output, so the result holds the
        /// last entry.
        /// </summary>
        private static bool UnZipFile(string zipfileName, string fileName)
        {
            try
            {
                ZipEntry entry;
                ZipInputStream zipFileStream = new ZipInputStream(File.OpenRead(zipfileName));
                // `GetNextEntry` returns null after the last entry, which ends the loop; an
                // archive with no entries creates no output file but still returns `true`.
                while ((entry = zipFileStream.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(zipfileName);
                    if (directoryName == null)
                    {
                        return false;
                    }
                    directoryName = directoryName.Replace("/", @"\");
                    if (!directoryName.EndsWith(@"\"))
                    {
                        directoryName = directoryName + @"\";
                    }
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    FileStream fileStreamWriter = File.Create(directoryName + @"\" + fileName);
                    byte[] buffer = new byte[0x800];
                    // Set on the stream before reading the entry data.
                    zipFileStream.Password = string.Empty;
                    while (true)
                    {
                        int count = zipFileStream.Read(buffer, 0, buffer.Length);
                        if (count <= 0)
                        {
                            break;
                        }
                        fileStreamWriter.Write(buffer, 0, count);
                    }
                    fileStreamWriter.Close();
                }
                zipFileStream.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Decompresses a gzip file into `fileName` in the same directory. It returns `false` when
        /// the source is missing or has no directory part, and on any exception.
        /// </summary>
        private static bool UnGZipFile(string gzipfileName, string fileName)
        {
            try
            {
                if (!File.Exists(gzipfileName))
                {
                    return false;
                }
                string directoryName = Path.GetDirectoryName(gzipfileName);
                if (directoryName == null)
                {
                    return false;
                }
                directoryName = directoryName.Replace("/", @"\");
                if (!directoryName.EndsWith(@"\"))
                {
                    directoryName = directoryName + @"\";
                }
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                FileStream outStreamWriter = File.Create(string.Format(@"{0}//{1}", directoryName, fileName));
                GZipInputStream inStreamReader = new GZipInputStream(File.OpenRead(gzipfileName));
                byte[] buffer = new byte[0x800];
                while (true)
                {
                    int count = inStreamReader.Read(buffer, 0, buffer.Length);
                    if (count <= 0)
                    {
                        break;
                    }
                    outStreamWriter.Write(buffer, 0, count);
                }
                inStreamReader.Close();
                outStreamWriter.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unpacks the archive into a `.csv` named after it, then deletes the archive; `report.zip`
        /// becomes `report.csv` in the same folder. The static helpers' results are not checked, so
        /// deletion happens once `UnPackFile` returns.
        /// </summary>
        protected bool UnZipFile(string filePath)
        {
            bool flag = true;
            try
            {
                UnPackFile(filePath, Path.GetFileNameWithoutExtension(filePath) + ".csv");
                File.Delete(filePath);
            }
            catch (Exception exception)
            {
                CLLog.Error("执行UnZipFile()时发生错误，压缩包为：" + filePath + "，错误原因为：",exception);
            }
            return flag;
        }

        /// <summary>
        /// Builds an OR filter over ckeys, doubling single quotes inside values. For the list `a`
        /// and `b'c` the result is `(ckey = 'a' or ckey = 'b''c')`, and for an empty list it is an
        /// empty string.
        /// </summary>
        private string GetCkeys(List<string> ckeyList)
        {
            string str = string.Empty;
            foreach (string ckey in ckeyList)
            {
                str = str + "ckey = '" + (ckey ?? string.Empty).Replace("'", "''") + "' or ";
            }
            if (!string.IsNullOrEmpty(str))
            {
                // Removes the trailing " or " (four characters) left by the last item.
                str = str.Remove(str.Length - 4);
                str = "(" + str + ")";
            }
            return str;
        }

        protected string GetCkey(int accid, DateTime rptDate, int device, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            AGDownLoadInfo aGDownloadInfo = this.GetAGDownloadInfo(accid, rptDate, device, downloadInfoDic);
            if (aGDownloadInfo == null)
            {
                return string.Empty;
            }
            return aGDownloadInfo.CKey;
        }

        /// <summary>
        /// Looks up a prepared download record by account, day and device, returning null when the
        /// dictionary is null or has no such key. Accid 12 and device 1 give a key of `12_`, the
        /// eight-digit day, then `_1`.
        /// </summary>
        protected AGDownLoadInfo GetAGDownloadInfo(int accid, DateTime rptDate, int device, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            AGDownLoadInfo info = null;
            string key = string.Format("{0}_{1}_{2}", accid, rptDate.ToString("yyyyMMdd"), device);
            if ((downloadInfoDic != null) && downloadInfoDic.ContainsKey(key))
            {
                info = downloadInfoDic[key];
            }
            return info;
        }

        /// <summary>
        /// Each group has ten values. The first and last are literal nulls, and the eight numbered
        /// parameters fill the rest in the order produced by `GetDownLoadInfoParas`.
        /// </summary>
        private string GetDownLoadInfoValues(int index)
        {
            return string.Format("(null,@ckey{0},@cid{0},@accid{0},@updateTime{0},@reportDate{0},@haveRouteData{0},@device{0},@status{0},null),", index);
        }

        /// <summary>
        /// Returns eight parameters whose names carry the row index, matching the placeholders from
        /// `GetDownLoadInfoValues`. Dates are stored in sortable `s` format, and `cid` comes from
        /// the logged-in user, not from the record.
        /// </summary>
        private SQLiteParameter[] GetDownLoadInfoParas(string index, AGDownLoadInfo downLoadInfo, int haveRouteData)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[8];
            parameters[0] = new SQLiteParameter("ckey" + index, downLoadInfo.CKey);
            SQLiteParameter cidParameter = new SQLiteParameter {
                ParameterName = "cid" + index,
                DbType = DbType.Int32,
                Value = UserInfoHelper.GetInstance().Account.UserCID
            };
            parameters[1] = cidParameter;
            SQLiteParameter accidParameter = new SQLiteParameter {
                ParameterName = "accid" + index,
                DbType = DbType.Int32,
                Value = downLoadInfo.Accid
            };
            parameters[2] = accidParameter;
            parameters[3] = new SQLiteParameter("updateTime" + index, downLoadInfo.UpdateTime.ToString("s"));
            parameters[4] = new SQLiteParameter("reportDate" + index, downLoadInfo.RptDate.ToString("s"));
            SQLiteParameter haveRouteDataParameter = new SQLiteParameter {
                ParameterName = "haveRouteData" + index,
                DbType = DbType.Int32,
                Value = haveRouteData
            };
            parameters[5] = haveRouteDataParameter;
            SQLiteParameter deviceParameter = new SQLiteParameter {
                ParameterName = "device" + index,
                DbType = DbType.Int32,
                Value = downLoadInfo.Device
            };
            parameters[6] = deviceParameter;
            // A new record starts with status 0, which `IsNeedDownLoad` treats as still needing a
            // download.
            SQLiteParameter statusParameter = new SQLiteParameter {
                ParameterName = "status" + index,
                DbType = DbType.Int32,
                Value = 0
            };
            parameters[7] = statusParameter;
            return parameters;
        }

        /// <summary>
        /// Loads the create-table SQL and index lists for the two monthly tables from the
        /// `agreportdata` configuration. On error it logs and leaves the fields unchanged, so a
        /// later `string.Format` may receive null.
        /// </summary>
        private void getCreateTableSql()
        {
            try
            {
                AGDBConfig config = new AGDBConfig();
                AGDataBase ddlFile = config.AGDBs["agreportdata"];
                this.sqlREVReport = ddlFile.Tables["trackingrevreport"].SQLText;
                this.sqlREVReportIndex = ddlFile.Tables["trackingrevreport"].Indexs;
                this.sqlLevelInfo = ddlFile.Tables["trackinglevelinfo"].SQLText;
                this.sqlLevelInfoIndex = ddlFile.Tables["trackinglevelinfo"].Indexs;
            }
            catch (Exception exception)
            {
                CLLog.Error("getCreativeTableSql() : ", exception);
            }
        }

        /// <summary>
        /// Extracts the report dates in list order; returns null, not an empty list, for a null or
        /// empty input.
        /// </summary>
        protected List<DateTime> getDateList(List<AGDownLoadInfo> downLoadInfoList)
        {
            if ((downLoadInfoList == null) || (downLoadInfoList.Count == 0))
            {
                return null;
            }
            List<DateTime> dateList = new List<DateTime>();
            foreach (AGDownLoadInfo info in downLoadInfoList)
            {
                dateList.Add(info.RptDate);
            }
            return dateList;
        }

        /// <summary>
        /// Sorts the dates and splits them into ranges of consecutive days, each capped at seven
        /// days, returned as start-to-end pairs. For days 1, 2, 3, 5 and 6 the result is {1→3,
        /// 5→6}; days 1 to 9 give {1→7, 8→9}.
        /// </summary>
        protected Dictionary<DateTime, DateTime> getDownloadDate(List<DateTime> updateDateList)
        {
            if ((updateDateList == null) || (updateDateList.Count == 0))
            {
                return null;
            }
            Dictionary<DateTime, DateTime> dateRanges = new Dictionary<DateTime, DateTime>();
            // Sorts the caller's list in place, which the caller will see.
            updateDateList.Sort();
            DateTime startDate = updateDateList[0].Date;
            for (int i = 0; i < updateDateList.Count; i++)
            {
                DateTime curDate = updateDateList[i].Date;
                DateTime nextDate = DateTime.MaxValue;
                if (i < (updateDateList.Count - 1))
                {
                    nextDate = updateDateList[i + 1].Date;
                }
                // A range closes when the next date is more than a day away (the last date
                // compares against `MaxValue`) or when the current day is the range's seventh. The
                // next date then starts a new range.
                if ((curDate.AddDays(1.0) < nextDate) || (startDate.AddDays(6.0) == curDate))
                {
                    if (!dateRanges.ContainsKey(startDate))
                    {
                        dateRanges.Add(startDate, curDate);
                    }
                    startDate = nextDate;
                }
            }
            return dateRanges;
        }

        /// <summary>
        /// Builds the download plan for a task and resets the four ref dictionaries. Every needed
        /// account-day gets a new record with a fresh GUID ckey, collected per account and keyed by
        /// `accid_yyyyMMdd_device`. Errors are logged, and whatever was built so far is returned.
        /// </summary>
        protected Dictionary<ZallaBexInfo, List<AGDownLoadInfo>> GetNeededDownloadInfo(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadInfo, ref Dictionary<string, List<string>> historyData, ref Dictionary<string, List<string>> delData, ref Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic)
        {
            if (curDownloadTask == null)
            {
                return null;
            }
            Dictionary<ZallaBexInfo, List<AGDownLoadInfo>> neededDownloadInfo = new Dictionary<ZallaBexInfo, List<AGDownLoadInfo>>();
            downloadInfo = new Dictionary<string, AGDownLoadInfo>();
            historyData = new Dictionary<string, List<string>>();
            delData = new Dictionary<string, List<string>>();
            needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();
            try
            {
                Dictionary<ZallaBexInfo, List<DateTime>> allAccNameAndDate = this.GetAllAccNameAndDate(curDownloadTask);
                Dictionary<string, AGUpdateTimeInfo> updateTimeInfoDic = this.GetUpdateTimeInfoFromServer(curDownloadTask);
                Dictionary<string, AGDownLoadInfo> existDownloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
                // With `NoCache` not 0 the cache stays empty, so `IsNeedDownLoad` marks every
                // account-day as needed.
                if (curDownloadTask.NoCache == 0)
                {
                    existDownloadInfoDic = this.GetExistDownloadInfoFromDB();
                }
                // `GetExistDownloadInfoFromDB` returns a dictionary even on error, so in practice
                // this branch is taken.
                if (existDownloadInfoDic!=null)
                {
                    AGDownLoadInfo info = null;
                    string str = null;
                    int accid = -1;
                    foreach (ZallaBexInfo account in allAccNameAndDate.Keys)
                    {
                        foreach (DateTime time in allAccNameAndDate[account])
                        {
                            accid = account.Accid;
                            str = string.Format("{0}_{1}_{2}", accid, time.ToString("yyyyMMdd"), curDownloadTask.Device);
                            // Besides deciding, this call files the existing record's ckey into
                            // history, delete or keep dictionaries as a side effect.
                            if (this.IsNeedDownLoad(curDownloadTask.HaveRouteData, str, updateTimeInfoDic, existDownloadInfoDic, ref historyData, ref delData, ref needSaveDBInfoDic))
                            {
                                if (!neededDownloadInfo.ContainsKey(account))
                                {
                                    neededDownloadInfo.Add(account, new List<AGDownLoadInfo>());
                                }
                                AGUpdateTimeInfo updateTimeInfo = null;
                                // The server may have no entry for the day. The record then takes
                                // the user's `cid` and `DateTime.MinValue`, so any later server
                                // update time compares as newer.
                                updateTimeInfoDic.TryGetValue(str, out updateTimeInfo);
                                info = new AGDownLoadInfo {
                                    TaskType = 0,
                                    Cid = (updateTimeInfo != null) ? updateTimeInfo.Cid : UserInfoHelper.GetInstance().Account.UserCID,
                                    Accid = accid,
                                    RptDate = time,
                                    UpdateTime = (updateTimeInfo != null) ? updateTimeInfo.UpdateTime : DateTime.MinValue,
                                    CKey = Guid.NewGuid().ToString(),
                                    IsContainsRouteData = curDownloadTask.HaveRouteData,
                                    Device = curDownloadTask.Device
                                };
                                neededDownloadInfo[account].Add(info);
                                // Duplicate account-days keep the first record in the key
                                // dictionary, although each one is still added to its account's
                                // list.
                                if (!downloadInfo.ContainsKey(str))
                                {
                                    downloadInfo.Add(str, info);
                                }
                                CLLog.Debug("GetNeedUpdateData() --  accName -- " + account.AccNameWithMediaTag + " -- rptDate --" + time);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("GetNeedUpdateData() Error.", exception);
            }
            return neededDownloadInfo;
        }

        /// <summary>
        /// Maps each account to every day from start to end inclusive, with the start's time of day
        /// kept. An account listed twice gets its dates appended twice to the same list.
        /// </summary>
        private Dictionary<ZallaBexInfo, List<DateTime>> GetAllAccNameAndDate(AGReportDownloadTask agTask)
        {
            if (agTask == null)
            {
                return null;
            }
            Dictionary<ZallaBexInfo, List<DateTime>> accountDates = new Dictionary<ZallaBexInfo, List<DateTime>>();
            foreach (ZallaBexInfo info in agTask.AccountList)
            {
                if (!accountDates.ContainsKey(info))
                {
                    accountDates.Add(info, new List<DateTime>());
                }
                for (DateTime time = agTask.StartDate; time.CompareTo(agTask.EndDate) <= 0; time = time.AddDays(1.0))
                {
                    if (accountDates.ContainsKey(info))
                    {
                        accountDates[info].Add(time);
                    }
                }
            }
            return accountDates;
        }

        /// <summary>
        /// Returns `true` when a cached record is absent, or when it is present and the server
        /// reports a newer update, route data is wanted but missing, status is 0, or status is 1
        /// with the file gone. Records not needed go to history if status is 2, otherwise to the
        /// keep dictionary.
        /// </summary>
        protected bool IsNeedDownLoad(bool haveRouteData, string key, Dictionary<string, AGUpdateTimeInfo> updateTimeInfoDic, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic, ref Dictionary<string, List<string>> historyInfo, ref Dictionary<string, List<string>> delInfo, ref Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic)
        {
            bool isNeeded = false;
            string monthYear = string.Empty;
            if (existDownloadInfoDic.ContainsKey(key))
            {
                AGDownLoadInfo info = existDownloadInfoDic[key];
                monthYear = info.RptDate.ToString("yyyyMM");
                // Without a server entry none of the staleness checks run, so the cached record is
                // kept or filed as history.
                if (updateTimeInfoDic.ContainsKey(key))
                {
                    if (info.UpdateTime < updateTimeInfoDic[key].UpdateTime)
                    {
                        isNeeded = true;
                    }
                    else if (haveRouteData && !info.IsContainsRouteData)
                    {
                        isNeeded = true;
                    }
                    else if ((info.Status == 0) || ((info.Status == 1) && (string.IsNullOrEmpty(info.FileName) || !File.Exists(info.FileName))))
                    {
                        isNeeded = true;
                    }
                }
                // The stale record's ckey is queued for deletion under its month, and its rows are
                // removed before the new download is stored.
                if (isNeeded)
                {
                    if (!delInfo.ContainsKey(monthYear))
                    {
                        delInfo.Add(monthYear, new List<string>());
                    }
                    delInfo[monthYear].Add(info.CKey);
                    return isNeeded;
                }
                // Status 2 records are filed by month as history.
                if (info.Status == 2)
                {
                    if (!historyInfo.ContainsKey(monthYear))
                    {
                        historyInfo.Add(monthYear, new List<string>());
                    }
                    historyInfo[monthYear].Add(info.CKey);
                    return isNeeded;
                }
                if (!needSaveDBInfoDic.ContainsKey(key))
                {
                    needSaveDBInfoDic.Add(key, info);
                }
                return isNeeded;
            }
            // No cached record for this key means the day has never been stored.
            isNeeded = true;
            return isNeeded;
        }

        /// <summary>
        /// Reads every download record into a dictionary keyed like the plan keys. The first row
        /// for a key wins. A failed query or parse is logged, and whatever was collected is
        /// returned.
        /// </summary>
        protected Dictionary<string, AGDownLoadInfo> GetExistDownloadInfoFromDB()
        {
            Dictionary<string, AGDownLoadInfo> existDownloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            string sql = null;
            string key = null;
            DataTable table = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                sql = "SELECT * FROM TrackingREVDownLoadInfo";
                table = sqlite.GetDataTable(sql);
                if (table != null)
                {
                    DateTime reportDate = DateTime.MinValue;
                    DateTime updateTime = DateTime.MinValue;
                    int cid = -1;
                    int accid = 0;
                    int haveRouteData = 0;
                    int status = 0;
                    int device = 0;
                    AGDownLoadInfo info = null;
                    foreach (DataRow row in table.Rows)
                    {
                        // Unparseable cells become 0 or `DateTime.MinValue`, because `TryParse`
                        // writes the default on failure.
                        int.TryParse(row["cid"].ToString(), out cid);
                        int.TryParse(row["accid"].ToString(), out accid);
                        int.TryParse(row["haveRouteData"].ToString(), out haveRouteData);
                        int.TryParse(row["status"].ToString(), out status);
                        int.TryParse(row["device"].ToString(), out device);
                        DateTime.TryParse(row["reportDate"].ToString(), out reportDate);
                        DateTime.TryParse(row["updateTime"].ToString(), out updateTime);
                        // Rebuilt from the parsed values rather than stored text, so it matches
                        // keys made by `string.Format` elsewhere.
                        key = string.Concat(new object[] { accid, "_", reportDate.ToString("yyyyMMdd"), "_", device });
                        info = new AGDownLoadInfo {
                            TaskType = 0,
                            Cid = cid,
                            Accid = accid,
                            AccName = AGAPICache.GetAccName(accid),
                            CKey = row["ckey"].ToString(),
                            RptDate = reportDate,
                            UpdateTime = updateTime
                        };
                        info.IsContainsRouteData = haveRouteData == 1;
                        info.Device = device;
                        info.Status = status;
                        info.FileName = row["fileName"].ToString();
                        if (!existDownloadInfoDic.ContainsKey(key))
                        {
                            existDownloadInfoDic.Add(key, info);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("GetExistDownloadInfoFromDB() :  ", exception);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            return existDownloadInfoDic;
        }

        /// <summary>
        /// Asks the server for the update time of each account-day in the task and keys the replies
        /// with the task's device. It returns null for a null task and an empty or partial
        /// dictionary when the call fails.
        /// </summary>
        protected Dictionary<string, AGUpdateTimeInfo> GetUpdateTimeInfoFromServer(AGReportDownloadTask curDownloadTask)
        {
            Dictionary<string, AGUpdateTimeInfo> updateTimeInfoDic = new Dictionary<string, AGUpdateTimeInfo>();
            try
            {
                if (curDownloadTask == null)
                {
                    return null;
                }
                DataReader reader = new DataReader();
                List<AGUpdateTimeInfo> requestInfoList = new List<AGUpdateTimeInfo>();
                foreach (ZallaBexInfo info in curDownloadTask.AccountList)
                {
                    // Sends `time.Date` so the request carries midnight even when the task's start
                    // has a time of day.
                    for (DateTime time = curDownloadTask.StartDate; time.CompareTo(curDownloadTask.EndDate) <= 0; time = time.AddDays(1.0))
                    {
                        AGUpdateTimeInfo item = new AGUpdateTimeInfo {
                            Cid = UserInfoHelper.GetInstance().Account.UserCID,
                            Accid = info.Accid,
                            RptDate = time.Date
                        };
                        requestInfoList.Add(item);
                    }
                }
                AGUpdateTimeInfo[] updateTimeList = reader.GetUpdateTime(requestInfoList.ToArray());
                foreach (AGUpdateTimeInfo updateTimeInfo in updateTimeList)
                {
                    AGUpdateTimeInfo serverInfo = updateTimeInfo;
                    AGUpdateTimeInfo keyedInfo = new AGUpdateTimeInfo {
                        Cid = serverInfo.Cid,
                        Accid = serverInfo.Accid,
                        RptDate = serverInfo.RptDate,
                        UpdateTime = serverInfo.UpdateTime
                    };
                    // The server reply has no device, so every reply is keyed with the task's own
                    // device; duplicate replies for a day keep the first.
                    string str = string.Concat(new object[] { serverInfo.Accid, "_", serverInfo.RptDate.ToString("yyyyMMdd"), "_", curDownloadTask.Device });
                    if (!updateTimeInfoDic.ContainsKey(str))
                    {
                        updateTimeInfoDic.Add(str, keyedInfo);
                    }
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("getUpdateTime() : ", exception);
            }
            return updateTimeInfoDic;
        }

        /// <summary>
        /// Parses a tab-separated GB2312 report file whose first line is a header. `isSuc` is only
        /// ever set to `false`, so the caller must initialise it to `true`. A missing file or any
        /// parse error returns null.
        /// </summary>
        protected DataTable GetReportData(bool haveRouteData, string filename, ref bool isSuc)
        {
            string[] itemArray;
            try
            {
                if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                {
                    isSuc = false;
                    return null;
                }
                itemArray = null;
                string str = null;
                int headerLineCount = 0;
                int length = 0;
                Dictionary<string, int> headerDic = null;
                DataTable dt = this.initDT();
                // Route-data reports need the per-level columns in place before rows are filled.
                if (haveRouteData)
                {
                    this.AddColumns(dt);
                }
                using (StreamReader reader = new StreamReader(filename, Encoding.GetEncoding("GB2312")))
                {
                    while ((str = reader.ReadLine()) != null)
                    {
                        itemArray = str.Split(new char[] { '\t' });
                        // The first line maps header names to positions, and its field count
                        // becomes the width that shorter data lines are padded to.
                        if (headerLineCount == 0)
                        {
                            headerDic = this.BuildHeaderIndexMap(itemArray);
                            length = itemArray.Length;
                            headerLineCount++;
                        }
                        else
                        {
                            // Padding lets a line that lost trailing empty fields still be indexed
                            // by header position without going out of range.
                            itemArray = this.FormatArrayLength(itemArray, length);
                            this.GetDataTable(headerDic, itemArray, dt);
                        }
                    }
                }
                return dt;
            }
            catch (Exception exception)
            {
                isSuc = false;
                CLLog.Error("GetReportData() : ", exception);
            }
            return null;
        }

        /// <summary>
        /// Fills one new row by matching each table column to a header position by lowercase name.
        /// Columns absent from the file get a typed default: 0 for Int32 and Double, `MinValue` for
        /// DateTime, null for strings. A value that does not convert to the column type throws.
        /// </summary>
        private void GetDataTable(Dictionary<string, int> headerDic, string[] data, DataTable dt)
        {
            if ((data.Length != 0) && (dt != null))
            {
                string key = null;
                int columnIndex = -1;
                DataRow row = dt.NewRow();
                DataColumn column = null;
                Type dataType = null;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    column = dt.Columns[i];
                    key = column.ColumnName.ToLower();
                    // `ckey` and `haveRouteData` are never taken from the file and stay empty
                    // here.
                    if ((key != "ckey") && (key != "haveroutedata"))
                    {
                        columnIndex = this.GetValue(key, headerDic);
                        if (columnIndex >= 0)
                        {
                            // `DataRow` lookup by name falls back to a case-insensitive match, so
                            // the lowercased key still reaches columns such as `totalCPC` or
                            // `ROI`.
                            row[key] = data[columnIndex];
                        }
                        else
                        {
                            dataType = column.DataType;
                            string typeName = dataType.Name.Trim().ToLower();
                            if (typeName != null)
                            {
                                if (typeName == "int32")
                                {
                                    row[key] = 0;
                                    continue;
                                }
                                if (typeName == "double")
                                {
                                    row[key] = 0.0;
                                    continue;
                                }
                                if (typeName == "datetime")
                                {
                                    row[key] = DateTime.MinValue;
                                    continue;
                                }
                                if (typeName == "string")
                                {
                                    row[key] = null;
                                    continue;
                                }
                            }
                        }
                    }
                }
                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Maps trimmed, lowercased header names to their positions; when a name repeats, the first
        /// position is kept. For `Cid`, `Accid`, `cid` the map is `cid`→0, `accid`→1.
        /// </summary>
        protected Dictionary<string, int> BuildHeaderIndexMap(string[] headerArr)
        {
            Dictionary<string, int> headerIndexMap = new Dictionary<string, int>();
            string key = string.Empty;
            for (int i = 0; i < headerArr.Length; i++)
            {
                key = headerArr[i].Trim().ToLower();
                if (!headerIndexMap.ContainsKey(key))
                {
                    headerIndexMap.Add(key, i);
                }
            }
            return headerIndexMap;
        }

        /// <summary>
        /// Pads a short field array with empty strings up to `length`; longer arrays come back
        /// unchanged. With length 5 and three fields, two empty strings are appended.
        /// </summary>
        protected string[] FormatArrayLength(string[] arr, int length)
        {
            int arrLength = arr.Length;
            if (length > arrLength)
            {
                List<string> paddedList = arr.ToList<string>();
                int missingCount = length - arrLength;
                for (int i = 0; i < missingCount; i++)
                {
                    paddedList.Add("");
                }
                arr = paddedList.ToArray();
            }
            return arr;
        }

        /// <summary>
        /// Returns -1 for an absent header so callers can test `&gt;= 0` before indexing.
        /// </summary>
        protected int GetValue(string key, Dictionary<string, int> dic)
        {
            if (dic.ContainsKey(key))
            {
                return dic[key];
            }
            return -1;
        }

        /// <summary>
        /// Splits 85 progress points across the jobs plus all history ckeys, never below 1. For 4
        /// jobs and 13 history entries, 85 / 17 gives 5; for 0 items, or more than 85, the step is
        /// 1.
        /// </summary>
        protected int GetProgressStep(Dictionary<string, List<string>> historyInfoDic, Dictionary<int, AGReportDownloadTask> jobsDic)
        {
            int itemCount = jobsDic.Keys.Count;
            foreach (string str in historyInfoDic.Keys)
            {
                itemCount += historyInfoDic[str].Count;
            }
            return Math.Max(1, (itemCount == 0) ? 0 : (0x55 / itemCount));
        }

        /// <summary>
        /// Same split over jobs alone: 85 / 5 jobs gives 17, and 100 jobs still give 1.
        /// </summary>
        protected int GetProgressStep(Dictionary<int, AGReportDownloadTask> jobsDic)
        {
            int jobCount = jobsDic.Keys.Count;
            return Math.Max(1, (jobCount == 0) ? 0 : (0x55 / jobCount));
        }

        /// <summary>
        /// Reads download records from a tab-separated GB2312 file with a header line, using the
        /// columns `cid`, `accid`, `dateline`, `updatetime` and `url`. It returns null when the
        /// file is missing and an empty list when there are no data lines.
        /// </summary>
        protected List<AGDownLoadInfo> GetDownloadInfoFromFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            string[] fields = null;
            string str = null;
            int headerLineCount = 0;
            int index = -1;
            int cid = -1;
            int accid = -1;
            int columnCount = 0;
            DateTime reportDate = DateTime.MinValue;
            DateTime updateTime = DateTime.MinValue;
            Dictionary<string, int> headerDic = null;
            List<AGDownLoadInfo> downloadInfoList = new List<AGDownLoadInfo>();
            using (StreamReader reader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                while ((str = reader.ReadLine()) != null)
                {
                    fields = str.Split(new char[] { '\t' });
                    if (headerLineCount == 0)
                    {
                        headerDic = this.BuildHeaderIndexMap(fields);
                        columnCount = fields.Length;
                        headerLineCount++;
                        continue;
                    }
                    fields = this.FormatArrayLength(fields, columnCount);
                    AGDownLoadInfo item = new AGDownLoadInfo();
                    index = this.GetValue("cid", headerDic);
                    if (index >= 0)
                    {
                        // Missing or unparseable fields keep the value from the previous row,
                        // because cid, accid and the dates are reused across rows.
                        int.TryParse(fields[index], out cid);
                        item.Cid = cid;
                    }
                    index = this.GetValue("accid", headerDic);
                    if (index >= 0)
                    {
                        int.TryParse(fields[index], out accid);
                        item.Accid = accid;
                    }
                    index = this.GetValue("dateline", headerDic);
                    if (index >= 0)
                    {
                        DateTime.TryParse(fields[index], out reportDate);
                        item.RptDate = reportDate;
                    }
                    index = this.GetValue("updatetime", headerDic);
                    if (index >= 0)
                    {
                        DateTime.TryParse(fields[index], out updateTime);
                        item.UpdateTime = updateTime;
                    }
                    // The `url` column is stored as the record's file name.
                    index = this.GetValue("url", headerDic);
                    if (index >= 0)
                    {
                        item.FileName = fields[index];
                    }
                    downloadInfoList.Add(item);
                }
            }
            return downloadInfoList;
        }

        /// <summary>
        /// Shows a task's progress as text, capped at 90 however high the value, then refreshes
        /// every binding on the list so bound controls redraw.
        /// </summary>
        protected void SetDownloadProgress(AGReportDownloadTask task, BindingList<AGReportDownloadTask> dataSourceList, int value)
        {
            if (value > 90)
            {
                value = 90;
            }
            task.DownloadProgress = value.ToString();
            dataSourceList.ResetBindings();
        }

        /// <summary>
        /// Replaces `writeFileName` with a file holding only the first line of the source. It
        /// returns `false` and creates no file when that line is empty or missing, although the old
        /// target is still deleted.
        /// </summary>
        protected bool WriteFileheader(string readFileName, string writeFileName)
        {
            bool isWritten = false;
            if (File.Exists(writeFileName))
            {
                File.Delete(writeFileName);
            }
            using (TextReader reader = new StreamReader(readFileName, Encoding.GetEncoding("GB2312")))
            {
                string str = reader.ReadLine();
                if (!string.IsNullOrEmpty(str))
                {
                    TextWriter writer = new StreamWriter(writeFileName, false, Encoding.GetEncoding("GB2312"));
                    writer.WriteLine(str);
                    writer.Flush();
                    writer.Close();
                    writer.Dispose();
                    isWritten = true;
                }
            }
            return isWritten;
        }

        /// <summary>
        /// Appends a source file's data lines to a combined output. On the first call it writes the
        /// source header and opens an appending writer through the ref parameter; later calls skip
        /// each source's header line. The caller owns the writer and must close it.
        /// </summary>
        protected void WriteDataToFile(string readFileName, string writeFileName, ref TextWriter writer, ref bool isHeaderWritten)
        {
            if (!isHeaderWritten)
            {
                bool isWritten = this.WriteFileheader(readFileName, writeFileName);
                isHeaderWritten = isWritten;
                if (isWritten)
                {
                    // Opens in append mode, so the header just written stays at the top.
                    writer = new StreamWriter(writeFileName, true, Encoding.GetEncoding("GB2312"));
                }
                else
                {
                    CLLog.Error("在执行WriteFileheader()时出现错误，源文件为：" + readFileName);
                }
            }
            // When the header could not be written, nothing from this source is copied, and the
            // next call tries the header again.
            if (isHeaderWritten)
            {
                int headerLineCount = 0;
                string str = null;
                using (TextReader reader = new StreamReader(readFileName, Encoding.GetEncoding("GB2312")))
                {
                    while ((str = reader.ReadLine()) != null)
                    {
                        if (headerLineCount != 0)
                        {
                            writer.WriteLine(str);
                        }
                        else
                        {
                            headerLineCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Submits a single-account job built by `CloneReportTask` and returns the server's job id.
        /// Any earlier recorded failure makes it return -1 without submitting. A result of 0 or
        /// below adds the job to the failure list with a connection-error message.
        /// </summary>
        protected int SubmitReportTaskToServer(AGReportDownloadTask agTask, ZallaBexInfo accInfo, DateTime startDate, DateTime endDate, List<AGReportDownloadTask> failTaskList, ref AGReportDownloadTask jobTask, ref string msg)
        {
            if (failTaskList.Count > 0)
            {
                return -1;
            }
            jobTask = this.CloneReportTask(agTask, accInfo, startDate, endDate);
            DataReader reader = new DataReader();
            int result = -1;
            result = reader.AddAGReportDownloadTask(jobTask);
            if (result <= 0)
            {
                failTaskList.Add(jobTask);
                msg = "下载失败原因：服务器连接错误";
            }
            return result;
        }

        protected Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask agTask, List<AGReportDownloadTask> failJobList, ref string msg)
        {
            if (agTask == null)
            {
                return null;
            }
            Dictionary<int, AGReportDownloadTask> jobsDic = new Dictionary<int, AGReportDownloadTask>();
            int key = -1;
            AGReportDownloadTask jobTask = null;
            foreach (ZallaBexInfo info in agTask.AccountList)
            {
                // Once one account fails, the early return above skips every remaining account.
                key = this.SubmitReportTaskToServer(agTask, info, agTask.StartDate, agTask.EndDate, failJobList, ref jobTask, ref msg);
                // Failed submissions (id ≤ 0) are left out; a repeated id keeps its first task.
                if ((key > 0) && !jobsDic.ContainsKey(key))
                {
                    jobsDic.Add(key, jobTask);
                }
            }
            return jobsDic;
        }

        /// <summary>
        /// Stores a record's status and file name, matched by ckey, in its own transaction. Null
        /// input does nothing, and errors are logged.
        /// </summary>
        protected void UpdateDownLoadInfoData(AGDownLoadInfo downloadInfo)
        {
            try
            {
                if (downloadInfo != null)
                {
                    SQLite.SQLite sqlite = new SQLite.SQLite();
                    sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                    List<string> sqlList = new List<string>();
                    List<SQLiteParameter[]> paralist = new List<SQLiteParameter[]>();
                    string s = "UPDATE TrackingREVDownLoadInfo SET status=@status,fileName=@fileName WHERE ckey=@ckey";
                    sqlList.Add(s);
                    SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("ckey", downloadInfo.CKey), new SQLiteParameter("status", downloadInfo.Status), new SQLiteParameter("fileName", downloadInfo.FileName) };
                    paralist.Add(parameters);
                    sqlite.Transaction(sqlList.ToArray(), paralist.ToArray());
                    sqlList = null;
                    paralist = null;
                    sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                    GC.Collect();
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("UpdateTrackingREVDownLoadInfoData() : ", exception);
            }
        }

        /// <summary>
        /// Loads a month's report rows for one ckey and, when route data is wanted, widens them
        /// with per-level revenue from that month's level table. Rows are joined by `src3`. An
        /// empty ckey or an error returns null.
        /// </summary>
        protected DataTable GetKeywordDailyReportDataFromDB(string dateFix, string ckey, bool isContainsRouteData)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                if (!string.IsNullOrEmpty(ckey))
                {
                    // Quotes in the ckey are doubled so the value stays inside its string literal.
                    string sql = string.Format("SELECT * FROM TrackingREVReport_" + dateFix + " WHERE ckey = '{0}'", ckey.Replace("'", "''"));
                    DataTable reportTable = sqlite.GetDataTable(sql);
                    if ((reportTable != null) && isContainsRouteData)
                    {
                        int level = -1;
                        string src3 = null;
                        this.AddColumns(reportTable);
                        sql = string.Format("SELECT * FROM TrackingLevelInfo_" + dateFix + " WHERE ckey = '{0}'", ckey.Replace("'", "''"));
                        DataTable levelTable = sqlite.GetDataTable(sql);
                        foreach (DataRow reportRow in reportTable.Rows)
                        {
                            src3 = reportRow["src3"].ToString();
                            // `DataTable.Select` takes a filter expression, so quotes in `src3`
                            // are doubled the same way.
                            foreach (DataRow levelRow in levelTable.Select("src3 = '" + src3.Replace("'", "''") + "'"))
                            {
                                int.TryParse(levelRow["level"].ToString(), out level);
                                // Level rows whose level is missing, unparseable or not positive
                                // are skipped.
                                if (level > 0)
                                {
                                    this.AddRows(reportRow, level, levelRow);
                                }
                            }
                        }
                    }
                    sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                    return reportTable;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("GetKeywordDailyReportDataFromDB() : ", exception);
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            return null;
        }

        /// <summary>
        /// Creates the empty report schema that `GetReportData` fills by header name. The columns
        /// end with `orev` and hourly `rev1`..`rev24`; `AddRows` later reads those two groups from
        /// level rows.
        /// </summary>
        protected DataTable initDT()
        {
            DataTable table = new DataTable();
            // `ckey` and `haveRouteData` are left for the caller, since `GetDataTable` skips them.
            table.Columns.Add("ckey");
            table.Columns.Add("haveRouteData", typeof(int));
            table.Columns.Add("device", typeof(int));
            table.Columns.Add("cid", typeof(int));
            table.Columns.Add("accid", typeof(int));
            table.Columns.Add("accname");
            table.Columns.Add("ideaurl");
            table.Columns.Add("uv", typeof(int));
            table.Columns.Add("arrive", typeof(int));
            table.Columns.Add("startdiff");
            table.Columns.Add("enddiff");
            table.Columns.Add("sumimp", typeof(double));
            table.Columns.Add("sumcost", typeof(double));
            table.Columns.Add("sumclick", typeof(int));
            table.Columns.Add("totalCPC", typeof(double));
            table.Columns.Add("des1");
            table.Columns.Add("des2");
            table.Columns.Add("des3");
            table.Columns.Add("des4");
            table.Columns.Add("des5");
            table.Columns.Add("src1");
            table.Columns.Add("src2");
            table.Columns.Add("src3");
            table.Columns.Add("bid", typeof(double));
            table.Columns.Add("matchtype", typeof(int));
            table.Columns.Add("pause", typeof(int));
            table.Columns.Add("status", typeof(int));
            table.Columns.Add("position", typeof(double));
            table.Columns.Add("mposition", typeof(double));
            table.Columns.Add("qs", typeof(int));
            table.Columns.Add("mqs", typeof(int));
            table.Columns.Add("revsrcid", typeof(int));
            table.Columns.Add("uid", typeof(int));
            table.Columns.Add("ROI", typeof(double));
            table.Columns.Add("seid");
            table.Columns.Add("tag", typeof(int));
            table.Columns.Add("kwurl");
            table.Columns.Add("kwtrackingurl");
            table.Columns.Add("murl");
            table.Columns.Add("mtrackingurl");
            table.Columns.Add("createtime", typeof(DateTime));
            table.Columns.Add("updatetime", typeof(DateTime));
            table.Columns.Add("uname");
            table.Columns.Add("orev", typeof(double));
            for (int i = 1; i < 0x19; i++)
            {
                table.Columns.Add("rev" + i, typeof(double));
            }
            return table;
        }
    }
}
