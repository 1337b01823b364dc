/*
 * Keeps per-account SQLite change tables for sublinks and phones, where each table name ends with
 * the account id. Add tables hold whole new rows, Update tables hold one row per changed column
 * (opColName/opValue) keyed by src1, src2 and the item id, and Delete tables hold only those keys.
 * Writers gather statements, with parameter arrays kept in matching order, and run them in one
 * sqlite.Transaction. The IsXxxSpecified flags on each entity decide which fields become SET
 * clauses, WHERE terms or Update rows. Errors go to CLLog: writers then return false, readers an
 * empty table, and deleters nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using SQLite;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;
using AGBaseEntity;
using AGBaseEntity.Entity;
namespace AGBaseDao.agdata
{
    public partial class BaseAgdata
    {
        #region Image
        /// <summary>
        /// Builds a SET clause and its parameters from the ImageInfo fields whose Specified flag is
        /// true, in the fixed order link, imgurl, device, pause. With a null info or no flags set,
        /// updateValue stays empty and parList stays cleared, so a caller can test the length
        /// before building an UPDATE.
        /// </summary>
        private void SetImageUpdateParameter(ImageInfo appInfo, ref string updateValue, ref List<SQLiteParameter> parList)
        {
            updateValue = string.Empty;
            // The list is cleared here, so a caller can pass the same list on every call and get
            // only this info's parameters back.
            parList.Clear();
            StringBuilder updateBuilder = new StringBuilder();
            SQLiteParameter par = null;
            if (null != appInfo)
            {
                if (appInfo.IsLinkSpecified)
                {
                    updateBuilder.Append(" link = @link ,");
                    par = new SQLiteParameter("link", appInfo.Link);
                    parList.Add(par);
                }
                if (appInfo.IsImgUrlSpecified)
                {
                    updateBuilder.Append(" imgurl = @imgurl ,");
                    par = new SQLiteParameter("imgurl", appInfo.ImgUrl);
                    parList.Add(par);
                }
                if (appInfo.IsDeviceSpecified)
                {
                    updateBuilder.Append(" device = @device ,");
                    par = new SQLiteParameter("device", appInfo.Device);
                    parList.Add(par);
                }
                if (appInfo.IsPauseSpecified)
                {
                    updateBuilder.Append(" pause = @pause ,");
                    par = new SQLiteParameter("pause", appInfo.Pause);
                    parList.Add(par);
                }
                // Each term ends with a comma, so the last one is cut. With link and pause set, "
                // link = @link , pause = @pause ," becomes " link = @link , pause = @pause ".
                if (updateBuilder.Length > 0)
                {
                    updateBuilder.Remove(updateBuilder.Length - 1, 1);
                    updateValue = updateBuilder.ToString();
                }
            }
        }

        /// <summary>
        /// Builds a WHERE body from whichever of src1, src2 and imageid are flagged. It returns an
        /// empty string for a null info or when no key is flagged.
        /// </summary>
        private string GetImageSrcCondition(ImageInfo appInfo)
        {
            StringBuilder condition = new StringBuilder();
            //src1=1 and src2=2 and imageid=3
            if (null != appInfo)
            {
                if (appInfo.IsSrc1Specified)
                {
                    // The key values are written into the SQL text itself rather than bound as
                    // parameters, so the result can be used with statements that take no parameter
                    // array.
                    condition.AppendFormat(" src1 = {0} and", appInfo.Src1);
                }
                if (appInfo.IsSrc2Specified)
                {
                    condition.AppendFormat(" src2 = {0} and", appInfo.Src2);
                }

                if (appInfo.IsImageIdSpecified)
                {
                    condition.AppendFormat(" imageid = {0} and", appInfo.ImageId);
                }
                if (condition.Length > 0)
                {
                    // Cuts the final "and". For example, " src1 = 1 and src2 = 2 and" becomes "
                    // src1 = 1 and src2 = 2 ", leaving the trailing space.
                    condition.Remove(condition.Length - 3, 3);
                }
            }
            return condition.ToString();
        }
        /// <summary>
        /// Appends a WHERE condition to the given base statement (usually a DELETE), producing one
        /// statement per ImageInfo. The statements are returned rather than executed, so the caller
        /// chooses how to run them.
        /// </summary>
        private List<string> GetImageDelSql(string sql, List<ImageInfo> appInfoList)
        {
            string condition = string.Empty;
            List<string> sqlList = new List<string>();
            try
            {
                #region 图片
                if (null != appInfoList && appInfoList.Count > 0)
                {
                    foreach (ImageInfo info in appInfoList)
                    {
                        condition = GetImageSrcCondition(info);
                        // An info with no flagged key yields an empty condition and is skipped. A
                        // bare base statement is therefore never emitted, and it would act on
                        // every row of the table.
                        if (condition.Length > 0)
                        {
                            sqlList.Add(string.Format("{0} where {1}", sql, condition));
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and the statements built up to that point
                // are still returned.
                CLLog.Error(ex.Message, ex);
            }
            return sqlList;
        }

        #endregion

        #region 添加子链
        #region ADSUBLINK_OpInfo_Add 增加
        /// <summary>
        /// 获取子链表中的那些增加的应用数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">查询条件</param>
        /// <returns>datatable</returns>
        public DataTable GetSubLinkA(int accid, List<SublinkInfo> condition)
        {
            DataTable table = new DataTable();
            try
            {
                // The account id is formatted into the table name, so each account reads its own
                // ADSUBLINK_OpInfo_Add table.
                string sql = string.Format("select subdes1,subdes2,subdes3,subdes4,subdes5,sublink1,sublink2,sublink3,sublink4,sublink5,src1,src2,sublinkid,device,pause from ADSUBLINK_OpInfo_Add_{0}", accid);
                // A null list reads every row. A non-null list, even an empty one, is passed to
                // GetSubLinkDataTable, which builds the filtered query.
                if (condition == null)
                {
                    table = sqlite.GetDataTable(sql);
                }
                else
                {
                    table = GetSubLinkDataTable(sql, condition);
                }
            }
            catch (Exception e)
            {
                // On failure, table still holds the empty DataTable created above, so callers get
                // no rows instead of an exception.
                CLLog.Error(e.Message, e);
            }
            return table;
        }

        /// <summary>
        /// 添加一个子链信息到缓存中
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="subLinkList">子链列表</param>
        /// <returns>更改状态</returns>
        public bool AddSubLinkA(int accid, List<SublinkInfo> subLinkList)
        {
            int successResult = 0;

            try
            {
                string insertsql = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                SQLiteParameter[] values = null;

                if (null != subLinkList && subLinkList.Count > 0)
                {
                    foreach (SublinkInfo info in subLinkList)
                    {
                        // Argument {0} is accid and fills both the table suffix and the accid
                        // column, while {1} puts 0 into cid. The remaining columns come from the
                        // parameters bound below.
                        insertsql = string.Format("insert into ADSUBLINK_OpInfo_Add_{0} (cid,accid,subdes1,subdes2,subdes3,subdes4,subdes5,sublink1,sublink2,sublink3,sublink4,sublink5,src1,src2,sublinkid,pause,device) values({1},{0},@subdes1,@subdes2,@subdes3,@subdes4,@subdes5,@sublink1,@sublink2,@sublink3,@sublink4,@sublink5,@src1,@src2,@sublinkid,@pause,@device)", accid, 0);
                        values = GetSubLinkInsertParameter(info);
                        // An info that yields no parameters is skipped entirely. This keeps
                        // sqlList and parList the same length, so statement i is always paired
                        // with parameter array i.
                        if (null != values && values.Length > 0)
                        {
                            sqlList.Add(insertsql);
                            parList.Add(values);
                        }
                    }
                    // Every insert runs in one transaction. The result is negative on failure,
                    // which the return below turns into false.
                    successResult = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            // A negative transaction result or a caught exception counts as failure. An empty or
            // null list never runs anything, so it returns true.
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 在传入的增加状态的那几条应用信息
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="subLinkList">子链列表</param>
        public bool UpdateSubLinkA(int accid, List<SublinkInfo> subLinkList)
        {
            int successResult = 0;
            try
            {
                // Placeholders: {0} is the account id, {1} the SET clause and {2} the WHERE body,
                // filled in for each info in the loop.
                string msql = @"update ADSUBLINK_OpInfo_Add_{0} set {1} where {2}";

                string msetvalue = string.Empty;
                string mcondition = string.Empty;
                List<string> updateSql = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                List<SQLiteParameter> psrlist = new List<SQLiteParameter>();
                if (null != subLinkList && subLinkList.Count > 0)
                {
                    foreach (SublinkInfo info in subLinkList)
                    {
                        // The same psrlist object is passed on every pass. ToArray below copies
                        // its current contents, so each statement keeps its own parameters even
                        // after the list is refilled for the next info.
                        SetSubLinkUpdateParameter(info, ref msetvalue, ref psrlist);
                        mcondition = GetSubLinkSrcCondition(info);
                        // An info is used only if it has a field to set, a key to match and at
                        // least one parameter. An info without a WHERE body is skipped and never
                        // becomes an UPDATE that touches every row.
                        if (msetvalue.Length > 0 && mcondition.Length > 0 && psrlist.Count > 0)
                        {
                            updateSql.Add(string.Format(msql, accid, msetvalue, mcondition));
                            parList.Add(psrlist.ToArray());
                        }
                    }
                    // Once the list is non-empty, the transaction runs even when every info was
                    // skipped; only a negative result or an exception gives false.
                    successResult = sqlite.Transaction(updateSql.ToArray(), parList.ToArray());
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 根据条件删除子链信息
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">查询条件</param>
        public void DeleteSubLinkA(int accid, List<SublinkInfo> condition)
        {
            int successResult = 0;
            try
            {
                // A null condition deletes every row in the account's Add table. A list deletes
                // only the rows matched by GetSubLinkDelSql, and an empty list deletes nothing.
                string delsql = string.Format("delete from ADSUBLINK_OpInfo_Add_{0}", accid);
                if (null == condition)
                {
                    successResult = sqlite.ExecuteNonQuery(delsql);
                }
                else
                {
                    List<string> sqlList = GetSubLinkDelSql(delsql, condition);
                    if (null != sqlList && sqlList.Count > 0)
                    {
                        // The generated statements carry their key values in the SQL text, so no
                        // parameter arrays are passed.
                        successResult = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    }

                }
            }
            catch (Exception e)
            {
                // Failures are only logged. The method returns void, so the caller cannot tell
                // whether any rows were removed.
                CLLog.Error(e.Message, e);
            }
        }
        #endregion

        #region ADSUBLINK_OpInfo_Update 更新
        /// <summary>
        /// 获取子链表中的更新的数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="conodition">查询条件</param>
        public DataTable GetSubLinkM(int accid, SublinkInfo conodition)
        {
            DataTable table = new DataTable();
            try
            {
                // Each row describes one changed column of one sublink: opColName names the column
                // and opValue holds its new value as text.
                string sql = string.Format("select src1,src2,sublinkid,opColName,opValue from ADSUBLINK_OpInfo_Update_{0}", accid);
                string condition = GetSubLinkCondition(conodition);
                // A null or unflagged condition can yield an empty string, in which case no WHERE
                // is added and every row of the account's Update table is returned.
                if (condition.Length > 0)
                {
                    sql = string.Format("{0} where {1}", sql, condition);
                }
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return table;
        }

        /// <summary>
        /// 用于向缓存表ADSUBLINK_OpInfo_Update中添加数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="subLinkList">子链列表</param>
        public bool AddSubLinkM(int accid, List<SublinkInfo> subLinkList)
        {
            int successResult = 0;
            try
            {
                // The helper returns 0 when there is nothing to write, so a null or empty list, or
                // items with no flagged column, count as success.
                successResult = AddOrUpdateSubLinkU(accid, subLinkList);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 更新子链信息，将更新后的子链信息插入ADSUBLINK_OpInfo_Update中，并将原子链信息删除
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="subLinkList">子链列表</param>
        public bool UpdateSubLinkM(int accid, List<SublinkInfo> subLinkList)
        {

            int successResult = 0;
            try
            {
                // Calls the same helper as AddSubLinkM, so the two methods act the same: each
                // flagged column replaces any earlier Update row for the same key and column.
                successResult = AddOrUpdateSubLinkU(accid, subLinkList);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 根据条件删除子链更新表中的数据，如果条件为NULL则全部删除
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">删除条件</param>
        public void DeleteSubLinkM(int accid, List<SublinkInfo> condition)
        {
            int successResult = 0;
            try
            {
                // A null list clears the whole Update table. Otherwise each info contributes
                // delete statements that are all run in one transaction.
                string delsql = string.Format("delete from ADSUBLINK_OpInfo_Update_{0}", accid);
                string conditionStr = string.Empty;
                List<string> sqlList = new List<string>();
                if (null == condition)
                {
                    successResult = sqlite.ExecuteNonQuery(delsql);
                }
                else
                {
                    foreach (SublinkInfo info in condition)
                    {                //src1=1 and src2=2 and sublinkid=3
                        // Builds the src1/src2/sublinkid WHERE body that scopes this info's
                        // deletes to one sublink.
                        conditionStr = GetSubLinkSrcCondition(info);
                        // For each flagged column this adds a delete limited to that opColName.
                        // With no flags, it adds one delete for all of the sublink's Update rows.
                        sqlList.AddRange(GetSubLinkDelSqlU(info, delsql, conditionStr));
                    }
                    if (null != sqlList && sqlList.Count > 0)
                    {
                        successResult = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        #endregion

        #region ADSUBLINK_OpInfo_Delete 删除
        /// <summary>
        /// 获取子链表中的删除数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        public DataTable GetSubLinkD(int accid)
        {
            DataTable table = new DataTable();
            try
            {
                // Returns every recorded deletion for the account; this method has no filter.
                string sql = string.Format("select src1,src2,sublinkid from ADSUBLINK_OpInfo_Delete_{0}", accid);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return table;
        }

        /// <summary>
        /// 在Delete表中添加子链信息，先删除已有的相同记录再插入
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">where条件</param>
        public bool AddSubLinkD(int accid, List<SublinkInfo> condition)
        {
            int successResult = 0;
            try
            {
                string delSql = string.Empty;
                List<string> sqlList = new List<string>();
                // The format values here are written straight into the SQL text, so this insert
                // and the delete below take no parameters.
                string insertSql = "insert into ADSUBLINK_OpInfo_Delete_{0} (src1,src2,sublinkid) values ({1},{2},{3})";//该Delete表只记录删除的子链的src1 src2 和sublinkid
                string usql = "delete from ADSUBLINK_OpInfo_Delete_{0} where src1={1} and src2={2} and sublinkid={3}";
                if (null != condition && condition.Count > 0)
                {
                    foreach (SublinkInfo info in condition)
                    {
                        // The delete runs before the insert, so each key has at most one row. For
                        // example, accid 7 with keys 1, 2, 3 gives "delete … where src1=1 and
                        // src2=2 and sublinkid=3" followed by "insert … values (1,2,3)". If the
                        // same key appears twice in the list, the second delete removes the first
                        // insert.
                        sqlList.Add(string.Format(usql, accid, info.Src1, info.Src2, info.SublinkId));
                        sqlList.Add(string.Format(insertSql, accid, info.Src1, info.Src2, info.SublinkId));
                    }
                    // All delete/insert pairs run in one transaction, in the order they were
                    // added, so the order of each pair holds when the transaction runs.
                    successResult = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 在删除表中删除子链信息, 表ADSUBLINK_OpInfo_Delete
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">where条件</param>
        public void DeleteSubLinkD(int accid, List<SublinkInfo> condition)
        {
            int successResult = 0;
            try
            {
                // The same as DeleteSubLinkA but on the Delete table: null clears it, and a list
                // removes only the matched keys.
                string delsql = string.Format("delete from ADSUBLINK_OpInfo_Delete_{0}", accid);
                if (null == condition)
                {
                    successResult = sqlite.ExecuteNonQuery(delsql);
                }
                else
                {

                    List<string> sqlList = GetSubLinkDelSql(delsql, condition);
                    if (null != sqlList && sqlList.Count > 0)
                    {
                        successResult = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    }

                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        #endregion
        #endregion

        #region 添加插入应用
        #region ADSUBLINK_OpInfo_Update 更新相关
        #region
        private SQLiteParameter[] GetModifiedSublinkPK(SublinkInfo info, string colName)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[4];
            parameters[0] = new SQLiteParameter("src1", info.Src1);
            parameters[1] = new SQLiteParameter("src2", info.Src2);
            parameters[2] = new SQLiteParameter("sublinkid", info.SublinkId);
            parameters[3] = new SQLiteParameter("opColName", colName);
            return parameters;
        }


        /// <summary>
        /// Parameters for the insert in SetModifiedSublinkSQL. They are the same four keys as
        /// GetModifiedSublinkPK plus opValue, the column's new value.
        /// </summary>
        private SQLiteParameter[] GetModifiedSublinkParams(SublinkInfo info, string colName, string value)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[5];
            parameters[0] = new SQLiteParameter("src1", info.Src1);
            parameters[1] = new SQLiteParameter("src2", info.Src2);
            parameters[2] = new SQLiteParameter("sublinkid", info.SublinkId);
            parameters[3] = new SQLiteParameter("opColName", colName);
            parameters[4] = new SQLiteParameter("opValue", value);
            return parameters;
        }


        /// <summary>
        /// Appends a delete and then an insert for one column of one sublink, adding a parameter
        /// array with each statement so both lists grow together. Running the delete first keeps a
        /// single row per src1, src2, sublinkid and opColName, so the last value written wins.
        /// </summary>
        private void SetModifiedSublinkSQL(List<string> sqlList, List<SQLiteParameter[]> paramList,
           int accid, SublinkInfo info, string colName, string value)
        {
            string insertSql = "insert into ADSUBLINK_OpInfo_Update_{0} (id,src1,src2,sublinkid,opColName,opValue) values (null,@src1,@src2,@sublinkid,@opColName,@opValue)";
            string deleteSql = "delete from ADSUBLINK_OpInfo_Update_{0} where src1=@src1 and src2=@src2 and sublinkid=@sublinkid and opColName=@opColName";
            // Only the account id is formatted into these statements; every other value is bound
            // through the parameters added alongside.
            sqlList.Add(string.Format(deleteSql, accid));
            paramList.Add(GetModifiedSublinkPK(info, colName));
            sqlList.Add(string.Format(insertSql, accid));
            paramList.Add(GetModifiedSublinkParams(info, colName, value));
        }
        #endregion

        /// <summary>
        /// Adds one delete/insert pair to the Update table for each flagged column of each sublink,
        /// then runs them all in one transaction. For example, an info with Subdes1 and Pause
        /// flagged gives four statements. Exceptions are not caught here; the public callers catch
        /// them.
        /// </summary>
        private int AddOrUpdateSubLinkU(int accid, List<SublinkInfo> subLinkList)
        {
            int successResult = 0;
            List<string> mSqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            if (null != subLinkList && subLinkList.Count > 0)
            {
                #region 添加数据
                foreach (SublinkInfo info in subLinkList)
                {
                    #region 修改项
                    if (info.IsSubdes1Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "subdes1", info.Subdes1);
                    }
                    if (info.IsSubdes2Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "subdes2", info.Subdes2);
                    }
                    if (info.IsSubdes3Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "subdes3", info.Subdes3);
                    }
                    if (info.IsSubdes4Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "subdes4", info.Subdes4);
                    }
                    if (info.IsSublink1Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "sublink1", info.Sublink1);
                    }
                    if (info.IsSublink2Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "sublink2", info.Sublink2);
                    }
                    if (info.IsSublink3Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "sublink3", info.Sublink3);
                    }
                    if (info.IsSublink4Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "sublink4", info.Sublink4);
                    }
                    if (info.IsSubdes5Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "subdes5", info.Subdes5);
                    }
                    if (info.IsSublink5Specified)
                    {
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "sublink5", info.Sublink5);
                    }
                    if (info.IsPauseSpecified)
                    {
                        // Pause is stored through ToString because opValue is passed here as a
                        // string, like the text columns.
                        SetModifiedSublinkSQL(mSqlList, parList, accid, info, "pause", info.Pause.ToString());
                    }
                    #endregion
                }
                #endregion

                // With no flagged columns in any info, no transaction runs and 0 is returned.
                if (mSqlList.Count > 0)
                {
                    successResult = sqlite.Transaction(mSqlList.ToArray(), parList.ToArray());
                }
            }
            return successResult;
        }
        #endregion


        #region ADSUBLINK_OpInfo_Insert 插入相关
        private void SetSubLinkParameterU(StringBuilder colNameBuilder, string colName, object value, SublinkInfo subLinkInfo,
               List<string> addSqlList, List<SQLiteParameter[]> parList, string insertSql, string tableName)
        {
            string encStr = insertSql;
            // The key values are placed in the SQL text, so the single opValue parameter is the
            // only one bound.
            string sql = string.Format(encStr, new object[] { tableName, subLinkInfo.Src1, subLinkInfo.Src2, subLinkInfo.SublinkId, colName });
            addSqlList.Add(sql);
            SQLiteParameter[] pars = new SQLiteParameter[] { new SQLiteParameter("opValue", value) };
            parList.Add(pars);
            // The builder ends with a trailing comma after each call, for example
            // "'subdes1','pause',".
            colNameBuilder.AppendFormat("'{0}',", colName);
        }

        /// <summary>
        /// Builds the Update-table deletes for one sublink. Each flagged column gives "base where
        /// condition and opColName = 'col'". For example, with Sublink2 flagged: "delete … where
        /// src1 = 1 and src2 = 2 and sublinkid = 3 and opColName = 'sublink2'". A null info returns
        /// an empty list.
        /// </summary>
        private List<string> GetSubLinkDelSqlU(SublinkInfo subLinkInfo, string sql, string conditionStr)
        {
            // Placeholders: {0} is the base delete, {1} the key condition and {2} the quoted
            // column name.
            string delSqlFormat = "{0} where {1} and opColName = '{2}'";
            List<string> sqlList = new List<string>();
            if (null != subLinkInfo)
            {
                if (subLinkInfo.IsSubdes1Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "subdes1"));
                }
                if (subLinkInfo.IsSubdes2Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "subdes2"));
                }
                if (subLinkInfo.IsSubdes3Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "subdes3"));
                }
                if (subLinkInfo.IsSubdes4Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "subdes4"));
                }
                if (subLinkInfo.IsSubdes5Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "subdes5"));
                }
                if (subLinkInfo.IsSublink1Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "sublink1"));
                }
                if (subLinkInfo.IsSublink2Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "sublink2"));
                }
                if (subLinkInfo.IsSublink3Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "sublink3"));
                }
                if (subLinkInfo.IsSublink4Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "sublink4"));
                }
                if (subLinkInfo.IsSublink5Specified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "sublink5"));
                }
                if (subLinkInfo.IsPauseSpecified)
                {
                    sqlList.Add(string.Format(delSqlFormat, sql, conditionStr, "pause"));
                }
                // With no column flagged, the result is a single delete of all the sublink's
                // Update rows rather than nothing.
                if (sqlList.Count == 0)
                {
                    sqlList.Add(string.Format("{0} where {1}", sql, conditionStr));
                }
            }
            return sqlList;
        }
        #endregion
        #endregion

        #region 手机
        #region ADPHONE_OpInfo_Add 插入相关
        /// <summary>
        /// 获取手机表应用的那些增加的应用数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">where条件</param>
        /// <returns>datatable</returns>
        public DataTable GetPhoneA(int accid, List<PhoneInfo> condition)
        {
            DataTable table = new DataTable();
            try
            {
                // The same pattern as GetSubLinkA for the account's phone Add table: a null list
                // reads all rows, and a list goes to GetPhoneDataTable.
                string sql = string.Format("select src1,src2,phoneid,phonenum,pause from ADPHONE_OpInfo_Add_{0}", accid);
                if (condition == null)
                {
                    table = sqlite.GetDataTable(sql);
                }
                else
                {
                    table = GetPhoneDataTable(sql, condition);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return table;
        }

        /// <summary>
        /// 添加一个手机信息到缓存中
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="phoneInfoList">手机信息列表</param>
        /// <returns>更改状态</returns>
        public bool AddPhoneInfoA(int accid, List<PhoneInfo> phoneInfoList)
        {
            int successResult = 0;

            try
            {
                string insertsql = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                SQLiteParameter[] values = null;

                if (null != phoneInfoList && phoneInfoList.Count > 0)
                {
                    foreach (PhoneInfo info in phoneInfoList)
                    {
                        // Here the arguments are in the other order: {0} is 0 for cid, and {1} is
                        // accid, used for both the table suffix and the accid column.
                        insertsql = string.Format("insert into ADPHONE_OpInfo_Add_{1} (cid,accid,src1,src2,phoneid,phonenum,pause) values({0},{1},@src1,@src2,@phoneid,@phonenum,@pause)", 0, accid);
                        values = GetPhoneInsertParameter(info);
                        // An info with no parameters is skipped, which keeps the statement and
                        // parameter lists in step.
                        if (null != values && values.Length > 0)
                        {
                            sqlList.Add(insertsql);
                            parList.Add(values);
                        }
                    }
                    // Every phone insert commits or fails together in this single transaction.
                    successResult = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            // A negative transaction result or an exception returns false. Empty input returns
            // true.
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 在传入的增加状态的那几条应用信息
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="phoneList">应用列表</param>
        public bool UpdatePhoneA(int accid, List<PhoneInfo> phoneList)
        {
            int successResult = 0;
            try
            {
                // The same template as UpdateSubLinkA, pointed at the phone Add table.
                string msql = @"update ADPHONE_OpInfo_Add_{0} set {1} where {2}";

                string msetvalue = string.Empty;
                string mcondition = string.Empty;
                List<string> updateSql = new List<string>();
                List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
                List<SQLiteParameter> psrlist = new List<SQLiteParameter>();
                if (null != phoneList && phoneList.Count > 0)
                {
                    foreach (PhoneInfo info in phoneList)
                    {
                        // psrlist is shared across passes. The ToArray below gives each statement
                        // its own copy of the parameters.
                        SetPhoneUpdateParameter(info, ref msetvalue, ref psrlist);
                        mcondition = GetPhoneSrcCondition(info);
                        // An info without a SET clause, key condition or parameters is skipped, so
                        // no UPDATE runs without a WHERE.
                        if (msetvalue.Length > 0 && mcondition.Length > 0 && psrlist.Count > 0)
                        {
                            updateSql.Add(string.Format(msql, accid, msetvalue, mcondition));
                            parList.Add(psrlist.ToArray());
                        }
                    }
                    successResult = sqlite.Transaction(updateSql.ToArray(), parList.ToArray());
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 根据条件删除应用信息
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">where条件</param>
        public void DeletePhoneA(int accid, List<PhoneInfo> condition)
        {
            int successResult = 0;
            try
            {
                // A null list clears the phone Add table. A list deletes only the rows matched by
                // GetPhoneDelSql, and an empty list deletes nothing.
                string delsql = string.Format("delete from ADPHONE_OpInfo_Add_{0}", accid);
                if (null == condition)
                {
                    successResult = sqlite.ExecuteNonQuery(delsql);
                }
                else
                {
                    List<string> sqlList = GetPhoneDelSql(delsql, condition);
                    if (null != sqlList && sqlList.Count > 0)
                    {
                        successResult = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        #endregion

        #region ADPHONE_OpInfo_Update 更新相关

        /// <summary>
        /// 获取应用表中的更新的数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="conodition">条件</param>
        public DataTable GetPhoneM(int accid, PhoneInfo conodition)
        {
            DataTable table = new DataTable();
            try
            {
                // Rows are per changed column, as in GetSubLinkM, but keyed by phoneid.
                string sql = string.Format("select src1,src2,phoneid,opColName,opValue from ADPHONE_OpInfo_Update_{0}", accid);
                // An empty condition string leaves the query without a WHERE, so every Update row
                // for the account is returned.
                string condition = GetPhoneCondition(conodition);
                if (condition.Length > 0)
                {
                    sql = string.Format("{0} where {1}", sql, condition);
                }
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return table;
        }

        /// <summary>
        /// 用于向缓存表ADPHONE_OpInfo_Update中添加数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="phoneList">手机链接列表</param>
        public bool AddPhoneM(int accid, List<PhoneInfo> phoneList)
        {
            int successResult = 0;
            try
            {
                // Delegates to AddOrUpdatePhoneU. A negative result or an exception gives false.
                successResult = AddOrUpdatePhoneU(accid, phoneList);
            }
            catch (Exception e)
            {

                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 更新应用信息，将更新后的应用信息插入ADPHONE_OpInfo_Update中，并将原应用信息删除
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="phoneList">手机链接列表</param>
        public bool UpdatePhoneM(int accid, List<PhoneInfo> phoneList)
        {
            int successResult = 0;
            try
            {
                // Uses the same helper as AddPhoneM, so the two methods behave the same.
                successResult = AddOrUpdatePhoneU(accid, phoneList);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                successResult = -1;
            }
            return ((successResult < 0) ? false : true);
        }

        /// <summary>
        /// 根据条件删除手机更新表中的数据，如果条件为NULL则全部删除
        /// </summary>
        /// <param name="accid">账户标识</param>
        /// <param name="condition">删除条件</param>
        public void DeletePhoneM(int accid, List<PhoneInfo> condition)
        {
            int successResult = 0;
            try
            {
                // A null list clears the phone Update table. A list builds per-info deletes that
                // run in one transaction.
                string delsql = string.Format("delete from ADPHONE_OpInfo_Update_{0}", accid);
                string conditionStr = string.Empty;
                List<string> sqlList = new List<string>();
                if (null == condition)
                {
                    successResult = sqlite.ExecuteNonQuery(delsql);
                }
                else
                {
                    #region 数据处理
                    foreach (PhoneInfo info in condition)
                    {
                        // Builds the key condition that scopes this phone's deletes.
                        conditionStr = GetPhoneSrcCondition(info);
                        // GetPhoneDelSqlU adds the delete statements for this phone; they all run
                        // in one transaction after the loop.
                        sqlList.AddRange(GetPhoneDelSqlU(info, delsql, conditionStr));
                    }
                    if (null != sqlList && sqlList.Count > 0)
                    {
                        successResult = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        #endregion

        #region ADPHONE_OpInfo_Delete 删除相关

        /// <summary>
        /// 获取应用表中的删除数据
        /// </summary>
        /// <param name="accid">账户标识</param>
        public DataTable GetPhoneD(int accid)
        {
            DataTable table = new DataTable();
            try
            {
                // Returns every recorded phone deletion for the account, with no filter.
                string sql = string.Format("select src1,src2,phoneid from ADPHONE_OpInfo_Delete_{0}", accid);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return table;
        }
        #endregion
        #endregion
    }
}
