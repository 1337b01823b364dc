// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
using System.Globalization;

namespace SpreadsheetGear
{
    public static class Factory
    {
        /// <summary>A new workbook with one empty sheet, "Sheet1".</summary>
        public static IWorkbook GetWorkbook()
        {
            Workbook workbook = new Workbook(CultureInfo.CurrentCulture);
            workbook.Worksheets.Add();
            return workbook;
        }

        /// <summary>Opens an .xlsx, .xlsm or .xls file (read through NPOI).</summary>
        public static IWorkbook GetWorkbook(string fileName, CultureInfo culture)
        {
            return WorkbookFile.Open(fileName, culture ?? CultureInfo.CurrentCulture);
        }
    }
}
