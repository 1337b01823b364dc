/*
 * Reads and prepares the per-account tables of the agdata SQLite database, and stores default
 * budget and max price in the agsetting database. Most methods open agdata, run one statement or a
 * few, and close it in a finally block, so no connection is held between calls. Table names come
 * from a base name per level plus the account id, and the edit views merge downloaded rows with
 * the local Add, Update and Delete tables. Read failures are mostly logged and turned into null or
 * empty results rather than thrown, and callers reach everything through the single instance from
 * GetInstance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using AGBaseDao.agdata;
using AGBaseDao.agsetting;
using AGBaseDao.Entity;
using AGBaseEntity.agSetting;
using AGBaseEntity.Entity;
using GalbeRo.dao;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using NorraTor.Function;

namespace AGBaseDao.Utils
{
    /// <summary>
    /// 推广数据库（agdata）的公共操作：按账户建表、各级表名、账户树和各级数据的读取。
    /// Per-account tables are named base name + "_" + accid (CommonDao.GetTableName). Local edits
    /// are kept in the *_OpInfo_Add/_Update/_Delete tables; OPType 1 add, 2 modify, 3 delete, as
    /// in BaseGlobalData.
    /// </summary>
    public class CommonDaoUtil : CommonDao
    {
        /// <summary>
        /// The kinds of promotion data; GetBaseTableName maps each to its base table name, and any
        /// value not listed there, Phone included, falls to ADPHONE.
        /// </summary>
        public enum SetLevel
        {
            Plan,
            Group,
            Keyword,
            Idea,
            Sublink,
            Image,
            Phone
        }

        /// <summary>
        /// The OPType values the edit-mode tree query writes into its rows as literals.
        /// </summary>
        private const int OpType_Add = 1;
        private const int OpType_Modify = 2;
        private const int OpType_Del = 3;

        /// <summary>
        /// The lock around the second null check keeps two threads that both saw null from each
        /// creating an instance; after the first creation the lock is skipped.
        /// </summary>
        private static readonly object _lock = new object();
        private static CommonDaoUtil _instance = null;

        /// <summary>
        /// Private, so callers must go through GetInstance.
        /// </summary>
        private CommonDaoUtil()
        {
        }

        public static CommonDaoUtil GetInstance()
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new CommonDaoUtil();
                    }
                }
            }
            return _instance;
        }

        #region 表名

        /// <summary>
        /// The names carry no account id. For example, Keyword with GetAddTableName gives
        /// AD3_OpInfo_Add, and GetTableName then appends the accid, as GetLowestEditId does with
        /// its own names.
        /// </summary>
        private string GetBaseTableName(SetLevel level)
        {
            switch (level)
            {
                case SetLevel.Plan: return "AD1";
                case SetLevel.Group: return "AD2";
                case SetLevel.Keyword: return "AD3";
                case SetLevel.Idea: return "Idea";
                case SetLevel.Sublink: return "ADSUBLINK";
                case SetLevel.Image: return "ADIMAGE";
                default: return "ADPHONE";
            }
        }

        public string GetAddTableName(SetLevel level)
        {
            return GetBaseTableName(level) + "_OpInfo_Add";
        }

        public string GetUpdateTableName(SetLevel level)
        {
            return GetBaseTableName(level) + "_OpInfo_Update";
        }

        public string GetDeleteTableName(SetLevel level)
        {
            return GetBaseTableName(level) + "_OpInfo_Delete";
        }

        #endregion

        #region 建表

        /// <summary>
        /// 为账户生成竞价库（CommonDao）和推广数据库中所有按账户分的表
        /// </summary>
        public new void CreateDataTable(int accid)
        {
            // The type-qualified call reaches the base class's method, which this one hides; an
            // unqualified call with one argument would call this method again.
            CommonDao.CreateDataTable(accid);
            // Passing null asks for every per-account table in the agdata configuration.
            CreateDataTable(accid, null);
        }

        /// <summary>
        /// 为账户生成推广数据库中按账户分的表；baseTables为null时生成全部，否则只生成其中列出的（不区分大小写）
        /// </summary>
        public void CreateDataTable(int accid, List<string> baseTables)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            try
            {
                AGDBConfig conf = UserInfoHelper.GetInstance().Custom.DBConfig;
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                foreach (AGDataTable table in conf.AGDBs["agdata"].Tables.Values)
                {
                    // Only tables marked BranchedByAccid are per account. The name match ignores
                    // case, so "ad3" in baseTables selects AD3, and an empty list creates nothing.
                    if (table.BranchedByAccid && (baseTables == null || baseTables.Exists(t => string.Equals(t, table.Name, StringComparison.OrdinalIgnoreCase))))
                    {
                        // Each table is created from its configured definition under its
                        // accid-suffixed name.
                        conf.CreateAGTable(Const.DB_AGDATA, GetTableName(table.Name, accid), sqlite, table);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged, not thrown: tables created before it remain, and the caller
                // is not told which were skipped.
                CLLog.Error("CreateDataTable() : ", e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
        }

        public DataTable GetAllTableNamesInAgdta()
        {
            // Lists every table in agdata, the per-account ones included; null on a query error.
            return Query("select name from sqlite_master where type='table'");
        }

        /// <summary>
        /// 账户的计划、单元、关键词表都已下载
        /// </summary>
        public bool IsADTableExisted(int accid)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                // The && stops at the first missing table. There is no catch, so an open or query
                // failure reaches the caller, after the close in finally has run.
                return IsTableExistIgnoreCase(sqlite, GetTableName("AD1", accid))
                    && IsTableExistIgnoreCase(sqlite, GetTableName("AD2", accid))
                    && IsTableExistIgnoreCase(sqlite, GetTableName("AD3", accid));
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
        }

        public void CreateDesIndex(int accid)
        {
            new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).CreateKeyworgDesIndexO(accid);
        }

        #endregion

        #region 统计

        /// <summary>
        /// 账户下载的计划、单元、关键词、创意个数；表不存在时为0
        /// </summary>
        public void GetEachLevelCount(int accid, ref int plancount, ref int unitcount, ref int keywordcount, ref int creativecount)
        {
            // Counts go through BaseAgdata, not Query; the Idea table is what is reported as
            // creativecount.
            BaseAgdata agdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            plancount = agdata.GetTableRowCnt(GetTableName("AD1", accid));
            unitcount = agdata.GetTableRowCnt(GetTableName("AD2", accid));
            keywordcount = agdata.GetTableRowCnt(GetTableName("AD3", accid));
            creativecount = agdata.GetTableRowCnt(GetTableName("Idea", accid));
        }

        /// <summary>
        /// 所有账户本地新增数据中最小的ID（新增数据用负数ID），不大于0
        /// </summary>
        public long GetLowestEditId(List<ZallaBexInfo> accountList)
        {
            // Starting at 0 keeps the result at or below zero: with no local additions, 0 comes
            // back. For example, a minimum of -3 in AD1_OpInfo_Add and -7 in AD3_OpInfo_Add gives
            // -7.
            long lowest = 0;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                // Each row pairs a base table with its id column. Idea is read by src3, the same
                // column as keywords, so keyword and creative ids share one minimum.
                string[,] tables = { { "AD1", "src1" }, { "AD2", "src2" }, { "AD3", "src3" }, { "Idea", "src3" } };
                foreach (ZallaBexInfo account in accountList)
                {
                    for (int i = 0; i < tables.GetLength(0); i++)
                    {
                        string table = GetTableName(tables[i, 0] + "_OpInfo_Add", account.Accid);
                        // An account without an Add table for a level is skipped instead of
                        // failing the query.
                        if (IsTableExistIgnoreCase(sqlite, table))
                        {
                            object min = sqlite.GetDataTable(string.Format("select min({0}) from {1}", tables[i, 1], table)).Rows[0][0];
                            // min() over an empty table returns one row holding NULL, which
                            // arrives as DBNull and is ignored.
                            if (min != DBNull.Value)
                            {
                                lowest = Math.Min(lowest, Convert.ToInt64(min));
                            }
                        }
                    }
                }
            }
            finally
            {
                // There is no catch here, so errors reach the caller once the database is closed.
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return lowest;
        }

        public long GetLowestEditId_360(List<ZallaBexInfo> accountList)
        {
            // The 360 accounts use the same tables and the same rule.
            return GetLowestEditId(accountList);
        }

        #endregion

        #region 账户树

        /// <summary>
        /// 竞价模式的账户树：账户（Level 0）、计划（1）、单元（2），列Level、ParentId、NodeId、Des、Pause
        /// </summary>
        public DataTable GetAccTreeDataTable4Bid(List<ZallaBexInfo> accountList)
        {
            return GetAccTreeDataTable(accountList, false);
        }

        /// <summary>
        /// 编辑模式的账户树：同竞价模式，加上本地新增的计划和单元，并给出OPType（本地的增、改、删）和SE
        /// </summary>
        public DataTable GetAccTreeDataTable4Edit(List<ZallaBexInfo> accountList)
        {
            return GetAccTreeDataTable(accountList, true);
        }

        private DataTable GetAccTreeDataTable(List<ZallaBexInfo> accountList, bool edit)
        {
            DataTable result = new DataTable();
            // Query rows are later added by position through ItemArray, so each SELECT must list
            // its columns in this order: five in bid mode, seven in edit mode.
            result.Columns.Add("Level", typeof(int));
            result.Columns.Add("ParentId", typeof(long));
            result.Columns.Add("NodeId", typeof(long));
            result.Columns.Add("Des", typeof(string));
            result.Columns.Add("Pause", typeof(int));
            if (edit)
            {
                result.Columns.Add("OPType", typeof(int));
                result.Columns.Add("SE", typeof(int));
            }
            SQLite.SQLite sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                foreach (ZallaBexInfo account in accountList)
                {
                    int accid = account.Accid;
                    // The account row comes first, with Level 0, ParentId 0 and the accid as
                    // NodeId; in edit mode it has OPType 0 and the account's SE.
                    int pause = account.IsPaused ? 1 : 0;
                    result.Rows.Add(edit ? new object[] { 0, 0, accid, account.Accname, pause, 0, account.SE } : new object[] { 0, 0, accid, account.Accname, pause });
                    string sql = null;
                    // Bid mode needs only the plan and unit tables; if either is missing, the
                    // account appears alone with no children.
                    if (!edit && IsTableExistIgnoreCase(sqlite, GetTableName("AD1", accid)) && IsTableExistIgnoreCase(sqlite, GetTableName("AD2", accid)))
                    {
                        // Plans get the accid as ParentId and units their plan's src1, so units
                        // hang under plans and plans under the account. union all keeps every row,
                        // duplicates included.
                        sql = string.Format("select 1 as Level, {0} as ParentId, src1 as NodeId, des1 as Des, pause as Pause from AD1_{0} union all select 2, src1, src2, des2, pause from AD2_{0}", accid);
                    }
                    string[] tables = { "AD1", "AD2", "AD1_OpInfo_Add", "AD1_OpInfo_Update", "AD1_OpInfo_Delete", "AD2_OpInfo_Add", "AD2_OpInfo_Update", "AD2_OpInfo_Delete" };
                    // Edit mode needs all eight tables. If any is missing, sql stays null and the
                    // account shows no plans or units, even when AD1 and AD2 exist.
                    if (edit && Array.TrueForAll(tables, t => IsTableExistIgnoreCase(sqlite, GetTableName(t, accid))))
                    {
                        // A plan's Des is the opValue of its Update row for des1 if there is one,
                        // otherwise the downloaded des1. For OPType, a Delete row outranks an
                        // Update row, so a plan with both gets 3; one with neither gets 0. Plans
                        // and units added locally come from the Add tables with OPType 1. Units
                        // are matched on both src1 and src2.
                        sql = string.Format("select 1 as Level, {0} as ParentId, p.src1 as NodeId, ifnull((select opValue from AD1_OpInfo_Update_{0} u where u.src1 = p.src1 and u.opColName = 'des1'), p.des1) as Des, p.pause as Pause,"
                            + " case when p.src1 in (select src1 from AD1_OpInfo_Delete_{0}) then {3} when p.src1 in (select src1 from AD1_OpInfo_Update_{0}) then {2} else 0 end as OPType, {4} as SE from AD1_{0} p"
                            + " union all select 1, {0}, src1, des1, pause, {1}, {4} from AD1_OpInfo_Add_{0}"
                            + " union all select 2, g.src1, g.src2, ifnull((select opValue from AD2_OpInfo_Update_{0} u where u.src1 = g.src1 and u.src2 = g.src2 and u.opColName = 'des2'), g.des2), g.pause,"
                            + " case when exists (select 1 from AD2_OpInfo_Delete_{0} d where d.src1 = g.src1 and d.src2 = g.src2) then {3}"
                            + " when exists (select 1 from AD2_OpInfo_Update_{0} u where u.src1 = g.src1 and u.src2 = g.src2) then {2} else 0 end, {4} from AD2_{0} g"
                            + " union all select 2, src1, src2, des2, pause, {1}, {4} from AD2_OpInfo_Add_{0}",
                            accid, OpType_Add, OpType_Modify, OpType_Del, account.SE);
                    }
                    // With no query for this account, only its own row is kept.
                    DataTable rows = sql == null ? null : sqlite.GetDataTable(sql);
                    if (rows != null)
                    {
                        foreach (DataRow row in rows.Rows)
                        {
                            // Rows are copied by position into the result's columns.
                            result.Rows.Add(row.ItemArray);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an error the table is returned with the rows gathered so far; later accounts
                // are missing from it.
                CLLog.Error("GetAccTreeDataTable() : ", e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return result;
        }

        #endregion

        #region 各级数据（下载的数据，不含本地编辑）

        /// <summary>
        /// The unit, keyword, idea and sublink queries left join up to the plan, so each row
        /// carries its plan name (des1) and unit name (des2). A row whose parent is missing is
        /// kept, with null names.
        /// </summary>
        private const string PlanColumns = "src1,des1,pause,budget,regionTarget,schedule,beginTime,endTime,priceRatio,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,showProb,device,searchIntention,extendAdType,excludeIp,status";
        private const string UnitSql = "select g.src1,g.src2,p.des1,g.des2,g.pause,g.status,g.maxPrice,g.negativeWords,g.negativeWordsCount,g.exactNegativeWords,g.exactNegativeWordsCount,p.device from AD2_{0} g left join AD1_{0} p on g.src1 = p.src1";
        private const string KeywordSql = "select k.src1,k.src2,k.src3,p.des1,g.des2,k.des3,k.matchType,k.status,k.pause,k.price,k.quality,p.device,k.mobilequality,k.trackingUrl,k.mobileDestinationUrl,k.mobileStatus from AD3_{0} k left join AD2_{0} g on k.src1 = g.src1 and k.src2 = g.src2 left join AD1_{0} p on k.src1 = p.src1";
        private const string IdeaSql = "select c.src1,c.src2,c.src3,p.des1,g.des2,c.des3,c.des4,c.des5,c.url,c.displayUrl,c.pause,p.device,c.status,c.mobileDestinationUrl,c.mobileDisplayUrl,c.mobileStatus from Idea_{0} c left join AD2_{0} g on c.src1 = g.src1 and c.src2 = g.src2 left join AD1_{0} p on c.src1 = p.src1";
        private const string SublinkSql = "select s.src1,s.src2,p.des1,g.des2,s.sublinkId,s.sublink1,s.sublink2,s.sublink3,s.sublink4,s.subdes1,s.subdes2,s.subdes3,s.subdes4,s.device,s.pause,s.status from ADSUBLINK_{0} s left join AD2_{0} g on s.src1 = g.src1 and s.src2 = g.src2 left join AD1_{0} p on s.src1 = p.src1";

        public DataTable GetPlanDataTable(int accid)
        {
            // These return every stored column of the account's table as it is; any query error
            // gives null.
            return Query(string.Format("select * from AD1_{0}", accid));
        }

        public DataTable GetGroupDataTable(int accid)
        {
            return Query(string.Format("select * from AD2_{0}", accid));
        }

        public DataTable GetKeywordDataTable(int accid)
        {
            return Query(string.Format("select * from AD3_{0}", accid));
        }

        public DataTable GetIdeaDataTable(int accid)
        {
            return Query(string.Format("select * from Idea_{0}", accid));
        }

        public AGSmbDataTable GetPlanDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            // The _NonEdit readers fill the caller's AGSmbDataTable and return that same object,
            // with the text values shared through it.
            return Fill(sdt, string.Format("select {1} from AD1_{0}", accid, PlanColumns));
        }

        public AGSmbDataTable GetUnitDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            return Fill(sdt, string.Format(UnitSql, accid));
        }

        public AGSmbDataTable GetKeywordDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            return Fill(sdt, string.Format(KeywordSql, accid));
        }

        public DataTable GetKeywordDataTable_NonEdit(int accid)
        {
            // Same query as the AGSmbDataTable overload, without string sharing; null on error.
            return Query(string.Format(KeywordSql, accid));
        }

        public AGSmbDataTable GetIdeaDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            return Fill(sdt, string.Format(IdeaSql, accid));
        }

        public DataTable GetIdeaDataTable_NonEdit(int accid)
        {
            return Query(string.Format(IdeaSql, accid));
        }

        public AGSmbDataTable GetSublinkDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            return Fill(sdt, string.Format(SublinkSql, accid));
        }

        public AGSmbDataTable GetPhoneDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            // phoneid is aliased to phoneId in the result.
            return Fill(sdt, string.Format("select t.src1,t.src2,p.des1,g.des2,t.phoneid as phoneId,t.phonenum,t.pause,t.device,t.status from ADPHONE_{0} t left join AD2_{0} g on t.src1 = g.src1 and t.src2 = g.src2 left join AD1_{0} p on t.src1 = p.src1", accid));
        }

        public AGSmbDataTable GetImageDataTable_NonEdit(int accid, AGSmbDataTable sdt)
        {
            return Fill(sdt, string.Format("select t.src1,t.src2,p.des1,g.des2,t.imageid,t.link,t.imgurl,t.device,t.pause,t.status from ADIMAGE_{0} t left join AD2_{0} g on t.src1 = g.src1 and t.src2 = g.src2 left join AD1_{0} p on t.src1 = p.src1", accid));
        }

        public DaoDt GetPlanDt(int accid)
        {
            // GetDaoDt adds rows by position, so this column order must match DaoDt's plan table.
            // It differs from PlanColumns: searchIntention is absent, and status comes before
            // extendAdType.
            return GetDaoDt(DaoDt.DtType.Plan, string.Format("select src1,des1,pause,budget,regionTarget,schedule,beginTime,endTime,priceRatio,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,showProb,device,excludeIp,status,extendAdType from AD1_{0}", accid));
        }

        public DaoDt GetUnitDt(int accid)
        {
            // Unlike UnitSql, this list has no p.device.
            return GetDaoDt(DaoDt.DtType.Unit, string.Format("select g.src1,g.src2,p.des1,g.des2,g.pause,g.status,g.maxPrice,g.negativeWords,g.negativeWordsCount,g.exactNegativeWords,g.exactNegativeWordsCount from AD2_{0} g left join AD1_{0} p on g.src1 = p.src1", accid));
        }

        /// <summary>
        /// allKeywords为false时（百度）不含临时关键词（temp = 1）
        /// </summary>
        public DaoDt GetKeywordDt(int accid, bool allKeywords)
        {
            // Rows whose temp is NULL are left out as well, since NULL = 0 is not true in SQL.
            return GetDaoDt(DaoDt.DtType.Keyword, string.Format("select k.src1,k.src2,k.src3,p.des1,g.des2,k.des3,k.matchType,k.status,k.pause,k.price,k.quality,k.mobilequality,k.trackingUrl,k.mobileDestinationUrl"
                + " from AD3_{0} k left join AD2_{0} g on k.src1 = g.src1 and k.src2 = g.src2 left join AD1_{0} p on k.src1 = p.src1{1}", accid, allKeywords ? string.Empty : " where k.temp = 0"));
        }

        /// <summary>
        /// 读入DaoDt；与主键冲突的行放入ErrTable
        /// </summary>
        private DaoDt GetDaoDt(DaoDt.DtType type, string sql)
        {
            DaoDt daoDt = new DaoDt(type);
            DataTable dt = Query(sql);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Rows are added one at a time so that a row breaking ResultTable's
                    // constraints goes to ErrTable and the load continues. A failed query leaves
                    // both tables empty.
                    try
                    {
                        daoDt.ResultTable.Rows.Add(row.ItemArray);
                    }
                    catch (ConstraintException)
                    {
                        daoDt.ErrTable.Rows.Add(row.ItemArray);
                    }
                }
            }
            // The lower-cased names the account tables and the batch look plans and units up by.
            if (type == DaoDt.DtType.Plan)
            {
                daoDt.PlanCache = new Dictionary<string, string>();
                foreach (DataRow row in daoDt.ResultTable.Rows)
                {
                    string name = row["des1"].ToString();
                    // Maps a lower-cased name to the first spelling seen; later plans that differ
                    // only in case are not added. For example, "Brand" then "BRAND" gives
                    // {"brand": "Brand"}.
                    if (!daoDt.PlanCache.ContainsKey(name.ToLower())) daoDt.PlanCache.Add(name.ToLower(), name);
                }
            }
            else if (type == DaoDt.DtType.Unit)
            {
                // Keyed by lower-cased plan name, then by lower-cased unit name; the first
                // spelling wins, as for plans.
                daoDt.UnitCache = new Dictionary<string, Dictionary<string, string>>();
                foreach (DataRow row in daoDt.ResultTable.Rows)
                {
                    string plan = row["des1"].ToString().ToLower();
                    string name = row["des2"].ToString();
                    if (!daoDt.UnitCache.ContainsKey(plan)) daoDt.UnitCache.Add(plan, new Dictionary<string, string>());
                    if (!daoDt.UnitCache[plan].ContainsKey(name.ToLower())) daoDt.UnitCache[plan].Add(name.ToLower(), name);
                }
            }
            return daoDt;
        }

        /// <summary>
        /// 读入sdt.Table，文本值经sdt的字符串缓存共享；表不存在时Table为null
        /// </summary>
        private AGSmbDataTable Fill(AGSmbDataTable sdt, string sql)
        {
            DataTable dt = Query(sql);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        // The check skips DBNull values. Equal texts repeated over many rows are
                        // replaced by one shared instance from sdt's cache.
                        if (col.DataType == typeof(string) && row[col] is string)
                        {
                            row[col] = sdt.GetCachedString((string)row[col]);
                        }
                    }
                }
                // The replacements mark rows as Modified; AcceptChanges clears that, so the table
                // reads as unchanged.
                dt.AcceptChanges();
            }
            // Set even when the query failed, so any previous Table is replaced by null.
            sdt.Table = dt;
            return sdt;
        }

        #endregion

        #region 默认预算、出价

        /// <summary>
        /// Defaults are stored with Cid 0 and this item type in the agsetting database, keyed by
        /// DefaultBudget or DefaultMaxPrice.
        /// </summary>
        private const string DefaultItemType = "Default";

        public void SetDefaultBudget(double budget)
        {
            SetDefaultValue("DefaultBudget", "默认预算", budget);
        }

        public void SetDefaultMaxPrice(double maxPrice)
        {
            SetDefaultValue("DefaultMaxPrice", "默认出价", maxPrice);
        }

        public DataTable GetDefaultBudgetRecord()
        {
            return GetDefaultValue("DefaultBudget");
        }

        public DataTable GetDefaultMaxPriceRecord()
        {
            return GetDefaultValue("DefaultMaxPrice");
        }

        private void SetDefaultValue(string itemKey, string itemName, double value)
        {
            AgSetting setting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            try
            {
                SettingsInfo info = new SettingsInfo();
                info.Cid = 0;
                info.ItemType = DefaultItemType;
                info.ItemKey = itemKey;
                info.ItemName = itemName;
                // Stored as text in the current culture's number format.
                info.ItemValue = value.ToString();
                // A failed save throws, after the finally block has closed the settings database.
                if (!setting.SetSettingInfo(info))
                {
                    throw new Exception("保存设置失败：" + itemKey);
                }
            }
            finally
            {
                setting.Close();
            }
        }

        private DataTable GetDefaultValue(string itemKey)
        {
            AgSetting setting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            try
            {
                // Returns the stored record as a DataTable; reading the value from it is left to
                // the caller.
                return setting.GetSettingInfo(0, DefaultItemType, itemKey);
            }
            finally
            {
                setting.Close();
            }
        }

        #endregion

        /// <summary>
        /// 在推广数据库中查询；出错（如表不存在）时记录日志并返回null
        /// </summary>
        private DataTable Query(string sql)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            try
            {
                // Each query opens and closes agdata on its own, so the many reads above each pay
                // for an open.
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                return sqlite.GetDataTable(sql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                return null;
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
        }
    }
}
