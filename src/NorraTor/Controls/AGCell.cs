/*
 * Hosts a SpreadsheetGear WorkbookView inside a user control and treats row 0 of the active sheet
 * as a fixed header built from a column-name array and an optional width array. Most editing
 * paths, such as cut, insert, delete, end of cell edit and file open, call InitWorkbookFormat
 * again whenever they may have touched row 0, so the header text and styling are rebuilt. Every
 * read or write of the workbook is wrapped in GetLock/ReleaseLock on the view. The right-click
 * menu sends each command by the menu item's Tag to private helpers. Public methods cover sorting
 * below the header, clearing data, bulk loading from DataTables, sheet protection and saving, with
 * saves briefly unprotecting the active sheet.
 */
namespace NorraTor.Controls
{
    using NorraTor.Entity;
    using NorraTor.Function;
    using SpreadsheetGear;
    using SpreadsheetGear.Data;
    using SpreadsheetGear.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using SortKey = SpreadsheetGear.SortKey;

    public class AGCell : UserControl
    {
        /// <summary>
        /// Font family applied to all cells of the initial sheet in the constructor and of each
        /// sheet added through AddWorkbookSheet.
        /// </summary>
        private const string FONT_NAME = "微软雅黑";
        private AGCellEidtedEventHandler agCellEidted;
        private ContextMenuStrip contextMenuStripright_hand;
        private IContainer components = null;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem insertrowToolStripMenuItem;
        private ToolStripMenuItem delrowToolStripMenuItem;
        private ToolStripMenuItem findandreplacetoolStripMenuItem;
        /// <summary>
        /// Point size used together with FONT_NAME for the same sheets.
        /// </summary>
        private double fontSize = 9.25;
        private WorkbookView wbv;
        private ToolStripMenuItem sortascToolStripMenuItem;
        private ToolStripMenuItem sortdescToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem delcolumnToolStripMenuItem;
        private ToolStripMenuItem addcolumntoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Header texts last passed to InitWorkSheetFormat; the reformat calls after cut, paste,
        /// insert, delete, file open and header edits reuse this array, so it stays null until a
        /// format is first applied.
        /// </summary>
        private string[] agCellFormat = null;
        /// <summary>
        /// Column widths stored alongside agCellFormat; index i sets the width of column i and may
        /// be shorter or longer than the header array.
        /// </summary>
        private double[] agCellFormatWidth = null;
        /// <summary>
        /// Zero-based column whose single-cell clicks open a path from linkFileNameDic; -1 matches
        /// no real column, so no link is opened.
        /// </summary>
        private int linkColumn = -1;
        /// <summary>
        /// Maps a zero-based sheet row to the path handed to explorer when that row's cell in
        /// linkColumn is clicked alone.
        /// </summary>
        private Dictionary<int, string> linkFileNameDic = new Dictionary<int, string>();
        private bool delAsWholeRow = false;
        /// <summary>
        /// Explicit add/remove accessors that combine and remove handlers on the agCellEidted
        /// delegate field.
        /// </summary>
        public event AGCellEidtedEventHandler AGCellEidted
        {
            add
            {
                this.agCellEidted = (AGCellEidtedEventHandler)Delegate.Combine(this.agCellEidted, value);
            }
            remove
            {
                this.agCellEidted = (AGCellEidtedEventHandler)Delegate.Remove(this.agCellEidted, value);
            }
        }
        /// <summary>
        /// Builds the designer layout, then styles the first sheet's fonts under the view lock
        /// before hooking CellEndEdit, so the styling itself does not run the header handler.
        /// </summary>
        public AGCell()
        {
            this.InitializeComponent();
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.ActiveWorksheet.Cells.Font.Name = FONT_NAME;
            this.wbv.ActiveWorkbook.ActiveWorksheet.Cells.Font.Size = this.fontSize;
            this.wbv.ReleaseLock();
            this.wbv.CellEndEdit += new CellEndEditEventHandler(this.wbv_CellEndEdit);
        }
        public WorkbookView Workbook
        {
            get
            {
                return this.wbv;
            }
        }
        /// <summary>
        /// Column index compared with the clicked cell in wbv_RangeSelectionChanged; set it
        /// together with LinkFileNameDic.
        /// </summary>
        public int LinkColumn
        {
            get
            {
                return this.linkColumn;
            }
            set
            {
                this.linkColumn = value;
            }
        }
        /// <summary>
        /// Replacing the dictionary takes effect on the next selection change, because the handler
        /// reads this field each time.
        /// </summary>
        public Dictionary<int, string> LinkFileNameDic
        {
            get
            {
                return this.linkFileNameDic;
            }
            set
            {
                this.linkFileNameDic = value;
            }
        }
        /// <summary>
        /// Setting this only stores the array; the sheet is restyled when InitWorkSheetFormat or
        /// InitWorkbookFormat next runs.
        /// </summary>
        public string[] AGCellFormat
        {
            get
            {
                return this.agCellFormat;
            }
            set
            {
                this.agCellFormat = value;
            }
        }
        public double[] AGCellFormatWidth
        {
            get
            {
                return this.agCellFormatWidth;
            }
            set
            {
                this.agCellFormatWidth = value;
            }
        }

        public bool DelAsWholeRow
        {
            get
            {
                return this.delAsWholeRow;
            }
            set
            {
                this.delAsWholeRow = value;
            }
        }
        /// <summary>
        /// Appends a separator to whatever strip the view currently uses as its context menu and
        /// returns it so the caller can move or remove it.
        /// </summary>
        public ToolStripSeparator AddToolStripSeparator()
        {
            ToolStripSeparator toolStripMenuItem = new ToolStripSeparator();
            toolStripMenuItem.Name = "toolStripSeparator1";
            this.wbv.ContextMenuStrip.Items.Add(toolStripMenuItem);
            return toolStripMenuItem;
        }

        /// <summary>
        /// Appends a menu item whose Tag is the given tag; the item-click handler lowercases the
        /// Tag and acts only on the built-in tags, so other tags get no action from that switch.
        /// </summary>
        public ToolStripMenuItem AddcontextMenuStripright(string text, string tag)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = "toolStripMenuItem1_" + tag;
            item.Size = new Size(0x20, 0x13);
            item.Text = text;
            item.Tag = tag;
            this.wbv.ContextMenuStrip.Items.Add(item);
            return item;
        }
        /// <summary>
        /// Adds a worksheet and gives it the same font as the first sheet; header formatting is not
        /// applied here.
        /// </summary>
        public void AddWorkbookSheet(string sheetName)
        {
            this.wbv.GetLock();
            SpreadsheetGear.IWorksheet worksheet = this.wbv.ActiveWorkbook.Worksheets.Add();
            worksheet.Name = sheetName;
            worksheet.Cells.Font.Name = FONT_NAME;
            worksheet.Cells.Font.Size = this.fontSize;
            this.wbv.ReleaseLock();
        }
        /// <summary>
        /// Deletes the sheet at the zero-based index only when that index is below the sheet count
        /// and more than one sheet exists, so the workbook always keeps at least one sheet.
        /// </summary>
        public void DeleteWorkbookSheet(int isheet)
        {
            this.wbv.GetLock();
            if ((this.wbv.ActiveWorkbook.Worksheets.Count > isheet) && (this.wbv.ActiveWorkbook.Worksheets.Count > 1))
            {
                this.wbv.ActiveWorkbook.Worksheets[isheet].Delete();
            }
            this.wbv.ReleaseLock();
        }
        /// <summary>
        /// Replaces the view's workbook with the chosen .xlsx or .xls file, scrolls its active
        /// sheet to the top-left, and then restores the stored header on the first tab.
        /// </summary>
        public void OpenFile(int sheet, int columns)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.wbv.GetLock();
                try
                {
                    // Loading happens after the lock is taken, and the finally block releases it
                    // even when the file cannot be read; a load error still leaves this method
                    // through the exception.
                    IWorkbook workbook = Factory.GetWorkbook(dialog.FileName, CultureInfo.CurrentCulture);
                    this.wbv.ActiveWorkbook = workbook;
                    this.wbv.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollColumn = 0;
                    this.wbv.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollRow = 0;
                }
                finally
                {
                    this.wbv.ReleaseLock();
                }
                // Runs outside the lock because InitWorkbookFormat takes the lock itself.
                this.InitWorkbookFormat(agCellFormat, agCellFormatWidth);
            }
        }
        /// <summary>
        /// Selects the named sheet first so the following call works on it; the header is still
        /// applied only if that sheet sits at tab index 0.
        /// </summary>
        public void InitWorkbookFormat(string sheetName, string[] format, double[] formatWidth)
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.Worksheets[sheetName].Select();
            this.wbv.ReleaseLock();
            this.InitWorkbookFormat(format, formatWidth);
        }
        /// <summary>
        /// Applies the header only while the first tab is active, so header rebuilds triggered by
        /// edits on other sheets are skipped.
        /// </summary>
        public void InitWorkbookFormat(string[] format, double[] formatWidth)
        {
            if (this.wbv.ActiveTabIndex != 0) return;
            this.InitWorkSheetFormat(format, formatWidth);
        }
        /// <summary>
        /// Selects the named sheet and formats it whatever its tab position, unlike the
        /// InitWorkbookFormat overload.
        /// </summary>
        public void InitWorkSheetFormat(string sheetName, string[] format, double[] formatWidth)
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.Worksheets[sheetName].Select();
            this.wbv.ReleaseLock();
            this.InitWorkSheetFormat(format, formatWidth);
        }
        /// <summary>
        /// Rebuilds row 0 of the active sheet from format and stores both arrays for later reformat
        /// calls; a null format changes nothing and keeps the arrays stored before.
        /// </summary>
        public void InitWorkSheetFormat(string[] format, double[] formatWidth)
        {
            if (format != null)
            {
                this.agCellFormat = format;
                this.agCellFormatWidth = formatWidth;
                try
                {
                    this.wbv.GetLock();
                    // Row 0 is cleared first so header cells left from a longer earlier format do
                    // not remain.
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].EntireRow.Clear();
                    for (int i = 0; i < format.Length; i++)
                    {
                        this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, i].Value = format[i];
                    }
                    if (formatWidth != null)
                    {
                        for (int j = 0; j < formatWidth.Length; j++)
                        {
                            this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, j].EntireColumn.ColumnWidth = formatWidth[j];
                        }
                    }
                    // Grey fill and double borders cover columns 0 to format.Length - 1; for
                    // example a 5-name format styles the cells from A1 to E1.
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Interior.Color = System.Drawing.Color.FromArgb(0xe1, 0xe1, 0xe1);
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Borders.LineStyle = LineStyle.Double;
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Borders.Color = System.Drawing.Color.FromArgb(150, 150, 150);
                    // Turns on filtering for the sheet, then freezes the first row so the header
                    // stays visible while scrolling.
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();
                    this.wbv.ActiveWorkbook.ActiveWorksheet.WindowInfo.SplitRows = 1;
                    this.wbv.ActiveWorkbook.ActiveWorksheet.WindowInfo.FreezePanes = true;
                }
                catch (Exception exception)
                {
                    // Errors are logged rather than raised, so a caller gets no signal when
                    // formatting fails.
                    CLLog.Error("执行设置输入数据格式功能时发生错误！", exception);
                }
                finally
                {
                    this.wbv.ReleaseLock();
                }
            }
        }
        /// <summary>
        /// Sorts the active sheet's data rows by the column of the current selection, starting at
        /// row 1 so the header stays in place.
        /// </summary>
        public void SortData(bool Ascending)
        {
            try
            {
                this.wbv.GetLock();
                // A sheet with one used row holds only the header, so there is nothing to sort.
                if (this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount > 1)
                {
                    // TextAsNumbers makes numeric text sort as numbers rather than as strings.
                    SortKey key = new SortKey(this.wbv.RangeSelection.Column, Ascending ? SpreadsheetGear.SortOrder.Ascending : SpreadsheetGear.SortOrder.Descending, SortDataOption.TextAsNumbers);
                    // The range runs from row 1 to UsedRange.RowCount - 1 across
                    // UsedRange.ColumnCount columns; with 6 used rows and 4 columns it covers rows
                    // 1 to 5, columns 0 to 3.
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[1, 0, this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1, this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.ColumnCount - 1].Sort(SortOrientation.Rows, true, new SortKey[] { key });
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行数据排序功能时发生错误！", exception);
            }
            finally
            {
                this.wbv.ReleaseLock();
            }
        }


        /// <summary>
        /// Same as the selection-based sort, but the key column is given as a zero-based index.
        /// </summary>
        public void SortData(int col, bool Ascending)
        {
            try
            {
                this.wbv.GetLock();
                if (this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount > 1)
                {
                    SortKey key = new SortKey(col, Ascending ? SpreadsheetGear.SortOrder.Ascending : SpreadsheetGear.SortOrder.Descending, SortDataOption.TextAsNumbers);
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[1, 0, this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1, this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.ColumnCount - 1].Sort(SortOrientation.Rows, true, new SortKey[] { key });
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行数据排序功能时发生错误！", exception);
            }
            finally
            {
                this.wbv.ReleaseLock();
            }
        }

        /// <summary>
        /// Builds one key per listed column, all in the same direction; the order of cols sets key
        /// priority.
        /// </summary>
        public void SortData(int[] cols, bool Ascending)
        {
            try
            {
                this.wbv.GetLock();
                if (this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount > 1)
                {
                    SortKey[] keys = new SortKey[cols.Length];
                    for (int i = 0; i < cols.Length; i++)
                    {
                        keys[i] = new SortKey(cols[i], Ascending ? SpreadsheetGear.SortOrder.Ascending : SpreadsheetGear.SortOrder.Descending, SortDataOption.TextAsNumbers);
                    }
                    this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[1, 0, this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1, this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.ColumnCount - 1].Sort(SortOrientation.Rows, true, keys);
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行数据排序功能时发生错误！", exception);
            }
            finally
            {
                this.wbv.ReleaseLock();
            }
        }
        /// <summary>
        /// Sorts the sheet at the given index whether or not it is the active one, using the same
        /// header-skipping range.
        /// </summary>
        public void SortData(int sheet, int[] cols, bool Ascending)
        {
            try
            {
                this.wbv.GetLock();
                if (this.wbv.ActiveWorkbook.Worksheets[sheet].UsedRange.RowCount > 1)
                {
                    SortKey[] keys = new SortKey[cols.Length];
                    for (int i = 0; i < cols.Length; i++)
                    {
                        keys[i] = new SortKey(cols[i], Ascending ? SpreadsheetGear.SortOrder.Ascending : SpreadsheetGear.SortOrder.Descending, SortDataOption.TextAsNumbers);
                    }
                    this.wbv.ActiveWorkbook.Worksheets[sheet].Cells[1, 0, this.wbv.ActiveWorkbook.Worksheets[sheet].UsedRange.RowCount - 1, this.wbv.ActiveWorkbook.Worksheets[sheet].UsedRange.ColumnCount - 1].Sort(SortOrientation.Rows, true, keys);
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行数据排序功能时发生错误！", exception);
            }
            finally
            {
                this.wbv.ReleaseLock();
            }
        }

        /// <summary>
        /// Deletes every row from 1 to the last used row so only the header survives; the sheet is
        /// unprotected first and left unprotected afterwards.
        /// </summary>
        public void EmptyWorkbookView(int sheet)
        {
            try
            {
                this.wbv.GetLock();
                if (this.wbv.ActiveWorkbook.Worksheets[sheet].ProtectContents)
                {
                    this.wbv.ActiveWorkbook.Worksheets[sheet].Unprotect(null);
                }
                if (this.wbv.ActiveWorkbook.Worksheets[sheet].UsedRange.RowCount >= 2)
                {
                    this.wbv.ActiveWorkbook.Worksheets[sheet].Cells[1, 0, this.wbv.ActiveWorkbook.Worksheets[sheet].UsedRange.RowCount - 1, this.wbv.ActiveWorkbook.Worksheets[sheet].UsedRange.ColumnCount - 1].EntireRow.Delete();
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行清空输入的数据功能时发生错误！", exception);
            }
            finally
            {
                this.wbv.ReleaseLock();
            }
        }

        /// <summary>
        /// Reports true when the active sheet has at most the header row; if reading the used range
        /// throws, the error is logged and false is returned.
        /// </summary>
        public bool IsEmptyWorkbookView()
        {
            try
            {
                this.wbv.GetLock();
                if (this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount < 2)
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行IsEmptyWorkbookView功能时发生错误！", exception);
            }
            finally
            {
                this.wbv.ReleaseLock();
            }
            return false;
        }
        public void SaveAsExcel()
        {
            this.SaveAsExcel(string.Empty);
        }
        /// <summary>
        /// Shows a save dialog with four filters whose order matches formatArray, saves the
        /// workbook and logs rather than raises save errors.
        /// </summary>
        public void SaveAsExcel(string fileName)
        {
            FileFormat[] formatArray;
            // The slots follow the filter order: 0 .xlsx, 2 .txt as Unicode text, 3 .xlsm; slot 1
            // is not assigned here and keeps the enum's default value.
            FileFormat[] formatArray2 = new FileFormat[4];
            formatArray2[0] = FileFormat.OpenXMLWorkbook;
            formatArray2[2] = FileFormat.UnicodeText;
            formatArray2[3] = FileFormat.OpenXMLWorkbookMacroEnabled;
            formatArray = formatArray2;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|文本(*.txt)|*.txt|XLSM(*.xlsm)|*.xlsm";


            dialog.FileName = fileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // An existing file that cannot be opened for writing, for example one held open by
                // another program, stops the save with a message.
                if (!this.checkFile(dialog.FileName))
                {
                    InfoBox.Show("文件正在被使用，请先关闭文件！");
                    return;
                }
                // The protection state is captured before unprotecting so it can be restored after
                // the save.
                bool wasProtected = this.IsProtected();
                this.UnProtectWorkbook();
                try
                {
                    this.wbv.GetLock();
                    // FilterIndex is 1-based; choosing the third filter (.txt) gives index 2 and
                    // saves as UnicodeText.
                    this.wbv.ActiveWorkbook.SaveAs(dialog.FileName, formatArray[dialog.FilterIndex - 1]);
                }
                catch (Exception exception)
                {
                    CLLog.Error("保存到Excel时发生错误！", exception);
                }
                finally
                {
                    this.wbv.ReleaseLock();
                }
                if (wasProtected)
                {
                    this.ProtectWorkbook();
                }
            }

        }

        /// <summary>
        /// Saves without a dialog to savepath plus a backslash plus fileName and extendName, asking
        /// before replacing an existing file.
        /// </summary>
        public void SaveAsExcel(string fileName, string extendName, string savepath)
        {
            FileFormat[] formatArray;
            FileFormat[] formatArray2 = new FileFormat[4];
            formatArray2[0] = FileFormat.OpenXMLWorkbook;
            formatArray2[2] = FileFormat.UnicodeText;
            formatArray2[3] = FileFormat.OpenXMLWorkbookMacroEnabled;
            formatArray = formatArray2;
            string str = savepath + @"\" + fileName + extendName;
            int index = 0;
            // The extension picks the formatArray slot; any extension not listed leaves index 0
            // and saves in the OpenXMLWorkbook format under the given name.
            switch (extendName)
            {
                case ".xlsx":
                    index = 0;
                    break;
                case ".xls":
                    index = 1;
                    break;
                case ".txt":
                    index = 2;
                    break;
                case ".xlsm":
                    index = 3;
                    break;
            }
            if (!this.checkFile(str))
            {
                InfoBox.Show("文件正在被使用，请先关闭文件！");
            }
            else
            {
                if (File.Exists(str))
                {
                    if (MessageBox.Show("文件" + fileName + extendName + "已存在，是否要替换？", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                bool wasProtected = this.IsProtected();
                this.UnProtectWorkbook();
                try
                {
                    this.wbv.GetLock();
                    this.wbv.ActiveWorkbook.SaveAs(str, formatArray[index]);
                }
                catch (Exception exception)
                {
                    CLLog.Error("保存到Excel时发生错误！", exception);
                }
                finally
                {
                    this.wbv.ReleaseLock();
                }
                if (wasProtected)
                {
                    this.ProtectWorkbook();
                }
            }
        }
        /// <summary>
        /// Same dialog-driven save as SaveAsExcel, except the third filter and slot 2 write CSV
        /// instead of Unicode text.
        /// </summary>
        public void SaveAsExcel2(string fileName)
        {
            FileFormat[] formatArray;
            FileFormat[] formatArray2 = new FileFormat[4];
            formatArray2[0] = FileFormat.OpenXMLWorkbook;
            formatArray2[2] = FileFormat.CSV;
            formatArray2[3] = FileFormat.OpenXMLWorkbookMacroEnabled;
            formatArray = formatArray2;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|CSV(*.csv)|*.csv|XLSM(*.xlsm)|*.xlsm";
            dialog.FileName = fileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (!this.checkFile(dialog.FileName))
                {
                    InfoBox.Show("文件正在被使用，请先关闭文件！");
                    return;
                }
                bool wasProtected = this.IsProtected();
                this.UnProtectWorkbook();
                try
                {
                    this.wbv.GetLock();
                    this.wbv.ActiveWorkbook.SaveAs(dialog.FileName, formatArray[dialog.FilterIndex - 1]);
                }
                catch (Exception exception)
                {
                    CLLog.Error("保存到Excel时发生错误！", exception);
                }
                finally
                {
                    this.wbv.ReleaseLock();
                }
                if (wasProtected)
                {
                    this.ProtectWorkbook();
                }
            }
        }
        /// <summary>
        /// Writes each table below the header through Invoke, so each block runs on the control's
        /// thread; table i starts at row i * maxCountOfOneDT + 1.
        /// </summary>
        public void CopyFromDataTable(List<DataTable> data, int maxCountOfOneDT)
        {
            for (int i = 0; i < data.Count; i++)
            {
                // With maxCountOfOneDT = 1000, table 0 lands at row 1 and table 1 at row 1001, so
                // each table must hold at most that many rows or the next block overwrites its
                // tail.
                base.Invoke(new Action<int, int, DataTable>(this.CopyFromDataTable), new object[] { (i * maxCountOfOneDT) + 1, 0, data[i] });
                System.Threading.Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Copies the table's values with their top-left at (row, col) and without a header row, so
        /// DataTable column names never reach the sheet.
        /// </summary>
        public void CopyFromDataTable(int row, int col, DataTable data)
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[row, col].CopyFromDataTable(data, SetDataFlags.NoColumnHeaders);
            this.wbv.ReleaseLock();
        }
        public void SetAGCellAutoFit()
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.Columns.AutoFit();
            this.wbv.ReleaseLock();
        }
        /// <summary>
        /// Protects the active sheet and also detaches the context menu from the view, so none of
        /// the right-click commands are shown while protected.
        /// </summary>
        public void ProtectWorkbook()
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.ActiveWorksheet.Protect(null);
            this.wbv.ContextMenuStrip = null;
            this.wbv.ReleaseLock();
        }
        public bool IsProtected()
        {
            this.wbv.GetLock();
            bool protectContents = this.wbv.ActiveWorkbook.ActiveWorksheet.ProtectContents;
            this.wbv.ReleaseLock();
            return protectContents;
        }
        /// <summary>
        /// Unprotects the active sheet only if it is protected; the context menu detached by
        /// ProtectWorkbook is not reattached here.
        /// </summary>
        public void UnProtectWorkbook()
        {
            this.wbv.GetLock();
            if (this.wbv.ActiveWorkbook.ActiveWorksheet.ProtectContents)
            {
                this.wbv.ActiveWorkbook.ActiveWorksheet.Unprotect(null);
            }
            this.wbv.ReleaseLock();
        }

        /// <summary>
        /// Returns true when the file does not exist or can be opened for writing; the handle is
        /// closed at once, so only access is tested.
        /// </summary>
        private bool checkFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                FileStream stream;
                try
                {
                    stream = System.IO.File.OpenWrite(fileName);
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                catch (Exception exception)
                {
                    CLLog.Error(string.Format("{0} can not be readed.", fileName), exception);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns tab-separated clipboard text into a DataTable whose width is the widest line;
        /// blank lines are dropped by RemoveEmptyEntries.
        /// </summary>
        private DataTable getDataFromClipboard()
        {
            string clipboardText = System.Windows.Forms.Clipboard.GetText();
            string[] lines = clipboardText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int length = 0;
            List<string[]> rows = new List<string[]>();
            foreach (string line in lines)
            {
                // Text "a\tb\r\nc" gives rows {a, b} and {c}; the table gets 2 columns and the
                // short row leaves its second column empty.
                string[] item = line.Split(new char[] { '\t' });
                if (length < item.Length)
                {
                    length = item.Length;
                }
                rows.Add(item);
            }
            DataTable table = this.initDT(length);
            foreach (string[] cells in rows)
            {
                table.Rows.Add(cells);
            }
            return table;
        }
        /// <summary>
        /// Column names col0, col1 and so on only satisfy DataTable; they are never written to the
        /// sheet.
        /// </summary>
        private DataTable initDT(int colCount)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < colCount; i++)
            {
                table.Columns.Add("col" + i.ToString());
            }
            return table;
        }


        /// <summary>
        /// Centres the dialog over the parent form and makes it an owned window; with no parent
        /// form the dialog keeps its default position and owner.
        /// </summary>
        private void setFrmFindAndReplaceLocation(FrmFindAndReplace findandreplace)
        {
            if (this.ParentForm != null)
            {
                Point location = this.ParentForm.Location;
                // Parent at (100, 50) sized 800x600 with a 400x200 dialog gives x = 100 - (200 -
                // 400) = 300 and y = 50 + (300 - 100) = 250.
                int x = location.X - ((int)((0.5f * findandreplace.Width) - (0.5f * this.ParentForm.Width)));
                int y = location.Y + ((int)((0.5f * this.ParentForm.Height) - (0.5f * findandreplace.Height)));
                findandreplace.Location = new Point(x, y);
                this.ParentForm.AddOwnedForm(findandreplace);
            }
        }

        /// <summary>
        /// Selects the given rectangle, cuts it, then rebuilds the header if the rectangle's top or
        /// bottom row is row 0.
        /// </summary>
        private void CutRange(int col1, int row1, int col2, int row2)
        {
            this.wbv.GetLock();
            this.wbv.RangeSelection = this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[row1, col1, row2, col2];
            this.wbv.Cut();
            this.wbv.ReleaseLock();
            if ((row1 == 0) || (row2 == 0))
            {
                this.InitWorkbookFormat(agCellFormat, agCellFormatWidth);
            }
        }
        /// <summary>
        /// Selects the given rectangle and copies it; nothing changes on the sheet, so no reformat
        /// follows.
        /// </summary>
        private void CopyRange(int col1, int row1, int col2, int row2)
        {
            this.wbv.GetLock();
            this.wbv.RangeSelection = this.wbv.ActiveWorkbook.ActiveWorksheet.Cells[row1, col1, row2, col2];
            this.wbv.Copy();
            this.wbv.ReleaseLock();
        }
        /// <summary>
        /// Inserts a full row above startrow on the given sheet; inserting at row 0 pushes the
        /// header down, so the header is then rebuilt in row 0.
        /// </summary>
        private void InsertRow(int startrow, int sheeti)
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.Worksheets[sheeti].Cells[startrow, 0].EntireRow.Insert();
            this.wbv.ReleaseLock();
            if (startrow == 0)
            {
                this.InitWorkbookFormat(agCellFormat, agCellFormatWidth);
            }
        }
        /// <summary>
        /// A new column shifts header cells to the right, so the header is rebuilt after every
        /// column insert.
        /// </summary>
        private void InsertColumn(int startcolumn, int sheeti)
        {
            this.wbv.GetLock();
            this.wbv.ActiveWorkbook.Worksheets[sheeti].Cells[0, startcolumn].EntireColumn.Insert();
            this.wbv.ReleaseLock();
            InitWorkbookFormat(agCellFormat, agCellFormatWidth);
        }
        /// <summary>
        /// Uses the view's own paste and then rebuilds the header.
        /// </summary>
        private void Paste()
        {
            this.wbv.GetLock();
            this.wbv.Paste();
            this.wbv.ReleaseLock();
            this.InitWorkbookFormat(agCellFormat, agCellFormatWidth);
        }
        /// <summary>
        /// Reads only the top-left cell of the selection, then pastes clipboard text there as plain
        /// values; the header is not rebuilt afterwards.
        /// </summary>
        private void PasteTextFromClipBoard()
        {
            this.wbv.GetLock();
            IRange range = this.wbv.RangeSelection;
            int col = range.Column;
            int row = range.Row;
            this.wbv.ReleaseLock();
            DataTable table = this.getDataFromClipboard();
            // Called after the lock is released because CopyFromDataTable takes the lock itself.
            this.CopyFromDataTable(row, col, table);
        }

        /// <summary>
        /// Deletes the entire rows of the current selection; the coordinates only decide whether
        /// row 0 was involved and the header must be rebuilt.
        /// </summary>
        private void DeleteRow(int col1, int row1, int col2, int row2)
        {
            this.wbv.GetLock();
            // A selection made of several separate areas is refused with a message, and the lock
            // is released before returning.
            if (wbv.RangeSelection.AreaCount > 1)
            {
                InfoBox.Show("当选择区域同时包含整行（或整列）单元格及单元格区域时，此命令无效。要么选定整行或整列，要么选定单元格区域。");
                wbv.ReleaseLock();
                return;
            }
            this.wbv.RangeSelection.EntireRow.Delete();
            this.wbv.ReleaseLock();
            if ((row1 == 0) || (row2 == 0))
            {
                this.InitWorkbookFormat(agCellFormat, agCellFormatWidth);
            }
        }
        /// <summary>
        /// Deletes the entire columns of a single-area selection and always rebuilds the header,
        /// since headers shift left.
        /// </summary>
        private void DeleteColumn()
        {
            this.wbv.GetLock();
            if (wbv.RangeSelection.AreaCount > 1)
            {
                InfoBox.Show("当选择区域同时包含整行（或整列）单元格及单元格区域时，此命令无效。要么选定整行或整列，要么选定单元格区域。");
                wbv.ReleaseLock();
                return;
            }
            this.wbv.RangeSelection.EntireColumn.Delete();
            this.wbv.ReleaseLock();
            this.InitWorkbookFormat(agCellFormat, agCellFormatWidth);
        }

        /// <summary>
        /// Opens the find-and-replace window modeless on the same view, so it acts on the live
        /// workbook.
        /// </summary>
        public void FindAndReplace()
        {
            FrmFindAndReplace findandreplace = new FrmFindAndReplace(wbv);
            setFrmFindAndReplaceLocation(findandreplace);
            findandreplace.Show();
        }
        /// <summary>
        /// Shows only the row commands for whole-row selections and only the column commands for
        /// whole-column selections, all four otherwise, and opens a linked file on a single-cell
        /// click.
        /// </summary>
        private void wbv_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            this.addcolumntoolStripMenuItem.Visible = this.delcolumnToolStripMenuItem.Visible = this.delrowToolStripMenuItem.Visible = this.insertrowToolStripMenuItem.Visible = true;
            this.wbv.GetLock();
            if (this.wbv.RangeSelection.IsEntireRows)
            {
                this.addcolumntoolStripMenuItem.Visible = this.delcolumnToolStripMenuItem.Visible = false;
                this.delrowToolStripMenuItem.Visible = this.insertrowToolStripMenuItem.Visible = true;
            }
            else if (this.wbv.RangeSelection.IsEntireColumns)
            {
                this.delrowToolStripMenuItem.Visible = this.insertrowToolStripMenuItem.Visible = false;
                this.addcolumntoolStripMenuItem.Visible = this.delcolumnToolStripMenuItem.Visible = true;
            }
            IRange range = this.wbv.RangeSelection;
            int col = -1, row = -1;
            // Only a single-cell selection sets col and row; for larger selections they stay -1
            // and no link opens.
            if (range.CellCount == 1)
            {
                col = range.Column;
                row = range.Row;
            }
            this.wbv.ReleaseLock();

            if (col != -1 && col == linkColumn)  //点击超链接对应列
            {
                if (linkFileNameDic.ContainsKey(row))
                {
                    // The path is wrapped in quotes so explorer receives paths containing spaces
                    // as one argument.
                    Process.Start(new ProcessStartInfo("explorer", "\"" + linkFileNameDic[row] + "\""));
                }
            }
        }

        /// <summary>
        /// Reads the selection bounds and sheet index under the lock and releases it before
        /// dispatching, because each helper takes the lock on its own.
        /// </summary>
        private void contextMenuStripright_hand_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.wbv.GetLock();
            IRange range = this.wbv.RangeSelection;
            int col1 = range.Column;
            int row1 = range.Row;
            // Bounds are inclusive; a selection starting at B3 with 2 columns and 4 rows gives
            // col1 1, row1 2, col2 2, row2 5.
            int col2 = range.Column + range.ColumnCount - 1;
            int row2 = range.Row + range.RowCount - 1;
            int sheeti = this.wbv.ActiveWorkbook.ActiveSheet.Index;
            this.wbv.ReleaseLock();

            switch (e.ClickedItem.Tag.ToString().ToLower())
            {
                case "sortasc":
                case "sortdesc":
                    // Both sort tags share one branch; the item's text decides the direction, so
                    // the ascending item must keep the text set in InitializeComponent.
                    SortData(e.ClickedItem.Text == "升序排列");
                    break;
                case "cut":
                    CutRange(col1, row1, col2, row2);
                    break;
                case "copy":
                    CopyRange(col1, row1, col2, row2);
                    break;
                case "paste":
                    // Paste goes through the clipboard-text path, so only text values are placed,
                    // not cell formatting.
                    PasteTextFromClipBoard();
                    break;
                case "insertrow":
                    InsertRow(row1, sheeti);
                    break;
                case "delrow":
                    DeleteRow(col1, row1, col2, row2);
                    break;
                case "addcolumn":
                    InsertColumn(col1, sheeti);
                    break;
                case "delcolumn":
                    DeleteColumn();
                    break;
                case "findandreplace":
                    FindAndReplace();
                    break;
            }
        }
        /// <summary>
        /// After an edit in row 0 the stored format is written back, which overwrites the typed
        /// header text; edits in other rows are left alone.
        /// </summary>
        private void wbv_CellEndEdit(object sender, CellEndEditEventArgs e)
        {
            int row = e.ActiveCell.Row;
            int col = e.ActiveCell.Column;
            if (row > 0) return;
            InitWorkbookFormat(agCellFormat, agCellFormatWidth);
        }

        /// <summary>
        /// Replaces the view's messages containing "invalid" or "not valid" with a short notice and
        /// a log entry; other errors keep the view's default handling.
        /// </summary>
        private void wbv_ShowError(object sender, ShowErrorEventArgs e)
        {
            if ((e.Message.ToLower().Contains("invalid") || e.Message.ToLower().Contains("not valid")))
            {
                CLLog.Error("wbv_ShowError(" + e.Message + ")");
                InfoBox.Show("操作不合法！");
                e.Handled = true;
            }
        }
        /// <summary>
        /// Ctrl+V is taken over so keyboard paste matches the menu paste and inserts plain
        /// clipboard text.
        /// </summary>
        private void wbv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.V))
            {
                PasteTextFromClipBoard();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks ShowError, KeyDown and RangeSelectionChanged here, while CellEndEdit is hooked in
        /// the constructor; Ctrl+X, Ctrl+C and Ctrl+F are real menu shortcuts, but paste only shows
        /// "Ctrl+V" and relies on wbv_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AGCell));
            this.wbv = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.contextMenuStripright_hand = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sortascToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortdescToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.insertrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addcolumntoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delcolumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.findandreplacetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripright_hand.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbv
            // 
            this.wbv.AllowChartExplorer = false;
            this.wbv.AllowRangeExplorer = false;
            this.wbv.AllowShapeExplorer = false;
            this.wbv.AllowWorkbookDesigner = false;
            this.wbv.AllowWorkbookExplorer = false;
            this.wbv.BackgroundCalculation = false;
            this.wbv.ContextMenuStrip = this.contextMenuStripright_hand;
            this.wbv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbv.Location = new System.Drawing.Point(0, 0);
            this.wbv.Name = "wbv";
            this.wbv.Size = new System.Drawing.Size(890, 507);
            this.wbv.TabIndex = 7;
            this.wbv.WorkbookSetState = resources.GetString("wbv.WorkbookSetState");
            this.wbv.ShowError += new SpreadsheetGear.Windows.Forms.ShowErrorEventHandler(this.wbv_ShowError);
            this.wbv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wbv_KeyDown);
            this.wbv.RangeSelectionChanged += new SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventHandler(this.wbv_RangeSelectionChanged);
            // 
            // contextMenuStripright_hand
            // 
            this.contextMenuStripright_hand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortascToolStripMenuItem,
            this.sortdescToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator2,
            this.insertrowToolStripMenuItem,
            this.addcolumntoolStripMenuItem,
            this.delrowToolStripMenuItem,
            this.delcolumnToolStripMenuItem,
            this.toolStripSeparator3,
            this.findandreplacetoolStripMenuItem});
            this.contextMenuStripright_hand.Name = "contextMenuStrip1";
            this.contextMenuStripright_hand.Size = new System.Drawing.Size(175, 242);
            this.contextMenuStripright_hand.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripright_hand_ItemClicked);
            // 
            // sortascToolStripMenuItem
            // 
            this.sortascToolStripMenuItem.Name = "sortascToolStripMenuItem";
            this.sortascToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.sortascToolStripMenuItem.Tag = "sortasc";
            this.sortascToolStripMenuItem.Text = "升序排列";
            // 
            // sortdescToolStripMenuItem
            // 
            this.sortdescToolStripMenuItem.Name = "sortdescToolStripMenuItem";
            this.sortdescToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.sortdescToolStripMenuItem.Tag = "sortdesc";
            this.sortdescToolStripMenuItem.Text = "降序排列";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.cutToolStripMenuItem.Tag = "cut";
            this.cutToolStripMenuItem.Text = "剪切";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.copyToolStripMenuItem.Tag = "copy";
            this.copyToolStripMenuItem.Text = "复制";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.pasteToolStripMenuItem.Tag = "paste";
            this.pasteToolStripMenuItem.Text = "粘贴";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
            // 
            // insertrowToolStripMenuItem
            // 
            this.insertrowToolStripMenuItem.Name = "insertrowToolStripMenuItem";
            this.insertrowToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.insertrowToolStripMenuItem.Tag = "insertrow";
            this.insertrowToolStripMenuItem.Text = "增加行";
            // 
            // addcolumntoolStripMenuItem
            // 
            this.addcolumntoolStripMenuItem.Name = "addcolumntoolStripMenuItem";
            this.addcolumntoolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.addcolumntoolStripMenuItem.Tag = "addcolumn";
            this.addcolumntoolStripMenuItem.Text = "增加列";
            // 
            // delrowToolStripMenuItem
            // 
            this.delrowToolStripMenuItem.Name = "delrowToolStripMenuItem";
            this.delrowToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.delrowToolStripMenuItem.Tag = "delrow";
            this.delrowToolStripMenuItem.Text = "删除行";
            // 
            // delcolumnToolStripMenuItem
            // 
            this.delcolumnToolStripMenuItem.Name = "delcolumnToolStripMenuItem";
            this.delcolumnToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.delcolumnToolStripMenuItem.Tag = "delcolumn";
            this.delcolumnToolStripMenuItem.Text = "删除列";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
            // 
            // findandreplacetoolStripMenuItem
            // 
            this.findandreplacetoolStripMenuItem.Name = "findandreplacetoolStripMenuItem";
            this.findandreplacetoolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.findandreplacetoolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.findandreplacetoolStripMenuItem.Tag = "findandreplace";
            this.findandreplacetoolStripMenuItem.Text = "查找与替换";
            // 
            // AGCell
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.wbv);
            this.Name = "AGCell";
            this.Size = new System.Drawing.Size(890, 507);
            this.contextMenuStripright_hand.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
