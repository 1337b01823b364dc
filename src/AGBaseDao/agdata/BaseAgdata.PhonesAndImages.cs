/*
 * Reads and writes per-account SQLite tables of sub-links, phones and images. Each table name is a
 * base name with the account id appended, such as ADPHONE_12. The public methods build SQL text
 * and SQLiteParameter arrays through private helpers. They then hand the work to the shared sqlite
 * object, either as one query or statement or as a batch passed to sqlite.Transaction. Entity
 * objects carry Is...Specified flags: update helpers put only flagged columns into a SET clause
 * with bound parameters, while condition helpers write flagged values straight into WHERE text
 * joined by "and". The public methods catch and log exceptions through CLLog, so callers get an
 * empty DataTable or false instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using AGBaseEntity;
using NorraTor.Function;
using AGBaseEntity.Entity;

namespace AGBaseDao.agdata
{
    /// <summary>
    /// 子链接数据库操作
    /// </summary>
    public partial class BaseAgdata
    {
        #region 公共方法

       /// <summary>
        /// 获取子链的插入语句参数
        /// </summary>
        /// <param name="subLinkInfo">子链信息</param>
        /// <returns>SQL参数</returns>
        private SQLiteParameter[] GetSubLinkInsertParameter(SublinkInfo subLinkInfo)
        {
            // The list starts empty, so a null subLinkInfo yields a zero-length array rather than
            // null.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            if (subLinkInfo != null)
            {
                // All fifteen parameters are added whatever the Is...Specified flags say, so an
                // insert using this array writes every column, including fields the caller never
                // set, with whatever value the property returns.
                parameters.Add(new SQLiteParameter("subdes1", subLinkInfo.Subdes1));
                parameters.Add(new SQLiteParameter("subdes2", subLinkInfo.Subdes2));
                parameters.Add(new SQLiteParameter("subdes3", subLinkInfo.Subdes3));
                parameters.Add(new SQLiteParameter("subdes4", subLinkInfo.Subdes4));
                parameters.Add(new SQLiteParameter("subdes5", subLinkInfo.Subdes5));
                parameters.Add(new SQLiteParameter("sublink1", subLinkInfo.Sublink1));
                parameters.Add(new SQLiteParameter("sublink2", subLinkInfo.Sublink2));
                parameters.Add(new SQLiteParameter("sublink3", subLinkInfo.Sublink3));
                parameters.Add(new SQLiteParameter("sublink4", subLinkInfo.Sublink4));
                parameters.Add(new SQLiteParameter("sublink5", subLinkInfo.Sublink5));
                parameters.Add(new SQLiteParameter("src1", subLinkInfo.Src1));
                parameters.Add(new SQLiteParameter("src2", subLinkInfo.Src2));
                parameters.Add(new SQLiteParameter("sublinkid", subLinkInfo.SublinkId));
                parameters.Add(new SQLiteParameter("pause", subLinkInfo.Pause));
                parameters.Add(new SQLiteParameter("device", subLinkInfo.Device));
            }
            // A non-null entry always gives fifteen parameters and a null entry gives none, so a
            // caller can test Length > 0 to drop null items.
            return parameters.ToArray();
        }

        /// <summary>
        /// 获取修改子链的参数（包括条件src1,src2,subid）
        /// </summary>
        /// <param name="subLinkInfo">子链信息</param>
        /// <param name="updateValue">子链修改值</param>
        /// <param name="parList">子链参数</param>
        private void SetSubLinkUpdateParameter(SublinkInfo subLinkInfo, ref string updateValue, ref List<SQLiteParameter> parList)
        {
            // Both outputs are reset first, so a SET clause or parameter left from a previous row
            // in the caller's loop never carries into this row's statement.
            updateValue = string.Empty;
            parList.Clear();
            // Fragments are collected here and only copied to updateValue at the end, so
            // updateValue stays empty when no field is flagged.
            StringBuilder updateSqlBuilder = new StringBuilder(); //sql语句
            SQLiteParameter param = null; //sql参数
            if (subLinkInfo != null)
            {
                // Each flagged field adds one "col = @col ," fragment and one parameter of the
                // same name, so fragments and parameters stay one to one. Unflagged columns are
                // left out of the SET clause and keep their stored values.
                if (subLinkInfo.IsSubdes1Specified)
                {
                    updateSqlBuilder.Append(" subdes1 = @subdes1 ,");
                    param = new SQLiteParameter("subdes1", subLinkInfo.Subdes1);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSubdes2Specified)
                {
                    updateSqlBuilder.Append(" subdes2 = @subdes2 ,");
                    param = new SQLiteParameter("subdes2", subLinkInfo.Subdes2);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSubdes3Specified)
                {
                    updateSqlBuilder.Append(" subdes3 = @subdes3 ,");
                    param = new SQLiteParameter("subdes3", subLinkInfo.Subdes3);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSubdes4Specified)
                {
                    updateSqlBuilder.Append(" subdes4 = @subdes4 ,");
                    param = new SQLiteParameter("subdes4", subLinkInfo.Subdes4);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSubdes5Specified)
                {
                    updateSqlBuilder.Append(" subdes5 = @subdes5 ,");
                    param = new SQLiteParameter("subdes5", subLinkInfo.Subdes5);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSublink1Specified)
                {
                    updateSqlBuilder.Append(" sublink1 = @sublink1 ,");
                    param = new SQLiteParameter("sublink1", subLinkInfo.Sublink1);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSublink2Specified)
                {
                    updateSqlBuilder.Append(" sublink2 = @sublink2 ,");
                    param = new SQLiteParameter("sublink2", subLinkInfo.Sublink2);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSublink3Specified)
                {
                    updateSqlBuilder.Append(" sublink3 = @sublink3 ,");
                    param = new SQLiteParameter("sublink3", subLinkInfo.Sublink3);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSublink4Specified)
                {
                    updateSqlBuilder.Append(" sublink4 = @sublink4 ,");
                    param = new SQLiteParameter("sublink4", subLinkInfo.Sublink4);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSublink5Specified)
                {
                    updateSqlBuilder.Append(" sublink5 = @sublink5 ,");
                    param = new SQLiteParameter("sublink5", subLinkInfo.Sublink5);
                    parList.Add(param);
                }
                // src1, src2 and sublinkid can be set here as well. GetSubLinkSrcCondition matches
                // on the same three flags, so when both are built from one object these columns
                // are assigned the very values the WHERE clause matches on.
                if (subLinkInfo.IsSrc1Specified)
                {
                    updateSqlBuilder.Append(" src1 = @src1 ,");
                    param = new SQLiteParameter("src1", subLinkInfo.Src1);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSrc2Specified)
                {
                    updateSqlBuilder.Append(" src2 = @src2 ,");
                    param = new SQLiteParameter("src2", subLinkInfo.Src2);
                    parList.Add(param);
                }
                if (subLinkInfo.IsSublinkIdSpecified)
                {
                    updateSqlBuilder.Append(" sublinkid = @sublinkid ,");
                    param = new SQLiteParameter("sublinkid", subLinkInfo.SublinkId);
                    parList.Add(param);
                }
                if (subLinkInfo.IsDeviceSpecified)
                {
                    updateSqlBuilder.Append(" device = @device ,");
                    param = new SQLiteParameter("device", subLinkInfo.Device);
                    parList.Add(param);
                }
                if (subLinkInfo.IsPauseSpecified)
                {
                    updateSqlBuilder.Append(" pause = @pause ,");
                    param = new SQLiteParameter("pause", subLinkInfo.Pause);
                    parList.Add(param);
                }
                // Drops the last comma. With subdes1 and pause flagged, " subdes1 = @subdes1 ,
                // pause = @pause ," becomes " subdes1 = @subdes1 , pause = @pause ". If nothing is
                // flagged, updateValue stays empty and parList stays cleared.
                if (updateSqlBuilder.Length > 0)
                {
                    updateSqlBuilder.Remove(updateSqlBuilder.Length - 1, 1);
                    updateValue = updateSqlBuilder.ToString();
                }
            }
        }

        /// <summary>
        /// 获取更改子链的源条件
        /// </summary>
        /// <param name="subLinkInfo">子链信息</param>
        /// <returns>源条件</returns>
        private string GetSubLinkSrcCondition(SublinkInfo subLinkInfo)
        {
            // Builds the WHERE text identifying one sub-link row from whichever of its three key
            // fields are flagged.
            StringBuilder conditionBuilder = new StringBuilder();
            if (subLinkInfo != null)
            {
                // Key values are written into the text with AppendFormat rather than bound, so
                // they appear in their ToString form with no quotes.
                if (subLinkInfo.IsSrc1Specified)
                {
                    conditionBuilder.AppendFormat(" src1 = {0} and", subLinkInfo.Src1);
                }
                if (subLinkInfo.IsSrc2Specified)
                {
                    conditionBuilder.AppendFormat(" src2 = {0} and", subLinkInfo.Src2);
                }
                if (subLinkInfo.IsSublinkIdSpecified)
                {
                    conditionBuilder.AppendFormat(" sublinkid = {0} and", subLinkInfo.SublinkId);
                }
                // Every fragment ends in " and", so cutting the last three characters leaves only
                // a trailing space. For example, Src1 3 and SublinkId 9 give " src1 = 3 and
                // sublinkid = 9 and", which becomes " src1 = 3 and sublinkid = 9 ". With no flag
                // set the result is an empty string.
                if (conditionBuilder.Length > 0)
                {
                    conditionBuilder.Remove(conditionBuilder.Length - 3, 3);
                }
            }
            return conditionBuilder.ToString();
        }

        /// <summary>
        /// 删除子链的SQl语句列表
        /// 支持封装SQL语句（子链源Src1,Src2,id）多条件
        /// if else的时候，请记得加括号
        /// </summary>
        /// <param name="sql">sql基础语句</param>
        /// <param name="subLinkInfoList">条件子链参数</param>
        /// <returns>子链的sql语句列表</returns>
        private List<string> GetSubLinkDelSql(string sql, List<SublinkInfo> subLinkInfoList)
        {
            //初始化变量
            string condition = string.Empty;
            // One statement is produced per list entry that names at least one key, in list order.
            List<string> sqlCollection = new List<string>();
            try
            {
                //构造删除的sql集合
                if (subLinkInfoList != null && subLinkInfoList.Count > 0)
                {
                    foreach (SublinkInfo subLinkInfo in subLinkInfoList)
                    {
                        // Entries whose condition comes back empty are skipped, so an entry with
                        // no key flags never turns into a delete without a WHERE clause.
                        condition = GetSubLinkSrcCondition(subLinkInfo); //根据子链源封装SQL条件
                        if (condition.Length > 0)
                        {
                            // sql must be a bare statement prefix such as "delete from TABLE",
                            // because " where ..." is appended directly to it.
                            sqlCollection.Add(string.Format("{0} where {1}", sql, condition));
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // After an exception, the statements built before it are still returned to the
                // caller.
                CLLog.Error(exp.Message, exp);
            }
            return sqlCollection;
        }
        #endregion

        #region 三级子链操作
        /// <summary>
        /// 通过子链id获取子链
        /// </summary>
        /// <param name="accid">账户id</param>
        /// <param name="ids">id信息</param>
        public DataTable GetSublinById(int accid,Int64[] ids)
        {
            //初始化变量
            DataTable dt = new DataTable();

            // Looks up one sub-link row by its full key triple in the account's ADSUBLINK table.
            try
            {
                //查询子链信息
                string sql = string.Format("select subdes1,subdes2,subdes3,subdes4,subdes5,sublink1,sublink2,sublink3,sublink4,sublink5,src1,src2,sublinkid,device,pause,status from ADSUBLINK_{0} ", accid);
                // ids is read by position as src1, src2 and sublinkid, so it needs at least three
                // elements. The base select ends in a space, which keeps "where" apart from the
                // table name.
                string tempSql=@"where src1="+ids[0]+@" and src2="+ids[1]+@" and sublinkid="+ids[2];
                // On any failure the empty DataTable created above is returned, so an error and a
                // missing row look the same to the caller.
                dt= sqlite.GetDataTable(sql+tempSql);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return dt;
        }
        #endregion

        #region 四级电话操作
        /// <summary>
        /// 查询电话
        /// </summary>
        /// <param name="accid">账户id</param>
        /// <param name="condition">条件信息</param>
        /// <returns>所有电话</returns>
        public DataTable GetPhoneO(int accid, List<PhoneInfo> condition)
        {
            //初始化变量
            DataTable dt = new DataTable();
            try
            {
                // The column list fixes the shape of the returned table for both the filtered and
                // the unfiltered path.
                string sql = string.Format("select src1,src2,phoneid,phonenum,pause,status from ADPHONE_{0}", accid);
                //如果取全部符合条件的子链
                if (condition == null)
                {
                    // A null condition list selects the whole table. An empty, non-null list also
                    // ends up selecting everything, through the fallback in GetPhoneDataTable.
                    dt = sqlite.GetDataTable(sql);
                }
                //有限定条件
                else
                {
                    // Each entry in the list acts as one filter, and their results are combined.
                    dt = GetPhoneDataTable(sql, condition);
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return dt;
        }

        /// <summary>
        /// 添加电话
        /// </summary>
        /// <param name="accid">账户</param>
        /// <param name="phoneList">电话列表</param>
        /// <returns>是否添加成功</returns>
        public bool AddPhoneO(int accid, List<PhoneInfo> phoneList)
        {
            // result stays 0 when the list is null or empty, which is reported as success without
            // touching the database.
            int result = 0;
            try
            {
                string insertSqlFormat = string.Empty; //插入语句
                List<string> sqlCollection = new List<string>();
                List<SQLiteParameter[]> parameterListCollection = new List<SQLiteParameter[]>();
                SQLiteParameter[] parameterList = null;
                //如果电话数据不为空
                if (phoneList != null && phoneList.Count > 0)
                {
                    foreach (PhoneInfo phoneInfo in phoneList)
                    {
                        // The text is the same for every row. cid is written as the literal 0, and
                        // accid both names the table and fills the accid column, while the row's
                        // own values are bound through @ parameters.
                        insertSqlFormat = string.Format("insert into ADPHONE_{1} (cid,accid,src1,src2,phoneid,pause,phonenum) values({0},{1},@src1,@src2,@phoneid,@pause,@phonenum)", 0, accid);
                        // GetPhoneInsertParameter returns an empty array for a null entry, so the
                        // length check drops null list items instead of queuing an insert with
                        // unbound placeholders.
                        parameterList = GetPhoneInsertParameter(phoneInfo);
                        if (parameterList != null && parameterList.Length > 0)
                        {
                            // Statements and parameter arrays are added together, so index i of
                            // each list belongs to the same row when both are passed to
                            // sqlite.Transaction.
                            sqlCollection.Add(insertSqlFormat);
                            parameterListCollection.Add(parameterList);
                        }
                    }
                    //批量添加
                    result = sqlite.Transaction(sqlCollection.ToArray(), parameterListCollection.ToArray());
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                // Setting -1 makes the method return false. Any non-negative value, including 0,
                // returns true.
                result = -1;
            }
            // Any non-negative result, including 0 when the list was empty, is reported as
            // success. A negative return from sqlite.Transaction or a logged exception yields
            // false.
            return result < 0 ? false : true;
        }

        /// <summary>
        /// 更新电话
        /// </summary>
        /// <param name="accid">账户ID</param>
        /// <param name="phoneList">电话列表</param>
        /// <returns>更新成功否</returns>
        public bool UpdatePhoneO(int accid, List<PhoneInfo> phoneList)
        {
            int result = 0;
            try
            {
                // {0} is the account id, {1} the SET fragment and {2} the key condition.
                string sqlFormat = @"update ADPHONE_{0} set {1} where {2}"; //sql语句
                string sqlUpdateValue = string.Empty;
                string sqlCondition = string.Empty;
                List<string> sqlCollection = new List<string>();
                List<SQLiteParameter[]> parameterListCollection = new List<SQLiteParameter[]>();
                List<SQLiteParameter> parList = new List<SQLiteParameter>();
                SQLiteParameter statusParam = new SQLiteParameter();
                if (phoneList != null && phoneList.Count > 0)
                {
                    foreach (PhoneInfo phoneInfo in phoneList)
                    {
                        // parList is cleared and refilled on every call, so its contents must be
                        // copied with ToArray below before the next iteration reuses the same
                        // list.
                        SetPhoneUpdateParameter(phoneInfo, ref sqlUpdateValue, ref parList);
                        // The WHERE clause uses only src1, src2 and phoneid. Status and pause
                        // flags change columns in the SET clause but do not take part in matching
                        // here.
                        sqlCondition = GetPhoneSrcCondition(phoneInfo);
                        // A row is queued only if it changes at least one column and names at
                        // least one key, so no update without a WHERE clause is ever built.
                        if (sqlUpdateValue.Length > 0 && sqlCondition.Length > 0 && parList.Count > 0)
                        {
                            // For example, accid 12 with pause flagged and Src1 4 gives "update
                            // ADPHONE_12 set  pause = @pause  where  src1 = 4 ".
                            sqlCollection.Add(string.Format(sqlFormat, accid, sqlUpdateValue, sqlCondition));
                            parameterListCollection.Add(parList.ToArray());
                        }
                    }
                    //批量更新
                    result = sqlite.Transaction(sqlCollection.ToArray(), parameterListCollection.ToArray());
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                result = -1;
            }
            // A null or empty list returns true without running anything. Only a negative result
            // or a caught exception gives false.
            return result < 0 ? false : true;
        }

        /// <summary>
        /// 删除电话
        /// </summary>
        /// <param name="accid">账户id</param>
        /// <param name="conditionList">符合删除的条件</param>
        public bool DeletePhoneO(int accid, List<PhoneInfo> conditionList)
        {
            int result = 0;
            //初始化变量
            try
            {
                //根据账户id构造子链删除语句
                string deleteSqlFormat = string.Format("delete from ADPHONE_{0}", accid);
                List<string> sqlCollection;
                //无条件，执行删除账户所有子链
                if (conditionList == null)
                {
                    // A null conditionList deletes every phone row of the account in one
                    // statement. A non-null but empty list builds no statements and deletes
                    // nothing, so null and empty mean very different things here.
                    result = sqlite.ExecuteNonQuery(deleteSqlFormat);
                }
                //若有条件，则执行删除符合条件的子链
                else
                {
                    sqlCollection = GetPhoneDelSql(deleteSqlFormat, conditionList);
                    if (sqlCollection != null && sqlCollection.Count > 0)
                    {
                        // Delete statements carry their key values inline, so no parameter arrays
                        // are passed with them.
                        result = sqlite.Transaction(sqlCollection.ToArray(), new SQLiteParameter[][] { });
                    }
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                // A result of 0 because no statement was built or nothing matched still returns
                // true; only this path and a negative result return false.
                result = -1;
            }
            // A result that stays 0 because nothing matched still returns true; a caught exception
            // returns false.
            return result < 0 ? false : true;
        }

        #region 公共方法
        /// <summary>
        /// 获取符合参-条件的DataTable
        /// </summary>
        /// <param name="sql">基础sql语句</param>
        /// <param name="phoneInfoList">多条件电话信息</param>
        /// <returns>数据集</returns>
        private DataTable GetPhoneDataTable(string sql, List<PhoneInfo> phoneInfoList)
        {
            string sqlCondition = string.Empty;
            string condition = string.Empty;
            DataTable result = null;
            DataTable tempDataTable = null;
            // A null or empty list falls through to the unfiltered select in the else branch.
            if (phoneInfoList != null && phoneInfoList.Count > 0)
            {
                //根据电话组合查询结果集
                foreach (PhoneInfo phoneInfo in phoneInfoList)
                {
                    // Unlike the update and delete paths, this filter can also match on status and
                    // pause.
                    condition = GetPhoneCondition(phoneInfo); //获取更改电话的条件
                    if (condition.Length > 0)
                    {
                        sqlCondition = string.Format("{0} where {1}", sql, condition);
                        // Each entry runs its own query, and the tables are combined with
                        // DataTable.Merge. This gives an OR across entries: entries for phoneid 1
                        // and phoneid 2 return both rows. Merge replaces matching rows only when
                        // the table has a primary key; otherwise overlapping results are appended
                        // again.
                        tempDataTable = sqlite.GetDataTable(sqlCondition);
                    }
                    if (result == null)
                    {
                        // The first table returned becomes the accumulator that later results are
                        // merged into.
                        result = tempDataTable;
                    }
                    else
                    {
                        if (tempDataTable != null)
                        {
                            result.Merge(tempDataTable);
                        }
                    }
                }
            }
            else
            {
                // With no filter entries, every row of the table is returned.
                result = sqlite.GetDataTable(sql);
            }
            return result;
        }

        /// <summary>
        /// 转义SQL文本值中的单引号
        /// </summary>
        /// <param name="value">文本值</param>
        /// <returns>转义后的文本</returns>
        private static string EscapeSqlText(object value)
        {
            // Doubling single quotes keeps a quote inside the '...' literal it is placed in: ab'c
            // becomes ab''c. A null value becomes an empty string, so a null filter matches ''.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取更改电话的条件
        /// </summary>
        /// <param name="phoneInfo">电话信息</param>
        /// <returns>条件</returns>
        private string GetPhoneCondition(PhoneInfo phoneInfo)
        {
            // Builds the filter used for queries. It can include non-key columns, unlike
            // GetPhoneSrcCondition.
            StringBuilder conditionBuilder = new StringBuilder();
            if (phoneInfo != null)
            {
                if (phoneInfo.IsSrc1Specified)
                {
                    // Numeric keys are inserted unquoted, while the text value status is quoted
                    // and passed through EscapeSqlText.
                    conditionBuilder.AppendFormat(" src1 = {0} ", phoneInfo.Src1);
                    conditionBuilder.Append("and");
                }
                if (phoneInfo.IsSrc2Specified)
                {
                    conditionBuilder.AppendFormat(" src2 = {0} ", phoneInfo.Src2);
                    conditionBuilder.Append("and");
                }
                if (phoneInfo.IsPhoneIdSpecified)
                {
                    conditionBuilder.AppendFormat(" phoneid = {0} ", phoneInfo.PhoneId);
                    conditionBuilder.Append("and");
                }
                if (phoneInfo.IsStatusSpecified)
                {
                    conditionBuilder.AppendFormat(" status = '{0}' ", EscapeSqlText(phoneInfo.Status));
                    conditionBuilder.Append("and");
                }
                if (phoneInfo.IsPauseSpecified)
                {
                    conditionBuilder.AppendFormat(" pause = {0} ", phoneInfo.Pause);
                    conditionBuilder.Append("and");
                }
                if (conditionBuilder.Length > 0)
                {
                    // This uses the same trailing "and" trim as the other condition builders. For
                    // example, " src1 = 2 and status = 'on' and" becomes " src1 = 2 and status =
                    // 'on' ".
                    conditionBuilder.Remove(conditionBuilder.Length - 3, 3);
                }
            }
            return conditionBuilder.ToString();
        }

        /// <summary>
        /// 获取插入电话的SQL参数
        /// </summary>
        /// <param name="phoneInfo">电话信息</param>
        /// <returns>SQL参数</returns>
        private SQLiteParameter[] GetPhoneInsertParameter(PhoneInfo phoneInfo)
        {
            // Always five parameters, named to match AddPhoneO's placeholders. Status is not among
            // them, so phone inserts never write it.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            if (phoneInfo != null)
            {
                parameters.Add(new SQLiteParameter("src1", phoneInfo.Src1));
                parameters.Add(new SQLiteParameter("src2", phoneInfo.Src2));
                parameters.Add(new SQLiteParameter("phoneid", phoneInfo.PhoneId));
                parameters.Add(new SQLiteParameter("pause", phoneInfo.Pause));
                parameters.Add(new SQLiteParameter("phonenum", phoneInfo.PhoneNumber));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// 获取更新电话的SQL参数
        /// </summary>
        /// <param name="phoneInfo">电话信息</param>
        /// <param name="updateValue">更改值</param>
        /// <param name="parList">SQL参数</param>
        private void SetPhoneUpdateParameter(PhoneInfo phoneInfo, ref string updateValue, ref List<SQLiteParameter> parList)
        {
            // Both outputs are reset first, in the same way as SetSubLinkUpdateParameter.
            updateValue = string.Empty;
            parList.Clear();
            StringBuilder updateSqlBuilder = new StringBuilder(); //sql语句
            SQLiteParameter param = null; //sql参数
            if (phoneInfo != null)
            {
                // Only pause, phone number and status can change. The key columns src1, src2 and
                // phoneid never appear in the SET clause, so the WHERE clause built from them
                // still points at the same row after the update.
                if (phoneInfo.IsPauseSpecified)
                {
                    updateSqlBuilder.Append(" pause = @pause ,");
                    param = new SQLiteParameter("pause", phoneInfo.Pause);
                    parList.Add(param);
                }
                if (phoneInfo.IsPhoneNumberSpecified)
                {
                    updateSqlBuilder.Append(" phonenum = @phonenum ,");
                    param = new SQLiteParameter("phonenum", phoneInfo.PhoneNumber);
                    parList.Add(param);
                }
                if (phoneInfo.IsStatusSpecified)
                {
                    updateSqlBuilder.Append(" status = @status ,");
                    param = new SQLiteParameter("status", phoneInfo.Status);
                    parList.Add(param);
                }
                if (updateSqlBuilder.Length > 0)
                {
                    // Removes the final comma. If no field is flagged, updateValue stays empty and
                    // UpdatePhoneO skips the entry.
                    updateSqlBuilder.Remove(updateSqlBuilder.Length - 1, 1);
                    updateValue = updateSqlBuilder.ToString();
                }
            }
        }

        /// <summary>
        /// 获取更改电话的源条件
        /// </summary>
        /// <param name="phoneInfo">电话信息</param>
        /// <returns>源条件</returns>
        private string GetPhoneSrcCondition(PhoneInfo phoneInfo)
        {
            // Builds the key-only WHERE text shared by phone updates and deletes.
            StringBuilder conditionBuilder = new StringBuilder();
            if (phoneInfo != null)
            {
                if (phoneInfo.IsSrc1Specified)
                {
                    conditionBuilder.AppendFormat(" src1 = {0} and", phoneInfo.Src1);
                }
                if (phoneInfo.IsSrc2Specified)
                {
                    conditionBuilder.AppendFormat(" src2 = {0} and", phoneInfo.Src2);
                }
                if (phoneInfo.IsPhoneIdSpecified)
                {
                    conditionBuilder.AppendFormat(" phoneid = {0} and", phoneInfo.PhoneId);
                }
                if (conditionBuilder.Length > 0)
                {
                    // With no key flag set the result is empty, and both UpdatePhoneO and
                    // GetPhoneDelSql then skip that entry.
                    conditionBuilder.Remove(conditionBuilder.Length - 3, 3);
                }
            }
            return conditionBuilder.ToString();
        }

        /// <summary>
        /// 获取符合参-条件的删除电话的sql语句
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="phoneInfoList">电话条件信息</param>
        /// <returns>sql语句</returns>
        private List<string> GetPhoneDelSql(string sql, List<PhoneInfo> phoneInfoList)
        {
            //初始化变量
            string condition = string.Empty;
            // Holds one delete statement per entry that has at least one key flag.
            List<string> sqlCollection = new List<string>();
            try
            {
                //构造删除的sql集合
                if (phoneInfoList != null && phoneInfoList.Count > 0)
                {
                    foreach (PhoneInfo phoneInfo in phoneInfoList)
                    {
                        // Deletion matches only on src1, src2 and phoneid. Status or pause flags
                        // on a condition entry have no effect here.
                        condition = GetPhoneSrcCondition(phoneInfo); //获取更改电话的条件
                        if (condition.Length > 0)
                        {
                            // For example, "delete from ADPHONE_12" with PhoneId 5 gives "delete
                            // from ADPHONE_12 where  phoneid = 5 ".
                            sqlCollection.Add(string.Format("{0} where {1}", sql, condition));
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // On an exception, the statements built so far are returned, and DeletePhoneO runs
                // them.
                CLLog.Error(exp.Message, exp);
            }
            return sqlCollection;
        }
        #endregion
        #endregion

        #region 四级图片操作
        /// <summary>
        /// 查询图片
        /// </summary>
        /// <param name="accid">账户id</param>
        /// <param name="condition">条件信息</param>
        /// <returns>所有图片</returns>
        public DataTable GetImageO(int accid, List<ImageInfo> condition)
        {
            //初始化变量
            DataTable dt = new DataTable();
            try
            {
                // The column list fixes the shape of the returned table for both the filtered and
                // the unfiltered path.
                string sql = string.Format("select src1,src2,imageid,link,imgurl,device,pause,status from ADIMAGE_{0}", accid);
                //如果取全部符合条件的子链
                if (condition == null)
                {
                    // A null condition list returns every image row of the account. An empty list
                    // does the same through GetImageDataTable's fallback.
                    dt = sqlite.GetDataTable(sql);
                }
                //有限定条件
                else
                {
                    dt = GetImageDataTable(sql, condition);
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return dt;
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="accid">账户</param>
        /// <param name="appList">图片列表</param>
        /// <returns>是否添加成功</returns>
        public bool AddImageO(int accid, List<ImageInfo> appList)
        {
            int result = 0;
            try
            {
                string insertSqlFormat = string.Empty; //插入语句
                List<string> sqlCollection = new List<string>();
                List<SQLiteParameter[]> parameterListCollection = new List<SQLiteParameter[]>();
                SQLiteParameter[] parameterList = null;
                //如果图片数据不为空
                if (appList != null && appList.Count > 0)
                {
                    foreach (ImageInfo appInfo in appList)
                    {
                        // cid is the literal 0 and accid fills both the table suffix and the accid
                        // column. Unlike the phone insert, status is written here.
                        insertSqlFormat = string.Format("insert into ADIMAGE_{1} (cid,accid,src1,src2,imageid,link,imgurl,device,pause,status) values({0},{1},@src1,@src2,@imageid,@link,@imgurl,@device,@pause,@status)", 0, accid);
                        parameterList = GetImageInsertParameter(appInfo);
                        // A null entry yields an empty parameter array and is dropped, so null
                        // items in appList are skipped.
                        if (parameterList != null && parameterList.Length > 0)
                        {
                            sqlCollection.Add(insertSqlFormat);
                            parameterListCollection.Add(parameterList);
                        }
                    }
                    //批量添加
                    result = sqlite.Transaction(sqlCollection.ToArray(), parameterListCollection.ToArray());
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                result = -1;
            }
            // A null or empty list returns true without touching the database.
            return result < 0 ? false : true;
        }

        /// <summary>
        /// 更新图片
        /// </summary>
        /// <param name="accid">账户ID</param>
        /// <param name="appList">图片列表</param>
        /// <returns>更新成功否</returns>
        public bool UpdateImageO(int accid, List<ImageInfo> appList)
        {
            int result = 0;
            try
            {
                string sqlFormat = @"update ADIMAGE_{0} set {1} where {2}"; //sql语句
                string sqlUpdateValue = string.Empty;
                string sqlCondition = string.Empty;
                List<string> sqlCollection = new List<string>();
                List<SQLiteParameter[]> parameterListCollection = new List<SQLiteParameter[]>();
                List<SQLiteParameter> parList = new List<SQLiteParameter>();
                SQLiteParameter statusParam = new SQLiteParameter();
                if (appList != null && appList.Count > 0)
                {
                    foreach (ImageInfo appInfo in appList)
                    {
                        // parList is the same list object on every iteration, so its contents are
                        // copied out with ToArray below before the next entry is processed.
                        SetImageUpdateParameter(appInfo, ref sqlUpdateValue, ref parList);
                        sqlCondition = GetImageSrcCondition(appInfo);
                        if (sqlUpdateValue.Length > 0 && sqlCondition.Length > 0 && parList.Count > 0)
                        {
                            // Status is added to every queued image update whatever
                            // IsStatusSpecified says, so the entry's current Status always
                            // overwrites the stored value. It is added only after the emptiness
                            // check, so an entry with no other changed column is still skipped.
                            sqlUpdateValue += ", status = @status";
                            statusParam = new SQLiteParameter("status", appInfo.Status);
                            parList.Add(statusParam);
                            sqlCollection.Add(string.Format(sqlFormat, accid, sqlUpdateValue, sqlCondition));
                            // The array is copied now because the next iteration passes the same
                            // parList by ref again.
                            parameterListCollection.Add(parList.ToArray());
                        }
                    }
                    //批量更新
                    result = sqlite.Transaction(sqlCollection.ToArray(), parameterListCollection.ToArray());
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                result = -1;
            }
            return result < 0 ? false : true;
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="accid">账户id</param>
        /// <param name="conditionList">符合删除的条件</param>
        public bool DeleteImageO(int accid, List<ImageInfo> conditionList)
        {
            int result = 0;
            //初始化变量
            try
            {
                //根据账户id构造子链删除语句
                string deleteSqlFormat = string.Format("delete from ADIMAGE_{0}", accid);
                List<string> sqlCollection;
                //无条件，执行删除账户所有子链
                if (conditionList == null)
                {
                    // A null conditionList removes every image row of the account. An empty list
                    // builds no statements and removes nothing.
                    result = sqlite.ExecuteNonQuery(deleteSqlFormat);
                }
                //若有条件，则执行删除符合条件的子链
                else
                {
                    sqlCollection = GetImageDelSql(deleteSqlFormat, conditionList);
                    if (sqlCollection != null && sqlCollection.Count > 0)
                    {
                        // Delete statements carry their values inline, so no parameter arrays are
                        // passed with them.
                        result = sqlite.Transaction(sqlCollection.ToArray(), new SQLiteParameter[][] { });
                    }
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                result = -1;
            }
            // Only a negative result or a caught exception gives false; deleting nothing still
            // gives true.
            return result < 0 ? false : true;
        }

        #region 公共方法
        /// <summary>
        /// 获取符合参-条件的DataTable
        /// </summary>
        /// <param name="sql">基础sql语句</param>
        /// <param name="appInfoList">多条件图片信息</param>
        /// <returns>数据集</returns>
        private DataTable GetImageDataTable(string sql, List<ImageInfo> appInfoList)
        {
            string sqlCondition = string.Empty;
            string condition = string.Empty;
            DataTable result = null;
            DataTable tempDataTable = null;
            // A null or empty list goes to the unfiltered select in the else branch.
            if (appInfoList != null && appInfoList.Count > 0)
            {
                //根据图片组合查询结果集
                foreach (ImageInfo appInfo in appInfoList)
                {
                    // This filter can match on keys and on link, imgurl, device, status and pause.
                    condition = GetImageCondition(appInfo); //获取更改图片的条件
                    if (condition.Length > 0)
                    {
                        sqlCondition = string.Format("{0} where {1}", sql, condition);
                        // Each entry runs its own query, and the results are merged into one
                        // table, giving an OR across entries.
                        tempDataTable = sqlite.GetDataTable(sqlCondition);
                    }
                    if (result == null)
                    {
                        // The first table returned becomes the accumulator for the later ones.
                        result = tempDataTable;
                    }
                    else
                    {
                        if (tempDataTable != null)
                        {
                            result.Merge(tempDataTable);
                        }
                    }
                }
            }
            else
            {
                result = sqlite.GetDataTable(sql);
            }
            return result;
        }

        /// <summary>
        /// 获取更改图片的条件
        /// </summary>
        /// <param name="appInfo">图片信息</param>
        /// <returns>条件</returns>
        private string GetImageCondition(ImageInfo appInfo)
        {
            StringBuilder conditionBuilder = new StringBuilder();
            if (appInfo != null)
            {
                if (appInfo.IsSrc1Specified)
                {
                    conditionBuilder.AppendFormat(" src1 = {0} ", appInfo.Src1);
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsSrc2Specified)
                {
                    conditionBuilder.AppendFormat(" src2 = {0} ", appInfo.Src2);
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsImageIdSpecified)
                {
                    // The column is spelled imageId here and imageid elsewhere. SQLite column
                    // names are not case-sensitive, so both refer to the same column.
                    conditionBuilder.AppendFormat(" imageId = {0} ", appInfo.ImageId);
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsLinkSpecified)
                {
                    // Text columns are quoted and passed through EscapeSqlText, while numeric ones
                    // are inserted bare.
                    conditionBuilder.AppendFormat(" link = '{0}' ", EscapeSqlText(appInfo.Link));
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsImgUrlSpecified)
                {
                    conditionBuilder.AppendFormat(" imgurl = '{0}' ", EscapeSqlText(appInfo.ImgUrl));
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsDeviceSpecified)
                {
                    conditionBuilder.AppendFormat(" device = '{0}' ", EscapeSqlText(appInfo.Device));
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsStatusSpecified)
                {
                    conditionBuilder.AppendFormat(" status = '{0}' ", EscapeSqlText(appInfo.Status));
                    conditionBuilder.Append("and");
                }
                if (appInfo.IsPauseSpecified)
                {
                    conditionBuilder.AppendFormat(" pause = {0} ", appInfo.Pause);
                    conditionBuilder.Append("and");
                }
                if (conditionBuilder.Length > 0)
                {
                    // Cuts the trailing "and". For example, " src1 = 1 and link = 'x' and" becomes
                    // " src1 = 1 and link = 'x' ". With no flag set the result is empty.
                    conditionBuilder.Remove(conditionBuilder.Length - 3, 3);
                }
            }
            return conditionBuilder.ToString();
        }

        /// <summary>
        /// 获取插入图片的SQL参数
        /// </summary>
        /// <param name="appInfo">图片信息</param>
        /// <returns>SQL参数</returns>
        private SQLiteParameter[] GetImageInsertParameter(ImageInfo appInfo)
        {
            // Always eight parameters, matching the @ placeholders in AddImageO's insert one for
            // one, including status.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            if (appInfo != null)
            {
                parameters.Add(new SQLiteParameter("src1", appInfo.Src1));
                parameters.Add(new SQLiteParameter("src2", appInfo.Src2));
                parameters.Add(new SQLiteParameter("imageid", appInfo.ImageId));
                parameters.Add(new SQLiteParameter("link", appInfo.Link));
                parameters.Add(new SQLiteParameter("imgurl", appInfo.ImgUrl));
                parameters.Add(new SQLiteParameter("device", appInfo.Device));
                parameters.Add(new SQLiteParameter("pause", appInfo.Pause));
                parameters.Add(new SQLiteParameter("status", appInfo.Status));
            }
            return parameters.ToArray();
        }
        #endregion
        #endregion
    }
}
