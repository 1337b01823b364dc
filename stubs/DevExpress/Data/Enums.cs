// Stand-in for the DevExpress.Data enumerations UnboundColumnType and ColumnSortOrder (not the maker's code;
// written from the project's callers).
namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum ColumnSortOrder { None, Ascending, Descending }
}
