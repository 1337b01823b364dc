// Stand-in for DevExpress.XtraPrinting.XlsxExportOptions and TextExportMode (not the maker's code; written from the
// project's callers): how GridControl.ExportToXlsx writes cells (Text: as shown; Value: numbers as numbers).
namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }

    public class XlsxExportOptions
    {
        public XlsxExportOptions() : this(TextExportMode.Value) { }

        public XlsxExportOptions(TextExportMode textExportMode)
        {
            TextExportMode = textExportMode;
        }

        public TextExportMode TextExportMode { get; set; }
        public string SheetName { get; set; }
        public bool ShowGridLines { get; set; } = true;
    }
}
