// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo and GridHitTest (not the maker's code; written
// from the project's callers): what lies under a point of a grid view (a row, a cell, a column header).
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, EmptyRow, RowIndicator, RowCell, Row, Column, ColumnEdge, ColumnPanel, HScrollBar, VScrollBar }

    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public Point HitPoint { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public DevExpress.XtraGrid.Views.Base.BaseView View { get; internal set; }

        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnEdge; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnEdge || HitTest == GridHitTest.ColumnPanel; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }

        public override string ToString() { return HitTest + " " + RowHandle; }
    }
}
