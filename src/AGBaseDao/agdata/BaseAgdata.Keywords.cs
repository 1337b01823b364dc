/*
 * Builds and runs SQL against per-account SQLite queue tables, named by suffixing accid:
 * ad2_opinfo_update_ and ad2_opinfo_delete_ for units, and AD3_OpInfo_Add_, AD3_OpInfo_Update_ and
 * AD3_OpInfo_Delete_ for keywords. The private helpers turn the Is...Specified flags of a
 * KeywordInfo into WHERE or SET text, or into delete-then-insert statement pairs for the update
 * queue. That queue stores one row per changed column, as opColName/opValue. The public methods
 * collect statements (and parameter arrays, when used) into lists and pass them in one call to
 * sqlite.Transaction. They catch every exception, log it with CLLog.Error, and report the outcome
 * as a bool or a DataTable that may be null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using SQLite;
using NorraTor.Function;
using AGBaseEntity;
using NorraTor.Common;

namespace AGBaseDao.agdata
{
    public partial class BaseAgdata
    {
        #region Local helper methods

        /// <summary>
        /// 为拼接条件的StringBuilder对象添加条件
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetCondition(StringBuilder sb, string colName, string colValue)
        {
            // Doubles each single quote, the SQL way of writing a quote inside a quoted literal,
            // so O'Neil becomes O''Neil. A null value stays null and string.Format renders it as
            // empty text, giving colName=''. An empty builder marks the first condition and gets "
            // where"; every later one gets " and". For example, ("src1","a") then ("url","x'y")
            // yields " where src1='a' and url='x''y'".
            string safeValue = colValue == null ? null : colValue.Replace("'", "''");
            if (sb.Length == 0)
                sb.Append(string.Format(" where {0}='{1}'", colName, safeValue));
            else
                sb.Append(string.Format(" and {0}='{1}'", colName, safeValue));
        }
        /// <summary>
        /// 为拼接条件的StringBuilder对象添加条件
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetCondition(StringBuilder sb, string colName, long colValue)
        {
            // The numeric overloads write the value without quotes. The compiler picks an overload
            // by the argument's static type, so the type of a KeywordInfo property decides whether
            // its value is quoted. For example, ("pause", 1) on an empty builder gives " where
            // pause=1".
            if (sb.Length == 0)
                sb.Append(string.Format(" where {0}={1}", colName, colValue));
            else
                sb.Append(string.Format(" and {0}={1}", colName, colValue));
        }
        /// <summary>
        /// 为拼接条件的StringBuilder对象添加条件
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetCondition(StringBuilder sb, string colName, int colValue)
        {
            if (sb.Length == 0)
                sb.Append(string.Format(" where {0}={1}", colName, colValue));
            else
                sb.Append(string.Format(" and {0}={1}", colName, colValue));
        }
        /// <summary>
        /// 为拼接条件的StringBuilder对象添加条件
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetCondition(StringBuilder sb, string colName, double colValue)
        {
            // The double is written by string.Format's default formatting and is not rounded here.
            // Only GetKeywordMpdateExpression and the insert paths round price before building
            // SQL.
            if (sb.Length == 0)
                sb.Append(string.Format(" where {0}={1}", colName, colValue));
            else
                sb.Append(string.Format(" and {0}={1}", colName, colValue));
        }

        /// <summary>
        /// 为为拼接更新内容的StringBuilder对象添加更新项
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetUpdateExpression(StringBuilder sb, string colName, string colValue)
        {
            // The SET-list counterpart of SetCondition. It adds no keyword, separates items with "
            // ," and leaves the "set" to the caller. For example, des3 "x" then price 1.5 gives "
            // des3='x' ,price=1.5". Quotes and null are handled as in the string SetCondition.
            string safeValue = colValue == null ? null : colValue.Replace("'", "''");
            if (sb.Length == 0)
                sb.Append(string.Format(" {0}='{1}'", colName, safeValue));
            else
                sb.Append(string.Format(" ,{0}='{1}'", colName, safeValue));
        }
        /// <summary>
        /// 为拼接更新内容的StringBuilder对象添加更新项
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetUpdateExpression(StringBuilder sb, string colName, long colValue)
        {
            // Numeric values are written unquoted, as in the SetCondition overloads.
            if (sb.Length == 0)
                sb.Append(string.Format(" {0}={1}", colName, colValue));
            else
                sb.Append(string.Format(" ,{0}={1}", colName, colValue));
        }
        /// <summary>
        /// 为拼接更新内容的StringBuilder对象添加更新项
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetUpdateExpression(StringBuilder sb, string colName, int colValue)
        {
            if (sb.Length == 0)
                sb.Append(string.Format(" {0}={1}", colName, colValue));
            else
                sb.Append(string.Format(" ,{0}={1}", colName, colValue));
        }
        /// <summary>
        /// 为拼接更新内容的StringBuilder对象添加更新项
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        private void SetUpdateExpression(StringBuilder sb, string colName, double colValue)
        {
            if (sb.Length == 0)
                sb.Append(string.Format(" {0}={1}", colName, colValue));
            else
                sb.Append(string.Format(" ,{0}={1}", colName, colValue));
        }

        /// <summary>
        /// 获取对象的属性条件字符串
        /// </summary>
        /// <param name="info"></param>
        private StringBuilder GetKeywordCondition(KeywordInfo info)
        {
            // Checks fourteen columns in a fixed order and skips any whose flag is false. If no
            // flag is set, the builder stays empty. Statements that use it then have no WHERE
            // clause and match every row of the table, as in GetKeywordA and DeleteKeywordA.
            StringBuilder stbConditons = new StringBuilder();
            if (info.IsSrc1Specified) this.SetCondition(stbConditons, "src1", info.Src1);
            if (info.IsSrc2Specified) this.SetCondition(stbConditons, "src2", info.Src2);
            if (info.IsSrc3Specified) this.SetCondition(stbConditons, "src3", info.Src3);
            if (info.IsDes3Specified) this.SetCondition(stbConditons, "des3", info.Des3);
            if (info.IsMatchTypeSpecified) this.SetCondition(stbConditons, "matchType", info.MatchType);
            if (info.IsPriceSpecified) this.SetCondition(stbConditons, "price", info.Price);
            if (info.IsUrlSpecified) this.SetCondition(stbConditons, "url", info.Url);
            if (info.IsTrackingUrlSpecified) this.SetCondition(stbConditons, "trackingUrl", info.TrackingUrl);
            if (info.IsMobileURLSpecified) this.SetCondition(stbConditons, "mobileURL", info.MobileURL);
            if (info.IsMobileDestinationUrlSpecified) this.SetCondition(stbConditons, "mobileDestinationUrl", info.MobileDestinationUrl);
            if (info.IsPauseSpecified) this.SetCondition(stbConditons, "pause", info.Pause);
            if (info.IsQualitySpecified) this.SetCondition(stbConditons, "quality", info.Quality);
            if (info.IsMobileQualitySpecified) this.SetCondition(stbConditons, "mobilequality", info.MobileQuality);
            if (info.IsStatusSpecified) this.SetCondition(stbConditons, "status", info.Status);

            return stbConditons;
        }

        /// <summary>
        /// 获取关键词修改对象拼接的条件字符串
        /// </summary>
        /// <param name="info"></param>
        private StringBuilder GetKeywordModifiedCondition(KeywordInfo info)
        {
            // Filters on the three key columns only, so GetKeywordM returns every queued column
            // change for the matching keys.
            StringBuilder stbConditons = new StringBuilder();
            if (info.IsSrc1Specified) this.SetCondition(stbConditons, "src1", info.Src1);
            if (info.IsSrc2Specified) this.SetCondition(stbConditons, "src2", info.Src2);
            if (info.IsSrc3Specified) this.SetCondition(stbConditons, "src3", info.Src3);
            return stbConditons;
        }

        /// <summary>
        /// 获取关键词拼接的更新条件字符串
        /// </summary>
        /// <param name="info"></param>
        private StringBuilder GetKeywordMpdateExpression(KeywordInfo info)
        {
            // Produces the SET list for UpdateKeywordA. Its column set differs from
            // GetKeywordCondition: it has mobileStatus, showOnlineStatus and showOffLineReason,
            // and lacks the src keys, url and mobileURL. An empty result means nothing to update,
            // and the caller then skips that keyword.
            StringBuilder stbConditons = new StringBuilder();
            if (info.IsDes3Specified) this.SetUpdateExpression(stbConditons, "des3", info.Des3);
            if (info.IsMatchTypeSpecified) this.SetUpdateExpression(stbConditons, "matchType", info.MatchType);
            if (info.IsMobileDestinationUrlSpecified) this.SetUpdateExpression(stbConditons, "mobileDestinationUrl", info.MobileDestinationUrl);
            if (info.IsTrackingUrlSpecified) this.SetUpdateExpression(stbConditons, "trackingUrl", info.TrackingUrl);
            if (info.IsStatusSpecified) this.SetUpdateExpression(stbConditons, "status", info.Status);
            if (info.IsMobileStatusSpecified) this.SetUpdateExpression(stbConditons, "mobileStatus", info.MobileStatus);
            if (info.IsQualitySpecified) this.SetUpdateExpression(stbConditons, "quality", info.Quality);
            if (info.IsMobileQualitySpecified) this.SetUpdateExpression(stbConditons, "mobileQuality", info.MobileQuality);
            // The price is rounded to two decimals with Math.Round's default midpoint-to-even
            // rule, so 3.14159 becomes 3.14.
            if (info.IsPriceSpecified) this.SetUpdateExpression(stbConditons, "price", Math.Round(info.Price, 2));
            if (info.IsPauseSpecified) this.SetUpdateExpression(stbConditons, "pause", info.Pause);
            // These two items are gated by IsShowonlinestatus and IsShowofflinereason rather than
            // by a ...Specified flag.
            if (info.IsShowonlinestatus) this.SetUpdateExpression(stbConditons, "showOnlineStatus", info.Showonlinestatus);
            if (info.IsShowofflinereason) this.SetUpdateExpression(stbConditons, "showOffLineReason", info.Showofflinereason);

            return stbConditons;
        }

        /// <summary>
        /// 返回修改对象的参数值
        /// </summary>
        /// <param name="info"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        private SQLiteParameter[] GetModifiedKeywordParams(KeywordInfo info, string colName, string value)
        {
            // Holds the five values for the insert template in SetModifiedKeywordSQL; the names
            // match its @ placeholders. The value arrives already converted to text, so opValue
            // stores every column's new value as a string.
            SQLiteParameter[] param = new SQLiteParameter[5];
            param[0] = new SQLiteParameter("src1", info.Src1);
            param[1] = new SQLiteParameter("src2", info.Src2);
            param[2] = new SQLiteParameter("src3", info.Src3);
            param[3] = new SQLiteParameter("opColName", colName);
            param[4] = new SQLiteParameter("opValue", value);
            return param;
        }

        /// <summary>
        /// 返回修改对象的主键参数列表
        /// </summary>
        /// <param name="info"></param>
        /// <param name="colName"></param>
        private SQLiteParameter[] GetModifiedKeywordPK(KeywordInfo info, string colName)
        {
            // Only the keys and the column name are bound here, because the delete template
            // matches on those four columns and never on opValue.
            SQLiteParameter[] param = new SQLiteParameter[4];
            param[0] = new SQLiteParameter("src1", info.Src1);
            param[1] = new SQLiteParameter("src2", info.Src2);
            param[2] = new SQLiteParameter("src3", info.Src3);
            param[3] = new SQLiteParameter("opColName", colName);
            return param;
        }

        /// <summary>
        /// 对象修改记录的查询条件
        /// </summary>
        /// <param name="info"></param>
        /// <param name="colName"></param>
        private StringBuilder GetModifiedKeywordCondition(KeywordInfo info, string colName)
        {
            // WHERE text for one queued column change: the specified keys plus opColName quoted as
            // a string. A null colName leaves out the opColName filter, which matches every queued
            // column for the keys.
            StringBuilder stbConditons = new StringBuilder();
            if (info.IsSrc1Specified) this.SetCondition(stbConditons, "src1", info.Src1);
            if (info.IsSrc2Specified) this.SetCondition(stbConditons, "src2", info.Src2);
            if (info.IsSrc3Specified) this.SetCondition(stbConditons, "src3", info.Src3);
            if (colName != null) this.SetCondition(stbConditons, "opColName", colName);
            return stbConditons;
        }

        /// <summary>
        /// 获取修改对象的属性条件列表
        /// </summary>
        /// <param name="info"></param>
        private List<StringBuilder> GetModifiedKeywordConditionList(KeywordInfo info)
        {
            // Returns one condition per flagged column. DeleteKeywordM then removes only those
            // queued column changes for the keyword and leaves other columns queued under the same
            // keys.
            List<StringBuilder> opList = new List<StringBuilder>();

            if (info.IsDes3Specified) opList.Add(GetModifiedKeywordCondition(info, "des3"));
            if (info.IsMatchTypeSpecified) opList.Add(GetModifiedKeywordCondition(info, "matchType"));
            if (info.IsMobileDestinationUrlSpecified) opList.Add(GetModifiedKeywordCondition(info, "mobileDestinationUrl"));
            if (info.IsMobileQualitySpecified) opList.Add(GetModifiedKeywordCondition(info, "mobilequality"));
            if (info.IsMobileURLSpecified) opList.Add(GetModifiedKeywordCondition(info, "mobileURL"));
            if (info.IsPauseSpecified) opList.Add(GetModifiedKeywordCondition(info, "pause"));
            if (info.IsPriceSpecified) opList.Add(GetModifiedKeywordCondition(info, "price"));
            if (info.IsQualitySpecified) opList.Add(GetModifiedKeywordCondition(info, "quality"));
            if (info.IsStatusSpecified) opList.Add(GetModifiedKeywordCondition(info, "status"));
            if (info.IsTrackingUrlSpecified) opList.Add(GetModifiedKeywordCondition(info, "trackingUrl"));
            if (info.IsUrlSpecified) opList.Add(GetModifiedKeywordCondition(info, "url"));

            // If no column is flagged, the fallback deletes every queued change for the given
            // keys. If no key is specified either, nothing is added, so the item yields no
            // statement rather than an unfiltered delete of the whole table.
            if (opList.Count == 0)
            {
                StringBuilder stbConditons = new StringBuilder();
                if (info.IsSrc1Specified) this.SetCondition(stbConditons, "src1", info.Src1);
                if (info.IsSrc2Specified) this.SetCondition(stbConditons, "src2", info.Src2);
                if (info.IsSrc3Specified) this.SetCondition(stbConditons, "src3", info.Src3);
                if (stbConditons.Length > 0) opList.Add(stbConditons);
            }
            return opList;
        }

        /// <summary>
        /// 获取执行修改对象的SQL语句字符串
        /// </summary>
        /// <param name="sqlList"></param>
        /// <param name="paramList"></param>
        /// <param name="table"></param>
        /// <param name="info"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        private void SetModifiedKeywordSQL(List<string> sqlList, List<SQLiteParameter[]> paramList, string table, KeywordInfo info, string colName, string value)
        {
            // Only the table name is formatted into these templates. All values travel as SQLite
            // parameters.
            string sqlIns = "insert into {0} (id,src1,src2,src3,opColName,opValue) values (null,@src1,@src2,@src3,@opColName,@opValue)";
            string sqlDel = "delete from {0} where src1=@src1 and src2=@src2 and src3=@src3 and opColName=@opColName";

            // The delete is queued before the insert, so each keys-plus-column combination keeps a
            // single row holding the latest value. Reversing the order would delete the row just
            // inserted.
            sqlList.Add(string.Format(sqlDel, table));
            paramList.Add(GetModifiedKeywordPK(info, colName));

            sqlList.Add(string.Format(sqlIns, table));
            // SQL strings and parameter arrays are always added in pairs. This keeps index i of
            // sqlList matching index i of paramList for the whole batch.
            paramList.Add(GetModifiedKeywordParams(info, colName, value));
        }
        #endregion

        #region AD2

        /// <summary>
        /// Removes unit rows from the ad2 update table. A null or empty list deletes every row of
        /// that table. Each unit's Src1 and Src2 are used whether or not their Specified flags are
        /// set. Failures are only logged; the caller gets no result.
        /// </summary>
        public void DeleteUnitM(int accid, List<UnitInfo> condition)
        {
            List<string> sqlList = new List<string>();
            try
            {
                string sqlFormat = string.Format("DELETE FROM ad2_opinfo_update_{0}", accid);
                if (condition != null && condition.Count > 0)
                {
                    foreach (UnitInfo info in condition)
                    {
                        StringBuilder sqlBuilder = new StringBuilder();
                        sqlBuilder.Append(sqlFormat);
                        sqlBuilder.Append(" where ");
                        // With accid 12, Src1 5 and Src2 7, the statement reads "DELETE FROM
                        // ad2_opinfo_update_12 where  src1 = 5  and src2 = 7 ", with the values
                        // written unquoted.
                        sqlBuilder.AppendFormat(" src1 = {0} ", info.Src1);
                        sqlBuilder.AppendFormat(" and src2 = {0} ", info.Src2);
                        sqlList.Add(sqlBuilder.ToString());

                        CLLog.Debug(sqlBuilder);
                    }
                }
                else
                {
                    sqlList.Add(sqlFormat);
                    CLLog.Debug(sqlFormat);
                }

                // An empty array of parameter arrays is passed because every value is already
                // inline in the statements.
                sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Queues units into the ad2 delete table. It returns true unless an exception occurs or
        /// sqlite.Transaction returns a negative number. A null or empty list makes no database
        /// call and returns true, since result stays 0.
        /// </summary>
        public bool AddUnitD(int accid, List<UnitInfo> condition)
        {
            int result = 0;
            try
            {
                string Format = string.Format("ad2_opinfo_delete_{0}", accid);

                List<string> sqlList = new List<string>();
                if (condition != null && condition.Count > 0)
                {
                    foreach (UnitInfo info in condition)
                    {
                        // Units missing either key are skipped. If every unit is skipped,
                        // Transaction is still called with an empty statement array.
                        if (info.IsSrc1Specified && info.IsSrc2Specified)
                        {
                            StringBuilder sqlBuilder = new StringBuilder();
                            // Deleting the pair before inserting it keeps at most one queued row
                            // per src1/src2 pair, even when the same unit is queued again.
                            sqlBuilder.Append(string.Format("delete from {0} where src1={1} and src2={2}", Format, info.Src1, info.Src2));
                            sqlList.Add(sqlBuilder.ToString());

                            sqlBuilder = new StringBuilder();
                            sqlBuilder.Append("INSERT INTO ").Append(Format);
                            sqlBuilder.Append(" (id, src1, src2) VALUES ");
                            sqlBuilder.AppendFormat(" (null, {0}, {1})", info.Src1, info.Src2);
                            sqlList.Add(sqlBuilder.ToString());

                            CLLog.Debug(sqlBuilder);
                        }
                    }

                    result = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                }
            }
            catch (Exception ex)
            {
                result = -1;
                CLLog.Error(ex.Message, ex);
            }

            // Zero counts as success, so only a negative Transaction result or an exception gives
            // false.
            return result >= 0 ? true : false;
        }

        /// <summary>
        /// Removes unit rows from the ad2 delete table, appending the condition text
        /// GetConditionUnit returns for each unit. A null or empty list deletes every row. Errors
        /// are logged and not reported.
        /// </summary>
        public void DeleteUnitD(int accid, List<UnitInfo> condition)
        {
            List<string> sqlList = new List<string>();
            try
            {
                string sqlFormat = string.Format("DELETE FROM ad2_opinfo_delete_{0}", accid);
                if (condition != null && condition.Count > 0)
                {
                    foreach (UnitInfo info in condition)
                    {
                        StringBuilder sqlBuilder = new StringBuilder(); 
                        sqlBuilder.Append(sqlFormat).Append(GetConditionUnit(info));
                        sqlList.Add(sqlBuilder.ToString());

                        CLLog.Debug(sqlBuilder);
                    }
                }
                else
                {
                    sqlList.Add(sqlFormat);
                    CLLog.Debug(sqlFormat);
                }

                sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        #region AD3

        #region 添加新增关键词队列

        /// <summary>
        /// 获取关键词列表
        /// </summary>
        /// <param name="condition">条件</param>
        public DataTable GetKeywordA(int accid, List<KeywordInfo> condition)
        {
            // A null condition returns the whole add queue. Each KeywordInfo in a list runs its
            // own select, and the results are merged into one table. An empty list runs no query
            // and returns null. If an exception occurs, it is logged and whatever table was built
            // so far, possibly null, is returned.
            DataTable resultDT = null;
            try
            {
                string TableName = "AD3_OpInfo_Add_" + accid.ToString();
                string sqlFormat = "select src1,src2,src3,des3,matchType,price,url,trackingUrl,mobileDestinationUrl,pause from {0} {1}";
                if (condition != null)
                {
                    foreach (KeywordInfo info in condition)
                    {
                        // The first non-null result becomes the base table and later results are
                        // merged into it. A null later result is skipped. If the first query
                        // returns null, the next keyword's result becomes the base instead.
                        if (resultDT == null)
                        {
                            resultDT = sqlite.GetDataTable(
                                string.Format(sqlFormat, TableName, GetKeywordCondition(info).ToString()));
                        }
                        else
                        {
                            DataTable OPDT = sqlite.GetDataTable(
                                string.Format(sqlFormat, TableName, GetKeywordCondition(info).ToString()));
                            if (OPDT != null)
                                resultDT.Merge(OPDT);
                        }
                    }
                }
                else
                    resultDT = sqlite.GetDataTable(string.Format(sqlFormat, TableName, string.Empty));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return resultDT;
        }
        /// <summary>
        /// 获取关键词列表
        /// </summary>
        /// <param name="condition">条件</param>
        public DataTable GetKeywordM(int accid, List<KeywordInfo> condition)
        {
            // Same query-and-merge pattern as GetKeywordA, but on the update queue, filtered by
            // keys only. The rows come back as opColName/opValue pairs, one per queued column
            // change.
            DataTable resultDT = null;
            try
            {
                string TableName = "AD3_OpInfo_Update_" + accid.ToString();
                string sqlFormat = "select src1,src2,src3,opColName,opValue from {0} {1}";

                if (condition != null)
                {
                    foreach (KeywordInfo info in condition)
                    {
                        if (resultDT == null)
                        {
                            resultDT = sqlite.GetDataTable(
                                string.Format(sqlFormat, TableName, GetKeywordModifiedCondition(info)));
                        }
                        else
                        {
                            DataTable OPDT = sqlite.GetDataTable(
                                 string.Format(sqlFormat, TableName, GetKeywordModifiedCondition(info)));
                            if (OPDT != null)
                                resultDT.Merge(OPDT);
                        }
                    }
                }
                else
                {
                    resultDT = sqlite.GetDataTable(string.Format(sqlFormat, TableName, string.Empty));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return resultDT;
        }
        /// <summary>
        /// 获取关键词列表
        /// </summary>
        /// <param name="accid"></param>
        public DataTable GetKeywordD(int accid)
        {
            // Returns every row of the delete queue with no filter, or null after a logged
            // exception.
            DataTable resultDT = null;
            try
            {
                string TableName = "AD3_OpInfo_Delete_" + accid.ToString();
                string sqlFormat = "select src1,src2,src3 from {0}";
                resultDT = sqlite.GetDataTable(string.Format(sqlFormat, TableName));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return resultDT;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordList"></param>
        public bool AddKeywordA(int accid, List<KeywordInfo> keywordList)
        {
            // result starts true, so a null list or an empty list also returns true. One
            // parameterised insert is built per keyword with all ten values, whatever the
            // Specified flags say. Price is rounded to two decimals, as in
            // GetKeywordMpdateExpression.
            bool result = true;
            try
            {
                string TableName = "AD3_OpInfo_Add_" + accid.ToString();
                string sqlFormat = @"insert into {0} (id,src1,src2,src3,des3,matchType,price,url,trackingUrl,mobileDestinationUrl,pause) values 
                                    (null,@src1,@src2,@src3,@des3,@matchType,@price,@url,@trackingUrl,@mobileDestinationUrl,@pause)";
                if (keywordList != null)
                {
                    SQLiteParameter[] param = null;
                    List<string> sqlList = new List<string>();
                    List<SQLiteParameter[]> paramList = new List<SQLiteParameter[]>();
                    foreach (KeywordInfo info in keywordList)
                    {
                        // A fresh array per keyword is needed because paramList keeps a reference
                        // to each one. Reusing one array would make every queued insert carry the
                        // last keyword's values.
                        param = new SQLiteParameter[10];
                        param[0] = new SQLiteParameter("src1", info.Src1);
                        param[1] = new SQLiteParameter("src2", info.Src2);
                        param[2] = new SQLiteParameter("src3", info.Src3);
                        param[3] = new SQLiteParameter("des3", info.Des3);
                        param[4] = new SQLiteParameter("matchType", info.MatchType);
                        param[5] = new SQLiteParameter("price", Math.Round(info.Price, 2));
                        param[6] = new SQLiteParameter("url", info.Url);
                        param[7] = new SQLiteParameter("trackingUrl", info.TrackingUrl);
                        param[8] = new SQLiteParameter("mobileDestinationUrl", info.MobileDestinationUrl);
                        param[9] = new SQLiteParameter("pause", info.Pause);
                        sqlList.Add(string.Format(sqlFormat, TableName));
                        paramList.Add(param);
                    }
                    int insertRow = 0;
                    if (sqlList.Count > 0)
                    {
                        insertRow = sqlite.Transaction(sqlList.ToArray(), paramList.ToArray());
                        // Only a negative return marks failure; a count of zero still reports
                        // success.
                        if (insertRow < 0) result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordList"></param>
        public bool UpdateKeywordA(int accid, List<KeywordInfo> keywordList)
        {
            // Updates queued rows in the add table in place. A null keywordList throws inside the
            // try at the foreach, so the method logs the exception and returns false.
            bool result = true;
            try
            {
                string TableName = "AD3_OpInfo_Add_" + accid.ToString();
                string sqlFormat = "update {0} set {1} where {2}";

                List<string> sqlList = new List<string>();
                foreach (KeywordInfo info in keywordList)
                {
                    StringBuilder stbConditons = new StringBuilder();
                    // The keys are always taken from Src1..Src3 and written unquoted, whatever
                    // their flags. For example, 1, 2, 3 give "src1=1 and src2=2 and src3=3".
                    stbConditons.Append(string.Format("src1={0}", info.Src1));
                    stbConditons.Append(string.Format(" and src2={0}", info.Src2));
                    stbConditons.Append(string.Format(" and src3={0}", info.Src3));

                    StringBuilder stbUpdate = GetKeywordMpdateExpression(info);
                    // Keywords with nothing to set are skipped, so no statement is built with an
                    // empty SET list.
                    if (stbUpdate.Length > 0)
                    {
                        sqlList.Add(string.Format(sqlFormat, TableName, stbUpdate.ToString(), stbConditons.ToString()));
                    }
                }

                if (sqlList.Count > 0)
                {
                    Int32 updateRow = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    if (updateRow < 0) result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        /// <summary>
        /// 新增关键词修改队列
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordList"></param>
        public bool UpdateKeywordM(int accid, List<KeywordInfo> keywordList)
        {
            // Writes one delete-then-insert pair per flagged column into the update queue. result
            // starts false and becomes true only when Transaction returns a positive number. A
            // null list, no flagged columns, or an exception therefore returns false.
            bool result = false;
            try
            {
                string TableName = "AD3_OpInfo_Update_" + accid.ToString();
                if (keywordList != null)
                {
                    List<string> sqlList = new List<string>();
                    List<SQLiteParameter[]> paramList = new List<SQLiteParameter[]>();

                    foreach (KeywordInfo info in keywordList)
                    {
                        if (info.IsDes3Specified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "des3", info.Des3);
                        if (info.IsMatchTypeSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "matchType", info.MatchType);
                        // Here price is stored as Price.ToString() without rounding. AddKeywordM
                        // rounds it to two decimals first.
                        if (info.IsPriceSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "price", info.Price.ToString());
                        if (info.IsUrlSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "url", info.Url);
                        if (info.IsTrackingUrlSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "trackingUrl", info.TrackingUrl);
                        if (info.IsMobileURLSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "mobileURL", info.MobileURL);
                        if (info.IsMobileDestinationUrlSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "mobileDestinationUrl", info.MobileDestinationUrl);
                        if (info.IsPauseSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "pause", info.Pause.ToString());
                        if (info.IsQualitySpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "quality", info.Quality.ToString());
                        if (info.IsMobileQualitySpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "mobilequality", info.MobileQuality.ToString());
                    }
                    if (sqlList.Count > 0)
                    {
                        Int32 updateRow = sqlite.Transaction(sqlList.ToArray(), paramList.ToArray());
                        if (updateRow > 0) result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        /// <summary>
        /// 添加关键词修改队列
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordList"></param>
        public bool AddKeywordM(int accid, List<KeywordInfo> keywordList)
        {
            // Same statement building and return rules as UpdateKeywordM, except that the price is
            // rounded to two decimals before being turned into text.
            bool result = false;
            try
            {
                string TableName = "AD3_OpInfo_Update_" + accid.ToString();
                if (keywordList != null)
                {
                    List<string> sqlList = new List<string>();
                    List<SQLiteParameter[]> paramList = new List<SQLiteParameter[]>();

                    foreach (KeywordInfo info in keywordList)
                    {
                        if (info.IsDes3Specified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "des3", info.Des3);
                        if (info.IsMatchTypeSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "matchType", info.MatchType);
                        if (info.IsPriceSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "price", Math.Round(info.Price, 2).ToString());
                        if (info.IsUrlSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "url", info.Url);
                        if (info.IsTrackingUrlSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "trackingUrl", info.TrackingUrl);
                        if (info.IsMobileURLSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "mobileURL", info.MobileURL);
                        if (info.IsMobileDestinationUrlSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "mobileDestinationUrl", info.MobileDestinationUrl);
                        if (info.IsPauseSpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "pause", info.Pause.ToString());
                        if (info.IsQualitySpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "quality", info.Quality.ToString());
                        if (info.IsMobileQualitySpecified) SetModifiedKeywordSQL(sqlList, paramList, TableName, info, "mobilequality", info.MobileQuality.ToString());
                    }
                    if (sqlList.Count > 0)
                    {
                        Int32 updateRow = sqlite.Transaction(sqlList.ToArray(), paramList.ToArray());
                        if (updateRow > 0) result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        /// <summary>
        /// 删除队列
        /// </summary>
        /// <param name="accid"></param>
        public bool DeleteKeywordA(int accid, List<KeywordInfo> condition)
        {
            // A null condition deletes the whole add queue. A KeywordInfo with no flags set also
            // yields an empty WHERE clause and clears the table. The method returns true only when
            // Transaction returns a positive number.
            bool result = false;
            try
            {
                string TableName = "AD3_OpInfo_Add_" + accid;
                string sqlFormat = "delete from {0} {1}";

                List<string> sqlList = new List<string>();
                if (condition != null)
                {
                    foreach (KeywordInfo info in condition)
                    {
                        StringBuilder stbConditons = GetKeywordCondition(info);
                        sqlList.Add(string.Format(sqlFormat, TableName, stbConditons.ToString()));
                    }
                }
                else
                    sqlList.Add(string.Format(sqlFormat, TableName, string.Empty));

                if (sqlList.Count > 0)
                {
                    Int32 updateRow = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    if (updateRow > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        /// <summary>
        /// 删除关键词修改队列
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="condition"></param>
        public bool DeleteKeywordM(int accid, List<KeywordInfo> condition)
        {
            // Removes queued column changes for each keyword, using the conditions from
            // GetModifiedKeywordConditionList. A null condition clears the table. Returns true
            // only when Transaction returns a positive number.
            bool result = false;
            try
            {
                string TableName = "AD3_OpInfo_Update_" + accid.ToString();
                string sqlFormat = "delete from {0} {1}";

                List<string> sqlList = new List<string>();
                if (condition != null)
                {
                    foreach (KeywordInfo info in condition)
                    {
                        // One keyword can produce several delete statements, one for each flagged
                        // column, or none when it has neither flags nor keys.
                        List<StringBuilder> opList = GetModifiedKeywordConditionList(info);
                        foreach (StringBuilder stbConditons in opList)
                        {
                            sqlList.Add(string.Format(sqlFormat, TableName, stbConditons.ToString()));
                        }
                    }
                }
                else
                {
                    // With no condition list, the empty format argument leaves the delete
                    // unfiltered, so every queued change for the account is removed.
                    sqlList.Add(string.Format(sqlFormat, TableName, ""));
                }
                if (sqlList.Count > 0)
                {
                    Int32 updateRow = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                    if (updateRow > 0) result = true;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        #endregion

        #endregion
    }
}
