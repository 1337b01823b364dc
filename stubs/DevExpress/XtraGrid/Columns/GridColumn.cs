// Stand-in for DevExpress.XtraGrid.Columns.GridColumn, GridColumnCollection and the column options (not the
// maker's code; written from the project's callers). A column names the field it shows (FieldName), how it shows
// it (Caption, Visible/VisibleIndex, Width, DisplayFormat, ColumnEdit) and whether it is unbound (UnboundType:
// its values come from the view's CustomUnboundColumnData event).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        private string fieldName = string.Empty;
        private string caption;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private ColumnSortOrder sortOrder = ColumnSortOrder.None;
        private ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
        }

        public ColumnView View { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string FieldName { get { return fieldName; } set { fieldName = value ?? string.Empty; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public FixedStyle Fixed { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public System.Drawing.StringAlignment ImageAlignment { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (!value) visibleIndex = -1;
                else if (visibleIndex < 0) visibleIndex = View == null ? 0 : View.NextVisibleIndex(this);
                Changed();
            }
        }

        /// <summary>The column's place among the shown columns; -1 hides it.</summary>
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; if (View != null) View.OnSortChanged(this); }
        }

        public int SortIndex
        {
            get { return View == null ? -1 : View.SortInfo.IndexOf(this); }
            set { if (View != null) View.SortInfo.Place(this, value); }
        }

        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value ?? ColumnFilterInfo.Empty; if (View != null) View.RefreshData(); }
        }

        /// <summary>The type of the values the column shows: the field's type, or the unbound type.</summary>
        public Type ColumnType
        {
            get
            {
                switch (UnboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.Object: return typeof(object);
                }
                return View == null ? typeof(object) : View.GetFieldType(FieldName);
            }
        }

        public string GetTextCaption() { return Caption; }

        internal void Changed()
        {
            if (View != null) View.OnColumnsChanged();
        }

        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        internal GridColumnCollection(ColumnView view) { View = view; }

        public ColumnView View { get; private set; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        /// <summary>The column by its FieldName (or, failing that, its Name); null when there is none.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) return c;
            foreach (GridColumn c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in List) if (c.Name == name) return c;
            return null;
        }

        public int Add(GridColumn column) { return List.Add(column); }

        public GridColumn AddField(string fieldName)
        {
            GridColumn c = View.CreateColumn();
            c.FieldName = fieldName;
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName, string caption = null)
        {
            GridColumn c = AddField(fieldName);
            if (caption != null) c.Caption = caption;
            c.Visible = true;
            return c;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) Add(c);
        }

        public void Insert(int index, GridColumn column) { List.Insert(index, column); }
        public void Remove(GridColumn column) { List.Remove(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        public int IndexOf(GridColumn column) { return List.IndexOf(column); }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            c.View = View;
            if (c.Visible && c.VisibleIndex < 0) c.VisibleIndex = View.NextVisibleIndex(c);
            View.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((GridColumn)value).View = null;
            View.SortInfo.Remove((GridColumn)value);
            View.OnColumnsChanged();
        }

        protected override void OnClearComplete()
        {
            View.SortInfo.Clear();
            View.OnColumnsChanged();
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
        {
            foreach (GridColumn c in List) yield return c;
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The columns a view sorts by, first key first.</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly ColumnView view;

        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public int Count { get { return columns.Count; } }
        /// <summary>
        /// Items here are the columns themselves, in sort-key order, with each direction read from
        /// the column's SortOrder; in DevExpress each item is a GridColumnSortInfo that carries its
        /// Column and SortOrder.
        /// </summary>
        public GridColumn this[int index] { get { return columns[index]; } }
        public int IndexOf(GridColumn column) { return columns.IndexOf(column); }

        public void Add(GridColumnSortInfo info)
        {
            columns.Remove(info.Column);
            columns.Add(info.Column);
            info.Column.SortOrder = info.SortOrder;
        }

        public void Add(GridColumn column, ColumnSortOrder order) { Add(new GridColumnSortInfo(column, order)); }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo i in infos) Add(i);
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            Clear();
            AddRange(infos);
        }

        public void Clear()
        {
            foreach (GridColumn c in columns.ToArray()) c.SortOrder = ColumnSortOrder.None;
            columns.Clear();
        }

        internal void Remove(GridColumn column) { columns.Remove(column); }

        internal void Place(GridColumn column, int index)
        {
            columns.Remove(column);
            if (index < 0) return;
            columns.Insert(Math.Min(index, columns.Count), column);
            view.RefreshData();
        }

        internal void Sync(GridColumn column)
        {
            if (column.SortOrder == ColumnSortOrder.None) columns.Remove(column);
            else if (!columns.Contains(column)) columns.Add(column);
        }

        public IEnumerator<GridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }
}
