/*
 * Builds lists of SQLite statements that record pending local edits to a hierarchy of plans,
 * groups, keywords and ideas, keyed by src1 (plan), src2 (group) and src3 (keyword or idea). Each
 * level has Add, Update and Delete tables. A record with a positive id is changed through
 * opColName/opValue rows in its Update table and through markers in its Delete table. A record
 * without a positive id is edited in place in its Add table. GetDataTableName resolves every table
 * name, and callers hand the finished lists to TransacteSqls, which runs them in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RENTETIX;
using JaldaTix.Forms.BizForms;

namespace JalviNor.dao
{
    /// <summary>
    /// None of the builder methods touch the database themselves; they only format statements (and
    /// some rewrite in-memory rows), so nothing is stored until the caller passes the returned list
    /// to TransacteSqls.
    /// </summary>
    public class LocalBatchDao
    {
        /// <summary>
        /// Single SQLite helper shared by GetDataTableName, which passes it when asking for a
        /// per-account table, and by TransacteSqls, which opens, runs and closes the data database
        /// on it.
        /// </summary>
        private SQLite.SQLite sqlite = null;

        /// <summary>
        /// Each instance gets its own helper, so two LocalBatchDao objects do not share an open
        /// connection through this field.
        /// </summary>
        public LocalBatchDao()
        {
            sqlite = new SQLite.SQLite();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value can sit inside a '...' literal, e.g. O'Neil
            // becomes O''Neil; a null value stays null, which string.Format then renders as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验直接写入SQL的数值（编号、价格、状态等）为数字或布尔字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object SqlNumber(object value)
        {
            // Only string inputs are checked; other types such as a bool or a boxed number fall
            // through unchanged, and so does null because the as-cast yields null.
            var stringValue = value as string;
            if (stringValue != null)
            {
                double number;
                bool boolValue;
                // A string passes if it parses as a double in invariant culture with float styles
                // (so "12.5", "-3" and "1e3" pass but "1,000" does not) or as a boolean
                // ("true"/"False"); anything else throws a FormatException that ends the caller's
                // try block.
                if (!double.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && !bool.TryParse(stringValue, out boolValue))
                    throw new FormatException(string.Format("Invalid numeric value: {0}", stringValue));
            }
            // The value is returned as given, not normalised, so "0.50" is written into the SQL as
            // "0.50".
            return value;
        }

        /// <summary>
        /// 将列名作为SQL标识符引用
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // Wraps a column name in double quotes and doubles any embedded double quote, e.g.
            // my"col becomes "my""col", so the name is read as an identifier rather than SQL text.
            return name == null ? null : "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Maps a set level to its Delete table; any level other than Keyword, Idea, Group and Plan
        /// yields null.
        /// </summary>
        private string getDeleteTableName(FrmBatchSet.SetLevel setLevel)
        {
            string tableName = null;
            switch (setLevel)
            {
                case FrmBatchSet.SetLevel.Keyword:
                    tableName = "AD3_OpInfo_Delete";
                    break;

                case FrmBatchSet.SetLevel.Idea:
                    tableName = "Idea_OpInfo_Delete";
                    break;

                case FrmBatchSet.SetLevel.Group:
                    tableName = "AD2_OpInfo_Delete";
                    break;

                case FrmBatchSet.SetLevel.Plan:
                    tableName = "AD1_OpInfo_Delete";
                    break;

                default:
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Maps a set level to its Add table, with the same four cases as the delete mapping and
        /// null for any other level.
        /// </summary>
        private string getAddTableName(FrmBatchSet.SetLevel setLevel)
        {
            string tableName = null;
            switch (setLevel)
            {
                case FrmBatchSet.SetLevel.Keyword:
                    tableName = "AD3_OpInfo_Add";
                    break;

                case FrmBatchSet.SetLevel.Idea:
                    tableName = "Idea_OpInfo_Add";
                    break;

                case FrmBatchSet.SetLevel.Plan:
                    tableName = "AD1_OpInfo_Add";
                    break;

                case FrmBatchSet.SetLevel.Group:
                    tableName = "AD2_OpInfo_Add";
                    break;

                default:
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Maps a set level to its Update table; the three mappers differ only in the _Delete, _Add
        /// and _Update suffix.
        /// </summary>
        private string getUpdateTableName(FrmBatchSet.SetLevel setLevel)
        {
            string tableName = null;
            switch (setLevel)
            {
                case FrmBatchSet.SetLevel.Keyword:
                    tableName = "AD3_OpInfo_Update";
                    break;

                case FrmBatchSet.SetLevel.Idea:
                    tableName = "Idea_OpInfo_Update";
                    break;

                case FrmBatchSet.SetLevel.Plan:
                    tableName = "AD1_OpInfo_Update";
                    break;

                case FrmBatchSet.SetLevel.Group:
                    tableName = "AD2_OpInfo_Update";
                    break;

                default:
                    break;
            }
            return tableName;
        }


        #region 本地与AIR相关的操作

        /// <summary>
        /// 获取分帐号的数据表名称，若配置为不区分帐户则返回原始表名称
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="baseName"></param>
        /// <returns></returns>
        private string GetDataTableName(int accid, string baseName)
        {
            // The configuration entry for the base table decides whether changes are kept per
            // account or in one shared table.
            AGDataTable agt = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, baseName);

            //如果创建独立用户的AG操作数据表，用于批量设置、编辑后存储变更
            if (agt.BranchedByAccid)
            {
                // For base name AD1_OpInfo_Update and account id 42 this gives
                // AD1_OpInfo_Update_42.
                string tname = baseName + "_" + accid.ToString();
                // CreateAGTable is called on every lookup of a branched name, before any statement
                // that names the table is built.
                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tname, sqlite, agt);
                return tname;
            }
            else
            {
                return baseName;
            }
        }


        /// <summary>
        /// 获取推广计划批量设置本地数据库的更新操作SQL语句
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        internal List<string> getUpdateLocalPlanSqls(PlanInfo pi)
        {
            // Returns the statements in execution order; because the whole body sits in one try
            // block, an exception from any step is logged and the statements added before it are
            // still returned.
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                long pid = 0;
                // If the id does not parse, pid stays 0 and the plan is handled as a newly added
                // record in the else branch.
                long.TryParse(pi.ID, out pid);

                //存在原记录时
                if (pid > 0)
                {
                    var updateTableName = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Update"
                    var deleteTableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Delete"
                    // Clearing every earlier Update row for this plan first means the inserts
                    // below replace the previous set of changes instead of piling up next to it.
                    var delSql = string.Format("delete from {0} where src1={1}", updateTableName, SqlNumber(pi.ID));
                    sqlList.Add(delSql);
                    // Budget is written only when it is non-empty and not "-1"; for example a
                    // Budget of "-1" leaves any budget change out of the Update table.
                    if (!string.IsNullOrEmpty(pi.Budget) && pi.Budget != "-1")
                    {
                        var insSql = string.Format("insert into {0} (id,src1,opColName,opValue) values(null,{1},'budget','{2}')", updateTableName, SqlNumber(pi.ID), EscapeSql(pi.Budget));
                        sqlList.Add(insSql);
                    }
                    // Pause is recorded on every call; opValue holds each value as quoted text, so
                    // a Pause of "true" is stored as the string 'true'.
                    var insSql2 = string.Format("insert into {0} (id,src1,opColName,opValue) values(null,{1},'pause','{2}')", updateTableName, SqlNumber(pi.ID), SqlNumber(pi.Pause));
                    sqlList.Add(insSql2);
                    if (!string.IsNullOrEmpty(pi.Schedule))
                    {
                        var insSql3 = string.Format("insert into {0} (id,src1,opColName,opValue) values(null,{1},'schedule','{2}')", updateTableName, SqlNumber(pi.ID), EscapeSql(pi.Schedule));
                        sqlList.Add(insSql3);
                    }
                    if (!string.IsNullOrEmpty(pi.RegionTarget))
                    {
                        var insSql4 = string.Format("insert into {0} (id,src1,opColName,opValue) values(null,{1},'regionTarget','{2}')", updateTableName, SqlNumber(pi.ID), EscapeSql(pi.RegionTarget));
                        sqlList.Add(insSql4);
                    }
                    //delete
                    var delSql2 = string.Format("delete from {0} where src1={1}", deleteTableName, SqlNumber(pi.ID));
                    // Removing any Delete marker for this plan after saving its changes means an
                    // edited plan is no longer queued for deletion.
                    sqlList.Add(delSql2);
                }
                else
                {
                    // A plan without a positive id lives only in the Add table, so its columns are
                    // updated directly in that row.
                    var addTableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Add"
                    string cellSql = string.Empty;
                    // The SET list always starts with pause, which lets every optional column
                    // below be appended with a leading comma.
                    cellSql += string.Format("pause={0}", SqlNumber(pi.Pause));
                    if (!string.IsNullOrEmpty(pi.Budget) && pi.Budget != "-1")
                        cellSql += string.Format(",budget={0}", SqlNumber(pi.Budget));
                    if (!string.IsNullOrEmpty(pi.Schedule))
                        cellSql += string.Format(",schedule='{0}'", EscapeSql(pi.Schedule));
                    if (!string.IsNullOrEmpty(pi.RegionTarget))
                        cellSql += string.Format(",regionTarget='{0}'", EscapeSql(pi.RegionTarget));

                    // For example pause true, budget 100 and plan id 0 give: update AD1_OpInfo_Add
                    // set pause=true,budget=100 where src1=0.
                    string updateSql = string.Format("update {0} set {1} where src1={2}", addTableName, cellSql, SqlNumber(pi.ID));
                    sqlList.Add(updateSql);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a caller cannot tell a failed build from one that
                // produced fewer statements.
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取推广计划批量设置本地数据库的添加操作SQL语句
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        internal List<string> getInsertLocalPlanSqls(PlanInfo pi)
        {
            var sqlList = new List<string>();
            try
            {
                // Overwrites the passed-in plan's dates: the start becomes today at midnight and
                // the end ten years later, and the caller sees these values afterwards.
                pi.BeginTime = DateTime.Now.Date;
                pi.EndTime = DateTime.Now.Date.AddYears(10);

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var addTableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Add"
                string sql = null;
                // Dates use the "s" sortable pattern (yyyy-MM-ddTHH:mm:ss); numeric fields are
                // unquoted and text fields are quoted after escaping.
                sql = string.Format(
                    "insert into {0} (id,src1,des1,budget,pause,schedule,beginTime,endTime,regionTarget) values (null,{1},'{2}',{3},{4},'{5}','{6}','{7}','{8}')",
                    addTableName,//计划本地缓存表名
                    SqlNumber(pi.ID),//来源编号ID
                    EscapeSql(pi.Name),//变更了的描述（计划名称）
                    SqlNumber(pi.Budget),//日预算
                    SqlNumber(pi.Pause),//是否暂停
                    EscapeSql(pi.Schedule),//投放时段
                    pi.BeginTime.ToString("s"),//投放开始日期
                    pi.EndTime.ToString("s"),//投放结束日期
                    EscapeSql(pi.RegionTarget));//投放地域

                sqlList.Add(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取推广组批量设置本地Updatesql
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        internal List<string> getUpdateLocalGroupSqls(UnitInfo ui)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                long pid = 0, id = 0;
                // Both ids are parsed, but only the group id decides the branch; the plan id is
                // used in SQL in its raw string form.
                long.TryParse(ui.PID, out pid);
                long.TryParse(ui.ID, out id);
                //存在原记录时
                if (id > 0)
                {
                    var updateTableName = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Update"
                    var deleteTableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Delete"

                    // Group change rows are keyed by both plan id and group id, so the same group
                    // id under another plan is untouched.
                    var delSql = string.Format("delete from {0} where src1={1} and src2={2}", updateTableName, SqlNumber(ui.PID), SqlNumber(ui.ID));
                    sqlList.Add(delSql);
                    // MaxPrice follows the same rule as plan budget: skipped when empty or equal
                    // to "-1".
                    if (!string.IsNullOrEmpty(ui.MaxPrice) && ui.MaxPrice != "-1")
                    {
                        var insSql = string.Format("insert into {0} (id,src1,src2,opColName,opValue) values(null,{1},{2},'maxPrice','{3}')", updateTableName, SqlNumber(ui.PID), SqlNumber(ui.ID), EscapeSql(ui.MaxPrice));
                        sqlList.Add(insSql);
                    }
                    var insSql2 = string.Format("insert into {0} (id,src1,src2,opColName,opValue) values(null,{1},{2},'pause','{3}')", updateTableName, SqlNumber(ui.PID), SqlNumber(ui.ID), SqlNumber(ui.Pause));
                    sqlList.Add(insSql2);
                    if (!string.IsNullOrEmpty(ui.NegativeWords))
                    {
                        var insSql3 = string.Format("insert into {0} (id,src1,src2,opColName,opValue) values(null,{1},{2},'negativeWords','{3}')", updateTableName, SqlNumber(ui.PID), SqlNumber(ui.ID), EscapeSql(ui.NegativeWords));
                        sqlList.Add(insSql3);
                    }
                    if (!string.IsNullOrEmpty(ui.ExactNegativeWords))
                    {
                        var insSql4 = string.Format("insert into {0} (id,src1,src2,opColName,opValue) values(null,{1},{2},'exactNegativeWords','{3}')", updateTableName, SqlNumber(ui.PID), SqlNumber(ui.ID), EscapeSql(ui.ExactNegativeWords));
                        sqlList.Add(insSql4);
                    }
                    //delete
                    var delSql2 = string.Format("delete from {0} where src1={1} and src2={2}", deleteTableName, SqlNumber(ui.PID), SqlNumber(ui.ID));
                    // Saving an edit to an existing group also clears any pending Delete marker
                    // for it.
                    sqlList.Add(delSql2);
                }
                else
                {
                    // A group without a positive id is edited in place in the Add table, with
                    // maxPrice written as an unquoted number.
                    var addTableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Add"
                    string cellSql = string.Empty;
                    cellSql += string.Format("pause={0}", SqlNumber(ui.Pause));
                    if (!string.IsNullOrEmpty(ui.MaxPrice) && ui.MaxPrice != "-1")
                        cellSql += string.Format(",maxPrice={0}", SqlNumber(ui.MaxPrice));
                    if (!string.IsNullOrEmpty(ui.NegativeWords))
                        cellSql += string.Format(",negativeWords='{0}'", EscapeSql(ui.NegativeWords));
                    if (!string.IsNullOrEmpty(ui.ExactNegativeWords))
                        cellSql += string.Format(",exactNegativeWords='{0}'", EscapeSql(ui.ExactNegativeWords));

                    string updateSql = string.Format("update {0} set {1} where src1={2} and src2={3}", addTableName, cellSql, SqlNumber(ui.PID), SqlNumber(ui.ID));
                    sqlList.Add(updateSql);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取推广组批量设置本地Insertsql
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        internal List<string> getInsertLocalGroupSqls(UnitInfo ui)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var addTableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Add"
                // Inserts a complete group row into the Add table; every field is formatted, so
                // empty names or word lists are stored as empty strings.
                string sql = String.Format("insert into {0} (id,src1,src2,des2,maxPrice,pause,negativeWords,exactNegativeWords) values(null,{1},{2},'{3}',{4},{5},'{6}','{7}')"
                    , addTableName, SqlNumber(ui.PID), SqlNumber(ui.ID), EscapeSql(ui.Name), SqlNumber(ui.MaxPrice), SqlNumber(ui.Pause), EscapeSql(ui.NegativeWords), EscapeSql(ui.ExactNegativeWords));
                sqlList.Add(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取关键词批量设置本地Insertsql
        /// </summary>
        /// <param name="kid"></param>
        /// <returns></returns>
        internal List<string> getLocalKeywordInsertSqls(KeyWordInfo kid)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                // Keyword rows are keyed by plan id, group id and keyword id; price and pause go
                // in unquoted, the other fields as quoted text.
                var tableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Add"
                string sql = null;
                sql = string.Format("insert into {0} (id,src1,src2,src3,des3,matchType,price,trackingUrl,pause) values (null,{1},{2},{3},'{4}','{5}',{6},'{7}',{8})",
                    tableName, SqlNumber(kid.PID), SqlNumber(kid.UID), SqlNumber(kid.ID), EscapeSql(kid.Name), EscapeSql(kid.MatchType), SqlNumber(kid.Price), EscapeSql(kid.URL), SqlNumber(kid.Pause));
                sqlList.Add(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取关键词批量设置本地Updatesql
        /// </summary>
        /// <param name="ki"></param>
        /// <returns></returns>
        internal List<string> getLocalKeywordUpdateSqls(KeyWordInfo ki)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                long kid = 0;
                long.TryParse(ki.ID, out kid);
                // A positive keyword id routes to Update and Delete table rows; anything else
                // updates the keyword's Add-table row.
                if (kid > 0)
                {
                    var updateTableName = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Update"
                    var deleteTableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Delete"
                    var delSql = string.Format("delete from {0} where src1={1} and src2={2} and src3={3}", updateTableName, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID));
                    sqlList.Add(delSql);
                    // Price is skipped only when it equals "-1"; match type and pause are always
                    // recorded, and the URL only when non-empty.
                    if (ki.Price != "-1")
                    {
                        var insSql = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'price','{4}')", updateTableName, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID), EscapeSql(ki.Price));
                        sqlList.Add(insSql);
                    }
                    var insSql2 = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'matchType','{4}')", updateTableName, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID), EscapeSql(ki.MatchType));
                    sqlList.Add(insSql2);
                    if (!string.IsNullOrEmpty(ki.URL))
                    {
                        var insSql3 = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'trackingUrl','{4}')", updateTableName, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID), EscapeSql(ki.URL));
                        sqlList.Add(insSql3);
                    }
                    var insSql4 = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'pause','{4}')", updateTableName, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID), SqlNumber(ki.Pause));
                    sqlList.Add(insSql4);
                    //delete
                    var delSql2 = string.Format("delete from {0} where src1={1} and src2={2} and src3={3}", deleteTableName, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID));
                    sqlList.Add(delSql2);
                }
                else
                {
                    // In the Add table the URL is written to a column named url, while the Update
                    // rows above use the opColName trackingUrl.
                    var addTableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Add"
                    string cellSql = string.Empty;
                    cellSql += string.Format("pause={0}", SqlNumber(ki.Pause));
                    // Price is compared against both empty and "-1" before being written as an
                    // unquoted number.
                    if (!string.IsNullOrEmpty(ki.Price) && ki.Price != "-1")
                        cellSql += string.Format(",price={0}", SqlNumber(ki.Price));
                    if (!string.IsNullOrEmpty(ki.MatchType))
                        cellSql += string.Format(",matchType='{0}'", EscapeSql(ki.MatchType));
                    if (!string.IsNullOrEmpty(ki.URL))
                        cellSql += string.Format(",url='{0}'", EscapeSql(ki.URL));

                    string updateSql = string.Format("update {0} set {1} where src1={2} and src2={3} and src3={4}", addTableName, cellSql, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID));
                    sqlList.Add(updateSql);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取创意批量设置本地Updatesql
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        internal List<string> getLocalIdeaUpdateSqls(CreativeInfo ci)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                long ideaid = 0;
                // Ideas use the same three keys as keywords: plan id, group id and idea id.
                long.TryParse(ci.ID, out ideaid);
                if (ideaid > 0)
                {
                    var updateTableName = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Update"
                    var deleteTableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Delete"
                    var delSql = string.Format("delete from {0} where src1={1} and src2={2} and src3={3}", updateTableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID));
                    sqlList.Add(delSql);
                    // Each of the three text fields is recorded only when non-empty; pause is
                    // always recorded.
                    if (!string.IsNullOrEmpty(ci.Description1))
                    {
                        var insSql = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'des4','{4}')", updateTableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID), EscapeSql(ci.Description1));
                        sqlList.Add(insSql);
                    }
                    if (!string.IsNullOrEmpty(ci.DestinationUrl))
                    {
                        var insSql2 = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'url','{4}')", updateTableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID), EscapeSql(ci.DestinationUrl));
                        sqlList.Add(insSql2);
                    }
                    if (!string.IsNullOrEmpty(ci.DisplayUrl))
                    {
                        var insSql3 = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'displayUrl','{4}')", updateTableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID), EscapeSql(ci.DisplayUrl));
                        sqlList.Add(insSql3);
                    }
                    var insSql4 = string.Format("insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'pause','{4}')", updateTableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID), SqlNumber(ci.Pause));
                    sqlList.Add(insSql4);

                    var delSql2 = string.Format("delete from {0} where src1={1} and src2={2} and src3={3}", deleteTableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID));
                    // Saving an edit to an existing idea removes any Delete marker queued for it.
                    sqlList.Add(delSql2);
                }
                else
                {
                    var addTableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Add"
                    string cellSql = string.Empty;
                    // Pause is concatenated straight after validation; the optional text fields
                    // follow as quoted, comma-prefixed assignments.
                    cellSql += "pause=" + SqlNumber(ci.Pause);
                    if (!string.IsNullOrEmpty(ci.Description1))
                        cellSql += string.Format(",des4='{0}'", EscapeSql(ci.Description1));
                    if (!string.IsNullOrEmpty(ci.DestinationUrl))
                        cellSql += string.Format(",url='{0}'", EscapeSql(ci.DestinationUrl));
                    if (!string.IsNullOrEmpty(ci.DisplayUrl))
                        cellSql += string.Format(",displayUrl='{0}'", EscapeSql(ci.DisplayUrl));

                    string updateSql = string.Format("update {0} set {1} where src1={2} and src2={3} and src3={4}", addTableName, cellSql, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID));
                    sqlList.Add(updateSql);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取创意批量设置本地Insertsql
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        internal List<string> getLocalIdeaInsertSqls(CreativeInfo ci)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var tableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Add"
                string sql = null;
                // Adds a full idea row with the name in des3 and the first description in des4,
                // matching the des4 opColName used for existing ideas.
                sql = string.Format("insert into {0} (id,src1,src2,src3,des3,des4,url,displayUrl,pause) values (null,{1},{2},{3},'{4}','{5}','{6}','{7}',{8})",
                    tableName, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID), EscapeSql(ci.Name), EscapeSql(ci.Description1), EscapeSql(ci.DestinationUrl), EscapeSql(ci.DisplayUrl), SqlNumber(ci.Pause));
                sqlList.Add(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取删除关键词Sql（包含本地记录的删除Sql）
        /// </summary>
        /// <param name="ki"></param>
        /// <returns></returns>
        internal List<string> getDelLocalKeywordSqls(KeyWordInfo ki)
        {
            var delSqls = new List<string>();
            try
            {
                long kid = 0;
                // A keyword id that fails to parse leaves kid at 0, so only the Add and Update
                // rows are cleared and no Delete marker is written.
                long.TryParse(ki.ID, out kid);

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var tableDel = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Delete"
                var tableAdd = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Add"
                var tableUpdate = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Update"

                var sqlFormat = "delete from {0} where src1={1} and src2={2} and src3={3}";
                var delFormat = "insert into {0} (id,src1,src2,src3) values(null,{1},{2},{3})";
                //如果是原记录键 直接添加一条删除记录（直接删除添加记录并且 更新记录会导入找不到）
                if (kid > 0)
                {
                    // Deleting the marker before inserting it keeps exactly one Delete row per
                    // keyword, even when the same keyword is deleted twice.
                    delSqls.Add(string.Format(sqlFormat, tableDel, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID)));
                    delSqls.Add(string.Format(delFormat, tableDel, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID)));
                }
                //其它情况删除添加记录和更新记录
                delSqls.Add(string.Format(sqlFormat, tableAdd, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID)));
                // Along with the Add-table delete above, this runs for every keyword, so pending
                // additions and column changes for the key are dropped whether or not a marker was
                // written.
                delSqls.Add(string.Format(sqlFormat, tableUpdate, SqlNumber(ki.PID), SqlNumber(ki.UID), SqlNumber(ki.ID)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return delSqls;
        }

        /// <summary>
        /// 获取删除创意Sql（包含本地记录的删除Sql）
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        internal List<string> getDelLocalIdeaSqls(CreativeInfo ci)
        {
            var delSqls = new List<string>();
            try
            {
                long kid = 0;
                // Same flow as keyword deletion, with the idea's id deciding whether a Delete
                // marker is needed.
                long.TryParse(ci.ID, out kid);

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var tableDel = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Delete"
                var tableAdd = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Add"
                var tableUpdate = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Update"

                var sqlFormat = "delete from {0} where src1={1} and src2={2} and src3={3}";
                var delFormat = "insert into {0} (id,src1,src2,src3) values(null,{1},{2},{3})";
                //如果是原记录键 直接添加一条删除记录（直接删除添加记录并且 更新记录会导入找不到）
                if (kid > 0)
                {
                    // One marker per idea, kept unique by removing any earlier marker first.
                    delSqls.Add(string.Format(sqlFormat, tableDel, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID)));
                    delSqls.Add(string.Format(delFormat, tableDel, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID)));
                }
                //其它情况删除添加记录和更新记录
                delSqls.Add(string.Format(sqlFormat, tableAdd, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID)));
                // Clears pending Update rows for the idea in all cases, after the Add-table row
                // has been removed.
                delSqls.Add(string.Format(sqlFormat, tableUpdate, SqlNumber(ci.PID), SqlNumber(ci.UID), SqlNumber(ci.ID)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return delSqls;
        }

        /// <summary>
        /// 获取删除组Sql（包含本地记录的删除Sql）
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        internal List<string> getDeleteLocalGroupSqls(UnitInfo ui)
        {
            var delSqls = new List<string>();
            try
            {
                // Both formats key on plan id and group id, and are reused below for the child
                // keyword and idea tables.
                string delformat = "delete from {0} where src1={1} and src2={2}";
                string insformat = "insert into {0} (id,src1,src2) values(null,{1},{2})";
                long uid = 0;
                long.TryParse(ui.ID, out uid);

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                string tableName;
                //当组ID>0时，应此创建本地删除记录
                if (uid > 0)
                {
                    // An existing group gets a single Delete marker, replacing any earlier marker
                    // for the same pair.
                    tableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Delete"
                    delSqls.Add(string.Format(delformat, tableName, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                    delSqls.Add(string.Format(insformat, tableName, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                }
                else
                {
                    // A group that was only added locally is removed from the Add table instead of
                    // being marked.
                    tableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Add"
                    delSqls.Add(string.Format(delformat, tableName, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                }

                // All five table names are resolved, and per-account tables are requested,
                // whichever branch was taken above.
                var tableAddKeyword = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Add"
                var tableUpdateKeyword = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Update"
                var tableAddIdea = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Add"
                var tableUpdateIdea = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Update"
                var tableUpdateGroup = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Update"

                //删除隶属此组的关键词本地改动记录
                delSqls.Add(string.Format(delformat, tableAddKeyword, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                // Matching on only src1 and src2 clears the rows of every keyword under the group,
                // whatever its src3.
                delSqls.Add(string.Format(delformat, tableUpdateKeyword, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                //删除隶属此组的创意本地改动记录
                delSqls.Add(string.Format(delformat, tableAddIdea, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                // Idea rows under the group are cleared the same way, with the keyword and idea
                // Delete tables left as they are.
                delSqls.Add(string.Format(delformat, tableUpdateIdea, SqlNumber(ui.PID), SqlNumber(ui.ID)));
                //删除隶属此组的组本地改动记录
                delSqls.Add(string.Format(delformat, tableUpdateGroup, SqlNumber(ui.PID), SqlNumber(ui.ID)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return delSqls;
        }

        /// <summary>
        /// 获取删除推广计划SQL(该方式为先执行删除Sql，后执行添加本地删除Sql,锁表)
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        internal List<string> getDeleteLocalPlanSqls(PlanInfo pi)
        {
            var delSqls = new List<string>();
            try
            {
                // Plan-level statements key on src1 alone, which also matches every group, keyword
                // and idea row beneath the plan.
                string delformat = "delete from {0} where src1={1}";
                string insformat = "insert into {0} (id,src1) values(null,{1})";
                long pid = 0;
                long.TryParse(pi.ID, out pid);

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                string tableName;
                //当计划ID>0时，应此创建本地删除记录
                if (pid > 0)
                {
                    // An existing plan gets one Delete marker, replacing any earlier marker for
                    // the same id.
                    tableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Delete"
                    delSqls.Add(string.Format(delformat, tableName, SqlNumber(pi.ID)));
                    delSqls.Add(string.Format(insformat, tableName, SqlNumber(pi.ID)));
                }
                else
                {
                    // A plan that was only added locally is removed from its Add table instead.
                    tableName = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Add"
                    delSqls.Add(string.Format(delformat, tableName, SqlNumber(pi.ID)));
                }

                //删除隶属此计划的推广组（与删除推广组Sql相同）
                var tableAddKeyword = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Add"
                // Child tables are cleared by plan id in every case, removing pending additions
                // and changes for all groups, keywords and ideas under it.
                var tableUpdateKeyword = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Keyword)); //"AD3_OpInfo_Update"
                var tableAddIdea = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Add"
                var tableUpdateIdea = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Idea)); //"Idea_OpInfo_Update"
                var tableAddGroup = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Add"
                var tableUpdateGroup = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Update"

                var tableUpdatePlan = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Update"

                //删除隶属此计划的关键词本地改动记录
                delSqls.Add(string.Format(delformat, tableAddKeyword, SqlNumber(pi.ID)));
                delSqls.Add(string.Format(delformat, tableUpdateKeyword, SqlNumber(pi.ID)));
                //删除隶属此计划的创意本地改动记录
                delSqls.Add(string.Format(delformat, tableAddIdea, SqlNumber(pi.ID)));
                delSqls.Add(string.Format(delformat, tableUpdateIdea, SqlNumber(pi.ID)));
                //删除隶属此计划的组及计划本地改动记录
                delSqls.Add(string.Format(delformat, tableAddGroup, SqlNumber(pi.ID)));
                delSqls.Add(string.Format(delformat, tableUpdateGroup, SqlNumber(pi.ID)));
                // The plan's own Update rows go last; the Add-table group rows are removed here,
                // unlike group deletion, which leaves the plan's other groups alone.
                delSqls.Add(string.Format(delformat, tableUpdatePlan, SqlNumber(pi.ID)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return delSqls;
        }

        /// <summary>
        /// 获取取消删除组SQL
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        internal List<string> getCancelGroupDelSqls(UnitInfo ui)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                // Cancelling a group deletion only removes its marker; child rows cleared during
                // the deletion are not brought back.
                string tableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Group)); //"AD2_OpInfo_Delete"
                sqlList.Add(string.Format("delete from {0} where src1={1} and src2={2}", tableName, SqlNumber(ui.PID), SqlNumber(ui.ID)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取取消删除推广计划SQL
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        internal List<string> getCancelPlanDelSqls(PlanInfo pi)
        {
            var sqlList = new List<string>();
            try
            {
                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                // Cancelling a plan deletion removes just the plan's marker, with the same limit
                // as the group case.
                string tableName = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Plan)); //"AD1_OpInfo_Delete"
                sqlList.Add(string.Format("delete from {0} where src1={1}", tableName, SqlNumber(pi.ID)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// Runs the whole list in one transaction, so either all changes land or none do. Errors
        /// are logged and rethrown, and the database is closed in every case.
        /// </summary>
        internal void TransacteSqls(List<string> sqlList)
        {
            try
            {
                // The database is opened on each call and closed in the finally block, so
                // TransacteSqls does not rely on an earlier open.
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                //开启事务，统一提交更改
                sqlite.Transaction(sqlList.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw;
            }
            finally
            {
                if (sqlite != null)
                    sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
        }
        #endregion

        #region 推广计划批量操作

        /// <summary>
        /// 检测记录是否为删除状态
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected bool IsInfoDeleted(System.Data.DataRowView dr)
        {
            if (dr != null)
            {
                // DBNull in RowState turns into an empty string here and so counts as not deleted;
                // the DataRow overload checks for null explicitly.
                return dr["RowState"].ToString() == GlobalSetting.GetInstance().OpType_Del.ToString();
            }
            return false;
        }

        /// <summary>
        /// 检测记录是否为删除状态
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected bool IsInfoDeleted(System.Data.DataRow dr)
        {
            if (dr != null)
            {
                // A row counts as deleted only when RowState is non-null and its text equals the
                // delete operation type's text.
                return !dr.IsNull("RowState") && dr["RowState"].ToString() == GlobalSetting.GetInstance().OpType_Del.ToString();
            }
            return false;
        }

        /// <summary>
        /// 获取推广计划指定字段的批量更新SQL
        /// </summary>
        /// <param name="selectedRowList"></param>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        internal List<string> GetUpdatePlanProTimeSqlList(List<System.Data.DataRowView> selectedRowList, string fieldName, string value)
        {
            var sqlList = new List<string>();
            try
            {
                // fieldName is used in three ways: quoted text in opColName, a quoted identifier
                // in the Add-table update, and a column name on the in-memory row.
                string delformat = "delete from {0} where src1={1} and opColName='{2}'";
                string insformat = "insert into {0} (id,src1,opColName,opValue) values(null,{1},'{2}','{3}')";
                string updateformat = "update {0} set {1}='{2}' where src1={3}";
                string deleteformat = "delete from {0} where src1={1}";

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                // The three plan tables are resolved once, before the loop, rather than once per
                // row.
                var tableUpdate = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Plan));//"AD1_OpInfo_Update"
                var tableAdd = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Plan));//"AD1_OpInfo_Add"
                var tableDel = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Plan));//"AD1_OpInfo_Delete"

                int selectCount = selectedRowList.Count;
                if (selectCount > 0)
                {
                    for (int i = 0; i < selectCount; i++)
                    {
                        var row = selectedRowList[i];
                        // Rows already marked deleted are skipped entirely, so no SQL is built and
                        // their in-memory values stay as they are.
                        if (IsInfoDeleted(row))
                        {
                            //所有操作将直接删除记录单独处理,直接跳过
                            continue;
                        }
                        long src1 = Convert.ToInt64(row["src1"]);
                        // src1 stands for the plan id here: positive means an existing plan with
                        // change rows, otherwise a locally added plan.
                        if (src1 > 0)
                        {
                            //已存在计划，替换更新记录
                            sqlList.Add(string.Format(delformat, tableUpdate, src1, EscapeSql(fieldName)));
                            sqlList.Add(string.Format(insformat, tableUpdate, src1, EscapeSql(fieldName), EscapeSql(value)));
                            sqlList.Add(string.Format(deleteformat, tableDel, src1));
                            //更新内存中的值
                            row[fieldName] = value;
                            // The in-memory row is changed while statements are built, before
                            // TransacteSqls runs, and only existing plans are flagged as modified.
                            row["RowState"] = GlobalSetting.GetInstance().OpType_Modify;
                        }
                        else
                        {
                            //新添加计划，直接更新
                            sqlList.Add(string.Format(updateformat, tableAdd, QuoteIdentifier(fieldName), EscapeSql(value), src1));
                            // Locally added rows keep their current RowState; only the field value
                            // is replaced.
                            row[fieldName] = value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on one row, such as an unknown fieldName column, stops the loop, and
                // rows before it keep their in-memory changes.
                CLLog.Error(ex.Message, ex);
            }

            return sqlList;
        }

        /// <summary>
        /// 获取关键词价格
        /// </summary>
        /// <param name="selectedRowList"></param>
        /// <param name="option"></param>
        /// <param name="groupView"></param>
        /// <returns></returns>
        internal List<string> GetUpdateKeywordPriceSqlList(List<System.Data.DataRow> selectedRowList, JalviNor.Views.Forms.FrmPriceSet.SetPriceOption option, System.Data.DataView groupView)
        {
            var sqlList = new List<string>();
            try
            {
                // The price formats key a keyword by all three ids and limit the delete to price
                // change rows, leaving its other pending changes in place.
                string delformat = "delete from {0} where src1={1} and src2={2} and src3={3} and opColName='price'";
                string insformat = "insert into {0} (id,src1,src2,src3,opColName,opValue) values(null,{1},{2},{3},'price','{4}')";
                string updateformat = "update {0} set price={1} where src1={2} and src2={3} and src3={4}";
                string deleteformat = "delete from {0} where src1={1} and src2={2} and src3={3}";

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var tableUpdate = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Keyword));//"AD3_OpInfo_Update"
                var tableAdd = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Keyword));//"AD3_OpInfo_Add"
                var tableDel = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Keyword));//"AD3_OpInfo_Delete"

                int selectCount = selectedRowList.Count;
                if (selectCount > 0)
                {
                    for (int i = 0; i < selectCount; i++)
                    {
                        var row = selectedRowList[i];
                        if (IsInfoDeleted(row))
                        {
                            //所有操作将直接删除记录单独处理,直接跳过
                            continue;
                        }
                        long src1 = Convert.ToInt64(row["src1"]);
                        long src2 = Convert.ToInt64(row["src2"]);
                        long src3 = Convert.ToInt64(row["src3"]);

                        double currentPrice = 0;

                        // A null or unparsable price leaves currentPrice at 0, which then goes
                        // into the price calculation.
                        double.TryParse(!row.IsNull("price") ? row["price"].ToString() : string.Empty, out currentPrice);

                        // The group view supplies the group's maxPrice for cases that fall back to
                        // it.
                        double targetPrice = getTargetPrice(src1, src2, currentPrice, option, groupView);

                        // src3 is the keyword id; a positive value means an existing keyword with
                        // change rows.
                        if (src3 > 0)
                        {
                            //已存在关键词，替换更新记录
                            sqlList.Add(string.Format(delformat, tableUpdate, src1, src2, src3));
                            sqlList.Add(string.Format(insformat, tableUpdate, src1, src2, src3, targetPrice));
                            sqlList.Add(string.Format(deleteformat, tableDel, src1, src2, src3));
                            //更新内存中的值
                            row["price"] = targetPrice;
                            // The new price is stored in the row as a double and the row is
                            // flagged as modified.
                            row["RowState"] = GlobalSetting.GetInstance().OpType_Modify;
                        }
                        else
                        {
                            //新添加关键词，直接更新
                            sqlList.Add(string.Format(updateformat, tableAdd, targetPrice, src1, src2, src3));
                            // Added keywords get their Add-table price updated and the in-memory
                            // price changed without a RowState change.
                            row["price"] = targetPrice;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 获取组目标出价
        /// </summary>
        /// <param name="option"></param>
        /// <param name="maxPrice"></param>
        /// <returns></returns>
        private double getTargetGroupPrice(JalviNor.Views.Forms.FrmGroupPriceSet.SetPriceOption option, double maxPrice)
        {
            // A type other than the two handled leaves 0, which the clamp below turns into 0.3.
            double targetPrice = 0;
            if (option.Type == JalviNor.Views.Forms.FrmGroupPriceSet.SetPriceOption.SetOption.IncreasePrice)
            {
                if (option.IsIncrease)
                {
                    // Percent mode adds value% of the current price: maxPrice 2.00 with
                    // IncreasValue 10 gives 2.00 + 0.20 = 2.20; fixed mode adds IncreasValue
                    // itself.
                    targetPrice = maxPrice + (option.IsMultiplyPercent ? maxPrice * option.IncreasValue * 0.01 : option.IncreasValue);
                }
                else
                {
                    targetPrice = maxPrice - (option.IsMultiplyPercent ? maxPrice * option.IncreasValue * 0.01 : option.IncreasValue);
                }
            }
            else if (option.Type == JalviNor.Views.Forms.FrmGroupPriceSet.SetPriceOption.SetOption.SpecifyPrice)
            {
                targetPrice = option.Price;
            }
            // Every result is clamped to 0.3..999, e.g. 1.00 lowered by 80% gives 0.20 and becomes
            // 0.3, and 5 raised by 1000 gives 1005 and becomes 999.
            if (targetPrice < 0.3)
                targetPrice = 0.3;
            if (targetPrice > 999.00)
                targetPrice = 999.00;
            // Rounding to two decimals uses Math.Round's default midpoint-to-even rule.
            return Math.Round(targetPrice, 2);
        }

        /// <summary>
        /// 获取关键词目标出价
        /// </summary>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="price"></param>
        /// <param name="option"></param>
        /// <param name="groupView"></param>
        /// <returns></returns>
        private double getTargetPrice(long src1, long src2, double price, JalviNor.Views.Forms.FrmPriceSet.SetPriceOption option, System.Data.DataView groupView)
        {
            // Keyword pricing works like the group version but has a third option, and clamping
            // happens inside each branch instead of once at the end.
            double targetPrice = 0;
            if (option.Type == JalviNor.Views.Forms.FrmPriceSet.SetPriceOption.SetOption.IncreasePrice)
            {
                if (option.IsIncrease)
                {
                    // E.g. price 1.50 lowered by a fixed 2 gives -0.50, which the chain below
                    // raises to 0.3.
                    targetPrice = price + (option.IsMultiplyPercent ? price * option.IncreasValue * 0.01 : option.IncreasValue);
                }
                else
                {
                    targetPrice = price - (option.IsMultiplyPercent ? price * option.IncreasValue * 0.01 : option.IncreasValue);
                }
                // A negative current price takes the group's maxPrice instead, and the else-if
                // chain means that value is not clamped.
                if (price < 0)
                    targetPrice = getGroupMaxPrice(groupView, src1, src2);
                else if (targetPrice < 0.3)
                    targetPrice = 0.3;
                else if (targetPrice > 999)
                    targetPrice = 999.00;
            }
            else if (option.Type == JalviNor.Views.Forms.FrmPriceSet.SetPriceOption.SetOption.SpecifyPrice)
            {
                // A specified price is clamped to 0.3..999 whatever the current price was.
                targetPrice = option.Price;
                if (targetPrice < 0.3)
                    targetPrice = 0.3;
                else if (targetPrice > 999)
                    targetPrice = 999.00;
            }
            else if (option.Type == JalviNor.Views.Forms.FrmPriceSet.SetPriceOption.SetOption.SetUnitPrice)
            {
                // SetUnitPrice copies the group's maxPrice unchanged; when no group row is found
                // this gives 0.
                targetPrice = getGroupMaxPrice(groupView, src1, src2);
            }
            return Math.Round(targetPrice, 2);
        }

        /// <summary>
        /// 获取关键词In 组表 的对应行
        /// </summary>
        /// <param name="groupView"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns></returns>
        private DataRow getGroupRow(DataView groupView, long src1, long src2)
        {
            //组的视图实际上为数据表，不会因为视图本身的过滤条件丢失有效信息
            DataTable table = groupView.Table;
            // Scans the underlying table row by row and returns the first row whose plan id and
            // group id both match, or null when none does.
            DataRow row = null;
            foreach (DataRow r in table.Rows)
            {
                // Convert.ToInt64 is applied to every row scanned, so a row with a null key throws
                // before later rows are checked.
                long rowSrc1 = Convert.ToInt64(r["src1"]);
                long rowSrc2 = Convert.ToInt64(r["src2"]);
                if (src1 == rowSrc1 && src2 == rowSrc2)
                {
                    row = r;
                    break;
                }
            }
            return row;
        }

        /// <summary>
        /// 获取推广组最大限价
        /// </summary>
        /// <param name="groupView"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns></returns>
        private double getGroupMaxPrice(DataView groupView, long src1, long src2)
        {
            double maxPrice = 0; 
            try
            { 
                var groupRow = getGroupRow(groupView, src1, src2);//groupView根据src1,src2过滤

                // A missing row or an unconvertible maxPrice throws, is logged, and the method
                // returns 0.
                maxPrice = Convert.ToDouble(groupRow["maxPrice"]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return maxPrice;
        }

        /// <summary>
        /// 获取推广组价格
        /// </summary>
        /// <param name="selectedRowList"></param>
        /// <param name="setPriceOption"></param>
        /// <returns></returns>
        internal List<string> GetUpdateGroupPriceSqlList(List<System.Data.DataRow> selectedRowList, JalviNor.Views.Forms.FrmGroupPriceSet.SetPriceOption setPriceOption)
        {
            var sqlList = new List<string>();
            try
            {
                // Group price changes replace only the maxPrice change row, so other pending
                // column changes for the group survive.
                string delformat = "delete from {0} where src1={1} and src2={2} and opColName='maxPrice'";
                string insformat = "insert into {0} (id,src1,src2,opColName,opValue) values(null,{1},{2},'maxPrice','{3}')";
                string updateformat = "update {0} set maxPrice={1} where src1={2} and src2={3}";
                string deleteformat = "delete from {0} where src1={1} and src2={2}";

                string accname = GlobalSetting.GetInstance().QihooAccount.Accname;
                int accid = AGAPICache.GetAccID(accname);

                var tableUpdate = GetDataTableName(accid, getUpdateTableName(FrmBatchSet.SetLevel.Group));//"AD2_OpInfo_Update"
                var tableAdd = GetDataTableName(accid, getAddTableName(FrmBatchSet.SetLevel.Group));//"AD2_OpInfo_Add"
                var tableDel = GetDataTableName(accid, getDeleteTableName(FrmBatchSet.SetLevel.Group));//"AD2_OpInfo_Delete"

                int selectCount = selectedRowList.Count;
                if (selectCount > 0)
                {
                    for (int i = 0; i < selectCount; i++)
                    {
                        var row = selectedRowList[i];
                        if (IsInfoDeleted(row))
                        {
                            //所有操作将直接删除记录单独处理,直接跳过
                            continue;
                        }
                        long src1 = Convert.ToInt64(row["src1"]);
                        long src2 = Convert.ToInt64(row["src2"]);

                        double currentPrice = 0;

                        // A null or unparsable maxPrice counts as 0; in percent mode the result is
                        // then 0, which the clamp turns into 0.3.
                        double.TryParse(!row.IsNull("maxPrice") ? row["maxPrice"].ToString() : string.Empty, out currentPrice);

                        double targetPrice = getTargetGroupPrice(setPriceOption, currentPrice);

                        // src2 is the group id: positive means an existing group with change rows,
                        // otherwise a locally added one.
                        if (src2 > 0)
                        {
                            //已存在组，替换更新记录
                            sqlList.Add(string.Format(delformat, tableUpdate, src1, src2));
                            // The clamped, rounded price goes into opValue as quoted text, while
                            // the Add-table path writes it unquoted.
                            sqlList.Add(string.Format(insformat, tableUpdate, src1, src2, targetPrice));
                            sqlList.Add(string.Format(deleteformat, tableDel, src1, src2));
                            //更新内存中的值
                            row["maxPrice"] = targetPrice;
                            row["RowState"] = GlobalSetting.GetInstance().OpType_Modify;
                        }
                        else
                        {
                            //新添加组，直接更新
                            sqlList.Add(string.Format(updateformat, tableAdd, targetPrice, src1, src2));
                            // Added groups keep their RowState; only the in-memory maxPrice is
                            // replaced.
                            row["maxPrice"] = targetPrice;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }
        #endregion
    }
}
