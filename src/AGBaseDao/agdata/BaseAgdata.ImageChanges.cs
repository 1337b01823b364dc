/*
 * Keeps per-account SQLite records of pending local changes to phone and image extensions, split
 * into add, update and delete tables whose names end in the account id, plus a few account-wide
 * helpers. Each write method builds a list of SQL statements and a parallel list of parameter
 * arrays, then hands both to sqlite.Transaction so the batch runs in one call. Update entries are
 * stored one row per changed column, as an opColName and opValue pair. Reads return DataTables,
 * and most failures are logged through CLLog rather than thrown. InsertAD0 registers an account in
 * AD0, IsDownLoadAccount checks for that row, and DeleteAllLocalData clears the pending-change
 * tables for all four levels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using AGBaseDao.Utils;
using AGBaseEntity.Entity;
using NorraTor.Common.Config;
using NorraTor.Function;
using SQLite;

namespace AGBaseDao.agdata
{
    /// <summary>
    /// 创建AGData离线版的核心方法
    /// </summary>
    public partial class BaseAgdata
    {
        #region 外链本地

        #region 已操作数据

        #region 已新增
        #endregion

        #region 已修改
        #endregion

        #region 已删除

        /// <summary>
        /// 添加已删除的外链
        /// </summary>
        public bool AddPhoneD(int accid, List<PhoneInfo> condition)
        {
            // outVal stays 0 when the list is null or empty or when an exception is logged, so the
            // method returns true in those cases. Only a negative value from sqlite.Transaction
            // makes it return false.
            var outVal = 0;
            try
            {
                var sql = string.Empty;
                var sqlList = new List<string>();
                var paramList = new List<SQLiteParameter[]>();
                const string insertSql = "insert into ADPHONE_OpInfo_Delete_{0} (src1,src2,phoneid) values (@src1,@src2,@phoneid)";
                const string deleteSql = "delete from ADPHONE_OpInfo_Delete_{0} where src1=@src1 and src2=@src2 and phoneid=@phoneid";

                // A null or empty list leaves outVal at 0, so no transaction runs and the method
                // reports success.
                if (condition != null && condition.Count > 0)
                {
                    foreach (var info in condition)
                    {
                        // Each item queues a delete before the insert for the same src1, src2 and
                        // phoneid, so recording a deletion twice leaves a single row rather than a
                        // duplicate. Statements and parameter arrays are appended in step, so
                        // index n of sqlList matches index n of paramList.
                        sqlList.Add(string.Format(deleteSql, accid));
                        paramList.Add(new SQLiteParameter[] { new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("phoneid", info.PhoneId) });
                        sqlList.Add(string.Format(insertSql, accid));
                        paramList.Add(new SQLiteParameter[] { new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("phoneid", info.PhoneId) });
                    }

                    // Both lists are passed together, so all deletes and inserts for the batch go
                    // through one sqlite.Transaction call.
                    outVal = sqlite.Transaction(sqlList.ToArray(), paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal >= 0;
        }

        /// <summary>
        /// 删除已删除的外链
        /// </summary>
        public void DeletePhoneD(int accid, List<PhoneInfo> condition)
        {
            int outVal = 0;

            try
            {
                string sqlStr = string.Format("delete from ADPHONE_OpInfo_Delete_{0}", accid);

                // A null condition clears the whole per-account table in one statement. A non-null
                // list narrows the delete through GetPhoneDelSql, and a list that yields no
                // statements runs nothing.
                if (condition == null)
                {
                    outVal = sqlite.ExecuteNonQuery(sqlStr);
                }
                else
                {
                    List<String> delSQLList = GetPhoneDelSql(sqlStr, condition);
                    if (delSQLList != null && delSQLList.Count > 0)
                    {
                        // The statements from GetPhoneDelSql carry no parameters, so an empty
                        // parameter array is passed.
                        outVal = sqlite.Transaction(delSQLList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        #region 通用

        /// <summary>
        /// Builds the four key parameters used by the delete in SetModifiedPhoneSQL. It omits
        /// opValue because the delete matches only on the key and the column name.
        /// </summary>
        private SQLiteParameter[] GetModifiedPhonePK(PhoneInfo info, string colName)
        {
            SQLiteParameter[] inserPara = new SQLiteParameter[4];
            inserPara[0] = new SQLiteParameter("src1", info.Src1);
            inserPara[1] = new SQLiteParameter("src2", info.Src2);
            inserPara[2] = new SQLiteParameter("phoneid", info.PhoneId);
            inserPara[3] = new SQLiteParameter("opColName", colName);
            return inserPara;
        }
        /// <summary>
        /// Holds the same key parameters as GetModifiedPhonePK plus opValue, matching the five
        /// named placeholders of the insert.
        /// </summary>
        private SQLiteParameter[] GetModifiedPhoneParams(PhoneInfo info, string colName, string value)
        {
            SQLiteParameter[] inserPara = new SQLiteParameter[5];
            inserPara[0] = new SQLiteParameter("src1", info.Src1);
            inserPara[1] = new SQLiteParameter("src2", info.Src2);
            inserPara[2] = new SQLiteParameter("phoneid", info.PhoneId);
            inserPara[3] = new SQLiteParameter("opColName", colName);
            inserPara[4] = new SQLiteParameter("opValue", value);

            return inserPara;
        }
        /// <summary>
        /// Queues a delete and then an insert for one changed column, so a later change to the same
        /// phone and column replaces the stored value instead of adding a second row. For accid 7
        /// and column pause, both statements target ADPHONE_OpInfo_Update_7.
        /// </summary>
        private void SetModifiedPhoneSQL(List<string> sqlList, List<SQLiteParameter[]> paramList, int accid, PhoneInfo info, string colName, string value)
        {
            string insertSQL = "insert into ADPHONE_OpInfo_Update_{0} (id,src1,src2,phoneid,opColName,opValue) values (null,@src1,@src2,@phoneid,@opColName,@opValue)";
            string delSQL = "delete from ADPHONE_OpInfo_Update_{0} where src1=@src1 and src2=@src2 and phoneid=@phoneid and opColName=@opColName";
            sqlList.Add(string.Format(delSQL, accid));
            paramList.Add(GetModifiedPhonePK(info, colName));

            sqlList.Add(string.Format(insertSQL, accid));
            paramList.Add(GetModifiedPhoneParams(info, colName, value));
        }
        #endregion

        #region 已修改
        /// <summary>
        /// 添加或更新已修改的外链
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="phoneList"></param>
        /// <returns></returns>
        private int AddOrUpdatePhoneU(int accid, List<PhoneInfo> phoneList)
        {
            // Returns 1 only when sqlite.Transaction reports a positive result, otherwise 0.
            // Nothing runs when no item has a specified field.
            int outVal = 0;
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> paramList = new List<SQLiteParameter[]>();
            if (phoneList != null && phoneList.Count > 0)
            {
                foreach (PhoneInfo info in phoneList)
                {
                    // Only fields flagged as specified are stored. Pause is written through
                    // ToString, so the stored value is its text form, and the phone number is
                    // stored under the column name phonenum.
                    if (info.IsPauseSpecified)
                    {
                        SetModifiedPhoneSQL(sqlList, paramList, accid, info, "pause", info.Pause.ToString());
                    }
                    if (info.IsPhoneNumberSpecified)
                    {
                        SetModifiedPhoneSQL(sqlList, paramList, accid, info, "phonenum", info.PhoneNumber);
                    }
                }
                if (sqlList.Count > 0)
                {
                    int ret = sqlite.Transaction(sqlList.ToArray(), paramList.ToArray());
                    if (ret > 0) outVal = 1;
                }
            }
            return outVal;
        }

        /// <summary>
        /// 设置已修改的更新外链信息参数
        /// </summary>
        /// <param name="colNameBuilder"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <param name="subLinkInfo"></param>
        /// <param name="addSqlList"></param>
        /// <param name="parList"></param>
        /// <param name="insertSql"></param>
        /// <param name="tableName"></param>
        private void SetPhoneParameterU(StringBuilder colNameBuilder, string colName, object value, PhoneInfo subLinkInfo, List<string> addSqlList, List<SQLiteParameter[]> parList, string insertSql, string tableName)
        {
            // insertSql is expected to hold placeholders {0} to {4} for the table name, src1,
            // src2, phone id and column name. The value itself travels as the opValue parameter.
            // The column name is appended quoted with a trailing comma, for example 'pause',.
            insertSql = string.Format(insertSql, tableName, subLinkInfo.Src1, subLinkInfo.Src2, subLinkInfo.PhoneId, colName);
            addSqlList.Add(insertSql);
            parList.Add(new SQLiteParameter[] { new SQLiteParameter("opValue", value) });
            colNameBuilder.AppendFormat("'{0}',", colName);
        }

        /// <summary>
        /// 已修改的删除sql
        /// </summary>
        /// <param name="phoneInfo"></param>
        /// <param name="sql"></param>
        /// <param name="conditionStr"></param>
        /// <returns></returns>
        private List<string> GetPhoneDelSqlU(PhoneInfo phoneInfo, string sql, string conditionStr)
        {
            // Produces one delete per specified field, with opColName restricting it to that
            // column. Only pause is checked here.
            String deleteSQL = "{0} where {1} and opColName = '{2}'";
            List<String> delSQLList = new List<String>();
            if (phoneInfo != null)
            {
                if (phoneInfo.IsPauseSpecified)
                {
                    delSQLList.Add(string.Format(deleteSQL, sql, conditionStr, "pause"));
                }

                // When no field is flagged, a single delete on the condition alone removes every
                // stored column for that item. A null phoneInfo returns an empty list.
                if (delSQLList.Count == 0)
                {
                    delSQLList.Add(string.Format("{0} where {1}", sql, conditionStr));
                }

            }

            return delSQLList;
        }

        #endregion
        #endregion

        #region 被执行数据

        #region 已新增
        /// <summary>
        /// 获取已新增的外链
        /// </summary>
        public DataTable GetImageA(int accid, List<ImageInfo> condition)
        {
            // Starts with an empty table, so callers get a non-null result even if the query
            // throws.
            DataTable outVal = new DataTable();

            try
            {
                string semantics =
                    string.Format(
                        "select src1,src2,imageid,link,imgurl,device,pause from ADIMAGE_OpInfo_Add_{0}",
                        accid);

                // A null condition reads every pending addition for the account. Otherwise
                // GetImageDataTable applies the list as a filter.
                if (condition == null)
                {
                    outVal = sqlite.GetDataTable(semantics);
                }
                else
                {
                    outVal = GetImageDataTable(semantics, condition);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal;
        }
        /// <summary>
        /// 添加已新增的外链
        /// </summary>
        public bool AddImageA(int accid, List<ImageInfo> appList)
        {
            var outVal = 0;
            try
            {
                var sql = string.Empty;
                var sqlList = new List<string>();
                var dicList = new List<SQLiteParameter[]>();

                SQLiteParameter[] dicParam = null;

                if (appList != null && appList.Count > 0)
                {
                    foreach (var info in appList)
                    {
                        // Placeholder {0} is the literal 0, written as cid, and {1} is accid, used
                        // both in the table name and as the accid value. For accid 12 the
                        // statement inserts into ADIMAGE_OpInfo_Add_12 with cid 0 and accid 12.
                        sql =
                            string.Format(
                                "insert into ADIMAGE_OpInfo_Add_{1} (cid,accid,src1,src2,imageid,link,imgurl,device,pause) values({0},{1},@src1,@src2,@imageid,@link,@imgurl,@device,@pause)",
                                0, accid);


                        dicParam = GetImageInsertParameter(info);

                        // Items for which GetImageInsertParameter returns null or no parameters
                        // are skipped, which keeps sqlList and dicList the same length.
                        if (dicParam != null && dicParam.Length > 0)
                        {
                            sqlList.Add(sql);
                            dicList.Add(dicParam);
                        }
                    }

                    // This runs even when every item was skipped, passing empty arrays to
                    // sqlite.Transaction.
                    outVal = sqlite.Transaction(sqlList.ToArray(), dicList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal >= 0;
        }
        /// <summary>
        /// 更新已新增的外链
        /// </summary>
        public bool UpdateImageA(int accid, List<ImageInfo> appList)
        {
            // Uses the same result rule as AddImageA: true unless sqlite.Transaction returns a
            // negative value.
            var outVal = 0;

            try
            {
                string updateSql = "update ADIMAGE_OpInfo_Add_{0} set {1} where {2}";
                var sql = string.Empty;
                var conditionStr = string.Empty;
                var sqlList = new List<string>();
                var dicList = new List<SQLiteParameter[]>();
                // sql and dicParam are passed by ref to SetImageUpdateParameter for each item,
                // which sets the column list and its parameters.
                var dicParam = new List<SQLiteParameter>();

                if (appList != null && appList.Count > 0)
                {
                    foreach (var info in appList)
                    {
                        SetImageUpdateParameter(info, ref sql, ref dicParam);
                        conditionStr = GetImageSrcCondition(info);

                        // An item is queued only if it produced a set clause, a key condition and
                        // at least one parameter; otherwise it is left out of the batch. For accid
                        // 3 the result reads "update ADIMAGE_OpInfo_Add_3 set <sql> where
                        // <conditionStr>".
                        if (sql.Length > 0 && conditionStr.Length > 0 && dicParam.Count > 0)
                        {
                            sqlList.Add(string.Format(updateSql,
                                                          accid,
                                                          sql, conditionStr));
                            // ToArray copies the current parameters, so the array queued for this
                            // item is a separate copy from the list used in the next iteration.
                            dicList.Add(dicParam.ToArray());
                        }
                    }

                    outVal = sqlite.Transaction(sqlList.ToArray(), dicList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal >= 0;
        }
        /// <summary>
        /// 删除已新增的外链
        /// </summary>
        public void DeleteImageA(int accid, List<ImageInfo> condition)
        {
            int outVal = 0;

            try
            {
                string sqlStr = string.Format("delete from ADIMAGE_OpInfo_Add_{0}", accid);

                // Follows the same pattern as DeletePhoneD: null clears the table, and a list is
                // turned into statements by GetImageDelSql.
                if (condition == null)
                {
                    outVal = sqlite.ExecuteNonQuery(sqlStr);
                }
                else
                {
                    List<String> delSQLList = GetImageDelSql(sqlStr, condition);
                    if (delSQLList != null && delSQLList.Count > 0)
                    {
                        outVal = sqlite.Transaction(delSQLList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        #endregion

        #region 已修改
        /// <summary>
        /// 获取已修改的外链
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public DataTable GetImageM(int accid, ImageInfo conodition)
        {
            DataTable outVal = new DataTable();

            try
            {
                string semantics =
                    string.Format(
                        "select src1,src2,imageid,opColName,opValue from ADIMAGE_OpInfo_Update_{0}",
                        accid);

                // GetImageCondition builds the filter from conodition. An empty string leaves the
                // query unfiltered, so it returns every column change for the account.
                string conditionString = GetImageCondition(conodition);
                if (conditionString.Length > 0)
                {
                    semantics = string.Format("{0} where {1}", semantics, conditionString);
                }

                outVal = sqlite.GetDataTable(semantics);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal;
        }

        /// <summary>
        /// 添加已修改的信息
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="appList"></param>
        /// <returns></returns>
        public bool AddImageM(int accid, List<ImageInfo> appList)
        {
            var outVal = 0;
            try
            {
                // Adding and updating both go through AddOrUpdateImageU, whose delete-then-insert
                // per column makes each call behave as an upsert.
                outVal = AddOrUpdateImageU(accid, appList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            // Returns true unless AddOrUpdateImageU returns a negative value. A logged exception
            // leaves 0 and still returns true.
            return outVal >= 0;
        }

        /// <summary>
        /// 更新已修改的外链
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="appList"></param>
        /// <returns></returns>
        public bool UpdateImageM(int accid, List<ImageInfo> appList)
        {
            var outVal = 0;
            try
            {
                // Behaves the same as AddImageM, since each changed column is stored by replacing
                // any previous row.
                outVal = AddOrUpdateImageU(accid, appList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal >= 0;
        }

        /// <summary>
        /// 删除已修改的外链
        /// </summary>
        public void DeleteImageM(int accid, List<ImageInfo> condition)
        {
            int outVal = 0;

            try
            {
                string sqlStr = string.Format("delete from ADIMAGE_OpInfo_Update_{0}", accid);

                string conditionStr = string.Empty;
                List<string> delList = new List<string>();
                // A null condition empties the whole update table for the account. For a list,
                // each item contributes its own statements.
                if (condition == null)
                {
                    outVal = sqlite.ExecuteNonQuery(sqlStr);
                }
                else
                {
                    foreach (ImageInfo appInfo in condition)
                    {
                        // The key condition for each item comes from GetImageSrcCondition and is
                        // passed into GetImageDelSqlU, which adds the per-column restriction.
                        conditionStr = GetImageSrcCondition(appInfo);
                        delList.AddRange(GetImageDelSqlU(appInfo, sqlStr, conditionStr));
                    }

                    if (delList != null && delList.Count > 0)
                    {
                        // An empty condition list produces no statements, so nothing is executed.
                        outVal = sqlite.Transaction(delList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        #endregion

        #region 已删除

        /// <summary>
        /// 获取已删除的外链
        /// </summary>
        public DataTable GetImageD(int accid)
        {
            DataTable outVal = new DataTable();

            try
            {
                string semantics =
                    string.Format(
                        "select src1,src2,imageid from ADIMAGE_OpInfo_Delete_{0}",
                        accid);

                // No filter is applied, so every recorded deletion for the account is returned.
                outVal = sqlite.GetDataTable(semantics);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal;
        }

        /// <summary>
        /// 添加已删除的外链
        /// </summary>
        public bool AddImageD(int accid, List<ImageInfo> condition)
        {
            var outVal = 0;
            try
            {
                var sql = string.Empty;
                var sqlList = new List<string>();
                var paramList = new List<SQLiteParameter[]>();
                const string insertSql = "insert into ADIMAGE_OpInfo_Delete_{0} (src1,src2,imageid) values (@src1,@src2,@imageid)";
                // Running the delete before the insert on the same key means this method leaves at
                // most one row per src1, src2 and imageid.
                const string deleteSql = "delete from ADIMAGE_OpInfo_Delete_{0} where src1=@src1 and src2=@src2 and imageid=@imageid";

                // Only a non-empty list triggers a transaction. The two parameter arrays per item
                // are built separately for the two statements.
                if (condition != null && condition.Count > 0)
                {
                    foreach (var info in condition)
                    {
                        sqlList.Add(string.Format(deleteSql, accid));
                        paramList.Add(new SQLiteParameter[] { new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("imageid", info.ImageId) });
                        sqlList.Add(string.Format(insertSql, accid));
                        paramList.Add(new SQLiteParameter[] { new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("imageid", info.ImageId) });
                    }

                    outVal = sqlite.Transaction(sqlList.ToArray(), paramList.ToArray());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return outVal >= 0;
        }

        /// <summary>
        /// 删除已删除的外链
        /// </summary>
        public void DeleteImageD(int accid, List<ImageInfo> condition)
        {
            int outVal = 0;

            try
            {
                string sqlStr = string.Format("delete from ADIMAGE_OpInfo_Delete_{0}", accid);

                if (condition == null)
                {
                    outVal = sqlite.ExecuteNonQuery(sqlStr);
                }
                else
                {
                    // The generated deletes hold their values inline, so no parameters are passed
                    // to sqlite.Transaction.
                    List<String> delSQLList = GetImageDelSql(sqlStr, condition);
                    if (delSQLList != null && delSQLList.Count > 0)
                    {
                        outVal = sqlite.Transaction(delSQLList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        #endregion

        #region 通用
        /// <summary>
        /// Builds the key parameters for the delete in SetModifiedImageSQL: src1, src2, imageid and
        /// opColName, without opValue.
        /// </summary>
        private SQLiteParameter[] GetModifiedImagePK(ImageInfo info, string colName)
        {
            SQLiteParameter[] inserPara = new SQLiteParameter[4];
            inserPara[0] = new SQLiteParameter("src1", info.Src1);
            inserPara[1] = new SQLiteParameter("src2", info.Src2);
            inserPara[2] = new SQLiteParameter("imageid", info.ImageId);
            inserPara[3] = new SQLiteParameter("opColName", colName);
            return inserPara;
        }
        /// <summary>
        /// Adds opValue to the key parameters for the insert, matching its five named placeholders.
        /// </summary>
        private SQLiteParameter[] GetModifiedImageParams(ImageInfo info, string colName, string value)
        {
            SQLiteParameter[] inserPara = new SQLiteParameter[5];
            inserPara[0] = new SQLiteParameter("src1", info.Src1);
            inserPara[1] = new SQLiteParameter("src2", info.Src2);
            inserPara[2] = new SQLiteParameter("imageid", info.ImageId);
            inserPara[3] = new SQLiteParameter("opColName", colName);
            inserPara[4] = new SQLiteParameter("opValue", value);

            return inserPara;
        }
        /// <summary>
        /// Removes any stored row for this image and column, then inserts the new value, keeping a
        /// single current value per column. For accid 4 and column link, both statements target
        /// ADIMAGE_OpInfo_Update_4 with opColName link.
        /// </summary>
        private void SetModifiedImageSQL(List<string> sqlList, List<SQLiteParameter[]> paramList, int accid, ImageInfo info, string colName, string value)
        {
            string insertSQL = "insert into ADIMAGE_OpInfo_Update_{0} (id,src1,src2,imageid,opColName,opValue) values (null,@src1,@src2,@imageid,@opColName,@opValue)";
            string delSQL = "delete from ADIMAGE_OpInfo_Update_{0} where src1=@src1 and src2=@src2 and imageid=@imageid and opColName=@opColName";
            sqlList.Add(string.Format(delSQL, accid));
            paramList.Add(GetModifiedImagePK(info, colName));

            sqlList.Add(string.Format(insertSQL, accid));
            paramList.Add(GetModifiedImageParams(info, colName, value));
        }
        #endregion

        /// <summary>
        /// 添加或更新已外链的操作
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="subLinkList"></param>
        /// <returns></returns>
        private int AddOrUpdateImageU(int accid, List<ImageInfo> subLinkList)
        {
            // Returns the raw result of sqlite.Transaction, or 0 when the list is null or empty or
            // no field is flagged as specified.
            var outVal = 0;

            var sqlList = new List<string>();

            var dicList = new List<SQLiteParameter[]>();

            if (subLinkList != null && subLinkList.Count > 0)
            {
                foreach (ImageInfo info in subLinkList)
                {
                    // Each of link, imgurl, pause and device adds a delete and insert pair only
                    // when its Is...Specified flag is set; an item with no flag set adds nothing.
                    // Pause and device are stored through ToString.
                    if (info.IsLinkSpecified)
                    {
                        SetModifiedImageSQL(sqlList, dicList, accid, info, "link", info.Link);
                    }
                    if (info.IsImgUrlSpecified)
                    {
                        SetModifiedImageSQL(sqlList, dicList, accid, info, "imgurl", info.ImgUrl);
                    }
                    if (info.IsPauseSpecified)
                    {
                        SetModifiedImageSQL(sqlList, dicList, accid, info, "pause", info.Pause.ToString());
                    }
                    if (info.IsDeviceSpecified)
                    {
                        SetModifiedImageSQL(sqlList, dicList, accid, info, "device", info.Device.ToString());
                    }
                }
                // Skipping the transaction when nothing was queued leaves the result at 0, which
                // AddImageM and UpdateImageM treat as success.
                if (sqlList.Count > 0)
                {
                    outVal = sqlite.Transaction(sqlList.ToArray(), dicList.ToArray());
                }
            }

            return outVal;
        }

        /// <summary>
        /// 设置已修改的更新外链信息参数
        /// </summary>
        /// <param name="colNameBuilder"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <param name="AppInfo"></param>
        /// <param name="addSqlList"></param>
        /// <param name="parList"></param>
        /// <param name="insertSql"></param>
        /// <param name="tableName"></param>
        private void SetImageParameterU(StringBuilder colNameBuilder, string colName, object value, ImageInfo AppInfo, List<string> addSqlList, List<SQLiteParameter[]> parList, string insertSql, string tableName)
        {
            // Fills placeholders {0} to {4} of insertSql with the table name, Src1, Src2, ImageId
            // and column name, while the value goes in as the opValue parameter. The column name
            // is appended to colNameBuilder quoted and followed by a comma, for example 'link',.
            insertSql = string.Format(insertSql, tableName, AppInfo.Src1, AppInfo.Src2, AppInfo.ImageId, colName);
            addSqlList.Add(insertSql);
            parList.Add(new SQLiteParameter[] { new SQLiteParameter("opValue", value) });
            colNameBuilder.AppendFormat("'{0}',", colName);
        }

        /// <summary>
        /// 已修改的删除sql
        /// </summary>
        /// <param name="appInfo"></param>
        /// <param name="sql"></param>
        /// <param name="conditionStr"></param>
        /// <returns></returns>
        private List<string> GetImageDelSqlU(ImageInfo appInfo, string sql, string conditionStr)
        {
            // With sql "delete from ADIMAGE_OpInfo_Update_2" and column link, the template gives
            // "delete from ADIMAGE_OpInfo_Update_2 where <conditionStr> and opColName = 'link'".
            String deleteSQL = "{0} where {1} and opColName = '{2}'";
            List<String> delSQLList = new List<String>();
            if (appInfo != null)
            {
                // Each flagged field gets its own delete, so only those column changes are
                // removed, and other pending columns for the same image stay.
                if (appInfo.IsLinkSpecified)
                {
                    delSQLList.Add(string.Format(deleteSQL, sql, conditionStr, "link"));
                }
                if (appInfo.IsImgUrlSpecified)
                {
                    delSQLList.Add(string.Format(deleteSQL, sql, conditionStr, "imgurl"));
                }
                if (appInfo.IsDeviceSpecified)
                {
                    delSQLList.Add(string.Format(deleteSQL, sql, conditionStr, "device"));
                }
                if (appInfo.IsPauseSpecified)
                {
                    delSQLList.Add(string.Format(deleteSQL, sql, conditionStr, "pause"));
                }
                // With no flags set, the fallback deletes all stored column changes that match the
                // key condition. A null appInfo returns an empty list.
                if (delSQLList.Count == 0)
                {
                    delSQLList.Add(string.Format("{0} where {1}", sql, conditionStr));
                }

            }

            return delSQLList;
        }

        #endregion

        #endregion

        #region 公共部分

        /// <summary>
        /// 获取下载进度
        /// </summary>
        public DataTable GetDownloadRecord()
        {
            // Starts as null, so on a failed query the caller receives null rather than an empty
            // table, unlike the other readers here.
            DataTable outVal = null;
            try
            {
                string sqlStr = "SELECT * FROM DOWNLOAD_INFO";
                outVal = sqlite.GetDataTable(sqlStr);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return outVal;
        }

        public DataTable GetKeywordJoinAD1JoinAD2(int accid)
        {
            DataTable outVal = new DataTable();
            try
            {
                // {0} is AD1_accid, {1} is AD2_accid and {2} is AD3_accid. Every AD3 row is kept;
                // AD2 is matched on src1 and src2 and AD1 on src1, so des2 or des1 is null where
                // no matching row exists. For accid 9 the tables are AD1_9, AD2_9 and AD3_9.
                string semantics =
                    string.Format(
                        "select {2}.src1,{0}.des1,{2}.src2,{1}.des2,{2}.src3,{2}.des3,{2}.matchType,{2}.url,{2}.trackingUrl,{2}.mobileURL,{2}.mobileDestinationUrl from {2} left join {1} ON {2}.src1 = {1}.src1 AND {2}.src2 = {1}.src2 left join {0} ON {1}.src1 = {0}.src1",
                        string.Format("AD1_{0}", accid), string.Format("AD2_{0}", accid),
                        string.Format("AD3_{0}", accid));

                outVal = sqlite.GetDataTable(semantics);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return outVal;
        }

        /// <summary>
        /// 插入AD0计划表
        /// </summary>
        /// <param name="accid"></param>
        public void InsertAD0(int accid)
        {
            // 清空现有数据
            string deleteSql = string.Format("delete from AD0 where accid={0}", accid);
            // The delete runs first, so once both statements succeed AD0 holds one row for the
            // account, with cid 0. There is no try/catch, so failures reach the caller.
            string insertSql = string.Format("insert into AD0 (id,cid,accid) values (null,0,{0})", accid);
            sqlite.ExecuteNonQuery(deleteSql);
            sqlite.ExecuteNonQuery(insertSql);
        }
        public bool IsDownLoadAccount(int accid)
        {
            try
            {
                // A count query yields one row, so the check reads the count column of the first
                // row. A value above zero means AD0 has a row for accid, such as the one InsertAD0
                // writes.
                string sqlStr = string.Format("select count(accid) as count from AD0 where accid = {0}", accid);
                DataTable dt = sqlite.GetDataTable(sqlStr);
                if (dt != null && dt.Rows.Count > 0)
                {
                    int count = Convert.ToInt32(dt.Rows[0]["count"]);
                    return count > 0;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            // Reached when the query fails or returns no rows, so errors read as not downloaded.
            return false;
        }
        public bool DeleteAllLocalData(int accid)
        {
            int outVal = 0;
            try
            {
                List<String> tableList = new List<String>();
                List<String> sqlist = new List<String>();
                string deleteSql = string.Empty;
                const string SqlAdd = "delete from {0}";
                // Collects the add, update and delete table names for the Plan, Group, Keyword and
                // Idea levels, twelve in all, each suffixed with _accid. The base names come from
                // CommonDaoUtil.
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Plan), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Plan), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Plan), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Group), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Group), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Group), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Keyword), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Keyword), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Keyword), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetAddTableName(CommonDaoUtil.SetLevel.Idea), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetUpdateTableName(CommonDaoUtil.SetLevel.Idea), accid));
                tableList.Add(String.Format("{0}_{1}", CommonDaoUtil.GetInstance().GetDeleteTableName(CommonDaoUtil.SetLevel.Idea), accid));

                foreach (var table in tableList)
                {
                    // Tables that do not exist are skipped, so the batch contains only deletes on
                    // existing tables.
                    if (sqlite.IsTableExisted(table))
                    {
                        deleteSql = string.Format(SqlAdd, table);
                        sqlist.Add(deleteSql);
                    }
                }
                // All deletes go in one transaction, and the array is empty if no table exists.
                // The method returns true unless the transaction returns a negative value or an
                // exception is logged with outVal still 0, which also returns true.
                outVal = sqlite.Transaction(sqlist.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return outVal >= 0;
        }
        #endregion
    }
}
