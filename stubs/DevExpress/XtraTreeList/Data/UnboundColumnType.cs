// Stand-in for DevExpress.XtraTreeList.Data.UnboundColumnType (not the maker's code; written from the project's
// callers): the value type of a tree-list column whose values the nodes keep themselves.
namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
