/*
 * Fills a caller-supplied DataTable with per-grain impression, click, cost and revenue metrics for
 * a set of accounts and a date range, and passes two keyword analysis queries straight to a data
 * reader. GetCostAndRev either copies reader rows for the requested grain or, for total-level
 * keyword queries, hands off to getKeywordSumReport, which parses a summed report table. Both
 * paths derive click-through and return ratios, copy the user's custom revenue columns, drop rows
 * whose numeric columns sum to zero, and record each row ID's table position in grainIDs.
 * Account-to-media lookups go through the shared Const.AccidToMediaId dictionary, which fills
 * lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DDL;
using NorraTor.DDL.customerReportService;
using NorraTor.Interface;
using NorraTor.Common;
using NorraTor.DataController.Report;
using FennoRix.Entity;
using NorraTor.RENTETIX;
namespace NorraTor.DataController.Graph
{
	public class BaseAnalyseGraph
	{
        /// <summary>
        /// One reader instance serves every query method of this class.
        /// </summary>
        DataReader dataReader = new DataReader();
        /// <summary>
        /// The caller's table must already define every column written here, including one
        /// rev{n}_P1 column per custom revenue definition. Rows are appended and the same table is
        /// returned. grainIDs maps each row ID to the index it took in dt, so rows already in the
        /// table shift those indexes.
        /// </summary>
        public DataTable GetCostAndRev(DataTable dt,string key, int[] accids, DateTime startDate, DateTime endDate,NorraTor.DDL.customerReportService.TIME_LEVEL timeLevel, int device, out Dictionary<string, int> grainIDs)
        {
            // Only a total-level keyword query takes the summed-report path. The key is
            // lower-cased first, so "Keyword" also matches.
            if (timeLevel == NorraTor.DDL.customerReportService.TIME_LEVEL.TOTAL && key.ToLower() == "keyword")
            {
                getKeywordSumReport(dt, accids, startDate, endDate, device, out grainIDs);
            }
            else
            {
                List<AGReportData> ls = dataReader.GetCostAndRev(key, accids, startDate, endDate, timeLevel, device);
                // Computed once per call, so every row is checked against the same list of numeric
                // columns.
                List<string> dblNames = GetDoubleColumn(dt);
                grainIDs = new Dictionary<string, int>();
                if (ls != null)
                {
                    foreach (AGReportData report in ls)
                    {
                        DataRow row = dt.NewRow();
                        row["selected"] = 0;
                        row["account"] = report.AccName;
                        row["startDiff"] = report.StartDiff.ToString("yyyy-MM-dd");
                        row["endDiff"] = report.EndDate.ToString("yyyy-MM-dd");
                        //P1
                        row["impress_P1"] = report.IMP > 0 ? report.IMP : 0;
                        // Zero or negative metric values are written as 0.
                        row["click_P1"] = report.Click > 0 ? report.Click : 0;
                        row["cost_P1"] = report.Cost > 0 ? report.Cost : 0;
                        row["cpc_P1"] = report.CPC > 0 ? report.CPC : 0;
                        // CTR is set only when clicks and impressions are both positive; otherwise
                        // the cell keeps the column default. For example, 30 clicks over 1,200
                        // impressions gives 0.025.
                        if (report.Click > 0 && report.IMP > 0)
                        {
                            row["ctr_P1"] = 1.0 * report.Click / report.IMP;
                        }
                        row["rank_P1"] = report.Position > 0 ? report.Position : 0;
                        row["rev_P1"] = report.Orev > 0 ? report.Orev : 0;
                        // ROI is revenue divided by cost and is set only when both are positive;
                        // revenue 500 on cost 200 gives 2.5.
                        if (report.Orev > 0 && report.Cost>0)
                        {
                            row["roi_P1"] = 1.0 * report.Orev / report.Cost;
                        }
                        // RevIndex is 1-based: a definition with RevIndex 3 fills column rev3_P1
                        // from REV[2].
                        if (UserInfoHelper.GetInstance().Custom.CustomCols != null)
                        {
                            string column = string.Empty;
                            foreach (NorraTor.Entity.AGRevDef def in UserInfoHelper.GetInstance().Custom.CustomCols)
                            {
                                column = "rev" + def.RevIndex + "_P1";
                                row[column] = report.REV[def.RevIndex - 1];
                            }
                        }

                        //end
                        if (!IsValidData(row, dblNames))
                            continue;
                        // The validity check has already run at this point, so it summed only the
                        // metric and custom columns filled above. The ID joins the account ID with
                        // the plan, unit and keyword or creative names; for example, account 12,
                        // plan "A", unit "B" gives "12_A_B". Empty names are displayed as a single
                        // space.
                        switch (key.ToLower())
                        {
                            case "account":
                                row["ID"] = report.Accid;
                                row["grainName"] = string.IsNullOrEmpty(report.AccName) ? " " : report.AccName;
                                break;
                            case "plan":
                                row["ID"] =report.Accid.ToString()+"_"+ report.Des3;
                                row["grainName"] = string.IsNullOrEmpty(report.Des3) ? " " : report.Des3;
                                break;
                            case "unit":
                                row["ID"] = report.Accid.ToString()+"_"+ report.Des3 + "_" + report.Des4;
                                row["planName"] = string.IsNullOrEmpty(report.Des3) ? " " : report.Des3;
                                row["grainName"] = string.IsNullOrEmpty(report.Des4) ? " " : report.Des4;
                                break;
                            case "keyword":
                                row["ID"] =report.Accid.ToString()+"_"+ report.Des3 + "_" + report.Des4 + "_" + report.Des5;
                                row["planName"] = string.IsNullOrEmpty(report.Des3) ? " " : report.Des3;
                                row["unitName"] = string.IsNullOrEmpty(report.Des4) ? " " : report.Des4;
                                row["grainName"] = string.IsNullOrEmpty(report.Des5) ? " " : report.Des5;
                                // The stored match-type number is cast to Keyword.MATCH_TYPE, and
                                // the enum name is translated according to the row's media.
                                row["matchType"] = MatchTypeService.TransMatchType_CN(report.MediaId, ((Keyword.MATCH_TYPE)report.MatchType).ToString());
                                break;
                            case "creative":
                                row["ID"] =report.Accid.ToString()+"_"+ report.Des3 + "_" + report.Des4 + "_" + report.Des5;
                                row["planName"] = string.IsNullOrEmpty(report.Des3) ? " " : report.Des3;
                                row["unitName"] = string.IsNullOrEmpty(report.Des4) ? " " : report.Des4;
                                row["grainName"] = string.IsNullOrEmpty(report.Des5) ? " " : report.Des5;
                                row["description1"] = string.IsNullOrEmpty(report.Des6) ? " " : report.Des6;
                                row["description2"] = string.IsNullOrEmpty(report.Des7) ? " " : report.Des7;
                                break;
                        }
                        // The recorded index is dt.Rows.Count before the add, which is the
                        // position this row will take. For a repeated ID only the first position
                        // is kept, although the row is still added.
                        if (!grainIDs.ContainsKey(row["ID"].ToString()))
                            grainIDs.Add(row["ID"].ToString(), dt.Rows.Count);
                        // Each account's media ID is fetched once and then served from the shared
                        // dictionary for later rows and calls.
                        if (!Const.AccidToMediaId.ContainsKey(report.Accid))
                            Const.AccidToMediaId.Add(report.Accid, AGAPICache.GetMediaIDByAccid(report.Accid));
                        row["media"] = Const.AccidToMediaId[report.Accid];
                        dt.Rows.Add(row);
                    }
                    ls = null;
                }
            }

            return dt;
        }

        /// <summary>
        /// Converts each row of the summed keyword report into a dt row with the same columns the
        /// grain path fills. It reads accname, accid, startdiff, enddiff, sumimp, sumclick,
        /// sumcost, totalCPC, position, orev, des1 to des3, matchtype and one rev{n} column per
        /// custom definition.
        /// </summary>
        private void getKeywordSumReport(DataTable dt, int[] accids, DateTime startDate, DateTime endDate, int device, out Dictionary<string, int> grainIDs)
        {
            DateTime beginTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;
            int impress = -1;
            int click = -1;
            int material_type = -1;
            int accid = -1;
            int matchtype = -1;
            double cost = -1;
            double cpc = -1;
            double position = -1;
            double rev = -1;
            string account = "";
            string plan = "";
            string unit = "";
            string keyword = "";
            List<string> accNames = new List<string>();
            for (int i = 0; i < accids.Length; i++)
            {
                accNames.Add(AGAPICache.GetAccName(accids[i]));
            }
            BaseREVReport baseReport = new BaseREVReport();
            DataTable ls = baseReport.GetKeywordReportData(accids, startDate, endDate, "sum",false, device);
            List<string> dblNames = GetDoubleColumn(dt);
            grainIDs = new Dictionary<string, int>();
            if (ls != null)
            {
                Dictionary<int, int> keywordCount = new Dictionary<int, int>();
                foreach (DataRow r in ls.Rows)
                {
                    account = r["accname"].ToString();
                    // TryParse writes 0 when a cell cannot be parsed, so unparsable or empty
                    // source cells become 0, not the -1 starting values.
                    int.TryParse(r["accid"].ToString(), out accid);
                    if (!Const.AccidToMediaId.ContainsKey(accid))
                        Const.AccidToMediaId.Add(accid, AGAPICache.GetMediaIDByAccid(accid));
                    material_type = Const.AccidToMediaId[accid];
                    // The row's start date is parsed into the startDate parameter, replacing the
                    // caller's value for the rest of the loop.
                    DateTime.TryParse(r["startdiff"].ToString(), out startDate);
                    DateTime.TryParse(r["enddiff"].ToString(), out endTime);
                    int.TryParse(r["sumimp"].ToString(), out impress);
                    int.TryParse(r["sumclick"].ToString(), out click);
                    double.TryParse(r["sumcost"].ToString(), out cost);
                    double.TryParse(r["totalCPC"].ToString(), out cpc);
                    double.TryParse(r["position"].ToString(), out position);
                    double.TryParse(r["orev"].ToString(), out rev);
                    plan = r["des1"].ToString();
                    unit = r["des2"].ToString();
                    keyword = r["des3"].ToString();
                    int.TryParse(r["matchtype"].ToString(), out matchtype);
                    DataRow row = dt.NewRow();
                    row["selected"] = 0;
                    row["account"] = account;
                    // Unlike the grain path, media is filled before the validity check, so a
                    // numeric media column is included in the total that check sums.
                    row["media"] = material_type;
                    row["startDiff"] = startDate.ToString("yyyy-MM-dd");
                    row["endDiff"] = endTime.ToString("yyyy-MM-dd");
                    row["impress_P1"] = impress > 0 ? impress : 0;
                    row["click_P1"] = click > 0 ? click : 0;
                    row["cost_P1"] = cost > 0 ? cost : 0;
                    row["cpc_P1"] = cpc > 0 ? cpc : 0;
                    if (click > 0 && impress > 0)
                    {
                        row["ctr_P1"] = 1.0 * click / impress;
                    }
                    row["rank_P1"] = position > 0 ? position : 0;
                    row["rev_P1"] = rev > 0 ? rev : 0;
                    if (rev > 0 && cost > 0)
                    {
                        row["roi_P1"] = 1.0 * rev / cost;
                    }
                    if (UserInfoHelper.GetInstance().Custom.CustomCols != null)
                    {
                        string column = string.Empty;
                        foreach (NorraTor.Entity.AGRevDef def in UserInfoHelper.GetInstance().Custom.CustomCols)
                        {
                            // Each custom revenue value is parsed from source column rev{n} into
                            // the same variable that held orev. The base rev_P1 cell has already
                            // been written, so it is unaffected. An unparsable cell gives 0.
                            double.TryParse(r["rev" + def.RevIndex.ToString()].ToString(), out rev);
                        
                            column = "rev" + def.RevIndex + "_P1";
                            row[column] = rev;
                        }
                    }

                    // This ID starts with the account name, whereas GetCostAndRev starts its IDs
                    // with the account number. The same keyword therefore gets different IDs on
                    // the two paths, for example "shop_A_B_shoes" here against "12_A_B_shoes".
                    row["ID"] = account + "_" + plan + "_" + unit + "_" + keyword;
                    row["planName"] = string.IsNullOrEmpty(plan) ? " " : plan;
                    row["unitName"] = string.IsNullOrEmpty(unit) ? " " : unit;
                    row["grainName"] = string.IsNullOrEmpty(keyword) ? " " : keyword;
                    // The media ID is taken from the shared cache, filled at the top of this
                    // iteration.
                    row["matchType"] = MatchTypeService.TransMatchType_CN(material_type, ((Keyword.MATCH_TYPE)matchtype).ToString());
                    if (!IsValidData(row, dblNames))
                        continue;
                    if (!grainIDs.ContainsKey(row["ID"].ToString()))
                        grainIDs.Add(row["ID"].ToString(), dt.Rows.Count);
                    dt.Rows.Add(row);
                }
                ls = null;
            }
        }

        public List<AnalysisDataRes> GetKWValidData(int[] accidint, DateTime startDate, DateTime endDate)
        {
            // Both analysis methods pass their arguments unchanged to the shared reader and return
            // its list as is.
            return dataReader.GetKWValidData(accidint, startDate, endDate);
        }
        public List<AnalysisDataRes> GetKWAnalysisData(int[] accidint, DateTime timeBegin, STAT_TYPE type)
        {
            return dataReader.GetKWAnalysisData(accidint, timeBegin, type);
        }
        /// <summary>
        /// 获取DataTable中所有属性为double或int的列名
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<string> GetDoubleColumn(DataTable dt)
        {
            // A null table yields null, which IsValidData treats as accepting every row. The
            // "selected" flag column is excluded because every row sets it to 0 and it is not a
            // metric.
            if (dt == null) return null;
            List<string> doubleCols = new List<string>();
            foreach (DataColumn c in dt.Columns)
            {
                if (c.ColumnName.ToLower() == "selected")
                    continue;
                if (c.DataType == typeof(double) || c.DataType==typeof(int))
                {
                    doubleCols.Add(c.ColumnName);
                }
            }
            return doubleCols;
        }

        /// <summary>
        /// A row is kept only when its numeric cells add up to more than zero. For example,
        /// impressions 0, clicks 0 and cost 0 give a total of 0, so the row is dropped. Cells that
        /// fail to parse, such as unset DBNull cells whose text is empty, add nothing.
        /// </summary>
        private bool IsValidData(DataRow dr, List<string> doubleCols)
        {
            if (dr == null) return false;
            if (doubleCols == null || doubleCols.Count == 0) return true;
            double total = 0;
            double val = 0;
            foreach (string col in doubleCols)
            {
                if (double.TryParse(dr[col].ToString(),out val))
                {
                    total += val;
                }
            }
            return total > 0;
        }
    }
}
