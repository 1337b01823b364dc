// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (not the maker's code; written from the project's
// callers): a view of the grid control's data source (a DataTable, DataView, DataSet member or list) by columns.
// It keeps the rows the filters let through, in the sorted order, as row handles 0..RowCount-1, the focused row
// and the selected rows, reads and writes cell values (unbound columns through CustomUnboundColumnData) and shows
// all of it in the grid control's inner DataGridView (virtual mode), raising the events the project handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnView : BaseView
    {
        private IList list;
        private IBindingList boundList;
        private PropertyDescriptorCollection properties;
        private List<int> rows = new List<int>();
        private readonly HashSet<object> selection = new HashSet<object>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private int selectionLock;
        private bool selectionChangedWhileLocked;
        private string findFilterText;
        private string activeFilterString = string.Empty;
        private bool activeFilterEnabled = true;
        private bool refreshPending;
        private DataGridView grid;
        private bool syncing;
        private readonly Dictionary<GridColumn, DataGridViewColumn> shownColumns = new Dictionary<GridColumn, DataGridViewColumn>();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler DataSourceChanged;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            FormatConditions = new StyleFormatConditionCollection();
            OptionsView = new GridOptionsView();
            OptionsSelection = new GridOptionsSelection();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsFilter = new GridOptionsFilter();
            OptionsFind = new ColumnViewOptionsFind();
            OptionsView.Changed += delegate { LayoutChanged(); };
            OptionsSelection.Changed += delegate { LayoutChanged(); };
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public ColumnViewOptionsFind OptionsFind { get; private set; }

        /// <summary>The rows the filters let through.</summary>
        public int RowCount { get { EnsureData(); return rows.Count; } }
        public int DataRowCount { get { return RowCount; } }
        public object DataSource { get { return list; } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsEditing { get { return grid != null && grid.IsCurrentCellInEditMode; } }
        public object EditingValue { get { return grid != null && grid.IsCurrentCellInEditMode ? grid.EditingControl?.Text : null; } }

        #region data

        internal virtual GridColumn CreateColumn() { return new GridColumn(); }

        internal int NextVisibleIndex(GridColumn except)
        {
            int max = -1;
            foreach (GridColumn c in Columns) if (c != except && c.Visible) max = Math.Max(max, c.VisibleIndex);
            return max + 1;
        }

        internal override void OnDataSourceChanged()
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            object source = GridControl == null ? null : GridControl.DataSource;
            list = null;
            if (source != null)
            {
                list = ListBindingHelper.GetList(source, GridControl.DataMember) as IList;
                if (list == null && ListBindingHelper.GetList(source, GridControl.DataMember) is IEnumerable)
                    list = ((IEnumerable)ListBindingHelper.GetList(source, GridControl.DataMember)).Cast<object>().ToList();
            }
            properties = list == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(list);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            selection.Clear();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && list != null) PopulateColumns();
            Rebuild(true);
            // The fields' types are known now: a bool field shows as check boxes.
            LayoutChanged();
            if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
        }

        public void PopulateColumns()
        {
            BeginUpdate();
            Columns.Clear();
            int i = 0;
            foreach (PropertyDescriptor p in properties)
            {
                GridColumn c = CreateColumn();
                c.FieldName = p.Name;
                c.Caption = p.DisplayName;
                c.Name = "col" + p.Name;
                c.VisibleIndex = i++;
                Columns.Add(c);
            }
            EndUpdate();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (GridControl != null && GridControl.IsHandleCreated && GridControl.InvokeRequired)
            {
                if (refreshPending) return;
                refreshPending = true;
                GridControl.BeginInvoke(new MethodInvoker(() => { refreshPending = false; Rebuild(false); }));
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && grid != null)
            {
                // A value changed in place: the rows stay, unless a filter or the sort depends on the values.
                if (SortInfo.Count == 0 && !HasFilter)
                {
                    grid.Invalidate();
                    return;
                }
            }
            Rebuild(false);
        }

        private bool HasFilter
        {
            get
            {
                if (!string.IsNullOrEmpty(findFilterText)) return true;
                if (activeFilterEnabled && !string.IsNullOrEmpty(activeFilterString)) return true;
                foreach (GridColumn c in Columns) if (!string.IsNullOrEmpty(c.FilterInfo.FilterString)) return true;
                return false;
            }
        }

        private void EnsureData()
        {
            if (list == null && GridControl != null && GridControl.DataSource != null) OnDataSourceChanged();
        }

        public override void RefreshData() { Rebuild(false); }

        /// <summary>Works out the rows again: filters, then sorts, keeping the focused and selected rows where they still are.</summary>
        private void Rebuild(bool reset)
        {
            object focusedRow = reset ? null : GetRow(focusedRowHandle);
            int oldFocus = focusedRowHandle;
            List<int> result = new List<int>();
            if (list != null)
            {
                List<Func<int, bool>> filters = BuildFilters();
                for (int i = 0; i < list.Count; i++)
                {
                    bool fit = true;
                    foreach (Func<int, bool> f in filters) if (!f(i)) { fit = false; break; }
                    if (fit) result.Add(i);
                }
                SortRows(result);
            }
            rows = result;
            HashSet<object> shown = new HashSet<object>(rows.Select(i => SelectionKey(list[i])));
            selection.RemoveWhere(k => !shown.Contains(k));
            int newFocus = GridControl.InvalidRowHandle;
            if (focusedRow != null) newFocus = FindHandle(SelectionKey(focusedRow));
            if (newFocus < 0 && rows.Count > 0) newFocus = reset || oldFocus < 0 ? 0 : Math.Min(oldFocus, rows.Count - 1);
            // As when a person focuses it, the focused row is selected when nothing else is.
            if (OptionsSelection.MultiSelect && selection.Count == 0 && newFocus >= 0) selection.Add(SelectionKey(list[rows[newFocus]]));
            ShowRows();
            SetFocusedRow(newFocus, false);
        }

        private int FindHandle(object key)
        {
            for (int h = 0; h < rows.Count; h++) if (Equals(SelectionKey(list[rows[h]]), key)) return h;
            return GridControl.InvalidRowHandle;
        }

        private static object SelectionKey(object row)
        {
            DataRowView view = row as DataRowView;
            return view != null ? view.Row : row;
        }

        private List<Func<int, bool>> BuildFilters()
        {
            List<Func<int, bool>> filters = new List<Func<int, bool>>();
            List<string> criteria = Columns.Cast<GridColumn>().Select(c => c.FilterInfo.FilterString).Where(s => !string.IsNullOrEmpty(s)).ToList();
            if (activeFilterEnabled && !string.IsNullOrEmpty(activeFilterString)) criteria.Add(activeFilterString);
            foreach (string text in criteria)
            {
                CriteriaFilter filter = CriteriaFilter.Parse(text);
                if (filter != null) filters.Add(i => filter.Fit(field => GetListValue(i, field)));
            }
            if (!string.IsNullOrEmpty(findFilterText))
            {
                string find = findFilterText.Trim();
                List<GridColumn> cols = FindColumns();
                if (find.Length > 0)
                    filters.Add(i => cols.Any(c => GetDisplayText(c, GetListValue(i, c), i).IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0));
            }
            return filters;
        }

        private List<GridColumn> FindColumns()
        {
            string spec = OptionsFind.FindFilterColumns;
            if (string.IsNullOrEmpty(spec) || spec == "*")
                return Columns.Cast<GridColumn>().Where(c => c.Visible).ToList();
            string[] names = spec.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            List<GridColumn> result = new List<GridColumn>();
            foreach (string n in names)
            {
                GridColumn c = Columns.ColumnByFieldName(n.Trim());
                if (c != null) result.Add(c);
            }
            return result;
        }

        private void SortRows(List<int> result)
        {
            List<GridColumn> keys = SortInfo.Where(c => c.SortOrder != ColumnSortOrder.None).ToList();
            if (keys.Count == 0) return;
            Dictionary<int, int> original = new Dictionary<int, int>();
            for (int i = 0; i < result.Count; i++) original[result[i]] = i;
            result.Sort((a, b) =>
            {
                foreach (GridColumn c in keys)
                {
                    object va = GetListValue(a, c), vb = GetListValue(b, c);
                    int r = 0;
                    bool handled = false;
                    if (c.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
                    {
                        CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(c, va, vb, c.SortOrder, a, b);
                        CustomColumnSort(this, e);
                        handled = e.Handled;
                        r = e.Result;
                    }
                    if (!handled)
                    {
                        r = c.SortMode == ColumnSortMode.DisplayText
                            ? string.Compare(GetDisplayText(c, va, a), GetDisplayText(c, vb, b), StringComparison.CurrentCulture)
                            : CriteriaFilter.Compare(va, vb);
                    }
                    if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
                return original[a].CompareTo(original[b]);
            });
        }

        internal void OnSortChanged(GridColumn column)
        {
            SortInfo.Sync(column);
            if (!IsLocked) Rebuild(false);
        }

        internal void OnColumnsChanged()
        {
            if (!IsLocked && !IsInitializing) ShowColumns();
        }

        internal Type GetFieldType(string fieldName)
        {
            PropertyDescriptor p = Property(fieldName);
            return p == null ? typeof(object) : p.PropertyType;
        }

        private PropertyDescriptor Property(string fieldName)
        {
            if (properties == null || string.IsNullOrEmpty(fieldName)) return null;
            return properties.Find(fieldName, false) ?? properties.Find(fieldName, true);
        }

        /// <summary>The value of a field (a column's FieldName, or any field of the data source) in a data-source row.</summary>
        private object GetListValue(int listIndex, string field)
        {
            GridColumn c = Columns.ColumnByFieldName(field);
            if (c != null) return GetListValue(listIndex, c);
            PropertyDescriptor p = Property(field);
            return p == null ? null : p.GetValue(list[listIndex]);
        }

        private object GetListValue(int listIndex, GridColumn column)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count) return null;
            if (IsUnbound(column))
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, list[listIndex], null, true);
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
                return e.Value;
            }
            PropertyDescriptor p = Property(column.FieldName);
            return p == null ? null : p.GetValue(list[listIndex]);
        }

        /// <summary>An unbound column takes its values from CustomUnboundColumnData, unless the data source has its field.</summary>
        private bool IsUnbound(GridColumn column)
        {
            return column.UnboundType != UnboundColumnType.Bound && Property(column.FieldName) == null;
        }

        internal string GetDisplayText(GridColumn column, object value, int listIndex)
        {
            string text;
            if (value == null || value is DBNull) text = string.Empty;
            else if (column.ColumnEdit != null) text = column.ColumnEdit.GetDisplayText(value);
            else if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString) && value is IFormattable)
            {
                string format = column.DisplayFormat.FormatString;
                text = format.Contains("{") ? string.Format(CultureInfo.CurrentCulture, format, value) : ((IFormattable)value).ToString(format, CultureInfo.CurrentCulture);
            }
            else text = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? string.Empty;
        }

        #endregion

        #region rows

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        /// <summary>
        /// No row is ever grouped in this stub, so IsGroupRow is always false and a handle equals
        /// the row's visible index. In DevExpress group rows have negative handles, and once rows
        /// are grouped a row's visible index and its handle differ.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public int GetVisibleIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public int GetVisibleRowHandle(int rowVisibleIndex) { return IsValidRowHandle(rowVisibleIndex) ? rowVisibleIndex : GridControl.InvalidRowHandle; }

        /// <summary>The index in the data source of the row a handle stands for; -1 for none.</summary>
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : -1; }

        public int GetRowHandle(int dataSourceRowIndex)
        {
            EnsureData();
            int h = rows.IndexOf(dataSourceRowIndex);
            return h >= 0 ? h : GridControl.InvalidRowHandle;
        }

        // A row the source has lost since the rows were worked out (its table emptied by another thread) is none.
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) && rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null; }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null || !IsValidRowHandle(rowHandle) ? null : GetListValue(rows[rowHandle], column);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return IsValidRowHandle(rowHandle) ? GetListValue(rows[rowHandle], fieldName) : null;
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return string.Empty;
            return GetDisplayText(column, GetRowCellValue(rowHandle, column), rows[rowHandle]);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));
        }

        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedDisplayText() { return GetRowCellDisplayText(FocusedRowHandle, FocusedColumn); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return;
            int index = rows[rowHandle];
            object row = list[index];
            // This stub raises CellValueChanging on every call, including calls from code.
            // DevExpress raises it only while a person edits a cell in its editor, though
            // CellValueChanged follows SetRowCellValue in both.
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (IsUnbound(column))
            {
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, index, row, value, false));
            }
            else
            {
                PropertyDescriptor p = Property(column.FieldName);
                if (p == null || p.IsReadOnly) return;
                p.SetValue(row, ConvertValue(value, p.PropertyType));
                DataRowView view = row as DataRowView;
                if (view != null && view.IsEdit) view.EndEdit();
            }
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (grid != null) grid.InvalidateRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            if (c != null) { SetRowCellValue(rowHandle, c, value); return; }
            PropertyDescriptor p = Property(fieldName);
            if (p != null && IsValidRowHandle(rowHandle)) p.SetValue(list[rows[rowHandle]], ConvertValue(value, p.PropertyType));
        }

        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? (object)DBNull.Value : null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(object) || target.IsInstanceOfType(value)) return value;
            if (value is string && ((string)value).Length == 0 && target != typeof(string)) return DBNull.Value;
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        /// <summary>The handle of the first row whose field holds the value; InvalidRowHandle when none does.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            return LocateByValue(0, Columns.ColumnByFieldName(fieldName), value, fieldName);
        }

        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            return LocateByValue(startRowHandle, column, value, column == null ? null : column.FieldName);
        }

        private int LocateByValue(int start, GridColumn column, object value, string fieldName)
        {
            for (int h = Math.Max(0, start); h < RowCount; h++)
            {
                object v = column != null ? GetRowCellValue(h, column) : GetRowCellValue(h, fieldName);
                if (CriteriaFilter.Compare(v, value) == 0) return h;
            }
            return GridControl.InvalidRowHandle;
        }

        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView view = row as DataRowView;
            if (view != null) view.Delete();
            else if (!list.IsReadOnly && !list.IsFixedSize) list.Remove(row);
            if (boundList == null) Rebuild(false);
        }

        public void DeleteSelectedRows()
        {
            object[] doomed = GetSelectedRows().Select(GetRow).ToArray();
            foreach (object row in doomed)
            {
                DataRowView view = row as DataRowView;
                if (view != null) view.Delete();
                else if (!list.IsReadOnly && !list.IsFixedSize) list.Remove(row);
            }
            if (boundList == null) Rebuild(false);
        }

        public void AddNewRow()
        {
            if (boundList != null && boundList.AllowNew)
            {
                // Here the added row is committed at once (EndEdit), then focused at its place
                // among the filtered and sorted rows. In DevExpress it stays focused as the new
                // item row (GridControl.NewItemRowHandle) until it is posted.
                object row = boundList.AddNew();
                DataRowView view = row as DataRowView;
                if (view != null) view.EndEdit();
                Rebuild(false);
                FocusedRowHandle = FindHandle(SelectionKey(row));
            }
        }

        #endregion

        #region focus and selection

        public int FocusedRowHandle
        {
            get { EnsureData(); return focusedRowHandle; }
            set
            {
                EnsureData();
                SetFocusedRow(value, true);
            }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                GridColumn old = focusedColumn;
                focusedColumn = value;
                ShowFocus();
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(old, value));
            }
        }

        private void SetFocusedRow(int handle, bool selectIt)
        {
            if (!IsValidRowHandle(handle)) handle = GridControl.InvalidRowHandle;
            int old = focusedRowHandle;
            focusedRowHandle = handle;
            if (selectIt && OptionsSelection.MultiSelect && handle >= 0)
            {
                BeginSelection();
                selection.Clear();
                selection.Add(SelectionKey(GetRow(handle)));
                selectionChangedWhileLocked = true;
                EndSelection();
            }
            ShowFocus();
            if (old != handle)
            {
                if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(old, handle));
                if (!OptionsSelection.MultiSelect) RaiseSelectionChanged(CollectionChangeAction.Refresh, handle);
            }
        }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }
        public void MakeRowVisible(int rowHandle) { if (grid != null && IsValidRowHandle(rowHandle)) grid.FirstDisplayedScrollingRowIndex = rowHandle; }

        /// <summary>The selected rows' handles, in order; without MultiSelect, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            EnsureData();
            if (!OptionsSelection.MultiSelect)
                return IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            List<int> result = new List<int>();
            for (int h = 0; h < rows.Count; h++) if (selection.Contains(SelectionKey(list[rows[h]]))) result.Add(h);
            return result.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect) return rowHandle == focusedRowHandle && IsValidRowHandle(rowHandle);
            return IsValidRowHandle(rowHandle) && selection.Contains(SelectionKey(GetRow(rowHandle)));
        }

        public void SelectRow(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect)
            {
                if (IsValidRowHandle(rowHandle)) FocusedRowHandle = rowHandle;
                return;
            }
            if (IsValidRowHandle(rowHandle) && selection.Add(SelectionKey(GetRow(rowHandle))))
                RaiseSelectionChanged(CollectionChangeAction.Add, rowHandle);
        }

        public void UnselectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && selection.Remove(SelectionKey(GetRow(rowHandle))))
                RaiseSelectionChanged(CollectionChangeAction.Remove, rowHandle);
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            BeginSelection();
            for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) SelectRow(h);
            EndSelection();
        }

        public void SelectRows(int startRowHandle, int endRowHandle) { SelectRange(startRowHandle, endRowHandle); }

        public void SelectAll()
        {
            if (!OptionsSelection.MultiSelect) return;
            BeginSelection();
            for (int h = 0; h < RowCount; h++) SelectRow(h);
            EndSelection();
        }

        public void ClearSelection()
        {
            if (selection.Count == 0) return;
            selection.Clear();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void BeginSelection() { selectionLock++; }

        public void EndSelection()
        {
            if (selectionLock > 0 && --selectionLock == 0 && selectionChangedWhileLocked)
            {
                selectionChangedWhileLocked = false;
                RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
            }
        }

        private void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            if (selectionLock > 0)
            {
                selectionChangedWhileLocked = true;
                return;
            }
            ShowSelection();
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        #endregion

        #region filters

        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set
            {
                activeFilterString = value ?? string.Empty;
                // An assigned filter applies to the view, even one whose filter was switched off.
                if (activeFilterString.Length > 0) activeFilterEnabled = true;
                Rebuild(false);
                if (ColumnFilterChanged != null) ColumnFilterChanged(this, EventArgs.Empty);
            }
        }

        public bool ActiveFilterEnabled
        {
            get { return activeFilterEnabled; }
            set { activeFilterEnabled = value; if (list != null) Rebuild(false); }
        }

        public string FindFilterText
        {
            get { return findFilterText; }
            set
            {
                findFilterText = value;
                if (list != null) Rebuild(false);
            }
        }

        public void ApplyFindFilter(string text) { FindFilterText = text; }

        public void ClearColumnsFilter()
        {
            foreach (GridColumn c in Columns) if (!string.IsNullOrEmpty(c.FilterInfo.FilterString)) c.FilterInfo = ColumnFilterInfo.Empty;
            activeFilterString = string.Empty;
            Rebuild(false);
            if (ColumnFilterChanged != null) ColumnFilterChanged(this, EventArgs.Empty);
        }

        public void ClearSorting()
        {
            SortInfo.Clear();
            Rebuild(false);
        }

        #endregion

        #region layout

        public void SaveLayoutToStream(Stream stream) { SaveLayoutToStream(stream, null); }

        /// <summary>Writes the columns (field, caption, editor, order, visibility, widths and sorting) as XML.</summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            // The XML is this stub's own format: a Layout root holding only Column elements. The
            // options argument is ignored, and every column is always written. DevExpress writes
            // its layout serializer's format, which also holds view options and honours
            // OptionsLayoutBase, so a layout saved by one cannot be restored by the other.
            XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false });
            w.WriteStartElement("Layout");
            foreach (GridColumn c in Columns)
            {
                w.WriteStartElement("Column");
                w.WriteAttributeString("Name", c.Name);
                w.WriteAttributeString("FieldName", c.FieldName);
                w.WriteAttributeString("Caption", c.Caption);
                if (c.ColumnEdit != null) w.WriteAttributeString("ColumnEdit", c.ColumnEdit.Name);
                if (c.UnboundType != UnboundColumnType.Bound) w.WriteAttributeString("UnboundType", c.UnboundType.ToString());
                if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString)) w.WriteAttributeString("DisplayFormat", c.DisplayFormat.FormatString);
                w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                w.WriteAttributeString("Width", c.Width.ToString(CultureInfo.InvariantCulture));
                w.WriteAttributeString("SortOrder", c.SortOrder.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.Flush();
        }

        public void SaveLayoutToXml(string path)
        {
            using (FileStream f = File.Create(path)) SaveLayoutToStream(f);
        }

        public void RestoreLayoutFromStream(Stream stream) { RestoreLayoutFromStream(stream, null); }

        /// <summary>Reads what SaveLayoutToStream wrote; a null stream leaves the layout as it is. The full layout
        /// (OptionsLayoutBase.FullLayout) puts its columns in place of the view's; otherwise the view's columns that
        /// the layout names are moved, sized and sorted.</summary>
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            if (stream == null) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            bool full = options == OptionsLayoutBase.FullLayout;
            BeginUpdate();
            if (full)
            {
                Columns.Clear();
                focusedColumn = null;
            }
            foreach (XmlElement e in doc.GetElementsByTagName("Column"))
            {
                GridColumn c = full ? AddLayoutColumn(e) : Columns.ColumnByName(e.GetAttribute("Name")) ?? Columns.ColumnByFieldName(e.GetAttribute("FieldName"));
                if (c == null) continue;
                int n;
                if (int.TryParse(e.GetAttribute("VisibleIndex"), out n)) c.VisibleIndex = n;
                if (int.TryParse(e.GetAttribute("Width"), out n)) c.Width = n;
                ColumnSortOrder order;
                if (Enum.TryParse(e.GetAttribute("SortOrder"), out order)) c.SortOrder = order;
            }
            EndUpdate();
            Rebuild(false);
        }

        /// <summary>A column of a full layout: its field, caption, format, unbound type and the editor, a
        /// repository item of the grid control named by ColumnEdit.</summary>
        private GridColumn AddLayoutColumn(XmlElement e)
        {
            GridColumn c = CreateColumn();
            c.Name = e.GetAttribute("Name");
            c.FieldName = e.GetAttribute("FieldName");
            if (e.HasAttribute("Caption")) c.Caption = e.GetAttribute("Caption");
            c.DisplayFormat.FormatString = e.GetAttribute("DisplayFormat");
            UnboundColumnType unbound;
            if (Enum.TryParse(e.GetAttribute("UnboundType"), out unbound)) c.UnboundType = unbound;
            if (GridControl != null && e.HasAttribute("ColumnEdit"))
                c.ColumnEdit = GridControl.RepositoryItems.FirstOrDefault(r => r.Name == e.GetAttribute("ColumnEdit"));
            Columns.Add(c);
            return c;
        }

        public void RestoreLayoutFromXml(string path)
        {
            if (!File.Exists(path)) return;
            using (FileStream f = File.OpenRead(path)) RestoreLayoutFromStream(f);
        }

        /// <summary>Copies the selected rows' shown cells to the clipboard as tab-separated text.</summary>
        public void CopyToClipboard()
        {
            List<GridColumn> cols = VisibleColumns;
            StringBuilder sb = new StringBuilder();
            if (OptionsBehavior.CopyToClipboardWithColumnHeaders)
                sb.AppendLine(string.Join("\t", cols.Select(c => c.GetTextCaption())));
            foreach (int h in GetSelectedRows())
                sb.AppendLine(string.Join("\t", cols.Select(c => GetRowCellDisplayText(h, c))));
            if (sb.Length > 0) Clipboard.SetText(sb.ToString());
        }

        public virtual List<GridColumn> VisibleColumns
        {
            get { return Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        public GridColumn GetVisibleColumn(int visibleIndex)
        {
            List<GridColumn> cols = VisibleColumns;
            return visibleIndex >= 0 && visibleIndex < cols.Count ? cols[visibleIndex] : null;
        }

        public override void LayoutChanged()
        {
            if (IsLocked || IsInitializing) return;
            ShowColumns();
        }

        public override void EndInit()
        {
            base.EndInit();
            if (GridControl != null && GridControl.DataSource != null && list == null) OnDataSourceChanged();
        }

        #endregion

        #region the grid it shows

        internal DataGridView Grid { get { return grid; } }

        internal override void Attach(DataGridView dataGrid)
        {
            grid = dataGrid;
            grid.VirtualMode = true;
            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CellEndEdit += OnCellEndEdit;
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            grid.CellPainting += OnCellPainting;
            grid.CellMouseClick += OnCellMouseClick;
            grid.CellMouseDown += OnCellMouseDown;
            grid.ColumnWidthChanged += OnColumnWidthChanged;
            OnAttached(grid);
            ShowColumns();
        }

        internal override void Detach(DataGridView dataGrid)
        {
            grid.CellValueNeeded -= OnCellValueNeeded;
            grid.CellValuePushed -= OnCellValuePushed;
            grid.CellBeginEdit -= OnCellBeginEdit;
            grid.CellEndEdit -= OnCellEndEdit;
            grid.CurrentCellChanged -= OnCurrentCellChanged;
            grid.SelectionChanged -= OnGridSelectionChanged;
            grid.ColumnHeaderMouseClick -= OnColumnHeaderMouseClick;
            grid.CellPainting -= OnCellPainting;
            grid.CellMouseClick -= OnCellMouseClick;
            grid.CellMouseDown -= OnCellMouseDown;
            grid.ColumnWidthChanged -= OnColumnWidthChanged;
            OnDetached(grid);
            grid = null;
        }

        protected virtual void OnAttached(DataGridView dataGrid) { }
        protected virtual void OnDetached(DataGridView dataGrid) { }

        internal GridColumn ColumnAt(int gridColumnIndex)
        {
            if (grid == null || gridColumnIndex < 0 || gridColumnIndex >= grid.Columns.Count) return null;
            return grid.Columns[gridColumnIndex].Tag as GridColumn;
        }

        private void ShowColumns()
        {
            if (grid == null) return;
            syncing = true;
            try
            {
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                // Columns that fill the width need no horizontal bar (under Mono its coming and going
                // with the vertical one repaints a low grid without end).
                grid.ScrollBars = OptionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.CellBorderStyle = OptionsView.ShowVerticalLines == DefaultBoolean.False
                    ? (OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.SingleHorizontal)
                    : (OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.Single);
                grid.RowCount = 0;
                grid.Columns.Clear();
                shownColumns.Clear();
                foreach (GridColumn c in VisibleColumns)
                {
                    DataGridViewColumn dc = IsCheckColumn(c) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    dc.Tag = c;
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.HeaderText = c.OptionsColumn.ShowCaption ? c.GetTextCaption() : string.Empty;
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.MinimumWidth = Math.Max(2, c.MinWidth);
                    if (OptionsView.ColumnAutoWidth) dc.FillWeight = Math.Max(1, c.Width);
                    else dc.Width = Math.Max(dc.MinimumWidth, c.Width);
                    dc.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    // A check box is ticked by OnCellMouseClick: the grid's own check cell keeps its tick until the cell is left.
                    dc.ReadOnly = !CanEdit(c) || dc is DataGridViewCheckBoxColumn;
                    dc.Frozen = c.Fixed == FixedStyle.Left;
                    dc.ToolTipText = c.ToolTip;
                    dc.DefaultCellStyle.Alignment = Alignment(c.AppearanceCell.TextOptions.HAlignment);
                    dc.HeaderCell.Style.Alignment = Alignment(c.AppearanceHeader.TextOptions.HAlignment);
                    grid.Columns.Add(dc);
                    shownColumns[c] = dc;
                }
            }
            finally
            {
                syncing = false;
            }
            ShowRows();
        }

        private static DataGridViewContentAlignment Alignment(HorzAlignment a)
        {
            if (a == HorzAlignment.Center) return DataGridViewContentAlignment.MiddleCenter;
            return a == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }

        private bool IsCheckColumn(GridColumn c)
        {
            Type t = c.ColumnType;
            return t == typeof(bool) || t == typeof(bool?) || (c.ColumnEdit != null && c.ColumnEdit.GetType().Name == "RepositoryItemCheckEdit");
        }

        private bool CanEdit(GridColumn c)
        {
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
        }

        private void ShowRows()
        {
            if (grid == null) return;
            syncing = true;
            try
            {
                if (grid.Columns.Count == 0) return;
                if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
                if (grid.RowCount != rows.Count)
                {
                    grid.RowCount = 0;
                    grid.RowCount = rows.Count;
                }
                foreach (KeyValuePair<GridColumn, DataGridViewColumn> p in shownColumns)
                    p.Value.HeaderCell.SortGlyphDirection = p.Key.SortOrder == ColumnSortOrder.None ? SortOrder.None
                        : (p.Key.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending);
                grid.Invalidate();
            }
            finally
            {
                syncing = false;
            }
            ShowFocus();
            ShowSelection();
        }

        private void ShowFocus()
        {
            if (grid == null || syncing || grid.Columns.Count == 0) return;
            syncing = true;
            try
            {
                if (IsValidRowHandle(focusedRowHandle) && focusedRowHandle < grid.RowCount)
                {
                    int col = focusedColumn != null && shownColumns.ContainsKey(focusedColumn) ? shownColumns[focusedColumn].Index
                        : (grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0);
                    if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != focusedRowHandle || grid.CurrentCell.ColumnIndex != col)
                        grid.CurrentCell = grid.Rows[focusedRowHandle].Cells[col];
                }
                else if (grid.CurrentCell != null) grid.CurrentCell = null;
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                syncing = false;
            }
            ShowSelection();
        }

        private void ShowSelection()
        {
            if (grid == null || syncing) return;
            syncing = true;
            try
            {
                for (int h = 0; h < grid.RowCount && h < rows.Count; h++)
                {
                    bool selected = IsRowSelected(h);
                    if (((grid.Rows.GetRowState(h) & DataGridViewElementStates.Selected) != 0) != selected) grid.Rows[h].Selected = selected;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || !IsValidRowHandle(e.RowIndex)) return;
            object value = GetRowCellValue(e.RowIndex, c);
            e.Value = grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? (value is bool && (bool)value) : (object)GetDisplayText(c, value, rows[e.RowIndex]);
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || !IsValidRowHandle(e.RowIndex)) return;
            try
            {
                SetRowCellValue(e.RowIndex, c, e.Value);
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || !CanEdit(c)) { e.Cancel = true; return; }
            if (ShowingEditor != null)
            {
                CancelEventArgs ce = new CancelEventArgs();
                ShowingEditor(this, ce);
                e.Cancel = ce.Cancel;
            }
            if (!e.Cancel && ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || grid.CurrentCell == null) return;
            GridColumn c = ColumnAt(grid.CurrentCell.ColumnIndex);
            int handle = grid.CurrentCell.RowIndex;
            syncing = true;
            try
            {
                if (c != focusedColumn)
                {
                    GridColumn old = focusedColumn;
                    focusedColumn = c;
                    if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(old, c));
                }
            }
            finally
            {
                syncing = false;
            }
            bool selectionChanged = OptionsSelection.MultiSelect && ReadGridSelection();
            if (handle != focusedRowHandle)
            {
                int old = focusedRowHandle;
                focusedRowHandle = handle;
                if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(old, handle));
                if (!OptionsSelection.MultiSelect) RaiseSelectionChanged(CollectionChangeAction.Refresh, handle);
            }
            if (selectionChanged && SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            if (syncing || !OptionsSelection.MultiSelect) return;
            if (ReadGridSelection() && SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        /// <summary>Takes over the rows a person selected in the grid; true when that changed the selection.</summary>
        private bool ReadGridSelection()
        {
            HashSet<object> now = new HashSet<object>();
            foreach (DataGridViewRow r in grid.SelectedRows) if (IsValidRowHandle(r.Index)) now.Add(SelectionKey(GetRow(r.Index)));
            foreach (DataGridViewCell cell in grid.SelectedCells) if (IsValidRowHandle(cell.RowIndex)) now.Add(SelectionKey(GetRow(cell.RowIndex)));
            if (now.SetEquals(selection)) return false;
            selection.Clear();
            selection.UnionWith(now);
            return true;
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null) return;
            if (e.Button == MouseButtons.Right)
            {
                OnColumnHeaderRightClick(c, e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left || c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            if ((Control.ModifierKeys & Keys.Shift) == 0) SortInfo.Clear();
            c.SortOrder = next;
            CancelUpdate();
            Rebuild(false);
        }

        /// <summary>A right click on a column header (GridView offers the column's filter there).</summary>
        protected virtual void OnColumnHeaderRightClick(GridColumn column, Point location) { }

        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumn c = e.Column.Tag as GridColumn;
            if (!syncing && c != null && !OptionsView.ColumnAutoWidth) c.Width = e.Column.Width;
        }

        private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click on a row that is not selected focuses it, so a context menu acts on that row.
            if (e.Button == MouseButtons.Right && IsValidRowHandle(e.RowIndex) && !IsRowSelected(e.RowIndex))
                FocusedRowHandle = e.RowIndex;
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn c = ColumnAt(e.ColumnIndex);
            // A click ticks or unticks a check box at once, as the check editor does.
            if (e.Button == MouseButtons.Left && grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && CanEdit(c) && IsValidRowHandle(e.RowIndex))
            {
                CancelEventArgs ce = new CancelEventArgs();
                if (ShowingEditor != null) ShowingEditor(this, ce);
                object value = GetRowCellValue(e.RowIndex, c);
                if (!ce.Cancel) SetRowCellValue(e.RowIndex, c, !(value is bool && (bool)value));
            }
            OnRowCellClick(e.RowIndex, c, e);
        }

        protected virtual void OnRowCellClick(int rowHandle, GridColumn column, DataGridViewCellMouseEventArgs e) { }

        /// <summary>Gives a cell its appearance: rows, even rows, the column, format conditions, then the handlers.</summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || !IsValidRowHandle(e.RowIndex)) return;
            int handle = e.RowIndex, index = rows[handle];
            AppearanceObject a = new AppearanceObject();
            Merge(a, RowAppearance);
            if (OptionsView.EnableAppearanceEvenRow && handle % 2 == 1) Merge(a, EvenRowAppearance);
            Merge(a, c.AppearanceCell);
            object value = GetRowCellValue(handle, c);
            foreach (StyleFormatCondition fc in FormatConditions)
                if (fc.Enabled && (fc.ApplyToRow || fc.Column == null || fc.Column == c) && fc.Fits(value, f => GetListValue(index, f)))
                    Merge(a, fc.Appearance);
            OnRowCellStyle(handle, c, a);
            string text = grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? null : GetDisplayText(c, value, index);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, a, handle, c, value, text);
            OnCustomDrawCell(args);
            if (args.Handled)
            {
                e.Handled = true;
                return;
            }
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            if (!selected && !a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
            if (!selected && !a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
            if (a.Font != null) e.CellStyle.Font = a.Font;
            // An editor that shows an image for the value (image combo items, pictures) has it drawn before the text.
            Image image = c.ColumnEdit == null ? null : c.ColumnEdit.GetDisplayImage(value);
            if (image != null || (text != null && args.DisplayText != text))
            {
                // Filled here: Mono's PaintBackground leaves a selected cell white, hiding its (white) text.
                using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) e.Graphics.FillRectangle(back, e.CellBounds);
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
                Rectangle bounds = e.CellBounds;
                if (image != null)
                {
                    int side = Math.Min(bounds.Height - 2, Math.Max(image.Width, image.Height));
                    int x = string.IsNullOrEmpty(args.DisplayText) ? bounds.X + (bounds.Width - side) / 2 : bounds.X + 2;
                    e.Graphics.DrawImage(image, new Rectangle(x, bounds.Y + (bounds.Height - side) / 2, side, side));
                    bounds = new Rectangle(x + side + 2, bounds.Y, Math.Max(0, bounds.Right - x - side - 2), bounds.Height);
                }
                TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, bounds,
                    selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter ? TextFormatFlags.HorizontalCenter
                    : e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right : TextFormatFlags.Left));
                e.Handled = true;
            }
        }

        internal static void Merge(AppearanceObject target, AppearanceObject source)
        {
            if (source == null) return;
            if (!source.BackColor.IsEmpty) target.BackColor = source.BackColor;
            if (!source.ForeColor.IsEmpty) target.ForeColor = source.ForeColor;
            if (source.Options.UseFont && source.Font != null) target.Font = source.Font;
        }

        protected virtual AppearanceObject RowAppearance { get { return null; } }
        protected virtual AppearanceObject EvenRowAppearance { get { return null; } }
        protected virtual void OnRowCellStyle(int rowHandle, GridColumn column, AppearanceObject appearance) { }
        protected virtual void OnCustomDrawCell(RowCellCustomDrawEventArgs e) { }

        #endregion
    }
}
