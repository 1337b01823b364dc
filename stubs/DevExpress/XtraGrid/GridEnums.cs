// Stand-in for the DevExpress.XtraGrid enumerations, and for ColumnFilterType and ColumnFilterInfo of
// DevExpress.XtraGrid.Columns (not the maker's code; written from the project's callers).
namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum ColumnFilterMode { Value, DisplayText }

    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType { None, Value, Custom, AutoFilter }

    /// <summary>A column's filter: an expression in the grid's filter language, e.g. "[price] > 1".</summary>
    public class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();

        public ColumnFilterInfo() : this(ColumnFilterType.None, null, string.Empty) { }

        public ColumnFilterInfo(string filterString) : this(ColumnFilterType.Custom, null, filterString) { }

        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString)
        {
            Type = type;
            Value = value;
            FilterString = filterString ?? string.Empty;
        }

        public ColumnFilterType Type { get; private set; }
        public object Value { get; private set; }
        public string FilterString { get; private set; }
    }
}
