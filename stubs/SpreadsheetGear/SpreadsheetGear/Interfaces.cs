// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use. Rows and columns are counted from 0.
using System.Drawing;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        IWorksheet ActiveWorksheet { get; }

        ISheet ActiveSheet { get; }

        /// <summary>Text and UnicodeText write the active sheet as tab-separated lines; the others every sheet.</summary>
        void SaveAs(string fileName, FileFormat fileFormat);

        /// <summary>Ends work with the workbook (a file's workbook is read whole, so no file stays open).</summary>
        void Close();
    }

    public interface IWorksheets
    {
        int Count { get; }

        IWorksheet this[int index] { get; }

        /// <summary>The sheet with that name, or null.</summary>
        IWorksheet this[string name] { get; }

        /// <summary>Adds a sheet after the last one.</summary>
        IWorksheet Add();
    }

    public interface ISheet
    {
        string Name { get; set; }

        int Index { get; }

        /// <summary>Makes this the workbook's active sheet.</summary>
        void Select();

        void Delete();
    }

    public interface IWorksheet : ISheet
    {
        /// <summary>Every cell of the sheet.</summary>
        IRange Cells { get; }

        /// <summary>The smallest block holding every cell with a value or a format of its own; A1 when there is none.</summary>
        IRange UsedRange { get; }

        IWorksheetWindowInfo WindowInfo { get; }

        bool ProtectContents { get; }

        void Protect(string password);

        void Unprotect(string password);
    }

    public interface IWorksheetWindowInfo
    {
        int ScrollRow { get; set; }

        int ScrollColumn { get; set; }

        int SplitRows { get; set; }

        bool FreezePanes { get; set; }
    }

    public interface IRange
    {
        /// <summary>The cell at row and column offsets from this range's first cell.</summary>
        IRange this[int row, int column] { get; }

        /// <summary>The block between two corners, as offsets from this range's first cell.</summary>
        IRange this[int row1, int column1, int row2, int column2] { get; }

        /// <summary>A block in A1 notation ("B2" or "A1:C3"), relative to this range's first cell.</summary>
        IRange this[string address] { get; }

        int Row { get; }

        int Column { get; }

        int RowCount { get; }

        int ColumnCount { get; }

        int CellCount { get; }

        int AreaCount { get; }

        bool IsEntireRows { get; }

        bool IsEntireColumns { get; }

        IRange EntireRow { get; }

        IRange EntireColumn { get; }

        IRange Columns { get; }

        /// <summary>The first cell's value: null, a string, a double, a bool or a DateTime. Set on every cell.</summary>
        object Value { get; set; }

        /// <summary>The first cell's value as shown, by its number format.</summary>
        string Text { get; }

        string NumberFormat { get; set; }

        double ColumnWidth { get; set; }

        IFont Font { get; }

        IInterior Interior { get; }

        IBorders Borders { get; }

        void Insert();

        void Insert(InsertShiftDirection shift);

        void Delete();

        void Clear();

        void Merge();

        void AutoFilter();

        void AutoFit();

        void Sort(SortOrientation orientation, bool ignoreCase, SortKey[] keys);

        void CopyFromDataTable(System.Data.DataTable dataTable, SetDataFlags flags);
    }

    public interface IFont
    {
        string Name { get; set; }

        double Size { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }
    }

    public interface IBorders
    {
        LineStyle LineStyle { get; set; }

        Color Color { get; set; }
    }
}
