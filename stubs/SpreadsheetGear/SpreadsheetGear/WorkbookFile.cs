// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers. Reading and writing .xls/.xlsx/.xlsm hands on to NPOI; the two text formats are
// written here, as tab-separated lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NP = NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    /// <summary>
    /// Opening reads .xls, .xlsx and .xlsm files through NPOI, and saving writes them through NPOI
    /// or writes the text formats directly. Unlike SpreadsheetGear, which keeps and calculates
    /// formulas, this stub reads a formula cell as its cached result only, so saving writes plain
    /// values where formulas were. Opening also keeps only each cell's number format, not its
    /// fonts, fills or borders, unlike SpreadsheetGear, which reads a cell's whole format.
    /// </summary>
    internal static class WorkbookFile
    {
        internal static Workbook Open(string fileName, CultureInfo culture)
        {
            NP.IWorkbook book;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = NP.WorkbookFactory.Create(stream);
            }
            Workbook workbook = new Workbook(culture);
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                NP.ISheet source = book.GetSheetAt(i);
                Worksheet sheet = workbook.AddSheet(source.SheetName);
                int lastColumn = -1;
                for (int r = source.FirstRowNum; r <= source.LastRowNum; r++)
                {
                    NP.IRow row = source.GetRow(r);
                    if (row == null) continue;
                    foreach (NP.ICell cell in row.Cells)
                    {
                        lastColumn = Math.Max(lastColumn, cell.ColumnIndex);
                        sheet.SetValue(r, cell.ColumnIndex, ReadValue(cell, cell.CellType));
                        string format = cell.CellStyle == null ? null : cell.CellStyle.GetDataFormatString();
                        if (!string.IsNullOrEmpty(format) && format != "General")
                        {
                            sheet.SetStyle(new Area(r, cell.ColumnIndex, r, cell.ColumnIndex), Style.NumberFormat, format);
                        }
                    }
                }
                for (int c = 0; c <= lastColumn; c++)
                {
                    sheet.ColumnWidths[c] = source.GetColumnWidth(c) / 256.0;
                }
                foreach (CellRangeAddress merged in Enumerable.Range(0, source.NumMergedRegions).Select(source.GetMergedRegion))
                {
                    sheet.Merges.Add(new Area(merged.FirstRow, merged.FirstColumn, merged.LastRow, merged.LastColumn));
                }
            }
            if (workbook.Sheets.Count == 0) workbook.Worksheets.Add();
            workbook.Active = workbook.Sheets[Math.Min(Math.Max(book.ActiveSheetIndex, 0), workbook.Sheets.Count - 1)];
            return workbook;
        }

        private static object ReadValue(NP.ICell cell, NP.CellType type)
        {
            switch (type)
            {
                case NP.CellType.Numeric:
                    return cell.NumericCellValue;
                case NP.CellType.String:
                    return cell.StringCellValue;
                case NP.CellType.Boolean:
                    return cell.BooleanCellValue;
                case NP.CellType.Formula:
                    return ReadValue(cell, cell.CachedFormulaResultType);
                default:
                    return null;
            }
        }

        internal static void Save(Workbook workbook, string fileName, FileFormat format)
        {
            switch (format)
            {
                case FileFormat.Text:
                    SaveText(workbook.Active, fileName, Encoding.Default, '\t');
                    return;
                case FileFormat.UnicodeText:
                    SaveText(workbook.Active, fileName, Encoding.Unicode, '\t');
                    return;
                case FileFormat.CSV:
                    SaveText(workbook.Active, fileName, Encoding.Default, ',');
                    return;
            }
            NP.IWorkbook book = format == FileFormat.Excel8 ? new HSSFWorkbook() : (NP.IWorkbook)new XSSFWorkbook();
            if (format == FileFormat.OpenXMLWorkbookMacroEnabled)
            {
                ((XSSFWorkbook)book).Package.ReplaceContentType(
                    "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml", "application/vnd.ms-excel.sheet.macroEnabled.main+xml");
            }
            Dictionary<string, NP.ICellStyle> styles = new Dictionary<string, NP.ICellStyle>();
            foreach (Worksheet sheet in workbook.Sheets)
            {
                NP.ISheet target = book.CreateSheet(sheet.Name);
                foreach (long key in sheet.CellMap.Keys.OrderBy(k => k))
                {
                    int r = Worksheet.RowOf(key), c = Worksheet.ColumnOf(key);
                    NP.IRow row = target.GetRow(r) ?? target.CreateRow(r);
                    NP.ICell cell = row.CreateCell(c);
                    object value = sheet.CellMap[key].Value;
                    if (value is double) cell.SetCellValue((double)value);
                    else if (value is bool) cell.SetCellValue((bool)value);
                    else if (value is DateTime) cell.SetCellValue((DateTime)value);
                    else if (value != null) cell.SetCellValue((string)value);
                    NP.ICellStyle style = GetStyle(book, styles, sheet, r, c, value is DateTime);
                    if (style != null) cell.CellStyle = style;
                }
                foreach (KeyValuePair<int, double> width in sheet.ColumnWidths)
                {
                    target.SetColumnWidth(width.Key, (int)(Math.Min(255, width.Value) * 256));
                }
                foreach (Area merged in sheet.Merges)
                {
                    target.AddMergedRegion(new CellRangeAddress(merged.R1, merged.R2, merged.C1, merged.C2));
                }
                if (sheet.Filter.HasValue)
                {
                    Area used = sheet.Used(), filter = sheet.Filter.Value;
                    int r1 = Math.Max(filter.R1, used.R1), c1 = Math.Max(filter.C1, used.C1);
                    int r2 = Math.Min(filter.R2, used.R2), c2 = Math.Min(filter.C2, used.C2);
                    if (r1 <= r2 && c1 <= c2) target.SetAutoFilter(new CellRangeAddress(r1, r2, c1, c2));
                }
                if (sheet.Window.FreezePanes && sheet.Window.SplitRows > 0) target.CreateFreezePane(0, sheet.Window.SplitRows);
            }
            book.SetActiveSheet(workbook.Active.Index);
            book.SetSelectedTab(workbook.Active.Index);
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        /// <summary>One NPOI style per distinct combination of formats; null for a cell with none.</summary>
        private static NP.ICellStyle GetStyle(NP.IWorkbook book, Dictionary<string, NP.ICellStyle> styles, Worksheet sheet, int r, int c, bool isDate)
        {
            string numberFormat = sheet.GetStyle(r, c, Style.NumberFormat) as string;
            if (numberFormat == null && isDate) numberFormat = Worksheet.DefaultDateFormat;
            string fontName = sheet.GetStyle(r, c, Style.FontName) as string;
            double? fontSize = (double?)sheet.GetStyle(r, c, Style.FontSize);
            Color? interior = (Color?)sheet.GetStyle(r, c, Style.InteriorColor);
            LineStyle border = (LineStyle?)sheet.GetStyle(r, c, Style.BorderLineStyle) ?? LineStyle.None;
            Color? borderColor = (Color?)sheet.GetStyle(r, c, Style.BorderColor);
            string key = string.Join("|", numberFormat, fontName, fontSize, interior, border, borderColor);
            if (key == "|||||None|") return null;
            NP.ICellStyle style;
            if (styles.TryGetValue(key, out style)) return style;
            style = book.CreateCellStyle();
            if (numberFormat != null) style.DataFormat = book.CreateDataFormat().GetFormat(numberFormat);
            if (fontName != null || fontSize.HasValue)
            {
                NP.IFont font = book.CreateFont();
                font.FontName = fontName ?? Worksheet.DefaultFontName;
                font.FontHeight = (fontSize ?? Worksheet.DefaultFontSize) * 20;
                style.SetFont(font);
            }
            if (interior.HasValue)
            {
                style.FillPattern = NP.FillPattern.SolidForeground;
                if (style is XSSFCellStyle) ((XSSFCellStyle)style).SetFillForegroundColor(new XSSFColor(interior.Value));
                else style.FillForegroundColor = PaletteIndex((HSSFWorkbook)book, interior.Value);
            }
            if (border != LineStyle.None)
            {
                NP.BorderStyle line = border == LineStyle.Double ? NP.BorderStyle.Double : NP.BorderStyle.Thin;
                style.BorderTop = style.BorderBottom = style.BorderLeft = style.BorderRight = line;
                if (borderColor.HasValue)
                {
                    short index = style is XSSFCellStyle ? NP.IndexedColors.Grey50Percent.Index : PaletteIndex((HSSFWorkbook)book, borderColor.Value);
                    if (style is XSSFCellStyle)
                    {
                        XSSFColor color = new XSSFColor(borderColor.Value);
                        XSSFCellStyle x = (XSSFCellStyle)style;
                        x.SetTopBorderColor(color);
                        x.SetBottomBorderColor(color);
                        x.SetLeftBorderColor(color);
                        x.SetRightBorderColor(color);
                    }
                    else
                    {
                        style.TopBorderColor = style.BottomBorderColor = style.LeftBorderColor = style.RightBorderColor = index;
                    }
                }
            }
            styles[key] = style;
            return style;
        }

        private static short PaletteIndex(HSSFWorkbook book, Color color)
        {
            return book.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
        }

        /// <summary>
        /// The sheet from A1 to the end of its used range, one line a row, cells as shown, separated by tabs (by commas
        /// for CSV); a cell holding the separator, a line break or a quote is quoted.
        /// </summary>
        private static void SaveText(Worksheet sheet, string fileName, Encoding encoding, char separator)
        {
            Area used = sheet.Used();
            using (StreamWriter writer = new StreamWriter(fileName, false, encoding))
            {
                for (int r = 0; r <= used.R2; r++)
                {
                    StringBuilder line = new StringBuilder();
                    for (int c = 0; c <= used.C2; c++)
                    {
                        if (c > 0) line.Append(separator);
                        string text = sheet.GetText(r, c);
                        if (text.IndexOfAny(new char[] { separator, '\r', '\n', '"' }) >= 0) text = "\"" + text.Replace("\"", "\"\"") + "\"";
                        line.Append(text);
                    }
                    writer.Write(line.ToString());
                    writer.Write("\r\n");
                }
            }
        }
    }
}
