/*
 * Turns the rows of the grid's first worksheet into detached DataRows for plans, units, keywords
 * or creatives, picking the column layout from the search engine of the account chosen in the
 * download combo. constructTable has to run first, because it sets up the schema tables the rows
 * come from and the lower-cased repeat caches that the Check*Repeat methods search. Each reader
 * takes the workbook lock and skips row 0 as the header. It also skips blank rows, and it sends a
 * row whose plan, unit or keyword name is in a repeat cache to a separate out list instead of the
 * result. Any exception empties the result and shows a message. The refresh* methods write delete
 * totals, successes and failures into one shared label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TeltaLix;
using NorraTor.RENTETIX;
using NorraTor.Function;
using SEAPICommons;
using NorraTor.Common;
using BralaRio;
using NorraTor.Login;
using NorraTor.Entity;
using NorraTor.Controls;
using TeltaLix.Editor;

namespace JaldaTix.Forms.BizForms
{
    public partial class FrmBatchSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sends the plan import to the Baidu or 360 layout reader. If the account's SE is neither
        /// SE_BAIDU nor SE_360, no reader runs and the method returns null with repeatPlanList
        /// null, so callers must handle a null result apart from an empty list.
        /// </summary>
        private List<System.Data.DataRow> GetPlanList(out List<System.Data.DataRow> repeatPlanList)
        {
            // An out parameter must be assigned on every path, and the fall-through case assigns
            // it nowhere else.
            repeatPlanList = null;

            // accInfo is dereferenced on the next line without a check, so a lookup that yields
            // null throws NullReferenceException here instead of returning an empty list.
            ZallaBexInfo accInfo = GetAccountInfoByName(cmb_download_account.Text);
            List<System.Data.DataRow> planRowList = null;
            if (accInfo.SE == SE_BAIDU)
            {
                planRowList = getPlanRowList(out repeatPlanList);
            }
            else if (accInfo.SE == SE_360)
            {
                planRowList = getPlanRowList_360(out repeatPlanList);
            }
            return planRowList;
        }

        /// <summary>
        /// 360 plan layout: column 0 plan name, 1 pause, 2 budget, 3 price ratio. NewRow only
        /// creates a row with planTable's schema and does not add it to the table, so the returned
        /// rows stay detached until a caller adds them.
        /// </summary>
        private List<System.Data.DataRow> getPlanRowList_360(out List<System.Data.DataRow> repeatPlanList)
        {
            List<System.Data.DataRow> planRows = new List<System.Data.DataRow>();
            // The blank test covers cells[i,0] through cells[i,minCols], so minCols is the last
            // column index (inclusive) and cols is the count of columns in that range (0..3 gives
            // 4).
            int minCols = 3;
            int cols = 4;
            System.Data.DataRow drow = null;
            repeatPlanList = null;
            // The flag means the finally block calls ReleaseLock only after GetLock has returned.
            // If GetLock itself throws, no lock was taken and none is released.
            bool locked = false;
            try
            {
                TeltaLix.BaseAppSetting app = TeltaLix.BaseAppSetting.GetInstance();
                string defaultPlanBudget = app.DefaultBudget.ToString();

                // The workbook-set lock keeps other threads away from the sheet while it is read;
                // each GetLock here is matched by the ReleaseLock in finally.
                agCell1.Workbook.GetLock();
                locked = true;

                // RowCount counts the rows of the used range, and the loop starts at 1 to skip the
                // header. A header plus three data rows gives 4, so i runs 1, 2, 3.
                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    // Blank rows in the middle of the sheet are passed over silently, so gaps do
                    // not produce empty plans.
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    drow = planTable.NewRow();

                    // A null cell becomes an empty string. Names are trimmed, so " Plan A " and
                    // "Plan A" match the same entry in the repeat cache.
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;

                    // The repeat check runs before any value column is read, so a row put in
                    // repeatPlanList carries only des1.
                    if (CheckPlanRepeat(drow))
                    {
                        // The list is created lazily and stays null when there are no repeats.
                        // Callers must test for null, not for Count == 0.
                        if (repeatPlanList == null) repeatPlanList = new List<System.Data.DataRow>();
                        repeatPlanList.Add(drow);
                    }
                    else
                    {
                        // Only AddUpdate reads the value columns. For any other operation type the
                        // row keeps only the plan name.
                        if (type == OptType.AddUpdate)
                        {
                            // An empty cell leaves that column at the row's default value and does
                            // not overwrite it.
                            if (cells[i, 1].Value != null)
                                drow["pause"] = getPauseCode(cells[i, 1].Value.ToString().Trim());
                            // getDoubleValue yields 0 for text that does not parse, so a budget
                            // cell holding "abc" imports as budget 0 and raises no error.
                            if (cells[i, 2].Value != null)
                                drow["budget"] = getDoubleValue(cells[i, 2].Value.ToString().Trim());
                            if (cells[i, 3].Value != null)
                            {
                                drow["priceRatio"] = getDoubleValue(cells[i, 3].Value.ToString().Trim());
                            }
                        }
                        // Only rows that are not repeats reach the result. Each sheet row ends up
                        // in exactly one of the result list or repeatPlanList.
                        planRows.Add(drow);
                    }

                }

            }
            catch (Exception e)
            {
                // On any failure the rows read so far are dropped, and the user is told why.
                CLLog.Error(e.Message, e);
                planRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                // Matches the GetLock above. Without this release, later readers calling GetLock
                // on the same workbook set could block.
                if (locked)
                    agCell1.Workbook.ReleaseLock();
            }

            return planRows;
        }

        /// <summary>
        /// Baidu plan layout: column 0 plan name, 1 pause, 2 budget. It is the 360 layout without
        /// the price-ratio column, so the blank test covers columns 0..2.
        /// </summary>
        private List<System.Data.DataRow> getPlanRowList(out List<System.Data.DataRow> repeatPlanList)
        {
            List<System.Data.DataRow> planRows = new List<System.Data.DataRow>();
            int minCols = 2;
            int cols = 3;
            System.Data.DataRow drow = null;
            repeatPlanList = null;
            bool locked = false;
            try
            {
                TeltaLix.BaseAppSetting app = TeltaLix.BaseAppSetting.GetInstance();
                string defaultPlanBudget = app.DefaultBudget.ToString();

                agCell1.Workbook.GetLock();
                locked = true;

                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    drow = planTable.NewRow();

                    // Same trimming and empty-string default as the 360 reader, which keeps both
                    // layouts consistent with the lower-cased plan cache.
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;

                    if (CheckPlanRepeat(drow))
                    {
                        if (repeatPlanList == null) repeatPlanList = new List<System.Data.DataRow>();
                        repeatPlanList.Add(drow);
                    }
                    else
                    {
                        if (type == OptType.AddUpdate)
                        {
                            if (cells[i, 1].Value != null)
                                drow["pause"] = getPauseCode(cells[i, 1].Value.ToString().Trim());
                            if (cells[i, 2].Value != null)
                                drow["budget"] = getDoubleValue(cells[i, 2].Value.ToString().Trim());
                        }
                        planRows.Add(drow);
                    }

                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                // A failure on any row discards the rows that were read correctly before it, so
                // the import is all or nothing.
                planRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                if (locked)
                    agCell1.Workbook.ReleaseLock();
            }

            return planRows;
        }

        /// <summary>
        /// Writes total, succeeded and failed into lb_delMsg_format as placeholders 0, 1 and 2,
        /// with failed = total - succeeded. For example 10 deletions with 7 successes give 10, 7,
        /// 3. All the refresh methods write to this one label, so the last one called sets its
        /// text.
        /// </summary>
        private void refreshDelPlanCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeletePlanCnt, statistics.SuccessDeletePlanCnt, statistics.DeletePlanCnt - statistics.SuccessDeletePlanCnt);
        }

        private void refreshDelGroupCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteGroupCnt, statistics.SuccessDeleteGroupCnt, statistics.DeleteGroupCnt - statistics.SuccessDeleteGroupCnt);
        }

        /// <summary>
        /// Unit layout: column 0 plan name, 1 unit name, 2 max price, 3 pause. Each row goes to
        /// exactly one of repeatPlanList, repeatUnitList or the result.
        /// </summary>
        private List<System.Data.DataRow> getUnitRowList(out List<System.Data.DataRow> repeatUnitList, out List<System.Data.DataRow> repeatPlanList)
        {
            List<System.Data.DataRow> unitRows = new List<System.Data.DataRow>();
            repeatUnitList = null;
            repeatPlanList = null;
            int minCols = 3;
            int cols = 4;

            bool locked = false;
            try
            {
                TeltaLix.BaseAppSetting app = TeltaLix.BaseAppSetting.GetInstance();
                string defaultPlanBudget = app.DefaultMaxPrice.ToString(); //defaultMaxPrice 为最高限价

                agCell1.Workbook.GetLock();
                locked = true;

                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    // unitTable supplies the schema. des1 and des2 must exist in it because both
                    // repeat checks read them.
                    System.Data.DataRow drow = unitTable.NewRow();
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;
                    drow["des2"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : string.Empty;
                    // The plan check comes first, so a row whose plan and unit are both repeated
                    // lands in repeatPlanList, not repeatUnitList.
                    if (CheckPlanRepeat(drow))
                    {
                        if (repeatPlanList == null) repeatPlanList = new List<System.Data.DataRow>();
                        repeatPlanList.Add(drow);
                    }
                    else if (CheckUnitRepeat(drow))
                    {
                        if (repeatUnitList == null) repeatUnitList = new List<System.Data.DataRow>();
                        repeatUnitList.Add(drow);
                    }
                    else
                    {
                        if (type == OptType.AddUpdate)
                        {
                            // Max price uses the same parse-or-0 rule as budget, so an unparsable
                            // price imports as 0.
                            if (cells[i, 2].Value != null)
                                drow["maxPrice"] = getDoubleValue(cells[i, 2].Value.ToString().Trim());
                            if (cells[i, 3].Value != null)
                                drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 3].Value.ToString().Trim()));
                        }
                        unitRows.Add(drow);
                    }

                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                unitRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                if (locked)
                    agCell1.Workbook.ReleaseLock();
            }

            return unitRows;
        }

        /// <summary>
        /// double.TryParse sets result to 0 when it fails, so the initial 0 and the ignored return
        /// value make any failure read as 0. "12.5" gives 12.5, while "", null and "abc" all give
        /// 0. The decimal separator follows the current culture.
        /// </summary>
        private double getDoubleValue(string value)
        {
            double result = 0;
            double.TryParse(value, out result);

            return result;
        }

        /// <summary>
        /// Integer version of getDoubleValue: "42" gives 42. "3.0", "abc" and values past the long
        /// range all give 0, because long.TryParse rejects decimals and overflow.
        /// </summary>
        private long getLongValue(string value)
        {
            long result = 0;
            long.TryParse(value, out result);

            return result;
        }

        /// <summary>
        /// Reads keywords with the Baidu layout whatever the account's engine is. The engine code
        /// is passed on only so that CheckKeywordRepeat compares keywords with the right case
        /// handling.
        /// </summary>
        private List<System.Data.DataRow> GetKeywordList(out List<System.Data.DataRow> repeatRowList, out List<System.Data.DataRow> repeatUnitRowList, out List<System.Data.DataRow> repeatPlanRowList)
        {
            ZallaBexInfo accInfo = GetAccountInfoByName(cmb_download_account.Text);
            int se = accInfo.SE;
            List<System.Data.DataRow> keywordRowList = null;
            keywordRowList = GetKeywordRowList_baidu(se, out repeatRowList, out repeatUnitRowList, out repeatPlanRowList);
            return keywordRowList;
        }

        /// <summary>
        /// Keyword layout keyed by id: column 0 numeric id (src3), 1 keyword, 2 match type, 3
        /// price, 4 tracking URL, 5 mobile destination URL, 6 pause. There is no repeat check, so
        /// every non-blank row is returned.
        /// </summary>
        private List<System.Data.DataRow> GetKeywordRowListById_360()
        {
            List<System.Data.DataRow> keywordRows = new List<System.Data.DataRow>();
            System.Data.DataRow drow = null;
            int minCols = 6;
            int cols = 7;

            try
            {
                agCell1.Workbook.GetLock();

                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    drow = keywordTable.NewRow();
                    // An id cell that is not an integer stores 0 and does not fail the row.
                    drow["src3"] = cells[i, 0].Value != null ? getLongValue(cells[i, 0].Value.ToString().Trim()) : 0L;
                    drow["des3"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : string.Empty;
                    if (type == OptType.AddUpdate)
                    {
                        // Match type text from the sheet goes through _infoservice.TransMatchToENG
                        // before it is stored, so the column holds the translated value, not the
                        // cell text.
                        if (cells[i, 2].Value != null)
                            drow["matchType"] = _infoservice.TransMatchToENG(cells[i, 2].Value.ToString().Trim());
                        if (cells[i, 3].Value != null)
                            drow["price"] = getDoubleValue(cells[i, 3].Value.ToString().Trim());
                        if (cells[i, 4].Value != null)
                            drow["trackingUrl"] = cells[i, 4].Value.ToString().Trim();
                        if (cells[i, 5].Value != null)
                            drow["mobileDestinationUrl"] = cells[i, 5].Value.ToString().Trim();
                        if (cells[i, 6].Value != null)
                            drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 6].Value.ToString().Trim()));
                    }
                    keywordRows.Add(drow);
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                keywordRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }

            return keywordRows;
        }

        /// <summary>
        /// Name-keyed 360 keyword layout: column 0 plan, 1 group, 2 keyword, 3 match type, 4 price,
        /// 5 tracking URL, 6 pause. It has no mobile URL column and no repeat check.
        /// </summary>
        private List<System.Data.DataRow> GetKeywordRowList_360()
        {
            List<System.Data.DataRow> keywordRows = new List<System.Data.DataRow>();
            System.Data.DataRow drow = null;
            int minCols = 6;
            int cols = 7;

            try
            {
                agCell1.Workbook.GetLock();

                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    drow = keywordTable.NewRow();
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;
                    drow["des2"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : string.Empty;
                    drow["des3"] = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : string.Empty;
                    if (type == OptType.AddUpdate)
                    {
                        if (cells[i, 3].Value != null)
                            drow["matchType"] = _infoservice.TransMatchToENG(cells[i, 3].Value.ToString().Trim());
                        if (cells[i, 4].Value != null)
                            drow["price"] = getDoubleValue(cells[i, 4].Value.ToString().Trim());
                        if (cells[i, 5].Value != null)
                            drow["trackingUrl"] = cells[i, 5].Value.ToString().Trim();
                        if (cells[i, 6].Value != null)
                            drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 6].Value.ToString().Trim()));
                    }
                    keywordRows.Add(drow);
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                keywordRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }

            return keywordRows;
        }

        /// <summary>
        /// Looks the keyword up in the three-level plan, group and keyword cache, using the same
        /// normalization GetRepeatKeywordCache used when it built the cache. Plan and group are
        /// always lower-cased. The keyword is lower-cased only for Baidu, so on other engines
        /// "Shoes" and "shoes" count as different keywords. A null cache means there are no
        /// repeats.
        /// </summary>
        private bool CheckKeywordRepeat(int se, System.Data.DataRow dr)
        {
            bool isRepeated = false;
            if (repeatKeywordCache != null)
            {
                string planName = Convert.ToString(dr["des1"]).ToLower();
                string groupName = Convert.ToString(dr["des2"]).ToLower();
                // This case rule must match the one in GetRepeatKeywordCache, or lookups miss
                // entries that are in the cache.
                string keyword = se == SE_BAIDU ? Convert.ToString(dr["des3"]).ToLower() : Convert.ToString(dr["des3"]);

                if (repeatKeywordCache.ContainsKey(planName))
                {
                    if (repeatKeywordCache[planName].ContainsKey(groupName))
                    {
                        if (repeatKeywordCache[planName][groupName].Contains(keyword))
                            isRepeated = true;
                    }
                }
            }

            return isRepeated;
        }

        /// <summary>
        /// Two-level lookup: plan name, then unit name, both lower-cased. It returns false when the
        /// cache is null or the plan has no cached units.
        /// </summary>
        private bool CheckUnitRepeat(System.Data.DataRow dr)
        {
            bool isRepeated = false;
            if (repeatUnitCache != null)
            {
                string planName = Convert.ToString(dr["des1"]).ToLower();
                string unitName = Convert.ToString(dr["des2"]).ToLower();

                if (repeatUnitCache.ContainsKey(planName))
                {
                    if (repeatUnitCache[planName].Contains(unitName))
                        isRepeated = true;
                }
            }

            return isRepeated;
        }

        /// <summary>
        /// Case-insensitive match on plan name, so "Plan A" matches a cached "plan a". Unit and
        /// keyword rows go through this check too, which is why their tables also have des1.
        /// Convert.ToString turns DBNull into an empty string, so an unset des1 is looked up as "".
        /// </summary>
        private bool CheckPlanRepeat(System.Data.DataRow dr)
        {
            bool isRepeated = false;
            if (repeatPlanCache != null)
            {
                string planName = Convert.ToString(dr["des1"]).ToLower();

                if (repeatPlanCache.Contains(planName))
                    isRepeated = true;
            }

            return isRepeated;
        }

        /// <summary>
        /// Baidu keyword layout: column 0 plan, 1 group, 2 keyword, 3 match type, 4 price, 5
        /// tracking URL, 6 mobile destination URL, 7 pause. Each row goes to exactly one list,
        /// checked in the order plan, unit, keyword.
        /// </summary>
        private List<System.Data.DataRow> GetKeywordRowList_baidu(int se, out List<System.Data.DataRow> repeatList, out List<System.Data.DataRow> repeatUnitList, out List<System.Data.DataRow> repeatPlanList)
        {
            List<System.Data.DataRow> keywordRows = new List<System.Data.DataRow>();
            System.Data.DataRow drow = null;
            int minCols = 7;
            int cols = 8;
            repeatList = null;
            repeatUnitList = null;
            repeatPlanList = null;
            try
            {
                agCell1.Workbook.GetLock();

                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    drow = keywordTable.NewRow();
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;
                    drow["des2"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : string.Empty;
                    drow["des3"] = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : string.Empty;

                    // The checks go from widest to narrowest. A row under a repeated plan goes to
                    // repeatPlanList even when its group and keyword are also repeated.
                    if (CheckPlanRepeat(drow))
                    {
                        if (repeatPlanList == null) repeatPlanList = new List<System.Data.DataRow>();
                        repeatPlanList.Add(drow);
                    }
                    else if (CheckUnitRepeat(drow))
                    {
                        if (repeatUnitList == null) repeatUnitList = new List<System.Data.DataRow>();
                        repeatUnitList.Add(drow);
                    }
                    else if (CheckKeywordRepeat(se, drow))
                    {
                        if (repeatList == null) repeatList = new List<System.Data.DataRow>();
                        repeatList.Add(drow);
                    }
                    else
                    {
                        if (type == OptType.AddUpdate)
                        {
                            if (cells[i, 3].Value != null)
                                drow["matchType"] = _infoservice.TransMatchToENG(cells[i, 3].Value.ToString().Trim());
                            if (cells[i, 4].Value != null)
                                drow["price"] = getDoubleValue(cells[i, 4].Value.ToString().Trim());
                            if (cells[i, 5].Value != null)
                                drow["trackingUrl"] = cells[i, 5].Value.ToString().Trim();
                            if (cells[i, 6].Value != null)
                                drow["mobileDestinationUrl"] = cells[i, 6].Value.ToString().Trim();
                            if (cells[i, 7].Value != null)
                                drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 7].Value.ToString().Trim()));
                        }
                        keywordRows.Add(drow);
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                keywordRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }

            return keywordRows;
        }

        private void refreshDelKeywordCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteKeywordCnt, statistics.SuccessDeleteKeywordCnt, statistics.DeleteKeywordCnt - statistics.SuccessDeleteKeywordCnt);
        }

        /// <summary>
        /// Sends the creative import to the Baidu or 360 layout. For any other engine code it
        /// returns null, not an empty list.
        /// </summary>
        private List<System.Data.DataRow> GetIdeaRowList()
        {
            ZallaBexInfo accInfo = GetAccountInfoByName(cmb_download_account.Text);
            List<System.Data.DataRow> ideaList = null;
            if (accInfo.SE == SE_BAIDU)
            {
                ideaList = GetIdeaRowList_baidu();
            }
            else if (accInfo.SE == SE_360)
            {
                ideaList = GetIdeaRowList_360();
            }
            return ideaList;
        }

        /// <summary>
        /// 360 creative layout: columns 0-4 into des1-des5, then 5 display URL, 6 URL, 7 mobile
        /// display URL, 8 mobile destination URL, 9 pause.
        /// </summary>
        private List<System.Data.DataRow> GetIdeaRowList_360()
        {
            List<System.Data.DataRow> ideaRows = new List<System.Data.DataRow>();
            int minCols = 7;
            int cols = 8;
            try
            {
                agCell1.Workbook.GetLock();
                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    // creativeTable supplies the schema. Rows are returned detached and are not
                    // checked against any repeat cache.
                    System.Data.DataRow drow = creativeTable.NewRow();
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;
                    drow["des2"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : string.Empty;
                    drow["des3"] = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : string.Empty;
                    drow["des4"] = cells[i, 3].Value != null ? cells[i, 3].Value.ToString().Trim() : string.Empty;
                    drow["des5"] = cells[i, 4].Value != null ? cells[i, 4].Value.ToString().Trim() : string.Empty;
                    if (type == OptType.AddUpdate)
                    {
                        if (cells[i, 5].Value != null)
                            drow["displayUrl"] = cells[i, 5].Value.ToString().Trim();
                        if (cells[i, 6].Value != null)
                            drow["url"] = cells[i, 6].Value.ToString().Trim();
                        if (cells[i, 7].Value != null)
                            drow["mobileDisplayUrl"] = cells[i, 7].Value.ToString().Trim();
                        if (cells[i, 8].Value != null)
                            drow["mobileDestinationUrl"] = cells[i, 8].Value.ToString().Trim();
                        if (cells[i, 9].Value != null)
                            drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 9].Value.ToString().Trim()));
                    }

                    ideaRows.Add(drow);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                ideaRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }

            return ideaRows;
        }

        /// <summary>
        /// 360 creative layout keyed by id: column 0 id (src3), 1-3 into des3-des5, 4 display URL,
        /// 5 URL, 6 mobile display URL, 7 mobile destination URL, 8 pause.
        /// </summary>
        private List<System.Data.DataRow> GetIdeaRowListById_360()
        {
            List<System.Data.DataRow> ideaRows = new List<System.Data.DataRow>();
            int minCols = 8;
            int cols = 9;
            try
            {
                agCell1.Workbook.GetLock();
                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    System.Data.DataRow drow = creativeTable.NewRow();
                    // A non-integer id stores 0.
                    drow["src3"] = cells[i, 0].Value != null ? getLongValue(cells[i, 0].Value.ToString().Trim()) : 0L;
                    // In this layout a missing text cell yields null, while the name-keyed readers
                    // store an empty string.
                    drow["des3"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : null;
                    drow["des4"] = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : null;
                    drow["des5"] = cells[i, 3].Value != null ? cells[i, 3].Value.ToString().Trim() : null;

                    if (type == OptType.AddUpdate)
                    {
                        if (cells[i, 4].Value != null)
                            drow["displayUrl"] = cells[i, 4].Value.ToString().Trim();
                        if (cells[i, 5].Value != null)
                            drow["url"] = cells[i, 5].Value.ToString().Trim();
                        if (cells[i, 6].Value != null)
                            drow["mobileDisplayUrl"] = cells[i, 6].Value.ToString().Trim();
                        if (cells[i, 7].Value != null)
                            drow["mobileDestinationUrl"] = cells[i, 7].Value.ToString().Trim();
                        if (cells[i, 8].Value != null)
                            drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 8].Value.ToString().Trim()));
                    }
                    ideaRows.Add(drow);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                ideaRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }

            return ideaRows;
        }

        /// <summary>
        /// Baidu creative layout: columns 0-4 into des1-des5, then 5 URL, 6 display URL, 7 mobile
        /// destination URL, 8 mobile display URL, 9 pause. The URL and display-URL columns come in
        /// the opposite order to the 360 layout, so the two sheets are not interchangeable.
        /// </summary>
        private List<System.Data.DataRow> GetIdeaRowList_baidu()
        {
            List<System.Data.DataRow> ideaRows = new List<System.Data.DataRow>();
            int minCols = 9;
            int cols = 10;
            try
            {
                agCell1.Workbook.GetLock();
                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                SpreadsheetGear.IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rows; i++)
                {
                    if (isNullOrEmptyRow(cells[i, 0, i, minCols], cols))
                    {
                        continue;
                    }

                    System.Data.DataRow drow = creativeTable.NewRow();
                    drow["des1"] = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Trim() : string.Empty;
                    drow["des2"] = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Trim() : string.Empty;
                    drow["des3"] = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : string.Empty;
                    drow["des4"] = cells[i, 3].Value != null ? cells[i, 3].Value.ToString().Trim() : string.Empty;
                    drow["des5"] = cells[i, 4].Value != null ? cells[i, 4].Value.ToString().Trim() : string.Empty;
                    if (type == OptType.AddUpdate)
                    {
                        if (cells[i, 5].Value != null)
                            drow["url"] = cells[i, 5].Value.ToString().Trim();
                        if (cells[i, 6].Value != null)
                            drow["displayUrl"] = cells[i, 6].Value.ToString().Trim();
                        if (cells[i, 7].Value != null)
                            drow["mobileDestinationUrl"] = cells[i, 7].Value.ToString().Trim();
                        if (cells[i, 8].Value != null)
                            drow["mobileDisplayUrl"] = cells[i, 8].Value.ToString().Trim();
                        if (cells[i, 9].Value != null)
                            drow["pause"] = Convert.ToInt16(getPauseCode(cells[i, 9].Value.ToString().Trim()));
                    }

                    ideaRows.Add(drow);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                ideaRows.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }

            return ideaRows;
        }

        /// <summary>
        /// Same total, succeeded and failed format as the other refresh methods, using the sublink
        /// counters.
        /// </summary>
        private void RefreshDelSublinkCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteSublinkCnt, statistics.SuccessDeleteSublinkCnt, statistics.DeleteSublinkCnt - statistics.SuccessDeleteSublinkCnt);
        }

        /// <summary>
        /// Same format again with the creative counters. For example 5 deletions with 5 successes
        /// show 0 failed.
        /// </summary>
        private void refreshDelIdeaCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteIdeaCnt, statistics.SuccessDeleteIdeaCnt, statistics.DeleteIdeaCnt - statistics.SuccessDeleteIdeaCnt);
        }

        /// <summary>
        /// Must run before any reader, because it sets the tables the rows come from and the repeat
        /// caches the Check*Repeat methods read. It finds the account whose Accname exactly matches
        /// the combo text, case-sensitively, and stops at the first match. If nothing matches,
        /// selectedAccountInfo keeps the value it already had.
        /// </summary>
        private void constructTable()
        {
            selectedAccName = cmb_download_account.Text;
            List<ZallaBexInfo> accList = this.globalData.AccountList;
            foreach (ZallaBexInfo acc in accList)
            {
                if (acc.Accname == cmb_download_account.Text)
                {
                    selectedAccountInfo = acc;
                    break;
                }
            }

            // The tables depend on both the account and setLevel, so calling this again after
            // either one changes replaces all the tables and caches.
            AccountDataConstructor dtStructor = GetDataStructor(selectedAccountInfo, setLevel);
            // The chained assignment makes the form field and localBatch refer to the same
            // DataTable, so rows made from this form's tables share the batch's schema.
            this.planTable = localBatch.PlanTable = dtStructor.Plandt;
            this.unitTable = localBatch.UnitTable = dtStructor.Unitdt;
            this.keywordTable = localBatch.KeywordTable = dtStructor.Keyworddt;
            this.creativeTable = localBatch.IdeaTable = dtStructor.Creativedt;
            this.sublinkTable = localBatch.SublinkTable = dtStructor.Sublinkdt;
            this.phoneTable = localBatch.PhoneTable = dtStructor.Phonedt;
            this.imgTable = localBatch.ImgTable = dtStructor.Imagedt;

            // When the plan or unit DAO object is null, the batch cache keeps whatever value it
            // had before.
            if (dtStructor.PlanDaoDt != null)
                localBatch.PlanCache = dtStructor.PlanDaoDt.PlanCache;
            if (dtStructor.UnitDaoDt != null)
                localBatch.UnitCache = dtStructor.UnitDaoDt.UnitCache;

            // Each repeat cache is built from its DAO object's ErrTable, and a missing DAO gives a
            // null cache, which the Check*Repeat methods treat as "no repeats".
            this.repeatKeywordCache = dtStructor.KeywordDaoDt != null ? GetRepeatKeywordCache(dtStructor.KeywordDaoDt.ErrTable) : null;
            // The raw keyword error table is passed to the batch as well, next to the cache built
            // from it here.
            localBatch.KwRepeatDt = dtStructor.KeywordDaoDt != null ? dtStructor.KeywordDaoDt.ErrTable : null;
            this.repeatUnitCache = dtStructor.UnitDaoDt != null ? GetRepeatUnitCache(dtStructor.UnitDaoDt.ErrTable) : null;
            this.repeatPlanCache = dtStructor.PlanDaoDt != null ? GetRepeatPlanCache(dtStructor.PlanDaoDt.ErrTable) : null;
        }

        /// <summary>
        /// Builds the lower-cased set of plan names from the error table, so rows "Plan A" and
        /// "plan a" collapse into one entry, "plan a". An empty table returns null, not an empty
        /// set.
        /// </summary>
        private HashSet<string> GetRepeatPlanCache(System.Data.DataTable table)
        {
            HashSet<string> repeatCache = null;
            if (table.Rows.Count > 0)
            {
                repeatCache = new HashSet<string>();
                string planName;
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    planName = Convert.ToString(dr["des1"]).ToLower();
                    if (!repeatCache.Contains(planName))
                        repeatCache.Add(planName);
                }
            }
            return repeatCache;
        }

        /// <summary>
        /// Groups lower-cased unit names under lower-cased plan names. Rows (P1, U1), (p1, U2) and
        /// (P2, U1) give {"p1": {"u1", "u2"}, "p2": {"u1"}}. An empty table returns null.
        /// </summary>
        private Dictionary<string, HashSet<string>> GetRepeatUnitCache(System.Data.DataTable table)
        {
            Dictionary<string, HashSet<string>> repeatCache = null;
            if (table.Rows.Count > 0)
            {
                repeatCache = new Dictionary<string, HashSet<string>>();
                string planName, unitName;
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    planName = Convert.ToString(dr["des1"]).ToLower();
                    unitName = Convert.ToString(dr["des2"]).ToLower();

                    if (!repeatCache.ContainsKey(planName))
                    {
                        repeatCache.Add(planName, new HashSet<string>() { unitName });
                    }
                    else
                    {
                        if (!repeatCache[planName].Contains(unitName))
                            repeatCache[planName].Add(unitName);
                    }
                }
            }
            return repeatCache;
        }

        /// <summary>
        /// Builds the plan, group and keyword cache that CheckKeywordRepeat reads. Plan and group
        /// are lower-cased, and the keyword is lower-cased only for Baidu accounts. Rows (P, G,
        /// Shoe) and (p, g, shoe) give one keyword entry on Baidu and two on other engines. An
        /// empty table returns null.
        /// </summary>
        private Dictionary<string, Dictionary<string, HashSet<string>>> GetRepeatKeywordCache(System.Data.DataTable table)
        {
            Dictionary<string, Dictionary<string, HashSet<string>>> repeatCache = null;
            if (table.Rows.Count > 0)
            {
                repeatCache = new Dictionary<string, Dictionary<string, HashSet<string>>>();
                // The engine is looked up once before the loop, using the current combo text, so
                // it must be the same account the keyword import later reads with.
                ZallaBexInfo accInfo = GetAccountInfoByName(cmb_download_account.Text);
                string planName, unitName, keyword;
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    planName = Convert.ToString(dr["des1"]).ToLower();
                    unitName = Convert.ToString(dr["des2"]).ToLower();
                    keyword = accInfo.SE == SE_BAIDU ? Convert.ToString(dr["des3"]).ToLower() : Convert.ToString(dr["des3"]);

                    if (!repeatCache.ContainsKey(planName))
                    {
                        // A new plan also gets its first group and keyword at once, so no plan
                        // entry is ever left with an empty group map.
                        repeatCache.Add(planName, new Dictionary<string, HashSet<string>>());
                        repeatCache[planName].Add(unitName, new HashSet<string>() { keyword });
                    }
                    else
                    {
                        if (!repeatCache[planName].ContainsKey(unitName))
                        {
                            repeatCache[planName].Add(unitName, new HashSet<string>() { keyword });
                        }
                        else
                        {
                            if (!repeatCache[planName][unitName].Contains(keyword))
                                repeatCache[planName][unitName].Add(keyword);
                        }
                    }
                }
            }

            return repeatCache;
        }
    }
}
