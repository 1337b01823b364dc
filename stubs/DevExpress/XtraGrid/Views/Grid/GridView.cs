// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (not the maker's code; written from the project's callers):
// the table view of a grid control. On top of ColumnView it has the appearances and options the designer files set,
// hit testing (CalcHitInfo) and the cell events: RowCellClick, RowCellStyle, CustomDrawCell, PopupMenuShowing and
// CustomFilterDialog (offered from a column header's right-click menu).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomFilterDialogEventHandler CustomFilterDialog;

        public GridView()
        {
            Appearance = new GridViewAppearances();
            OptionsDetail = new GridOptionsDetail();
            OptionsMenu = new GridOptionsMenu();
            OptionsPrint = new GridOptionsPrint();
            OptionsCustomization = new GridOptionsCustomization();
        }

        public GridView(GridControl gridControl) : this()
        {
            GridControl = gridControl;
        }

        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsPrint OptionsPrint { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public int FixedLineWidth { get; set; } = 2;
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public string GroupPanelText { get; set; }
        public string NewItemRowText { get; set; }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        /// <summary>What lies under a point given in the grid control's coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo { HitPoint = point, View = this };
            DataGridView grid = Grid;
            if (grid == null) return info;
            Point p = GridControl == null ? point : grid.PointToClient(GridControl.PointToScreen(point));
            DataGridView.HitTestInfo hit = grid.HitTest(p.X, p.Y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.HitTest = GridHitTest.RowCell;
                    info.RowHandle = hit.RowIndex;
                    info.Column = ColumnAt(hit.ColumnIndex);
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = hit.RowIndex;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    info.Column = ColumnAt(hit.ColumnIndex);
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnPanel;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    info.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    info.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    info.HitTest = grid.ClientRectangle.Contains(p) ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        protected override AppearanceObject RowAppearance { get { return Appearance.Row; } }
        protected override AppearanceObject EvenRowAppearance { get { return Appearance.EvenRow; } }

        private ContextMenuStrip hookedMenu;

        protected override void OnAttached(DataGridView grid)
        {
            grid.ContextMenuStripChanged += OnMenuChanged;
            OnMenuChanged(grid, EventArgs.Empty);
            ShowAppearance(grid);
        }

        protected override void OnDetached(DataGridView grid)
        {
            grid.ContextMenuStripChanged -= OnMenuChanged;
            if (hookedMenu != null) hookedMenu.Opening -= OnMenuOpening;
            hookedMenu = null;
        }

        /// <summary>The grid control's context menu opens on its inner grid; PopupMenuShowing is raised before it does.</summary>
        private void OnMenuChanged(object sender, EventArgs e)
        {
            if (hookedMenu != null) hookedMenu.Opening -= OnMenuOpening;
            hookedMenu = Grid == null ? null : Grid.ContextMenuStrip;
            if (hookedMenu != null) hookedMenu.Opening += OnMenuOpening;
        }

        private void OnMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // PopupMenuShowing is raised only when the inner grid's ContextMenuStrip opens, and
            // Menu is left null; DevExpress also raises it before its own column, group and footer
            // menus and passes that menu in Menu.
            if (Grid == null || (hookedMenu.SourceControl != null && hookedMenu.SourceControl != Grid)) return;
            Point p = Grid.PointToClient(Control.MousePosition);
            GridHitInfo hit = CalcHitInfo(p);
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(hit.InColumn ? GridMenuType.Column : GridMenuType.Row, hit, p);
            if (PopupMenuShowing != null) PopupMenuShowing(this, args);
            e.Cancel = !args.Allow;
        }

        public override void LayoutChanged()
        {
            if (Grid != null) ShowAppearance(Grid);
            base.LayoutChanged();
        }

        private void ShowAppearance(DataGridView grid)
        {
            if (!Appearance.HeaderPanel.BackColor.IsEmpty) grid.ColumnHeadersDefaultCellStyle.BackColor = Appearance.HeaderPanel.BackColor;
            if (!Appearance.HeaderPanel.ForeColor.IsEmpty) grid.ColumnHeadersDefaultCellStyle.ForeColor = Appearance.HeaderPanel.ForeColor;
            if (Appearance.HeaderPanel.Options.UseFont && Appearance.HeaderPanel.Font != null) grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            if (!Appearance.SelectedRow.BackColor.IsEmpty) grid.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
            else if (!Appearance.FocusedRow.BackColor.IsEmpty) grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (!Appearance.SelectedRow.ForeColor.IsEmpty) grid.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor;
            else if (!Appearance.FocusedRow.ForeColor.IsEmpty) grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            // HorzLine's colour sets GridColor, which the DataGridView uses for vertical lines
            // too; VertLine is not applied.
            if (!Appearance.HorzLine.BackColor.IsEmpty) grid.GridColor = Appearance.HorzLine.BackColor;
            if (!Appearance.Empty.BackColor.IsEmpty) grid.BackgroundColor = Appearance.Empty.BackColor;
            if (RowHeight > 0) grid.RowTemplate.Height = RowHeight;
            if (IndicatorWidth > 0) grid.RowHeadersWidth = IndicatorWidth;
            // Always acts like Auto here, because the DataGridView shows a bar only when it is
            // needed; DevExpress keeps an Always bar visible.
            grid.ScrollBars = HorzScrollVisibility == ScrollVisibility.Never
                ? (VertScrollVisibility == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Vertical)
                : (VertScrollVisibility == ScrollVisibility.Never ? ScrollBars.Horizontal : ScrollBars.Both);
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
        }

        protected override void OnRowCellStyle(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            // RowStyle is raised here once per cell, just before RowCellStyle; DevExpress raises
            // it once per row.
            if (RowStyle != null) RowStyle(this, new RowStyleEventArgs(rowHandle, appearance));
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, appearance, GetRowCellValue(rowHandle, column)));
        }

        protected override void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            if (CustomDrawCell != null) CustomDrawCell(this, e);
        }

        protected override void OnRowCellClick(int rowHandle, GridColumn column, DataGridViewCellMouseEventArgs e)
        {
            if (RowCellClick == null) return;
            Point p = Grid.PointToClient(Control.MousePosition);
            MouseEventArgs m = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, 0);
            RowCellClick(this, new RowCellClickEventArgs(m, rowHandle, column, GetRowCellValue(rowHandle, column)));
        }

        protected override void OnColumnHeaderRightClick(GridColumn column, Point location)
        {
            // This menu holds only filter items and opens without PopupMenuShowing, unlike the
            // DevExpress column header menu, which also offers sorting and grouping and raises
            // PopupMenuShowing first.
            if (!OptionsMenu.EnableColumnMenu || !column.OptionsFilter.AllowFilter) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("筛选...", null, delegate { ShowFilterDialog(column); });
            if (!string.IsNullOrEmpty(column.FilterInfo.FilterString))
                menu.Items.Add("清除筛选", null, delegate { column.FilterInfo = ColumnFilterInfo.Empty; });
            menu.Show(Control.MousePosition);
        }

        /// <summary>Asks the CustomFilterDialog handlers for the column's new filter, and applies it.</summary>
        public void ShowFilterDialog(GridColumn column)
        {
            CustomFilterDialogEventArgs e = new CustomFilterDialogEventArgs(column, column.FilterInfo);
            if (CustomFilterDialog != null) CustomFilterDialog(this, e);
            // If no handler sets Handled, nothing is shown and the filter stays as it was;
            // DevExpress then opens its own filter dialog.
            if (e.Handled && e.FilterInfo != column.FilterInfo) column.FilterInfo = e.FilterInfo;
        }
    }
}
