/*
 * Keeps a per-user SQLite store of daily Qihoo cost reports for one account and sums it into
 * totals that are joined onto caller tables. DownloadCostData finds the first day, from the start
 * date through yesterday, that has no stored record. It deletes stored rows for the days after it
 * and pages keyword, creative and, for some products, sublink reports into month-split tables. It
 * then records the fetched days in DownloadInfo_{accid}. Each day carries a ckey that is stored on
 * its download record and on every report row, so reads filter by lists of ckeys.
 * GetCostDataFormDB fills the base class's *_PC tables, and the *DataTableAddCostData methods join
 * those onto caller rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.API.qihoo;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using System.Data.SQLite;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Interface;
using SQLite;

namespace AG360Viewer
{
    /// <summary>
    /// Implements ICostDataDownload on top of BaseCostDataDownload. The base supplies _accInfo,
    /// _isUserCancel and the _dt*_PC result tables, which the methods below fill and read.
    /// </summary>
    public class QihooCostData : BaseCostDataDownload, ICostDataDownload
    {
        /// <summary>
        /// Full path of the store file. It is rebuilt from the current user's data path and UserCID
        /// at each entry point before the file is opened.
        /// </summary>
        private string _dbName = string.Empty;
        /// <summary>
        /// Table and index definitions from the "ag360costdata" database config. Table SQL texts
        /// are format strings that take the concrete table name.
        /// </summary>
        private AGDataBase _dbConfig = null;
        /// <summary>
        /// One SQLite handle shared by every method. Each entry point opens it on _dbName and
        /// closes it on its normal path.
        /// </summary>
        private SQLite.SQLite _sqlite = null;

        /// <summary>
        /// Loads the database definition once; every later table creation reads its SQL templates
        /// from it.
        /// </summary>
        public QihooCostData():base()
        {
            AGDBConfig agdbConfig = new AGDBConfig();
            _dbConfig = agdbConfig.AGDBs["ag360costdata"];
            _sqlite = new SQLite.SQLite();
        }

        /// <summary>
        /// 获取数据库中最新的业务报表
        /// </summary>
        /// <param name="startDate">业务报表数据的开始时间</param>
        /// <param name="endDate">业务报表数据的结束时间</param>
        /// <returns></returns>
        public bool GetLatestCostData(ref DateTime startDate, ref DateTime endDate)
        {
            // Finds the newest run of consecutive downloaded days, at most seven, and loads that
            // run's totals. startDate and endDate are overwritten with the run's bounds. They stay
            // MinValue when false is returned because the download records could not be read or
            // there are none.
            InitDataTable();

            startDate = DateTime.MinValue;
            endDate = DateTime.MinValue;
            // The store is BatchData\ag360costdata_{UserCID}.db under the user's data path. The
            // same expression appears in every entry point and must stay identical so that all of
            // them open one file.
            _dbName = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\{0}_{1}.db", "ag360costdata", UserInfoHelper.GetInstance().Account.UserCID);
            _sqlite.OpenDB(_dbName, Const.DB_PASSWORD);
            // The returned rows carry an added rptDate column, which holds each reportDate cut to
            // its day.
            DataTable dtDownloadInfo = GetDownloadInfoFromDB(_sqlite);
            if (dtDownloadInfo == null)
            {
                return false;
            }
            Dictionary<string, List<string>> dicDownloadInfo = GetLatestCostDataInfo(dtDownloadInfo, ref startDate, ref endDate);
            if (dicDownloadInfo == null)
            {
                return false;
            }
            // Loads totals for only the ckeys in the chosen run. They are grouped by month, so
            // only those months' tables are queried.
            GetCostDataFormDB(_sqlite, dicDownloadInfo);
            _sqlite.CloseDB(_dbName, Const.DB_PASSWORD);
            return true;
        }

        /// <summary>
        /// Reports whether the store already holds every day of the range through yesterday, and
        /// loads the totals as a side effect when it does.
        /// </summary>
        public bool IsContainsCostData(DateTime startDate, DateTime endDate)
        {
            return GetCostData(startDate, endDate);
        }

        /// <summary>
        /// 获取-更新业务报表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private bool GetCostData(DateTime startDate, DateTime endDate)
        {
            InitDataTable();

            // Times are dropped so that comparisons work on whole days. Example: if today is the
            // 10th, recentDate is the 9th. A range of the 5th to the 12th becomes the 5th to the
            // 9th, and a range starting on the 10th returns false because no complete day exists
            // yet.
            startDate = startDate.Date;
            endDate = endDate.Date;
            if (startDate > endDate)
            {
                return false;
            }
            DateTime recentDate = DateTime.Now.Date.AddDays(-1);
            if (startDate > recentDate)
            {
                return false;
            }
            if (endDate > recentDate)
            {
                endDate = recentDate;
            }
            bool bNeed = true;

            _dbName = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\{0}_{1}.db", "ag360costdata", UserInfoHelper.GetInstance().Account.UserCID);
            _sqlite.OpenDB(_dbName, Const.DB_PASSWORD);

            // Plans a record for every day from startDate through yesterday, grouped by month.
            // Creating the month tables first lets the later totals queries run even for months
            // that were never downloaded.
            Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicAllDownloadInfo = GetAllDownloadInfo(startDate, endDate);
            CreateDataTable(_sqlite, dicAllDownloadInfo);
            // Every stored day record, keyed the same way as the planned days so the two can be
            // matched.
            Dictionary<string, AGDownLoadInfo> dicExistDownloadInfo = GetExistDownloadInfoFromDB(_sqlite);
            // True only when every day from startDate through yesterday is already recorded; only then
            // are the totals loaded from the store.
            bNeed = GetNeededDownloadInfoDate(dicAllDownloadInfo, dicExistDownloadInfo);

            if (bNeed)
            {
                // Every day in the clamped range has a key here, because GetAllDownloadInfo
                // planned each day from startDate through yesterday.
                Dictionary<string, List<string>> dicDownloadInfo = GetAllNeededInfo(startDate, endDate, dicAllDownloadInfo);
                GetCostDataFormDB(_sqlite, dicDownloadInfo);
            }
            _sqlite.CloseDB(_dbName, Const.DB_PASSWORD);

            // false covers both a rejected range and a range with gaps; in either case no totals
            // were loaded by this call.
            return bNeed;
        }

        /// <summary>
        /// 下载-更新业务报表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int DownloadCostData(DateTime startDate, DateTime endDate)
        {
            // Returns 1 on success. It returns 0 when the range is empty, starts after yesterday
            // or the delete step fails, and 2 when an auth header or a report page fails. Any step
            // that does not give 1 returns at once and skips saving the download records, so those
            // days still count as missing on the next call.
            InitDataTable();

            startDate = startDate.Date;
            endDate = endDate.Date;
            if (startDate > endDate)
            {
                return 0;
            }
            DateTime recentDate = DateTime.Now.Date.AddDays(-1);
            if (startDate > recentDate)
            {
                return 0;
            }
            int nResult = 0;

            // The cancel flag is cleared at the start of each download.
            _isUserCancel = false;
            if (endDate > recentDate)
            {
                endDate = recentDate;
            }
            _dbName = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\{0}_{1}.db", "ag360costdata", UserInfoHelper.GetInstance().Account.UserCID);

            _sqlite.OpenDB(_dbName, Const.DB_PASSWORD);
            // Filled by the next call with the ckeys to delete, per month.
            Dictionary<string, List<string>> dicDelData = null;
            //_dtAccount_PC,_dtPlan_PC,_dtGroup_PC,_dtKeyword_PC全部更新
            Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicAllDownloadInfo = GetAllDownloadInfo(startDate, endDate);
            CreateDataTable(_sqlite, dicAllDownloadInfo);
            Dictionary<string, AGDownLoadInfo> dicExistDownloadInfo = GetExistDownloadInfoFromDB(_sqlite);
            // Returns the earliest day without a stored record and gives every day from there on a
            // fresh ckey. Each report is fetched from that day onward, so the stored days after it
            // are listed in dicDelData and removed first, which keeps their rows from being
            // counted twice.
            DateTime startDate_Neded = GetNeededDownloadInfoDate(dicAllDownloadInfo, dicExistDownloadInfo, ref dicDelData);

            // Runs before any download, so a failed delete (0) leaves the stored rows as they were
            // and nothing new is fetched.
            nResult = DeleteOutdateDataFromDB(_sqlite, dicDelData);
            if (nResult != 1)
            {
                return nResult;
            }

            // Keyword pages are fetched from startDate_Neded onward. Each saved row is tagged with
            // the ckey of its own day, taken from dicAllDownloadInfo.
            nResult = DownloadKeywordCostData(_sqlite, startDate_Neded, dicAllDownloadInfo);
            if (nResult != 1)
            {
                return nResult;
            }

            nResult = DownloadCreativeCostData(_sqlite, startDate_Neded, dicAllDownloadInfo);
            if (nResult != 1)
            {
                return nResult;
            }

            // The sublink step runs only when the product code is not "agsmb"; otherwise no
            // sublink rows are added by this download.
            if (BaseGlobalData.Prod != "agsmb")
            {
                nResult = DownloadSublinkCostData(_sqlite, startDate_Neded, dicAllDownloadInfo);
                if (nResult != 1)
                {
                    return nResult;
                }
            }

            // Reached only when every download step returned 1. Each WAIT day is recorded as EXIST
            // under its new ckey, which is what makes later calls treat it as stored.
            SaveDownloadInfoToDB(_sqlite, dicAllDownloadInfo);

            // Totals are loaded for the requested range only, even though rows through yesterday
            // may have been downloaded.
            Dictionary<string, List<string>> dicDownloadInfo = GetAllNeededInfo(startDate, endDate, dicAllDownloadInfo);
            GetCostDataFormDB(_sqlite, dicDownloadInfo);

            _sqlite.CloseDB(_dbName, Const.DB_PASSWORD);

            return nResult;
        }

        /// <summary>
        /// 创建业务报表数据表
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="dicDownloadInfo"></param>
        private void CreateDataTable(SQLite.SQLite sqlite, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Creates the keyword, creative and sublink tables for each planned month if they are
            // absent. Names follow {Base}_{accid}_{yyyyMM}; for account 12 the keyword table is
            // KeywordCostData_12_ followed by the month.
            foreach (string month in dicDownloadInfo.Keys)
            {
                CreateDataTable(sqlite, "keywordcostdata", string.Format("{0}_{1}_{2}", "KeywordCostData", _accInfo.Accid, month));
                CreateDataTable(sqlite, "creativecostdata", string.Format("{0}_{1}_{2}", "CreativeCostData", _accInfo.Accid, month));
                CreateDataTable(sqlite, "sublinkcostdata", string.Format("{0}_{1}_{2}", "sublinkcostData", _accInfo.Accid, month));
            }
        }

        /// <summary>
        /// 按月份获取业务报表的下载信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, AGDownLoadInfo>> GetAllDownloadInfo(DateTime startDate, DateTime endDate)
        {
            Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo = new Dictionary<string, Dictionary<string, AGDownLoadInfo>>();
            // If either bound is MinValue, the map comes back empty, so the later loops and table
            // creation do nothing.
            if (startDate == DateTime.MinValue || endDate == DateTime.MinValue)
            {
                return dicDownloadInfo;
            }
            string month = string.Empty;
            AGDownLoadInfo adli = null;
            // Days are listed up to yesterday, not up to endDate, so the download records and the
            // ckeys cover every complete day the service can return from startDate onward. Each key is
            // "accid_yyyyMMdd_device", and the outer map is keyed by yyyyMM.
            for (DateTime dt = startDate.Date; dt < DateTime.Now.Date; dt = dt.AddDays(1))
            {
                month = dt.ToString("yyyyMM");
                if (!dicDownloadInfo.ContainsKey(month))
                {
                    dicDownloadInfo.Add(month, new Dictionary<string, AGDownLoadInfo>());
                }
                adli = new AGDownLoadInfo();
                adli.Cid = _accInfo.Cid;
                adli.Accid = _accInfo.Accid;
                // Every record is for the all-devices total; GetCkey and GetAllNeededInfo rebuild
                // the keys with the same DeviceType.ALL value.
                adli.Device = (int)DeviceType.ALL;
                adli.RptDate = dt;
                // Stays WAIT until GetNeededDownloadInfoDate matches the day with a stored record.
                adli.Status = (int)DataStatus.WAIT;
                // Add throws on a duplicate key. Each day appears once because the loop steps one
                // day at a time.
                dicDownloadInfo[month].Add(string.Format("{0}_{1}_{2}", adli.Accid, adli.RptDate.ToString("yyyyMMdd"), adli.Device), adli);
            }
            return dicDownloadInfo;
        }

        /// <summary>
        /// 创建业务报表的数据表
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="baseName"></param>
        /// <param name="tableName"></param>
        private void CreateDataTable(SQLite.SQLite sqlite, string baseName, string tableName)
        {
            // Indexes are only created together with a new table; an existing table is left as it
            // is.
            if (!sqlite.IsTableExisted(tableName))
            {
                // baseName is a config key such as "keywordcostdata", and its SQL text takes the
                // concrete table name as {0}.
                string sql = _dbConfig.Tables[baseName].SQLText;
                sql = string.Format(sql, tableName);
                sqlite.ExecuteNonQuery(sql);
                string indexName = "";
                foreach (AGDB agIndex in _dbConfig.Tables[baseName].Indexs)
                {
                    // The index name and index SQL are templates as well. The SQL receives the
                    // table name for both {0} and {1}, so an index name can embed it.
                    indexName = string.Format(agIndex.Name, tableName);
                    sql = string.Format(agIndex.SQLText, tableName, tableName);
                    if (!sqlite.IsIndexExisted(indexName))
                    {
                        sqlite.ExecuteNonQuery(sql);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化DB
        /// </summary>
        protected override void InitDB()
        {
            // Prepares the store file for the current user: the shared tables, their indexes and
            // this account's DownloadInfo table.
            _dbName = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\{0}_{1}.db", "ag360costdata", UserInfoHelper.GetInstance().Account.UserCID);
            CreateDataDB(_sqlite, _dbName, _dbConfig);
        }

        /// <summary>
        /// 创建DB
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="datasource"></param>
        /// <param name="agDB"></param>
        private void CreateDataDB(SQLite.SQLite sqlite, string datasource, AGDataBase agDB)
        {
            sqlite.OpenDB(datasource, Const.DB_PASSWORD);

            foreach (AGDataTable agTable in agDB.Tables.Values)
            {
                // Tables split per account or per month need a concrete name. They are created
                // later by CreateDataTable, once the accid and month are known.
                if (agTable.BranchedByAccid || agTable.BranchedMonthly)
                {
                    continue;
                }
                // Shared tables use their config SQL as it is, with no name substitution.
                CreateTable(sqlite, agTable.Name, agTable.SQLText);
                foreach (AGDB agIndex in agTable.Indexs)
                {
                    CreateIndex(sqlite, agIndex.Name, agIndex.SQLText);
                }

            }
            //创建DownloadInfo
            string tableName = string.Format("DownloadInfo_{0}", _accInfo.Accid);
            // DownloadInfo_{accid} comes from the "downloadinfo" template, with the same
            // substitution as the month tables.
            CreateDataTable(sqlite, "downloadinfo", tableName);

            sqlite.CloseDB(datasource, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Runs the SQL only when no table of that name exists, so InitDB can run on a store that
        /// already has its tables.
        /// </summary>
        private void CreateTable(SQLite.SQLite sqlite, string tableName, string sql)
        {
            if (!sqlite.IsTableExisted(tableName))
            {
                sqlite.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// Runs the SQL only when no index of that name exists.
        /// </summary>
        private void CreateIndex(SQLite.SQLite sqlite, string indexName, string sql)
        {
            if (!sqlite.IsIndexExisted(indexName))
            {
                sqlite.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 获取已经存在的下载信息
        /// </summary>
        /// <param name="sqlite"></param>
        /// <returns></returns>
        private Dictionary<string, AGDownLoadInfo> GetExistDownloadInfoFromDB(SQLite.SQLite sqlite)
        {
            // Reads every stored download record into a map keyed "accid_yyyyMMdd_device", the key
            // GetAllDownloadInfo builds, so each planned day can be matched. A failure is logged
            // and the records read so far are returned, so an unreadable table looks like an empty
            // history.
            Dictionary<string, AGDownLoadInfo> dicDownloadInfo = new Dictionary<string, AGDownLoadInfo>();
            string sql = null;
            string key = null;
            DataTable dtData = null;
            try
            {
                string tableName = string.Format("DownloadInfo_{0}", _accInfo.Accid);
                sql = "SELECT * FROM " + tableName;
                dtData = sqlite.GetDataTable(sql);
                if (dtData != null)
                {
                    DateTime rptDate = DateTime.MinValue;
                    int device = (int)DeviceType.ALL;
                    int status = (int)DataStatus.EXIST;
                    AGDownLoadInfo adli = null;

                    foreach (DataRow dr in dtData.Rows)
                    {
                        // On failure TryParse writes 0 or MinValue rather than keeping the
                        // previous row's value. An unparsable date gives MinValue, which matches
                        // no day of the range.
                        int.TryParse(dr["device"].ToString(), out device);
                        int.TryParse(dr["status"].ToString(), out status);
                        DateTime.TryParse(dr["reportDate"].ToString(), out rptDate);

                        key = _accInfo.Accid + "_" + rptDate.ToString("yyyyMMdd") + "_" + device.ToString();
                        adli = new AGDownLoadInfo();
                        adli.Cid = _accInfo.Cid;
                        adli.Accid = _accInfo.Accid;
                        adli.CKey = dr["ckey"].ToString();
                        adli.RptDate = rptDate;
                        adli.Device = device;
                        adli.Status = status;

                        // When two rows share a key, the first row read wins and the later ones
                        // are ignored.
                        if (!dicDownloadInfo.ContainsKey(key))
                        {
                            dicDownloadInfo.Add(key, adli);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AGEditor.Dao.CostDataUtil.GetExistDownloadInfoFromDB() errors.", ex);
            }
            return dicDownloadInfo;
        }

        /// <summary>
        /// 获取所需下载的信息
        /// </summary>
        /// <param name="dicDownloadInfo"></param>
        /// <param name="existDownloadInfoDic"></param>
        /// <returns></returns>
        private DateTime GetNeededDownloadInfoDate(Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic, ref Dictionary<string, List<string>> delData)
        {
            // Returns the earliest day that lacks a stored record, or DateTime.MaxValue when every
            // day has one, and rewrites each planned day's ckey and status in place. The result
            // relies on the maps giving back days in the ascending order in which
            // GetAllDownloadInfo added them.
            DateTime dtNeeded = DateTime.MaxValue;
            delData = new Dictionary<string, List<string>>();
            try
            {
                foreach (string month in dicDownloadInfo.Keys)
                {
                    foreach (string key in dicDownloadInfo[month].Keys)
                    {
                        if (existDownloadInfoDic.ContainsKey(key))
                        {
                            // Until a missing day has been seen, a stored day keeps its ckey and
                            // is marked EXIST. After that, its old ckey goes into delData under
                            // its month, and it gets a new Guid ckey and WAIT, because reports are
                            // fetched again from the missing day onward. Example: days 1 to 5 are
                            // stored except day 3. Days 1 and 2 are kept, day 3 is renewed, and
                            // days 4 and 5 are queued for deletion and renewed; the method returns
                            // day 3.
                            if (dtNeeded == DateTime.MaxValue)
                            {
                                dicDownloadInfo[month][key].CKey = existDownloadInfoDic[key].CKey;
                                dicDownloadInfo[month][key].Status = (int)DataStatus.EXIST;
                            }
                            else
                            {
                                if (!delData.ContainsKey(month))
                                {
                                    delData.Add(month, new List<string>());
                                }
                                delData[month].Add(existDownloadInfoDic[key].CKey);

                                dicDownloadInfo[month][key].CKey = Guid.NewGuid().ToString();
                                dicDownloadInfo[month][key].Status = (int)DataStatus.WAIT;
                            }
                        }
                        else
                        {
                            // The earliest missing date is kept. Every missing day gets a fresh
                            // Guid ckey for the rows about to be saved.
                            if (dtNeeded > dicDownloadInfo[month][key].RptDate)
                            {
                                dtNeeded = dicDownloadInfo[month][key].RptDate;
                            }
                            dicDownloadInfo[month][key].CKey = Guid.NewGuid().ToString();
                            dicDownloadInfo[month][key].Status = (int)DataStatus.WAIT;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the date found so far is returned, and some days may be left
                // without new values.
                CLLog.Error("AGEditor.Dao.CostDataUtil.GetNeededDownloadInfoDate() Error.", ex);
            }
            return dtNeeded;
        }
        /// <summary>
        /// 获取所需下载的信息
        /// </summary>
        /// <param name="dicDownloadInfo"></param>
        /// <param name="existDownloadInfoDic"></param>
        /// <returns></returns>
        private bool GetNeededDownloadInfoDate(Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic)
        {
            // Check-only version. It copies stored ckeys onto the plan and returns false if any
            // day lacks a record. It walks every day so that each one gets a status, and it queues
            // nothing for deletion.
            bool bResult = true;
            try
            {
                foreach (string month in dicDownloadInfo.Keys)
                {
                    foreach (string key in dicDownloadInfo[month].Keys)
                    {
                        if (existDownloadInfoDic.ContainsKey(key))
                        {
                            dicDownloadInfo[month][key].CKey = existDownloadInfoDic[key].CKey;
                            dicDownloadInfo[month][key].Status = (int)DataStatus.EXIST;
                        }
                        else
                        {
                            // An empty ckey marks the day as absent. GetAllNeededInfo skips empty
                            // ckeys, so missing days add no terms to the totals filter.
                            dicDownloadInfo[month][key].CKey = string.Empty;
                            dicDownloadInfo[month][key].Status = (int)DataStatus.WAIT;
                            bResult = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AGEditor.Dao.CostDataUtil.GetNeededDownloadInfoDate() Error.", ex);
            }
            return bResult;
        }

        /// <summary>
        /// 从DB中删除过期数据
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="delDataDic"></param>
        private int DeleteOutdateDataFromDB(SQLite.SQLite sqlite, Dictionary<string, List<string>> delDataDic)
        {
            // A null map returns 0, which DownloadCostData treats as a stop. A non-null empty map
            // runs an empty transaction and returns 1.
            if (delDataDic == null)
            {
                return 0;
            }
            int nResult = 0;

            List<string> lstSQL = new List<string>();

            string ckeyWhere = null;
            try
            {
                foreach (string month in delDataDic.Keys)
                {
                    // One OR list of ckeys per month removes the day records and that month's
                    // keyword and creative rows. Example: a month with ckeys a and b gives three
                    // deletes, each ending in "WHERE (ckey = 'a' or ckey = 'b')".
                    ckeyWhere = GetSQLWhere(delDataDic[month]);
                    if (!string.IsNullOrEmpty(ckeyWhere))
                    {
                        lstSQL.Add("DELETE FROM DownloadInfo_" + _accInfo.Accid.ToString() +
                            " WHERE " + ckeyWhere);
                        lstSQL.Add("DELETE FROM KeywordCostData_" + _accInfo.Accid.ToString() + "_" + month +
                            " WHERE " + ckeyWhere);
                        lstSQL.Add("DELETE FROM CreativeCostData_" + _accInfo.Accid.ToString() + "_" + month +
                            " WHERE " + ckeyWhere);
                    }
                }

                // All deletes run in one transaction; an exception is logged and 0 is returned.
                sqlite.Transaction(lstSQL.ToArray(), null);
                nResult = 1;
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteOutdateDataFromDB() : ", ex);
            }
            return nResult;
        }

        /// <summary>
        /// 下载关键词数据
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="startDate"></param>
        /// <param name="dicDownloadInfo"></param>
        /// <returns></returns>
        private int DownloadKeywordCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Returns 1 or 2. A null auth header returns 2 before any service call. The count call
            // supplies totalPage, and pages 1 to totalPage are fetched in order, each saved as
            // soon as it arrives.
            int nResult = 1;
            SEAuthHeader header = TeltaLix.Function.InitHeader(_accInfo);
            if (header == null)
            {
                nResult = 2;
                return nResult;
            }
            QihooReportService qrs = new QihooReportService(header);
            int totalNum = -1;
            int totalPage = -1;
            bool success = qrs.GetKeywordCount(startDate, "account", null, out totalNum, out totalPage);
            // If the count call fails, no page is fetched and 2 is returned.
            if (!success)
            {
                nResult = 2;
            }
            if (success)
            {
                OperResult getData = null;
                List<ReportData> lstSource = null;
                int j;
                // A totalPage of 0 runs no iteration, so the method returns 1 with nothing saved.
                for (int i = 1; i <= totalPage; i++)
                {
                    j = 0;
                    // Each page gets up to three tries. A nonzero Code sets the result to 2 and
                    // tries again. A successful call with an object resets the result to 1, saves
                    // the rows and moves to the next page. Example: fail, fail, succeed gives 1
                    // for that page, while three failures leave 2.
                    while (j < 3)
                    {
                        getData = qrs.GetKeywordReportData(startDate, "account", null, i);
                        if (getData.Code != 0)
                        {
                            nResult = 2;
                            j++;
                            continue;
                        }
                        else
                        {
                            // A successful call without an object uses up a try but does not
                            // change the result.
                            if (getData.Obj != null)
                            {
                                nResult = 1;
                                lstSource = getData.Obj as List<ReportData>;
                                SaveCostDataToDB(sqlite, "KeywordCostData", lstSource, dicDownloadInfo);
                                break;
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }//while j
                    // A page that ends at 2 stops the loop. Rows saved from earlier pages stay in
                    // the store, but DownloadCostData then returns without writing their download
                    // records.
                    if (nResult == 2)
                    {
                        break;
                    }
                }// for i
            }//if success
            return nResult;
        }

        /// <summary>
        /// 下载创意数据
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="startDate"></param>
        /// <param name="dicDownloadInfo"></param>
        /// <returns></returns>
        private int DownloadCreativeCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Same header, count, paging and retry rules as DownloadKeywordCostData, using the
            // creative count and report calls and the CreativeCostData month tables.
            int nResult = 1;
            SEAuthHeader header = TeltaLix.Function.InitHeader(_accInfo);
            if (header == null)
            {
                nResult = 2;
                return nResult;
            }
            QihooReportService qrs = new QihooReportService(header);
            int totalNum = -1;
            int totalPage = -1;
            bool success = qrs.GetCreativeCount(startDate, "account", null, out totalNum, out totalPage);
            if (!success)
            {
                nResult = 2;
            }
            if (success)
            {
                OperResult getData = null;
                List<ReportData> lstSource = null;
                int j;
                for (int i = 1; i <= totalPage; i++)
                {
                    j = 0;
                    while (j < 3)
                    {
                        getData = qrs.GetCreativeReportData(startDate, "account", null, i);
                        if (getData.Code != 0)
                        {
                            nResult = 2;
                            j++;
                            continue;
                        }
                        else
                        {
                            if (getData.Obj != null)
                            {
                                nResult = 1;
                                lstSource = getData.Obj as List<ReportData>;
                                SaveCostDataToDB(sqlite, "CreativeCostData", lstSource, dicDownloadInfo);
                                break;
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }//while j
                    if (nResult == 2)
                    {
                        break;
                    }
                }// for i
            }//if success
            return nResult;
        }

        /// <summary>
        /// 下载转化目标数据
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="startDate"></param>
        /// <param name="dicDownloadInfo"></param>
        /// <returns></returns>
        private int DownloadSublinkCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Same paging and retry rules, using the sublink calls. SQLite matches table names
            // regardless of case, so the "sublinkcostdata" inserts reach the sublinkcostData
            // tables created by CreateDataTable.
            int nResult = 1;

            SEAuthHeader header = TeltaLix.Function.InitHeader(_accInfo);
            if (header == null)
            {
                nResult = 2;
                return nResult;
            }

            QihooReportService qrs = new QihooReportService(header);
            int totalNum = -1;
            int totalPage = -1;

            bool success = qrs.GetSublinkCount(startDate, DateTime.MinValue, "account", null, out totalNum, out totalPage);

            if (!success)
            {
                nResult = 2;
            }
            if (success)
            {
                OperResult getData = null;
                List<ReportData> lstSource = null;
                int j;
                for (int i = 1; i <= totalPage; i++)
                {
                    j = 0;
                    while (j < 3)
                    {
                        getData = qrs.GetSublinkReportData(startDate, "account", null, i);
                        if (getData.Code != 0)
                        {
                            nResult = 2;
                            j++;
                            continue;
                        }
                        else
                        {
                            if (getData.Obj != null)
                            {
                                nResult = 1;
                                lstSource = getData.Obj as List<ReportData>;
                                SaveCostDataToDB(sqlite, "sublinkcostdata", lstSource, dicDownloadInfo);
                                break;
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }//while j
                    if (nResult == 2)
                    {
                        break;
                    }
                }// for i
            }//if success

            return nResult;
        }

        /// <summary>
        /// 下载地域数据
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="startDate"></param>
        /// <param name="dicDownloadInfo"></param>
        /// <returns></returns>
        private int DownloadRegionCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Same paging shape for region reports, saved into RegionCostData month tables; the
            // count call only decides whether any page is fetched.
            int nResult = 1;
            SEAuthHeader header = TeltaLix.Function.InitHeader(_accInfo);
            if (header == null)
            {
                nResult = 2;
                return nResult;
            }

            QihooReportService qrs = new QihooReportService(header);
            int totalNum = -1;
            int totalPage = -1;

            bool success = qrs.GetRegionCount(startDate, "account", null, null, out totalNum, out totalPage);

            if (success)
            {
                OperResult getData = null;
                List<ReportData> lstSource = null;
                int j;
                for (int i = 1; i <= totalPage; i++)
                {
                    j = 0;
                    while (j < 3)
                    {
                        getData = qrs.GetRegionReportData(startDate, "account", null, null, i);
                        if (getData.Code != 0)
                        {
                            nResult = 2;
                            j++;
                        }
                        else
                        {
                            if (getData.Obj != null)
                            {
                                nResult = 1;
                                lstSource = getData.Obj as List<ReportData>;
                                SaveCostDataToDB(sqlite, "RegionCostData", lstSource, dicDownloadInfo);
                                break;
                            }
                        }
                        j++;
                    }//while j
                    if (nResult == 2)
                    {
                        break;
                    }
                }// for i
            }//if success
            return nResult;
        }


        /// <summary>
        /// 从服务器获取的数据保存到DB中
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="baseTableName"></param>
        /// <param name="data"></param>
        /// <param name="dicDownloadInfo"></param>
        private void SaveCostDataToDB(SQLite.SQLite sqlite, string baseTableName, List<ReportData> data, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Turns report rows into inserts and commits them in transactions of up to 20000
            // statements; 45000 rows give batches of 20000, 20000 and 5000. Each row goes to the
            // month table for its own date and carries that day's ckey, or an empty ckey when the
            // day is not in dicDownloadInfo.
            List<string> lstSQL = new List<string>();
            int totalCount = 20000;
            int count = 0;
            string ckey = string.Empty;
            string tableName = string.Empty;
            foreach (ReportData dataItem in data)
            {
                tableName = string.Format("{0}_{1}_{2}", baseTableName, _accInfo.Accid, dataItem.Date.ToString("yyyyMM"));
                ckey = GetCkey(dataItem.Date, dicDownloadInfo);
                count++;
                // The value order is null id, ckey, device ALL, campaign id, group id, item id,
                // date in sortable "s" form, clicks, views and cost. It must match the column
                // order of the table templates.
                lstSQL.Add(string.Format("insert into {0} values(null, '{1}', {2}, {3}, {4}, {5}, '{6}', {7}, {8}, {9})", tableName, ckey, (int)DeviceType.ALL,
                    dataItem.CampaignId, dataItem.GroupId, dataItem.Id, dataItem.Date.ToString("s"),
                    dataItem.Clicks, dataItem.Views, dataItem.TotalCost));
                if (count == totalCount)
                {
                    sqlite.Transaction(lstSQL.ToArray());
                    lstSQL.Clear();
                    count = 0;
                }
            }
            // Commits the final partial batch.
            if (count > 0)
            {
                sqlite.Transaction(lstSQL.ToArray());
                lstSQL.Clear();
                count = 0;
            }
        }

        /// <summary>
        /// 将下载信息插入到DB中
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="dicDownloadInfo"></param>
        private void SaveDownloadInfoToDB(SQLite.SQLite sqlite, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Inserts one record for each WAIT day, under its new ckey and with status EXIST. Days
            // already EXIST are skipped because their records are stored. The report date fills
            // two columns and the last column is null.
            List<string> lstSQL = new List<string>();
            string tableName = string.Format("{0}_{1}", "DownloadInfo", _accInfo.Accid);

            foreach (string month in dicDownloadInfo.Keys)
            {
                foreach (string key in dicDownloadInfo[month].Keys)
                {
                    if (dicDownloadInfo[month][key].Status == (int)DataStatus.WAIT)
                    {
                        lstSQL.Add(string.Format("insert into {0} values(null, '{1}', {2}, '{3}', '{4}', {5}, null)", tableName,
                            dicDownloadInfo[month][key].CKey, (int)DeviceType.ALL, dicDownloadInfo[month][key].RptDate.ToString("s"), dicDownloadInfo[month][key].RptDate.ToString("s"), (int)DataStatus.EXIST));
                    }
                }
            }

            // All inserts run in one transaction; when there is nothing to add, an empty array is
            // passed.
            sqlite.Transaction(lstSQL.ToArray());
        }

        /// <summary>
        /// 获取CKey
        /// </summary>
        /// <param name="rptDate"></param>
        /// <param name="dicDownloadInfo"></param>
        /// <returns></returns>
        private string GetCkey(DateTime rptDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Rebuilds the day key with DeviceType.ALL, as GetAllDownloadInfo does. A date outside
            // the planned months or days yields an empty ckey.
            string ckey = string.Empty;
            string month = rptDate.ToString("yyyyMM");
            string key = string.Format("{0}_{1}_{2}", _accInfo.Accid, rptDate.ToString("yyyyMMdd"), (int)DeviceType.ALL);
            if (dicDownloadInfo != null && dicDownloadInfo.ContainsKey(month))
            {
                if (dicDownloadInfo[month] != null && dicDownloadInfo[month].ContainsKey(key))
                {
                    ckey = dicDownloadInfo[month][key].CKey;
                }
            }

            return ckey;
        }

        /// <summary>
        /// For each month with ckeys, appends one aggregate query per level to a UNION chain. With
        /// one month the chain runs directly. With several, it becomes a subquery that is summed
        /// again, so an id with rows in two months ends up as one combined row. A null map, or
        /// lists that are all empty, leave the result tables unchanged.
        /// </summary>
        private void GetCostDataFormDB(SQLite.SQLite sqlite, Dictionary<string, List<string>> dicDownloadInfo)
        {
            if (dicDownloadInfo == null)
            {
                return;
            }
            string sqlAccount = string.Empty;
            string sqlPlan = string.Empty;
            string sqlGroup = string.Empty;
            string sqlKeyword = string.Empty;
            string sqlCreative = string.Empty;
            string sqlSublink = string.Empty;

            string tableName = string.Empty;
            string ckeyWhere = string.Empty;
            foreach (string month in dicDownloadInfo.Keys)
            {
                ckeyWhere = GetSQLWhere(dicDownloadInfo[month]);
                if (string.IsNullOrEmpty(ckeyWhere))
                {
                    continue;
                }
                // Account, plan, group and keyword totals all come from the keyword tables;
                // creative and sublink totals use their own tables.
                tableName = string.Format("{0}_{1}_{2}", "KeywordCostData", _accInfo.Accid, month);

                sqlAccount += GetSQL_Account(tableName, ckeyWhere);
                // The account level uses "union" and is not summed again; its rows are grouped per
                // ckey, so each day keeps its own row.
                sqlAccount += "\r\n union ";
                sqlPlan += GetSQL_Plan(tableName, ckeyWhere);
                sqlPlan += "\r\n union all ";
                sqlGroup += GetSQL_Group(tableName, ckeyWhere);
                sqlGroup += "\r\n union all ";
                sqlKeyword += GetSQL_Level3(tableName, ckeyWhere);
                sqlKeyword += "\r\n union all ";
                tableName = string.Format("{0}_{1}_{2}", "CreativeCostData", _accInfo.Accid, month);
                sqlCreative += GetSQL_Level3(tableName, ckeyWhere);
                sqlCreative += "\r\n union all ";
                tableName = string.Format("{0}_{1}_{2}", "SublinkCostData", _accInfo.Accid, month);
                sqlSublink += GetSQL_Sublink(tableName, ckeyWhere);
                sqlSublink += "\r\n union all ";
            }
            if (sqlAccount.Length > 0)
            {
                // Removing 7 characters from the 9-character "\r\n union " leaves only the line
                // break, which SQL ignores. The " union all " cases below remove 11 of 13
                // characters for the same result.
                sqlAccount = sqlAccount.Substring(0, sqlAccount.Length - 7);
                _dtAccount_PC = sqlite.GetDataTable(sqlAccount);
            }
            int monthCount = dicDownloadInfo.Keys.Count;
            if (sqlPlan.Length > 0)
            {
                sqlPlan = sqlPlan.Substring(0, sqlPlan.Length - 11);
                // Example with two months: the two per-month plan queries joined by union all are
                // wrapped as the FROM of an outer "group by src1" query that sums the inner
                // clicks, views and totalCost. A src1 with 3 clicks in one month and 4 in the next
                // comes out as one row with 7.
                if (monthCount > 1)
                {
                    sqlPlan = GetSQL_Plan("(" + sqlPlan + ")", string.Empty);
                }
                _dtPlan_PC = sqlite.GetDataTable(sqlPlan);
            }
            if (sqlGroup.Length > 0)
            {
                sqlGroup = sqlGroup.Substring(0, sqlGroup.Length - 11);
                if (monthCount > 1)
                {
                    sqlGroup = GetSQL_Group("(" + sqlGroup + ")", string.Empty);
                }
                _dtGroup_PC = sqlite.GetDataTable(sqlGroup);
            }
            if (sqlKeyword.Length > 0)
            {
                sqlKeyword = sqlKeyword.Substring(0, sqlKeyword.Length - 11);
                if (monthCount > 1)
                {
                    sqlKeyword = GetSQL_Level3("(" + sqlKeyword + ")", string.Empty);
                }
                _dtKeyword_PC = sqlite.GetDataTable(sqlKeyword);
            }

            if (sqlCreative.Length > 0)
            {
                sqlCreative = sqlCreative.Substring(0, sqlCreative.Length - 11);
                if (monthCount > 1)
                {
                    sqlCreative = GetSQL_Level3("(" + sqlCreative + ")", string.Empty);
                }
                _dtCreative_PC = sqlite.GetDataTable(sqlCreative);
            }
            if (sqlSublink.Length > 0)
            {
                sqlSublink = sqlSublink.Substring(0, sqlSublink.Length - 11);
                if (monthCount > 1)
                {
                    sqlSublink = GetSQL_Sublink("(" + sqlSublink + ")", string.Empty);
                }
                _dtSublink_PC = sqlite.GetDataTable(sqlSublink);
            }
        }

        /// <summary>
        /// Empty account layout: one row per ckey and date with Double clicks, views and totalCost,
        /// the shape the account query returns.
        /// </summary>
        protected override DataTable InitDataTableAccount()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ckey", typeof(string));
            dt.Columns.Add("date", typeof(DateTime));
            dt.Columns.Add("clicks", typeof(Double));
            dt.Columns.Add("views", typeof(Double));
            dt.Columns.Add("totalCost", typeof(Double));
            return dt;
        }

        /// <summary>
        /// Empty plan, group, keyword and creative layouts, keyed by one, two or three id columns,
        /// as their totals queries return.
        /// </summary>
        protected override DataTable InitDataTablePlan()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("clicks", typeof(Double));
            dt.Columns.Add("views", typeof(Double));
            dt.Columns.Add("totalCost", typeof(Double));
            return dt;
        }

        protected override DataTable InitDataTableGroup()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("src2", typeof(long));
            dt.Columns.Add("clicks", typeof(Double));
            dt.Columns.Add("views", typeof(Double));
            dt.Columns.Add("totalCost", typeof(Double));
            return dt;
        }

        protected override DataTable InitDataTableKeyword()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("src2", typeof(long));
            dt.Columns.Add("src3", typeof(long));
            dt.Columns.Add("clicks", typeof(Double));
            dt.Columns.Add("views", typeof(Double));
            dt.Columns.Add("totalCost", typeof(Double));
            return dt;
        }

        protected override DataTable InitDataTableCreative()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("src2", typeof(long));
            dt.Columns.Add("src3", typeof(long));
            dt.Columns.Add("clicks", typeof(Double));
            dt.Columns.Add("views", typeof(Double));
            dt.Columns.Add("totalCost", typeof(Double));
            return dt;
        }

        /// <summary>
        /// Per-ckey account totals. With an empty filter no WHERE clause is added.
        /// </summary>
        private string GetSQL_Account(string tableName, string sqlWhere)
        {
            string sql = "select ckey,date,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by ckey";

            return sql;
        }

        /// <summary>
        /// Plan totals per src1; the outer re-aggregation calls it with an empty filter, so no
        /// WHERE clause is added.
        /// </summary>
        private string GetSQL_Plan(string tableName, string sqlWhere)
        {
            string sql = "select src1,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1";

            return sql;
        }

        private string GetSQL_Group(string tableName, string sqlWhere)
        {
            string sql = "select src1,src2,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1,src2";

            return sql;
        }

        /// <summary>
        /// Used for both the keyword and the creative tables, grouping by all three id columns.
        /// </summary>
        private string GetSQL_Level3(string tableName, string sqlWhere)
        {
            string sql = "select src1,src2,src3,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1,src2,src3";
            return sql;
        }

        /// <summary>
        /// Sublink totals grouped by src1, src2 and sublinkId, the key used by
        /// SublinkDataTableAddCostData.
        /// </summary>
        private string GetSQL_Sublink(string tableName, string sqlWhere)
        {
            string sql = "select src1,src2,sublinkId,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1,src2,sublinkId";
            return sql;
        }

        /// <summary>
        /// Builds "(ckey = 'a' or ckey = 'b')" from the list, doubling any single quote and
        /// treating null as empty. An empty list gives an empty string, which the callers read as
        /// "skip this month". The final 4-character " or " is trimmed before wrapping.
        /// </summary>
        private string GetSQLWhere(List<string> ckeyList)
        {
            string strWhere = string.Empty;
            foreach (string ckey in ckeyList)
            {
                strWhere += "ckey = '" + (ckey ?? string.Empty).Replace("'", "''") + "' or ";
            }
            if (!string.IsNullOrEmpty(strWhere))
            {
                strWhere = strWhere.Substring(0, strWhere.Length - 4);
                strWhere = "(" + strWhere + ")";
            }

            return strWhere;
        }

        /// <summary>
        /// 获取所有需求信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="dicDownloadInfo"></param>
        /// <returns></returns>
        private Dictionary<string, List<string>> GetAllNeededInfo(DateTime startDate, DateTime endDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Collects the ckeys of each day from startDate to endDate, grouped by month, for the
            // totals query. A planned month always gets an entry even if all its ckeys are empty.
            // The day lookup throws for a day missing from a planned month, so callers keep the
            // range inside the planned days.
            Dictionary<string, List<string>> dicNeededInfo = new Dictionary<string, List<string>>();

            string month = string.Empty;
            string key = string.Empty;
            for (DateTime dt = startDate.Date; dt <= endDate.Date; dt = dt.AddDays(1))
            {
                month = dt.ToString("yyyyMM");
                key = string.Format("{0}_{1}_{2}", _accInfo.Accid, dt.ToString("yyyyMMdd"), (int)DeviceType.ALL);
                if (dicDownloadInfo.ContainsKey(month))
                {
                    if (!dicNeededInfo.ContainsKey(month))
                    {
                        dicNeededInfo.Add(month, new List<string>());
                    }
                    // Empty ckeys come from days with no stored record in the check-only path, so
                    // the filter names only days with data.
                    if (!string.IsNullOrEmpty(dicDownloadInfo[month][key].CKey))
                    {
                        dicNeededInfo[month].Add(dicDownloadInfo[month][key].CKey);
                    }
                }
            }
            return dicNeededInfo;
        }

        /// <summary>
        /// 获取下载信息
        /// </summary>
        /// <param name="sqlite"></param>
        /// <returns></returns>
        private DataTable GetDownloadInfoFromDB(SQLite.SQLite sqlite)
        {
            // Reads the download records and adds a DateTime rptDate column that holds each
            // parsable reportDate cut to midnight, so the newest-first sort compares dates rather
            // than text. Rows with an unparsable date keep a null rptDate. Exceptions are logged
            // and whatever table was read is returned.
            DataTable dtData = null;
            try
            {
                string tableName = string.Format("DownloadInfo_{0}", _accInfo.Accid);
                string sql = "SELECT * FROM " + tableName;
                dtData = sqlite.GetDataTable(sql);

                dtData.Columns.Add("rptDate", typeof(DateTime));

                if (dtData != null)
                {
                    DateTime rptDate = DateTime.MinValue;
                    foreach (DataRow dr in dtData.Rows)
                    {
                        if (DateTime.TryParse(dr["reportDate"].ToString(), out rptDate))
                        {
                            rptDate = rptDate.Date;
                            dr["rptDate"] = rptDate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AGEditor.Dao.CostDataUtil.GetDownloadInfoFromDB() errors.", ex);
            }
            return dtData;
        }

        /// <summary>
        /// 获取代理商下最新的业务报表
        /// </summary>
        /// <param name="dtDownloadInfo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private Dictionary<string, List<string>> GetLatestCostDataInfo(DataTable dtDownloadInfo, ref DateTime startDate, ref DateTime endDate)
        {
            // Null or empty input returns null, and the caller then reports false. Example with
            // stored days 10, 9, 8 and 6: the newest, 10, is taken, then 9 and 8 follow one day
            // apart each; at 6 the gap resets startDate to 8 and stops, giving the ckeys of days
            // 10, 9 and 8.
            if (dtDownloadInfo == null || dtDownloadInfo.Rows.Count == 0)
            {
                return null;
            }
            Dictionary<string, List<string>> dicResult = new Dictionary<string, List<string>>();

            DataView dvDownload = new DataView(dtDownloadInfo);
            dvDownload.Sort = "rptDate DESC";

            string month = string.Empty;
            int count = dvDownload.Count;

            // The newest downloaded day is endDate. startDate ends as the earliest day of the run
            // that was taken.
            endDate = (DateTime)dvDownload[0]["rptDate"];
            month = endDate.ToString("yyyyMM");
            dicResult.Add(month, new List<string>());
            dicResult[month].Add(dvDownload[0]["CKey"].ToString());

            if (count == 1)
            {
                startDate = (DateTime)dvDownload[0]["rptDate"];
            }
            else
            {
                DateTime preDate = endDate;
                for (int i = 1; i < count; i++)
                {
                    startDate = (DateTime)dvDownload[i]["rptDate"];
                    // i counts the rows after the newest, so i < 7 caps the run at indexes 0 to 6,
                    // seven days. The date has already been written to startDate, so the else
                    // branch moves it back to the last day kept.
                    if (startDate.AddDays(1) == preDate && i < 7)
                    {
                        preDate = startDate;
                        month = startDate.ToString("yyyyMM");
                        if (!dicResult.ContainsKey(month))
                        {
                            dicResult.Add(month, new List<string>());
                        }
                        dicResult[month].Add(dvDownload[i]["CKey"].ToString());
                    }
                    else
                    {
                        startDate = preDate;
                        break;
                    }
                }
            }
            return dicResult;
        }

        #region 计划报表添加数据
        /// <summary>
        /// 计划报表添加数据
        /// </summary>
        /// <param name="dt"></param>
        public void PlanDataTableAddCostData(DataTable dt)
        {
            // Fills each caller row whose src1 matches a plan total; rows without a match keep
            // null cost values. Setting PrimaryKey works because the query grouped by src1, so
            // each value appears once, and the key is what enables Rows.Find.
            DataTable dtCost = _dtPlan_PC;
            // Columns are added before the empty checks, so the caller's table always gets them
            // even when there are no totals.
            DataTableAddCostColumns(dt);
            if (dt == null || dtCost == null || dt.Rows.Count == 0 || dtCost.Rows.Count == 0)
            {
                return;
            }
            dtCost.PrimaryKey = new DataColumn[] { dtCost.Columns["src1"] };
            DataRow dr_pc = null;
            foreach (DataRow dr in dt.Rows)
            {
                dr_pc = dtCost.Rows.Find(dr["src1"]);
                if (dr_pc == null)
                {
                    continue;
                }
                else
                {
                    DataRowCopyCostData(dr, dr_pc);
                }
            }
        }
        #endregion

        #region 单位报表添加数据
        /// <summary>
        /// 单位报表添加数据
        /// </summary>
        /// <param name="dt"></param>
        public void UnitDataTableAddCostData(DataTable dt)
        {
            // Same join as the plan join, with the two-part key src1, src2 that matches the group
            // totals' grouping.
            DataTable dtCost = _dtGroup_PC;
            DataTableAddCostColumns(dt);
            if (dt == null || dtCost == null || dt.Rows.Count == 0 || dtCost.Rows.Count == 0)
            {
                return;
            }
            dtCost.PrimaryKey = new DataColumn[] { dtCost.Columns["src1"], dtCost.Columns["src2"] };
            DataRow dr_pc = null;
            foreach (DataRow dr in dt.Rows)
            {
                dr_pc = dtCost.Rows.Find(new object[] { dr["src1"], dr["src2"] });
                if (dr_pc == null)
                {
                    continue;
                }
                else
                {
                    DataRowCopyCostData(dr, dr_pc);
                }
            }
        }
        #endregion

        #region 关键词报表添加数据
        /// <summary>
        /// 关键词报表添加数据
        /// </summary>
        /// <param name="dt"></param>
        public void KeywordDataTableAddCostData(DataTable dt)
        {
            // Same join with the key src1, src2, src3. Unlike the other joins, unmatched rows get
            // zeros in all five cost columns instead of staying null.
            DataTable dtCost_PC = _dtKeyword_PC;

            DataTableAddCostColumns(dt);

            if (dt == null || dtCost_PC == null || dt.Rows.Count == 0 || dtCost_PC.Rows.Count == 0)
            {
                return;
            }
            dtCost_PC.PrimaryKey = new DataColumn[] { dtCost_PC.Columns["src1"], 
                    dtCost_PC.Columns["src2"], dtCost_PC.Columns["src3"] };

            DataRow dr_pc = null;
            foreach (DataRow dr in dt.Rows)
            {
                dr_pc = dtCost_PC.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                if (dr_pc == null)
                {
                    dr["clicks_pc"] = 0; dr["views_pc"] = 0;
                    dr["totalcost_pc"] = 0; dr["clickrate_pc"] = 0; dr["clickprice_pc"] = 0;

                }
                else
                {
                    DataRowCopyCostData(dr, dr_pc);
                }
            }
        }
        #endregion

        #region 创意报表添加数据
        /// <summary>
        /// 创意报表添加数据
        /// </summary>
        /// <param name="dt"></param>
        public void IdeaDataTableAddCostData(DataTable dt)
        {
            // Creative totals joined on src1, src2 and src3; unmatched rows keep null cost values.
            DataTable dtCost = _dtCreative_PC;
            DataTableAddCostColumns(dt);
            if (dt == null || dtCost == null || dt.Rows.Count == 0 || dtCost.Rows.Count == 0)
            {
                return;
            }
            dtCost.PrimaryKey = new DataColumn[] { dtCost.Columns["src1"], 
                    dtCost.Columns["src2"], dtCost.Columns["src3"] };
            DataRow dr_pc = null;
            foreach (DataRow dr in dt.Rows)
            {
                dr_pc = dtCost.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                if (dr_pc == null)
                {
                    continue;
                }
                else
                {
                    DataRowCopyCostData(dr, dr_pc);
                }
            }
        }
        #endregion

        #region 转化目标报表添加数据
        /// <summary>
        /// Sublink totals joined on src1, src2 and sublinkId, so the caller's table needs those
        /// three columns.
        /// </summary>
        public void SublinkDataTableAddCostData(DataTable dt)
        {
            DataTable dtCost = _dtSublink_PC;
            DataTableAddCostColumns(dt);
            if (dt == null || dtCost == null || dt.Rows.Count == 0 || dtCost.Rows.Count == 0)
            {
                return;
            }
            dtCost.PrimaryKey = new DataColumn[] { dtCost.Columns["src1"], 
                dtCost.Columns["src2"], dtCost.Columns["sublinkId"] };

            DataRow dr_pc = null;
            foreach (DataRow dr in dt.Rows)
            {
                dr_pc = dtCost.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["sublinkId"] });
                if (dr_pc == null)
                {
                    continue;
                }
                else
                {
                    DataRowCopyCostData(dr, dr_pc);
                }
            }
        }
        #endregion

        /// <summary>
        /// 报表添加消费列
        /// </summary>
        /// <param name="dt"></param>
        private void DataTableAddCostColumns(DataTable dt)
        {
            // Each column is added only if it is missing, so repeated calls on one table add
            // nothing new.
            if (!dt.Columns.Contains("clicks_pc"))
            {
                dt.Columns.Add("clicks_pc", typeof(Double));
            }
            if (!dt.Columns.Contains("views_pc"))
            {
                dt.Columns.Add("views_pc", typeof(Double));
            }
            if (!dt.Columns.Contains("totalcost_pc"))
            {
                dt.Columns.Add("totalcost_pc", typeof(Double));
            }
            if (!dt.Columns.Contains("clickrate_pc"))
            {
                dt.Columns.Add("clickrate_pc", typeof(Double));
            }
            if (!dt.Columns.Contains("clickprice_pc"))
            {
                dt.Columns.Add("clickprice_pc", typeof(Double));
            }
        }

        /// <summary>
        /// 数据有关行赋消费、点击率、平均点击价格
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dr_cost"></param>
        private void DataRowCopyCostData(DataRow dr, DataRow dr_cost)
        {
            // Copies the raw totals, then derives click rate as clicks / views and average click
            // price as cost / clicks, each 0 when its divisor is 0. Example: 20 clicks, 400 views
            // and cost 50 give 0.05 and 2.5. "totalcost" finds the totalCost column because
            // DataTable column lookup falls back to a case-insensitive match.
            dr["clicks_pc"] = dr_cost["clicks"];
            dr["views_pc"] = dr_cost["views"];
            dr["totalcost_pc"] = dr_cost["totalcost"];

            double clicks = 0;
            // A DBNull value turns into an empty string, so TryParse fails and the value stays 0.
            double.TryParse(dr_cost["clicks"].ToString(), out clicks);
            double views = 0;
            double.TryParse(dr_cost["views"].ToString(), out views);
            double clickRate = 0;
            if (views != 0)
            {
                clickRate = clicks / views;
            }
            dr["clickrate_pc"] = clickRate;
            double totalCost = 0;
            double.TryParse(dr_cost["totalcost"].ToString(), out totalCost);
            double clickPrice = 0;
            if (clicks != 0)
            {
                clickPrice = totalCost / clicks;
            }
            dr["clickprice_pc"] = clickPrice;
        }

        /// <summary>
        /// The explicit interface members forward to the base class properties, so callers that use
        /// ICostDataDownload see the same account, cancel flag and result tables.
        /// </summary>
        ZallaBexInfo ICostDataDownload.AccountInfo
        {
            get { return base.AccountInfo; }
            set { base.AccountInfo = value; }
        }

        bool ICostDataDownload.IsUserCancel
        {
            get { return base.IsUserCancel; }
            set { base.IsUserCancel = value; }
        }

        DataTable ICostDataDownload.AccountCostData_PC
        {
            get { return base.AccountCostData_PC; }
        }

        DataTable ICostDataDownload.AccountCostData_Mobile
        {
            get { return base.AccountCostData_Mobile; }
        }

        DataTable ICostDataDownload.PlanCostData_PC
        {
            get { return base.PlanCostData_PC; }
        }

        DataTable ICostDataDownload.PlanCostData_Mobile
        {
            get { return base.PlanCostData_Mobile; }
        }

        DataTable ICostDataDownload.GroupCostData_PC
        {
            get
            {
                return base.GroupCostData_PC;
            }
        }

        DataTable ICostDataDownload.GroupCostData_Mobile
        {
            get { return base.GroupCostData_Mobile; }
        }

        DataTable ICostDataDownload.KeywordCostData_PC
        {
            get { return base.KeywordCostData_PC; }
        }

        DataTable ICostDataDownload.KeywordCostData_Mobile
        {
            get { return base.KeywordCostData_Mobile; }
        }

        DataTable ICostDataDownload.CreativeCostData_PC
        {
            get { return base.CreativeCostData_PC; }
        }

        DataTable ICostDataDownload.CreativeCostData_Mobile
        {
            get { return base.CreativeCostData_Mobile; }
        }
    }
}
