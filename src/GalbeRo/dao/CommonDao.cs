/*
 * Static helpers for per-account SQLite tables, which are named as a base name plus the account
 * id. Table existence is checked against sqlite_master without regard to case. Each reader opens
 * its own database, checks that its tables exist, queries them and closes the database in finally.
 * GetAccTreeDataSource builds a flat node list for a three-level tree from the Const.DB_AGDATA
 * database. GetSchemeGridDataSource reads schemes, each with a has-tasks flag, from the
 * Const.DB_AGBIDDINGRANKDATA database. Both readers return null on null input or on a caught
 * exception, and a root-only or empty list when tables are missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SQLite;
using System.Data.SQLite;
using NorraTor.Entity;
using GalbeRo.entitys;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Common.Config;
using AGBaseEntity.Entity;
using NodeInfo = GalbeRo.entitys.NodeInfo;

namespace GalbeRo.dao
{
    public class CommonDao
    {
        /// <summary>
        /// 获取某个账户的数据表名
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="accid">账户编号</param>
        /// <returns>表名_accid</returns>
        public static string GetTableName(string tableName, int accid)
        {
            // Example: ("AD1", 12) gives "AD1_12"; the per-account table names in these DAOs are
            // built in this form.
            return String.Format("{0}_{1}", tableName, accid);
        }

        /// <summary>
        /// 忽略大小写检测数据库中是否存在某个表
        /// </summary>
        /// <param name="sqlite"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool IsTableExistIgnoreCase(SQLite.SQLite sqlite, string tableName)
        {
            // A null connection or an empty name answers false without running any query.
            if (null == sqlite || string.IsNullOrEmpty(tableName))
                return false;

            bool exists = false;
            try
            {
                // Every table row of sqlite_master is fetched and scanned in memory so both names
                // can be lowercased; for example "ad1_12" matches a table named "AD1_12".
                string selectSql = "SELECT * FROM sqlite_master WHERE type='table'";
                DataTable tables = sqlite.GetDataTable(selectSql);
                if (tables != null
                    && tables.Rows.Count != 0)
                {
                    foreach (DataRow dr in tables.Rows)
                    {
                        if (tableName.ToLower().Equals(dr["name"].ToString().ToLower()))
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failed query is logged and reported as false, so callers treat it the same as
                // a missing table.
                CLLog.Error("执行IsTableExistIgnoreCase()时发生错误，错误原因为：" + e);
            }
            return exists;
        }

        /// <summary>
        /// 获取账户树(账户-》推广计划-》推广组)所需数据
        /// </summary>
        /// <param name="ai">当前账户</param>
        /// <returns>节点信息</returns>
        public static List<NodeInfo> GetAccTreeDataSource(ZallaBexInfo ai)
        {
            if (null == ai)
                return null;

            // Stays null only when an exception is caught; if either AD table is missing, the list
            // holding just the root node is returned.
            List<NodeInfo> nodeList = null;
            SQLite.SQLite sqlite = null;
            try
            {
                nodeList = new List<NodeInfo>();
                // The root gets level 0, parent -1 and the account id as its node id, with status
                // 1 when paused and 0 otherwise; level-1 rows below carry the account id as
                // ParentId, which links them to this root.
                NodeInfo rootNode = new NodeInfo(0, -1, ai.Accid, ai.Accname, ai.IsPaused ? 1 : 0); //根节点是“账户节点”
                nodeList.Add(rootNode);

                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);

                string AD1 = GetTableName("AD1", ai.Accid);
                string AD2 = GetTableName("AD2", ai.Accid);
                //判断表是否存在
                if (IsTableExistIgnoreCase(sqlite, AD1)
                    && IsTableExistIgnoreCase(sqlite, AD2))
                {
                    //根据ai.Accid从AG_DATA数据库中"AD1_accid"、"AD2_accid"中查询账户树节点数据
                    string selectSql = string.Format("select 1 as Level, {0} as ParentId, src1 as NodeId, des1 as Des, pause as Status from AD1_{0} union select 2 as Level, src1 as ParentId, src2 as NodeId, des2 as Des, pause as Status from AD2_{0};", ai.Accid);
                    // AD1 rows become level-1 nodes (parent = account id, node = src1) and AD2
                    // rows become level-2 nodes (parent = src1, node = src2); UNION drops rows
                    // that are identical across both parts.
                    SQLiteDataReader reader = sqlite.GetSQLiteDataReader(selectSql);
                    while (reader.Read())
                    {
                        // Columns are read by position in SELECT order: Level, ParentId, NodeId,
                        // Des, Status. A NULL cell becomes 0 or an empty string through
                        // ReaderGetValue and Convert.
                        NodeInfo nodeInfo = new NodeInfo(Convert.ToInt32(CommonDao.ReaderGetValue(reader, 0)),
                                                    Convert.ToInt64(CommonDao.ReaderGetValue(reader, 1)),
                                                    Convert.ToInt64(CommonDao.ReaderGetValue(reader, 2)),
                                                    Convert.ToString(CommonDao.ReaderGetValue(reader, 3)),
                                                    Convert.ToInt32(CommonDao.ReaderGetValue(reader, 4)));
                        nodeList.Add(nodeInfo);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure discards the partial list, so callers get either every node that was
                // read or null.
                nodeList = null;
                CLLog.Error("执行GetAccTreeDataSource()时发生错误，错误原因为：" + e);
            }
            finally
            {                
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return nodeList;
        }

        /// <summary>
        /// 获取方案列表控件所需数据
        /// </summary>
        /// <param name="ai">当前账户</param>
        /// <returns>方案列表控件所需数据</returns>
        public static List<SchemeInfo> GetSchemeGridDataSource(ZallaBexInfo ai)
        {
            if (null == ai)
                return null;
            List<SchemeInfo> schemeInfoList = null;
            SQLite.SQLite sqlite = null;
            try
            {
                schemeInfoList = new List<SchemeInfo>();
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                string schemeTable = "SchemeInfo";
                string TimingTaskInfo = GetTableName("TimingTaskInfo", ai.Accid);
                // Both the shared SchemeInfo table and the account's TimingTaskInfo table must
                // exist; otherwise the empty list is returned.
                if (IsTableExistIgnoreCase(sqlite, schemeTable)
                    && IsTableExistIgnoreCase(sqlite, TimingTaskInfo))
                {
                    //只查询属于accid的方案
                    string selectSql = string.Format("select {0}.schemeId, {0}.schemeName, {0}.device, (select count(*) from {1} where {1}.schemeId = {0}.schemeId) from {0} where {0}.accid = {2};", schemeTable, TimingTaskInfo, ai.Accid);
                    // The scalar subquery counts each scheme's rows in the account's task table,
                    // and only schemes whose accid matches are returned.
                    SQLiteDataReader reader = sqlite.GetSQLiteDataReader(selectSql);
                    if (null != reader)
                        while (reader.Read())
                        {
                            // Arguments come out of column order: name (column 1), id (column 0),
                            // true when the device column is 0, which AddScheme writes when
                            // IsPcDevice is true, and true when the scheme has at least one timing
                            // task.
                            SchemeInfo schemeInfo = new SchemeInfo(
                                                                                        Convert.ToString(CommonDao.ReaderGetValue(reader, 1)),
                                                                                        Convert.ToInt32(CommonDao.ReaderGetValue(reader, 0)),
                                                                                        0 == Convert.ToInt32(CommonDao.ReaderGetValue(reader, 2)),
                                                                                        0 != Convert.ToInt32(CommonDao.ReaderGetValue(reader, 3))
                                                                                       );
                            schemeInfoList.Add(schemeInfo);
                        }
                }             
            }
            catch (Exception e)
            {
                schemeInfoList = null;
                CLLog.Error("执行GetSchemeGridDataSource()时发生错误，错误原因为：" + e);                
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }

            return schemeInfoList;
        }

        /// <summary>
        /// 如果SQLiterDataReader[i]为DBnull则返回null，否则返回值
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static object ReaderGetValue(SQLiteDataReader reader, int i)
        {
            // Example: a NULL cell returns null, so Convert.ToInt32 gives 0 and Convert.ToString
            // gives an empty string instead of failing on DBNull.
            object value = reader.GetValue(i);
            if (value is DBNull)
                value = null;
            return value;
        }

        /// <summary>
        /// 为账户生成数据表
        /// </summary>
        /// <param name="accid"></param>
        public static void CreateDataTable(int accid)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                AGDBConfig conf = new AGDBConfig();
                // Table definitions come from the configuration entry keyed "agbiddingrankdata";
                // only tables flagged BranchedByAccid get a per-account copy.
                AGDataBase db = conf.AGDBs["agbiddingrankdata"];
                foreach (AGDataTable table in db.Tables.Values)
                {
                    if (table.BranchedByAccid)
                    {
                        // Example: Name "TimingTaskInfo" with accid 12 gives "TimingTaskInfo_12",
                        // the same form GetTableName builds and the other DAOs look up.
                        string tableName = table.Name+"_" + accid;
                        conf.CreateAGTable(Const.DB_AGBIDDINGRANKDATA, tableName, sqlite, table);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the caller cannot tell whether every table
                // was created.
                CLLog.Error("CreateDataTable() : ", e);
            }
            finally
            {
                if (null != sqlite)
                    sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
        }
    }
}
