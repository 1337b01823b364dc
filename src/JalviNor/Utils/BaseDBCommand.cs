/*
 * Records pending edits to a four-level tree of plans, groups (units), keywords and ideas in a
 * local SQLite database, and keeps per-account copies of entity data in step with it. Each level
 * has an add table holding whole rows, an update table holding one (ids, opColName, value) row per
 * changed column, and a delete table holding only ids; GetTableBaseName and GetDataTableName turn
 * a level and an operation code into the real table name. In the batch methods a positive id marks
 * a node that goes to the update and delete tables, while a zero or negative id marks a node that
 * lives only in the add tables. Methods taking curAccname resolve it through AGAPICache.GetAccID
 * and do nothing unless the id is positive, and the batch methods gather their SQL into a list
 * handed to one sqlite.Transaction call. The *DataToDB methods instead take the account from
 * GlobalSetting, and log exceptions rather than rethrow them.
 */
namespace JalviNor.Utils {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using SEAPICommons.common;
    using SQLite;
    using System.Data.SQLite;
    using NorraTor.Common;
    using NorraTor.Entity;
    using NorraTor.RENTETIX;
    using NorraTor.Function;
    using JalviNor.Entity;
    using JalviNor.Utils.Commons;

    /// <summary>
    /// 类说明:
    /// 此类为数据库命令类
    /// 
    /// 注:查询树节点变化数量的表名,均为此树上所有节点的数据,如:查询添加的计划变化数量,此表名称为:AD1_OpInfo_Add_*,
    /// 由此表会得到添加的计划总数,下面的添加单元计数,关键词计数,句子计数与此表无关,于计划列上的计数无关联。查询名为:
    /// AD2_OpInfo_Add_*,AD3_OpInfo_Add_*,Idea_OpInfo_Add_*.
    /// 修改的计划/单元统计也是一样的
    /// </summary>
    public class BaseDBCommand {
        /// <summary>
        /// 内部参数
        /// </summary>
        private SQLite sqlite = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseDBCommand()
            : base() {
            // Opens the database named by Const.DB_AGDATA with Const.DB_PASSWORD once per
            // instance; every query and statement in the class runs through this one sqlite
            // object, and GetDataTableName also hands it to CreateAGTable.
            this.sqlite = new SQLite();
            this.sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        #region ------更新----

        #region ---查询所有修改，添加的树节点的数据

        /// <summary>
        /// 查询所有修改或添加的数量,注意,如果查询修改节点的非计划结点,现在的逻辑为:
        /// 返回结果为2个或3个组合ID的个数,如查询修改单元/关键词/idea的总数时,应返回src1,src2的集合个数
        /// 查询修改关键词或idea的总数时,应返回src1,src2,src3的集合个数
        /// </summary>
        public int GetAllOptInfoCount(string curAccname, int level, int opType) {
            // Counts entries in one level's add, update or delete table for the account. For any
            // opType other than global.OpType_Modify every row counts; update tables hold one row
            // per changed column, so for them distinct nodes are counted instead: distinct src1
            // for plans, distinct (src1,src2) pairs for groups, distinct (src1,src2,src3) triples
            // otherwise. Returns 0 when the account id is not positive or the query gives no rows.
            int count = 0;
            // AGAPICache.GetAccID maps the account name to its numeric id; the database is only
            // touched when that id is positive.
            int accid = AGAPICache.GetAccID(curAccname);
            GlobalSetting global = GlobalSetting.GetInstance();
            if (accid > 0) {
                string tName = GetTableBaseName(level, opType);
                tName = this.GetDataTableName(accid, tName);
                string sqlStr = "select count(ID) from " + tName;
                if (opType == global.OpType_Modify) {
                    if (level == global.Level_Plan) {
                        sqlStr = "select count(distinct src1) from " + tName;
                    } else if (level == global.Level_Group) {
                        // At group level and below the query returns the distinct id tuples
                        // themselves rather than a count, so the result is read as a row count
                        // further down.
                        sqlStr = "select distinct src1,src2 from " + tName;
                    } else/*keyword,idea*/ {
                        sqlStr = "select distinct src1,src2,src3 from " + tName;
                    }
                }

                DataTable dt = this.sqlite.GetDataTable(sqlStr);
                if (dt != null && dt.Rows.Count > 0) {
                    // Example: a group-level update table holding (1,10,'price'), (1,10,'pause')
                    // and (1,11,'price') yields the pairs (1,10) and (1,11), so count is 2. For
                    // the plan level and for non-update types the single cell of the count query
                    // is parsed instead, and a parse failure leaves 0.
                    if (opType == global.OpType_Modify && level != global.Level_Plan) {
                        count = dt.Rows.Count;
                    } else {
                        int.TryParse(dt.Rows[0][0].ToString(), out count);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 查询所有添加的优化数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="level"></param>
        /// <param name="opType"></param>
        /// <returns></returns>
        public DataTable GetAllAddInfo(string curAccname, int level, int opType) {
            // Returns every row of the chosen level and operation table for the account, or null
            // when the account id is not positive; whatever sqlite.GetDataTable returns is passed
            // through unchanged.
            DataTable dtResult = null;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tName = GetTableBaseName(level, opType);
                tName = this.GetDataTableName(accid, tName);
                string sqlStr = "select * from " + tName;
                dtResult = this.sqlite.GetDataTable(sqlStr);
            }
            return dtResult;
        }

        #endregion

        #region ----删除所有节点-- ----

        /// <summary>
        /// 删除树上的所有优化数据
        /// </summary>
        /// <returns>SQL语句影响的行数</returns>
        public int DeleteAllInfo(string curAccname, int level, int opType) {
            // Empties the chosen level and operation table in one statement; only that table is
            // touched, so rows at child levels stay. Returns the ExecuteNonQuery result, or 0 when
            // the account id is not positive.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tName = GetTableBaseName(level, opType);
                tName = this.GetDataTableName(accid, tName);
                string sqlStr = "delete from " + tName;
                result = this.sqlite.ExecuteNonQuery(sqlStr);
            }
            return result;
        }

        #endregion

        #region ----添加节点---- ----

        /// <summary>
        /// 保存添加的计划实体数据到指定的数据库表中
        /// </summary>
        /// <param name="values">要保存的计划实体{"实体的Name属性:数据库列名"}</param>
        /// <returns>SQL语句影响的行数</returns>
        public int SaveAddInfo_AD1(string curAccname, long planID, Dictionary<string, string> values) {
            // Returns -1 without touching the database when no values are given; otherwise inserts
            // a single plan row into the plan add table (level 1, opType 1).
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(1, 1);
                string sqlStr = string.Empty;
                tbName = this.GetDataTableName(accid, tbName);
                // Text fields are quote-escaped and become an empty string when missing, numeric
                // fields become an unquoted number or the word null through GetSQLValue, and dates
                // are cut to their date part.
                string des1 = GetSQLStringValue(this.GetFieldValue(values, "des1"));
                string budget = this.GetSQLValue(this.GetFieldValue(values, "budget"));
                string pause = this.GetSQLValue(this.GetFieldValue(values, "pause"));
                string beginTime = this.GetSQLStringDateTimeValue(this.GetFieldValue(values, "beginTime"));
                string endTime = this.GetSQLStringDateTimeValue(this.GetFieldValue(values, "endTime"));
                // The insert is positional, so its 17 values must follow the add table's column
                // order: null, src1, des1, budget, pause, eight unset columns, beginTime, endTime
                // and two more unset columns. Example: planID -2 with des1 "name", budget "80" and
                // no pause gives values(null,-2,'name',80,null,null,...).
                sqlStr = string.Format("insert into {0} values(null,{1},'{2}',{3},{4},null,null,null,null,null,null,null,null,'{5}','{6}',null,null)",
                    tbName, planID, des1, budget, pause, beginTime, endTime);
                result = this.sqlite.ExecuteNonQuery(sqlStr);
            }
            return result;
        }

        /// <summary>
        /// 批量保存一级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要更新的列不在此字 
        /// 典中添加相应的值,如果更新的值为空,则应直接写为"空"</param>
        /// <param name="accName">客户账户名</param>
        /// <param name="planIDList">计划ID的集合</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveAddInfo_AD1(string curAccname, List<long> planIDList, Dictionary<string, string> values) {
            // Edits plan rows that already sit in the plan add table: each planID gets its own
            // UPDATE built by GetSaveUpdateAddInfoSQL_AD1 from the same values, and all run in one
            // transaction. Nothing is inserted, so an id with no add-table row changes nothing.
            // Returns -1 for null or empty values.
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(1, 1);
                tbName = this.GetDataTableName(accid, tbName);
                string sqlStr = string.Empty;
                List<string> sqlStrList = new List<string>();
                foreach (long planID in planIDList) {
                    sqlStr = this.GetSaveUpdateAddInfoSQL_AD1(tbName, planID, values);
                    sqlStrList.Add(sqlStr);
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量保存一级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要修改的列不在此字 
        /// 典中添加相应的值,如果修改的值为空,则应直接写为"空"</param>
        /// <param name="accName">客户账户名</param>
        /// <param name="planIDList">计划ID的集合</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdateInfo_AD1(string curAccname, List<long> planIDList,
            Dictionary<string, string> values) {
            // Records column changes for existing plans in the plan update table, which keeps one
            // row per (src1, opColName) holding the new value as text. For all listed plans it
            // first deletes earlier rows for the same columns, then inserts one row per plan and
            // column, so editing a column again replaces its pending value instead of adding a
            // second row.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(1, 2);
                tbName = this.GetDataTableName(accid, tbName);
                string sqlStr = string.Empty;
                string ids = string.Empty;
                // Builds the IN list of plan ids; e.g. [5,7] becomes "5,7" once the trailing comma
                // is trimmed.
                foreach (long id in planIDList) {
                    ids += id.ToString() + ",";
                }
                ids = ids.TrimEnd(',');
                string cols = string.Empty;
                // Column names go into a quoted, escaped IN list such as 'budget','pause'; the
                // same keys are then written as opColName in the inserts.
                foreach (string col in values.Keys) {
                    cols += "'" + GetSQLStringValue(col) + "',";
                }
                cols = cols.TrimEnd(',');
                List<string> sqlStrList = new List<string>();
                // The delete has to come before the inserts in the list, otherwise it would remove
                // the rows just inserted. Example: plans [5,7] with {budget:"100", pause:"1"} give
                // this delete and four inserts such as values(null,5,'budget','100').
                sqlStr = string.Format("delete from {0} where src1 in ({1}) and opColName in ({2})", tbName, ids, cols);
                sqlStrList.Add(sqlStr);
                foreach (long id in planIDList) {
                    foreach (string col in values.Keys) {
                        sqlStr = string.Format("insert into {0} values(null,{1},'{2}','{3}')", tbName, id,
                            GetSQLStringValue(col), GetSQLStringValue(values[col]));
                        sqlStrList.Add(sqlStr);
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量存储删除计划数据
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="planList">计划ID的集合:内部逻辑需要最好为[1:--[:1:1 :--] ; 2:--[:1:2 :--]:2:1 ..] 添加,修改的计划组合使用</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveDeleteInfo_AD1(string curAccname, List<long> planList) {
            // Marks plans as deleted. A positive id drops any pending column changes for that plan
            // from the plan update table and adds it to the plan delete table. A zero or negative
            // id is removed by src1 from the add tables of all four levels, taking its groups,
            // keywords and ideas with it. Example: [12, -3] yields two statements for 12 and four
            // for -3, all in one transaction.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                GlobalSetting global = GlobalSetting.GetInstance();
                // Each dictionary maps 1, 2 and 3 to that level's add, update and delete table
                // names (see InitDicTableName), so [2] and [3] below are the update and delete
                // tables.
                Dictionary<int, string> tNameDic_Plan = this.InitDicTableName(accid, global.Level_Plan);
                Dictionary<int, string> tNameDic_Group = this.InitDicTableName(accid, global.Level_Group);
                Dictionary<int, string> tNameDic_Keyword = this.InitDicTableName(accid, global.Level_Keyword);
                Dictionary<int, string> tNameDic_Idea = this.InitDicTableName(accid, global.Level_Idea);
                string sqlStr = string.Empty;
                foreach (long planList_key in planList) {
                    if (planList_key > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}", tNameDic_Plan[2],
                            planList_key));
                        // The delete table receives two positional values, null and the plan id.
                        sqlStrList.Add(string.Format("insert into {0} values(null,{1})", tNameDic_Plan[3],
                            planList_key));
                    } else {
                        // Zero or negative ids are cleared from the add tables of every level, so
                        // their child rows go too.
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}", tNameDic_Plan[1],
                            planList_key));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}", tNameDic_Group[1],
                            planList_key));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}", tNameDic_Keyword[1],
                            planList_key));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}", tNameDic_Idea[1],
                            planList_key));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量恢复计划数据
        /// </summary>
        /// <param name="accName">客户账户名</param>
        /// <param name="planIdList">计划ID的集合:内部逻辑需要最好为[1:--[:1:1 :--] ; 2:--[:1:2 :--]:2:1 ..] 添加,修改的计划组合使用</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchRestore_AD1(string curAccname, List<long> planIdList) {
            // Undoes pending plan edits. For a positive id both its update rows and its
            // delete-table row are removed, leaving no pending change for that plan. For a zero or
            // negative id the plan and all rows under it are removed from the four add tables, the
            // same statements BatchSaveDeleteInfo_AD1 issues for such ids.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                GlobalSetting global = GlobalSetting.GetInstance();
                Dictionary<int, string> tNameDic_Plan = this.InitDicTableName(accid, global.Level_Plan);
                Dictionary<int, string> tNameDic_Group = this.InitDicTableName(accid, global.Level_Group);
                Dictionary<int, string> tNameDic_Keyword = this.InitDicTableName(accid, global.Level_Keyword);
                Dictionary<int, string> tNameDic_Idea = this.InitDicTableName(accid, global.Level_Idea);
                string sqlStr = string.Empty;

                foreach (long planId in planIdList) {
                    if (planId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}",
                            tNameDic_Plan[2], planId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}",
                            tNameDic_Plan[3], planId));
                    } else {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}",
                            tNameDic_Plan[1], planId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}",
                            tNameDic_Group[1], planId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}",
                            tNameDic_Keyword[1], planId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1}",
                            tNameDic_Idea[1], planId));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量计划开启/暂停
        /// </summary>
        /// <param name="accName">客户账户名</param>
        /// <param name="planIdList">计划ID的集合:内部逻辑需要最好为[1:--[:1:1 :--] ; 2:--[:1:2 :--]:2:1 ..] 添加,修改的计划组合使用</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchEnable_AD1(string curAccname, List<long> planIdList, int pause) {
            // Sets the pause state of plans. For a positive id the pending 'pause' row in the plan
            // update table is replaced with one holding pause as quoted text; for a zero or
            // negative id the pause column of its add-table row is set directly as a number.
            // Example: pause 1 on [9, -4] gives a delete and an insert for 9 and one UPDATE for
            // -4.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                GlobalSetting global = GlobalSetting.GetInstance();
                Dictionary<int, string> tNameDic_Plan = this.InitDicTableName(accid, global.Level_Plan);
                string sqlStr = string.Empty;
                foreach (long planIdList_key in planIdList) {
                    if (planIdList_key > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and opColName='pause'", tNameDic_Plan[2],
                            planIdList_key));
                        sqlStrList.Add(string.Format("insert into {0} values(null,{1},'{2}','{3}')", tNameDic_Plan[2],
                            planIdList_key, "pause", pause));
                    } else {
                        // In this format string {2} is pause and {1} the plan id, so the argument
                        // order differs from the placeholders' order in the text.
                        sqlStrList.Add(string.Format("update {0} set pause={2} where src1={1}", tNameDic_Plan[1],
                            planIdList_key, pause));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 2012-10-19
        /// 保存添加的计划实体数据到指定的数据库表中时用sql
        /// </summary>
        /// <param name="values">要保存的计划实体{"实体的Name属性:数据库列名"}</param>
        private string GetSaveUpdateAddInfoSQL_AD1(string tableName, long planID, Dictionary<string, string> values) {
            // Builds one UPDATE for a plan add-table row from whichever of des1, budget, pause,
            // beginTime, endTime, schedule and regionTarget appear in values; other keys are
            // ignored. Returns an empty string for null or empty values.
            if (values == null || values.Count == 0) return string.Empty;
            string setStr = string.Empty;
            string sqlStr = string.Empty;

            // Columns are appended in a fixed order, each with a trailing comma that TrimEnd
            // removes at the end. Example: {budget:"50", des1:"A'B"} with planID -2 gives update T
            // set des1='A''B',budget=50 where src1=-2.
            if (values.ContainsKey("des1")) {
                setStr += string.Format("des1='{0}',", GetSQLStringValue(values["des1"]));
            }
            if (values.ContainsKey("budget")) {
                setStr += string.Format("budget={0},", GetSQLValue(values["budget"]));
            }
            if (values.ContainsKey("pause")) {
                setStr += string.Format("pause={0},", GetSQLValue(values["pause"]));
            }
            if (values.ContainsKey("beginTime")) {
                setStr += string.Format("beginTime='{0}',", GetSQLStringDateTimeValue(values["beginTime"]));
            }
            if (values.ContainsKey("endTime")) {
                setStr += string.Format("endTime='{0}',", GetSQLStringDateTimeValue(values["endTime"]));
            }
            if (values.ContainsKey("schedule")) {
                setStr += string.Format("schedule='{0}',", GetSQLStringValue(values["schedule"]));
            }
            if (values.ContainsKey("regionTarget")) {
                setStr += string.Format("regionTarget='{0}',", GetSQLStringValue(values["regionTarget"]));
            }
            setStr = setStr.TrimEnd(',');
            sqlStr = string.Format("update {0} set {2} where src1={1}",
                tableName, planID, setStr);
            return sqlStr;
        }

        /// <summary>
        /// 保存二级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要新增的列不在此字 
        /// 典中添加相应的值,如果新增的值为空,则应直接写为"空"</param>
        /// <param name="accName">客户账户名</param>
        /// <param name="unitId"></param>
        /// <param name="planId"></param>
        /// <returns>SQL语句影响的行数</returns>
        public int SaveAddInfo_AD2(string curAccname, long planId, long unitId, Dictionary<string, string> values) {
            // Inserts one group row into the group add table under planId and unitId, returning -1
            // for null or empty values and 0 when the account id is not positive.
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(2, 1);
                tbName = this.GetDataTableName(accid, tbName);
                string sqlStr = string.Empty;

                string des2 = GetSQLStringValue(this.GetFieldValue(values, "des2"));
                string maxPrice = this.GetSQLValue(this.GetFieldValue(values, "maxPrice"));
                string pause = this.GetSQLValue(this.GetFieldValue(values, "pause"));
                string negativeWords = GetSQLStringValue(this.GetFieldValue(values, "negativeWords"));
                string negativeWordsCount = this.GetSQLValue(this.GetFieldValue(values, "negativeWordsCount"));
                string exactNegativeWords = GetSQLStringValue(this.GetFieldValue(values, "exactNegativeWords"));
                string exactNegativeWordsCount = this.GetSQLValue(this.GetFieldValue(values, "exactNegativeWordsCount"));
                // Positional insert of ten values: null, src1, src2, des2, maxPrice, pause,
                // negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount;
                // the count arguments are {8} and {9}, after both word lists, so this order has to
                // follow the table's columns. Missing numbers become SQL null and missing text an
                // empty string.
                sqlStr = string.Format("insert into {0} values(null,{1},{2},'{3}',{4},{5},'{6}','{7}',{8},{9})",
                    tbName, planId, unitId, des2, maxPrice, pause, negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount);
                result = this.sqlite.ExecuteNonQuery(sqlStr);
            }
            return result;
        }

        /// <summary>
        /// 批量保存二级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要更新的列不在此字 
        /// 典中添加相应的值,如果更新的值为空,则应直接写为"空"</param>
        /// <param name="accName">客户账户名</param>
        /// <param name="groupList">planId_groupId的集合</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveAddInfo_AD2(string curAccname, List<string> groupList, Dictionary<string, string> values) {
            // Edits group rows already in the group add table. Each entry of groupList is a
            // "planId_groupId" key that gets its own UPDATE from the shared values, and all run in
            // one transaction. Returns -1 when values or groupList is null or empty.
            if (values == null || values.Count == 0 || groupList == null || groupList.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(2, 1);
                tbName = this.GetDataTableName(accid, tbName);
                long planId = 0; long groupId = 0;
                string[] planIdOrGroupIdArr = null;
                string sqlStr = string.Empty;

                List<string> sqlStrList = new List<string>();
                foreach (string groupKey in groupList) {
                    planId = 0; groupId = 0;
                    // A key must contain an underscore, since index [1] is read. Parts that fail
                    // to parse stay 0, so "-2_x" targets plan -2, group 0; "-2_-5" splits cleanly
                    // into -2 and -5 because '-' is not a separator.
                    planIdOrGroupIdArr = groupKey.Split('_');
                    long.TryParse(planIdOrGroupIdArr[0], out planId);
                    long.TryParse(planIdOrGroupIdArr[1], out groupId);
                    sqlStr = this.GetSaveUpdateAddInfoSQL_AD2(tbName, planId, groupId, values);
                    sqlStrList.Add(sqlStr);
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量保存二级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要修改的列不在此字 
        /// 典中添加相应的值,如果修改的值为空,则应直接写为"空"</param>
        /// <param name="accName">客户账户名</param>
        /// <param name="groupIdArr">planId_groupId的集合</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdateInfo_AD2(string curAccname, List<string> groupList, Dictionary<string, string> values) {
            // Same replace-then-insert scheme as BatchSaveUpdateInfo_AD1, keyed by (src1, src2):
            // per group one delete of the listed opColName rows, then one five-value insert per
            // column with the value as quoted text, all in one transaction.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(2, 2);
                tbName = this.GetDataTableName(accid, tbName);
                string cols = string.Empty;
                foreach (string col in values.Keys) {
                    cols += "'" + GetSQLStringValue(col) + "',";
                }
                cols = cols.TrimEnd(',');
                List<string> sqlStrList = new List<string>();
                string sqlStr = string.Empty;
                long planId = 0, groupId = 0;
                string[] planIdOrGroupIdArr = null;
                foreach (string groupKey in groupList) {
                    planId = 0; groupId = 0;
                    planIdOrGroupIdArr = groupKey.Split('_');
                    long.TryParse(planIdOrGroupIdArr[0], out planId);
                    long.TryParse(planIdOrGroupIdArr[1], out groupId);
                    // Each group's delete is queued before its own inserts, so only the new values
                    // remain for those columns.
                    sqlStr = string.Format("delete from {0} where src1 = {1} and src2 = {2} and opColName in ({3})",
                        tbName, planId, groupId, cols);
                    sqlStrList.Add(sqlStr);
                    foreach (string col in values.Keys) {
                        sqlStr = string.Format("insert into {0} values(null,{1},{2},'{3}','{4}')",
                            tbName, planId, groupId, GetSQLStringValue(col), GetSQLStringValue(values[col]));
                        sqlStrList.Add(sqlStr);
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量存储删除单元数据
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="groupList">planId_groupId的集合:内部逻辑需要最好为[1:--[:1:1 :--] ; 2:--[:1:2 :--]:2:1 ..] 添加,修改的计划组合使用</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveDeleteInfo_AD2(string curAccname, List<string> groupList) {
            // Marks groups as deleted from "planId_groupId" keys. A positive groupId drops its
            // pending changes from the group update table and records (planId, groupId) in the
            // group delete table; a zero or negative groupId is removed by src1 and src2 from the
            // group, keyword and idea add tables, together with its keywords and ideas.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, groupId = 0;
                string[] planIdOrGroupIdArr = null;

                GlobalSetting global = GlobalSetting.GetInstance();
                Dictionary<int, string> tNameDic_Group = this.InitDicTableName(accid, global.Level_Group);
                Dictionary<int, string> tNameDic_Keyword = this.InitDicTableName(accid, global.Level_Keyword);
                Dictionary<int, string> tNameDic_Idea = this.InitDicTableName(accid, global.Level_Idea);
                string sqlStr = string.Empty;
                foreach (string groupKey in groupList) {
                    planId = 0; groupId = 0;
                    planIdOrGroupIdArr = groupKey.Split('_');
                    long.TryParse(planIdOrGroupIdArr[0], out planId);
                    long.TryParse(planIdOrGroupIdArr[1], out groupId);
                    if (groupId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}", tNameDic_Group[2],
                            planId, groupId));
                        sqlStrList.Add(string.Format("insert into {0} values(null,{1},{2})", tNameDic_Group[3],
                            planId, groupId));
                    } else {
                        // The plan level is not touched here, so the parent plan row stays in its
                        // table.
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}", tNameDic_Group[1],
                            planId, groupId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}", tNameDic_Keyword[1],
                            planId, groupId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}", tNameDic_Idea[1],
                            planId, groupId));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量恢复单元数据
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="groupList">planId_groupId的集合:内部逻辑需要最好为[1:--[:1:1 :--] ; 2:--[:1:2 :--]:2:1 ..] 添加,修改的计划组合使用</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchRestore_AD2(string curAccname, List<string> groupList) {
            // Undoes pending group edits: a positive groupId loses both its update rows and its
            // delete-table row, while a zero or negative groupId is removed from the group,
            // keyword and idea add tables, the same statements BatchSaveDeleteInfo_AD2 issues for
            // it.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, groupId = 0;
                string[] planIdOrGroupIdArr = null;
                GlobalSetting global = GlobalSetting.GetInstance();
                Dictionary<int, string> tNameDic_Group = this.InitDicTableName(accid, global.Level_Group);
                Dictionary<int, string> tNameDic_Keyword = this.InitDicTableName(accid, global.Level_Keyword);
                Dictionary<int, string> tNameDic_Idea = this.InitDicTableName(accid, global.Level_Idea);
                string sqlStr = string.Empty;

                foreach (string groupKey in groupList) {
                    planId = 0; groupId = 0;
                    planIdOrGroupIdArr = groupKey.Split('_');
                    long.TryParse(planIdOrGroupIdArr[0], out planId);
                    long.TryParse(planIdOrGroupIdArr[1], out groupId);
                    if (groupId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}",
                            tNameDic_Group[2], planId, groupId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}",
                            tNameDic_Group[3], planId, groupId));
                    } else {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}",
                            tNameDic_Group[1], planId, groupId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}",
                            tNameDic_Keyword[1], planId, groupId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2}",
                            tNameDic_Idea[1], planId, groupId));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量单元的开启/暂停
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="groupList">planId_groupId的集合:内部逻辑需要最好为[1:--[:1:1 :--] ; 2:--[:1:2 :--]:2:1 ..] 添加,修改的计划组合使用</param>
        /// <param name="pause">是否暂停值:1:开启-1：暂停</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchEnable_AD2(string curAccname, List<string> groupList, int pause) {
            // Sets the pause state of groups. A positive groupId gets its 'pause' row in the group
            // update table replaced, the value stored as text; a zero or negative groupId has the
            // pause column of its add-table row set directly.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, groupId = 0;
                string[] planIdOrGroupIdArr = null;

                GlobalSetting global = GlobalSetting.GetInstance();
                Dictionary<int, string> tNameDic_Group = this.InitDicTableName(accid, global.Level_Group);
                string sqlStr = string.Empty;

                foreach (string groupKey in groupList) {
                    planId = 0; groupId = 0;
                    planIdOrGroupIdArr = groupKey.Split('_');
                    long.TryParse(planIdOrGroupIdArr[0], out planId);
                    long.TryParse(planIdOrGroupIdArr[1], out groupId);
                    if (groupId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and opColName='pause'", tNameDic_Group[2],
                            planId, groupId));
                        sqlStrList.Add(string.Format("insert into {0} values(null,{1},{2},'{3}','{4}')", tNameDic_Group[2],
                            planId, groupId, "pause", pause));
                    } else {
                        // Here {3} is pause and {1}, {2} are the plan and group ids.
                        sqlStrList.Add(string.Format("update {0} set pause={3} where src1={1} and src2 = {2} ", tNameDic_Group[1],
                            planId, groupId, pause));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 2012-10-19
        /// 保存添加的单元实体数据到指定的数据库表中时用sql
        /// </summary>
        private string GetSaveUpdateAddInfoSQL_AD2(string tableName, long planId, long unitId, Dictionary<string, string> values) {
            // Builds one UPDATE for a group add-table row from whichever of des2, maxPrice, pause,
            // negativeWords, exactNegativeWords, negativeWordsCount and exactNegativeWordsCount
            // appear in values. Numeric columns go through GetSQLValue, so a maxPrice of "1,5" is
            // written as null.
            if (values == null || values.Count == 0) return string.Empty;
            string setStr = string.Empty;
            string sqlStr = string.Empty;

            if (values.ContainsKey("des2")) {
                setStr += string.Format("des2='{0}',", GetSQLStringValue(values["des2"]));
            }
            if (values.ContainsKey("maxPrice")) {
                setStr += string.Format("maxPrice={0},", GetSQLValue(values["maxPrice"]));
            }
            if (values.ContainsKey("pause")) {
                setStr += string.Format("pause={0},", GetSQLValue(values["pause"]));
            }
            if (values.ContainsKey("negativeWords")) {
                setStr += string.Format("negativeWords='{0}',", GetSQLStringValue(values["negativeWords"]));
            }
            if (values.ContainsKey("exactNegativeWords")) {
                setStr += string.Format("exactNegativeWords='{0}',", GetSQLStringValue(values["exactNegativeWords"]));
            }
            if (values.ContainsKey("negativeWordsCount")) {
                setStr += string.Format("negativeWordsCount={0},", GetSQLValue(values["negativeWordsCount"]));
            }
            if (values.ContainsKey("exactNegativeWordsCount")) {
                setStr += string.Format("exactNegativeWordsCount={0},", GetSQLValue(values["exactNegativeWordsCount"]));
            }
            setStr = setStr.TrimEnd(',');
            sqlStr = string.Format("update {0} set {3} where src1={1} and src2 = {2}",
                tableName, planId, unitId, setStr);
            return sqlStr;
        }

        /// <summary>
        /// 保存三级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要新增的列不在此字 
        /// 典中添加相应的值,如果新增的值为空,则应直接写为"空"</param>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="unitId"></param>
        /// <param name="planId"></param>
        /// <returns>SQL语句影响的行数</returns>
        public int SaveAddInfo_AD3(string curAccname, long planID, long unitID, long kwID, Dictionary<string, string> values) {
            // Inserts one keyword row into the keyword add table (level 3, opType 1); returns -1
            // for null or empty values.
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(3, 1);
                tbName = this.GetDataTableName(accid, tbName);
                string sqlStr = string.Empty;

                string des3 = GetSQLStringValue(this.GetFieldValue(values, "des3"));
                string matchType = GetSQLStringValue(this.GetFieldValue(values, "matchType"));
                string price = GetSQLValue(this.GetFieldValue(values, "price"));
                string url = this.GetSQLStringValue(this.GetFieldValue(values, "url"));
                string pause = GetSQLValue(this.GetFieldValue(values, "pause"));

                // Positional insert of eleven values: null, src1, src2, src3, des3, matchType,
                // price, url, two unset columns and pause. Example: price "0.8", url "u" and no
                // pause end the list with 0.8,'u',null,null,null).
                sqlStr = string.Format("insert into {0} values(null,{1},{2},{3},'{4}','{5}',{6},'{7}',null,null,{8})",
                    tbName, planID, unitID, kwID, des3, matchType, price, url, pause);
                result = this.sqlite.ExecuteNonQuery(sqlStr);
            }
            return result;
        }

        /// <summary>
        /// 批量保存三级关键词属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要更新的列不在此字 
        /// 典中添加相应的值,如果更新的值为空,则应直接写为"空"</param>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">PlanOrUnit|planId_unitId||planId_unitId_ideaId</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveAddInfo_AD3(string curAccname, List<string> idList, Dictionary<string, string> values) {
            // Edits keyword rows already in the keyword add table from "planId_unitId_kwId" keys,
            // one UPDATE per key from the shared values, all in one transaction; the local ideaId
            // holds the third id part here. Returns -1 for null or empty values.
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(3, 1);
                tbName = this.GetDataTableName(accid, tbName);
                long planId = 0, unitId = 0, ideaId = 0;
                string[] planIdArr = null;
                string sqlStr = string.Empty;

                List<string> sqlStrList = new List<string>();
                foreach (string idOfKw in idList) {
                    planId = 0; unitId = 0; ideaId = 0;
                    // Each key needs at least three underscore-separated parts, since index [2] is
                    // read; parts that fail to parse stay 0.
                    planIdArr = idOfKw.Split('_');
                    long.TryParse(planIdArr[0], out planId);
                    long.TryParse(planIdArr[1], out unitId);
                    long.TryParse(planIdArr[2], out ideaId);
                    sqlStr = this.GetSaveUpdateAddInfoSQL_AD3(tbName, planId, unitId, ideaId, values);
                    sqlStrList.Add(sqlStr);
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量保存三级关键词修改属性数据到指定的数据库表中
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">planId_unitId_kwId的集合</param>
        /// <param name="values">要保存的值对象集合{"数据库列名:实际值"}</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdateInfo_AD3(string curAccname, List<string> idList, Dictionary<string, string> values) {
            // Delegates to the list-based BatchSaveUpdateInfo_Level3 with level 3, so the keyword
            // update table gets the delete-then-insert treatment per key and column.
            return this.BatchSaveUpdateInfo_Level3(curAccname, 3, idList, values);
        }

        /// <summary>
        /// 批量修改关键词的出价
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">planId_unitId_kwId的集合</param>
        /// <param name="price">出价</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdatePrice_AD3(string curAccname, List<string> idList, double price) {
            // Sets one bid for many keywords from "planId_unitId_kwId" keys. A positive kwId has
            // its 'price' row in the keyword update table replaced; a zero or negative kwId has
            // the price column of its add-table row set. The bid is written with two decimals by
            // ToString("F2"), e.g. 1.5 becomes 1.50.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, unitId = 0, kwId = 0;
                string[] idArr = null;

                Dictionary<int, string> tNameDic_Keyword = this.InitDicTableName(accid, GlobalSetting.GetInstance().Level_Keyword);
                foreach (string id in idList) {
                    planId = 0; unitId = 0; kwId = 0;
                    idArr = id.Split('_');
                    long.TryParse(idArr[0], out planId);
                    long.TryParse(idArr[1], out unitId);
                    long.TryParse(idArr[2], out kwId);
                    if (kwId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3} and opColName = 'price'", tNameDic_Keyword[2],
                            planId, unitId, kwId));
                        // The update table stores the price as quoted text, while the add table
                        // below receives it as an unquoted number.
                        sqlStrList.Add(string.Format("insert into {0} values(null, {1}, {2}, {3}, '{4}', '{5}')", tNameDic_Keyword[2],
                            planId, unitId, kwId, "price", price.ToString("F2")));
                    } else {
                        sqlStrList.Add(string.Format("update {0} set price={4} where src1={1} and src2 = {2} and src3 = {3}", tNameDic_Keyword[1],
                            planId, unitId, kwId, price.ToString("F2")));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 2012-10-19
        /// 保存添加的关键词实体数据到指定的数据库表中时按条件批量更新属性
        /// </summary>
        private string GetSaveUpdateAddInfoSQL_AD3(string tableName, long planID, long unitID, long kwID, Dictionary<string, string> values) {
            // Builds one UPDATE for a keyword add-table row from whichever of des3, matchType,
            // price, url and pause appear in values. Example: {price:"2", matchType:"EXACT"} on
            // ids (-1,-2,-3) gives update T set matchType='EXACT',price=2 where src1=-1 and src2 =
            // -2 and src3 = -3.
            if (values == null || values.Count == 0) return string.Empty;
            string setStr = string.Empty;
            string sqlStr = string.Empty;

            if (values.ContainsKey("des3")) {
                setStr += string.Format("des3='{0}',", GetSQLStringValue(values["des3"]));
            }
            if (values.ContainsKey("matchType")) {
                setStr += string.Format("matchType='{0}',", GetSQLStringValue(values["matchType"]));
            }
            if (values.ContainsKey("price")) {
                setStr += string.Format("price={0},", GetSQLValue(values["price"]));
            }
            if (values.ContainsKey("url")) {
                setStr += string.Format("url='{0}',", GetSQLStringValue(values["url"]));
            }
            if (values.ContainsKey("pause")) {
                setStr += string.Format("pause={0},", GetSQLValue(values["pause"]));
            }
            setStr = setStr.TrimEnd(',');
            sqlStr = string.Format("update {0} set {4} where src1={1} and src2 = {2} and src3 = {3}",
                tableName, planID, unitID, kwID, setStr);
            return sqlStr;
        }

        /// <summary>
        /// 保存三级句子属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要更新的列不在此字 
        /// 典中添加相应的值,如果更新的值为空,则应直接写为"空"</param>
        /// <param name="curAccname">客户账户名</param>
        /// <returns>SQL语句影响的行数</returns>
        public int SaveAddInfo_Idea(string curAccname, long planID, long unitID, long ideaID, Dictionary<string, string> values) {
            // Inserts one idea row into the idea add table (level 4, opType 1); returns -1 for
            // null or empty values.
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(4, 1);
                tbName = this.GetDataTableName(accid, tbName);
                string sqlStr = string.Empty;

                string des3 = GetSQLStringValue(this.GetFieldValue(values, "des3"));
                string des4 = GetSQLStringValue(this.GetFieldValue(values, "des4"));
                string des5 = GetSQLStringValue(this.GetFieldValue(values, "des5"));
                string url = this.GetSQLStringValue(this.GetFieldValue(values, "url"));
                string displayUrl = this.GetSQLStringValue(this.GetFieldValue(values, "displayUrl"));
                string pause = GetSQLValue(this.GetFieldValue(values, "pause"));

                // Positional insert of twelve values: null, src1, src2, src3, des3, des4, des5,
                // url, displayUrl, two unset columns and pause; text is quoted and escaped, pause
                // is a number or null.
                sqlStr = string.Format("insert into {0} values(null,{1},{2},{3},'{4}','{5}','{6}','{7}','{8}',null,null,{9})",
                    tbName, planID, unitID, ideaID, des3, des4, des5, url, displayUrl, pause);
                result = this.sqlite.ExecuteNonQuery(sqlStr);
            }
            return result;
        }

        /// <summary>
        /// 批量保存三级句子属性数据到指定的数据库表中
        /// </summary>
        /// <param name="value">要保存的值对象集合{"数据库列名:实际值"},不需要更新的列不在此字 
        /// 典中添加相应的值,如果更新的值为空,则应直接写为"空"</param>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">PlanOrUnit|planId_unitId||planId_unitId_ideaId</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveAddInfo_Idea(string curAccname, List<string> idList, Dictionary<string, string> values) {
            // Edits idea rows already in the idea add table from "planId_unitId_ideaId" keys, one
            // UPDATE per key built by GetSaveUpdateAddInfoSQL_Idea from the shared values, all in
            // one transaction.
            if (values == null || values.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(4, 1);
                tbName = this.GetDataTableName(accid, tbName);
                long planId = 0, unitId = 0, ideaId = 0;
                string[] planIdArr = null;
                string sqlStr = string.Empty;

                List<string> sqlStrList = new List<string>();
                foreach (string id in idList) {
                    planId = 0; unitId = 0; ideaId = 0;
                    planIdArr = id.Split('_');
                    long.TryParse(planIdArr[0], out planId);
                    long.TryParse(planIdArr[1], out unitId);
                    long.TryParse(planIdArr[2], out ideaId);
                    sqlStr = this.GetSaveUpdateAddInfoSQL_Idea(tbName, planId, unitId, ideaId, values);
                    sqlStrList.Add(sqlStr);
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量保存三级句子修改属性数据到指定的数据库表中
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">planId_unitId_ideaId的集合</param>
        /// <param name="values">要保存的值对象集合{"数据库列名:实际值"}</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdateInfo_Idea(string curAccname, List<string> idList, Dictionary<string, string> values) {
            // Delegates to the list-based BatchSaveUpdateInfo_Level3 with level 4, the idea update
            // table.
            return this.BatchSaveUpdateInfo_Level3(curAccname, 4, idList, values);
        }

        /// <summary>
        /// 2012-10-19
        /// 保存添加的句子实体数据到指定的数据库表中时按条件批量更新属性
        /// </summary>
        private string GetSaveUpdateAddInfoSQL_Idea(string tableName, long planID, long unitID,
            long ideaID, Dictionary<string, string> values) {
            // Builds one UPDATE for an idea add-table row from whichever of des3, des4, des5, url,
            // displayUrl and pause appear in values; other keys are ignored.
            if (values == null || values.Count == 0) return string.Empty;
            string setStr = string.Empty;
            string sqlStr = string.Empty;

            if (values.ContainsKey("des3")) {
                setStr += string.Format("des3='{0}',", GetSQLStringValue(values["des3"]));
            }
            if (values.ContainsKey("des4")) {
                setStr += string.Format("des4='{0}',", GetSQLStringValue(values["des4"]));
            }
            if (values.ContainsKey("des5")) {
                setStr += string.Format("des5='{0}',", GetSQLStringValue(values["des5"]));
            }
            if (values.ContainsKey("url")) {
                setStr += string.Format("url='{0}',", GetSQLStringValue(values["url"]));
            }
            if (values.ContainsKey("displayUrl")) {
                setStr += string.Format("displayUrl='{0}',", GetSQLStringValue(values["displayUrl"]));
            }
            if (values.ContainsKey("pause")) {
                setStr += string.Format("pause={0},", GetSQLValue(values["pause"]));
            }
            setStr = setStr.TrimEnd(',');
            sqlStr = string.Format("update {0} set {4} where src1={1} and src2 = {2} and src3 = {3}",
                tableName, planID, unitID, ideaID, setStr);
            return sqlStr;
        }



        /// <summary>
        /// 批量存储删除关键词/句子数据
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">PlanOrUnit|planId_unitId||planId_unitId_ideaId</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveDeleteInfo_Level3(string curAccname, List<string> idList, int level) {

            // Marks keywords (level 3) or ideas (level 4) as deleted from "planId_unitId_id" keys.
            // A positive third id drops its update rows and is written to the level's delete
            // table; otherwise only the level's add-table row is removed, since nothing is stored
            // beneath these levels.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, unitId = 0, ideaId = 0;
                string[] planIdArr = null;

                Dictionary<int, string> tNameDic_Level = this.InitDicTableName(accid, level);
                string sqlStr = string.Empty;
                foreach (string id in idList) {
                    planId = 0; unitId = 0; ideaId = 0;
                    planIdArr = id.Split('_');
                    long.TryParse(planIdArr[0], out planId);
                    long.TryParse(planIdArr[1], out unitId);
                    long.TryParse(planIdArr[2], out ideaId);
                    // Only the third id decides the branch; planId and unitId are just copied into
                    // the WHERE clause and the delete-table row.
                    if (ideaId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3}", tNameDic_Level[2],
                            planId, unitId, ideaId));
                        sqlStrList.Add(string.Format("insert into {0} values(null, {1}, {2}, {3})", tNameDic_Level[3],
                            planId, unitId, ideaId));
                    } else {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3}", tNameDic_Level[1],
                            planId, unitId, ideaId));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量恢复关键词/句子数据
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">PlanOrUnit|planId_unitId||planId_unitId_ideaId</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchRestore_Level3(string curAccname, List<string> idList, int level) {
            // Undoes pending keyword or idea edits: a positive third id loses its update rows and
            // its delete-table row, while a zero or negative one is removed from the level's add
            // table.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, unitId = 0, ideaId = 0;
                string[] planIdArr = null;
                Dictionary<int, string> tNameDic_Level = this.InitDicTableName(accid, level);
                string sqlStr = string.Empty;
                foreach (string id in idList) {
                    planId = 0; unitId = 0; ideaId = 0;
                    planIdArr = id.Split('_');
                    long.TryParse(planIdArr[0], out planId);
                    long.TryParse(planIdArr[1], out unitId);
                    long.TryParse(planIdArr[2], out ideaId);
                    if (ideaId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3}", tNameDic_Level[2],
                            planId, unitId, ideaId));
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3}", tNameDic_Level[3],
                            planId, unitId, ideaId));
                    } else {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3}", tNameDic_Level[1],
                            planId, unitId, ideaId));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量关键词/句子的启用/暂停
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">PlanOrUnit|planId_unitId||planId_unitId_ideaId</param>
        /// <param name="pause">是否暂停值:1:开启-1：暂停</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchEnable_Level3(string curAccname, List<string> idList, int level, int pause) {
            // Sets pause for keywords or ideas. A positive third id gets its 'pause' row in the
            // update table replaced, the value stored as text; a zero or negative one has the
            // pause column of its add-table row set directly.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                List<string> sqlStrList = new List<string>();
                long planId = 0, unitId = 0, ideaId = 0;
                string[] planIdArr = null;

                Dictionary<int, string> tNameDic_Level = this.InitDicTableName(accid, level);
                string sqlStr = string.Empty;
                foreach (string id in idList) {
                    planId = 0; unitId = 0; ideaId = 0;
                    planIdArr = id.Split('_');
                    long.TryParse(planIdArr[0], out planId);
                    long.TryParse(planIdArr[1], out unitId);
                    long.TryParse(planIdArr[2], out ideaId);
                    if (ideaId > 0) {
                        sqlStrList.Add(string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3} and opColName = 'pause'", tNameDic_Level[2],
                            planId, unitId, ideaId));
                        sqlStrList.Add(string.Format("insert into {0} values(null, {1}, {2}, {3}, '{4}', '{5}')", tNameDic_Level[2],
                            planId, unitId, ideaId, "pause", pause));
                    } else {
                        sqlStrList.Add(string.Format("update {0} set pause={4} where src1={1} and src2 = {2} and src3 = {3}", tNameDic_Level[1],
                            planId, unitId, ideaId, pause));
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        #endregion

        #region ----------------番茄二次更新及删除本地优化数据数据表---- ------------

        /// <summary>
        /// 保存本地更新数据表中的计划数据
        /// </summary>
        /// <param name="planList"></param>
        public void AddPlanDataToDB(List<Entity.Plan> planList) {
            // Inserts plans into the account's plan data table, the "AD1" base name resolved by
            // GetDataTableName, with one parameterized INSERT per plan sent as one transaction.
            // Every row starts with pause 0 and carries the plan's region and schedule strings and
            // its start and end dates in sortable "s" format. The account comes from
            // GlobalSetting, not from a name argument; a null list returns at once.
            try {
                if (planList == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string insertStr = null;
                string name = null;
                string negativeWords = null;
                string exactNegativeWords = null;
                double budget = 0.00;
                long planId = 0;
                int status = 0;
                DateTime startDate = DateTime.MinValue;
                DateTime endDate = DateTime.MinValue;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "AD1");

                foreach (Entity.Plan plan in planList) {
                    //处理计划的名称
                    planId = plan.PlanId;
                    name = plan.PlanName;
                    // The budget is rounded by RoundDouble; a rounded value of 0 or less is bound
                    // as null rather than 0.
                    budget = AG360Utility.GetInstance().RoundDouble(plan.Budget);
                    status = 0;
                    string regionStr = plan.RegionStr;
                    string scheduleStr = plan.ScheduleStr;
                    startDate = plan.StartDate;
                    endDate = plan.EndDate;
                    insertStr = "INSERT INTO " + perfixStr + " (cid ,accid ,src1,des1,budget,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,excludeIp,regionTarget,schedule,budgetOffLineTime,beginTime,endTime,device,priceRatio) VALUES (@cid ,@accid ,@src1,@des1,@budget,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@excludeIp,@regionTarget,@schedule,@budgetOffLineTime,@beginTime,@endTime,@device,@priceRatio)";
                    // negativeWordsCount and exactNegativeWordsCount use the (name, DbType)
                    // constructor, so they carry a type but no value.
                    SQLiteParameter[] paraArr = new SQLiteParameter[]{
                        new SQLiteParameter("cid",GlobalSetting.GetInstance().QihooAccount.Cid),
                        new SQLiteParameter("accid",GlobalSetting.GetInstance().QihooAccount.Accid),
                        new SQLiteParameter("src1",planId),
                        new SQLiteParameter("des1",name),
                        new SQLiteParameter("budget",budget>0?budget:(object)null),
                        new SQLiteParameter("pause",status),
                        new SQLiteParameter("negativeWords",null),
                        new SQLiteParameter("exactNegativeWords",null),
                        new SQLiteParameter("negativeWordsCount",DbType.AnsiString),
                        new SQLiteParameter("exactNegativeWordsCount",DbType.AnsiString),
                        new SQLiteParameter("excludeIp",null),
                        new SQLiteParameter("regionTarget",regionStr),
                        new SQLiteParameter("schedule",scheduleStr),
                        new SQLiteParameter("budgetOffLineTime",null),
                        new SQLiteParameter("beginTime",startDate.ToString("s")),
                        new SQLiteParameter("endTime",endDate.ToString("s")),
                        new SQLiteParameter("device",null),
                        new SQLiteParameter("priceRatio",null)
                    };
                    // sqlList and para grow in step, so the statement at index i is bound with the
                    // parameter array at index i; any change must keep the two lists aligned.
                    sqlList.Add(insertStr);
                    para.Add(paraArr);
                }

                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());

            } catch (Exception ex) {
                // The exception is logged and not rethrown, so the method returns normally after a
                // failure.
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改本地更新数据表中的计划数据
        /// </summary>
        /// <param name="planList"></param>
        public void UpdatePlanDataToDB(List<Entity.Plan> planList) {
            // Updates plan rows in the account's plan data table, writing only fields that carry a
            // value: des1 when PlanName is non-empty, budget when the rounded budget is 0 or more,
            // pause only when PauseStatus is 1, region and schedule when their Specified flags are
            // set, and dates other than DateTime.MinValue. Each plan gets its own SET clause and
            // parameter list, all sent in one transaction.
            try {
                if (planList == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string insertStr = null;
                string setStr = null;
                string name = null;
                double budget = 0.00;
                long planId = 0;
                int status = 0;
                DateTime startDate = DateTime.MinValue;
                DateTime endDate = DateTime.MinValue;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter> paraList = null;
                SQLiteParameter para1 = null;
                SQLiteParameter para2 = null;
                SQLiteParameter para3 = null;
                SQLiteParameter para4 = null;
                SQLiteParameter para5 = null;
                SQLiteParameter para6 = null;
                SQLiteParameter para7 = null;
                SQLiteParameter para8 = null;
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "AD1");

                foreach (Entity.Plan plan in planList) {
                    setStr = string.Empty;
                    //处理计划的名称
                    paraList = new List<SQLiteParameter>();
                    planId = plan.PlanId;
                    budget = AG360Utility.GetInstance().RoundDouble(plan.Budget);
                    // status is 1 when Pause is true and 0 otherwise; it is written only when
                    // PauseStatus is 1.
                    status = (plan.Pause ? 1 : 0);
                    string regionStr = plan.RegionStr;
                    string scheduleStr = plan.ScheduleStr;
                    startDate = plan.StartDate;
                    endDate = plan.EndDate;
                    para1 = new SQLiteParameter("src1", planId);
                    paraList.Add(para1);
                    if (!string.IsNullOrEmpty(plan.PlanName)) {
                        setStr = "des1 = @des1,";
                        para2 = new SQLiteParameter("des1", plan.PlanName);
                        paraList.Add(para2);
                    }
                    if (budget >= 0) {
                        setStr += "budget = @budget,";
                        para3 = new SQLiteParameter("budget", budget);
                        paraList.Add(para3);
                    }
                    if (plan.PauseStatus == 1) {
                        setStr += "pause = @pause,";
                        para4 = new SQLiteParameter("pause", status);
                        paraList.Add(para4);
                    }
                    if (plan.RegionTargetSpecified) {
                        setStr += "regionTarget = @regionTarget,";
                        para5 = new SQLiteParameter("regionTarget", regionStr);
                        paraList.Add(para5);
                    }
                    if (plan.ScheduleSpecified) {
                        setStr += "schedule = @schedule,";
                        para6 = new SQLiteParameter("schedule", scheduleStr);
                        paraList.Add(para6);
                    }
                    // Unlike AddPlanDataToDB, the dates are bound as DateTime values rather than
                    // "s"-formatted strings.
                    if (startDate != DateTime.MinValue) {
                        setStr += "beginTime = @beginTime,";
                        para7 = new SQLiteParameter("beginTime", startDate);
                        paraList.Add(para7);
                    }
                    if (endDate != DateTime.MinValue) {
                        setStr += "endTime = @endTime,";
                        para8 = new SQLiteParameter("endTime", endDate);
                        paraList.Add(para8);
                    }

                    // Example: a plan named "A" with budget 30 after rounding and nothing else set
                    // gives UPDATE T SET des1 = @des1,budget = @budget WHERE src1= @src1.
                    sqlStr = string.Format(@"UPDATE {0} SET " + setStr.TrimEnd(',') + " WHERE src1= @src1", perfixStr);
                    sqlList.Add(sqlStr);
                    para.Add(paraList.ToArray());
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除优化中心的计划本地数据库数据
        /// </summary>
        public void DelPlanDataToDB(long planID) {
            // Deletes a plan by src1 from the plan, group, keyword and idea data tables, whose
            // names are built as prefix, "_" and account id without going through
            // GetDataTableName. The four statements run one by one outside a transaction, so if
            // one throws the later ones are skipped and the exception is logged.
            try {
                int accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                string sqlStr = string.Format(@"DELETE FROM AD1_{0} WHERE src1 = {1}", accid, planID);
                this.sqlite.ExecuteNonQuery(sqlStr);
                sqlStr = string.Format(@"DELETE FROM AD2_{0} WHERE src1 = {1}", accid, planID);
                this.sqlite.ExecuteNonQuery(sqlStr);
                sqlStr = string.Format(@"DELETE FROM AD3_{0} WHERE src1 = {1}", accid, planID);
                this.sqlite.ExecuteNonQuery(sqlStr);
                sqlStr = string.Format(@"DELETE FROM Idea_{0} WHERE src1 = {1}", accid, planID);
                this.sqlite.ExecuteNonQuery(sqlStr);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除本地优化中心的计划本地数据库数据
        /// </summary>
        public void DelLocalPlanDataToDB(long planID, string tName) {
            // Deletes a plan's row from the plan table for the given operation suffix: tName goes
            // between "AD1_OpInfo_" and the account id, so "Update" with account 57 targets
            // AD1_OpInfo_Update_57. Group, keyword and idea rows are not touched.
            try {
                string tableName = "AD1_OpInfo_" + tName + "_" + GlobalSetting.GetInstance().QihooAccount.Accid;
                string sqlStr = string.Format(@"DELETE FROM {0} WHERE src1 = {1}", tableName, planID);
                this.sqlite.ExecuteNonQuery(sqlStr);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// 保存本地更新数据表中的单元数据
        /// </summary>
        /// <param name="unitList"></param>
        public void AddUnitDataToDB(List<SEUnit> unitList) {
            // Inserts units into the account's group data table ("AD2") with one parameterized
            // INSERT per unit in one transaction. Negative word arrays are flattened by
            // GetUnitNegative, pause starts at 0, and a rounded maxPrice of 0 or less is bound as
            // null. A null list returns at once; exceptions are logged.
            try {
                if (unitList == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string insertStr = null;
                string name = null;
                string negativeWords = null;
                string exactNegativeWords = null;
                double maxprice = 0.00;
                long planId = 0;
                long unitId = 0;
                int status = 0;
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "AD2");

                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();

                foreach (SEUnit unit in unitList) {
                    //处理单元的名称
                    planId = unit.PlanId;
                    unitId = unit.UnitId;
                    name = unit.UnitName;
                    maxprice = AG360Utility.GetInstance().RoundDouble(unit.MaxPrice);
                    status = 0;
                    GetUnitNegative(unit, out negativeWords, out exactNegativeWords);

                    insertStr = "INSERT INTO " + perfixStr + " (cid ,accid ,src1,src2,des2,maxPrice,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount) VALUES (@cid ,@accid ,@src1,@src2,@des2,@maxPrice,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount)";
                    // The two count parameters use the (name, DbType) constructor and so carry no
                    // value.
                    SQLiteParameter[] paraArr = new SQLiteParameter[]{
                        new SQLiteParameter("cid",GlobalSetting.GetInstance().QihooAccount.Cid),
                        new SQLiteParameter("accid",GlobalSetting.GetInstance().QihooAccount.Accid),
                        new SQLiteParameter("src1",planId),
                        new SQLiteParameter("src2",unitId),
                        new SQLiteParameter("des2",name),
                        new SQLiteParameter("maxPrice",maxprice>0?maxprice:(object)null),
                        new SQLiteParameter("pause",status),
                        new SQLiteParameter("negativeWords",negativeWords),
                        new SQLiteParameter("exactNegativeWords",exactNegativeWords),
                        new SQLiteParameter("negativeWordsCount",DbType.AnsiString),
                        new SQLiteParameter("exactNegativeWordsCount",DbType.AnsiString)
                    };
                    sqlList.Add(insertStr);
                    para.Add(paraArr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新本地更新数据表中的单元数据
        /// </summary>
        /// <param name="unitList"></param>
        public void UpdateUnitDataToDB(List<SEUnit> unitList) {
            // Updates units in the group data table, always writing all five of des2, maxPrice,
            // pause, negativeWords and exactNegativeWords, unlike the plan and keyword updates
            // that write only set fields; an empty word array therefore writes null, and maxPrice
            // is written even when 0.
            try {
                if (unitList == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string setStr = null;
                string name = null;
                double maxprice = 0.00;
                long planId = 0;
                long unitId = 0;
                int status = 0;
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "AD2");

                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                string negativeWords = null;
                string exactNegativeWords = null;

                foreach (SEUnit unit in unitList) {
                    //处理单元的名称
                    planId = unit.PlanId;
                    unitId = unit.UnitId;
                    status = (unit.Pause ? 1 : 0);
                    maxprice = AG360Utility.GetInstance().RoundDouble(unit.MaxPrice);
                    GetUnitNegative(unit, out negativeWords, out exactNegativeWords);

                    sqlStr = string.Format(@"UPDATE {0} SET des2 = @des2,maxPrice = @maxPrice,pause = @pause,negativeWords = @negativeWords,exactNegativeWords = @exactNegativeWords WHERE src1=@src1 AND src2 = @src2", perfixStr);

                    SQLiteParameter[] paraArr = new SQLiteParameter[]{
                        new SQLiteParameter("src1",planId),
                        new SQLiteParameter("src2",unitId),
                        new SQLiteParameter("des2",unit.UnitName),
                        new SQLiteParameter("maxPrice",maxprice),
                        new SQLiteParameter("pause",status),
                        new SQLiteParameter("negativeWords",negativeWords),
                        new SQLiteParameter("exactNegativeWords",exactNegativeWords)
                    };
                    sqlList.Add(sqlStr);
                    para.Add(paraArr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除优化中心的单元本地数据库数据
        /// </summary>
        public void DelUnitDataToDB(long planID, long unitID) {
            // Deletes a unit by (src1, src2) from the group, keyword and idea data tables with
            // three separate statements outside a transaction; a failure stops the remaining
            // deletes and is logged.
            try {
                int accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                string sqlStr = string.Format(@"DELETE FROM AD2_{0} WHERE src1 = {1} AND src2 = {2}", accid, planID, unitID);
                this.sqlite.ExecuteNonQuery(sqlStr);
                sqlStr = string.Format(@"DELETE FROM AD3_{0} WHERE src1 = {1} AND src2 = {2}", accid, planID, unitID);
                this.sqlite.ExecuteNonQuery(sqlStr);
                sqlStr = string.Format(@"DELETE FROM Idea_{0} WHERE src1 = {1} AND src2 = {2}", accid, planID, unitID);
                this.sqlite.ExecuteNonQuery(sqlStr);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除本地优化中心的单元本地数据库数据
        /// </summary>
        public void DelLocalUnitDataToDB(long planID, long unitID, string tName) {
            // Deletes one unit row from the group table for the given operation suffix, e.g. tName
            // "Delete" with account 57 gives AD2_OpInfo_Delete_57; keyword and idea rows stay.
            try {
                string tableName = "AD2_OpInfo_" + tName + "_" + GlobalSetting.GetInstance().QihooAccount.Accid;
                string sqlStr = string.Format(@"DELETE FROM {0} WHERE src1 = {1} AND src2 = {2}", tableName, planID, unitID);
                this.sqlite.ExecuteNonQuery(sqlStr);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Joins the unit's negative and exact negative words with '|'. Example: ["a","b"] gives
        /// "a|b"; a null or empty array leaves the output null.
        /// </summary>
        private void GetUnitNegative(SEUnit unit, out string negativeWords, out string exactNegativeWords) {
            negativeWords = null;
            exactNegativeWords = null;
            if (unit.NegativeWords != null && unit.NegativeWords.Length > 0) {
                foreach (string nw in unit.NegativeWords) {
                    negativeWords += nw + "|";
                }
                // Appending to a null string starts from empty, so only the final trailing '|'
                // needs trimming.
                negativeWords = negativeWords.TrimEnd('|');
            }
            if (unit.ExactNegativeWords != null && unit.ExactNegativeWords.Length > 0) {
                foreach (string enw in unit.ExactNegativeWords) {
                    exactNegativeWords += enw + "|";
                }
                exactNegativeWords = exactNegativeWords.TrimEnd('|');
            }
        }

        /// <summary>
        /// 添加关键词表数据
        /// </summary>
        /// <param name="kwList"></param>
        /// <param name="suckwIDList"></param>
        public void AddKeywordDataToDB(List<SEKeyword> kwList, List<long> suckwIDList, CLService clService) {
            // Inserts keywords into the account's keyword data table ("AD3") in one transaction.
            // Match types are translated to BROAD, PHRASE or EXACT, with PHRASE used when the
            // label is not recognized, and a rounded price of 0 or less is bound as null. Each
            // row's status label comes from the keywords fetched by id; a keyword with no match
            // gets a null status. Returns at once if any argument is null.
            try {
                if (kwList == null || suckwIDList == null || clService == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string insertStr = null;
                string word = null;
                string url = null;
                string trackingUrl = null;
                double price = 0.00;
                long planId = 0;
                long unitId = 0;
                long kwId = 0;
                int status = 0;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "AD3");
                // Fetched once for the whole list, so each keyword's status lookup below is a
                // linear search of this array.
                SEKeyword[] arrSEKeyword = this.GetKeywordById(suckwIDList.ToArray(), clService);

                foreach (SEKeyword kw in kwList) {
                    //处理关键词的内容
                    planId = kw.PlanId;
                    unitId = kw.UnitId;
                    kwId = kw.KeywordId;
                    word = kw.Keyword;
                    string matchtype = TransMatchTypeToEg(kw.MatchType);
                    price = AG360Utility.GetInstance().RoundDouble(kw.Price);
                    // url and trackingUrl both come from PcDestinationUrl, so the crossed binding
                    // of the url and trackingUrl parameters below still stores the same value in
                    // both columns.
                    url = kw.PcDestinationUrl;
                    trackingUrl = kw.PcDestinationUrl;
                    status = 0;
                    string wordstatus = GetCurkwStatus(arrSEKeyword, kw, clService);

                    insertStr = "INSERT INTO " + perfixStr + " (cid, accid, src1, src2, src3, des3, matchType, price, url, trackingUrl,mobileDestinationUrl, pause, quality,mobilequality ,status)  VALUES (@cid, @accid, @src1, @src2, @src3, @des3, @matchType, @price, @url, @trackingUrl,@mobileDestinationUrl, @pause, @quality,@mobilequality ,@status)";
                    SQLiteParameter[] paraArr = new SQLiteParameter[]{
                        new SQLiteParameter("cid",GlobalSetting.GetInstance().QihooAccount.Cid),
                        new SQLiteParameter("accid",GlobalSetting.GetInstance().QihooAccount.Accid),
                        new SQLiteParameter("src1",planId),
                        new SQLiteParameter("src2",unitId),
                        new SQLiteParameter("src3",kwId),
                        new SQLiteParameter("des3",word),
                        new SQLiteParameter("matchType",matchtype==null?"PHRASE":matchtype),
                        new SQLiteParameter("price",price>0?price:(object)null),
                        new SQLiteParameter("url",trackingUrl),
                        new SQLiteParameter("trackingUrl",url),
                        new SQLiteParameter("mobileDestinationUrl",null),
                        new SQLiteParameter("pause",status),
                        new SQLiteParameter("quality",null),
                        new SQLiteParameter("mobilequality",null),
                        new SQLiteParameter("status",wordstatus)
                    };
                    sqlList.Add(insertStr);
                    para.Add(paraArr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新关键词表数据
        /// </summary>
        /// <param name="kwList"></param>
        public void UpdateKeywordDataToDB(List<SEKeyword> kwList) {
            // Updates keyword rows in the keyword data table from set fields only: matchType when
            // it translates, price when above 0 after rounding, url when non-empty, and pause only
            // when PauseStatus is 1; ids are bound as src1, src2 and src3.
            try {
                if (kwList == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string setStr = null;
                string word = null;
                string url = null;
                double price = 0.00;
                long planId = 0;
                long unitId = 0;
                long id = 0;
                int status = 0;
                SQLiteParameter para1 = null;
                SQLiteParameter para2 = null;
                SQLiteParameter para3 = null;
                SQLiteParameter para4 = null;
                SQLiteParameter para5 = null;
                SQLiteParameter para6 = null;
                SQLiteParameter para7 = null;
                SQLiteParameter para8 = null;
                List<SQLiteParameter> paraList = null;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "AD3");

                foreach (SEKeyword kw in kwList) {
                    setStr = string.Empty;
                    //处理关键词的内容
                    planId = kw.PlanId;
                    unitId = kw.UnitId;
                    id = kw.KeywordId;
                    string matchtype = TransMatchTypeToEg(kw.MatchType);
                    price = AG360Utility.GetInstance().RoundDouble(kw.Price);
                    url = kw.PcDestinationUrl;
                    status = (kw.Pause ? 1 : 0);
                    paraList = new List<SQLiteParameter>();
                    para1 = new SQLiteParameter("src1", planId);
                    paraList.Add(para1);
                    para2 = new SQLiteParameter("src2", unitId);
                    paraList.Add(para2);
                    para3 = new SQLiteParameter("src3", id);
                    paraList.Add(para3);
                    if (!string.IsNullOrEmpty(matchtype)) {
                        setStr = "matchType = @matchType,";
                        para4 = new SQLiteParameter("matchType", matchtype);
                        paraList.Add(para4);
                    }
                    if (price > 0) {
                        setStr += "price = @price,";
                        para5 = new SQLiteParameter("price", price);
                        paraList.Add(para5);
                    }
                    if (!string.IsNullOrEmpty(url)) {
                        setStr += "url = @url,";
                        para6 = new SQLiteParameter("url", url);
                        paraList.Add(para6);
                    }
                    if (kw.PauseStatus == 1) {
                        setStr += "pause = @pause,";
                        para7 = new SQLiteParameter("pause", status);
                        paraList.Add(para7);
                    }
                    // A keyword with nothing to set is skipped before either list grows, which
                    // keeps sqlList and para aligned index by index.
                    if (string.IsNullOrEmpty(setStr)) continue;
                    sqlStr = "UPDATE " + perfixStr + " SET " + setStr.TrimEnd(',') + " WHERE src1 = @src1 AND src2 = @src2 AND src3 = @src3";
                    sqlList.Add(sqlStr);
                    para.Add(paraList.ToArray());
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除本地关键词修改优化数据
        /// </summary>
        /// <param name="kwList"></param>
        public void DelKeywordDataToDB(List<Entity.Keyword> kwList) {
            // Deletes keywords from the account's keyword data table, named "AD3_" plus the
            // account id, by (src1, src2, src3) in one transaction with no parameters.
            try {
                if (kwList == null) return;
                string sqlStr = null;
                long planId = 0;
                long unitId = 0;
                long kwId = 0;
                int accid = 0;
                List<string> sqlList = new List<string>();
                accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                foreach (Entity.Keyword kw in kwList) {
                    planId = kw.PlanId;
                    unitId = kw.UnitId;
                    kwId = kw.KeywordId;
                    sqlStr = string.Format("DELETE FROM AD3_{0} WHERE src1 = {1} AND src2 = {2} AND src3 = {3}", accid, planId, unitId, kwId);
                    sqlList.Add(sqlStr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), null);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除本地关键词优化数据
        /// </summary>
        /// <param name="kwList"></param>
        public void DelLocalKeywordDataToDB(List<Entity.Keyword> kwList, string tName) {
            try {
                if (kwList == null) return;
                // Start and end markers, the start one with the list count, are written through
                // CLLog.Error.
                CLLog.Error("BaseDBCommand.DelLocalKeywordDataToDB() Start Count : " + kwList.Count);

                string sqlStr = null;
                long planId = 0;
                long unitId = 0;
                long kwId = 0;
                int accid = 0;
                List<string> sqlList = new List<string>();
                accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                // Example: tName "Update" with account 57 targets AD3_OpInfo_Update_57; all
                // deletes go in one transaction.
                string tableName = "AD3_OpInfo_" + tName + "_" + GlobalSetting.GetInstance().QihooAccount.Accid;
                foreach (Entity.Keyword kw in kwList) {
                    planId = kw.PlanId;
                    unitId = kw.UnitId;
                    kwId = kw.KeywordId;
                    sqlStr = string.Format("DELETE FROM {0} WHERE src1 = {1} AND src2 = {2} AND src3 = {3}", tableName, planId, unitId, kwId);
                    sqlList.Add(sqlStr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), null);
                CLLog.Error("BaseDBCommand.DelLocalKeywordDataToDB() End");
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Clears clService's cache before asking it for the keywords with the given ids; returns
        /// null when clService is null.
        /// </summary>
        private SEKeyword[] GetKeywordById(long[] idArray, CLService clService) {
            if (clService == null) return null;
            clService.ClearCache();
            return clService.GetKeywordById(idArray);
        }

        /// <summary>
        /// Finds the fetched keyword with the same UnitId and KeywordId (PlanId is not compared)
        /// and turns its Status, through clService.GetSEStatus and GetAGStatus, into a label;
        /// returns null if any argument is null or nothing matches.
        /// </summary>
        private string GetCurkwStatus(SEKeyword[] kwArray, SEKeyword keyword, CLService clService) {
            if (keyword == null || kwArray == null || clService == null) return null;
            foreach (SEKeyword kw in kwArray) {
                if (kw.UnitId == keyword.UnitId && kw.KeywordId == keyword.KeywordId) {
                    return this.GetAGStatus(clService.GetSEStatus(kw.Status));
                }
            }
            return null;
        }

        /// <summary>
        /// Maps the short and long form of each of the three Chinese match-type labels to BROAD,
        /// PHRASE or EXACT; any other string, null included, returns null.
        /// </summary>
        private string TransMatchTypeToEg(string matchType) {
            switch (matchType) {
                case "广泛":
                case "广泛匹配":
                    return "BROAD";
                case "短语":
                case "短语匹配":
                    return "PHRASE";
                case "精确":
                case "精确匹配":
                    return "EXACT";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps the status codes 31 to 35 to fixed Chinese labels; every other value gets the
        /// fallback label.
        /// </summary>
        private string GetAGStatus(int status) {
            switch (status) {
                case 31:
                    return "审核未通过";
                case 32:
                    return "暂停";
                case 33:
                    return "审核中";
                case 34:
                    return "搜索无效";
                case 35:
                    return "正常";
                default: return "未知";
            }
        }


        #region --句子---

        /// <summary>
        /// 添加句子表数据
        /// </summary>
        /// <param name="creativeList"></param>
        /// <param name="succIDList"></param>
        public void AddCreativeDataToDB(List<SECreative> creativeList, List<long> succIDList, CLService clService) {
            // Inserts creatives into the account's idea data table ("Idea") in one transaction,
            // with status labels looked up among the creatives fetched by succIDList. Mobile
            // fields are null and pause starts at 0. Returns at once if any argument is null.
            try {
                if (creativeList == null || succIDList == null || clService == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string insertStr = null;
                string des1 = null;
                string des2 = null;
                string url = null;
                string displayUrl = null;
                long planId = 0;
                long unitId = 0;
                long id = 0;
                int status = 0;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "Idea");
                SECreative[] arrCreative = this.GetCreativeById(succIDList.ToArray(), clService);

                foreach (SECreative creative in creativeList) {
                    //处理句子的内容
                    planId = creative.PlanId;
                    unitId = creative.AdgroupId;
                    id = creative.CreativeId;
                    des1 = creative.Title;
                    // Title goes to des3 and Description1 feeds both des4 and des5 in the
                    // parameters below.
                    des2 = creative.Description1;
                    displayUrl = creative.PcDisplayUrl;
                    url = creative.PcDestinationUrl;
                    status = 0;
                    string creativestatus = GetCurcreativeStatus(arrCreative, creative, clService);

                    insertStr = "INSERT INTO " + perfixStr + " (cid, accid,src1,src2,src3,des3,des4,des5,url,displayUrl,mobileDestinationUrl,mobileDisplayUrl,pause,status) VALUES (@cid, @accid,@src1,@src2,@src3,@des3,@des4,@des5,@url,@displayUrl,@mobileDestinationUrl,@mobileDisplayUrl,@pause,@status)";
                    SQLiteParameter[] paraArr = new SQLiteParameter[]{
                        new SQLiteParameter("cid",GlobalSetting.GetInstance().QihooAccount.Cid),
                        new SQLiteParameter("accid",GlobalSetting.GetInstance().QihooAccount.Accid),
                        new SQLiteParameter("src1",planId),
                        new SQLiteParameter("src2",unitId),
                        new SQLiteParameter("src3",id),
                        new SQLiteParameter("des3",des1),
                        new SQLiteParameter("des4",des2),
                        new SQLiteParameter("des5",des2),
                        new SQLiteParameter("url",url),
                        new SQLiteParameter("displayUrl",displayUrl),
                        new SQLiteParameter("mobileDestinationUrl",null),
                        new SQLiteParameter("mobileDisplayUrl",null),
                        new SQLiteParameter("pause",status),
                        new SQLiteParameter("status",creativestatus)
                    };
                    sqlList.Add(insertStr);
                    para.Add(paraArr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }


        /// <summary>
        /// Updates idea rows from set fields only: des3 from Title and des4 from Description1 when
        /// non-empty, url and displayUrl when non-empty, and pause only when PauseStatus is 1; des5
        /// is never written here.
        /// </summary>
        public void UpdateCreativeDataToDB(List<SECreative> creativeList) {
            try {
                if (creativeList == null) return;
                string sqlStr = null;
                string perfixStr = null;
                string setStr = null;
                string des1 = null;
                string des2 = null;
                string url = null;
                string displayUrl = null;
                long planId = 0;
                long unitId = 0;
                long id = 0;
                int status = 0;
                SQLiteParameter para1 = null;
                SQLiteParameter para2 = null;
                SQLiteParameter para3 = null;
                SQLiteParameter para4 = null;
                SQLiteParameter para5 = null;
                SQLiteParameter para6 = null;
                SQLiteParameter para7 = null;
                SQLiteParameter para8 = null;
                List<SQLiteParameter> paraList = null;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> para = new List<SQLiteParameter[]>();
                perfixStr = GetDataTableName(GlobalSetting.GetInstance().QihooAccount.Accid, "Idea");

                foreach (SECreative creative in creativeList) {
                    setStr = string.Empty;
                    //处理句子的内容
                    planId = creative.PlanId;
                    unitId = creative.AdgroupId;
                    id = creative.CreativeId;

                    des1 = creative.Title;
                    des2 = creative.Description1;
                    url = creative.PcDestinationUrl;
                    displayUrl = creative.PcDisplayUrl;
                    status = (creative.Pause ? 1 : 0);
                    paraList = new List<SQLiteParameter>();
                    para1 = new SQLiteParameter("src1", planId);
                    paraList.Add(para1);
                    para2 = new SQLiteParameter("src2", unitId);
                    paraList.Add(para2);
                    para3 = new SQLiteParameter("src3", id);
                    paraList.Add(para3);
                    if (!string.IsNullOrEmpty(des1)) {
                        setStr = "des3 = @des3,";
                        para4 = new SQLiteParameter("des3", des1);
                        paraList.Add(para4);
                    }
                    if (!string.IsNullOrEmpty(des2)) {
                        setStr += "des4 = @des4,";
                        para5 = new SQLiteParameter("des4", des2);
                        paraList.Add(para5);
                    }
                    if (!string.IsNullOrEmpty(url)) {
                        setStr += "url = @url,";
                        para6 = new SQLiteParameter("url", url);
                        paraList.Add(para6);
                    }
                    if (!string.IsNullOrEmpty(displayUrl)) {
                        setStr += "displayUrl = @displayUrl,";
                        para7 = new SQLiteParameter("displayUrl", displayUrl);
                        paraList.Add(para7);
                    }
                    if (creative.PauseStatus == 1) {
                        setStr += "pause = @pause,";
                        para8 = new SQLiteParameter("pause", status);
                        paraList.Add(para8);
                    }
                    // A creative with nothing to set is skipped before either list grows, keeping
                    // statements and parameter arrays aligned.
                    if (string.IsNullOrEmpty(setStr)) continue;
                    sqlStr = "UPDATE " + perfixStr + " SET " + setStr.TrimEnd(',') + " WHERE src1 = @src1 AND src2 = @src2 AND src3 = @src3";
                    sqlList.Add(sqlStr);
                    para.Add(paraList.ToArray());
                }
                this.sqlite.Transaction(sqlList.ToArray(), para.ToArray());
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除本地句子修改优化数据
        /// </summary>
        /// <param name="creativeList"></param>
        public void DelCreativeDataToDB(List<Entity.Creative> creativeList) {
            // Deletes creatives from the account's idea data table ("Idea_" plus account id) by
            // plan id, AdgroupId and CreativeId in one transaction.
            try {
                if (creativeList == null) return;
                string sqlStr = null;
                long planId = 0;
                long unitId = 0;
                long creativeId = 0;
                int accid = 0;
                List<string> sqlList = new List<string>();
                accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                foreach (Entity.Creative creative in creativeList) {
                    planId = creative.PlanId;
                    unitId = creative.AdgroupId;
                    creativeId = creative.CreativeId;
                    sqlStr = string.Format("DELETE FROM Idea_{0} WHERE src1 = {1} AND src2 = {2} AND src3 = {3}", accid, planId, unitId, creativeId);
                    sqlList.Add(sqlStr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), null);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除本地句子优化数据
        /// </summary>
        /// <param name="creativeList"></param>
        public void DelLocalCreativeDataToDB(List<Entity.Creative> creativeList, string tName) {
            // Deletes creatives from the idea table for the given operation suffix, e.g.
            // Idea_OpInfo_Add_57, writing start count and end markers through CLLog.Error.
            try {
                if (creativeList == null) return;
                CLLog.Error("BaseDBCommand.DelLocalCreativeDataToDB() Start Count : " + creativeList.Count);
                string sqlStr = null;
                long planId = 0;
                long unitId = 0;
                long ideaId = 0;
                int accid = 0;
                List<string> sqlList = new List<string>();
                accid = GlobalSetting.GetInstance().QihooAccount.Accid;
                string tableName = "Idea_OpInfo_" + tName + "_" + GlobalSetting.GetInstance().QihooAccount.Accid;
                foreach (Entity.Creative kw in creativeList) {
                    planId = kw.PlanId;
                    unitId = kw.AdgroupId;
                    ideaId = kw.CreativeId;
                    sqlStr = string.Format("DELETE FROM {0} WHERE src1 = {1} AND src2 = {2} AND src3 = {3}", tableName, planId, unitId, ideaId);
                    sqlList.Add(sqlStr);
                }
                this.sqlite.Transaction(sqlList.ToArray(), null);
                CLLog.Error("BaseDBCommand.DelLocalCreativeDataToDB() End");
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Clears clService's cache, then fetches creatives by id; returns null when clService is
        /// null.
        /// </summary>
        private SECreative[] GetCreativeById(long[] idArray, CLService clService) {
            if (clService == null) return null;
            clService.ClearCache();
            return clService.GetCreativeByCreativeId(idArray);
        }

        /// <summary>
        /// Matches on AdgroupId and CreativeId only and returns the GetAGStatus label for the first
        /// hit, or null when an argument is null or nothing matches.
        /// </summary>
        private string GetCurcreativeStatus(SECreative[] creativeArray, SECreative creative, CLService clService) {
            if (creative == null || creativeArray == null || clService == null) return null;
            foreach (SECreative creativeobj in creativeArray) {
                if (creativeobj.AdgroupId == creative.AdgroupId && creativeobj.CreativeId == creative.CreativeId) {
                    return this.GetAGStatus(clService.GetSEStatus(creativeobj.Status));
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 更新本地优化表中的数据父ID
        /// </summary>
        /// <param name="allAddPlanDataDic"></param>
        /// <param name="allAddUnitDataDic"></param>
        /// <param name="allDeletePlanId"></param>
        /// <param name="allDeleteUnitId"></param>
        public void UpdateLocalDataParentID(Dictionary<long, NorraTor.Entity.NameValuePair> allAddPlanDataDic,
            Dictionary<long, Dictionary<long, NorraTor.Entity.NameValuePair>> allAddUnitDataDic,
            List<long> allDeletePlanId,
            Dictionary<long, List<long>> allDeleteUnitId) {
            // Reconciles the local pending-edit tables after added plans and units have received
            // new ids and some plans and units were deleted. It rewrites src1 for added plans and
            // then src2 for added units in the add tables, and after that deletes rows of deleted
            // plans and units. All statements run in one transaction in that order, and a null
            // argument throws and is logged.
            try {
                string sqlStr = null;
                long apid = 0;
                long auid = 0;
                NorraTor.Entity.NameValuePair nvp = null;
                Dictionary<long, NorraTor.Entity.NameValuePair> nvpDic;
                List<string> sqlList = new List<string>();

                List<string> unitTableNameList = new List<string>();
                List<string> kwAndIdeaTableNameList = new List<string>();
                // Fills the first list with the group add table and the second with the keyword
                // and idea add tables.
                GetLocalAddTablename(unitTableNameList, kwAndIdeaTableNameList);

                foreach (long key in allAddPlanDataDic.Keys) {
                    apid = key;
                    nvp = allAddPlanDataDic[apid];
                    // Example: key -1 with Value "880" gives, for each listed add table, UPDATE T
                    // SET src1 = 880 WHERE src1= -1; a Value that fails to parse leaves auid at 0
                    // and that plan is skipped. The plan add table itself is not rewritten.
                    long.TryParse(nvp.Value.ToString(), out auid);
                    if (auid > 0) {
                        foreach (string tName in unitTableNameList) {
                            sqlStr = string.Format(@"UPDATE {0} SET src1 = {1} WHERE src1= {2}", tName, auid, apid);
                            sqlList.Add(sqlStr);
                        }
                        foreach (string tName in kwAndIdeaTableNameList) {
                            sqlStr = string.Format(@"UPDATE {0} SET src1 = {1} WHERE src1= {2}", tName, auid, apid);
                            sqlList.Add(sqlStr);
                        }
                    }
                }

                // Unit rewrites run after the plan rewrites and match on src2 alone, so every
                // keyword or idea row with that old unit id is changed whatever its src1.
                foreach (long planIdKey in allAddUnitDataDic.Keys) {
                    apid = planIdKey;
                    nvpDic = allAddUnitDataDic[apid];
                    foreach (long unitIdKey in nvpDic.Keys) {
                        long.TryParse(nvpDic[unitIdKey].Value.ToString(), out auid);
                        if (auid > 0) {
                            foreach (string tName in kwAndIdeaTableNameList) {
                                sqlStr = string.Format(@"UPDATE {0} SET src2 = {1} WHERE src2 = {2}", tName, auid, unitIdKey);
                                sqlList.Add(sqlStr);
                            }
                        }
                    }
                }

                // The lists are not cleared, so this appends the group update and delete tables
                // and the keyword and idea update and delete tables; the deletes below therefore
                // reach the add, update and delete tables of those levels.
                this.GetLocalUpdateAndDelTablename(unitTableNameList, kwAndIdeaTableNameList);

                // Deleted plan ids are removed by src1 from the group tables and the keyword and
                // idea tables; ids of 0 or less are skipped.
                foreach (long planIdKey in allDeletePlanId) {
                    auid = planIdKey;
                    if (auid > 0) {
                        foreach (string tName in unitTableNameList) {
                            sqlStr = string.Format(@"DELETE FROM {0} WHERE src1= {1}", tName, auid);
                            sqlList.Add(sqlStr);
                        }
                        foreach (string tName in kwAndIdeaTableNameList) {
                            sqlStr = string.Format(@"DELETE FROM {0} WHERE src1= {1}", tName, auid);
                            sqlList.Add(sqlStr);
                        }
                    }
                }

                // For each positive plan id, every listed unit id is removed by (src1, src2) from
                // the keyword and idea tables; group tables are not touched here.
                foreach (long planIdKey in allDeleteUnitId.Keys) {
                    auid = planIdKey;
                    if (auid > 0) {
                        foreach (long unitIdKey in allDeleteUnitId[auid]) {
                            foreach (string tName in kwAndIdeaTableNameList) {
                                sqlStr = string.Format(@"DELETE FROM {0} WHERE src1= {1} and src2= {2}", tName, auid, unitIdKey);
                                sqlList.Add(sqlStr);
                            }
                        }
                    }
                }

                this.sqlite.Transaction(sqlList.ToArray(), null);
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Appends the group add table to uTableNameList and the keyword and idea add tables to
        /// kwAndideaTableNameList, for the account held in GlobalSetting.
        /// </summary>
        private void GetLocalAddTablename(List<string> uTableNameList, List<string> kwAndideaTableNameList) {
            GlobalSetting global = GlobalSetting.GetInstance();
            string tableName = GetTableBaseName(global.Level_Group, global.OpType_Add);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            uTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Keyword, global.OpType_Add);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            kwAndideaTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Idea, global.OpType_Add);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            kwAndideaTableNameList.Add(tableName);
        }

        /// <summary>
        /// Appends the group update and delete tables to uTableNameList, and the keyword and idea
        /// update and delete tables to kwAndideaTableNameList, for the account held in
        /// GlobalSetting.
        /// </summary>
        private void GetLocalUpdateAndDelTablename(List<string> uTableNameList, List<string> kwAndideaTableNameList) {
            GlobalSetting global = GlobalSetting.GetInstance();
            string tableName = GetTableBaseName(global.Level_Group, global.OpType_Modify);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            uTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Group, global.OpType_Del);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            uTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Keyword, global.OpType_Modify);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            kwAndideaTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Keyword, global.OpType_Del);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            kwAndideaTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Idea, global.OpType_Modify);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            kwAndideaTableNameList.Add(tableName);
            tableName = GetTableBaseName(global.Level_Idea, global.OpType_Del);
            tableName = this.GetDataTableName(global.QihooAccount.Accid, tableName);
            kwAndideaTableNameList.Add(tableName);
        }

        /// <summary>
        /// 拿到对应前缀的表名
        /// </summary>
        /// <param name="level"></param>
        /// <param name="opType"></param>
        /// <returns></returns>
        private string GetTableBaseName(int level, int opType) {
            // Joins a level prefix (1 AD1, 2 AD2, 3 AD3, 4 Idea, each followed by "_OpInfo_") and
            // an operation suffix (1 Add, 2 Update, 3 Delete). Example: level 2, opType 3 gives
            // "AD2_OpInfo_Delete". An unknown code adds nothing, so (9, 1) gives just "Add".
            string tbName = string.Empty;
            switch (level) {
                case 1:
                    tbName = "AD1_OpInfo_";
                    break;
                case 2:
                    tbName = "AD2_OpInfo_";
                    break;
                case 3:
                    tbName = "AD3_OpInfo_";
                    break;
                case 4:
                    tbName = "Idea_OpInfo_";
                    break;
            }
            switch (opType) {
                case 1:
                    tbName += "Add";
                    break;
                case 2:
                    tbName += "Update";
                    break;
                case 3:
                    tbName += "Delete";
                    break;
            }
            return tbName;
        }

        /// <summary>
        /// 2012-10-19
        /// 添加表按账户ID分表的支持
        /// </summary>
        private string GetDataTableName(int accid, string baseName) {
            // Looks up the table's configuration by base name. If it is split per account, "_" and
            // the account id are appended (AD3_OpInfo_Add with account 57 becomes
            // AD3_OpInfo_Add_57) and that name is passed with the shared sqlite object to
            // CreateAGTable before being returned; otherwise the base name is returned unchanged.
            AGDataTable agDataTable = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, baseName);
            if (agDataTable.BranchedByAccid) {
                string tbName = baseName + "_" + accid.ToString();
                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tbName, this.sqlite, agDataTable);
                return tbName;
            } else {
                return baseName;
            }
        }

        /// <summary>
        /// 批量保存三级别修改属性数据到指定的数据库表中
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="idList">PlanOrUnit|planId_unitId||planId_unitId_ideaId</param>
        /// <returns>SQL语句影响的行数</returns>
        private int BatchSaveUpdateInfo_Level3(string curAccname, int level, List<string> idList, Dictionary<string, string> values) {
            // List-based update recorder for keywords or ideas: for each "planId_unitId_id" key it
            // deletes that key's earlier rows for the columns in values from the level's update
            // table, then inserts one six-value row per column with the value as quoted text. All
            // keys share the same values and run in one transaction.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(level, 2);
                tbName = this.GetDataTableName(accid, tbName);

                string cols = string.Empty;
                foreach (string col in values.Keys) {
                    cols += "'" + GetSQLStringValue(col) + "',";
                }
                cols = cols.TrimEnd(',');

                long planId = 0, unitId = 0, ideaId = 0;
                string[] planIdArr = null;

                List<string> sqlStrList = new List<string>();
                string sqlStr = string.Empty;
                foreach (string id in idList) {
                    planId = 0; unitId = 0; ideaId = 0;
                    // Each key needs at least three underscore-separated parts, since index [2] is
                    // read; unparsable parts stay 0.
                    planIdArr = id.Split('_');
                    long.TryParse(planIdArr[0], out planId);
                    long.TryParse(planIdArr[1], out unitId);
                    long.TryParse(planIdArr[2], out ideaId);
                    // Example: key "3_8_101" with {price:"1.20"} gives delete ... where src1 = 3
                    // and src2 = 8 and src3 = 101 and opColName in ('price'), followed by
                    // values(null,3,8,101,'price','1.20').
                    sqlStr = string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3} and opColName in ({4})",
                        tbName, planId, unitId, ideaId, cols);
                    sqlStrList.Add(sqlStr);
                    foreach (string col in values.Keys) {
                        sqlStr = string.Format("insert into {0} values(null,{1},{2},{3},'{4}','{5}')",
                        tbName, planId, unitId, ideaId, GetSQLStringValue(col), GetSQLStringValue(values[col]));
                        sqlStrList.Add(sqlStr);
                    }
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 初始化3张表的名称,1:新建的表名,2:修改的表名,3:删除的表名
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="level"></param>
        private Dictionary<int, string> InitDicTableName(int accid, int level) {
            // Returns a map from operation code to the level's table name, 1 add, 2 update, 3
            // delete, the same codes GetTableBaseName uses; names are resolved in the order
            // delete, update, add, each through GetDataTableName.
            Dictionary<int, string> tNameDic = new Dictionary<int, string>();
            string tName = this.GetTableBaseName(level, 3);
            tName = this.GetDataTableName(accid, tName);
            tNameDic.Add(3, tName);
            tName = this.GetTableBaseName(level, 2);
            tName = this.GetDataTableName(accid, tName);
            tNameDic.Add(2, tName);
            tName = this.GetTableBaseName(level, 1);
            tName = this.GetDataTableName(accid, tName);
            tNameDic.Add(1, tName);
            return tNameDic;
        }

        /// <summary>
        /// Returns the value for fieldName, or an empty string when values is null or empty or
        /// lacks the key, so the formatters below turn a missing field into '', the literal null or
        /// an empty date string.
        /// </summary>
        private string GetFieldValue(Dictionary<string, string> values, string fieldName) {
            string value = string.Empty;
            if (values != null && values.Count > 0 && values.ContainsKey(fieldName)) {
                value = values[fieldName];
            }
            return value;
        }

        /// <summary>
        /// Returns the input unchanged when it parses as a floating-point number under the
        /// invariant culture, otherwise the literal null, so the result can be placed unquoted in
        /// SQL. Example: "12.5" stays "12.5", while "1,5", "abc" and "" all give "null".
        /// </summary>
        private string GetSQLValue(string colValue) {
            if (string.IsNullOrEmpty(colValue)) return "null";
            double number;
            if (!double.TryParse(colValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return "null";
            return colValue;
        }

        /// <summary>
        /// Cuts a date string to its date part in sortable "s" form with time 00:00:00; empty input
        /// gives an empty string.
        /// </summary>
        private string GetSQLStringDateTimeValue(string colValue) {
            if (string.IsNullOrEmpty(colValue)) return "";
            DateTime dt = DateTime.MinValue;
            // Parsing uses the current culture; an unparsable string leaves DateTime.MinValue,
            // whose date is formatted instead.
            DateTime.TryParse(colValue, out dt);
            return dt.Date.ToString("s");
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'K
        /// becomes O''K; null or empty input becomes an empty string.
        /// </summary>
        private string GetSQLStringValue(string colValue) {
            if (string.IsNullOrEmpty(colValue)) return "";
            if (colValue.Contains("'")) {
                colValue = colValue.Replace("'", "''");
            }
            return colValue;
        }


        #region  原生添加的方法，用以替换样本

        /// <summary>
        /// 批量保存三级关键词属性数据到指定的数据库表中
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="dic">key=planId_unitId_kwId，value=属性集合[colName:colValue]</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveAddInfo_AD3(string curAccname, Dictionary<string, Dictionary<string, string>> dic) {
            // Dictionary form of BatchSaveAddInfo_AD3: each "planId_unitId_kwId" key carries its
            // own column map, so each keyword's add-table row can get different values in the same
            // transaction. Returns -1 for null or empty dic.
            if (dic == null || dic.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(3, 1);
                tbName = this.GetDataTableName(accid, tbName);
                long planId = 0, unitId = 0, kwId = 0;
                string[] keyArr = null;
                string sqlStr = string.Empty;

                List<string> sqlStrList = new List<string>();
                foreach (string key in dic.Keys) {
                    planId = 0; unitId = 0; kwId = 0;
                    keyArr = key.Split('_');
                    long.TryParse(keyArr[0], out planId);
                    long.TryParse(keyArr[1], out unitId);
                    long.TryParse(keyArr[2], out kwId);
                    sqlStr = this.GetSaveUpdateAddInfoSQL_AD3(tbName, planId, unitId, kwId, dic[key]);
                    sqlStrList.Add(sqlStr);
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量保存三级句子属性数据到指定的数据库表中
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="dic">key=planId_unitId_ideaId，value=属性集合[colName:colValue]</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveAddInfo_Idea(string curAccname, Dictionary<string, Dictionary<string, string>> dic) {
            // Dictionary form of BatchSaveAddInfo_Idea: each "planId_unitId_ideaId" key carries
            // its own column map for GetSaveUpdateAddInfoSQL_Idea, all run in one transaction;
            // returns -1 for null or empty dic.
            if (dic == null || dic.Count == 0) return -1;
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(4, 1);
                tbName = this.GetDataTableName(accid, tbName);
                long planId = 0, unitId = 0, ideaId = 0;
                string[] keyArr = null;
                string sqlStr = string.Empty;

                List<string> sqlStrList = new List<string>();
                foreach (string key in dic.Keys) {
                    planId = 0; unitId = 0; ideaId = 0;
                    keyArr = key.Split('_');
                    long.TryParse(keyArr[0], out planId);
                    long.TryParse(keyArr[1], out unitId);
                    long.TryParse(keyArr[2], out ideaId);
                    sqlStr = this.GetSaveUpdateAddInfoSQL_Idea(tbName, planId, unitId, ideaId, dic[key]);
                    sqlStrList.Add(sqlStr);
                }
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 批量保存三级关键词修改属性数据到指定的数据库表中
        /// </summary>
        /// <param name="dic">key=planId_unitId_kwId|thirdValues=><期望出价:kw1Price_kw2Price><匹配模式:kw1MatchType_kw2MatchType>
        ///                     <PC访问URL:kw1Url_kw2Url><状态:kw1Pause_kw2Pause><是否删除:kw1Delete_kw2Delete></param>
        /// <param name="curAccname">客户账户名</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdateInfo_AD3(string curAccname, Dictionary<string, Dictionary<string, string>> dic) {
            // Delegates to the dictionary-based BatchSaveUpdateInfo_Level3 with level 3, so each
            // keyword records its own set of changed columns.
            return this.BatchSaveUpdateInfo_Level3(curAccname, 3, dic);
        }

        /// <summary>
        /// 批量保存三级句子修改属性数据到指定的数据库表中
        /// </summary>
        /// <param name="dic">key=planId_unitId_ideaId|thirdValues=><标题:kw1Title_kw2Title><描述第一行:kw1Desc1_kw2Desc1>
        ///<描述第二行:kw1Desc2_kw2Desc1><PC访问URL:Url><PC展现URL:DisplayUrl><状态:kw1Pause_kw2Pause>
        ///<是否删除:kw1Delete_kw2Delete></param>
        /// <param name="curAccname">客户账户名</param>
        /// <returns>SQL语句影响的行数</returns>
        public int BatchSaveUpdateInfo_Idea(string curAccname, Dictionary<string, Dictionary<string, string>> dic) {
            // Delegates to the dictionary-based BatchSaveUpdateInfo_Level3 with level 4, the idea
            // update table.
            return this.BatchSaveUpdateInfo_Level3(curAccname, 4, dic);
        }

        /// <summary>
        /// 批量保存三级别属性数据到指定的数据库表中
        /// </summary>
        /// <param name="curAccname">客户账户名</param>
        /// <param name="dic">key=planId_GroupId_kwId，value=各类列的值</param>
        private int BatchSaveUpdateInfo_Level3(string curAccname, int level,
            Dictionary<string, Dictionary<string, string>> dic) {
            // Dictionary-based update recorder: for each "planId_groupId_id" key it builds the IN
            // list from that key's own column names, deletes those pending rows from the level's
            // update table and inserts one row per column with its value as quoted text. Example:
            // "3_8_101" mapped to {pause:"1"} replaces only that keyword's pause row and leaves a
            // pending price row in place.
            int result = 0;
            int accid = AGAPICache.GetAccID(curAccname);
            if (accid > 0) {
                string tbName = GetTableBaseName(level, 2);
                tbName = this.GetDataTableName(accid, tbName);
                long planId = 0, groupId = 0, oId = 0;
                string[] keyArr = null;
                string sqlStr = string.Empty;
                List<string> sqlStrList = new List<string>();
                string colNames, col;
                foreach (string key in dic.Keys) {
                    planId = 0; groupId = 0; oId = 0;
                    keyArr = key.Split('_');
                    long.TryParse(keyArr[0], out planId);
                    long.TryParse(keyArr[1], out groupId);
                    long.TryParse(keyArr[2], out oId);
                    colNames = string.Empty;
                    // colNames is rebuilt for every key, since keys may change different columns.
                    foreach (string colName in dic[key].Keys) {
                        col = colName;
                        colNames += "'" + GetSQLStringValue(col) + "',";
                    }
                    colNames = colNames.TrimEnd(',');
                    sqlStr = string.Format("delete from {0} where src1 = {1} and src2 = {2} and src3 = {3} and opColName in ({4})",
                        tbName, planId, groupId, oId, colNames);
                    sqlStrList.Add(sqlStr);
                    foreach (string colName in dic[key].Keys) {
                        col = colName;
                        sqlStr = string.Format("insert into {0} values(null,{1},{2},{3},'{4}','{5}')",
                        tbName, planId, groupId, oId, GetSQLStringValue(col), GetSQLStringValue(dic[key][col]));
                        sqlStrList.Add(sqlStr);
                    }
                }
                // All keys' statements go in one transaction and its result is returned; the
                // method returns 0 when the account id is not positive.
                result = this.sqlite.Transaction(sqlStrList.ToArray());
            }
            return result;
        }

        #endregion

        #endregion
    }
}
