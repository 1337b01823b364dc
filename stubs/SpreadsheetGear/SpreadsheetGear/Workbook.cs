// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SpreadsheetGear
{
    internal sealed class Workbook : IWorkbook
    {
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();
        internal readonly CultureInfo Culture;
        internal Worksheet Active;
        internal NPOI.SS.UserModel.DataFormatter Formatter;
        private readonly WorksheetCollection worksheets;

        internal Workbook(CultureInfo culture)
        {
            this.Culture = culture;
            this.worksheets = new WorksheetCollection(this);
        }

        public IWorksheets Worksheets
        {
            get { return this.worksheets; }
        }

        public IWorksheet ActiveWorksheet
        {
            get { return this.Active; }
        }

        public ISheet ActiveSheet
        {
            get { return this.Active; }
        }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            WorkbookFile.Save(this, fileName, fileFormat);
        }

        /// <summary>
        /// Close does nothing in this stub, unlike SpreadsheetGear, where it closes the workbook
        /// and releases it from its workbook set; here the workbook stays usable afterwards.
        /// </summary>
        public void Close()
        {
        }

        internal Worksheet AddSheet(string name)
        {
            Worksheet sheet = new Worksheet(this, name);
            this.Sheets.Add(sheet);
            if (this.Active == null) this.Active = sheet;
            return sheet;
        }
    }

    internal sealed class WorksheetCollection : IWorksheets
    {
        private readonly Workbook workbook;

        internal WorksheetCollection(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return this.workbook.Sheets.Count; }
        }

        public IWorksheet this[int index]
        {
            get { return this.workbook.Sheets[index]; }
        }

        public IWorksheet this[string name]
        {
            get { return this.workbook.Sheets.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>The new sheet is named "SheetN" with the smallest N no sheet has.</summary>
        public IWorksheet Add()
        {
            int n = 1;
            while (this[string.Format("Sheet{0}", n)] != null) n++;
            return this.workbook.AddSheet(string.Format("Sheet{0}", n));
        }
    }
}
