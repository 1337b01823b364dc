// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    /// <summary>One or more blocks of cells on a sheet; single values and formats are read from the first cell.</summary>
    internal sealed class Range : IRange
    {
        internal readonly Worksheet Sheet;
        internal readonly Area[] Areas;

        internal Range(Worksheet sheet, params Area[] areas)
        {
            this.Sheet = sheet;
            this.Areas = areas;
        }

        private Area First
        {
            get { return this.Areas[0]; }
        }

        public IRange this[int row, int column]
        {
            get { return this[row, column, row, column]; }
        }

        public IRange this[int row1, int column1, int row2, int column2]
        {
            get
            {
                Area a = this.First;
                return new Range(this.Sheet, new Area(a.R1 + row1, a.C1 + column1, a.R1 + row2, a.C1 + column2));
            }
        }

        public IRange this[string address]
        {
            get
            {
                // Only single cells and "A1:C3" blocks parse here: a whole-column or whole-row
                // address such as "A:C" or "2:5" has no row or no column, so ParseCell throws
                // ArgumentException, and a comma-separated list of areas is not split.
                // SpreadsheetGear accepts these forms.
                string[] corners = address.Replace("$", string.Empty).Split(':');
                int[] first = ParseCell(corners[0]);
                int[] last = ParseCell(corners[corners.Length - 1]);
                return this[first[0], first[1], last[0], last[1]];
            }
        }

        public int Row
        {
            get { return this.First.R1; }
        }

        public int Column
        {
            get { return this.First.C1; }
        }

        public int RowCount
        {
            get { return this.First.Rows; }
        }

        public int ColumnCount
        {
            get { return this.First.Columns; }
        }

        public int CellCount
        {
            get { return (int)Math.Min(int.MaxValue, this.Areas.Sum(a => (long)a.Rows * a.Columns)); }
        }

        public int AreaCount
        {
            get { return this.Areas.Length; }
        }

        public bool IsEntireRows
        {
            get { return this.Areas.All(a => a.IsEntireRows); }
        }

        public bool IsEntireColumns
        {
            get { return this.Areas.All(a => a.IsEntireColumns); }
        }

        public IRange EntireRow
        {
            get { return new Range(this.Sheet, this.Areas.Select(a => new Area(a.R1, 0, a.R2, Worksheet.MaxColumns - 1)).ToArray()); }
        }

        public IRange EntireColumn
        {
            get { return new Range(this.Sheet, this.Areas.Select(a => new Area(0, a.C1, Worksheet.MaxRows - 1, a.C2)).ToArray()); }
        }

        /// <summary>
        /// Columns gives back this same range, so indexing it counts cells from the range's first
        /// cell, as the cell indexers do. In SpreadsheetGear, the range's columns are what gets
        /// indexed.
        /// </summary>
        public IRange Columns
        {
            get { return this; }
        }

        public object Value
        {
            get { return this.Sheet.GetValue(this.First.R1, this.First.C1); }
            set
            {
                foreach (Area a in this.Areas)
                {
                    for (int r = a.R1; r <= a.R2; r++)
                    {
                        for (int c = a.C1; c <= a.C2; c++) this.Sheet.SetValue(r, c, value);
                    }
                }
            }
        }

        public string Text
        {
            get { return this.Sheet.GetText(this.First.R1, this.First.C1); }
        }

        public string NumberFormat
        {
            get { return this.GetStyle(Style.NumberFormat) as string ?? "General"; }
            set { this.SetStyle(Style.NumberFormat, value); }
        }

        public double ColumnWidth
        {
            get { return this.Sheet.GetColumnWidth(this.First.C1); }
            set
            {
                foreach (Area a in this.Areas)
                {
                    for (int c = a.C1; c <= a.C2; c++) this.Sheet.ColumnWidths[c] = value;
                }
                this.Sheet.Version++;
            }
        }

        public IFont Font
        {
            get { return new RangeFormat(this); }
        }

        public IInterior Interior
        {
            get { return new RangeFormat(this); }
        }

        public IBorders Borders
        {
            get { return new RangeFormat(this); }
        }

        /// <summary>Whole columns move right; anything else moves down.</summary>
        public void Insert()
        {
            this.Insert(this.IsEntireColumns && !this.IsEntireRows ? InsertShiftDirection.Right : InsertShiftDirection.Down);
        }

        public void Insert(InsertShiftDirection shift)
        {
            foreach (Area a in this.Areas.OrderByDescending(a => shift == InsertShiftDirection.Down ? a.R1 : a.C1))
            {
                if (shift == InsertShiftDirection.Down) this.Sheet.Shift(true, a.R1, a.Rows, a.C1, a.C2);
                else this.Sheet.Shift(false, a.C1, a.Columns, a.R1, a.R2);
            }
        }

        /// <summary>Whole columns close up to the left; anything else closes up from below.</summary>
        public void Delete()
        {
            bool left = this.IsEntireColumns && !this.IsEntireRows;
            foreach (Area a in this.Areas.OrderByDescending(a => left ? a.C1 : a.R1))
            {
                if (left) this.Sheet.Shift(false, a.C1, -a.Columns, a.R1, a.R2);
                else this.Sheet.Shift(true, a.R1, -a.Rows, a.C1, a.C2);
            }
        }

        public void Clear()
        {
            foreach (Area a in this.Areas) this.Sheet.Clear(a);
        }

        /// <summary>Values only, formats stay.</summary>
        internal void ClearContents()
        {
            foreach (Area a in this.Areas)
            {
                foreach (var entry in this.Sheet.CellsIn(a)) this.Sheet.SetValue(Worksheet.RowOf(entry.Key), Worksheet.ColumnOf(entry.Key), null);
            }
        }

        public void Merge()
        {
            this.Sheet.Merges.RemoveAll(m => m.R1 <= this.First.R2 && m.R2 >= this.First.R1 && m.C1 <= this.First.C2 && m.C2 >= this.First.C1);
            this.Sheet.Merges.Add(this.First);
            this.Sheet.Version++;
        }

        /// <summary>Puts filter buttons on the first row of the area's used part (taken when the sheet is saved or shown).</summary>
        public void AutoFilter()
        {
            this.Sheet.Filter = this.First;
            this.Sheet.Version++;
        }

        public void AutoFit()
        {
            foreach (Area a in this.Areas) this.Sheet.AutoFit(a);
        }

        public void Sort(SortOrientation orientation, bool ignoreCase, SortKey[] keys)
        {
            this.Sheet.Sort(this.First, ignoreCase, keys);
        }

        public void CopyFromDataTable(DataTable dataTable, SetDataFlags flags)
        {
            this.Sheet.CopyFromDataTable(this.First.R1, this.First.C1, dataTable, flags);
        }

        internal object GetStyle(string key)
        {
            return this.Sheet.GetStyle(this.First.R1, this.First.C1, key);
        }

        internal void SetStyle(string key, object value)
        {
            foreach (Area a in this.Areas) this.Sheet.SetStyle(a, key, value);
        }

        /// <summary>"B3" as {row 2, column 1}.</summary>
        internal static int[] ParseCell(string cell)
        {
            int i = 0, column = 0;
            cell = cell.Trim().ToUpperInvariant();
            while (i < cell.Length && cell[i] >= 'A' && cell[i] <= 'Z') column = column * 26 + (cell[i++] - 'A' + 1);
            int row;
            if (column == 0 || !int.TryParse(cell.Substring(i), out row) || row < 1)
            {
                throw new ArgumentException("The cell reference is not valid: " + cell);
            }
            return new int[] { row - 1, column - 1 };
        }
    }

    /// <summary>The font, interior and borders of a range.</summary>
    internal sealed class RangeFormat : IFont, IInterior, IBorders
    {
        private readonly Range range;

        internal RangeFormat(Range range)
        {
            this.range = range;
        }

        string IFont.Name
        {
            get { return this.range.GetStyle(Style.FontName) as string ?? Worksheet.DefaultFontName; }
            set { this.range.SetStyle(Style.FontName, value); }
        }

        double IFont.Size
        {
            get { return (double?)this.range.GetStyle(Style.FontSize) ?? Worksheet.DefaultFontSize; }
            set { this.range.SetStyle(Style.FontSize, value); }
        }

        Color IInterior.Color
        {
            get { return (Color?)this.range.GetStyle(Style.InteriorColor) ?? Color.White; }
            set { this.range.SetStyle(Style.InteriorColor, value); }
        }

        LineStyle IBorders.LineStyle
        {
            get { return (LineStyle?)this.range.GetStyle(Style.BorderLineStyle) ?? LineStyle.None; }
            set { this.range.SetStyle(Style.BorderLineStyle, value); }
        }

        Color IBorders.Color
        {
            get { return (Color?)this.range.GetStyle(Style.BorderColor) ?? Color.Black; }
            set { this.range.SetStyle(Style.BorderColor, value); }
        }
    }
}
