/*
 * Stores and reads pending plan and unit operations in per-account SQLite tables whose names end
 * in the account id, such as AD1_OpInfo_Add_{accid}, ad1_opinfo_update_{accid} and
 * ad1_opinfo_delete_{accid} for plans and the matching ad2_ tables for units. Callers pass
 * PlanInfo or UnitInfo objects, and their Is...Specified flags decide which fields take part.
 * Private helpers turn those fields into WHERE clauses or column/value dictionaries. The public
 * methods then wrap the results into SQL text for the shared sqlite field, as one GetDataTable
 * query or as a batch of statements for sqlite.Transaction. Modification and delete records are
 * written as a delete of any earlier row for the same key followed by an insert in the same batch,
 * so statement order matters. Every public method catches exceptions and logs them through CLLog;
 * query methods then return the table built so far, and most bool methods set ret to -1 and return
 * false.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using SQLite;
using AGBaseEntity;
using System.Linq;
using NorraTor.Function;

namespace AGBaseDao.agdata
{
    public partial class BaseAgdata
    {
        /// <summary>
        /// Reads pending plan add rows from the account's own add table. accid only picks the
        /// table, so accid 7 queries AD1_OpInfo_Add_7.
        /// </summary>
        public DataTable GetPlanA(int accid, List<PlanInfo> condition)
        {
            DataTable dt = new DataTable();
            try
            {
                // The column list is fixed. negativeWordsCount and exactNegativeWordsCount, which
                // AddPlanA writes as 0, are not read back here, so callers see only the other plan
                // columns in this order.
                string str = string.Format("select src1,des1,budget,pause,negativeWords,exactNegativeWords,excludeIp,regionTarget," +
                    "schedule, budgetOffLineTime,beginTime,endTime,device,priceRatio,showProb ,extendAdType, searchIntention from AD1_OpInfo_Add_{0}", accid);

                if (condition == null)
                {
                    // A null condition returns every pending add row for the account; a list is
                    // filtered through GetPlanDataTable.
                    dt = sqlite.GetDataTable(str);
                }
                else
                {
                    // The unfiltered select is passed as the base text together with the whole
                    // condition list, and GetPlanDataTable decides how the conditions are applied
                    // to it.
                    dt = GetPlanDataTable(str, condition);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            // On error the empty table is returned and the exception is only logged, so callers
            // cannot tell a failure from having no rows.
            return dt;
        }

        /// <summary>
        /// Reads the per-column modification records for plans; each row is a src1 with one
        /// opColName and its opValue, as AddPlanM writes them. With Src1 = 5 specified on account
        /// 7, the text becomes "select src1, opColName, opValue from ad1_opinfo_update_7  where
        /// src1 = 5 ".
        /// </summary>
        public DataTable GetPlanM(int accid, PlanInfo condition)
        {
            DataTable dt = new DataTable();
            try
            {
                string str = string.Format(@"select src1, opColName, opValue from ad1_opinfo_update_{0} ", accid);
                // A null condition, or one with no specified fields, adds nothing here, so every
                // modification record of the account is returned.
                str += GetConditionPlan(condition);
                dt = sqlite.GetDataTable(str);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// Builds a WHERE clause that matches every specified field of the plan exactly, or returns
        /// an empty string when the condition is null or has no specified fields, so the caller's
        /// query then covers the whole table.
        /// </summary>
        private string GetConditionPlan(PlanInfo condition)
        {
            StringBuilder sbuilder = new StringBuilder();
            if (condition != null)
            {
                // Src1, Budget, Device, PriceRatio and ShowProb are written unquoted as numbers,
                // while text fields are wrapped in single quotes. The order of these checks fixes
                // the order of the terms in the clause.
                if (condition.IsSrc1Specified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" src1 = {0} ", condition.Src1);
                }
                if (condition.IsDes1Specified)
                {
                    sbuilder.Append(" and ");
                    // EscapeSql doubles embedded quotes, so a Des1 of it's becomes des1 = 'it''s'
                    // and stays a single literal.
                    sbuilder.AppendFormat(" des1 = '{0}' ", EscapeSql(condition.Des1));
                }
                if (condition.IsBudgetSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" budget = {0} ", condition.Budget);
                }
                if (condition.IsPauseSpecified)
                {
                    sbuilder.Append(" and ");
                    // This fragment has no spaces around it, unlike the others; the " and " prefix
                    // still separates it from the previous condition.
                    sbuilder.AppendFormat("pause = {0}", condition.Pause);
                }
                if (condition.IsNegativeWordsSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" negativeWords = '{0}' ", EscapeSql(condition.NegativeWords));
                }
                if (condition.IsExactNegativeWordsSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" exactNegativeWords = '{0}' ", EscapeSql(condition.ExactNegativeWords));
                }
                if (condition.IsExcludeIpSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" excludeIp = '{0}' ", EscapeSql(condition.ExcludeIp));
                }
                if (condition.IsRegionTargetSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" regionTarget = '{0}' ", EscapeSql(condition.RegionTarget));
                }
                if (condition.IsScheduleSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" schedule = '{0}' ", EscapeSql(condition.Schedule));
                }
                if (condition.IsDeviceSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" device = {0} ", condition.Device);
                }
                if (condition.IsPriceRatioSpecified)
                {
                    sbuilder.Append(" and ");
                    // AppendFormat without a format provider uses the current culture, so a
                    // fractional PriceRatio is written with that culture's decimal separator.
                    sbuilder.AppendFormat(" priceRatio = {0} ", condition.PriceRatio);
                }
                if (condition.IsShowProbSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" showProb = {0} ", condition.ShowProb);
                }
                if (condition.IsBudgetOffLineTimeSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" budgetOffLineTime = '{0}' ", EscapeSql(condition.BudgetOffLineTime));
                }
                if (condition.IsBeginTimeSpecified)
                {
                    sbuilder.Append(" and ");
                    // BeginTime, EndTime and SearchIntetion are formatted as they are, without
                    // EscapeSql, unlike the other text fields above.
                    sbuilder.AppendFormat(" beginTime = '{0}' ", condition.BeginTime);
                }
                if (condition.IsEndTimeSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" endTime = '{0}' ", condition.EndTime);
                }
                if (condition.IsSearchIntentionSpecified)
                {
                    sbuilder.Append(" and ");
                    sbuilder.AppendFormat(" searchIntention = '{0}' ", condition.SearchIntetion);
                }
                if (sbuilder.Length > 0)
                {
                    // Each appended condition starts with " and ", so dropping the first four
                    // characters removes the leading " and" and leaves one space before the first
                    // field; " where " is then put in its place. For example " and  src1 = 5 "
                    // becomes " where  src1 = 5 ".
                    sbuilder.Remove(0, 4);
                    sbuilder.Insert(0, " where ");
                }
            }
            return sbuilder.ToString();
        }

        /// <summary>
        /// Returns only the src1 column of the account's plan delete table, with no filter, so
        /// every plan recorded there through AddPlanD is listed.
        /// </summary>
        public DataTable GetPlanD(int accid)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = sqlite.GetDataTable(string.Format(@"select src1 from ad1_opinfo_delete_{0} ", accid));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// Inserts each plan as a new row of the account's plan add table, with all statements sent
        /// in one sqlite.Transaction call. No earlier row is removed first, so adding the same src1
        /// twice leaves two rows, unlike AddPlanD and AddPlanM.
        /// </summary>
        public bool AddPlanA(int accid, List<PlanInfo> planList)
        {
            int ret = 0;
            try
            {
                string sql = string.Empty;

                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> sqlParamList = new List<SQLiteParameter[]>();
                SQLiteParameter[] param = null;
                if (planList != null && planList.Count > 0)
                {
                    foreach (PlanInfo pi in planList)
                    {
                        // The two count columns are always inserted as 0 through format slots {1}
                        // and {2}; every other value goes in as a parameter.
                        sql = string.Format("insert into AD1_OpInfo_Add_{0} (src1,des1,budget,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount," +
                            "excludeIp,regionTarget,schedule,budgetOffLineTime,beginTime,endTime,device,priceRatio,showProb,extendAdType,searchIntention) " +
                            "values (@src1,@des1,@budget,@pause,@negativeWords,@exactNegativeWords,{1},{2},@excludeIp,@regionTarget," +
                            "@schedule,@budgetOffLineTime,@beginTime,@endTime,@device,@priceRatio,@showProb,@extendAdType,@searchIntention)", accid, 0, 0);

                        param = GetPlanInsertParameter(pi);
                        // A plan with no parameters is skipped instead of inserting an empty row.
                        if (param != null && param.Length > 0)
                        {
                            sqlList.Add(sql);
                            // sqlList and sqlParamList grow together, so the statement at index i
                            // runs with the parameter array at index i. ToArray hands over a new
                            // array that holds the same parameter objects.
                            sqlParamList.Add(param.ToArray<SQLiteParameter>());
                        }
                    }
                    // This runs whenever the list is non-empty, even if every plan was skipped and
                    // both arrays are empty.
                    ret = sqlite.Transaction(sqlList.ToArray(), sqlParamList.ToArray());
                }
            }
            catch (Exception ex)
            {
                ret = -1;
                CLLog.Error(ex.Message, ex);
            }
            // Any non-negative result counts as success, including the case where the list was
            // null or empty and nothing ran. An exception is logged and sets ret to -1, so this
            // returns false.
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// Rewrites pending plan add rows in place. For each plan, SetPlanUpdateParameter produces
        /// the SET text and its parameters, and the resulting statements run in one Transaction
        /// call.
        /// </summary>
        public bool UpdatePlanA(int accid, List<PlanInfo> planList)
        {
            int ret = 0;
            try
            {
                // The slots take the account id, the SET text from SetPlanUpdateParameter and the
                // src1 match, for example "update AD1_OpInfo_Add_7 set ... where  src1 = 12".
                string strFormat = "update AD1_OpInfo_Add_{0} set {1} where {2}";

                string sql = string.Empty;
                List<string> sqlList = new List<string>();
                List<SQLiteParameter[]> sqlParamList = new List<SQLiteParameter[]>();
                SQLiteParameter[] param = null;
                if (planList != null && planList.Count > 0)
                {
                    foreach (PlanInfo pi in planList)
                    {
                        // sql and param are overwritten for each plan, so the check below sees
                        // only this plan's output.
                        SetPlanUpdateParameter(pi, out sql, out param);
                        // A plan with no fields to set yields no statement, so it is left
                        // unchanged.
                        if (sql.Length > 0 && param != null && param.Length > 0)
                        {
                            // Rows are matched on src1 alone, so every pending add row with that
                            // src1 is updated.
                            sqlList.Add(string.Format(strFormat, accid, sql, string.Format(" src1 = {0}", pi.Src1)));
                            // The parameter array is added at the same index as its statement, so
                            // the two arrays passed to Transaction line up.
                            sqlParamList.Add(param);
                        }
                    }
                    // With a non-empty list this runs even when no plan produced a statement.
                    ret = sqlite.Transaction(sqlList.ToArray(), sqlParamList.ToArray());
                }
            }
            catch (Exception ex)
            {
                ret = -1;
                CLLog.Error(ex.Message, ex);
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// Records plan modifications as one row per changed column in ad1_opinfo_update_{accid},
        /// with opColName holding the column name and opValue the new value. All rows go into a
        /// single transaction, so a failure leaves none of them written.
        /// </summary>
        public bool AddPlanM(int accid, List<PlanInfo> planList)
        {
            // Because ret starts at 0, an empty batch still counts as success unless Transaction
            // returns a negative value.
            int ret = 0;
            try
            {
                string sql = "";
                string sqlItem = "";
                string sqlName = string.Format("ad1_opinfo_update_{0}", accid);
                //#list存放需要一次性删除和修改的对象
                List<string> modifyList = new List<string>();
                if (planList != null && planList.Count > 0)
                {
                    foreach (PlanInfo pi in planList)
                    {
                        // The dictionary values are already quote-escaped by
                        // GetUpdateConditionPlan, so they go straight into the quoted opValue
                        // literal below.
                        Dictionary<string, string> dic = GetUpdateConditionPlan(pi);
                        if (dic != null && dic.Count > 0)
                        {
                            //#对更新条件进行循环，一次删除，一次添加对应的修改对象
                            foreach (KeyValuePair<string, string> item in dic)
                            {
                                //#先删除相关的字段修改（这里是一定要执行的，因为每次传过来的字段很可能是不唯一的）
                                sqlItem = string.Format(@"DELETE FROM {0} WHERE src1={1} AND opColName='{2}'", sqlName, pi.Src1, item.Key);
                                // The delete for this src1 and column must come before the insert;
                                // in the other order the new record would be removed by its own
                                // delete.
                                modifyList.Add(sqlItem);
                                //#添加修改对象
                                sql = string.Format(@"INSERT INTO {0} 
                                        (id, src1, opColName, opValue) VALUES(
                                        null, {1}, '{2}', '{3}')", sqlName, pi.Src1, item.Key, item.Value);
                                // With Src1 = 12 and only Budget = 50 specified on account 7, the
                                // batch gets "DELETE FROM ad1_opinfo_update_7 WHERE src1=12 AND
                                // opColName='budget'" and then an insert of (null, 12, 'budget',
                                // '50'). Both statements use pi.Src1 whether or not
                                // IsSrc1Specified is set, and numbers are stored as quoted text.
                                modifyList.Add(sql);
                            }
                        }
                    }
                }
                // Runs even when nothing was collected, so an empty or null list sends an empty
                // batch to the transaction.
                ret = sqlite.Transaction(modifyList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                ret = -1;
                CLLog.Error(ex.Message, ex);
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// 获取需要修改的条件
        /// </summary>
        private Dictionary<string, string> GetUpdateConditionPlan(PlanInfo pi)
        {
            // Maps each specified plan field to its column name and a string value ready for a
            // quoted SQL literal. src1 is never a key, because AddPlanM stores it in its own
            // column. Text goes through EscapeSql or inline quote doubling, and numbers go through
            // ToString.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (pi != null)
            {
                if (pi.IsDes1Specified)
                    dic.Add("des1", pi.Des1.Replace("'", "''"));
                if (pi.IsBudgetSpecified)
                    dic.Add("budget", pi.Budget.ToString());
                if (pi.IsPauseSpecified)
                    dic.Add("pause", pi.Pause.ToString());
                if (pi.IsNegativeWordsSpecified)
                    dic.Add("negativeWords", EscapeSql(pi.NegativeWords));
                if (pi.IsExactNegativeWordsSpecified)
                    dic.Add("exactNegativeWords", EscapeSql(pi.ExactNegativeWords));
                if (pi.IsExcludeIpSpecified)
                    dic.Add("excludeIp", EscapeSql(pi.ExcludeIp));
                if (pi.IsRegionTargetSpecified)
                    dic.Add("regionTarget", EscapeSql(pi.RegionTarget));
                if (pi.IsScheduleSpecified)
                    dic.Add("schedule", EscapeSql(pi.Schedule));
                if (pi.IsDeviceSpecified)
                    dic.Add("device", pi.Device.ToString());
                if (pi.IsPriceRatioSpecified)
                    dic.Add("priceRatio", Math.Round(pi.PriceRatio, 2).ToString());
                if (pi.IsShowProbSpecified)
                    dic.Add("showProb", pi.ShowProb.ToString());
                if (pi.IsBudgetOffLineTimeSpecified)
                    dic.Add("budgetOffLineTime", EscapeSql(pi.BudgetOffLineTime));
                if (pi.IsBeginTimeSpecified)
                    dic.Add("beginTime", pi.BeginTime.ToString());
                if (pi.IsEndTimeSpecified)
                    dic.Add("endTime", pi.EndTime.ToString());
                if (pi.IsSearchIntentionSpecified)
                    dic.Add("searchIntention", pi.SearchIntetion == 0 ? "0" : "1");
            }
            return dic;
        }

        /// <summary>
        /// A null condition clears every pending add row for the account, while a list deletes only
        /// the rows matching each condition. The result is discarded and errors are only logged.
        /// </summary>
        public void DeletePlanA(int accid, List<PlanInfo> condition)
        {
            int ret = 0;
            try
            {
                string awql = string.Format(@"delete from AD1_OpInfo_Add_{0}", accid);
                if (condition == null)
                {
                    ret = sqlite.ExecuteNonQuery(awql);
                }
                else
                {
                    // GetPlanDelSql builds the statements for the conditions from this bare delete
                    // text, and they are then sent together in one Transaction call.
                    List<string> awqlList = GetPlanDelSql(awql, condition);
                    if (awqlList != null && awqlList.Count > 0)
                    {
                        ret = sqlite.Transaction(awqlList.ToArray(), new SQLiteParameter[0][]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// A null or empty list clears the whole table; otherwise rows are deleted per src1,
        /// whether or not IsSrc1Specified is set.
        /// </summary>
        public void DeletePlanM(int accid, List<PlanInfo> condition)
        {
            List<string> awqlList = new List<string>();

            try
            {
                string awql = string.Format(@"DELETE FROM ad1_opinfo_update_{0}", accid);

                if (condition != null && condition.Count > 0)
                {
                    foreach (PlanInfo pi in condition)
                    {
                        StringBuilder sb = new StringBuilder();
                        // Src1 = 5 on account 7 gives "DELETE FROM ad1_opinfo_update_7 where  src1
                        // = 5 ", which removes every modification record of that plan across all
                        // columns.
                        sb.Append(awql).Append(" where ").AppendFormat(" src1 = {0} ", pi.Src1);
                        awqlList.Add(sb.ToString());
                    }
                }
                else
                {
                    awqlList.Add(awql);
                }
                // The result is ignored and the method returns nothing, so callers learn of a
                // failure only through the log.
                sqlite.Transaction(awqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Records plans to delete. Deleting before inserting keeps one row per src1 even when the
        /// same plan is added more than once. Plans without src1 specified are skipped.
        /// </summary>
        public bool AddPlanD(int accid, List<PlanInfo> condition)
        {
            int ret = 0;
            try
            {
                string sqlName = string.Format(@"ad1_opinfo_delete_{0}", accid);
                List<string> sqlList = new List<string>();
                if (condition != null && condition.Count > 0)
                {
                    foreach (PlanInfo planInfo in condition)
                    {
                        StringBuilder sbuilder = new StringBuilder();
                        if (planInfo.IsSrc1Specified)
                        {
                            sbuilder = new StringBuilder();
                            // Src1 = 9 on account 7 gives "Delete from ad1_opinfo_delete_7 where
                            // src1=9" followed by "INSERT INTO ad1_opinfo_delete_7 (id, src1)
                            // VALUES  (null, 9)".
                            sbuilder.Append(string.Format(@"Delete from {0} where src1={1}", sqlName, planInfo.Src1));
                            sqlList.Add(sbuilder.ToString());
                            sbuilder = new StringBuilder();
                            sbuilder.Append("INSERT INTO ").Append(sqlName).Append(" (id, src1) VALUES ");
                            sbuilder.AppendFormat(" (null, {0})", planInfo.Src1);
                            sqlList.Add(sbuilder.ToString());
                        }
                    }
                    // With a non-empty list this runs even if no plan had src1 specified, and then
                    // sends an empty batch.
                    ret = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                }
            }
            catch (Exception ex)
            {
                ret = -1;
                CLLog.Error(ex.Message, ex);
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// ret is never assigned from the transaction, so this always returns true.
        /// </summary>
        public bool DeletePlanD(int accid, List<PlanInfo> condition)
        {
            int ret = 0;
            List<string> awqlList = new List<string>();
            try
            {
                string awql = string.Format(@"DELETE FROM ad1_opinfo_delete_{0}", accid);

                if (condition != null && condition.Count > 0)
                {
                    foreach (PlanInfo pi in condition)
                    {
                        StringBuilder sb = new StringBuilder();
                        // A condition with no specified fields gives an empty WHERE and deletes
                        // every row in the table.
                        sb.Append(awql).Append(GetConditionPlan(pi));
                        awqlList.Add(sb.ToString());
                    }
                }
                else
                {
                    awqlList.Add(awql);
                }
                // Each condition becomes its own delete statement, and all of them go to one
                // Transaction call in list order.
                sqlite.Transaction(awqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// With conditions, each is queried separately and the results are merged. The schema is
        /// cloned from the first non-empty result, so a row matching two conditions appears twice.
        /// When nothing matches, an empty table with no columns is returned.
        /// </summary>
        public DataTable GetUnitA(int accid, List<UnitInfo> condition)
        {
            DataTable dt = new DataTable();
            try
            {
                if (condition != null && condition.Count > 0)
                {
                    foreach (UnitInfo ui in condition)
                    {
                        // The query is rebuilt for each condition, so two conditions on account 7
                        // send two separate selects of ad2_opinfo_add_7, each with its own WHERE
                        // text from GetConditionUnit.
                        string awql = string.Format(@"select * from ad2_opinfo_add_{0} ", accid);
                        awql = awql + GetConditionUnit(ui);
                        CLLog.Debug(awql);
                        DataTable _tempDt = sqlite.GetDataTable(awql);
                        if (_tempDt != null && _tempDt.Rows.Count > 0)
                        {
                            if (dt.Columns.Count == 0)
                                dt = _tempDt.Clone();
                            foreach (DataRow dr in _tempDt.Rows)
                            {
                                dt.ImportRow(dr);
                            }
                        }
                    }
                }
                else
                {
                    // Without conditions the whole table is read in one query and returned
                    // directly, without the merge above.
                    dt = sqlite.GetDataTable(string.Format(@"select * from ad2_opinfo_add_{0} ", accid));
                    CLLog.Debug(string.Format(@"select * from ad2_opinfo_add_{0} ", accid));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// Reads unit modification records, one row per src1, src2 and changed column as AddUnitM
        /// writes them, filtered by the single condition that GetConditionUnit turns into SQL text.
        /// </summary>
        public DataTable GetUnitM(int accid, UnitInfo condition)
        {
            DataTable dt = new DataTable();
            try
            {
                string awql = string.Format(@"select src1,src2,opColName, opValue from ad2_opinfo_update_{0} ", accid);
                awql = awql + GetConditionUnit(condition);
                CLLog.Debug(awql);
                dt = sqlite.GetDataTable(awql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// Lists src1 and src2 of every unit in the account's unit delete table, with no filter.
        /// </summary>
        public DataTable GetUnitD(int accid)
        {
            DataTable dt = new DataTable();
            try
            {
                string awql = string.Format(@"select src1, src2 from ad2_opinfo_delete_{0} ", accid);
                dt = sqlite.GetDataTable(awql);
                CLLog.Debug(awql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// Inserts one row per unit into ad2_opinfo_add_{accid}. The values are written into the
        /// SQL text instead of being passed as parameters, and the statements run as one batch.
        /// </summary>
        public bool AddUnitA(int accid, List<UnitInfo> unitList)
        {
            int ret = 0;
            try
            {
                string sql = "";
                string sqlName = string.Format("ad2_opinfo_add_{0}", accid);
                List<string> sqlList = new List<string>();
                // Unlike the other add methods, an empty list still runs an empty transaction.
                // Des2 is escaped directly, so a null Des2 throws, and the whole batch fails and
                // returns false.
                if (unitList != null)
                {
                    foreach (UnitInfo ui in unitList)
                    {
                        // Src1 = 3, Src2 = 8, a Des2 of it's and MaxPrice 1.234 give des2 'it''s'
                        // and maxPrice 1.23. A null NegativeWords passes through EscapeSql as
                        // null, which string.Format renders as empty text, so the column gets ''.
                        sql = string.Format(@"INSERT INTO {0} 
                                    (id, src1, src2, des2, maxPrice, pause, negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount)
                                    VALUES (null, {1}, {2}, '{3}', {4}, {5}, '{6}', '{7}', {8}, {9})",
                            sqlName, ui.Src1, ui.Src2, ui.Des2.Replace("'", "''"), Math.Round(ui.MaxPrice, 2), ui.Pause,
                            EscapeSql(ui.NegativeWords), EscapeSql(ui.ExactNegativeWords), 0, 0);
                        sqlList.Add(sql);
                        CLLog.Debug(sql);
                    }
                    ret = sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                ret = -1;
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// Rewrites pending unit add rows. For each unit, GetConditionUnit with a comma separator
        /// provides the SET list and GetSrcConditionUnit the WHERE text, and all statements run in
        /// one Transaction call.
        /// </summary>
        public bool UpdateUnitA(int accid, List<UnitInfo> unitList)
        {
            int ret = 0;
            try
            {
                List<string> awqlList = new List<string>();
                string awql = "";
                if (unitList != null && unitList.Count > 0)
                {
                    foreach (UnitInfo ui in unitList)
                    {
                        // The SET list is built from the same condition helper, joined with
                        // commas. When no src filter is found, the update applies to every row in
                        // the table.
                        string setValue = GetConditionUnit(ui, ",");
                        // A unit that produces no SET text is skipped and adds no statement.
                        if (setValue.Length > 0)
                        {
                            // The src text goes after "where" below, so it is used without that
                            // keyword.
                            string srcValue = GetSrcConditionUnit(ui);
                            if (srcValue.Length > 0)
                            {
                                // GetConditionUnit is called again here with the same arguments
                                // instead of reusing setValue, so both calls must give the same
                                // text.
                                awql = string.Format(@"update ad2_opinfo_add_{0} set {1} where {2}", accid, GetConditionUnit(ui, ","), srcValue);
                                awqlList.Add(awql);
                            }
                            else
                            {
                                awql = string.Format(@"update ad2_opinfo_add_{0} set {1}", accid, GetConditionUnit(ui, ","));
                                awqlList.Add(awql);
                            }
                            CLLog.Debug(awql);
                        }

                    }
                    // With a non-empty list this runs even if every unit was skipped, and then
                    // sends an empty batch.
                    ret = sqlite.Transaction(awqlList.ToArray(), new SQLiteParameter[0][]);
                }
            }
            catch (Exception ex)
            {
                ret = -1;
                CLLog.Error(ex.Message, ex);
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// Records unit modifications the way AddPlanM does for plans, keyed by both src1 and src2,
        /// with values escaped by GetModifyTableColFromCondition. A null or empty list still sends
        /// an empty batch to Transaction.
        /// </summary>
        public bool AddUnitM(int accid, List<UnitInfo> unitList)
        {
            int ret = 0;
            try
            {
                string sql = "";
                string sqlItem = "";
                string sqlName = string.Format(@"ad2_opinfo_update_{0}", accid);

                List<string> modifyList = new List<string>();
                if (unitList != null && unitList.Count > 0)
                {
                    foreach (UnitInfo ui in unitList)
                    {
                        Dictionary<string, string> dic = GetModifyTableColFromCondition(ui);
                        if (dic != null && dic.Count > 0)
                        {
                            //#对更新条件进行循环，一次删除，一次添加对应的修改对象（这里主要防止非unitID的更新,应该一次只修改一个unit的情况，当然批量也不是问题）
                            foreach (KeyValuePair<string, string> item in dic)
                            {
                                //#先删除相关的字段修改（这里是一定要执行的，因为每次传过来的字段很可能是不唯一的）
                                sqlItem = string.Format(@"DELETE FROM {0} WHERE src1={1} AND src2={2} AND opColName='{3}'",
                                    sqlName, ui.Src1, ui.Src2, item.Key);
                                // Src1 = 3 and Src2 = 8 with only MaxPrice 2.5 specified on
                                // account 7 give "DELETE FROM ad2_opinfo_update_7 WHERE src1=3 AND
                                // src2=8 AND opColName='maxPrice'", then an insert of (null, 3, 8,
                                // 'maxPrice', '2.5') under a culture with a dot separator.
                                modifyList.Add(sqlItem);
                                CLLog.Debug(sqlItem);

                                //#添加修改对象
                                sql = string.Format(@"INSERT INTO {0} 
                                        (id, src1, src2, opColName, opValue) VALUES(
                                        null, {1}, {2}, '{3}', '{4}')", sqlName, ui.Src1, ui.Src2, item.Key, item.Value);
                                modifyList.Add(sql);
                                CLLog.Debug(sql);
                            }
                        }
                    }
                }
                ret = sqlite.Transaction(modifyList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                ret = -1;
                CLLog.Error(ex.Message, ex);
            }
            return ret < 0 ? false : true;
        }

        /// <summary>
        /// 获取需要修改的行，如果为null则不返回
        /// </summary>
        private Dictionary<string, string> GetFromCondition(UnitInfo ui)
        {
            // Collects the specified unit fields, src1 and src2 included, as raw strings with no
            // quote escaping, unlike GetModifyTableColFromCondition.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (ui != null)
            {
                if (ui.IsSrc1Specified)
                    dic.Add("src1", ui.Src1.ToString());
                if (ui.IsSrc2Specified)
                    dic.Add("src2", ui.Src2.ToString());
                if (ui.IsDes2Specified)
                    dic.Add("des2", ui.Des2);
                if (ui.IsMaxPriceSpecified)
                    dic.Add("maxPrice", ui.MaxPrice.ToString());
                if (ui.IsPauseSpecified)
                    dic.Add("pause", ui.Pause.ToString());
                if (ui.IsNegativeWordsSpecified)
                    dic.Add("negativeWords", ui.NegativeWords);
                if (ui.IsExactNegativeWordsSpecified)
                    dic.Add("exactNegativeWords", ui.ExactNegativeWords);
                if (ui.IsStatusSpecified)
                    dic.Add("status", ui.Status);
            }
            return dic;
        }

        /// <summary>
        /// 获取需要修改表格中的列，防止SQL注入
        /// </summary>
        private Dictionary<string, string> GetModifyTableColFromCondition(UnitInfo ui)
        {
            // The keys are unit columns and never include src1 or src2, which AddUnitM writes as
            // separate columns of each record.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (ui != null)
            {
                //已进行SQL注入改进
                if (ui.IsDes2Specified)
                    dic.Add("des2", ui.Des2.Replace("'", "''"));
                if (ui.IsMaxPriceSpecified)
                    dic.Add("maxPrice", Math.Round(ui.MaxPrice, 2).ToString());
                if (ui.IsPauseSpecified)
                    dic.Add("pause", ui.Pause.ToString());
                if (ui.IsNegativeWordsSpecified)
                    dic.Add("negativeWords", EscapeSql(ui.NegativeWords));
                if (ui.IsExactNegativeWordsSpecified)
                    dic.Add("exactNegativeWords", EscapeSql(ui.ExactNegativeWords));
                if (ui.IsStatusSpecified)
                    dic.Add("status", EscapeSql(ui.Status));
            }
            return dic;
        }

        public void DeleteUnitA(int accid, List<UnitInfo> condition)
        {
            // Deletes pending unit add rows. A null or empty list clears the table; otherwise one
            // delete is built per condition from GetConditionUnit, and all of them run in one
            // Transaction call whose result is ignored.
            int ret = 0;
            List<string> awqlList = new List<string>();
            try
            {
                string awql = string.Format(@"DELETE FROM ad2_opinfo_add_{0}", accid);

                if (condition != null && condition.Count > 0)
                {
                    foreach (UnitInfo ui in condition)
                    {
                        StringBuilder sb = new StringBuilder();
                        // An empty condition gives no WHERE and clears every pending unit add row.
                        sb.Append(awql).Append(GetConditionUnit(ui));
                        awqlList.Add(sb.ToString());
                        CLLog.Debug(sb);
                    }
                }
                else
                {
                    awqlList.Add(awql);
                    CLLog.Debug(awql);
                }
                sqlite.Transaction(awqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Only the single quote is rewritten: it's becomes it''s, and a string without quotes
            // comes back unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
