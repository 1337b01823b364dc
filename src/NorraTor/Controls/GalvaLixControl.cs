/*
 * Shows a DataTable in a banded DevExpress grid and lets the user filter it and export it to an
 * Excel workbook. Setting DtGalvaLix wraps the table in a DataView, applies SortColumn and binds
 * the view to the grid. Filtering, export and unfiltering all work on that shared view. The filter
 * button collects conditions through FrmFilter, then a background thread joins them into one
 * RowFilter expression and applies it on the UI thread via Invoke. Export copies the current view
 * into a SpreadsheetGear worksheet and replaces the column-name row with captions from
 * GalvaLixHeader, in one or two header rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using NorraTor.Entity;
using NorraTor.Function;
using SpreadsheetGear.Windows.Forms;
using SpreadsheetGear.Data;
using SpreadsheetGear;
using System.Threading;

namespace NorraTor.Controls
{
    public partial class GalvaLixControl : UserControl
    {
        /// <summary>
        /// Columns offered in the filter dialog; this must be set before the filter button is used,
        /// because builtDataTable and setColumnType read its Count.
        /// </summary>
        private List<AGFilterColumn> filterColumnList = null;
        /// <summary>
        /// Conditions from the last accepted filter dialog; they are passed back into the dialog so
        /// earlier conditions show again.
        /// </summary>
        private FilterCollections filterCollections = null;
        /// <summary>
        /// Source table; the unfiltered state is rebuilt from it.
        /// </summary>
        private DataTable dtGalvaLix = null;
        /// <summary>
        /// View bound to the grid; its RowFilter and Sort decide what the grid shows and what
        /// copyDataTable exports.
        /// </summary>
        private DataView dvGalvaLix = null;

        private string exportWorkSheetName = "导出文件";
        /// <summary>
        /// Text last set through LabelTipText; btnUnFilter restores the label to it after
        /// setFilterResult has overwritten it with a count.
        /// </summary>
        private string datanum = string.Empty;
        /// <summary>
        /// Export captions, one entry per top-level column, with optional child captions for a
        /// two-row header.
        /// </summary>
        private List<GalvaLixHeader> galvaLixHeader = null;
        /// <summary>
        /// DataView sort expression applied in init; empty means no sort.
        /// </summary>
        private string sortColumn = string.Empty;
        /// <summary>
        /// Columns dropped from the exported copy only; the grid still shows them.
        /// </summary>
        private List<string> deleteColumnNameList = null;

        /// <summary>
        /// Chunks filled by rebuiltListDataTable.
        /// </summary>
        List<DataTable> _dtAllList = null;

        /// <summary>
        /// Most recent filtering thread; CloseThread aborts it.
        /// </summary>
        Thread workthread = null;

        /// <summary>
        /// Passed to CLFunction.SaveAsExcel as the suggested file name.
        /// </summary>
        private string defaultExportFileName = string.Empty;

        public GalvaLixControl()
        {
            InitializeComponent();
        }

        public BandedGridView Grid
        {
            get
            {
                return this.bandedGridView;
            }
        }

        public List<AGFilterColumn> FilterColumnList
        {
            set
            {
                this.filterColumnList = value;
            }
            get
            {
                return this.filterColumnList;
            }
        }

        /// <summary>
        /// 默认的导出文件名
        /// </summary>
        public string DefaultExportFileName
        {
            set { defaultExportFileName = value; }
            get { return defaultExportFileName; }
        }

        public FilterCollections FilterCollection
        {
            get
            {
                return filterCollections;
            }
            set
            {
                filterCollections = value;
            }
        }

        public DataTable DtGalvaLix
        {
            get
            {
                return dtGalvaLix;
            }
            set
            {
                // Assigning null stores it but leaves the grid bound to the previous view. Set
                // SortColumn before this property, because init reads it at this moment.
                dtGalvaLix = value;
                if (dtGalvaLix != null)
                {
                    init();
                }
            }
        }

        public string ExportWorkSheetName
        {
            get { return exportWorkSheetName; }
            set { exportWorkSheetName = value; }
        }

        public bool BtnExportVisible
        {
            set
            {
                this.btnExport.Visible = value;
            }
            get
            {
                return this.btnExport.Visible;
            }
        }

        public bool BtnExportEnable
        {
            set
            {
                this.btnExport.Enabled = value;
            }
            get
            {
                return this.btnExport.Enabled;
            }
        }

        public string LabelTipText
        {
            set
            {
                datanum = value;
                this.labelTip.Text = value;
            }
            get
            {
                return this.labelTip.Text;
            }
        }

        public List<GalvaLixHeader> GalvaLixHeader
        {
            set
            {
                galvaLixHeader = value;
            }
            get
            {
                return galvaLixHeader;
            }
        }

        public string SortColumn
        {
            set { sortColumn = value; }
            get { return sortColumn; }
        }

        public List<string> DeleteColumnNameList
        {
            set { deleteColumnNameList = value; }
            get { return deleteColumnNameList; }
        }

        public void SetGridNavigatorVisible(bool visible)
        {
            // Marshals to the UI thread so callers on worker threads can toggle the navigator.
            this.Invoke(new MethodInvoker(delegate()
            {
                this.gridControl.UseEmbeddedNavigator = visible;
            }));
        }

        private void init()
        {
            // A fresh view is made on each assignment, so any RowFilter from an earlier filter is
            // dropped.
            dvGalvaLix = new DataView(dtGalvaLix);

            if (sortColumn != string.Empty)
            {
                // Control.Invoke needs the control's handle to exist, so DtGalvaLix must be set
                // after the control has been created.
                this.Invoke(new MethodInvoker(delegate()
                {
                    dvGalvaLix.Sort = sortColumn;
                }));
            }
            setDataSource(dvGalvaLix);
        }

        public void setDataSource(DataView dv)
        {
            // Invoke lets init and filtering run from non-UI threads; the call blocks until the
            // grid is rebound.
            this.Invoke(new MethodInvoker(delegate()
            {
                this.gridControl.DataSource = dv;
            }));
        }

        //筛选数据
        private void filteringData()
        {
            //每条筛选语句之间要用英文状态下的空格区分，否则会出错
            if (filterCollections != null)
            {
                // Each non-empty condition ends with ") " and gets "and" appended, so two
                // conditions give "(A like '%x%') and(B >5) and"; the Substring below cuts the
                // last three characters, leaving "(A like '%x%') and(B >5) ".
                string allRowfilter = string.Empty;
                for (int i = 0; i < filterCollections.Count; i++)
                {
                    Filter filter = filterCollections[i];
                    string filterTemp = filterSql(filter);
                    if (filterTemp != string.Empty)
                    {
                        allRowfilter += filterSql(filter) + "and";
                    }
                }

                // If every filterSql result was empty, the view keeps its previous RowFilter, yet
                // setFilterResult still reports the current count.
                if (dvGalvaLix != null && allRowfilter != string.Empty)
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // RowFilter is set on the UI thread because the view is bound to the grid,
                        // which refreshes when it changes.
                        dvGalvaLix.RowFilter = allRowfilter.Substring(0, allRowfilter.Length - 3);
                    }));
                }

                setFilterResult();
            }
        }

        private void setFilterResult()
        {
            // On the UI thread: shows a message box with the match count, puts the count in
            // labelTip and enables btnUnFilter so the filter can be cleared.
            this.Invoke(new MethodInvoker(delegate()
            {
                int count = dvGalvaLix.Count;
                InfoBox.Show("共筛选到" + count + "条符合条件的数据！");
                labelTip.Text = string.Format("共获取数据{0}条", count);
                btnUnFilter.Enabled = true;
            }));
        }

        private void btnFilter_ControlSelected(object sender)
        {
            // The dialog's column list and type map are rebuilt from FilterColumnList on every
            // click.
            DataTable dtFilter = builtDataTable();
            Dictionary<string, string> columnTypeSettings = setColumnType();
            FrmFilter frmFilter = new FrmFilter(dtFilter);
            frmFilter.FilterCollection = this.filterCollections;
            frmFilter.ColumnTypeSettings = columnTypeSettings;
            // Only OK replaces the stored conditions; cancelling leaves filterCollections and the
            // grid unchanged.
            if (frmFilter.ShowDialog() == DialogResult.OK)
            {
                filterCollections = frmFilter.FilterCollection;
                // Filtering runs on a background thread, which does not keep the process alive at
                // exit; each of its UI steps goes through Invoke.
                workthread = new Thread(new ThreadStart(filteringData));
                workthread.IsBackground = true;
                workthread.Start();
            }
        }

        private DataTable builtDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value", typeof(string));
            dt.Columns.Add("Name", typeof(string));

            // The row with value "-1" is a placeholder entry ahead of the real columns, whose
            // Value is ColumnKey and Name is ColumnCaption.
            dt.Rows.Add(new object[] { "-1", "选择筛选列" });
            for (int i = 0; i < this.FilterColumnList.Count; i++)
            {
                AGFilterColumn afc = this.FilterColumnList[i];
                dt.Rows.Add(new object[] { afc.ColumnKey, afc.ColumnCaption });
            }

            return dt;
        }

        /// <summary>
        /// 设置列对应的类型，以方便条件设置。Key为列名，Value为类型
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> setColumnType()
        {
            // Keyed by caption, not by key; when two columns share a caption, the first one's type
            // wins because later duplicates are skipped.
            Dictionary<string, string> columnTypeSettings = new Dictionary<string, string>();
            for (int i = 0; i < this.FilterColumnList.Count; i++)
            {
                AGFilterColumn afc = this.FilterColumnList[i];
                if (!columnTypeSettings.ContainsKey(afc.ColumnCaption))
                {
                    columnTypeSettings.Add(afc.ColumnCaption, afc.ColumnType);
                }
            }
            return columnTypeSettings;
        }

        private string escapeValue(string value)
        {
            // Doubles single quotes so the value stays inside the quoted literal of a DataView
            // expression, e.g. O'Neil becomes O''Neil; null passes through.
            return value == null ? value : value.Replace("'", "''");
        }

        private string escapeLikeValue(string value)
        {
            // In DataView LIKE patterns * and % are wildcards and brackets enclose literals, so
            // each of these characters is wrapped in brackets and quotes are doubled: "50%"
            // becomes "50[%]", "a'b" becomes "a''b".
            if (value == null) return value;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    sb.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        private string filterSql(Filter filter)
        {
            // Maps one condition to a parenthesised expression ending in a space; "float" columns
            // compare against the raw unquoted value, other types against a quoted, escaped
            // string. An unknown operator returns the empty string, which filteringData skips.
            string sql = string.Empty;
            if (filter.FilterOpr == "CONTAINS")
            {
                sql = "(" + filter.FilterCol + " like '%" + escapeLikeValue(filter.FilterValue) + "%') ";
                return sql;
            }
            if (filter.FilterOpr == "NOTCONTAINS")
            {
                sql = "(" + filter.FilterCol + " not like '%" + escapeLikeValue(filter.FilterValue) + "%') ";
                return sql;
            }
            if (filter.FilterOpr == "BEGINWITH")
            {
                sql = "(" + filter.FilterCol + " like '" + escapeLikeValue(filter.FilterValue) + "%') ";
                return sql;
            }
            if (filter.FilterOpr == "ENDWITH")
            {
                sql = "(" + filter.FilterCol + " like '%" + escapeLikeValue(filter.FilterValue) + "') ";
                return sql;
            }
            if (filter.FilterOpr == "=")
            {
                if (filter.FilterColType == "float")
                {
                    sql = "(" + filter.FilterCol + " =" + filter.FilterValue + ") ";
                }
                else
                {
                    sql = "(" + filter.FilterCol + " ='" + escapeValue(filter.FilterValue) + "') ";
                }
                return sql;
            }
            if (filter.FilterOpr == "<>")
            {
                if (filter.FilterColType == "float")
                {
                    sql = "(" + filter.FilterCol + " <>" + filter.FilterValue + ") ";
                }
                else
                {
                    sql = "(" + filter.FilterCol + " <>'" + escapeValue(filter.FilterValue) + "') ";
                }
                return sql;
            }
            // NULL also matches empty strings, and NOTNULL requires a value that is both non-null
            // and non-empty.
            if (filter.FilterOpr == "NULL")
            {
                sql = "(" + filter.FilterCol + " IS NULL OR " + filter.FilterCol + "='') ";
                return sql;
            }
            if (filter.FilterOpr == "NOTNULL")
            {
                sql = "(" + filter.FilterCol + " IS NOT NULL AND " + filter.FilterCol + "<>'') ";
                return sql;
            }
            if (filter.FilterOpr == ">")
            {
                if (filter.FilterColType == "float")
                {
                    sql = "(" + filter.FilterCol + " >" + filter.FilterValue + ") ";
                }
                else
                {
                    sql = "(" + filter.FilterCol + " >'" + escapeValue(filter.FilterValue) + "') ";
                }
                return sql;
            }
            if (filter.FilterOpr == "<")
            {
                if (filter.FilterColType == "float")
                {
                    sql = "(" + filter.FilterCol + " <" + filter.FilterValue + ") ";
                }
                else
                {
                    sql = "(" + filter.FilterCol + " <'" + escapeValue(filter.FilterValue) + "') ";
                }
                return sql;
            }
            if (filter.FilterOpr == ">=")
            {
                if (filter.FilterColType == "float")
                {
                    sql = "(" + filter.FilterCol + " >=" + filter.FilterValue + ") ";
                }
                else
                {
                    sql = "(" + filter.FilterCol + " >='" + escapeValue(filter.FilterValue) + "') ";
                }
                return sql;
            }
            if (filter.FilterOpr == "<=")
            {
                if (filter.FilterColType == "float")
                {
                    sql = "(" + filter.FilterCol + " <=" + filter.FilterValue + ") ";
                }
                else
                {
                    sql = "(" + filter.FilterCol + " <='" + escapeValue(filter.FilterValue) + "') ";
                }
                return sql;
            }
            return sql;

        }

        //根据数据量重建数据源
        private void rebuiltListDataTable(DataTable dt, int maxCount)
        {
            // Splits dt into tables of at most maxCount rows: 2500 rows with maxCount 1000 give
            // 1000, 1000 and 500. The count reaches 1 before the first check, so a maxCount of 0
            // or less puts every row into one table.
            _dtAllList = new List<DataTable>();
            DataTable temp = dt.Clone();
            int count = 0;
            foreach (DataRow row in dt.Rows)
            {
                temp.ImportRow(row);
                count++;
                if (count == maxCount)
                {
                    // A copy is added because temp is cleared and reused for the next chunk.
                    _dtAllList.Add(temp.Copy());
                    temp.Clear();
                    count = 0;
                }
            }
            // Holds the leftover rows when the total is not a multiple of maxCount; an empty dt
            // yields an empty list.
            if (temp.Rows.Count > 0)
            {
                _dtAllList.Add(temp.Copy());
                temp.Clear();
            }
        }


        private void btnexport_ControlSelected(object sender)
        {
            // Returns silently, with no message, when the data or the captions are missing.
            if (!checkExportData()) return;
            WorkbookView wbview = new WorkbookView();
            // Workbook edits happen between GetLock and ReleaseLock; the save step runs only after
            // release.
            wbview.GetLock();
            IWorksheet worksheet = wbview.ActiveWorksheet;
            // Copies the current view, so the export follows the active filter and sort.
            DataTable dt = copyDataTable();
            worksheet.Cells["A1"].CopyFromDataTable(dt, SetDataFlags.None);
            // CopyFromDataTable writes the DataTable column names into the first row; that row is
            // deleted and a blank one inserted so the captions from GalvaLixHeader replace them.
            worksheet.Cells[0, 0].EntireRow.Delete();
            worksheet.Cells[0, 0].EntireRow.Insert();

            // Only the first header decides the layout. Without child captions, one caption per
            // column is written into row 0. Otherwise child captions go into row 0 and a new row
            // above gets the parent captions.
            if (galvaLixHeader[0].ChildcolsCaption == null || galvaLixHeader[0].ChildcolsCaption.Count == 0)
            {
                builtHeaderBy1(worksheet);
            }
            else
            {
                builtHeaderBy2(worksheet);
                worksheet.Cells[0, 0].EntireRow.Insert();
                // Each parent caption spans as many columns as it has children: with child counts
                // 2 and 3, the first parent merges columns 0–1 and the second 2–4, as start and
                // end advance by each count.
                int start = 0, end = 0;
                for (int i = 0; i < galvaLixHeader.Count; i++)
                {
                    end += galvaLixHeader[i].ChildcolsCaption.Count;
                    worksheet.Cells[0, start].Value = galvaLixHeader[i].ColumnsCaption;
                    worksheet.Cells[0, start, 0, end - 1].Merge();
                    start = end;
                }
            }

            worksheet.Name = exportWorkSheetName;
            // Formatting applies to UsedRange, which covers both the header rows and the data.
            worksheet.UsedRange.Columns.AutoFit();
            worksheet.UsedRange.Borders.LineStyle = LineStyle.Double;
            wbview.ReleaseLock();
            CLFunction.SaveAsExcel(wbview, defaultExportFileName);
        }

        private void builtHeaderBy1(IWorksheet worksheet)
        {
            // Captions are written left to right in list order, so their order must match the
            // exported columns left after deleteColumnNameList is removed.
            int count = 0;
            for (int i = 0; i < galvaLixHeader.Count; i++)
            {
                worksheet.Cells[0, count].Value = galvaLixHeader[i].ColumnsCaption;
                count++;
            }
        }

        private void builtHeaderBy2(IWorksheet worksheet)
        {
            int count = 0;
            int childIndex = 0;
            for (int i = 0; i < galvaLixHeader.Count; i++)
            {
                // A header with a null child list adds no columns to the child-caption row.
                if (galvaLixHeader[i].ChildcolsCaption != null)
                {
                    childIndex = 0;
                    while (childIndex < galvaLixHeader[i].ChildcolsCaption.Count)
                    {
                        worksheet.Cells[0, count].Value = galvaLixHeader[i].ChildcolsCaption[childIndex];
                        count++;
                        childIndex++;
                    }
                }
            }
        }

        private bool checkExportData()
        {
            if (dtGalvaLix == null) return false;
            if (galvaLixHeader == null || galvaLixHeader.Count == 0) return false;
            for (int i = 0; i < galvaLixHeader.Count; i++)
            {
                // An empty caption in any header blocks export; a null caption passes this check.
                if (galvaLixHeader[i].ColumnsCaption == string.Empty) return false;
            }
            return true;
        }

        private DataTable copyDataTable()
        {
            // ToTable makes a separate table, so removing columns does not touch the grid;
            // Columns.Remove throws ArgumentException if a listed name is not in the table.
            DataTable dtCopy = dvGalvaLix.ToTable();
            if (deleteColumnNameList != null)
            {
                for (int i = 0; i < deleteColumnNameList.Count; i++)
                {
                    string columnName = deleteColumnNameList[i];
                    dtCopy.Columns.Remove(columnName);
                }
            }

            return dtCopy;
        }

        private void btnUnFilter_ControlSelected(object sender)
        {
            // A new view over dtGalvaLix replaces the filtered one; it carries neither the
            // RowFilter nor the sort from SortColumn.
            dvGalvaLix = new DataView(dtGalvaLix);
            gridControl.DataSource = dvGalvaLix;
            labelTip.Text = datanum;
            btnUnFilter.Enabled = false;
        }

        public void CloseThread()
        {
            // Aborts only the most recent filtering thread; it does nothing if no filter has run.
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

    }
}
