// Stand-in for the DevExpress grid view option classes (not the maker's code; written from the project's
// callers). The view reads the options that change what it shows or allows: ShowIndicator, ShowColumnHeaders,
// ColumnAutoWidth, the grid lines, EnableAppearanceEvenRow, MultiSelect, Editable, FindFilterColumns,
// CopyToClipboardWithColumnHeaders; the rest are only kept.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckDefaultDetail, CheckAllDetails }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsView
    {
        /// <summary>
        /// This Changed event is internal here, whereas DevExpress options classes expose a public
        /// Changed event that every option change raises.
        /// </summary>
        internal event EventHandler Changed;

        private bool showIndicator = true, showColumnHeaders = true, columnAutoWidth = true, showGroupPanel = true;
        private bool enableAppearanceEvenRow, rowAutoHeight;
        private DefaultBoolean showVerticalLines = DefaultBoolean.Default, showHorizontalLines = DefaultBoolean.Default;

        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; OnChanged(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; OnChanged(); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; OnChanged(); } }
        public bool EnableAppearanceEvenRow { get { return enableAppearanceEvenRow; } set { enableAppearanceEvenRow = value; OnChanged(); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { rowAutoHeight = value; OnChanged(); } }
        public DefaultBoolean ShowVerticalLines { get { return showVerticalLines; } set { showVerticalLines = value; OnChanged(); } }
        public DefaultBoolean ShowHorizontalLines { get { return showHorizontalLines; } set { showHorizontalLines = value; OnChanged(); } }
        public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; OnChanged(); } }
        /// <summary>
        /// The auto properties from here down raise no Changed event when set, unlike DevExpress,
        /// where each option change notifies the view.
        /// </summary>
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public DefaultBoolean ShowPreviewRowLines { get; set; } = DefaultBoolean.Default;
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool EnableAppearanceOddRow { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class GridOptionsSelection
    {
        internal event EventHandler Changed;

        private bool multiSelect;

        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
        /// <summary>
        /// Only MultiSelect raises Changed in this class; MultiSelectMode and the appearance
        /// switches raise nothing when set, unlike the DevExpress options.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    /// <summary>
    /// This class has no Changed event, so setting Editable, ReadOnly or the others sends no notice
    /// to the view, unlike DevExpress.
    /// </summary>
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class ColumnViewOptionsFind
    {
        /// <summary>The fields the find text looks in, separated by ';'; "*" (the default) for every shown column.</summary>
        public string FindFilterColumns { get; set; } = "*";
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool AllowCancelPrintExport { get; set; } = true;
        public bool ShowPrintExportProgress { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    /// <summary>The appearances of a grid view's parts.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }
}
