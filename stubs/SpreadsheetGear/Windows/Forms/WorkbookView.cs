// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use. The view is a DataGridView in virtual mode over the
// active sheet (a person types into its cells), with one button a sheet below it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    /// <summary>
    /// Keeps a virtual-mode grid in step with the workbook's active sheet under one shared lock,
    /// where edits, selection, column widths and scrolling flow from the grid into the sheet and
    /// each outermost ReleaseLock queues a redraw; SpreadsheetGear's own view does much more than
    /// these few behaviours.
    /// </summary>
    public class WorkbookView : UserControl
    {
        private const int MinimumRows = 100;
        private const int MinimumColumns = 26;
        private const int SpareRows = 50;
        private const int SpareColumns = 5;
        private readonly object sync = new object();
        private readonly DataGridView grid = new DataGridView();
        private readonly ToolStrip sheetTabs = new ToolStrip();
        private readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        private int lockDepth;
        private Workbook workbook;
        private Range selection;
        private Worksheet shownSheet;
        private int frozenRows;
        private bool syncing;
        private bool refreshQueued;

        public WorkbookView()
        {
            this.workbook = (Workbook)Factory.GetWorkbook();
            this.grid.Dock = DockStyle.Fill;
            this.grid.VirtualMode = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowHeadersWidth = 56;
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.CellValueNeeded += this.grid_CellValueNeeded;
            this.grid.CellValuePushed += this.grid_CellValuePushed;
            this.grid.CellEndEdit += this.grid_CellEndEdit;
            this.grid.CellFormatting += this.grid_CellFormatting;
            this.grid.CellPainting += this.grid_CellPainting;
            this.grid.SelectionChanged += this.grid_SelectionChanged;
            this.grid.RowHeaderMouseClick += this.grid_RowHeaderMouseClick;
            this.grid.ColumnHeaderMouseClick += this.grid_ColumnHeaderMouseClick;
            this.grid.CellMouseDown += this.grid_CellMouseDown;
            this.grid.ColumnWidthChanged += this.grid_ColumnWidthChanged;
            this.grid.Scroll += this.grid_Scroll;
            this.grid.KeyDown += this.grid_KeyDown;
            this.grid.RowPostPaint += this.grid_RowPostPaint;
            this.grid.DataError += this.grid_DataError;
            this.sheetTabs.Dock = DockStyle.Bottom;
            this.sheetTabs.GripStyle = ToolStripGripStyle.Hidden;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.sheetTabs);
            this.grid.BringToFront();
        }

        public event CellEndEditEventHandler CellEndEdit;

        public event ShowErrorEventHandler ShowError;

        public event RangeSelectionChangedEventHandler RangeSelectionChanged;

        // The view has no explorers, designer or background calculation; these designer settings are kept only.
        public bool AllowChartExplorer { get; set; }

        public bool AllowRangeExplorer { get; set; }

        public bool AllowShapeExplorer { get; set; }

        public bool AllowWorkbookDesigner { get; set; }

        public bool AllowWorkbookExplorer { get; set; }

        public bool BackgroundCalculation { get; set; }

        /// <summary>The designer's saved workbook state; kept, not read: the view starts with a new workbook.</summary>
        public string WorkbookSetState { get; set; }

        public IWorkbook ActiveWorkbook
        {
            get { return this.workbook; }
            set
            {
                this.workbook = (Workbook)value;
                this.selection = null;
                this.RefreshView();
            }
        }

        public IWorksheet ActiveWorksheet
        {
            get { return this.workbook.Active; }
        }

        /// <summary>The index of the shown sheet.</summary>
        public int ActiveTabIndex
        {
            get { return this.workbook.Active.Index; }
        }

        /// <summary>The selected cells of the shown sheet (A1 when nothing is selected yet).</summary>
        public IRange RangeSelection
        {
            get
            {
                if (this.selection == null || this.selection.Sheet != this.workbook.Active)
                {
                    this.selection = new Range(this.workbook.Active, new Area(0, 0, 0, 0));
                }
                return this.selection;
            }
            set
            {
                this.selection = (Range)value;
                if (this.selection.Sheet != this.workbook.Active) this.selection.Sheet.Select();
                if (this.IsHandleCreated && !this.InvokeRequired && this.shownSheet == this.selection.Sheet) this.ShowSelection();
                this.RefreshView();
            }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set
            {
                base.ContextMenuStrip = value;
                this.grid.ContextMenuStrip = value;
            }
        }

        /// <summary>Takes the workbook for this thread; other threads wait. Calls nest.</summary>
        public void GetLock()
        {
            Monitor.Enter(this.sync);
            this.lockDepth++;
        }

        /// <summary>Gives the workbook back; the last release shows what changed.</summary>
        public void ReleaseLock()
        {
            bool last = --this.lockDepth == 0;
            Monitor.Exit(this.sync);
            if (last) this.RefreshView();
        }

        /// <summary>Ends the edit under way, keeping what was typed.</summary>
        public void EndEdit()
        {
            this.grid.EndEdit();
        }

        /// <summary>Puts the selection on the clipboard as tab-separated text.</summary>
        public void Copy()
        {
            Range range = (Range)this.RangeSelection;
            Area a = range.Areas[0], used = range.Sheet.Used();
            StringBuilder text = new StringBuilder();
            for (int r = a.R1; r <= Math.Min(a.R2, used.R2); r++)
            {
                if (r > a.R1) text.Append("\r\n");
                for (int c = a.C1; c <= Math.Min(a.C2, used.C2); c++)
                {
                    if (c > a.C1) text.Append('\t');
                    text.Append(range.Sheet.GetText(r, c));
                }
            }
            if (text.Length > 0) Clipboard.SetText(text.ToString());
        }

        /// <summary>Copies the selection, then empties its cells.</summary>
        public void Cut()
        {
            if (this.RefusedOnProtectedSheet()) return;
            this.Copy();
            ((Range)this.RangeSelection).ClearContents();
            this.RefreshView();
        }

        /// <summary>Writes the clipboard's tab-separated text from the selection's first cell on, as if typed.</summary>
        public void Paste()
        {
            if (this.RefusedOnProtectedSheet() || !Clipboard.ContainsText()) return;
            Range range = (Range)this.RangeSelection;
            string[] lines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split('\t');
                for (int j = 0; j < fields.Length; j++)
                {
                    if (range.Row + i < Worksheet.MaxRows && range.Column + j < Worksheet.MaxColumns)
                    {
                        range.Sheet.SetTypedValue(range.Row + i, range.Column + j, fields[j]);
                    }
                }
            }
            this.RefreshView();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.RefreshView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Font font in this.fonts.Values) font.Dispose();
                this.fonts.Clear();
            }
            base.Dispose(disposing);
        }

        private bool RefusedOnProtectedSheet()
        {
            // Every change on a protected sheet is refused here, while SpreadsheetGear, like
            // Excel, still lets a person change cells whose Locked format is turned off.
            if (!this.workbook.Active.ProtectContents) return false;
            this.OnShowError("The cell is on a protected sheet, so the change is not valid.");
            return true;
        }

        private void OnShowError(string message)
        {
            ShowErrorEventArgs args = new ShowErrorEventArgs(message);
            if (this.ShowError != null) this.ShowError(this, args);
            if (!args.Handled) MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Shows the workbook again, soon, on the view's own thread.</summary>
        private void RefreshView()
        {
            if (!this.IsHandleCreated || this.refreshQueued || this.lockDepth > 0 && Monitor.IsEntered(this.sync)) return;
            this.refreshQueued = true;
            this.BeginInvoke(new MethodInvoker(this.RefreshGrid));
        }

        private void RefreshGrid()
        {
            this.refreshQueued = false;
            if (!Monitor.TryEnter(this.sync)) return;
            try
            {
                this.syncing = true;
                Worksheet sheet = this.workbook.Active;
                this.ShowSheetTabs(sheet);
                Area used = sheet.Used();
                int columns = Math.Max(MinimumColumns, used.C2 + 1 + SpareColumns);
                int rows = Math.Max(MinimumRows, used.R2 + 1 + SpareRows);
                if (sheet == this.shownSheet)
                {
                    columns = Math.Max(columns, this.grid.ColumnCount);
                    rows = Math.Max(rows, this.grid.RowCount);
                }
                while (this.grid.ColumnCount > columns) this.grid.Columns.RemoveAt(this.grid.ColumnCount - 1);
                this.AddColumns(columns);
                for (int c = 0; c < columns; c++)
                {
                    int width = Math.Max(2, (int)(sheet.GetColumnWidth(c) * 7 + 5));
                    if (this.grid.Columns[c].Width != width) this.grid.Columns[c].Width = width;
                }
                if (this.grid.RowCount != rows) this.grid.RowCount = rows;
                int frozen = sheet.Window.FreezePanes ? Math.Min(sheet.Window.SplitRows, rows - 1) : 0;
                if (frozen != this.frozenRows)
                {
                    for (int r = 0; r < Math.Min(rows, Math.Max(frozen, this.frozenRows)); r++) this.grid.Rows[r].Frozen = r < frozen;
                    this.frozenRows = frozen;
                }
                this.grid.ReadOnly = sheet.ProtectContents;
                if (sheet.Window.ScrollPending)
                {
                    sheet.Window.ScrollPending = false;
                    this.grid.FirstDisplayedScrollingRowIndex = Math.Min(rows - 1, Math.Max(frozen, sheet.Window.ScrollRow));
                    this.grid.FirstDisplayedScrollingColumnIndex = Math.Min(columns - 1, sheet.Window.ScrollColumn);
                }
                if (sheet != this.shownSheet || this.selection == null || this.selection.Sheet != sheet)
                {
                    this.shownSheet = sheet;
                    this.ShowSelection();
                }
                this.grid.Invalidate();
            }
            catch (InvalidOperationException)
            {
                // The grid refuses changes while it commits an edit; the next release shows them.
            }
            finally
            {
                this.syncing = false;
                Monitor.Exit(this.sync);
            }
        }

        private void ShowSheetTabs(Worksheet active)
        {
            List<Worksheet> sheets = this.workbook.Sheets;
            if (this.sheetTabs.Items.Count != sheets.Count || sheets.Where((s, i) => this.sheetTabs.Items[i].Text != s.Name || this.sheetTabs.Items[i].Tag != s).Any())
            {
                this.sheetTabs.Items.Clear();
                foreach (Worksheet sheet in sheets)
                {
                    ToolStripButton button = new ToolStripButton(sheet.Name);
                    button.Tag = sheet;
                    button.Click += this.sheetTab_Click;
                    this.sheetTabs.Items.Add(button);
                }
            }
            foreach (ToolStripButton button in this.sheetTabs.Items) button.Checked = button.Tag == active;
        }

        private void sheetTab_Click(object sender, EventArgs e)
        {
            this.GetLock();
            Worksheet sheet = (Worksheet)((ToolStripButton)sender).Tag;
            if (this.workbook.Sheets.Contains(sheet)) sheet.Select();
            this.ReleaseLock();
        }

        private static string ColumnName(int column)
        {
            string name = string.Empty;
            for (column++; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private void ShowSelection()
        {
            bool wasSyncing = this.syncing;
            this.syncing = true;
            this.grid.ClearSelection();
            foreach (Area a in ((Range)this.RangeSelection).Areas)
            {
                for (int r = a.R1; r <= Math.Min(a.R2, this.grid.RowCount - 1); r++)
                {
                    for (int c = a.C1; c <= Math.Min(a.C2, this.grid.ColumnCount - 1); c++) this.grid[c, r].Selected = true;
                }
            }
            this.syncing = wasSyncing;
        }

        /// <summary>The grid's selected cells as one block, or one area a cell when they form no block.</summary>
        private Range SelectionFromGrid()
        {
            Worksheet sheet = this.workbook.Active;
            List<DataGridViewCell> cells = this.grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            if (cells.Count == 0 && this.grid.CurrentCell != null) cells.Add(this.grid.CurrentCell);
            if (cells.Count == 0) return new Range(sheet, new Area(0, 0, 0, 0));
            Area box = new Area(cells.Min(c => c.RowIndex), cells.Min(c => c.ColumnIndex), cells.Max(c => c.RowIndex), cells.Max(c => c.ColumnIndex));
            if (cells.Count == box.Rows * box.Columns) return new Range(sheet, box);
            return new Range(sheet, cells.Select(c => new Area(c.RowIndex, c.ColumnIndex, c.RowIndex, c.ColumnIndex)).ToArray());
        }

        private void SelectWhole(Range range)
        {
            this.selection = range;
            this.ShowSelection();
            this.OnRangeSelectionChanged();
        }

        private void OnRangeSelectionChanged()
        {
            if (this.RangeSelectionChanged != null) this.RangeSelectionChanged(this, new RangeSelectionChangedEventArgs(this.RangeSelection));
        }

        private Font GetFont(string name, double size)
        {
            string key = name + "|" + size;
            Font font;
            if (!this.fonts.TryGetValue(key, out font))
            {
                font = new Font(name, (float)size);
                this.fonts[key] = font;
            }
            return font;
        }

        private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!Monitor.TryEnter(this.sync)) return;
            try
            {
                e.Value = this.workbook.Active.GetText(e.RowIndex, e.ColumnIndex);
            }
            finally
            {
                Monitor.Exit(this.sync);
            }
        }

        private void grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.RefusedOnProtectedSheet()) return;
            this.GetLock();
            try
            {
                this.workbook.Active.SetTypedValue(e.RowIndex, e.ColumnIndex, Convert.ToString(e.Value));
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.CellEndEdit != null)
            {
                this.CellEndEdit(this, new CellEndEditEventArgs(new Range(this.workbook.Active, new Area(e.RowIndex, e.ColumnIndex, e.RowIndex, e.ColumnIndex))));
            }
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !Monitor.TryEnter(this.sync)) return;
            try
            {
                Worksheet sheet = this.workbook.Active;
                object interior = sheet.GetStyle(e.RowIndex, e.ColumnIndex, Style.InteriorColor);
                if (interior != null) e.CellStyle.BackColor = (Color)interior;
                e.CellStyle.Font = this.GetFont(
                    sheet.GetStyle(e.RowIndex, e.ColumnIndex, Style.FontName) as string ?? Worksheet.DefaultFontName,
                    (double?)sheet.GetStyle(e.RowIndex, e.ColumnIndex, Style.FontSize) ?? Worksheet.DefaultFontSize);
                object value = sheet.GetValue(e.RowIndex, e.ColumnIndex);
                if (value is double || value is DateTime) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            finally
            {
                Monitor.Exit(this.sync);
            }
        }

        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !Monitor.TryEnter(this.sync)) return;
            try
            {
                Worksheet sheet = this.workbook.Active;
                LineStyle line = (LineStyle?)sheet.GetStyle(e.RowIndex, e.ColumnIndex, Style.BorderLineStyle) ?? LineStyle.None;
                if (line == LineStyle.None) return;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                Color color = (Color?)sheet.GetStyle(e.RowIndex, e.ColumnIndex, Style.BorderColor) ?? Color.Black;
                using (Pen pen = new Pen(color))
                {
                    Rectangle box = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                    e.Graphics.DrawRectangle(pen, box);
                    if (line == LineStyle.Double) e.Graphics.DrawRectangle(pen, Rectangle.Inflate(box, -2, -2));
                }
                e.Handled = true;
            }
            finally
            {
                Monitor.Exit(this.sync);
            }
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            if (this.syncing) return;
            this.selection = this.SelectionFromGrid();
            this.OnRangeSelectionChanged();
        }

        /// <summary>A row header selects the whole row; with Shift, the rows from the selection's first row.</summary>
        private void grid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            int first = (Control.ModifierKeys & Keys.Shift) != 0 ? this.RangeSelection.Row : e.RowIndex;
            this.SelectWhole(new Range(this.workbook.Active, new Area(first, 0, e.RowIndex, Worksheet.MaxColumns - 1)));
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            int first = (Control.ModifierKeys & Keys.Shift) != 0 ? this.RangeSelection.Column : e.ColumnIndex;
            this.SelectWhole(new Range(this.workbook.Active, new Area(0, first, Worksheet.MaxRows - 1, e.ColumnIndex)));
        }

        /// <summary>A right click outside the selection selects the clicked cell, which the context menu then acts on.</summary>
        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!this.grid[e.ColumnIndex, e.RowIndex].Selected) this.grid.CurrentCell = this.grid[e.ColumnIndex, e.RowIndex];
        }

        private void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.syncing) return;
            lock (this.sync)
            {
                this.workbook.Active.ColumnWidths[e.Column.Index] = Math.Max(0, (e.Column.Width - 5) / 7.0);
            }
        }

        /// <summary>Scrolling near the end adds rows (or columns), so a person can go on typing.</summary>
        private void grid_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.syncing) return;
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && this.grid.FirstDisplayedScrollingRowIndex + this.grid.DisplayedRowCount(true) >= this.grid.RowCount - 1)
            {
                this.grid.RowCount = Math.Min(Worksheet.MaxRows, this.grid.RowCount + MinimumRows);
            }
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && this.grid.FirstDisplayedScrollingColumnIndex + this.grid.DisplayedColumnCount(true) >= this.grid.ColumnCount - 1)
            {
                this.syncing = true;
                this.AddColumns(Math.Min(Worksheet.MaxColumns, this.grid.ColumnCount + MinimumColumns));
                this.syncing = false;
            }
            this.workbook.Active.Window.Scrolled(Math.Max(0, this.grid.FirstDisplayedScrollingRowIndex), Math.Max(0, this.grid.FirstDisplayedScrollingColumnIndex));
        }

        private void AddColumns(int columns)
        {
            while (this.grid.ColumnCount < columns)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.HeaderText = ColumnName(this.grid.ColumnCount);
                this.grid.Columns.Add(column);
            }
        }

        /// <summary>The view's own KeyDown handlers come first; Delete empties the selection, Ctrl+C/X/V copy, cut and paste.</summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
            if (e.Handled) return;
            switch (e.KeyData)
            {
                case Keys.Delete:
                    if (this.RefusedOnProtectedSheet()) break;
                    this.GetLock();
                    ((Range)this.RangeSelection).ClearContents();
                    this.ReleaseLock();
                    break;
                case Keys.Control | Keys.C:
                    this.Copy();
                    break;
                case Keys.Control | Keys.X:
                    this.Cut();
                    break;
                case Keys.Control | Keys.V:
                    this.Paste();
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, this.grid.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.grid.RowHeadersDefaultCellStyle.Font ?? this.grid.Font, header,
                this.grid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            this.OnShowError(e.Exception.Message);
        }
    }
}
