// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use. A sheet keeps its cells in a dictionary; a format is
// looked up on the cell, then its column, then its row, then the sheet.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    /// <summary>
    /// Unlike SpreadsheetGear, this stub has no formulas. SetTypedValue stores text that begins
    /// with "=" as plain text, where SpreadsheetGear would enter it as a formula and calculate it.
    /// </summary>
    internal sealed class Worksheet : IWorksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;
        internal const double DefaultColumnWidth = 8.43;
        internal const string DefaultFontName = "Arial";
        internal const double DefaultFontSize = 10;
        internal const string DefaultDateFormat = "yyyy-mm-dd hh:mm:ss";

        internal readonly Workbook Workbook;
        internal readonly Dictionary<long, Cell> CellMap = new Dictionary<long, Cell>();
        internal readonly Dictionary<int, Style> RowStyles = new Dictionary<int, Style>();
        internal readonly Dictionary<int, Style> ColumnStyles = new Dictionary<int, Style>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly List<Area> Merges = new List<Area>();
        internal readonly WindowInfo Window = new WindowInfo();
        internal Style SheetStyle = new Style();
        internal Area? Filter;
        internal int Version;
        private string password;
        private bool protectContents;
        private int boundsVersion = -1;
        private Area bounds;

        internal Worksheet(Workbook workbook, string name)
        {
            this.Workbook = workbook;
            this.Name = name;
        }

        public string Name { get; set; }

        public int Index
        {
            get { return this.Workbook.Sheets.IndexOf(this); }
        }

        public IRange Cells
        {
            get { return new Range(this, new Area(0, 0, MaxRows - 1, MaxColumns - 1)); }
        }

        public IRange UsedRange
        {
            get { return new Range(this, this.Used()); }
        }

        public IWorksheetWindowInfo WindowInfo
        {
            get { return this.Window; }
        }

        public bool ProtectContents
        {
            get { return this.protectContents; }
        }

        public void Protect(string password)
        {
            this.protectContents = true;
            this.password = password;
        }

        public void Unprotect(string password)
        {
            if (this.protectContents && !string.IsNullOrEmpty(this.password) && this.password != password)
            {
                throw new InvalidOperationException("The password is not valid.");
            }
            this.protectContents = false;
            this.password = null;
        }

        public void Select()
        {
            this.Workbook.Active = this;
        }

        public void Delete()
        {
            List<Worksheet> sheets = this.Workbook.Sheets;
            if (sheets.Count == 1) throw new InvalidOperationException("A workbook must keep one worksheet.");
            int index = sheets.IndexOf(this);
            sheets.RemoveAt(index);
            if (this.Workbook.Active == this) this.Workbook.Active = sheets[Math.Min(index, sheets.Count - 1)];
        }

        internal static long Key(int row, int column)
        {
            return ((long)row << 14) | (long)column;
        }

        internal static int RowOf(long key)
        {
            return (int)(key >> 14);
        }

        internal static int ColumnOf(long key)
        {
            return (int)(key & (MaxColumns - 1));
        }

        /// <summary>The block from the first to the last row and column holding a cell; A1 on an empty sheet.</summary>
        internal Area Used()
        {
            if (this.boundsVersion != this.Version)
            {
                if (this.CellMap.Count == 0)
                {
                    this.bounds = new Area(0, 0, 0, 0);
                }
                else
                {
                    int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
                    foreach (long key in this.CellMap.Keys)
                    {
                        int r = RowOf(key), c = ColumnOf(key);
                        r1 = Math.Min(r1, r);
                        r2 = Math.Max(r2, r);
                        c1 = Math.Min(c1, c);
                        c2 = Math.Max(c2, c);
                    }
                    this.bounds = new Area(r1, c1, r2, c2);
                }
                this.boundsVersion = this.Version;
            }
            return this.bounds;
        }

        internal object GetValue(int row, int column)
        {
            Cell cell;
            return this.CellMap.TryGetValue(Key(row, column), out cell) ? cell.Value : null;
        }

        internal void SetValue(int row, int column, object value)
        {
            value = Normalize(value);
            long key = Key(row, column);
            Cell cell;
            if (this.CellMap.TryGetValue(key, out cell))
            {
                cell.Value = value;
                if (cell.IsEmpty) this.CellMap.Remove(key);
            }
            else if (value != null)
            {
                this.CellMap[key] = new Cell { Value = value };
            }
            this.Version++;
        }

        /// <summary>What a person types: a number or TRUE/FALSE is stored as such, unless the cell's format is text ("@").</summary>
        internal void SetTypedValue(int row, int column, string text)
        {
            object value = text;
            double number;
            if (string.IsNullOrEmpty(text) || "@".Equals(this.GetStyle(row, column, Style.NumberFormat)))
            {
                value = text;
            }
            else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, this.Workbook.Culture, out number))
            {
                value = number;
            }
            else if (text.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || text.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
            {
                value = text.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            }
            this.SetValue(row, column, value);
        }

        /// <summary>Empty text is no value; numbers become doubles, as in a spreadsheet.</summary>
        internal static object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            string text = value as string;
            if (text != null) return text.Length == 0 ? null : text;
            if (value is double || value is bool || value is DateTime) return value;
            if (value is char) return value.ToString();
            if (value is IConvertible && value.GetType().IsPrimitive || value is decimal) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        internal string GetText(int row, int column)
        {
            return this.Format(this.GetValue(row, column), this.GetStyle(row, column, Style.NumberFormat) as string);
        }

        private string Format(object value, string numberFormat)
        {
            if (value == null) return string.Empty;
            if (value is string) return (string)value;
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            bool general = string.IsNullOrEmpty(numberFormat) || numberFormat == "General" || numberFormat == "@";
            if (value is DateTime)
            {
                if (general) numberFormat = DefaultDateFormat;
                general = false;
                value = ((DateTime)value).ToOADate();
            }
            double number = (double)value;
            if (!general)
            {
                try
                {
                    if (this.Workbook.Formatter == null) this.Workbook.Formatter = new NPOI.SS.UserModel.DataFormatter(this.Workbook.Culture);
                    return this.Workbook.Formatter.FormatRawCellContents(number, -1, numberFormat);
                }
                catch (Exception)
                {
                }
            }
            return number.ToString(this.Workbook.Culture);
        }

        internal object GetStyle(int row, int column, string key)
        {
            Cell cell;
            Style style;
            object value;
            if (this.CellMap.TryGetValue(Key(row, column), out cell) && cell.Style != null && cell.Style.TryGetValue(key, out value)) return value;
            if (this.ColumnStyles.TryGetValue(column, out style) && style.TryGetValue(key, out value)) return value;
            if (this.RowStyles.TryGetValue(row, out style) && style.TryGetValue(key, out value)) return value;
            return this.SheetStyle.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// A whole sheet, whole columns or whole rows take the format themselves (cells inside drop their own);
        /// a block of cells takes it cell by cell.
        /// </summary>
        internal void SetStyle(Area area, string key, object value)
        {
            if (area.IsEntireRows && area.IsEntireColumns)
            {
                this.SheetStyle[key] = value;
                foreach (Style style in this.RowStyles.Values.Concat(this.ColumnStyles.Values)) style.Remove(key);
                this.RemoveCellStyle(area, key);
            }
            else if (area.IsEntireColumns)
            {
                for (int c = area.C1; c <= area.C2; c++) GetOrAdd(this.ColumnStyles, c)[key] = value;
                this.RemoveCellStyle(area, key);
            }
            else if (area.IsEntireRows)
            {
                for (int r = area.R1; r <= area.R2; r++) GetOrAdd(this.RowStyles, r)[key] = value;
                this.RemoveCellStyle(area, key);
                // A column format outranks a row format, so where both meet the cell takes the new one.
                foreach (KeyValuePair<int, Style> column in this.ColumnStyles.ToList())
                {
                    if (!column.Value.ContainsKey(key)) continue;
                    for (int r = area.R1; r <= area.R2; r++) this.CellStyle(r, column.Key)[key] = value;
                }
            }
            else
            {
                for (int r = area.R1; r <= area.R2; r++)
                {
                    for (int c = area.C1; c <= area.C2; c++) this.CellStyle(r, c)[key] = value;
                }
            }
            this.Version++;
        }

        private Style CellStyle(int row, int column)
        {
            long key = Key(row, column);
            Cell cell;
            if (!this.CellMap.TryGetValue(key, out cell))
            {
                cell = new Cell();
                this.CellMap[key] = cell;
            }
            if (cell.Style == null) cell.Style = new Style();
            return cell.Style;
        }

        private void RemoveCellStyle(Area area, string key)
        {
            foreach (KeyValuePair<long, Cell> entry in this.CellsIn(area))
            {
                if (entry.Value.Style == null) continue;
                entry.Value.Style.Remove(key);
                if (entry.Value.IsEmpty) this.CellMap.Remove(entry.Key);
            }
        }

        private static Style GetOrAdd(Dictionary<int, Style> styles, int index)
        {
            Style style;
            if (!styles.TryGetValue(index, out style))
            {
                style = new Style();
                styles[index] = style;
            }
            return style;
        }

        /// <summary>The cells held inside an area, as a list, so that the caller may change the map.</summary>
        internal List<KeyValuePair<long, Cell>> CellsIn(Area area)
        {
            List<KeyValuePair<long, Cell>> found = new List<KeyValuePair<long, Cell>>();
            if ((long)area.Rows * area.Columns < this.CellMap.Count)
            {
                Cell cell;
                for (int r = area.R1; r <= area.R2; r++)
                {
                    for (int c = area.C1; c <= area.C2; c++)
                    {
                        long key = Key(r, c);
                        if (this.CellMap.TryGetValue(key, out cell)) found.Add(new KeyValuePair<long, Cell>(key, cell));
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<long, Cell> entry in this.CellMap)
                {
                    if (area.Contains(RowOf(entry.Key), ColumnOf(entry.Key))) found.Add(entry);
                }
            }
            return found;
        }

        internal double GetColumnWidth(int column)
        {
            double width;
            return this.ColumnWidths.TryGetValue(column, out width) ? width : DefaultColumnWidth;
        }

        /// <summary>Values and formats go; whole rows, columns or the sheet lose their own formats too.</summary>
        internal void Clear(Area area)
        {
            foreach (KeyValuePair<long, Cell> entry in this.CellsIn(area)) this.CellMap.Remove(entry.Key);
            if (area.IsEntireRows && area.IsEntireColumns) this.SheetStyle = new Style();
            if (area.IsEntireColumns)
            {
                for (int c = area.C1; c <= area.C2; c++) this.ColumnStyles.Remove(c);
            }
            if (area.IsEntireRows)
            {
                foreach (int r in this.RowStyles.Keys.Where(r => r >= area.R1 && r <= area.R2).ToList()) this.RowStyles.Remove(r);
            }
            this.Merges.RemoveAll(m => area.Contains(m.R1, m.C1) && area.Contains(m.R2, m.C2));
            this.Version++;
        }

        /// <summary>
        /// Moves the cells of rows (or columns) from "from" on by count; a negative count deletes -count of them.
        /// Only cells whose column (or row) lies in lo..hi move; when that band is the whole sheet, the row (or
        /// column) formats, widths and merged blocks move as well.
        /// </summary>
        internal void Shift(bool rows, int from, int count, int lo, int hi)
        {
            int limit = rows ? MaxRows : MaxColumns;
            Dictionary<long, Cell> moved = new Dictionary<long, Cell>();
            foreach (KeyValuePair<long, Cell> entry in this.CellMap)
            {
                int r = RowOf(entry.Key), c = ColumnOf(entry.Key);
                int band = rows ? c : r;
                int pos = ShiftIndex(rows ? r : c, from, count, limit, band >= lo && band <= hi);
                if (pos < 0) continue;
                moved[rows ? Key(pos, c) : Key(r, pos)] = entry.Value;
            }
            this.CellMap.Clear();
            foreach (KeyValuePair<long, Cell> entry in moved) this.CellMap.Add(entry.Key, entry.Value);
            if (lo == 0 && hi == (rows ? MaxColumns : MaxRows) - 1)
            {
                if (rows)
                {
                    ShiftKeys(this.RowStyles, from, count, limit);
                }
                else
                {
                    ShiftKeys(this.ColumnStyles, from, count, limit);
                    ShiftKeys(this.ColumnWidths, from, count, limit);
                }
                for (int i = this.Merges.Count - 1; i >= 0; i--)
                {
                    Area m = this.Merges[i];
                    int first = ShiftIndex(rows ? m.R1 : m.C1, from, count, limit, true);
                    int last = ShiftIndex(rows ? m.R2 : m.C2, from, count, limit, true);
                    if (first < 0 || last < 0) this.Merges.RemoveAt(i);
                    else this.Merges[i] = rows ? new Area(first, m.C1, last, m.C2) : new Area(m.R1, first, m.R2, last);
                }
            }
            this.Version++;
        }

        private static int ShiftIndex(int pos, int from, int count, int limit, bool inBand)
        {
            if (!inBand || pos < from) return pos;
            if (count < 0 && pos < from - count) return -1;
            pos += count;
            return pos < limit ? pos : -1;
        }

        private static void ShiftKeys<T>(Dictionary<int, T> map, int from, int count, int limit)
        {
            List<KeyValuePair<int, T>> entries = map.ToList();
            map.Clear();
            foreach (KeyValuePair<int, T> entry in entries)
            {
                int pos = ShiftIndex(entry.Key, from, count, limit, true);
                if (pos >= 0) map[pos] = entry.Value;
            }
        }

        /// <summary>
        /// Reorders the rows of the area (within its used part) by the keys, cells moving with their formats.
        /// Blank keys go last either way; numbers come before text, text before TRUE/FALSE.
        /// </summary>
        internal void Sort(Area area, bool ignoreCase, SortKey[] keys)
        {
            Area used = this.Used();
            int r1 = area.R1, r2 = Math.Min(area.R2, used.R2);
            if (r2 <= r1) return;
            int width = area.Columns;
            List<Cell[]> lines = new List<Cell[]>();
            for (int r = r1; r <= r2; r++)
            {
                Cell[] line = new Cell[width];
                for (int c = 0; c < width; c++)
                {
                    long key = Key(r, area.C1 + c);
                    if (this.CellMap.TryGetValue(key, out line[c])) this.CellMap.Remove(key);
                }
                lines.Add(line);
            }
            CompareOptions options = ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None;
            Comparison<Cell[]> compare = (x, y) =>
            {
                foreach (SortKey sortKey in keys)
                {
                    object a = x[sortKey.Key] == null ? null : x[sortKey.Key].Value;
                    object b = y[sortKey.Key] == null ? null : y[sortKey.Key].Value;
                    if (a == null || b == null)
                    {
                        if (a != b) return a == null ? 1 : -1;
                        continue;
                    }
                    int d = this.CompareValues(a, b, sortKey.DataOption == SortDataOption.TextAsNumbers, options);
                    if (d != 0) return sortKey.Order == SortOrder.Descending ? -d : d;
                }
                return 0;
            };
            List<Cell[]> sorted = lines.OrderBy(line => line, Comparer<Cell[]>.Create(compare)).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                for (int c = 0; c < width; c++)
                {
                    if (sorted[i][c] != null) this.CellMap[Key(r1 + i, area.C1 + c)] = sorted[i][c];
                }
            }
            this.Version++;
        }

        private int CompareValues(object a, object b, bool textAsNumbers, CompareOptions options)
        {
            double na, nb;
            int ra = this.SortRank(a, textAsNumbers, out na), rb = this.SortRank(b, textAsNumbers, out nb);
            if (ra != rb) return ra.CompareTo(rb);
            if (ra == 0) return na.CompareTo(nb);
            if (ra == 2) return ((bool)a).CompareTo((bool)b);
            return string.Compare((string)a, (string)b, this.Workbook.Culture, options);
        }

        private int SortRank(object value, bool textAsNumbers, out double number)
        {
            number = 0;
            if (value is double) number = (double)value;
            else if (value is DateTime) number = ((DateTime)value).ToOADate();
            else if (value is bool) return 2;
            else if (!textAsNumbers || !double.TryParse((string)value, NumberStyles.Float, this.Workbook.Culture, out number)) return 1;
            return 0;
        }

        internal void CopyFromDataTable(int row, int column, DataTable table, SetDataFlags flags)
        {
            if ((flags & SetDataFlags.NoColumnHeaders) == 0)
            {
                for (int j = 0; j < table.Columns.Count; j++) this.SetValue(row, column + j, table.Columns[j].ColumnName);
                row++;
            }
            foreach (DataRow line in table.Rows)
            {
                for (int j = 0; j < table.Columns.Count; j++) this.SetValue(row, column + j, line[j]);
                row++;
            }
        }

        /// <summary>Widens each column of the area that holds text to its longest text (a wide character counting twice).</summary>
        internal void AutoFit(Area area)
        {
            Area used = this.Used();
            Dictionary<int, int> longest = new Dictionary<int, int>();
            foreach (KeyValuePair<long, Cell> entry in this.CellsIn(new Area(used.R1, Math.Max(area.C1, used.C1), used.R2, Math.Min(area.C2, used.C2))))
            {
                int r = RowOf(entry.Key), c = ColumnOf(entry.Key);
                if (!area.Contains(r, c)) continue;
                // The width is estimated from a character count, with a character above 0xFF
                // counting as two, plus 1.5. SpreadsheetGear instead measures the text in the
                // cell's font.
                int length = this.GetText(r, c).Sum(ch => ch > 0xff ? 2 : 1);
                int known;
                if (length > 0 && (!longest.TryGetValue(c, out known) || known < length)) longest[c] = length;
            }
            foreach (KeyValuePair<int, int> column in longest) this.ColumnWidths[column.Key] = Math.Min(255, column.Value + 1.5);
            this.Version++;
        }
    }

    /// <summary>A block of cells from (R1, C1) to (R2, C2), both included.</summary>
    internal struct Area
    {
        public readonly int R1, C1, R2, C2;

        public Area(int row1, int column1, int row2, int column2)
        {
            if (Math.Min(row1, row2) < 0 || Math.Max(row1, row2) >= Worksheet.MaxRows || Math.Min(column1, column2) < 0 || Math.Max(column1, column2) >= Worksheet.MaxColumns)
            {
                throw new ArgumentOutOfRangeException("row1", "The cell reference is not valid.");
            }
            this.R1 = Math.Min(row1, row2);
            this.R2 = Math.Max(row1, row2);
            this.C1 = Math.Min(column1, column2);
            this.C2 = Math.Max(column1, column2);
        }

        public int Rows
        {
            get { return this.R2 - this.R1 + 1; }
        }

        public int Columns
        {
            get { return this.C2 - this.C1 + 1; }
        }

        public bool IsEntireRows
        {
            get { return this.C1 == 0 && this.C2 == Worksheet.MaxColumns - 1; }
        }

        public bool IsEntireColumns
        {
            get { return this.R1 == 0 && this.R2 == Worksheet.MaxRows - 1; }
        }

        public bool Contains(int row, int column)
        {
            return row >= this.R1 && row <= this.R2 && column >= this.C1 && column <= this.C2;
        }
    }

    internal sealed class Cell
    {
        public object Value;
        public Style Style;

        public bool IsEmpty
        {
            get { return this.Value == null && (this.Style == null || this.Style.Count == 0); }
        }
    }

    /// <summary>The formats set on a cell, row, column or sheet, by the keys below.</summary>
    internal sealed class Style : Dictionary<string, object>
    {
        public const string FontName = "Font.Name";
        public const string FontSize = "Font.Size";
        public const string InteriorColor = "Interior.Color";
        public const string BorderLineStyle = "Borders.LineStyle";
        public const string BorderColor = "Borders.Color";
        public const string NumberFormat = "NumberFormat";
    }

    internal sealed class WindowInfo : IWorksheetWindowInfo
    {
        private int scrollRow;
        private int scrollColumn;

        /// <summary>Set when code scrolls the sheet, until a view has shown it.</summary>
        internal bool ScrollPending;

        public int ScrollRow
        {
            get { return this.scrollRow; }
            set { this.scrollRow = value; this.ScrollPending = true; }
        }

        public int ScrollColumn
        {
            get { return this.scrollColumn; }
            set { this.scrollColumn = value; this.ScrollPending = true; }
        }

        public int SplitRows { get; set; }

        public bool FreezePanes { get; set; }

        /// <summary>What a person scrolled to.</summary>
        internal void Scrolled(int row, int column)
        {
            this.scrollRow = row;
            this.scrollColumn = column;
        }
    }
}
