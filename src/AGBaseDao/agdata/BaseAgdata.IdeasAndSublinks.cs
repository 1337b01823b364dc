/*
 * Keeps per-account lists of pending operations in SQLite tables whose names end in the account
 * id. The lists cover keyword deletions, idea adds, idea column updates, idea deletions and
 * sublinks. Reads build one select and either return the whole table or pass conditions to a
 * filtering helper. Writes collect SQL strings, often with a parameter array per statement, and
 * hand them to sqlite.Transaction in one call. Idea updates are stored as one row per changed
 * column (opColName/opValue), so they are added and deleted column by column. Exceptions are
 * logged through CLLog and become false, an empty table, or nothing for the void deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using AGBaseEntity;
using SQLite;
using NorraTor.Common;
using System.Data.SQLite;
using NorraTor.Function;
namespace AGBaseDao.agdata
{
    /// <summary>
    /// 贴吧agdata操作类
    /// </summary>
    public partial class BaseAgdata
    {
        #region 关键词方案D

        /// <summary>
        /// 删除关键词D
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>是否成功</returns>
        public bool DeleteKeywordD(int accid, List<KeywordInfo> condition)
        {
            // Result stays false unless the transaction reports a positive count. Exceptions are
            // logged and also leave it false.
            bool result = false;

            try
            {
                // Each account has its own table, named by appending accid. AddKeywordD writes to
                // the same table.
                string tableName = "AD3_OpInfo_Delete_" + accid;

                string sqlFormat = @"delete from {0} {1}";
                List<string> insertSqlArray = new List<string>();

                // A null list deletes every row. An empty list produces no statements at all.
                if (condition != null)
                {
                    foreach (KeywordInfo sublinkInfo in condition)
                    {
                        // A fresh builder per item keeps one keyword's conditions out of the next.
                        // Only src fields flagged as specified reach SetCondition, so an item with
                        // none flagged leaves the builder empty and its statement deletes the
                        // whole table.
                        StringBuilder sqlBuilder = new StringBuilder();

                        if (sublinkInfo.IsSrc1Specified)
                            SetCondition(sqlBuilder, "src1", sublinkInfo.Src1);
                        if (sublinkInfo.IsSrc2Specified)
                            SetCondition(sqlBuilder, "src2", sublinkInfo.Src2);
                        if (sublinkInfo.IsSrc3Specified)
                            SetCondition(sqlBuilder, "src3", sublinkInfo.Src3);

                        // The builder text follows the table name directly, so whatever
                        // SetCondition writes must itself form the filter clause.
                        insertSqlArray.Add(string.Format(sqlFormat, tableName, sqlBuilder.ToString()));
                    }
                }
                else
                {
                    insertSqlArray.Add(string.Format(sqlFormat, tableName, ""));
                }

                // Every per-item statement goes to sqlite.Transaction in a single call.
                if (sqlite.Transaction(insertSqlArray.ToArray()) > 0)
                    result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// 添加关键词D
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>是否成功</returns>
        public bool AddKeywordD(int accid, List<KeywordInfo> condition)
        {
            // A null or empty list returns false, because no transaction is attempted.
            bool result = false;

            try
            {
                string tableName = "AD3_OpInfo_Delete_" + accid;

                // id is given as SQL null rather than taken from the item.
                string insertSqlFormat = @"insert into {0} (id,src1,src2,src3) values (null,@src1,@src2,@src3)";
                string deleteByCondition = "delete from {0} where src1=@src1 and src2=@src2 and src3=@src3";

                List<string> sqlArray = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();

                if (condition != null)
                {
                    foreach (KeywordInfo deleteInfo in condition)
                    {
                        // Each item adds a delete/insert pair, so any row already holding this
                        // src1/src2/src3 is removed before the new one is written. Example: adding
                        // ("a","b","c") when that row exists still leaves one such row.
                        sqlArray.Add(string.Format(deleteByCondition, tableName));
                        // Statements and parameter arrays are appended in lockstep, so index i of
                        // parList belongs to index i of sqlArray. Each GetSrcParameters call
                        // builds new parameter objects for its own statement.
                        parList.Add(GetSrcParameters(deleteInfo.Src1, deleteInfo.Src2, deleteInfo.Src3));
                        sqlArray.Add(string.Format(insertSqlFormat, tableName));
                        parList.Add(GetSrcParameters(deleteInfo.Src1, deleteInfo.Src2, deleteInfo.Src3));
                    }

                    if (sqlArray.Count > 0)
                    {
                        int executeCount = sqlite.Transaction(sqlArray.ToArray(), parList.ToArray());
                        if (executeCount > 0)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        #endregion

        #region Idea方案A

        /// <summary>
        /// 获取Idea A
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetIdeaA(int accid, List<IdeaInfo> condition)
        {
            // On exception the freshly created, column-less table is returned rather than null.
            DataTable dt = new DataTable();

            try
            {
                string sql = string.Format("select src1,src2,src3,des3,des4,des5,url,displayUrl,mobileDestinationUrl,mobileDisplayUrl,pause from Idea_OpInfo_Add_{0}", accid);
                if (condition == null)
                {
                    // A null condition returns every row. Otherwise GetIdeaDataTable filters,
                    // starting from this base select.
                    dt = sqlite.GetDataTable(sql);
                }
                else
                {
                    dt = GetIdeaDataTable(sql, condition);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return dt;
        }

        /// <summary>
        /// 获取Idea操作U
        /// </summary>
        public DataTable GetIdeaU(int accid, IdeaInfo conodition)
        {
            DataTable dt = new DataTable();

            try
            {
                // Each update-table row holds one changed column: opColName names it and opValue
                // carries the new value, as written by AddOrUpdateIdeaU.
                string sql = string.Format("select src1,src2,src3,opColName,opValue from Idea_OpInfo_Update_{0}", accid);
                string whereStr = GetIdeaCondition(conodition);
                // An empty condition string leaves the select unfiltered, so every pending update
                // for the account is returned.
                if (whereStr.Length > 0)
                {
                    sql = string.Format("{0} where {1}", sql, whereStr);
                }

                dt = sqlite.GetDataTable(sql);


            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return dt;
        }

        /// <summary>
        /// 获取Idea操作
        /// </summary>
        public DataTable GetIdeaD(int accid)
        {
            DataTable dt = new DataTable();

            try
            {
                // There is no filter, so this returns every pending idea deletion recorded for the
                // account.
                string sql = string.Format("select src1,src2,src3 from Idea_OpInfo_Delete_{0}", accid);

                dt = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return dt;
        }

        /// <summary>
        /// 添加Idea A
        /// </summary>
        /// <param name="ideaList"></param>
        /// <returns></returns>
        public bool AddIdeaA(int accid, List<IdeaInfo> ideaList)
        {
            // rowsAffected starts at 0, so a null or empty list returns true without touching the
            // database. Only an exception (-1) or a negative transaction result gives false.
            int rowsAffected = 0;

            try
            {
                string sql = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();

                SQLiteParameter[] sqlitePar = null;

                if (ideaList != null && ideaList.Count > 0)
                {
                    foreach (IdeaInfo ideaInfo in ideaList)
                    {
                        // accid is formatted into the table name, while every item value is bound
                        // through the parameters.
                        sql = string.Format("insert into Idea_OpInfo_Add_{0} (src1,src2,src3,des3,des4,des5,url,displayUrl,mobileDestinationUrl,mobileDisplayUrl,pause) values(@src1,@src2,@src3,@des3,@des4,@des5,@url,@displayUrl,@mobileDestinationUrl,@mobileDisplayUrl,@pause)", accid);
                        sqlitePar = GetIdeaInsertParameter(ideaInfo);
                        // Items for which GetIdeaInsertParameter yields no parameters are skipped
                        // silently, which keeps sqlList and parList the same length.
                        if (sqlitePar != null && sqlitePar.Length > 0)
                        {
                            sqlList.Add(sql);
                            parList.Add(sqlitePar);
                        }
                    }

                    rowsAffected = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        /// <summary>
        /// 修改Idea A
        /// </summary>
        /// <param name="ideaList"></param>
        public bool UpdateIdeaA(int accid, List<IdeaInfo> ideaList)
        {
            int rowsAffected = 0;

            try
            {
                // {0} is the account suffix, {1} the SET list and {2} the WHERE clause, both built
                // per item.
                string sqlFormat = "update Idea_OpInfo_Add_{0} set {1} where {2}";
                string whereStr = string.Empty;
                string setStr = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

                if (ideaList != null && ideaList.Count > 0)
                {
                    foreach (IdeaInfo ideaInfo in ideaList)
                    {
                        // setStr and sqliteParameterList are declared once outside the loop and
                        // passed by ref, so the helper can replace them for each item.
                        SetIdeaUpdateParameter(ideaInfo, ref setStr, ref sqliteParameterList);

                        whereStr = GetIdeaSrcCondition(ideaInfo);

                        // An item is queued only when it has something to set, a src filter and
                        // bound parameters. Any other item is dropped without error.
                        if (setStr.Length > 0 && whereStr.Length > 0 && sqliteParameterList.Count > 0)
                        {
                            sqlList.Add(string.Format(sqlFormat, accid, setStr, whereStr));
                            // ToArray copies the list contents as they are now, so later changes
                            // to the list leave the queued array unchanged.
                            parList.Add(sqliteParameterList.ToArray());
                        }
                    }

                    // Runs even when no item qualified. The return follows AddIdeaA: true unless
                    // an exception or a negative result.
                    rowsAffected = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        #endregion

        #region Idea方案M，O

        /// <summary>
        /// 添加Idea M
        /// </summary>
        public bool AddIdeaM(int accid, List<IdeaInfo> ideaList)
        {
            // Adding and updating M ideas are the same operation. AddOrUpdateIdeaU replaces the
            // per-column rows for each item, so adding an idea that already has pending values
            // overwrites them.
            int rowsAffected = 0;

            try
            {
                rowsAffected = AddOrUpdateIdeaU(accid, ideaList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        /// <summary>
        /// 修改Idea M
        /// </summary>
        public bool UpdateIdeaM(int accid, List<IdeaInfo> ideaList)
        {
            // Identical to AddIdeaM. A count of 0 from AddOrUpdateIdeaU (for example when the
            // delete step returns 0 and no insert runs) still reports success.
            int rowsAffected = 0;

            try
            {
                rowsAffected = AddOrUpdateIdeaU(accid, ideaList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        #endregion

        #region 删除Idea 方案A、M、D

        /// <summary>
        /// 删除Idea A.
        /// </summary>
        /// <param name="accid">客户编号</param>
        /// <param name="condition">删除条件, 若为空，则删除所有数据</param>
        public void DeleteIdeaA(int accid, List<IdeaInfo> condition)
        {
            // Failures are only logged, and the caller gets no result.
            int rowsAffected = 0;

            try
            {
                string sqlI = string.Format("delete from Idea_OpInfo_Add_{0}", accid);
                // A null list clears the account's whole add table in one statement.
                if (condition == null)
                {
                    rowsAffected = sqlite.ExecuteNonQuery(sqlI);
                }
                else
                {
                    // GetIdeaDelSql turns the conditions into delete statements built on sqlI.
                    // Nothing runs when it returns none.
                    List<string> listIdeaDel = GetIdeaDelSql(sqlI, condition);
                    if (listIdeaDel != null && listIdeaDel.Count > 0)
                    {
                        rowsAffected = sqlite.Transaction(listIdeaDel.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除Idea M、O
        /// </summary>
        /// <param name="accid">客户编号</param>
        /// <param name="condition">删除条件，若为空，则删除所有数据</param>
        public void DeleteIdeaM(int accid, List<IdeaInfo> condition)
        {
            int rowsAffected = 0;

            try
            {
                // This is the base delete for the update table. Per-item filters are appended by
                // GetIdeaDelSqlU.
                string sqlU = string.Format("delete from Idea_OpInfo_Update_{0}", accid);
                string conditionStr = string.Empty;
                if (condition == null)
                {
                    rowsAffected = sqlite.ExecuteNonQuery(sqlU);
                }
                else
                {
                    List<string> listDel = new List<string>();
                    // Each item adds one delete per specified column, or one delete for all its
                    // columns when none is specified. An empty list runs nothing.
                    foreach (IdeaInfo ideaInfo in condition)
                    {
                        conditionStr = GetIdeaSrcCondition(ideaInfo);
                        listDel.AddRange(GetIdeaDelSqlU(ideaInfo, sqlU, conditionStr));

                    }
                    if (listDel != null && listDel.Count > 0)
                    {
                        rowsAffected = sqlite.Transaction(listDel.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除Idea D
        /// </summary>
        /// <param name="accid">客户编号</param>
        /// <param name="condition">删除条件, 若为空，则删除所有数据</param>
        public void DeleteIdeaD(int accid, List<IdeaInfo> condition)
        {
            int rowsAffected = 0;

            try
            {
                // Same pattern as DeleteIdeaA, applied to the deletion table.
                string sql = string.Format("delete from Idea_OpInfo_Delete_{0}", accid);
                if (condition == null)
                {
                    rowsAffected = sqlite.ExecuteNonQuery(sql);
                }
                else
                {
                    List<string> listDel = GetIdeaDelSql(sql, condition);
                    if (listDel != null && listDel.Count > 0)
                    {
                        rowsAffected = sqlite.Transaction(listDel.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除Idea方案D
        /// </summary>
        /// <param name="accid">账户编号</param>
        /// <param name="condition">删除条件</param>
        /// <returns>操作是否成功</returns>
        public bool AddIdeaD(int accid, List<IdeaInfo> condition)
        {
            // Records idea deletions as one row per src triple, mirroring AddKeywordD on
            // Idea_OpInfo_Delete. Unlike AddKeywordD, a null or empty list returns true.
            int rowsAffected = 0;

            try
            {
                string sql = string.Empty;
                List<string> listDel = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                string insertSqlFormat = "insert into Idea_OpInfo_Delete_{0} (src1,src2,src3) values (@src1,@src2,@src3)";
                string deleteSqlFormat = "delete from Idea_OpInfo_Delete_{0} where src1=@src1 and src2=@src2 and src3=@src3";
                if (condition != null && condition.Count > 0)
                {
                    foreach (IdeaInfo ard in condition)
                    {
                        // The delete comes first, so re-adding a triple that is already stored
                        // replaces it instead of writing a second row.
                        listDel.Add(string.Format(deleteSqlFormat, accid));
                        parList.Add(GetSrcParameters(ard.Src1, ard.Src2, ard.Src3));
                        listDel.Add(string.Format(insertSqlFormat, accid));
                        parList.Add(GetSrcParameters(ard.Src1, ard.Src2, ard.Src3));
                    }

                    rowsAffected = sqlite.Transaction(listDel.ToArray(), parList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        /// <summary>
        /// 获取Idea删除SQL
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="conditionStr">条件</param>
        /// <returns>SQL</returns>
        private List<string> GetIdeaDelSqlU(IdeaInfo ideaInfo, string sql, string conditionStr)
        {
            // {0} is the base delete, {1} the src condition and {2} the column name. The column
            // names are fixed literals, so only conditionStr comes from the item.
            string deleteSqlFormat = "{0} where {1} and opColName = '{2}'";

            List<string> listDel = new List<string>();

            // A null item yields an empty list, so the caller adds nothing for it.
            if (ideaInfo != null)
            {
                if (ideaInfo.IsDes3Specified)
                {
                    // Example: an item with Des3 and Url specified yields two statements. They
                    // remove only the 'des3' and 'url' rows for that triple and leave its other
                    // pending column updates.
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "des3"));
                }
                if (ideaInfo.IsDes4Specified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "des4"));
                }
                if (ideaInfo.IsDes5Specified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "des5"));
                }
                if (ideaInfo.IsUrlSpecified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "url"));
                }
                if (ideaInfo.IsDisplayUrlSpecified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "displayUrl"));
                }
                if (ideaInfo.IsMobileDestinationUrlSpecified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "mobileDestinationUrl"));
                }
                if (ideaInfo.IsMobileDisplayUrlSpecified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "mobileDisplayUrl"));
                }
                if (ideaInfo.IsPauseSpecified)
                {
                    listDel.Add(string.Format(deleteSqlFormat, sql, conditionStr, "pause"));
                }

                // When no column is flagged, every pending update row for the triple is removed.
                if (listDel.Count == 0)
                {
                    listDel.Add(string.Format("{0} where {1}", sql, conditionStr));
                }
            }
            return listDel;
        }

        #endregion

        #region 辅助方法，添加或修改idea

        /// <summary>
        /// 删除日志，更新日志
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="ideaList"></param>
        private int AddOrUpdateIdeaU(int accid, List<IdeaInfo> ideaList)
        {
            // Returns 0 when the list is null or empty. It also returns 0 when the delete
            // transaction returns 0 or less, because no insert is then run.
            int rowsAffected = 0;

            string tempSql = string.Empty;

            // Holds the full table name, used as {0} of the insert and inside the delete.
            string sqlFormatU = string.Format("Idea_OpInfo_Update_{0}", accid);

            // {1} receives the column name as a quoted literal. The src values and the new value
            // are bound as parameters.
            string insertSqlFormat = "insert into {0} (src1, src2, src3, opColName, opValue) values (@src1,@src2,@src3,'{1}',@opValue)";

            StringBuilder builder = new StringBuilder();

            // Collects one delete per item.
            List<string> listSql = new List<string>(); //存储删除，添加，修改sql语句

            // Collects the inserts for all items. parList grows in step with it inside
            // SetIdeaParameterU, so the two stay aligned by index.
            List<string> insertSqlList = new List<string>();//插入语句列表

            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();

            if (ideaList != null && ideaList.Count > 0)
            {
                foreach (IdeaInfo ideaInfo in ideaList)
                {
                    // builder holds only the current item's quoted column names, so it is cleared
                    // before each item.
                    builder.Length = 0;

                    // Each specified column adds one insert and one name to builder. Example: with
                    // Des3 and Pause flagged, you get two inserts and builder holds
                    // "'des3','pause',".
                    if (ideaInfo.IsDes3Specified)
                    {
                        SetIdeaParameterU(builder, "des3", ideaInfo.Des3, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsDes4Specified)
                    {
                        SetIdeaParameterU(builder, "des4", ideaInfo.Des4, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsDes5Specified)
                    {
                        SetIdeaParameterU(builder, "des5", ideaInfo.Des5, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsUrlSpecified)
                    {
                        SetIdeaParameterU(builder, "url", ideaInfo.Url, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsDisplayUrlSpecified)
                    {
                        SetIdeaParameterU(builder, "displayUrl", ideaInfo.DisplayUrl, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsMobileDestinationUrlSpecified)
                    {
                        SetIdeaParameterU(builder, "mobileDestinationUrl", ideaInfo.MobileDestinationUrl, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsMobileDisplayUrlSpecified)
                    {
                        SetIdeaParameterU(builder, "mobileDisplayUrl", ideaInfo.MobileDisplayUrl, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }
                    if (ideaInfo.IsPauseSpecified)
                    {
                        SetIdeaParameterU(builder, "pause", ideaInfo.Pause, ideaInfo, insertSqlList, parList, insertSqlFormat, sqlFormatU);
                    }

                    // The trailing comma is trimmed, so the example becomes opColName in
                    // ('des3','pause'). Only those columns' old rows are removed, and other
                    // pending columns for the triple remain. If no column was flagged, the in-list
                    // is empty.
                    tempSql = string.Format("delete from {0} where {1} and opColName in ({2})", sqlFormatU, GetIdeaSrcCondition(ideaInfo),
                        builder.ToString().TrimEnd(','));

                    listSql.Add(tempSql);
                }

                // All deletes must run before the inserts, or each item's own delete would wipe
                // its new rows. The two batches go to separate Transaction calls, and the second
                // runs only on a positive result from the first.
                if (sqlite.Transaction(listSql.ToArray()) > 0)
                {
                    rowsAffected = sqlite.Transaction(insertSqlList.ToArray(), parList.ToArray());
                }

            }

            return rowsAffected;
        }

        /// <summary>
        /// 设置Idea修改参数
        /// </summary>
        /// <param name="colNameBuilder">修改列名字符串构造器</param>
        /// <param name="colName">列名</param>
        /// <param name="value">更改值</param>
        /// <param name="ideaInfo">修改Idea</param>
        /// <param name="insertSql">插入语句格式</param>
        /// <param name="addSqlList">语句组合列表</param>
        /// <param name="parList">参数列表</param>
        private void SetIdeaParameterU(StringBuilder colNameBuilder, string colName, object value, IdeaInfo ideaInfo, List<string> addSqlList, List<SQLiteParameter[]> parList, string insertSql, string tableName)
        {

            // Builds one insert for this column. The statement text differs per column because the
            // name is a literal, while the values are parameters.
            string sql = string.Format(insertSql, tableName, colName);
            addSqlList.Add(sql);
            // A new parameter array is built per statement. value is typed object, so Pause is
            // bound the same way as the text fields.
            SQLiteParameter[] sqliteParSrc = new SQLiteParameter[]{
                new SQLiteParameter("src1", ideaInfo.Src1),
                new SQLiteParameter("src2", ideaInfo.Src2),
                new SQLiteParameter("src3", ideaInfo.Src3),
                new SQLiteParameter("opValue", value)};
            parList.Add(sqliteParSrc);
            // Leaves a trailing comma for the caller to trim.
            colNameBuilder.AppendFormat("'{0}',", colName);
        }

        #endregion

        #region Sublink方案O

        /// <summary>
        /// 获取Sublink O
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetSublinkO(int accid, List<SublinkInfo> condition)
        {
            // Mirrors GetIdeaA: a null condition returns the whole table, and an exception returns
            // an empty, column-less table.
            DataTable dt = new DataTable();

            try
            {
                string sql = string.Format("select subdes1,subdes2,subdes3,subdes4,subdes5,sublink1,sublink2,sublink3,sublink4,sublink5,src1,src2,sublinkid,device,pause,status from ADSUBLINK_{0}", accid);
                if (condition == null)
                {
                    dt = sqlite.GetDataTable(sql);
                }
                else
                {
                    // An empty but non-null list also returns the whole table, through
                    // GetSubLinkDataTable.
                    dt = GetSubLinkDataTable(sql, condition);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return dt;
        }

        /// <summary>
        /// 添加sublink O
        /// </summary>
        /// <param name="subLinkList"></param>
        public bool AddSublinkO(int accid, List<AGBaseEntity.SublinkInfo> subLinkList)
        {
            // Follows the same return rule as AddIdeaA: true for a null or empty list, false only
            // on an exception or a negative result.
            int rowsAffected = 0;

            try
            {
                string sql = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();

                SQLiteParameter[] sqlitePar = null;

                if (subLinkList != null && subLinkList.Count > 0)
                {
                    foreach (AGBaseEntity.SublinkInfo subLinkInfo in subLinkList)
                    {
                        // cid is written as the literal 0, and accid goes into both the table name
                        // and a value. status is embedded as a quoted literal after EscapeSqlText,
                        // while the other fields are bound via GetSubLinkInsertParameter, so each
                        // item's SQL text can differ.
                        sql = string.Format(
                            "insert into ADSUBLINK_{1} (cid,accid,subdes1,subdes2,subdes3,subdes4,subdes5,sublink1,sublink2,sublink3,sublink4,sublink5,src1,src2,sublinkid,pause,device,status) " +
                                "values({0},{1},@subdes1,@subdes2,@subdes3,@subdes4,@subdes5,@sublink1,@sublink2,@sublink3,@sublink4,@sublink5,@src1,@src2,@sublinkid,@pause,@device,'{2}')",
                                    0, accid, EscapeSqlText(subLinkInfo.Status));
                        sqlitePar = GetSubLinkInsertParameter(subLinkInfo);
                        // Items without parameters are skipped, keeping sqlList and parList
                        // aligned.
                        if (sqlitePar != null && sqlitePar.Length > 0)
                        {
                            sqlList.Add(sql);
                            parList.Add(sqlitePar);
                        }
                    }

                    rowsAffected = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        /// <summary>
        /// 修改sublink O
        /// </summary>
        public bool UpdateSublinkO(int accid, List<AGBaseEntity.SublinkInfo> subLinkList)
        {
            int rowsAffected = 0;

            try
            {
                // Same shape as UpdateIdeaA, applied to ADSUBLINK.
                string sqlFormat = "update ADSUBLINK_{0} set {1} where {2}";
                string whereStr = string.Empty;
                string setStr = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();
                SQLiteParameter sqlitePar = new SQLiteParameter();

                if (subLinkList != null && subLinkList.Count > 0)
                {
                    foreach (AGBaseEntity.SublinkInfo subLinkInfo in subLinkList)
                    {
                        SetSubLinkUpdateParameter(subLinkInfo, ref setStr, ref sqliteParameterList);

                        whereStr = GetSubLinkSrcCondition(subLinkInfo);

                        // Every queued item gets ", status = @status" added to its SET list, bound
                        // from subLinkInfo.Status, whether or not IsStatusSpecified is set.
                        if (setStr.Length > 0 && whereStr.Length > 0 && sqliteParameterList.Count > 0)
                        {
                            setStr += ", status = @status";
                            sqlitePar = new SQLiteParameter("status", subLinkInfo.Status);
                            sqliteParameterList.Add(sqlitePar);

                            sqlList.Add(string.Format(sqlFormat, accid, setStr, whereStr));
                            parList.Add(sqliteParameterList.ToArray());
                        }
                    }

                    rowsAffected = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }


        /// <summary>
        /// 删除sublink O
        /// </summary>
        public bool DeleteSublinkO(int accid, List<AGBaseEntity.SublinkInfo> conditionList)
        {
            int rowsAffected = 0;

            try
            {
                // A null list clears the whole table. A non-null list goes to GetSubLinkDelSql,
                // and if no statements result nothing runs and true is returned.
                string sql = string.Format("delete from ADSUBLINK_{0}", accid);
                if (conditionList == null)
                {
                    rowsAffected = sqlite.ExecuteNonQuery(sql);
                }
                else
                {
                    List<string> sqlList = GetSubLinkDelSql(sql, conditionList);
                    if (sqlList != null && sqlList.Count > 0)
                    {
                        rowsAffected = sqlite.Transaction(sqlList.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rowsAffected = -1;
            }

            return rowsAffected < 0 ? false : true;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="subLinkInfoList">Sublink列表</param>
        /// <returns>Sublink数据表</returns>
        private DataTable GetSubLinkDataTable(string sql, List<AGBaseEntity.SublinkInfo> subLinkInfoList)
        {
            // Runs one select per condition and merges the results into the first table obtained.
            string tempSql = string.Empty;
            string whereStr = string.Empty;

            DataTable finalDataTable = null;
            DataTable destTable = null;

            // A null or empty list returns every row.
            if (subLinkInfoList != null && subLinkInfoList.Count > 0)
            {
                foreach (AGBaseEntity.SublinkInfo adRatioInfo in subLinkInfoList)
                {
                    whereStr = GetSubLinkCondition(adRatioInfo);
                    // An item whose condition string is empty is not queried.
                    if (whereStr.Length > 0)
                    {
                        tempSql = string.Format("{0} where {1}", sql, whereStr);
                        destTable = sqlite.GetDataTable(tempSql);
                    }

                    // The first table obtained becomes the accumulator, and later ones are merged
                    // into it with DataTable.Merge. If every item's condition is empty, the result
                    // is null rather than an empty table.
                    if (finalDataTable == null)
                        finalDataTable = destTable;
                    else if (destTable != null)
                        finalDataTable.Merge(destTable);
                }
            }
            else
            {
                finalDataTable = sqlite.GetDataTable(sql);
            }

            return finalDataTable;
        }

        /// <summary>
        /// 获取条件字符串
        /// </summary>
        /// <param name="sublinkInfo"></param>
        /// <returns></returns>
        private string GetSubLinkCondition(AGBaseEntity.SublinkInfo sublinkInfo)
        {
            // Builds an AND-joined filter from every field flagged as specified. A null item, or
            // one with no flagged fields, yields "".
            StringBuilder builder = new StringBuilder();

            if (sublinkInfo != null)
            {
                if (sublinkInfo.IsSubdes1Specified)
                {
                    // subdes values go through ToSqlLiteral, so they are quoted only when the
                    // runtime value is a string.
                    builder.AppendFormat(" subdes1 = {0} ", ToSqlLiteral(sublinkInfo.Subdes1));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSubdes2Specified)
                {
                    builder.AppendFormat(" subdes2 = {0} ", ToSqlLiteral(sublinkInfo.Subdes2));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSubdes3Specified)
                {
                    builder.AppendFormat(" subdes3 = {0} ", ToSqlLiteral(sublinkInfo.Subdes3));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSubdes4Specified)
                {
                    builder.AppendFormat(" subdes4 = {0} ", ToSqlLiteral(sublinkInfo.Subdes4));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSubdes5Specified)
                {
                    builder.AppendFormat(" subdes5 = {0} ", ToSqlLiteral(sublinkInfo.Subdes5));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSublink1Specified)
                {
                    // sublink, src, sublinkid and status values are always quoted after
                    // EscapeSqlText.
                    builder.AppendFormat(" sublink1 = '{0}' ", EscapeSqlText(sublinkInfo.Sublink1));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSublink2Specified)
                {
                    builder.AppendFormat(" sublink2 = '{0}' ", EscapeSqlText(sublinkInfo.Sublink2));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSublink3Specified)
                {
                    builder.AppendFormat(" sublink3 = '{0}' ", EscapeSqlText(sublinkInfo.Sublink3));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSublink4Specified)
                {
                    builder.AppendFormat(" sublink4 = '{0}' ", EscapeSqlText(sublinkInfo.Sublink4));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSublink5Specified)
                {
                    builder.AppendFormat(" sublink5 = '{0}' ", EscapeSqlText(sublinkInfo.Sublink5));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSrc1Specified)
                {
                    builder.AppendFormat(" src1 = '{0}' ", EscapeSqlText(sublinkInfo.Src1));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSrc2Specified)
                {
                    builder.AppendFormat(" src2 = '{0}' ", EscapeSqlText(sublinkInfo.Src2));
                    builder.Append("and");
                }
                if (sublinkInfo.IsSublinkIdSpecified)
                {
                    builder.AppendFormat(" sublinkid = '{0}' ", EscapeSqlText(sublinkInfo.SublinkId));
                    builder.Append("and");
                }
                if (sublinkInfo.IsStatusSpecified)
                {
                    builder.AppendFormat(" status = '{0}' ", EscapeSqlText(sublinkInfo.Status));
                    builder.Append("and");
                }
                if (sublinkInfo.IsDeviceSpecified)
                {
                    // device and pause go through ToSqlLiteral like the subdes fields.
                    builder.AppendFormat(" device = {0} ", ToSqlLiteral(sublinkInfo.Device));
                    builder.Append("and");
                }
                if (sublinkInfo.IsPauseSpecified)
                {
                    builder.AppendFormat(" pause = {0} ", ToSqlLiteral(sublinkInfo.Pause));
                    builder.Append("and");
                }

                // Each clause ends with "and", so the last three characters are dropped. Example:
                // Src1 "a" and Pause 1 give " src1 = 'a' and pause = 1 and", which is trimmed to "
                // src1 = 'a' and pause = 1 ".
                if (builder.Length > 0)
                {
                    builder.Remove(builder.Length - 3, 3);
                }
            }



            return builder.ToString();
        }

        /// <summary>
        /// 将值转换为SQL字面量，文本值加引号并转义
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>SQL字面量</returns>
        private static string ToSqlLiteral(object value)
        {
            // Strings are wrapped in single quotes after EscapeSqlText. Any other value is written
            // with Convert.ToString, so 5 becomes 5 unquoted and a null becomes an empty string.
            if (value is string)
                return "'" + EscapeSqlText(value) + "'";
            return Convert.ToString(value);
        }

        /// <summary>
        /// 构造src1、src2、src3参数
        /// </summary>
        private static SQLiteParameter[] GetSrcParameters(object src1, object src2, object src3)
        {
            // Every call builds a new array, so a delete and its paired insert never share
            // parameter objects.
            return new SQLiteParameter[]
            {
                new SQLiteParameter("src1", src1),
                new SQLiteParameter("src2", src2),
                new SQLiteParameter("src3", src3)
            };
        }
        #endregion

    }
}
