// Stand-in for DevExpress.XtraGrid.GridControl (not the maker's code; written from the project's callers): a control
// that shows its DataSource (a DataTable, DataView, DataSet member or list) through its MainView. The view draws into
// a DataGridView the control holds; the control hands the grid's mouse and keyboard events on to the view and to its
// own handlers, and exports what the view shows to an .xlsx file (through NPOI).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private readonly DataGridView grid;
        private object dataSource;
        private string dataMember = string.Empty;
        private BaseView mainView;
        private bool initializing;

        public GridControl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
                RowHeadersWidth = 24,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
            };
            grid.Click += (s, e) => { OnClick(e); if (mainView != null) mainView.RaiseClick(e); };
            grid.DoubleClick += (s, e) => { OnDoubleClick(e); if (mainView != null) mainView.RaiseDoubleClick(e); };
            grid.MouseDown += (s, e) => { OnMouseDown(e); if (mainView != null) mainView.RaiseMouseDown(e); };
            grid.MouseUp += (s, e) => { OnMouseUp(e); if (mainView != null) mainView.RaiseMouseUp(e); };
            grid.MouseMove += (s, e) => { OnMouseMove(e); if (mainView != null) mainView.RaiseMouseMove(e); };
            grid.KeyDown += (s, e) => { OnKeyDown(e); if (mainView != null) mainView.RaiseKeyDown(e); };
            grid.KeyUp += (s, e) => { OnKeyUp(e); if (mainView != null) mainView.RaiseKeyUp(e); };
            grid.KeyPress += (s, e) => { OnKeyPress(e); if (mainView != null) mainView.RaiseKeyPress(e); };
            grid.GotFocus += (s, e) => { if (mainView != null) mainView.RaiseGotFocus(e); };
            grid.LostFocus += (s, e) => { if (mainView != null) mainView.RaiseLostFocus(e); };
            grid.DataError += (s, e) => { e.ThrowException = false; };
            Controls.Add(grid);
            ViewCollection = new ViewRepositoryCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
        }

        /// <summary>The table, view, data set or list the grid shows.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (!initializing) NotifyViews();
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; if (!initializing) NotifyViews(); }
        }

        /// <summary>The view the control shows.</summary>
        public BaseView MainView
        {
            get
            {
                if (mainView == null && !initializing) MainView = CreateDefaultView();
                return mainView;
            }
            set
            {
                if (mainView == value) return;
                if (mainView != null) mainView.Detach(grid);
                mainView = value;
                if (value == null) return;
                if (value.GridControl != this) value.GridControl = this;
                value.Attach(grid);
                if (!initializing) value.OnDataSourceChanged();
            }
        }

        public BaseView DefaultView { get { return MainView; } }
        public BaseView FocusedView { get { return MainView; } set { MainView = value; } }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public ViewRepositoryCollection Views { get { return ViewCollection; } }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        /// <summary>
        /// This is only stored, and no navigator is ever shown; in DevExpress, setting it to true
        /// shows the record navigator under the grid.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        /// <summary>
        /// Nothing in this stub reads this value, whereas a DevExpress grid shows its hints through
        /// the controller set here.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            grid.ContextMenuStrip = ContextMenuStrip;
        }

        protected virtual BaseView CreateDefaultView() { return new Views.Grid.GridView(this); }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            if (mainView == null && ViewCollection.Count > 0) MainView = ViewCollection[0];
            NotifyViews();
        }

        public void BeginUpdate() { if (mainView != null) mainView.BeginUpdate(); }
        public void EndUpdate() { if (mainView != null) mainView.EndUpdate(); }
        public void ForceInitialize() { NotifyViews(); }

        /// <summary>Reads the data source again (after the project changed a list that does not tell of its changes).</summary>
        public void RefreshDataSource()
        {
            if (mainView != null) mainView.RefreshData();
        }

        /// <summary>
        /// Any point inside the control gives the main view, because this stub never shows detail
        /// views; in DevExpress the result is whichever view, main or detail, lies under the point.
        /// </summary>
        public BaseView GetViewAt(Point point)
        {
            return ClientRectangle.Contains(point) ? mainView : null;
        }

        private void NotifyViews()
        {
            if (MainView != null) mainView.OnDataSourceChanged();
        }

        /// <summary>Writes the rows and shown columns of the main view, as the view shows them, to an .xlsx file.</summary>
        public void ExportToXlsx(string filePath) { ExportToXlsx(filePath, new XlsxExportOptions()); }

        /// <summary>
        /// The file holds one header row of captions and then plain values or display text, with no
        /// cell styles, group rows or summaries; the DevExpress export carries the view's look and
        /// layout into the sheet.
        /// </summary>
        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            ColumnView view = MainView as ColumnView;
            if (view == null) return;
            NPOI.XSSF.UserModel.XSSFWorkbook book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet(string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName);
            List<GridColumn> cols = view.VisibleColumns;
            NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
            for (int c = 0; c < cols.Count; c++) header.CreateCell(c).SetCellValue(cols[c].GetTextCaption());
            for (int h = 0; h < view.RowCount; h++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(h + 1);
                for (int c = 0; c < cols.Count; c++)
                {
                    object value = view.GetRowCellValue(h, cols[c]);
                    NPOI.SS.UserModel.ICell cell = row.CreateCell(c);
                    if (options.TextExportMode == TextExportMode.Value && IsNumber(value)) cell.SetCellValue(Convert.ToDouble(value));
                    else cell.SetCellValue(view.GetRowCellDisplayText(h, cols[c]));
                }
                if ((h + 1) * 10 / view.RowCount != h * 10 / view.RowCount) view.RaisePrintExportProgress((h + 1) * 100 / view.RowCount);
            }
            using (FileStream f = File.Create(filePath)) book.Write(f);
        }

        private static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float;
        }
    }

    /// <summary>The views a grid control holds (the designer adds its views here).</summary>
    public class ViewRepositoryCollection : CollectionBase, IEnumerable<BaseView>
    {
        private readonly GridControl owner;

        internal ViewRepositoryCollection(GridControl owner) { this.owner = owner; }

        public BaseView this[int index] { get { return (BaseView)List[index]; } }

        public int Add(BaseView view) { return List.Contains(view) ? List.IndexOf(view) : List.Add(view); }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views) Add(v);
        }

        public bool Contains(BaseView view) { return List.Contains(view); }
        public void Remove(BaseView view) { List.Remove(view); }

        protected override void OnInsertComplete(int index, object value)
        {
            if (((BaseView)value).GridControl != owner) ((BaseView)value).GridControl = owner;
        }

        IEnumerator<BaseView> IEnumerable<BaseView>.GetEnumerator()
        {
            foreach (BaseView v in List) yield return v;
        }
    }

    /// <summary>The grid's record navigator; the project only hides it and its buttons, so it is kept, not shown.</summary>
    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public string TextStringFormat { get; set; }
    }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }
}
