// Stand-in for DevExpress.XtraGrid.Views.Layout.LayoutView (not the maker's code; written from the project's
// callers, which import its namespace): a column view of the grid's data, shown as a table like any column view.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : ColumnView
    {
    }
}
