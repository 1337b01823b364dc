/*
 * Checks automatic-rule schemas against keyword report data and returns one table row for each
 * keyword and rule that matches, with the measured values and the pause or bid change the rule
 * would make. CheckSchma loads the keyword report settings and custom columns, then walks each
 * rule. For each rule, checkRule evaluates every condition through checkCondition, combines the
 * matches by AND or OR, and passes the survivors to excuteKW, which reads each keyword's live
 * state. Report data is cached per account and time window in allReportData and allBaseData.
 * checkScope and excuteKW fill one-row tables keyed by item and rule, which checkSchma merges into
 * the result; none of these dictionaries is cleared between calls.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using System.Data;
using NorraTor.Common;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using NorraTor.Common.Config;
using NorraTor.DataController.Report;
using FennoRix.Entity;
using System.Windows.Forms;

namespace NorraTor.DataController.Condition
{
    /// <summary>
    /// Progress goes through the inherited progress-bar methods: each scope row adds a step, and
    /// checkSchma sets 100 at the end.
    /// </summary>
    public class AGCheckCondition : ProgressbarMethod
    {
        /// <summary>
        /// Reassigned for each scope row in excuteKW; holds the API object for that row's media and
        /// account.
        /// </summary>
        AGAPI agAPI = null;

        Dictionary<string, Dictionary<string, List<string>>> allReportData = new Dictionary<string, Dictionary<string, List<string>>>();//Dictionary<acc_time, Dictionary<rkey_time, data<指标相加以后的结果>>>
        Dictionary<string, List<string>> allBaseData = new Dictionary<string, List<string>>();//Dictionary<rkey_time,data>

        Dictionary<string, DataTable> scopeValue = new Dictionary<string, DataTable>();//Dictionary<rkey_ruleID, data<符合条件的数据>>
        Dictionary<string, DataTable> bidAndpause = new Dictionary<string, DataTable>();//Dictionary<rkey_ruleID, data<符合条件数据的操作结果>>

        /// <summary>
        /// Metric names that get a value column and a _Tip column in both dtAllData and
        /// dtCondition. A condition Target must be one of these or a custom column name, because
        /// checkScope writes to a column named after it.
        /// </summary>
        string[] conditionCol = new string[] { "展示", "点击", "消费", "CPC", "CTR", "质量度", "收益", "ROI", "平均排名", "出价" };
        /// <summary>
        /// Rebuilt by initDataTable at the start of each check; dtOpr and dtCondition serve only as
        /// schemas that are cloned for per-key rows.
        /// </summary>
        DataTable dtOpr = null;
        private DataTable dtCondition;
        DataTable dtAllData = null;
        /// <summary>
        /// Targets that matched at least once; entries are only ever added, so the list grows
        /// across calls.
        /// </summary>
        List<string> allConditionCol = new List<string>();
        public List<string> AllConditionCol
        {
            get { return allConditionCol; }
            set { allConditionCol = value; }
        }
        /// <summary>
        /// RevIndex of each user custom column, in order. saveAGGroupData emits one rev entry per
        /// element, so the count of this list shifts every later position in the report lists.
        /// </summary>
        List<int> customCols = new List<int>();
        /// <summary>
        /// Replaced on each fetch in getKeywordDailyReportData; saveAGGroupData then uses that same
        /// instance for GetTimeDiff.
        /// </summary>
        BaseREVReport revReport = new BaseREVReport();

        /// <summary>
        /// Settings must be built first, because initReportSettings also fills customCols, which
        /// shapes the report lists read later.
        /// </summary>
        public DataTable CheckSchma(NorraTor.Entity.AGSchema agschema)
        {
            ReportSettings reportSettings = initReportSettings();
            return checkSchma(reportSettings, agschema);
        }

        private DataTable checkSchma(ReportSettings reportSettings, AGSchema agschema)
        {
            initDataTable();
            // When there is nothing to check, the freshly built, empty table is returned.
            if (reportSettings == null || agschema == null || agschema.AllRules.Count == 0)
                return dtAllData;

            Dictionary<string, string[]> temp = new Dictionary<string, string[]>();
            // One hundredth of the rule count, passed down as the divisor for progress steps.
            float rulenum = agschema.AllRules.Count / 100f;
            foreach (AGRule agrule in agschema.AllRules)
            {
                string ruleName = agrule.Name;
                Dictionary<string, string[]> result = checkRule(reportSettings, agrule, agschema.Scope, rulenum, ruleName);
                // Each key is the scope row's item id at index 6 plus the rule key, so one keyword
                // matched by two rules gives two rows.
                foreach (string newkey in result.Keys)
                {
                    DataRow dr = dtAllData.NewRow();
                    dr["rkey"] = newkey;
                    // The first six scope entries fill the identity columns: media, account, plan,
                    // unit, keyword and match type.
                    dr["medianame"] = result[newkey][0];
                    dr["accName"] = result[newkey][1];
                    dr["plan"] = result[newkey][2];
                    dr["unit"] = result[newkey][3];
                    dr["keyWord"] = result[newkey][4];
                    dr["matchType"] = result[newkey][5];
                    // Condition values and operation results are merged from one-row tables keyed
                    // the same way. Their columns all exist in dtAllData, so copying by name
                    // works.
                    if (scopeValue.ContainsKey(newkey))
                    {
                        foreach (DataColumn col in scopeValue[newkey].Columns)
                            dr[col.ColumnName] = scopeValue[newkey].Rows[0][col.ColumnName];
                    }

                    if (bidAndpause.ContainsKey(newkey))
                    {
                        foreach (DataColumn col in bidAndpause[newkey].Columns)
                            dr[col.ColumnName] = bidAndpause[newkey].Rows[0][col.ColumnName];
                    }
                    dtAllData.Rows.Add(dr);
                }
            }
            // Progress is set to 100 once every rule is done, whatever steps were added along the
            // way.
            SetProgressBarValue(100);
            return dtAllData;
        }

        /// <summary>
        /// Each condition yields its matches keyed by item and rule. The sets are then combined
        /// according to ConditionType, and the survivors go to excuteKW to fill their operation
        /// columns.
        /// </summary>
        private Dictionary<string, string[]> checkRule(ReportSettings reportSettings, AGRule agrule, List<string[]> schemaScopeList, float rulenum, string ruleName)
        {
            Dictionary<string, string[]> dicData = new Dictionary<string, string[]>();
            if (agrule == null || agrule.AllConditions == null || agrule.AllConditions.Count == 0)
                return dicData;
            Dictionary<int, Dictionary<string, string[]>> _ruleList = new Dictionary<int, Dictionary<string, string[]>>();
            float conditionnum = agrule.AllConditions.Count / (float)rulenum;
            //先取出需要比较的范围
            List<string[]> agscopeList = schemaScopeList;
            if (agrule.Scope != null && agrule.Scope.Count > 0)
            {
                agscopeList = agrule.Scope;
            }
            //取出各个条件下符合的列表
            for (int i = 0; i < agrule.AllConditions.Count; i++)
            {
                AGConditon agcondition = agrule.AllConditions[i];
                Dictionary<string, string[]> temp = checkCondition(reportSettings, agcondition, agscopeList, agrule, rulenum, ruleName);
                if (!_ruleList.ContainsKey(i)) {
                    _ruleList.Add(i, temp);
                }
            }
            //根据gate获取符合规则的数据
            if (agrule.ConditionType == "0")
            {
                // ConditionType "0" keeps only keys present in every condition's result (AND); for
                // example, matches {A,B} and {B,C} leave {B}.
                if (_ruleList.Count == 1)
                    dicData = _ruleList[0];
                else
                {
                    // _ruleList holds one entry per condition, so with two or more the pairwise
                    // intersection starts from entries 0 and 1.
                    Dictionary<string, string[]> temp = getSameData(_ruleList[0], _ruleList[1]); ;
                    for (int i = 2; i < _ruleList.Count; i++)
                    {
                        temp = getSameData(temp, _ruleList[i]);
                    }
                    dicData = temp;
                }
            }
            else if (agrule.ConditionType == "1")
            {

                // ConditionType "1" takes the union (OR), and the first condition that lists a key
                // supplies its scope row. Any other ConditionType leaves dicData empty.
                foreach (int i in _ruleList.Keys)
                {
                    foreach (string key in _ruleList[i].Keys)
                    {
                        if (!dicData.ContainsKey(key))
                        {
                            dicData.Add(key, _ruleList[i][key]);
                        }
                    }
                }
            }
            // Only the scope rows are passed on. The target bid is the BidType prefix followed by
            // BidValue; for example, type "0" and value "10" give "^10".
            List<string[]> result = getDistinctData(dicData);
            excuteKW(result, agrule.RuleKey, agrule.OprType, BidType(agrule.BidType) + agrule.BidValue);

            return dicData;
        }

        /// <summary>
        /// Maps BidType "0" to "^" and every other value to "-"; the prefix is read by
        /// CLFunction.GetPrice in excuteKW.
        /// </summary>
        private string BidType(string type)
        {
            if (type == "0")
            {
               return "^";
            }
            else
                return "-";

        }
        /// <summary>
        /// Intersects by key: keeps the keys of data1 that are also in data2, with data1's values.
        /// </summary>
        private Dictionary<string, string[]> getSameData(Dictionary<string, string[]> data1, Dictionary<string, string[]> data2)
        {
            Dictionary<string, string[]> result = new Dictionary<string, string[]>();
            foreach (string key1 in data1.Keys)
            {
                if (data2.ContainsKey(key1))
                {
                    if (!result.ContainsKey(key1))
                    {
                        result.Add(key1, data1[key1]);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Collects the values in dictionary enumeration order; keys are unique, so each scope row
        /// appears once per key.
        /// </summary>
        private List<string[]> getDistinctData(Dictionary<string, string[]> data)
        {
            List<string[]> result = new List<string[]>();
            foreach (string key in data.Keys)
            {
                result.Add(data[key]);
            }
            return result;
        }

        /// <summary>
        /// Returns the scope rows whose report data for the condition's time window satisfies the
        /// condition, keyed by item id and rule key. Rows with no report data are skipped.
        /// </summary>
        private Dictionary<string, string[]> checkCondition(ReportSettings reportSettings, AGConditon agcondition, List<string[]> agscopeList, AGRule rule, float conditionnum, string ruleName)
        {
            Dictionary<string, string[]> result = new Dictionary<string, string[]>();
            if (agcondition == null || agscopeList == null || agscopeList.Count == 0)
                return result;
            //获取报表数据
            string strDetails = string.Empty;
            int dataCount = 0;
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;
            // Time levels outside 0 to 4 leave both dates at DateTime.MinValue.
            getTime(agcondition.TimeLevel, ref startDate, ref endDate);

            // Progress step, added once per scope row.
            int valueProgress = (int)(agscopeList.Count / conditionnum);

            // strTime names the window: the start date alone for today and yesterday, otherwise
            // start and end joined by "至". It is part of every cache key.
            string strTime = startDate.Date.ToString("yyyy/MM/dd");
            if (agcondition.TimeLevel != "0" && agcondition.TimeLevel != "1")
            {
                strTime = strTime + "至" + endDate.Date.ToString("yyyy/MM/dd");
            }
            //根据报表的数据
            for (int i = 0; i < agscopeList.Count; i++)
            {
                SetProgressBarMsg("开始处理" + ruleName + agscopeList[i][4]);
                AddProgressBarValue(valueProgress);
                // Keyword-level cache key: the item id at index 6 plus the window.
                string basekey = agscopeList[i][6] + "_" + strTime;
                if (!allBaseData.ContainsKey(basekey))
                {
                    // The whole account report is fetched once per account name and window. Every
                    // later row, condition and rule reuses it, including later CheckSchma calls on
                    // this instance.
                    if (!allReportData.ContainsKey(agscopeList[i][1] + "_" + strTime))
                    {
                    Dictionary<string, List<string>> data = null;
                    // Custom column indexes are rebuilt on each fetch, so customCols holds each
                    // custom column once.
                    if (NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols != null && NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
                    {
                        customCols.Clear();
                        for (int index = 0; index < NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols.Count; index++)
                        {
                            customCols.Add(NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[index].RevIndex);
                        }
                    }
                    // Today and yesterday use the daily report with an empty strTime. Longer
                    // windows use the summary report, which stamps strTime into each row so its
                    // keys can match basekey.
                    if (agcondition.TimeLevel == "0" || agcondition.TimeLevel == "1")
                    {
                        data = getKeywordDailyReportData(new int[] { NorraTor.RENTETIX.AGAPICache.GetAccID(NorraTor.Common.Function.GetMediaId(agscopeList[i][0]), agscopeList[i][1]) }, startDate.Date, endDate.Date, "5", 0, ref strDetails, "", ref dataCount);
                    }
                    else
                    {
                        data = getKeywordDailyReportData(new int[] { NorraTor.RENTETIX.AGAPICache.GetAccID(NorraTor.Common.Function.GetMediaId(agscopeList[i][0]), agscopeList[i][1]) }, startDate.Date, endDate.Date, "8", 0, ref strDetails, strTime, ref dataCount);
                    }
                         //将每个客户的数据存储到allReportData
                     allReportData.Add(agscopeList[i][1] + "_" + strTime, data);
                    }
                    // The account report is keyed by src3 plus each row's first entry, so a hit
                    // needs index 6 to equal src3 and that entry to equal strTime.
                    if (allReportData[agscopeList[i][1] + "_" + strTime].ContainsKey(basekey))
                    {
                        allBaseData.Add(basekey, allReportData[agscopeList[i][1] + "_" + strTime][basekey]);
                    }
                }
                if (!allBaseData.ContainsKey(basekey))
                    continue;
                // An item already matched for this rule is not rechecked by later scope rows.
                if (!result.ContainsKey(agscopeList[i][6] + "_" + rule.RuleKey))
                {
                    if (checkScope(reportSettings, agcondition, agscopeList, basekey, i, rule))
                        result.Add(agscopeList[i][6] + "_" + rule.RuleKey, agscopeList[i]);
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the condition's metric for one item and compares it. On success it records the
        /// value and a tip in the item's one-row condition table.
        /// </summary>
        private bool checkScope(ReportSettings reportSettings, AGConditon agcondition, List<string[]> agscopeList, string key, int j, AGRule rule)
        {
            string[] strCol = colIndex(reportSettings, agcondition.Target).Split('_');
            string condition = strCol.Length == 2 ? "CTR" : ColumnName(reportSettings, int.Parse(strCol[0]));
            float clicks = -1;
            float impressions = -1;
            object valeDate = string.Empty;
            bool temp = false;
            // A two-part index means CTR: clicks divided by impressions, or 0 when either is zero;
            // for example, 5 clicks over 200 impressions gives 0.025. float.Parse throws on a
            // non-numeric entry.
            if (strCol.Length == 2)
            {
                clicks = float.Parse(allBaseData[key][int.Parse(strCol[0])]);
                impressions = float.Parse(allBaseData[key][int.Parse(strCol[1])]);
            }
            valeDate = strCol.Length == 2?(object)(clicks != 0 && impressions != 0?clicks/impressions:0):allBaseData[key][int.Parse(strCol[0])];
            // Other metrics are passed as their raw report string; CheckValue compares the value
            // as a float against LogicSymbol and TargetValue.
            temp = NorraTor.Function.CLFunction.CheckValue(valeDate, agcondition.LogicSymbol, agcondition.TargetValue, "float");
            if (temp)
            {
                if (!scopeValue.ContainsKey(agscopeList[j][6] + "_" + rule.RuleKey))
                {
                    // Created once per item and rule from dtCondition's schema, so every condition
                    // of the rule writes into the same row.
                    DataTable dt = dtCondition.Clone();
                    DataRow newrow = dt.NewRow(); dt.Rows.Add(newrow);
                    scopeValue.Add(agscopeList[j][6] + "_" + rule.RuleKey, dt);
                }
                // Target names the column that is written, so it must be a dtCondition column; the
                // DataRow indexer throws ArgumentException for an unknown name.
                scopeValue[agscopeList[j][6] + "_" + rule.RuleKey].Rows[0][agcondition.Target] = valeDate.ToString();
                // The tip reads as time label, target, operator and threshold, for example the
                // label followed by CTR>0.05.
                scopeValue[agscopeList[j][6] + "_" + rule.RuleKey].Rows[0][agcondition.Target + "_Tip"] = getTimeName(agcondition.TimeLevel) + agcondition.Target + agcondition.LogicSymbol + agcondition.TargetValue;
                scopeValue[agscopeList[j][6] + "_" + rule.RuleKey].Rows[0]["oprType"] = rule.OprType;
                scopeValue[agscopeList[j][6] + "_" + rule.RuleKey].Rows[0]["oprValue"] = BidType(rule.BidType) + rule.BidValue;
                if (!allConditionCol.Contains(agcondition.Target)) { allConditionCol.Add(agcondition.Target); }
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Turns a target into the report-list index that checkScope uses. A single name gives "i",
        /// while CTR, or any target containing '_', gives "i_j" for its two parts.
        /// </summary>
        private string colIndex(ReportSettings reportSettings, string target)
        {
            string strTarget = string.Empty;
            if (target == "CTR")
            {
                strTarget = "点击_展示";
            }
            else
            {
                strTarget = target;
            }
            string[] strTargets = strTarget.Split('_');
            string strIndex = string.Empty;
            if (strTargets.Length == 2)
            {
                for (int i = 0; i < strTargets.Length; i++)
                {
                    // Names are upper-cased before lookup, so letter-based config names such as
                    // CPC must be stored in upper case to match.
                    strIndex = strIndex + ColumnIndex(reportSettings, strTargets[i].ToUpper()) + "_";
                }
            }
            else
            {
                strIndex = ColumnIndex(reportSettings, strTargets[0].ToUpper()) + "_";
            }
            return strIndex.TrimEnd('_');
        }

        /// <summary>
        /// An unknown name gives 0; if several visible columns share the name, the last one wins.
        /// </summary>
        private int ColumnIndex(ReportSettings reportSettings, string Target)
        {
            int index = 0;
            foreach (NorraTor.Entity.Column col in reportSettings.VisibleColumns)
            {
                if (col.ColumnName == Target)
                {
                    index = col.ColumnIndex;
                }
            }
            return index;
        }

        /// <summary>
        /// Reverse of ColumnIndex; returns an empty string when no visible column has the index.
        /// </summary>
        private string ColumnName(ReportSettings reportSettings, int colindex)
        {
            string name = string.Empty;
            foreach (NorraTor.Entity.Column col in reportSettings.VisibleColumns)
            {
                if (col.ColumnIndex == colindex)
                {
                    name = col.ColumnName;
                }
            }
            return name;
        }
        /// <summary>
        /// Levels 0 and 1 use a single day. Levels 2 to 4 use an inclusive window ending today that
        /// starts 6, 13 or 2 days back, covering 7, 14 and 3 days.
        /// </summary>
        private void getTime(string timeLevel, ref DateTime startTime, ref DateTime endTime)
        {
            if (timeLevel == "0")
            {//当天
                startTime = endTime = DateTime.Now.Date;
            }
            if (timeLevel == "1")
            {//昨天
                startTime = endTime = DateTime.Now.Date.AddDays(-1.0);
            }
            if (timeLevel == "2")
            {//最近7天
                startTime = DateTime.Now.Date.AddDays(-6.0);
                endTime = DateTime.Now.Date;
            }
            if (timeLevel == "3")
            {//最近14天
                startTime = DateTime.Now.Date.AddDays(-13.0);
                endTime = DateTime.Now.Date;
            }
            if (timeLevel == "4")
            {//最近三天
                startTime = DateTime.Now.Date.AddDays(-2.0);
                endTime = DateTime.Now.Date;
            }
        }

        /// <summary>
        /// Label for the tip text. Levels 0, 1 and 2 have their own labels, and any other level
        /// gets the last one.
        /// </summary>
        private string getTimeName(string timeLevelvlue)
        {
            if (timeLevelvlue=="0")
            {
                return "当前";
            }
            else if (timeLevelvlue=="1")
            {
                return "昨天";
            }
            else if (timeLevelvlue=="2")
                return "最近7天";
            else
                return "最近一个月";
        }
        /// <summary>
        /// For each matched scope row, looks up the live keyword and records its current state next
        /// to the state the rule would set. The result goes into a one-row dtOpr table per item and
        /// rule.
        /// </summary>
        private void excuteKW(List<string[]> agscope, string ruleKey, string oprType, string bidValue)
        {
            if (agscope == null || agscope.Count == 0)
                return;
            string accName = string.Empty;
            string planName = string.Empty;
            string unit = string.Empty;
            string kw = string.Empty;
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            for (int i = 0; i < agscope.Count; i++)
            {
                if (agscope[i].Length == 0)
                    continue;
                string[] opData = new string[agscope[i].Length + 2];
                string media = agscope[i][0];
                accName = agscope[i][1];
                planName = agscope[i][2];
                unit = agscope[i][3];
                kw = agscope[i][4];
                // A row gets no operation row if its media and account have no API object or its
                // keyword is not found.
                agAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(NorraTor.Common.Function.GetMediaId(media), accName);
                if (agAPI == null)
                    continue;
                SEKeyword blkw = agAPI.clService.GetKeywordByName(planName, unit, kw);
                if (blkw != null)
                {
                    string strlocation = string.Empty;
                    string strcurLocation = string.Empty;
                    // OprType "0" and "1" are pause operations and use the pause columns; any
                    // other type uses the bid columns.
                    if (oprType == "0" || oprType == "1")
                    {
                        strlocation = "opause";
                        strcurLocation = "curpause";
                    }
                    else
                    {
                        strlocation = "obid";
                        strcurLocation = "curbid";
                    }
                    string key = agscope[i][6] + "_" + ruleKey;
                    if (!bidAndpause.ContainsKey(key))
                    {
                        DataTable dt = dtOpr.Clone();
                        DataRow newrow = dt.NewRow(); dt.Rows.Add(newrow);
                        bidAndpause.Add(key, dt);
                    }
                    // The casts assume the keyword is an SEKeywordBaiduV2; any other type throws
                    // InvalidCastException. Type 0 targets enabled and type 1 targets paused,
                    // while the original column shows the live Pause state.
                    if (oprType == "0")//操作方式暂停和启用
                    {
                        bidAndpause[key].Rows[0][strlocation] = (((SEKeywordBaiduV2)blkw).Pause ? "暂停" : "启用");
                        bidAndpause[key].Rows[0][strcurLocation] = "启用";
                    }
                    else if (oprType == "1")
                    {
                        bidAndpause[key].Rows[0][strlocation] = (((SEKeywordBaiduV2)blkw).Pause ? "暂停" : "启用");
                        bidAndpause[key].Rows[0][strcurLocation] = "暂停";
                    }
                    else if (oprType == "2")
                    {//操作类型出价
                        // For bids, the original price is written first. GetPrice then derives the
                        // target from bidValue, starting at the current price; curbid stays unset
                        // when GetPrice returns false.
                        bidAndpause[key].Rows[0][strlocation] = ((SEKeywordBaiduV2)blkw).Price.ToString("F2");
                        double price = ((SEKeywordBaiduV2)blkw).Price;
                        if (NorraTor.Function.CLFunction.GetPrice(bidValue.Trim(), ref price))
                        {
                            bidAndpause[key].Rows[0][strcurLocation] = price.ToString("F2");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// customCols is cleared here and refilled by initCustomColumns, so it mirrors the user's
        /// custom columns in order.
        /// </summary>
        private ReportSettings initReportSettings()
        {
            customCols.Clear();
            AGConditionReportConfig reportSettings = new AGConditionReportConfig();
            ReportSettings reportsetting = reportSettings.AllReportSettings["客户系统", "5", "关键词"];
            initCustomColumns(reportsetting);
            return reportsetting;
        }
        private void initCustomColumns(ReportSettings reportSettings)
        {
            if (NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols != null && NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
            {
                ColumnCollection cols = new ColumnCollection();
                for (int i = 0; i < NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols.Count; i++)
                {
                    // Each custom column is a clone of the template column, named after the user's
                    // column and numbered by its position.
                    Column col = reportSettings.CustomColumn.Clone();
                    col.IsCustomCol = false; //设置成自定义外部表格类型的列  否则不能操作列头
                    col.CustomColIndex = i;
                    col.ColumnName = NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[i].Name;
                    cols.Add(col);
                    // The RevIndex order here sets the order of the rev entries in every report
                    // list.
                    customCols.Add(NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[i].RevIndex);
                }
                reportSettings.CustomColumns = cols;
            }
        }
        /// <summary>
        /// Builds fresh schemas for each check. The column sets of dtCondition and dtOpr are both
        /// subsets of dtAllData, which checkSchma relies on when copying by column name.
        /// </summary>
        private void initDataTable()
        {
            dtOpr = new DataTable();
            dtCondition = new DataTable();
            dtAllData = new DataTable();
            dtOpr.Columns.Add("obid");
            dtOpr.Columns.Add("curbid");
            dtOpr.Columns.Add("opause");
            dtOpr.Columns.Add("curpause");
            
            dtAllData.Columns.Add("rkey");
            dtAllData.Columns.Add("medianame");
            dtAllData.Columns.Add("accName");
            dtAllData.Columns.Add("plan");
            dtAllData.Columns.Add("unit");
            dtAllData.Columns.Add("keyword");
            dtAllData.Columns.Add("matchType");
            for (int i = 0; i < conditionCol.Length; i++)
            {
                dtAllData.Columns.Add(conditionCol[i]);
                dtAllData.Columns.Add(conditionCol[i] + "_Tip");
                dtCondition.Columns.Add(conditionCol[i]);
                dtCondition.Columns.Add(conditionCol[i] + "_Tip");
            }
            // Custom columns are added only when the list is non-null; each gets a value column
            // and a _Tip column, like the fixed metrics.
            if (NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols != null)
            {
                for (int i = 0; i < NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols.Count; i++)
                {
                    dtAllData.Columns.Add(NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[i].Name);
                    dtAllData.Columns.Add(NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[i].Name+"_Tip");
                    dtCondition.Columns.Add(NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[i].Name);
                    dtCondition.Columns.Add(NorraTor.Common.UserInfoHelper.GetInstance().Custom.CustomCols[i].Name + "_Tip");
                }
            }
            dtCondition.Columns.Add("oprType");
            dtCondition.Columns.Add("oprValue");
            dtAllData.Columns.Add("obid");
            dtAllData.Columns.Add("curbid");
            dtAllData.Columns.Add("opause");
            dtAllData.Columns.Add("curpause");
            dtAllData.Columns.Add("oprType");
            dtAllData.Columns.Add("oprValue");
        }

        #region 获取报表

        //rptType_SEReport：5-关键词日报，8-关键词汇总报表
        private Dictionary<string, List<string>> getKeywordDailyReportData(int[] accids, DateTime startDate, DateTime endDate, string rptType_SEReport, int valueProgress, ref string strDetails, string strTime, ref int dataCount)
        {
            // rptType "5" fetches per-day rows and "8" fetches summed rows; any other type returns
            // an empty dictionary. Only accids[0] is used to build the result.
            Dictionary<string, List<string>> results = new Dictionary<string, List<string>>();
            revReport = new BaseREVReport();
            DataTable dt = null;
            if (rptType_SEReport == "5")
            {
                dt = revReport.GetKeywordReportData(accids, startDate, endDate, "daily", false, 2);
            }
            else if (rptType_SEReport == "8")
            {
                dt = revReport.GetKeywordReportData(accids, startDate, endDate, "sum", false, 2);
            }

            if (dt != null)
            {
                // dataCount accumulates across calls through the ref parameter, and the running
                // total is appended to strDetails.
                dataCount = dataCount + dt.Rows.Count;
                results = saveAGGroupData(accids[0], rptType_SEReport, dt,strTime);
                AddProgressBarValue(valueProgress);
                strDetails += string.Format(" 获取到{0}条数据！\r\n", dataCount);
            }

            return results;
        }

        /// <summary>
        /// Casts the stored int to MATCH_TYPE and converts its enum name into the media's display
        /// label.
        /// </summary>
        private string TransAGMatchType(int accid, int matchType)
        {
            int mediaid = NorraTor.RENTETIX.AGAPICache.GetMediaIDByAccid(accid);
            return NorraTor.RENTETIX.MatchTypeService.TransMatchType_CN(mediaid, ((FennoRix.Entity.Keyword.MATCH_TYPE)matchType).ToString());
        }

        /// <summary>
        /// Turns report rows into lists keyed by src3 plus the time entry. The list order is the
        /// index scheme that checkScope reads through the report settings.
        /// </summary>
        private Dictionary<string, List<string>> saveAGGroupData(int accid, string rptType, DataTable rptData, string strTime)
        {
            Dictionary<string, List<string>> results = new Dictionary<string, List<string>>();
            DateTime startdiff = DateTime.MinValue; DateTime enddiff = DateTime.MinValue; DateTime createtime = DateTime.MinValue;
            int sumimp = -1; int sumclick = -1; int matchtype = 0; int pause = -1; int status = -1;
            double position = -1; double sumcost = -1; double orev = -1; double qs = -1; double bid = -1; double rev = -1;
            List<string> ldata;
            foreach (DataRow dr in rptData.Rows)
            {
                // Rows without src3 cannot be keyed and are dropped.
                if (string.IsNullOrEmpty(dr["src3"].ToString())) continue;

                ldata = new List<string>();
                //取字段数据
                DateTime.TryParse(dr["startdiff"].ToString(), out startdiff);
                DateTime.TryParse(dr["enddiff"].ToString(), out enddiff);
                int.TryParse(dr["sumimp"].ToString(), out sumimp);
                int.TryParse(dr["sumclick"].ToString(), out sumclick);
                int.TryParse(dr["matchtype"].ToString(), out matchtype);
                double.TryParse(dr["position"].ToString(), out position);
                double.TryParse(dr["sumcost"].ToString(), out sumcost);
                double.TryParse(dr["orev"].ToString(), out orev);
                DateTime.TryParse(dr["createtime"].ToString(), out createtime);
                int.TryParse(dr["pause"].ToString(), out pause);
                int.TryParse(dr["status"].ToString(), out status);
                double.TryParse(dr["qs"].ToString(), out qs);
                double.TryParse(dr["bid"].ToString(), out bid);

                //将数据放入list中，按顺序
                if (rptType == "8")
                {
                    // Entry 0 is strTime for summary reports and a GetTimeDiff text for daily
                    // ones.
                    ldata.Add(strTime);
                }
                else
                {
                    ldata.Add(revReport.GetTimeDiff(rptType, startdiff, enddiff));
                }
                // Entries 1 to 6 are account, des1 to des3, the match-type label and uname.
                // Entries 7 to 11 are impressions, clicks, position, cost and orev, with
                // non-positive counts written as "0".
                ldata.Add(dr["accname"].ToString());
                ldata.Add(dr["des1"].ToString());
                ldata.Add(dr["des2"].ToString());
                ldata.Add(dr["des3"].ToString());
                ldata.Add(TransAGMatchType(accid, matchtype));
                ldata.Add(dr["uname"].ToString());
                ldata.Add(sumimp > 0 ? sumimp.ToString() : "0");
                ldata.Add(sumclick > 0 ? sumclick.ToString() : "0");
                ldata.Add(position.ToString());
                ldata.Add(sumcost > 0 ? sumcost.ToString() : "0");
                ldata.Add(orev > 0 ? orev.ToString() : "0");
                double _rev = -1;
                // Adds one entry per custom column, read from the column rev plus its RevIndex, so
                // every entry after this point shifts by customCols.Count.
                foreach (int revind in customCols)
                {
                    double.TryParse(dr["rev" + revind.ToString()].ToString(), out _rev);
                    ldata.Add(_rev > 0 ? _rev.ToString() : "0");
                }
                // Derived ratios: cost per click, then orev over cost. For example, cost 12.5 and
                // 5 clicks give "2.50", and orev 30 over cost 12.5 gives "2.40"; either is "0"
                // when an operand is not positive.
                ldata.Add((sumcost > 0 && sumclick > 0) ? ((float)(sumcost / sumclick)).ToString("F2") : "0");
                ldata.Add((orev > 0 && sumcost > 0) ? ((float)(orev / sumcost)).ToString("F2") : "0");
                ldata.Add(createtime.ToString("yyyy/MM/dd"));
                ldata.Add((pause == 1 ? "暂停" : "启用"));
                ldata.Add(Function.CLFunction.GetAGStatusDes(status));
                ldata.Add(qs.ToString());
                ldata.Add(bid.ToString());
                ldata.Add(dr["kwurl"].ToString());
                ldata.Add(dr["kwtrackingurl"].ToString());

                // On duplicate keys, the first row is kept.
                if (!results.ContainsKey(dr["src3"].ToString() + "_" + ldata[0]))
                {
                    results.Add(dr["src3"].ToString() + "_" + ldata[0], ldata);
                }
            }
            rptData = null;
            System.GC.Collect();
            return results;
        }
        #endregion
    }
}
