/*
 * Filters report rows held as string arrays and builds pivot summaries from them, reporting
 * progress through the ProgressbarMethod base. The incoming rows are first copied into a
 * FilterViewerDataSource, so filtering runs on that snapshot and UnDoFilter can hand the
 * unfiltered rows back. The pivot groups rows by their viewerCols values into one-row DataTables
 * and sums the report's sum columns. It then divides average columns by the clicked-row count, or
 * by impressions for the rank column, and fills formula columns as scaled ratios. setFilterStyle
 * marks the filtered columns in a SpreadsheetGear sheet.
 */
using NorraTor.Entity;
using NorraTor.Function;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace NorraTor.DataController
{
    /// <summary>
    /// Callers set the public fields before use: filterCollections and reportSettings for
    /// filtering, and viewerCols and reportSettings for the pivot.
    /// </summary>
    public class CLFilterAndViewer : ProgressbarMethod
    {
        /// <summary>
        /// 筛选数据源
        /// </summary>
        public FilterViewerDataSource dataSource_Filter = null;

        /// <summary>
        /// 透视表数据源
        /// </summary>
        public FilterViewerDataSource dataSource_Viewer = null;

        /// <summary>
        /// Column layout for one pivot group during grouping; after grouping it receives every
        /// group's row and serves as the result table.
        /// </summary>
        DataTable _dtViewerRow = null;
        /// <summary>
        /// Maps a group key (the group-column values, each followed by '_') to a one-row table
        /// holding that group's running totals.
        /// </summary>
        Dictionary<string, DataTable> _viewerResultMap = null;

        /// <summary>
        /// 不允许透视汇总的列
        /// </summary>
        public int[] noViewerCols = null;

        /// <summary>
        /// 允许透视汇总的列
        /// </summary>
        public int[] viewerCols = null;

        /// <summary>
        /// 允许透视汇总的列的名字
        /// </summary>
        public string[] viewerNameCols = null;

        /// <summary>
        /// 报表设置
        /// </summary>
        public ReportSettings reportSettings = null;

        /// <summary>
        /// 筛选条件集合
        /// </summary>
        public FilterCollections filterCollections = null;

        #region 筛选
        /// <summary>
        /// 筛选数据源初始化
        /// </summary>
        /// <param name="dataSourceToSave"></param>
        /// <param name="dataList"></param>
        public void InitDataSource(ref FilterViewerDataSource dataSourceToSave, List<string[]> dataList)
        {
            // A new source replaces the target, and the row arrays are added by reference, so the
            // source holds the same arrays as dataList.
            dataSourceToSave = new FilterViewerDataSource();
            dataSourceToSave.Data.AddRange(dataList.ToArray());
        }

        /// <summary>
        /// 数据筛选
        /// </summary>
        /// <param name="needInitDataSource">是否需要初始化数据源</param>
        /// <param name="dataList">用于进行筛选的数据集合</param>
        /// <returns></returns>
        public List<string[]> DataFilter(bool needInitDataSource , List<string[]> dataList)
        {
            // Without re-initialising, filtering runs on the rows snapshotted by an earlier call,
            // not on dataList.
            if (needInitDataSource)
            {
                InitDataSource(ref dataSource_Filter, dataList);
            }

            // With no rows or no filters, the result is an empty list rather than the input.
            if (dataList == null || dataList.Count == 0 || filterCollections == null || filterCollections.Count == 0)
                return new List<string[]>();
            else
                return DataFilter(reportSettings.VisibleColumns.Count, dataList);
        }

        /// <summary>
        /// 数据筛选
        /// </summary>
        /// <param name="columnCount"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public List<string[]> DataFilter(int columnCount, List<string[]> dataList)
        {
            SetProgressBarMsg("正在遍历筛选条件");
            SetProgressBarValue(8);
            SetProgressBarMsg("正在筛选数据");
            // With 5000 rows, interVal is 100 and the bar gains 1 every 100 rows, 50 in all. With
            // 20 rows, interVal is 0 and each row adds (int)(50/20) = 2.
            int maxCount = dataSource_Filter.Data.Count;
            int interVal = (int)(maxCount / 50.0f);
            int avgUp =(int)( 50.0f / maxCount);
            // The argument list is replaced, and rows are always read from dataSource_Filter.
            dataList = new List<string[]>();
            for (int i = 0; i < dataSource_Filter.Data.Count; i++)
            {
                bool isOK = true;
                // A row is kept only if it passes every filter. A filter whose column isn't a
                // number, or lies beyond the row's end, is skipped rather than failed.
                foreach (Filter filter in filterCollections)
                {
                    int filterCol = -1;
                    if (!int.TryParse(filter.FilterCol, out filterCol))
                        continue;
                    if (filterCol >= dataSource_Filter.Data[i].Length)
                        continue;
                    string filterOpr = filter.FilterOpr;
                    string filterValue = filter.FilterValue;
                    string filterColType = filter.FilterColType;

                    if (!CLFunction.CheckValue(dataSource_Filter.Data[i][filterCol], filterOpr, filterValue, filterColType))
                    {
                        isOK = false;
                        break;
                    }
                }
                if (isOK)
                {
                    // The kept row is copied and cut to the visible column count, so the result
                    // never shares arrays with the source.
                    int length = Math.Min(columnCount, dataSource_Filter.Data[i].Length);
                    string[] data = new string[length];
                    for (int j = 0; j < length; j++)
                    {
                        data[j] = dataSource_Filter.Data[i][j];
                    }
                    dataList.Add(data);
                }
                if (interVal > 0 && (i + 1) % interVal == 0)
                {
                    AddProgressBarValue(1);

                }
                else if (interVal == 0)
                {
                    AddProgressBarValue(avgUp);
                }
            }
            return dataList;
        }

        /// <summary>
        /// 撤销筛选
        /// </summary>
        public List<string[]> UnDoFilter()
        {
            // Returns the snapshot list itself, or null when no filter has initialised it.
            if (dataSource_Filter == null) return null;
            return dataSource_Filter.Data;
        }

        #endregion

        #region 透视表

        public List<string[]> DataViewer(List<string[]> dataList)
        {
            // Without group columns, the pivot result is empty.
            if (viewerCols == null || viewerCols.Length == 0)
                return dataList = new List<string[]>();
            SetProgressBarMsg("正在检测透视条件");
            InitDataSource(ref dataSource_Viewer, dataList);
            initDTViewer(viewerCols);
            _viewerResultMap = new Dictionary<string, DataTable>();
            SetProgressBarValue(8);
            SetProgressBarMsg("正在构造数据");
            for (int i = 0; i < dataSource_Viewer.Data.Count; i++)
            {
                string[] data = dataSource_Viewer.Data[i];
                string key = string.Empty;
                // A row whose group columns hold A and B gets the key "A_B_".
                foreach (int col in viewerCols)
                {
                    int colIndex = col;
                    key += data[colIndex] + "_";
                }
                // A fresh one-row copy of the layout is made for each row but kept only when the
                // key is new; otherwise the stored group table is updated.
                DataTable dtViewerRow = _dtViewerRow.Copy();
                float click = 0;   //重构viewerresult 点击
                float impress = 0;//重构viewerresult 展现
                // Click or impression text that doesn't parse counts as 0.
                float.TryParse(data[reportSettings.ClickCol], out click);
                float.TryParse(data[reportSettings.ImpressCol], out impress);
                //关键词数 Count
                if (!_viewerResultMap.ContainsKey(key))
                {
                    dtViewerRow.Rows.Add();
                    // Count counts only rows with clicks above zero, so an average over it is an
                    // average per clicked row.
                    dtViewerRow.Rows[0]["Count"] = click > 0 ? 1 : 0;
                    dtViewerRow.Rows[0]["ImpressSum"] = impress;
                    foreach (int col in viewerCols)
                    {
                        int colIndex = col;
                        dtViewerRow.Rows[0]["Col_" + colIndex] = data[colIndex];
                    }
                    _viewerResultMap.Add(key, dtViewerRow);
                }
                else
                {
                    dtViewerRow = _viewerResultMap[key];
                    if (click > 0)
                    {
                        dtViewerRow.Rows[0]["Count"] = int.Parse(dtViewerRow.Rows[0]["Count"].ToString()) + 1;
                    }
                    dtViewerRow.Rows[0]["ImpressSum"] = float.Parse(dtViewerRow.Rows[0]["ImpressSum"].ToString()) + impress;
                }
                //常规列
                foreach (Column col in reportSettings.ConstColumns)
                {
                    // Constant columns keep the value from the group's last row.
                    dtViewerRow.Rows[0]["Col_" + col.ColumnIndex] = data[col.ColumnIndex];
                }
                //求和列
                foreach (Column col in reportSettings.SumColumns)
                {
                    float sumValue = 0;
                    float.TryParse(dtViewerRow.Rows[0]["Col_" + col.ColumnIndex].ToString(), out sumValue);
                    float thisValue = 0;
                    float.TryParse(data[col.ColumnIndex], out thisValue);
                    // The rank column is weighted by impressions: ranks 2 and 4 with 100 and 300
                    // impressions sum to 2*100 + 4*300 = 1400. Other sum columns add the raw
                    // value, except columns named in AVGColumns, which add only rows with clicks
                    // to match Count.
                    if (col.ColumnIndex == reportSettings.AVGRankCol)
                        dtViewerRow.Rows[0]["Col_" + col.ColumnIndex] = sumValue + thisValue * impress;
                    else if (reportSettings.SumColumns.Contains(col.ColumnName) && !reportSettings.AVGColumns.Contains(col.ColumnName) 
                        || reportSettings.AVGColumns.Contains(col.ColumnName) && click>0)
                        dtViewerRow.Rows[0]["Col_" + col.ColumnIndex] = sumValue + thisValue;
                }
            }
            // _dtViewerRow has had no rows until this point; it now receives one row per group, in
            // the dictionary's order.
            foreach (DataTable item in _viewerResultMap.Values)
            {
                DataTable dtViewerRow = item;
                _dtViewerRow.ImportRow(dtViewerRow.Rows[0]);
            }
            SetProgressBarValue(18);
            List<string[]> viewerResult = new List<string[]>();
            try
            {
                SetProgressBarMsg("正在透视数据");
                for (int i = 0; i < _dtViewerRow.Rows.Count; i++)
                {
                    // Each result row has one slot per visible column; slots that aren't group,
                    // constant or sum columns stay null.
                    string[] data = new string[reportSettings.VisibleColumns.Count];
                    foreach (int col in viewerCols)
                    {
                        int colIndex = col;
                        data[colIndex] = _dtViewerRow.Rows[i]["Col_" + colIndex].ToString();
                    }
                    foreach (Column col in reportSettings.ConstColumns)
                    {
                        data[col.ColumnIndex] = _dtViewerRow.Rows[i]["Col_" + col.ColumnIndex].ToString();
                    }
                    foreach (Column col in reportSettings.SumColumns)
                    {
                        data[col.ColumnIndex] = _dtViewerRow.Rows[i]["Col_" + col.ColumnIndex].ToString();
                    }
                    viewerResult.Add(data);
                }
                SetProgressBarValue(50);
                foreach (Column col in reportSettings.AVGColumns)
                {
                    for (int i = 0; i < _dtViewerRow.Rows.Count; i++)
                    {
                        float originValue = 0;
                        float count = 0;
                        float.TryParse(viewerResult[i][col.ColumnIndex], out originValue);
                        if (col.ColumnIndex == reportSettings.AVGRankCol)
                            float.TryParse(_dtViewerRow.Rows[i]["ImpressSum"].ToString(), out count);
                        else
                            float.TryParse(_dtViewerRow.Rows[i]["Count"].ToString(), out count); 
                        // Continuing the example, 1400 / 400 impressions gives "3.50". Other
                        // averages divide by Count, and a zero divisor gives "0".
                        viewerResult[i][col.ColumnIndex] = count == 0 ? "0" : ((float)(originValue / count)).ToString("F2");
                    }
                }
                SetProgressBarValue(60);
                foreach (Column col in reportSettings.FormulaColumns)
                {
                    // A formula is two visible column names separated by '/', matched ignoring
                    // case and surrounding spaces; an unknown name skips the column.
                    string[] formula = col.CalculateFormula.ToUpper().Trim().Split('/');
                    int upColumn = colToNum(formula[0]);
                    int downColumn = colToNum(formula[1]);
                    if (upColumn == -1 || downColumn == -1)
                        continue;
                    for (int i = 0; i < viewerResult.Count; i++)
                    {
                        float upValue = 0;
                        float downValue = 0;
                        float.TryParse(viewerResult[i][upColumn], out upValue);
                        float.TryParse(viewerResult[i][downColumn], out downValue);
                        // With TimesValue 100, an upper value of 5 and a lower value of 200, the
                        // cell is "2.50"; a lower value of 0 gives "0".
                        viewerResult[i][col.ColumnIndex] = downValue == 0 ? "0" : ((float)(col.TimesValue * upValue / downValue)).ToString("F2");
                    }
                }
                SetProgressBarValue(80);
            }
            catch
            {
                // An exception here returns the rows built so far.
                return viewerResult;
            }
            return viewerResult;
        }

        /// <summary>
        /// Maps a visible column name to its ColumnIndex by comparing trimmed lower-case text;
        /// returns -1 when there are no settings or no match.
        /// </summary>
        int colToNum(string colName)
        {
            if (reportSettings == null)
                return -1;
            foreach (Column item in reportSettings.VisibleColumns)
            {
                if (item.ColumnName.ToLower().Trim() == colName.ToLower().Trim())
                    return item.ColumnIndex;
            }
            return -1;
        }

        /// <summary>
        /// 设置摘要页筛选样式
        /// </summary>
        /// <param name="wbvDataResult">工作簿</param>
        /// <param name="isheet">工作表</param>
        public void setFilterStyle(WorkbookView  wbvDataResult, int isheet)
        {
            // The workbook lock is held for all edits and released in finally, even if a cell
            // access throws.
            wbvDataResult.GetLock();
            try
            {
                if (filterCollections != null)
                {
                    int filterCol = -1;
                    foreach (Filter filter in filterCollections)
                    {
                        filterCol = -1;
                        if (!int.TryParse(filter.FilterCol, out filterCol))
                            continue;

                        // The suffix is added only once, with the header text taken from sheet 0;
                        // the cell is then painted royal blue.
                        if (!wbvDataResult.ActiveWorkbook.Worksheets[isheet].Cells[0, filterCol].Value.ToString().EndsWith("(筛)"))
                            wbvDataResult.ActiveWorkbook.Worksheets[isheet].Cells[0, filterCol].Value = wbvDataResult.ActiveWorkbook.Worksheets[0].Cells[0, filterCol].Value.ToString() + "(筛)";
                        wbvDataResult.ActiveWorkbook.Worksheets[isheet].Cells[0, filterCol].Interior.Color = Color.RoyalBlue;
                    }
                }
            }
            finally
            {
                wbvDataResult.ReleaseLock();
            }
        }

        public string GetViewColNames()
        {
            string tempstring = string.Empty;
            // Shows the first group name, the first two joined with '、', or the first two followed
            // by '……' when there are more; empty when there are none.
            if (viewerNameCols.Length == 1)
            {
                tempstring = viewerNameCols[0].ToString();
            }
            else if (viewerNameCols.Length == 2)
            {
                tempstring = viewerNameCols[0].ToString()+"、";
                tempstring += viewerNameCols[1].ToString();
            }
            else if (viewerNameCols.Length > 2)
            {
                    tempstring = tempstring + viewerNameCols[0].ToString() + "、";
                    tempstring += viewerNameCols[1].ToString();
                    tempstring += "……";
            }
            return tempstring;
        }

        void initDTViewer(int[] viewerCol)
        {
            // Adds Count, ImpressSum and one Col_<index> column per group, constant and sum
            // column. An index appearing in two of these lists would repeat a column name, which
            // DataTable rejects.
            _dtViewerRow = new DataTable();
            _dtViewerRow.Columns.Add("Count", typeof(int));
            _dtViewerRow.Columns.Add("ImpressSum", typeof(int));
            foreach (int col in viewerCol)
            {
                int colIndex = col;
                _dtViewerRow.Columns.Add("Col_" + colIndex);
            }
            foreach (Column col in reportSettings.ConstColumns)
            {
                _dtViewerRow.Columns.Add("Col_" + col.ColumnIndex);
            }
            foreach (Column col in reportSettings.SumColumns)
            {
                _dtViewerRow.Columns.Add("Col_" + col.ColumnIndex);
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the rows that a filter or pivot works on; Data starts as an empty list, so rows can be
    /// appended at once.
    /// </summary>
    public class FilterViewerDataSource
    {
        string[] header = null;
        List<string[]> data = new List<string[]>();

        public FilterViewerDataSource() { }

        public string[] Header
        {
            get { return header; }
            set { header = value; }
        }

        public List<string[]> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
