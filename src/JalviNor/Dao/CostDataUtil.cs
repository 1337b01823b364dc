/*
 * Keeps the current account's keyword and creative cost reports in a per-customer SQLite file and
 * serves them as summed DataTables at five levels: account, plan, group, keyword and creative.
 * DownloadCostData builds one record per day from the start date through yesterday, grouped by
 * yyyyMM month. It matches those days against the account's DownloadInfo table, deletes rows that
 * must be reloaded, and pulls report pages from QihooReportService into month tables. Only then
 * does it record the finished days. GetCostData reads the same month tables without any network
 * call, and GetLatestCostData reads back the newest run of recorded days. Every row carries its
 * day's ckey and every read filters by ckey, so the download record links days to data; all
 * methods share one SQLite instance and file path held by a lazily created singleton.
 */
using JalviNor;
using JalviNor.Controls.TreeListBannersManage;
using JalviNor.NetWork;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.DataController;
using NorraTor.DataController.CommonData;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using SEAPICommons.API.qihoo;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Common.API;
using NorraTor.Controls;
using NorraTor.RENTETIX;
using DevExpress.Utils.Menu;
using NorraTor.AG360API.Report;
using NorraTor.AG360API;
using SQLite;

namespace JalviNor.Dao
{
    /// <summary>
    /// 消费数据的工具类
    /// </summary>
    public class CostDataUtil
    {
        /// <summary>
        /// 数据库（用于保存消费数据
        /// </summary>
        private string _dbName = string.Empty;

        /// <summary>
        /// 消费数据数据库的配置文件
        /// </summary>
        private AGDataBase _dbConfig = null;

        /// <summary>
        /// Sqlite实例（用于操作消费数据库）
        /// </summary>
        private SQLite.SQLite _sqlite = null;

        /// <summary>
        /// 账户的消费数据
        /// </summary>
        private DataTable _dtAccount = null;

        /// <summary>
        /// 计划的消费数据
        /// </summary>
        private DataTable _dtPlan = null;

        /// <summary>
        /// 推广组的消费数据
        /// </summary>
        private DataTable _dtGroup = null;

        /// <summary>
        /// 关键词的消费数据
        /// </summary>
        private DataTable _dtKeyword = null;

        /// <summary>
        /// 创意的消费数据
        /// </summary>
        private DataTable _dtCreative = null;

        /// <summary>
        /// 单例模式中唯一实例
        /// </summary>
        private static CostDataUtil _instance = null;

        /// <summary>
        /// 线程锁
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Static and shared by every caller. DownloadCostData clears it for the length of a
        /// download and sets it back in its finally block, so a second download started meanwhile
        /// returns false at once.
        /// </summary>
        private static bool _allowDownload = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        private CostDataUtil()
        {
            // The ag360costdata entry of the database configuration supplies the CREATE statements
            // for tables and indexes that CreateDataDB and both CreateDataTable overloads run.
            AGDBConfig agDBConfig = new AGDBConfig();
            this._dbConfig = agDBConfig.AGDBs["ag360costdata"];

            // The file name uses the customer id current when the singleton is built, and the
            // instance is never rebuilt, so the path stays fixed. Table names inside the file read
            // the account id afresh on every call. For example, a Cid of 7 gives
            // DataPath\BatchData\ag360costdata_7.db.
            this._dbName = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath+"\\BatchData\\{0}_{1}.db", "ag360costdata", GlobalSetting.GetInstance().QihooAccount.Cid);
            this._sqlite = new SQLite.SQLite();
            // Only the shared tables and the account's DownloadInfo table are prepared at
            // construction; month tables are added later, per request, by CreateDataTable.
            this.CreateDataDB(this._sqlite, this._dbName, this._dbConfig);
        }

        /// <summary>
        /// 单例模式，获取该实例
        /// </summary>
        /// <returns>唯一实例</returns>
        public static CostDataUtil GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from building two
            // instances.
            if (CostDataUtil._instance == null)
            {
                lock (CostDataUtil._lock)
                {
                    if (CostDataUtil._instance == null)
                    {
                        CostDataUtil._instance = new CostDataUtil();
                    }
                }
            }
            return CostDataUtil._instance;
        }

        /// <summary>
        /// 是否允许下载
        /// </summary>
        public bool AllowDownload
        {
            // Reads the static flag, so it is false for every caller while any download is
            // running.
            get { return CostDataUtil._allowDownload; }
        }

        /// <summary>
        /// 账户的消费数据
        /// </summary>
        public DataTable AccountCostData
        {
            get { return this._dtAccount; }
        }

        /// <summary>
        /// 计划的消费数据
        /// </summary>
        public DataTable PlanCostData
        {
            get { return this._dtPlan; }
        }

        /// <summary>
        /// 推广组的消费数据
        /// </summary>
        public DataTable GroupCostData
        {
            get { return this._dtGroup; }
        }

        /// <summary>
        /// 关键词的消费数据
        /// </summary>
        public DataTable KeywordCostData
        {
            get { return this._dtKeyword; }
        }

        /// <summary>
        /// 创意的消费数据
        /// </summary>
        public DataTable CreativeCostData
        {
            get { return this._dtCreative; }
        }

        /// <summary>
        /// 获取最近有消费数据的日期区间
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>成功true,失败false</returns>
        public bool GetLatestCostData(ref DateTime startDate, ref DateTime endDate)
        {
            // Resets all five result tables first, so a false return leaves empty tables rather
            // than the results of an earlier call. The dates start at DateTime.MinValue and stay
            // there when no download record exists.
            InitDataTable();
            startDate = DateTime.MinValue;
            endDate = DateTime.MinValue;

            this._sqlite.OpenDB(this._dbName, Const.DB_PASSWORD);
            // Reads every DownloadInfo row of the current account with an added date-only rptDate
            // column; null here means the read failed.
            DataTable dtDownloadInfo = this.GetDownloadInfoFromDB(this._sqlite);
            if (dtDownloadInfo == null) return false;

            // Picks the newest recorded day and walks back over at most six more consecutive days.
            // It sets the ref dates to that run and returns its ckeys by month; null means the
            // table had no rows.
            Dictionary<string, List<string>> dicDownloadInfo = this.GetLatestCostDataInfo(dtDownloadInfo, ref startDate,
                                                                                          ref endDate);
            if (dicDownloadInfo == null) return false;
            // Loads the summed tables for exactly those ckeys, so the dates handed back to the
            // caller match the data loaded.
            this.GetCostDataFormDB(this._sqlite, dicDownloadInfo);
            this._sqlite.CloseDB(this._dbName, Const.DB_PASSWORD);
            return true;
        }

        /// <summary>
        /// 获取消费数据
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>成功true,失败false</returns>
        public bool GetCostData(DateTime startDate, DateTime endDate)
        {
            // Only reads the local file. Days without a download record are left out of the
            // totals, and no report service call is made.
            InitDataTable();
            startDate = startDate.Date;
            // Time parts are dropped so the comparisons below work on whole days.
            endDate = endDate.Date;

            if (startDate > endDate) return false;
            // Yesterday is the newest day data is kept for. A start after it fails, and an end
            // after it is clipped, so a range that runs past today still loads up to yesterday.
            DateTime latestDate = DateTime.Now.Date.AddDays(-1);
            if (startDate > latestDate) return false;

            if (endDate > latestDate)
            {
                endDate = latestDate;
            }

            // Nothing below changes this value, so once the date checks pass the method returns
            // true even when no rows were found.
            bool bResult = true;

            this._sqlite.OpenDB(this._dbName, Const.DB_PASSWORD);

            // Builds day entries from startDate through yesterday, not through endDate. This
            // guarantees that every day GetAllNeededInfo looks up below has an entry.
            Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo = this.GetAllDownloadInfo(startDate);
            // Creating the month tables before reading lets the later SELECTs run even for months
            // never downloaded; those tables are simply empty.
            this.CreateDataTable(this._sqlite, dicDownloadInfo);//创建所有月份的表
            Dictionary<string, AGDownLoadInfo> existDownloadInfo = this.GetExistDownloadInfoFromDB(this._sqlite);
            // The two-argument overload copies stored ckeys onto known days and gives unknown days
            // an empty ckey, which GetAllNeededInfo then skips.
            this.GetNeededDownloadInfoDate(dicDownloadInfo, existDownloadInfo);
            Dictionary<string, List<string>> dicKey = this.GetAllNeededInfo(startDate, endDate, dicDownloadInfo);
            this.GetCostDataFormDB(this._sqlite, dicKey);

            this._sqlite.CloseDB(this._dbName, Const.DB_PASSWORD);

            return bResult;
        }

        /// <summary>
        /// 下载消费数据
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>成功true,失败false</returns>
        public bool DownloadCostData(DateTime startDate, DateTime endDate)
        {
            // The flag is only taken after the date checks below, so a rejected range returns
            // false without ever holding it.
            if (!CostDataUtil._allowDownload) return false;

            InitDataTable();
            startDate = startDate.Date;
            endDate = endDate.Date;

            if (startDate > endDate) return false;
            DateTime latestDate = DateTime.Now.Date.AddDays(-1);
            if (startDate > latestDate) return false;

            // From here the flag and the open file are released in the finally block whatever
            // happens, including exceptions thrown by the report service or SQLite.
            CostDataUtil._allowDownload = false;
            try
            {
            // Same clipping as in GetCostData: the download itself still covers every day up to
            // yesterday, while endDate only limits what is read back at the end.
            if (endDate > latestDate)
            {
                endDate = latestDate;
            }

            bool bResult = true;

            this._sqlite.OpenDB(this._dbName, Const.DB_PASSWORD);

            // Filled by GetNeededDownloadInfoDate with the ckeys of stored days that must be
            // fetched again, grouped by month, before DeleteOutdateDataFromDB removes them.
            Dictionary<string, List<string>> delDataDic = null;

            //获取所有下载任务
            Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo = this.GetAllDownloadInfo(startDate);
            // One keyword table and one creative table per month touched, from startDate through
            // yesterday.
            this.CreateDataTable(this._sqlite, dicDownloadInfo);//创建所有月份的表
            //获取已经存在的下载任务
            Dictionary<string, AGDownLoadInfo> existDownloadInfoDic =
                this.GetExistDownloadInfoFromDB(this._sqlite);
            //找出需要下载的任务，强制更改Ckey和状态，同时得出需要删除过期数据的日期
            DateTime delStartDate = this.GetNeededDownloadInfoDate(dicDownloadInfo, existDownloadInfoDic,
                                                                   ref delDataDic);
            //删除过期的数据
            bResult = this.DeleteOutdateDataFromDB(this._sqlite, delDataDic);
            //下载关键词的消费数据
            if (bResult)
            {
                // The date passed is the earliest missing day, or DateTime.MaxValue when every day
                // already had a record. The report calls receive only this start date, and each
                // returned row is filed by its own date.
                bResult = this.DownloadKeywordCostData(this._sqlite, delStartDate, dicDownloadInfo);
            }
            //下载创意的消费数据
            if (bResult)
            {
                // Runs only if the keyword step succeeded; a failure in either step stops the
                // chain, so no download record is written below.
                bResult = this.DownloadCreativeCostData(this._sqlite, delStartDate, dicDownloadInfo);
            }

            //保存本次下载的记录
            if (bResult)
            {
                // Written only after both downloads succeed. A day whose data did not arrive
                // therefore has no record, and the next download treats it as missing.
                this.SaveDownloadInfoToDB(this._sqlite, dicDownloadInfo);
            }

            if (bResult)
            {
                // The read uses the caller's clipped range rather than the whole span downloaded,
                // so the totals cover only startDate through endDate.
                Dictionary<string, List<string>> dicKey = this.GetAllNeededInfo(startDate, endDate, dicDownloadInfo);
                this.GetCostDataFormDB(this._sqlite, dicKey);
            }

            return bResult;
            }
            finally
            {
            this._sqlite.CloseDB(this._dbName, Const.DB_PASSWORD);
            // Restored even after an exception, so a failed download never blocks later ones.
            CostDataUtil._allowDownload = true;
            }
        }

        /// <summary>
        /// 创建所有日期的需要下载的数据表
        /// </summary>
        /// <param name="dicDownloadInfo">日期和数据表对应关系</param>
        private void CreateDataTable(SQLite.SQLite sqlite, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Each yyyyMM key gets its own table pair named Base_Accid_month, and each table is
            // created only if it does not exist yet.
            foreach (string key in dicDownloadInfo.Keys)
            {
                this.CreateDataTable(sqlite, "keywordcostdata", string.Format("{0}_{1}_{2}", "KeywordCostData", GlobalSetting.GetInstance().QihooAccount.Accid, key));
                this.CreateDataTable(sqlite, "creativecostdata", string.Format("{0}_{1}_{2}", "CreativeCostData", GlobalSetting.GetInstance().QihooAccount.Accid, key));
            }
        }

        /// <summary>
        /// 获取需要下载的数据的描述
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <returns>需要下载的数据的描述</returns>
        private Dictionary<string, Dictionary<string, AGDownLoadInfo>> GetAllDownloadInfo(DateTime startDate)
        {
            // Produces a two-level map: the outer key is the month as yyyyMM and the inner key is
            // one day. With startDate three days before today it holds three entries: three days
            // ago, two days ago and yesterday. A startDate after yesterday yields an empty map.
            Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicResult = new Dictionary<string, Dictionary<string, AGDownLoadInfo>>();
            string monthKey = string.Empty;
            AGDownLoadInfo downloadInfo = null;
            DateTime curDate = startDate.Date;
            DateTime eDate = DateTime.Now.Date.AddDays(-1);
            for (; curDate <= eDate; curDate = curDate.AddDays(1))
            {
                monthKey = curDate.ToString("yyyyMM");
                if (!dicResult.ContainsKey(monthKey))
                {
                    dicResult.Add(monthKey, new Dictionary<string, AGDownLoadInfo>());
                }

                downloadInfo = new AGDownLoadInfo();
                downloadInfo.Cid = GlobalSetting.GetInstance().QihooAccount.Cid;
                downloadInfo.Accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                // Device is fixed at 2 here and in every key and insert built in this class, so
                // stored records with another device value never match a requested day.
                downloadInfo.Device = 2;
                downloadInfo.RptDate = curDate;

                // NotStart is only a starting value; both GetNeededDownloadInfoDate overloads
                // overwrite the status and ckey of every entry.
                downloadInfo.Status = (int)DownLoadConfig.DOWNLOAD_STATUS.NotStart;
                // The inner key format Accid_yyyyMMdd_device must stay identical to the keys built
                // in GetExistDownloadInfoFromDB, GetCkey and GetAllNeededInfo, or days stop
                // matching each other.
                dicResult[monthKey].Add(string.Format("{0}_{1}_{2}", downloadInfo.Accid, downloadInfo.RptDate.ToString("yyyyMMdd"), downloadInfo.Device), downloadInfo);
            }
            return dicResult;
        }

        /// <summary>
        /// 创建相应的数据项
        /// </summary>
        /// <param name="baseName">配置中的基础表名</param>
        /// <param name="tableName">表名</param>
        private void CreateDataTable(SQLite.SQLite sqlite, string baseName, string tableName)
        {
            // The configured SQL is a format string whose {0} receives the concrete table name.
            // Index names are formatted the same way, and index SQL gets the table name for both
            // {0} and {1}.
            if (!sqlite.IsTableExisted(tableName))
            {
                //创建表结构
                string sql = this._dbConfig.Tables[baseName].SQLText;
                sql = string.Format(sql, tableName);
                sqlite.ExecuteNonQuery(sql);

                //创建索引
                string indexName = "";
                // Indexes are only checked when the table itself was just created, so an index
                // added to the configuration later is not applied to tables that already exist.
                foreach (AGDB tableIndex in this._dbConfig.Tables[baseName].Indexs)
                {
                    indexName = string.Format(tableIndex.Name, tableName);
                    sql = string.Format(tableIndex.SQLText, tableName, tableName);

                    if (!sqlite.IsIndexExisted(indexName))
                    {
                        sqlite.ExecuteNonQuery(sql);
                    }
                }
            }
        }

        /// <summary>
        /// 创建实体声明的数据库
        /// </summary>
        /// <param name="datasource">数据库的路径</param>
        /// <param name="agDB">数据库实体</param>
        private void CreateDataDB(SQLite.SQLite sqlite, string datasource, AGDataBase agDB)
        {
            // Creates every configured table that is neither split per account nor per month,
            // along with its indexes. Split tables are left for CreateDataTable, which knows the
            // account and month.
            sqlite.OpenDB(datasource, Const.DB_PASSWORD);
            foreach (AGDataTable agTable in agDB.Tables.Values)
            {
                if (!agTable.BranchedByAccid && !agTable.BranchedMonthly)
                {
                    this.CreateTable(sqlite, agTable.Name, agTable.SQLText);
                    foreach (AGDB tableIndex in agTable.Indexs)
                    {
                        this.CreateIndex(sqlite, tableIndex.Name, tableIndex.SQLText);
                    }
                }
            }

            //将当前账户的下载记录表补上
            string downloadInfoTableName = string.Format("DownloadInfo_{0}",
                                                          GlobalSetting.GetInstance().QihooAccount.Accid);
            // Only the downloadinfo template is made concrete for the account here; the keyword
            // and creative month tables depend on the dates a later call asks for.
            this.CreateDataTable(sqlite,"downloadinfo", downloadInfoTableName);

            sqlite.CloseDB(datasource, Const.DB_PASSWORD);
        }

        /// <summary>
        /// 创建相应的数据项
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="sql">创建表的SQL语句</param>
        private void CreateTable(SQLite.SQLite sqlite, string tableName, string sql)
        {
            // Unlike the month-table overload, the SQL runs unchanged, so it must name the table
            // itself.
            if (!sqlite.IsTableExisted(tableName))
            {
                sqlite.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 创建相应的数据项
        /// </summary>
        /// <param name="indexName">索引名</param>
        /// <param name="sql">创建索引的SQL语句</param>
        private void CreateIndex(SQLite.SQLite sqlite, string indexName, string sql)
        {
            // The check is by index name only, so the configured name must match the index the SQL
            // creates, or the statement runs again each time the database is prepared.
            if (!sqlite.IsIndexExisted(indexName))
            {
                sqlite.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 获取已经存在的下载记录
        /// </summary>
        /// <returns>已经存在的下载记录</returns>
        private Dictionary<string, AGDownLoadInfo> GetExistDownloadInfoFromDB(SQLite.SQLite sqlite)
        {
            // Rebuilds a key in the Accid_yyyyMMdd_device form from each stored row, so the result
            // can be compared directly with the keys made by GetAllDownloadInfo.
            Dictionary<string, AGDownLoadInfo> existDownloadInfoDic =
                new Dictionary<string, AGDownLoadInfo>();

            string strSQLDownloadInfo = null;
            string strKey = null;
            DataTable dt = null;
            try
            {
                string tableName = string.Format("DownloadInfo_{0}",
                                                 GlobalSetting.GetInstance().QihooAccount.Accid);
                strSQLDownloadInfo = "SELECT * FROM " + tableName;
                dt = sqlite.GetDataTable(strSQLDownloadInfo);

                if (dt != null)
                {
                    DateTime rptDate = DateTime.MinValue;
                    int device = 2;
                    int status = (int)DownLoadConfig.DOWNLOAD_STATUS.UPTODATE;
                    AGDownLoadInfo existDownloadInfo = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // On a parse failure TryParse sets the out value to 0 or
                        // DateTime.MinValue, so such a row gets a key that matches no requested
                        // day.
                        int.TryParse(dr["device"].ToString(), out device);
                        int.TryParse(dr["status"].ToString(), out status);
                        DateTime.TryParse(dr["reportDate"].ToString(), out rptDate);
                        strKey = GlobalSetting.GetInstance().QihooAccount.Accid + "_" + rptDate.ToString("yyyyMMdd") + "_" + device;
                        existDownloadInfo = new AGDownLoadInfo();
                        existDownloadInfo.Cid = GlobalSetting.GetInstance().QihooAccount.Cid;
                        existDownloadInfo.Accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                        existDownloadInfo.CKey = dr["ckey"].ToString();
                        existDownloadInfo.RptDate = rptDate;
                        existDownloadInfo.Device = device;
                        existDownloadInfo.Status = status;
                        // When two rows map to the same key, only the first one read is kept.
                        if (!existDownloadInfoDic.ContainsKey(strKey))
                        {
                            existDownloadInfoDic.Add(strKey, existDownloadInfo);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Whatever was collected before the error is returned. An empty result makes every
                // requested day look missing, so a download then fetches them all again.
                CLLog.Error("JalviNor.Dao.CostDataUtil.GetExistDownloadInfoFromDB() errors.", e);
            }
            return existDownloadInfoDic;
        }

        /// <summary>
        /// 获取需要下载数据的日期区间
        /// </summary>
        /// <param name="dicDownloadInfo">需要下载的数据的日期</param>
        /// <param name="existDownloadInfoDic">已经存在的下载记录</param>
        /// <returns>需要下载数据的日期区间</returns>
        private DateTime GetNeededDownloadInfoDate(Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic, ref Dictionary<string, List<string>> delData)
        {
            // DateTime.MaxValue marks that no missing day has been met yet; it is also the value
            // returned when every requested day already has a record.
            DateTime startDate = DateTime.MaxValue;

            delData = new Dictionary<string, List<string>>();

            try
            {
                foreach (string key in dicDownloadInfo.Keys)
                {
                    foreach (string downloadKey in dicDownloadInfo[key].Keys)
                    {
                        // Stored days met before the first missing one keep their ckey and become
                        // UPTODATE. Stored days met after it are queued for deletion and get a new
                        // ckey, so they are reloaded from the earliest missing day on. Before or
                        // after follows the dictionaries' enumeration order. Example, in date
                        // order: days 1 to 5 with day 3 missing leave days 1 and 2 UPTODATE, give
                        // day 3 a new ckey, replace the old ckeys of days 4 and 5, and return day
                        // 3.
                        if (existDownloadInfoDic.ContainsKey(downloadKey))
                        {
                            if (startDate == DateTime.MaxValue)
                            {
                                dicDownloadInfo[key][downloadKey].CKey = existDownloadInfoDic[downloadKey].CKey;
                                dicDownloadInfo[key][downloadKey].Status = (int)DownLoadConfig.DOWNLOAD_STATUS.UPTODATE;
                            }
                            else
                            {
                                if (!delData.ContainsKey(key))
                                {
                                    delData.Add(key, new List<string>());
                                }
                                delData[key].Add(existDownloadInfoDic[downloadKey].CKey);

                                // A fresh GUID gives the reloaded rows a ckey distinct from the
                                // one about to be deleted.
                                dicDownloadInfo[key][downloadKey].CKey = Guid.NewGuid().ToString();
                                dicDownloadInfo[key][downloadKey].Status = (int)DownLoadConfig.DOWNLOAD_STATUS.NotStart;
                            }
                        }
                        else
                        {
                            // Keeps the earliest missing date, which becomes the start date handed
                            // to the report downloads.
                            if (startDate > dicDownloadInfo[key][downloadKey].RptDate)
                            {
                                startDate = dicDownloadInfo[key][downloadKey].RptDate;
                            }
                            dicDownloadInfo[key][downloadKey].CKey = Guid.NewGuid().ToString();
                            dicDownloadInfo[key][downloadKey].Status = (int)DownLoadConfig.DOWNLOAD_STATUS.NotStart;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an error the method logs and returns the start date reached so far; delData
                // then holds only the deletions found before the error.
                CLLog.Error("JalviNor.Dao.CostDataUtil.GetNeededDownloadInfoDate() Error.", e);
            }
            return startDate;
        }

        /// <summary>
        /// 根据已经存在的下载记录设置下载信息的Ckey和状态
        /// </summary>
        /// <param name="dicDownloadInfo">需要下载的数据的日期</param>
        /// <param name="existDownloadInfoDic">已经存在的下载记录</param>
        private void GetNeededDownloadInfoDate(Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic)
        {
            // Used by GetCostData, which never downloads. It only maps each requested day to its
            // stored ckey and leaves an empty ckey for days with no record, so GetAllNeededInfo
            // drops them.
            try
            {
                foreach (string key in dicDownloadInfo.Keys)
                {
                    foreach (string downloadKey in dicDownloadInfo[key].Keys)
                    {
                        if (existDownloadInfoDic.ContainsKey(downloadKey))
                        {
                            dicDownloadInfo[key][downloadKey].CKey = existDownloadInfoDic[downloadKey].CKey;
                            dicDownloadInfo[key][downloadKey].Status = (int)DownLoadConfig.DOWNLOAD_STATUS.UPTODATE;
                        }
                        else
                        {
                            dicDownloadInfo[key][downloadKey].CKey = string.Empty;
                            dicDownloadInfo[key][downloadKey].Status = (int)DownLoadConfig.DOWNLOAD_STATUS.NotStart;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error("JalviNor.Dao.CostDataUtil.GetNeededDownloadInfoDate() Error.", e);
            }
        }

        /// <summary>
        /// 清理过期的消费数据
        /// </summary>
        /// <param name="delDataDic">需要删除的过期数据</param>
        /// <returns>成功true，失败false</returns>
        private bool DeleteOutdateDataFromDB(SQLite.SQLite sqlite, Dictionary<string, List<string>> delDataDic)
        {
            // A null map means there is nothing to delete and counts as success.
            if (delDataDic == null) return true;

            bool bResult = true;

            List<string> sqlListUpdate = new List<string>();
            string strWhere;

            try
            {
                foreach (string key in delDataDic.Keys)
                {
                    // One where clause per month removes the download records, and that month's
                    // keyword and creative rows, for those ckeys; a month with an empty list adds
                    // nothing.
                    strWhere = GetSQLWhere(delDataDic[key]);
                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        sqlListUpdate.Add("DELETE FROM DownloadInfo_" +
                                          GlobalSetting.GetInstance().QihooAccount.Accid.ToString() + " WHERE " +
                                          strWhere);
                        sqlListUpdate.Add("DELETE FROM KeywordCostData_" +
                                          GlobalSetting.GetInstance().QihooAccount.Accid.ToString() + "_" + key +
                                          " WHERE " +
                                          strWhere);
                        sqlListUpdate.Add("DELETE FROM CreativeCostData_" +
                                          GlobalSetting.GetInstance().QihooAccount.Accid.ToString() + "_" + key +
                                          " WHERE " +
                                          strWhere);
                    }
                }
                // All deletions go through one transaction call. Any exception is logged and
                // reported as false, which stops DownloadCostData before any download.
                sqlite.Transaction(sqlListUpdate.ToArray(), null);
                bResult = true;
            }
            catch (Exception e)
            {
                CLLog.Error("DeleteOutdateDataFromDB() : ", e);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// 下载关键词消费数据
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <returns>成功true，失败false</returns>
        private bool DownloadKeywordCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Asks the service for the page count of the keyword report from startDate, then
            // fetches pages 1 through pageCount. A failed count call returns false, and a count of
            // zero pages returns true without saving anything.
            bool bResult = true;
            QihooReportService service = new QihooReportService(GlobalSetting.GetInstance().Header);
            int dataCount = -1;
            int pageCount = -1;
            bResult = service.GetKeywordCount(startDate, "account", null, out dataCount,
                                              out pageCount);

            if (bResult)
            {
                OperResult result = null;
                List<ReportData> lst = null;
                int time = 0;
                for (int i = 1; i <= pageCount; i++) //获取当前账户的关键词消费数据
                {
                    time = 0;
                    // Each page gets up to three attempts. A non-success code marks the step
                    // failed and retries, and a success with data saves the page and marks it
                    // succeeded. A success with null data uses an attempt without touching the
                    // flag, which keeps what the previous attempt or page left.
                    while (time < 3) //不对就多次请求（失败重试，个数最多3个）
                    {
                        result = service.GetKeywordReportData(startDate, "account", null, i);

                        if (result.Code != AGSTATUS.SUCCESS)
                        {
                            bResult = false;
                            ++time;
                            continue;
                        }

                        if (result.Obj != null)
                        {
                            bResult = true;
                            lst = result.Obj as List<ReportData>;
                            // Pages are committed one at a time as they arrive, not gathered for
                            // the end.
                            this.SaveCostDataToDB(sqlite, "KeywordCostData",lst, dicDownloadInfo);
                            break;
                        }

                        ++time;
                    }
                    // A page that ends with the flag false stops the whole download, and later
                    // pages are not requested.
                    if (!bResult)
                        break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// 下载创意消费数据
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <returns>成功true，失败false</returns>
        private bool DownloadCreativeCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Same paging and three-attempt retry as the keyword download, against the creative
            // report. The flag starts false but is set by the count call, and rows go to the
            // CreativeCostData month tables.
            bool bResult = false;
            QihooReportService service = new QihooReportService(GlobalSetting.GetInstance().Header);
            int dataCount = -1;
            int pageCount = -1;
            bResult = service.GetCreativeCount(startDate, "account", null, out dataCount,
                                              out pageCount);

            if (bResult)
            {
                OperResult result = null;
                List<ReportData> lst = null;
                int time = 0;
                for (int i = 1; i <= pageCount; i++) //获取当前账户的创意消费数据
                {
                    time = 0;
                    while (time < 3)//不对就多次请求（失败重试，个数最多3个）
                    {
                        result = service.GetCreativeReportData(startDate, "account", null, i);

                        if (result.Code != AGSTATUS.SUCCESS)
                        {
                            bResult = false;
                            ++time;
                            continue;
                        }

                        if (result.Obj != null)
                        {
                            bResult = true;
                            lst = result.Obj as List<ReportData>;
                            this.SaveCostDataToDB(sqlite, "CreativeCostData",lst, dicDownloadInfo);
                            break;
                        }

                        ++time;
                    }
                    if (!bResult)
                        break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// 下载地域消费数据
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <returns>成功true，失败false</returns>
        private bool DownloadRegionCostData(SQLite.SQLite sqlite, DateTime startDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Same paging scheme against the region report, with an extra null argument passed to
            // the count and page calls; rows go to RegionCostData month tables.
            bool bResult = false;
            QihooReportService service = new QihooReportService(GlobalSetting.GetInstance().Header);
            int dataCount = -1;
            int pageCount = -1;
            bResult = service.GetRegionCount(startDate, "account", null, null, out dataCount,
                                              out pageCount);
            if (bResult)
            {
                OperResult result = null;
                List<ReportData> lst = null;
                int time = 0;
                for (int i = 1; i <= pageCount; i++) //获取当前账户的地域消费数据
                {
                    time = 0;
                    while (time < 3)
                    {
                        result = service.GetRegionReportData(startDate, "account", null,
                                                              null, i);

                        // A failed attempt raises the counter both here and at the end of the
                        // loop, so a page gets at most two failing attempts before the loop ends;
                        // a success with null data costs one.
                        if (result.Code != AGSTATUS.SUCCESS)
                        {
                            bResult = false;
                            ++time;
                        }
                        else if (result.Obj != null)
                        {
                            bResult = true;
                            lst = result.Obj as List<ReportData>;
                            this.SaveCostDataToDB(sqlite, "RegionCostData",lst, dicDownloadInfo);
                            break;
                        }
                        ++time;
                    }
                    if (!bResult)
                        break;
                }
            }
            return bResult;
        }

        /// <summary>
        /// 保存消费数据到数据库中
        /// </summary>
        /// <param name="baseTableName">数据库的基础表名</param>
        /// <param name="data">要保存的数据</param>
        /// <param name="dicDownloadInfo">要保存数据的信息</param>
        private void SaveCostDataToDB(SQLite.SQLite sqlite, string baseTableName, List<ReportData> data, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Builds one INSERT per report row and commits the statements in transactions of at
            // most 20,000 each. For example, 45,000 rows go in as 20,000, 20,000 and a final
            // 5,000.
            List<string> sqllist = new List<string>();

            int nMaxItem = 20 * 1000;
            int nCurItem = 0;

            string strCKey = string.Empty;
            string tableName = string.Empty;
            foreach (ReportData reportData in data)
            {
                // The target table follows each row's own month, so one page spanning two months
                // writes into two tables. Those tables come from CreateDataTable, which covers
                // months from the requested start through yesterday.
                tableName = string.Format("{0}_{1}_{2}", baseTableName, GlobalSetting.GetInstance().QihooAccount.Accid, reportData.Date.ToString("yyyyMM"));
                // The ckey is the one given to the day entry for the row's date; a date outside
                // the requested days gets an empty ckey.
                strCKey = GetCkey(reportData.Date, dicDownloadInfo);
                ++nCurItem;
                // Values are positional, and only the ckey is quoted and escaped. The order is: a
                // null first column, ckey, device 2, CampaignId, GroupId, Id, the date in sortable
                // form, clicks, views, cost. It must match the column order of the configured
                // table.
                sqllist.Add(string.Format("insert into {0} values(null, '{1}', {2}, {3}, {4}, {5}, '{6}', {7}, {8}, {9})",
                                          tableName, strCKey.Replace("'", "''"), 2, reportData.CampaignId, reportData.GroupId, reportData.Id, reportData.Date.ToString("s"), reportData.Clicks, reportData.Views, reportData.TotalCost));
                if (nCurItem == nMaxItem)
                {
                    sqlite.Transaction(sqllist.ToArray());
                    sqllist.Clear();
                    nCurItem = 0;
                }
            }

            // Flushes the remainder that did not fill a full batch.
            if (nCurItem > 0)
            {
                sqlite.Transaction(sqllist.ToArray());
                sqllist.Clear();
                nCurItem = 0;
            }
        }

        /// <summary>
        /// 保存消费下载记录到数据库
        /// </summary>
        /// <param name="dicDownloadInfo">要保存数据的信息</param>
        private void SaveDownloadInfoToDB(SQLite.SQLite sqlite, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Only entries still marked NotStart, the days fetched in this run, are recorded. Days
            // kept as UPTODATE already have a row, so skipping them avoids a second record for the
            // same day.
            List<string> sqllist = new List<string>();
            string downloadInfoTableName = string.Format("{0}_{1}", "DownloadInfo",
                                                          GlobalSetting.GetInstance().QihooAccount.Accid);

            foreach (string key in dicDownloadInfo.Keys)
            {
                foreach (string k in dicDownloadInfo[key].Keys)
                {
                    if (dicDownloadInfo[key][k].Status == (int)DownLoadConfig.DOWNLOAD_STATUS.NotStart)
                    {
                        // The report date fills two columns and the status is stored as UPTODATE;
                        // both readers of DownloadInfo later see these days by reportDate and
                        // ckey.
                        sqllist.Add(string.Format("insert into {0} values(null, '{1}', {2}, '{3}', '{4}', {5}, null)",
                                              downloadInfoTableName, (dicDownloadInfo[key][k].CKey ?? string.Empty).Replace("'", "''"), 2,
                                              dicDownloadInfo[key][k].RptDate.ToString("s"), dicDownloadInfo[key][k].RptDate.ToString("s"), (int)DownLoadConfig.DOWNLOAD_STATUS.UPTODATE));
                    }
                }
            }
            // All records for this run are inserted through one transaction call.
            sqlite.Transaction(sqllist.ToArray());
        }

        /// <summary>
        /// Finds the ckey of a report date by rebuilding its yyyyMM month key and Accid_yyyyMMdd_2
        /// day key. A null map, unknown month or unknown day yields an empty string.
        /// </summary>
        private string GetCkey(DateTime rptDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            string strCKey = string.Empty;
            string strMonth = rptDate.ToString("yyyyMM");
            string strDateKey = string.Format("{0}_{1}_{2}", GlobalSetting.GetInstance().QihooAccount.Accid, rptDate.ToString("yyyyMMdd"), 2);
            if (dicDownloadInfo != null && dicDownloadInfo.ContainsKey(strMonth))
            {
                if (dicDownloadInfo[strMonth] != null && dicDownloadInfo[strMonth].ContainsKey(strDateKey))
                {
                    strCKey = dicDownloadInfo[strMonth][strDateKey].CKey;
                }
            }
            return strCKey;
        }

        /// <summary>
        /// 从数据库中获取消费数据
        /// </summary>
        /// <param name="dicDownloadInfo">需要获取数据的日期</param>
        private void GetCostDataFormDB(SQLite.SQLite sqlite, Dictionary<string, List<string>> dicDownloadInfo)
        {
            // Takes ckeys grouped by month and, for each month with at least one ckey, builds one
            // summing SELECT per level, joining months with union all. The account, plan, group
            // and keyword levels read the keyword tables, and the creative level reads the
            // creative tables.
            if (dicDownloadInfo == null) return;

            string selectResult = string.Empty;
            string selectAccount = string.Empty;
            string selectPlan = string.Empty;
            string selectGroup = string.Empty;
            string selectKeyword = string.Empty;
            string selectCreative = string.Empty;
            string tableName = string.Empty;
            string sqlWhere = string.Empty;

            foreach (string key in dicDownloadInfo.Keys)
            {
                sqlWhere = GetSQLWhere(dicDownloadInfo[key]);
                // A month whose list is empty gives an empty where clause and is skipped entirely,
                // so it adds no subquery.
                if (string.IsNullOrEmpty(sqlWhere))
                    continue;
                tableName = string.Format("{0}_{1}_{2}", "KeywordCostData", GlobalSetting.GetInstance().QihooAccount.Accid, key);
                selectAccount += GetSQL_Account(tableName, sqlWhere);
                selectAccount += "\r\n union all ";
                selectPlan += GetSQL_Plan(tableName, sqlWhere);
                selectPlan += "\r\n union all ";
                selectGroup += GetSQL_Group(tableName, sqlWhere);
                selectGroup += "\r\n union all ";
                selectKeyword += GetSQL_Level3(tableName, sqlWhere);
                selectKeyword += "\r\n union all ";

                tableName = string.Format("{0}_{1}_{2}", "CreativeCostData", GlobalSetting.GetInstance().QihooAccount.Accid, key);
                selectCreative += GetSQL_Level3(tableName, sqlWhere);
                selectCreative += "\r\n union all ";
            }

            if (selectAccount.Length > 0)
            {
                // Removes the trailing " union all " (11 characters) and leaves only the harmless line
                // break before it.
                selectAccount = selectAccount.Substring(0, selectAccount.Length - 11);

                // Account rows are grouped by ckey, and each ckey belongs to one day, so rows from
                // different months never need combining and no outer query is added.
                this._dtAccount = sqlite.GetDataTable(selectAccount);
            }

            // Counts every month key, including months skipped above. The outer query may
            // therefore wrap a single subquery, which then just sums each group once more.
            int months = dicDownloadInfo.Keys.Count;
            if (selectPlan.Length > 0)
            {
                selectPlan = selectPlan.Substring(0, selectPlan.Length - 11);
                if (months > 1)
                {
                    // With more than one month, the same src1 can appear in several month
                    // subqueries, so the union is wrapped in an outer query that sums again. Two
                    // months become: select src1, sums from (first month query union all second
                    // month query) group by src1.
                    selectPlan = GetSQL_Plan("(" + selectPlan + ")", string.Empty);
                }

                // The result replaces the table made by InitDataTable, so its columns come from
                // the query rather than from the schema set up there.
                this._dtPlan = sqlite.GetDataTable(selectPlan);
            }

            if (selectGroup.Length > 0)
            {
                selectGroup = selectGroup.Substring(0, selectGroup.Length - 11);
                if (months > 1)
                {
                    // Sums again by src1 and src2 across the month subqueries.
                    selectGroup = GetSQL_Group("(" + selectGroup + ")",string.Empty);
                }

                this._dtGroup = sqlite.GetDataTable(selectGroup);
            }

            if (selectKeyword.Length > 0)
            {
                selectKeyword = selectKeyword.Substring(0, selectKeyword.Length - 11);
                if (months > 1)
                {
                    // Sums again by src1, src2 and src3 across the month subqueries.
                    selectKeyword = GetSQL_Level3("(" + selectKeyword + ")", string.Empty);
                }

                this._dtKeyword = sqlite.GetDataTable(selectKeyword);
            }

            if (selectCreative.Length > 0)
            {
                selectCreative = selectCreative.Substring(0, selectCreative.Length - 11);
                if (months > 1)
                {
                    // Same re-summing as the keyword level, over the creative tables.
                    selectCreative = GetSQL_Level3("(" + selectCreative + ")", string.Empty);
                }

                this._dtCreative = sqlite.GetDataTable(selectCreative);
            }
        }

        /// <summary>
        /// 初始化表的格式和初始化数据
        /// </summary>
        private void InitDataTable()
        {
            // Each table is replaced by a query result only when its query runs; otherwise callers
            // see these empty tables.
            this.InitDataTableAccount();
            this.InitDataTablePlan();
            this.InitDataTableGroup();
            this.InitDataTableKeyword();
            this.InitDataTableCreative();
        }

        /// <summary>
        /// 初始化账户消费数据到表格中
        /// </summary>
        private void InitDataTableAccount()
        {
            // The empty schema is what callers see when no query runs, for example when no month
            // had any ckey.
            _dtAccount = null;
            this._dtAccount = new DataTable();
            this._dtAccount.Columns.Add("ckey", typeof(string));
            this._dtAccount.Columns.Add("date", typeof(DateTime));
            this._dtAccount.Columns.Add("clicks", typeof(double));
            this._dtAccount.Columns.Add("views", typeof(double));
            this._dtAccount.Columns.Add("totalCost", typeof(double));
        }

        /// <summary>
        /// 初始化计划消费数据到表格中
        /// </summary>
        private void InitDataTablePlan()
        {
            // Plan totals are keyed by src1 alone, matching the grouping of GetSQL_Plan.
            _dtPlan = null;
            this._dtPlan = new DataTable();
            this._dtPlan.Columns.Add("src1", typeof(long));
            this._dtPlan.Columns.Add("clicks", typeof(double));
            this._dtPlan.Columns.Add("views", typeof(double));
            this._dtPlan.Columns.Add("totalCost", typeof(double));
        }

        /// <summary>
        /// 初始化推广组消费数据到表格中
        /// </summary>
        private void InitDataTableGroup()
        {
            // Group totals are keyed by src1 and src2, matching GetSQL_Group.
            _dtGroup = null;
            this._dtGroup = new DataTable();
            this._dtGroup.Columns.Add("src1", typeof(long));
            this._dtGroup.Columns.Add("src2", typeof(long));
            this._dtGroup.Columns.Add("clicks", typeof(double));
            this._dtGroup.Columns.Add("views", typeof(double));
            this._dtGroup.Columns.Add("totalCost", typeof(double));
        }

        /// <summary>
        /// 初始化关键词消费数据到表格中
        /// </summary>
        private void InitDataTableKeyword()
        {
            // Keyed by src1, src2 and src3, matching GetSQL_Level3.
            _dtKeyword = null;
            this._dtKeyword = new DataTable();
            this._dtKeyword.Columns.Add("src1", typeof(long));
            this._dtKeyword.Columns.Add("src2", typeof(long));
            this._dtKeyword.Columns.Add("src3", typeof(long));
            this._dtKeyword.Columns.Add("clicks", typeof(double));
            this._dtKeyword.Columns.Add("views", typeof(double));
            this._dtKeyword.Columns.Add("totalCost", typeof(double));
        }

        /// <summary>
        /// 初始化创意消费数据到表格中
        /// </summary>
        private void InitDataTableCreative()
        {
            // Same three-key layout as the keyword table, since creatives are summed by
            // GetSQL_Level3 too.
            _dtCreative = null;
            this._dtCreative = new DataTable();
            this._dtCreative.Columns.Add("src1", typeof(long));
            this._dtCreative.Columns.Add("src2", typeof(long));
            this._dtCreative.Columns.Add("src3", typeof(long));
            this._dtCreative.Columns.Add("clicks", typeof(double));
            this._dtCreative.Columns.Add("views", typeof(double));
            this._dtCreative.Columns.Add("totalCost", typeof(double));
        }

        /// <summary>
        /// 获取账户消费数据的SQL语句
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="sqlWhere">SQL的where部分</param>
        /// <returns>SQL语句</returns>
        private string GetSQL_Account(string tableName, string sqlWhere)
        {
            // Sums each ckey's rows into one row per day. The date column is not summed or
            // grouped, so SQLite takes it from one of the grouped rows.
            string sql = "select ckey,date,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            // An empty where clause, as passed by the outer cross-month queries, reads every row
            // of the source. The source may be a parenthesised union rather than a table name.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by ckey";

            return sql;
        }

        /// <summary>
        /// 获取计划消费数据的SQL语句
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="sqlWhere">SQL的where部分</param>
        /// <returns>SQL语句</returns>
        private string GetSQL_Plan(string tableName, string sqlWhere)
        {
            // Same construction as the account query, one row per plan id.
            string sql = "select src1,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1";

            return sql;
        }

        /// <summary>
        /// 获取推广组消费数据的SQL语句
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="sqlWhere">SQL的where部分</param>
        /// <returns>SQL语句</returns>
        private string GetSQL_Group(string tableName, string sqlWhere)
        {
            // Same construction, one row per pair of src1 and src2.
            string sql = "select src1,src2,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1,src2";

            return sql;
        }

        /// <summary>
        /// 获取关键词或创意消费数据的SQL语句
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="sqlWhere">SQL的where部分</param>
        /// <returns>SQL语句</returns>
        private string GetSQL_Level3(string tableName, string sqlWhere)
        {
            // Shared by the keyword and creative levels, which both group on three ids.
            string sql = "select src1,src2,src3,sum(clicks) as clicks,sum(views) as views,sum(totalCost) as totalCost from " + tableName;
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sql += " where " + sqlWhere;
            }
            sql += " group by src1,src2,src3";

            return sql;
        }

        /// <summary>
        ///将列表中的Ckey组成SQL语句中的where子句
        /// </summary>
        /// <param name="ckeyList">Ckey的列表</param>
        /// <returns>SQL语句中的where子句</returns>
        private string GetSQLWhere(List<string> ckeyList)
        {
            // Joins the ckeys into an OR chain with single quotes doubled. For a and b it returns
            // (ckey = 'a' or ckey = 'b'). An empty list returns an empty string, which callers
            // treat as nothing to query or delete.
            string sqlWhere = string.Empty;
            foreach (string ckey in ckeyList)
            {
                sqlWhere += "ckey = '" + (ckey ?? string.Empty).Replace("'", "''") + "' or ";
            }

            if (!string.IsNullOrEmpty(sqlWhere))
            {
                // Cuts the trailing " or " of four characters before adding the parentheses.
                sqlWhere = sqlWhere.Substring(0, sqlWhere.Length - 4);
                sqlWhere = "(" + sqlWhere + ")";
            }
            return sqlWhere;
        }

        /// <summary>
        /// 获取需要使用的Ckey列表
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="dicDownloadInfo">已有的Ckey</param>
        /// <returns>需要使用的Ckey列表</returns>
        private Dictionary<string, List<string>> GetAllNeededInfo(DateTime startDate, DateTime endDate, Dictionary<string, Dictionary<string, AGDownLoadInfo>> dicDownloadInfo)
        {
            // Walks each day from startDate to endDate and collects the non-empty ckeys by month.
            // A month in the map gets a list even if all its ckeys are empty. The day lookup needs
            // every day in range to have an entry; this holds because the map runs from startDate
            // through yesterday and endDate is clipped to yesterday.
            Dictionary<string, List<string>> dicResult = new Dictionary<string, List<string>>();

            string strMonth = string.Empty;
            string strDate = string.Empty;
            for (DateTime d = startDate.Date; d <= endDate.Date; d = d.AddDays(1))
            {
                strMonth = d.ToString("yyyyMM");
                strDate = string.Format("{0}_{1}_{2}", GlobalSetting.GetInstance().QihooAccount.Accid, d.ToString("yyyyMMdd"), 2);

                if (dicDownloadInfo.ContainsKey(strMonth))
                {
                    if (!dicResult.ContainsKey(strMonth))
                        dicResult.Add(strMonth, new List<string>());
                    if (!string.IsNullOrEmpty(dicDownloadInfo[strMonth][strDate].CKey))
                    {
                        dicResult[strMonth].Add(dicDownloadInfo[strMonth][strDate].CKey);
                    }
                }
            }

            return dicResult;
        }

        /// <summary>
        /// 从数据表中获取下载信息
        /// </summary>
        /// <returns>数据表中的下载信息</returns>
        private DataTable GetDownloadInfoFromDB(SQLite.SQLite sqlite)
        {
            // Reads every download record of the current account and adds a date-only rptDate
            // column, so records can be sorted and compared by day whatever time part is stored.
            DataTable dt = null;
            try
            {
                string tableName = string.Format("DownloadInfo_{0}",
                                                         GlobalSetting.GetInstance().QihooAccount.Accid);
                string strSQLDownloadInfo = "SELECT * FROM " + tableName;
                dt = sqlite.GetDataTable(strSQLDownloadInfo);
                dt.Columns.Add("rptDate", typeof(DateTime));
                if (dt != null)
                {
                    DateTime rptDate = DateTime.MinValue;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows whose reportDate does not parse keep an empty rptDate.
                        if(DateTime.TryParse(dr["reportDate"].ToString(),out rptDate))
                        {
                            rptDate = rptDate.Date;
                            dr["rptDate"] = rptDate;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error("JalviNor.Dao.CostDataUtil.GetDownloadInfoFromDB() errors.", e);
            }
            return dt;
        }

        /// <summary>
        /// 获取需要查看的数据
        /// </summary>
        /// <param name="dtDownloadInfo">下载记录</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>按月份分组的Ckey列表</returns>
        private Dictionary<string, List<string>> GetLatestCostDataInfo(DataTable dtDownloadInfo, ref DateTime startDate, ref DateTime endDate)
        {
            // With no rows it returns null and leaves the ref dates unchanged.
            if (dtDownloadInfo == null || dtDownloadInfo.Rows.Count == 0) return null;

            Dictionary<string, List<string>> dicResult = new Dictionary<string, List<string>>();

            DataView dv = new DataView(dtDownloadInfo);
            // Sorting newest first makes row 0 the end of the range and its ckey the first one
            // taken.
            dv.Sort = "rptDate DESC";
            string monthKey = string.Empty;
            int rowCount = dv.Count;
            endDate = (DateTime)dv[0]["rptDate"];
            monthKey = endDate.ToString("yyyyMM");
            dicResult.Add(monthKey, new List<string>());
            dicResult[monthKey].Add(dv[0]["CKey"].ToString());
            if (rowCount == 1)
            {
                startDate = (DateTime)dv[0]["rptDate"];
            }
            else
            {
                DateTime time = endDate;
                // Walks back while each date is exactly one day before the previous and fewer than
                // seven rows have been taken, so the range spans at most seven days. Days 10, 9, 8
                // and 6 give endDate day 10 and startDate day 8, with the ckeys of days 10, 9 and
                // 8. A repeated date also stops the walk, since it is not one day earlier.
                for (int i = 1; i < rowCount; i++)
                {
                    startDate = (DateTime)dv[i]["rptDate"];
                    if (startDate.AddDays(1) == time && i < 7)
                    {
                        time = startDate;
                        monthKey = startDate.ToString("yyyyMM");
                        if (!dicResult.ContainsKey(monthKey))
                        {
                            dicResult.Add(monthKey, new List<string>());
                        }
                        dicResult[monthKey].Add(dv[i]["CKey"].ToString());
                    }
                    else
                    {
                        // On a gap, startDate falls back to the last consecutive day. When the
                        // rows run out without a gap, startDate already holds the last row's date.
                        startDate = time;
                        break;
                    }
                }
            }

            return dicResult;
        }
    }
}
