// Stand-in for DevExpress.XtraGrid.Views.Card.CardView (not the maker's code; written from the project's callers,
// which import its namespace): a column view of the grid's data, shown as a table like any column view.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : ColumnView
    {
    }
}
