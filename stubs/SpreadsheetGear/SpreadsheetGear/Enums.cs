// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
namespace SpreadsheetGear
{
    /// <summary>The file formats a workbook is saved in. Excel8 is the .xls format.</summary>
    public enum FileFormat
    {
        Excel8,
        OpenXMLWorkbook,
        OpenXMLWorkbookMacroEnabled,
        Text,
        UnicodeText,
        CSV
    }

    public enum LineStyle
    {
        None,
        Continuous,
        Double
    }

    public enum SortOrder
    {
        Ascending,
        Descending
    }

    /// <summary>TextAsNumbers orders text that reads as a number by its value.</summary>
    public enum SortDataOption
    {
        Normal,
        TextAsNumbers
    }

    /// <summary>Rows: the rows of the range are reordered, the keys name columns.</summary>
    public enum SortOrientation
    {
        Rows
    }

    public enum InsertShiftDirection
    {
        Down,
        Right
    }
}
