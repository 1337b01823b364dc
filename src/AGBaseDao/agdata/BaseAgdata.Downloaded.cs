/*
 * Reads and writes one account's rows in the local promotion database through one SQLite
 * connection that every method shares. Queries run the base select once per condition object and
 * merge the returned tables into one; the plan and idea queries fall back to an unfiltered select
 * when no per-item table comes back. Private builders turn an entity's Specified flags into where
 * conditions, parameterised set clauses or insert parameters, and the delete builders return one
 * statement per entity for a caller to run. Multi-statement writes go through a single
 * transaction. The data methods catch database exceptions, log them through CLLog and return an
 * empty table or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using AGBaseEntity;
using NorraTor.Function;

namespace AGBaseDao.agdata
{
    /// <summary>
    /// 推广数据库（agdata）的访问类。Tables are per account: the downloaded data in AD1_{accid}
    /// (plans), AD2_{accid} (units), AD3_{accid} (keywords) and the local edits waiting for upload
    /// in the *_OpInfo_Add_/_Update_/_Delete_{accid} tables (A, M and D).
    /// The connection is opened in the constructor and stays open for the object's life.
    /// </summary>
    public partial class BaseAgdata
    {
        /// <summary>
        /// Every query and write in this class uses this instance, so all calls on one BaseAgdata
        /// work against the database and password given to the constructor.
        /// </summary>
        private SQLite.SQLite sqlite = null;

        public BaseAgdata(string datasource, string password)
        {
            this.sqlite = new SQLite.SQLite();
            // Not inside a try, unlike the data methods: any exception from OpenDB reaches the
            // caller instead of being logged.
            this.sqlite.OpenDB(datasource, password);
        }

        #region 计划

        /// <summary>
        /// 查询下载的计划（AD1_accid）
        /// </summary>
        public DataTable GetPlanO(int accid, List<PlanInfo> condition)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = string.Format("select * from AD1_{0}", accid);
                // A null list reads the whole table, while an empty list goes to GetPlanDataTable,
                // which also ends in the unfiltered select because its loop never sets a result.
                dt = condition == null ? sqlite.GetDataTable(sql) : GetPlanDataTable(sql, condition);
            }
            catch (Exception ex)
            {
                // dt is only replaced once a query finishes, so on failure the empty table created
                // above is returned and a caller cannot tell an error from an account with no
                // plans.
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// 按每个计划的条件分别查询并合并结果；没有条件的计划不加条件
        /// </summary>
        private DataTable GetPlanDataTable(string sql, List<PlanInfo> planInfoList)
        {
            DataTable result = null;
            foreach (PlanInfo planInfo in planInfoList)
            {
                // Whatever GetConditionPlan returns is appended straight after the select, with
                // nothing added in between.
                DataTable temp = sqlite.GetDataTable(sql + GetConditionPlan(planInfo));
                // The first non-null table becomes the result, e.g. three plans whose queries give
                // null, T2 and T3 end with T2 as the result and T3 merged into it.
                if (result == null)
                {
                    result = temp;
                }
                else if (temp != null)
                {
                    // Merge adds the later rows to the first table; without a primary key on these
                    // tables, a row matched by two plans is kept twice.
                    result.Merge(temp);
                }
            }
            // The result is still null only when the list is empty or every per-plan query
            // returned null; then the whole table is read again without conditions.
            return result ?? sqlite.GetDataTable(sql);
        }

        /// <summary>
        /// Binds every insert column regardless of the Specified flags, except the two dates, which
        /// become DBNull when unspecified; a null plan gives an empty array.
        /// </summary>
        private SQLiteParameter[] GetPlanInsertParameter(PlanInfo pi)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            if (pi != null)
            {
                parameters.Add(new SQLiteParameter("src1", pi.Src1));
                parameters.Add(new SQLiteParameter("des1", pi.Des1));
                parameters.Add(new SQLiteParameter("budget", pi.Budget));
                parameters.Add(new SQLiteParameter("pause", pi.Pause));
                parameters.Add(new SQLiteParameter("negativeWords", pi.NegativeWords));
                parameters.Add(new SQLiteParameter("exactNegativeWords", pi.ExactNegativeWords));
                parameters.Add(new SQLiteParameter("excludeIp", pi.ExcludeIp));
                parameters.Add(new SQLiteParameter("regionTarget", pi.RegionTarget));
                parameters.Add(new SQLiteParameter("schedule", pi.Schedule));
                parameters.Add(new SQLiteParameter("budgetOffLineTime", pi.BudgetOffLineTime));
                parameters.Add(new SQLiteParameter("beginTime", pi.IsBeginTimeSpecified ? (object)pi.BeginTime : DBNull.Value));
                parameters.Add(new SQLiteParameter("endTime", pi.IsEndTimeSpecified ? (object)pi.EndTime : DBNull.Value));
                parameters.Add(new SQLiteParameter("device", pi.Device));
                // Rounded to two places before storage, e.g. 1.236 becomes 1.24; the update path
                // rounds the same way.
                parameters.Add(new SQLiteParameter("priceRatio", Math.Round(pi.PriceRatio, 2)));
                parameters.Add(new SQLiteParameter("showProb", pi.ShowProb));
                parameters.Add(new SQLiteParameter("extendAdType", pi.ExtendAdType));
                parameters.Add(new SQLiteParameter("searchIntention", pi.SearchIntetion));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// 由计划中指定的字段生成set子句（sql）及其参数；没有可更新字段时sql为空
        /// </summary>
        private void SetPlanUpdateParameter(PlanInfo pi, out string sql, out SQLiteParameter[] param)
        {
            StringBuilder setBuilder = new StringBuilder();
            List<SQLiteParameter> parList = new List<SQLiteParameter>();
            if (pi != null)
            {
                // The clause text and the parameters come from the same enumeration, so each @name
                // in the text has a matching parameter whatever order the dictionary yields.
                foreach (KeyValuePair<string, object> item in GetPlanUpdateValues(pi))
                {
                    // The first item gets a leading space and later ones a comma, e.g. des1 and
                    // pause give ' des1 = @des1, pause = @pause'.
                    setBuilder.AppendFormat("{0}{1} = @{1}", setBuilder.Length > 0 ? ", " : " ", item.Key);
                    parList.Add(new SQLiteParameter(item.Key, item.Value));
                }
            }
            // Callers must test sql for emptiness before building an update, or the statement
            // would have an empty set list.
            sql = setBuilder.ToString();
            param = parList.ToArray();
        }

        /// <summary>
        /// pi must not be null; SetPlanUpdateParameter checks this before calling. src1 is never
        /// included, so updates built from this leave that column unchanged.
        /// </summary>
        private Dictionary<string, object> GetPlanUpdateValues(PlanInfo pi)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (pi.IsDes1Specified) values.Add("des1", pi.Des1);
            if (pi.IsBudgetSpecified) values.Add("budget", pi.Budget);
            if (pi.IsPauseSpecified) values.Add("pause", pi.Pause);
            if (pi.IsNegativeWordsSpecified) values.Add("negativeWords", pi.NegativeWords);
            if (pi.IsExactNegativeWordsSpecified) values.Add("exactNegativeWords", pi.ExactNegativeWords);
            if (pi.IsExcludeIpSpecified) values.Add("excludeIp", pi.ExcludeIp);
            if (pi.IsRegionTargetSpecified) values.Add("regionTarget", pi.RegionTarget);
            if (pi.IsScheduleSpecified) values.Add("schedule", pi.Schedule);
            if (pi.IsBudgetOffLineTimeSpecified) values.Add("budgetOffLineTime", pi.BudgetOffLineTime);
            // Unlike the insert path, dates are added only when specified, so there is no DBNull
            // case here.
            if (pi.IsBeginTimeSpecified) values.Add("beginTime", pi.BeginTime);
            if (pi.IsEndTimeSpecified) values.Add("endTime", pi.EndTime);
            if (pi.IsDeviceSpecified) values.Add("device", pi.Device);
            if (pi.IsPriceRatioSpecified) values.Add("priceRatio", Math.Round(pi.PriceRatio, 2));
            if (pi.IsShowProbSpecified) values.Add("showProb", pi.ShowProb);
            if (pi.IsExtendAdTypeSpecified) values.Add("extendAdType", pi.ExtendAdType);
            if (pi.IsSearchIntentionSpecified) values.Add("searchIntention", pi.SearchIntetion);
            return values;
        }

        /// <summary>
        /// 每个计划一条删除语句；没有任何条件的计划被跳过，不会清空整表
        /// </summary>
        private List<string> GetPlanDelSql(string sql, List<PlanInfo> planInfoList)
        {
            List<string> sqlList = new List<string>();
            foreach (PlanInfo planInfo in planInfoList)
            {
                // The condition is appended to sql as it is, with nothing inserted between them.
                // The statements are only collected here, not run.
                string condition = GetConditionPlan(planInfo);
                if (condition.Length > 0)
                {
                    sqlList.Add(sql + condition);
                }
            }
            return sqlList;
        }

        #endregion

        #region 单元

        /// <summary>
        /// 查询下载的单元（AD2_accid）
        /// </summary>
        public DataTable GetUnitO(int accid, List<UnitInfo> condition)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = string.Format("select * from AD2_{0}", accid);
                // Unlike GetPlanO, an empty list is treated like null here and reads the whole
                // table.
                if (condition == null || condition.Count == 0)
                {
                    dt = sqlite.GetDataTable(sql);
                }
                else
                {
                    // Same merge as GetPlanDataTable but with no unfiltered fallback: if every
                    // per-unit query returns null, dt becomes null.
                    DataTable result = null;
                    foreach (UnitInfo ui in condition)
                    {
                        DataTable temp = sqlite.GetDataTable(sql + GetConditionUnit(ui));
                        if (result == null)
                        {
                            result = temp;
                        }
                        else if (temp != null)
                        {
                            result.Merge(temp);
                        }
                    }
                    // dt is assigned only after the whole loop, so an exception in any per-unit
                    // query leaves the initial empty table and discards the earlier results.
                    dt = result;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return dt;
        }

        /// <summary>
        /// 单元中指定字段的where子句，如 " where src1 = 1 and des2 = 'a'"；无指定字段时为空
        /// </summary>
        private string GetConditionUnit(UnitInfo ui)
        {
            string condition = GetConditionUnit(ui, "and");
            // Adds the where keyword only when a condition exists, so callers can append the
            // result to a select without checking it.
            return condition.Length > 0 ? " where " + condition : condition;
        }

        /// <summary>
        /// 单元中指定字段的"列 = 值"列表，以separator连接（"and"用于条件，","用于set子句）
        /// </summary>
        private string GetConditionUnit(UnitInfo ui, string separator)
        {
            List<string> items = new List<string>();
            foreach (KeyValuePair<string, string> item in GetFromCondition(ui))
            {
                // Only these four columns are quoted and escaped; every other value from
                // GetFromCondition goes into the SQL unquoted, so it must already be a valid
                // literal such as a number.
                bool isText = item.Key == "des2" || item.Key == "negativeWords" || item.Key == "exactNegativeWords" || item.Key == "status";
                // Each item is padded with spaces on both sides, which is what lets the bare 'and'
                // or ',' separator produce ' src1 = 1 and src2 = 2 '.
                items.Add(isText ? string.Format(" {0} = '{1}' ", item.Key, EscapeSql(item.Value)) : string.Format(" {0} = {1} ", item.Key, item.Value));
            }
            return string.Join(separator, items.ToArray());
        }

        /// <summary>
        /// 单元的源条件（src1、src2），如 " src1 = 1 and src2 = 2 "
        /// </summary>
        private string GetSrcConditionUnit(UnitInfo ui)
        {
            List<string> items = new List<string>();
            if (ui.IsSrc1Specified) items.Add(string.Format(" src1 = {0} ", ui.Src1));
            if (ui.IsSrc2Specified) items.Add(string.Format(" src2 = {0} ", ui.Src2));
            // With neither source id specified the result is an empty string, so a caller must
            // check its length before putting it after a where.
            return string.Join("and", items.ToArray());
        }

        #endregion

        #region 关键词

        /// <summary>
        /// 更新下载的关键词（AD3_accid），按src1、src2、src3定位；没有更新字段的关键词被跳过
        /// </summary>
        public bool UpdateKeywordO(int accid, List<KeywordInfo> keywordList)
        {
            bool result = true;
            try
            {
                List<string> sqlList = new List<string>();
                // A null keywordList throws inside the try, so it is logged and reported as false.
                foreach (KeywordInfo info in keywordList)
                {
                    StringBuilder stbUpdate = GetKeywordMpdateExpression(info);
                    StringBuilder stbConditions = GetKeywordModifiedCondition(info);
                    // A keyword is skipped when it has no set fields or no condition, so no update
                    // here runs without a condition.
                    if (stbUpdate.Length > 0 && stbConditions.Length > 0)
                    {
                        // The format adds no where keyword; stbConditions is placed after the set
                        // list exactly as GetKeywordModifiedCondition built it.
                        sqlList.Add(string.Format("update AD3_{0} set {1} {2}", accid, stbUpdate, stbConditions));
                    }
                }
                // An empty batch skips the database and counts as success. Otherwise only a
                // negative return from Transaction counts as failure. No per-statement parameters
                // are passed because the values are written into the SQL text.
                if (sqlList.Count > 0 && sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]) < 0)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        #endregion

        #region 创意

        /// <summary>
        /// Unlike the plan version, where is added here because GetIdeaCondition returns bare
        /// conditions; a null or unspecified idea runs the unfiltered select, and its rows join the
        /// merge.
        /// </summary>
        private DataTable GetIdeaDataTable(string sql, List<IdeaInfo> ideaInfoList)
        {
            DataTable result = null;
            foreach (IdeaInfo ideaInfo in ideaInfoList)
            {
                string condition = GetIdeaCondition(ideaInfo);
                DataTable temp = sqlite.GetDataTable(condition.Length > 0 ? string.Format("{0} where {1}", sql, condition) : sql);
                if (result == null)
                {
                    result = temp;
                }
                else if (temp != null)
                {
                    result.Merge(temp);
                }
            }
            // An empty list, or null from every query, falls back to the full select, as in
            // GetPlanDataTable.
            return result ?? sqlite.GetDataTable(sql);
        }

        /// <summary>
        /// 创意中指定字段的条件（不含where）
        /// </summary>
        private string GetIdeaCondition(IdeaInfo ideaInfo)
        {
            List<string> items = new List<string>();
            if (ideaInfo != null)
            {
                if (ideaInfo.IsSrc1Specified) items.Add(string.Format(" src1 = {0} ", ideaInfo.Src1));
                if (ideaInfo.IsSrc2Specified) items.Add(string.Format(" src2 = {0} ", ideaInfo.Src2));
                if (ideaInfo.IsSrc3Specified) items.Add(string.Format(" src3 = {0} ", ideaInfo.Src3));
                // Text columns are quoted and passed through EscapeSqlText while src ids and pause
                // are formatted raw, e.g. src1 = 5 and src3 = 9 give ' src1 = 5 and src3 = 9 '.
                if (ideaInfo.IsDes3Specified) items.Add(string.Format(" des3 = '{0}' ", EscapeSqlText(ideaInfo.Des3)));
                if (ideaInfo.IsDes4Specified) items.Add(string.Format(" des4 = '{0}' ", EscapeSqlText(ideaInfo.Des4)));
                if (ideaInfo.IsDes5Specified) items.Add(string.Format(" des5 = '{0}' ", EscapeSqlText(ideaInfo.Des5)));
                if (ideaInfo.IsUrlSpecified) items.Add(string.Format(" url = '{0}' ", EscapeSqlText(ideaInfo.Url)));
                if (ideaInfo.IsDisplayUrlSpecified) items.Add(string.Format(" displayUrl = '{0}' ", EscapeSqlText(ideaInfo.DisplayUrl)));
                if (ideaInfo.IsMobileDestinationUrlSpecified) items.Add(string.Format(" mobileDestinationUrl = '{0}' ", EscapeSqlText(ideaInfo.MobileDestinationUrl)));
                if (ideaInfo.IsMobileDisplayUrlSpecified) items.Add(string.Format(" mobileDisplayUrl = '{0}' ", EscapeSqlText(ideaInfo.MobileDisplayUrl)));
                if (ideaInfo.IsPauseSpecified) items.Add(string.Format(" pause = {0} ", ideaInfo.Pause));
            }
            return string.Join("and", items.ToArray());
        }

        /// <summary>
        /// Every column is bound whether or not it is flagged Specified, so unset fields are
        /// written with the entity's current values; a null idea gives an empty array.
        /// </summary>
        private SQLiteParameter[] GetIdeaInsertParameter(IdeaInfo ideaInfo)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            if (ideaInfo != null)
            {
                parameters.Add(new SQLiteParameter("src1", ideaInfo.Src1));
                parameters.Add(new SQLiteParameter("src2", ideaInfo.Src2));
                parameters.Add(new SQLiteParameter("src3", ideaInfo.Src3));
                parameters.Add(new SQLiteParameter("des3", ideaInfo.Des3));
                parameters.Add(new SQLiteParameter("des4", ideaInfo.Des4));
                parameters.Add(new SQLiteParameter("des5", ideaInfo.Des5));
                parameters.Add(new SQLiteParameter("url", ideaInfo.Url));
                parameters.Add(new SQLiteParameter("displayUrl", ideaInfo.DisplayUrl));
                parameters.Add(new SQLiteParameter("mobileDestinationUrl", ideaInfo.MobileDestinationUrl));
                parameters.Add(new SQLiteParameter("mobileDisplayUrl", ideaInfo.MobileDisplayUrl));
                parameters.Add(new SQLiteParameter("pause", ideaInfo.Pause));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// 由创意中指定的字段生成set子句及参数；两者都先被清空
        /// </summary>
        private void SetIdeaUpdateParameter(IdeaInfo ideaInfo, ref string setStr, ref List<SQLiteParameter> parList)
        {
            setStr = string.Empty;
            // parList must not be null, since it is cleared here; clearing also means a reused
            // list never keeps parameters from an earlier idea.
            parList.Clear();
            if (ideaInfo == null)
            {
                return;
            }
            Dictionary<string, object> values = new Dictionary<string, object>();
            // The src columns are left out, so updates built here never change an idea's source
            // ids.
            if (ideaInfo.IsDes3Specified) values.Add("des3", ideaInfo.Des3);
            if (ideaInfo.IsDes4Specified) values.Add("des4", ideaInfo.Des4);
            if (ideaInfo.IsDes5Specified) values.Add("des5", ideaInfo.Des5);
            if (ideaInfo.IsUrlSpecified) values.Add("url", ideaInfo.Url);
            if (ideaInfo.IsDisplayUrlSpecified) values.Add("displayUrl", ideaInfo.DisplayUrl);
            if (ideaInfo.IsMobileDestinationUrlSpecified) values.Add("mobileDestinationUrl", ideaInfo.MobileDestinationUrl);
            if (ideaInfo.IsMobileDisplayUrlSpecified) values.Add("mobileDisplayUrl", ideaInfo.MobileDisplayUrl);
            if (ideaInfo.IsPauseSpecified) values.Add("pause", ideaInfo.Pause);
            List<string> items = new List<string>();
            foreach (KeyValuePair<string, object> item in values)
            {
                items.Add(string.Format(" {0} = @{0} ", item.Key));
                parList.Add(new SQLiteParameter(item.Key, item.Value));
            }
            // Joined with a bare comma, e.g. des3 and pause give ' des3 = @des3 , pause = @pause
            // '; the result is empty when no field is specified.
            setStr = string.Join(",", items.ToArray());
        }

        /// <summary>
        /// 创意的源条件（src1、src2、src3）
        /// </summary>
        private string GetIdeaSrcCondition(IdeaInfo ideaInfo)
        {
            List<string> items = new List<string>();
            if (ideaInfo != null)
            {
                if (ideaInfo.IsSrc1Specified) items.Add(string.Format(" src1 = {0} ", ideaInfo.Src1));
                if (ideaInfo.IsSrc2Specified) items.Add(string.Format(" src2 = {0} ", ideaInfo.Src2));
                if (ideaInfo.IsSrc3Specified) items.Add(string.Format(" src3 = {0} ", ideaInfo.Src3));
            }
            return string.Join("and", items.ToArray());
        }

        /// <summary>
        /// 每个创意一条删除语句，按源条件；没有源条件的创意被跳过
        /// </summary>
        private List<string> GetIdeaDelSql(string sql, List<IdeaInfo> ideaInfoList)
        {
            List<string> sqlList = new List<string>();
            foreach (IdeaInfo ideaInfo in ideaInfoList)
            {
                // Only src1 to src3 are used, unlike GetIdeaCondition for queries, so an idea's
                // text fields never narrow a delete.
                string condition = GetIdeaSrcCondition(ideaInfo);
                if (condition.Length > 0)
                {
                    sqlList.Add(string.Format("{0} where {1}", sql, condition));
                }
            }
            return sqlList;
        }

        #endregion

        #region 监控文件夹

        public void DeleteAllMonitorFolder(int accid)
        {
            try
            {
                // Removes every row for the account; errors are only logged, so a caller cannot
                // tell whether the table was cleared.
                sqlite.ExecuteNonQuery(string.Format("delete from MonitorFolder_{0}", accid));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        public bool AddMonitorFolder(int accid, List<MonitorFolderInfo> folderList)
        {
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            // The loop runs outside RunTransaction's try, so a null folderList throws to the
            // caller instead of returning false.
            foreach (MonitorFolderInfo folder in folderList)
            {
                // The same statement text is added once per folder, paired by index with that
                // folder's parameter array; both lists stay aligned for the transaction.
                sqlList.Add(string.Format("insert into MonitorFolder_{0} (folderId,folderName) values (@folderId,@folderName)", accid));
                parList.Add(new SQLiteParameter[] { new SQLiteParameter("folderId", folder.FolderId), new SQLiteParameter("folderName", folder.FolderName) });
            }
            // Only inserts, so rows from an earlier load stay unless DeleteAllMonitorFolder runs
            // first.
            return RunTransaction(sqlList, parList);
        }

        public void DeleteAllMonitor(int accid)
        {
            try
            {
                sqlite.ExecuteNonQuery(string.Format("delete from Monitor_{0}", accid));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        public bool AddMonitor(int accid, List<MonitorInfo> monitorList)
        {
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (MonitorInfo monitor in monitorList)
            {
                sqlList.Add(string.Format("insert into Monitor_{0} (folderId,keywordId,campaignId,adgroupId) values (@folderId,@keywordId,@campaignId,@adgroupId)", accid));
                parList.Add(new SQLiteParameter[] {
                    new SQLiteParameter("folderId", monitor.FolderId), new SQLiteParameter("keywordId", monitor.KeywordId),
                    new SQLiteParameter("campaignId", monitor.CampaignId), new SQLiteParameter("adgroupId", monitor.AdgroupId) });
            }
            // Same pattern as AddMonitorFolder: a null monitorList throws, and an empty one
            // returns true without touching the database.
            return RunTransaction(sqlList, parList);
        }

        /// <summary>
        /// 在一个事务中执行；出错时记录日志并返回false
        /// </summary>
        private bool RunTransaction(List<string> sqlList, List<SQLiteParameter[]> parList)
        {
            try
            {
                // An empty batch returns true without touching the database. Otherwise success
                // needs a positive return from Transaction, while UpdateKeywordO fails only on a
                // negative one.
                return sqlList.Count == 0 || sqlite.Transaction(sqlList.ToArray(), parList.ToArray()) > 0;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                return false;
            }
        }

        #endregion
    }
}
