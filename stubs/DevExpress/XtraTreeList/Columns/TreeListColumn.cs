// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn and TreeListColumnCollection (not the maker's code;
// written from the project's callers): a tree list column names the field its nodes show (FieldName) and how.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        private string fieldName = string.Empty;
        private string caption;
        private bool visible;
        private int visibleIndex = -1;

        public TreeListColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            Format = new FormatInfo();
            OptionsColumn = new TreeListOptionsColumn();
        }

        public TreeList TreeList { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string FieldName { get { return fieldName; } set { fieldName = value ?? string.Empty; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo Format { get; private set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = TreeList == null ? 0 : TreeList.Columns.NextVisibleIndex(this);
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                // Setting VisibleIndex leaves every other column's index as it was, so two visible
                // columns can share one index. DevExpress moves the column there and shifts the
                // others to make room.
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        public string GetCaption() { return Caption; }

        private void Changed()
        {
            if (TreeList != null) TreeList.LayoutChanged();
        }

        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        private readonly TreeList treeList;

        public TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }

        /// <summary>The column by its FieldName (or, failing that, its Name); null when there is none.</summary>
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public TreeListColumn ColumnByName(string name)
        {
            foreach (TreeListColumn c in List) if (c.Name == name) return c;
            return null;
        }

        public int Add(TreeListColumn column) { return List.Add(column); }

        public TreeListColumn Add()
        {
            TreeListColumn c = new TreeListColumn();
            Add(c);
            return c;
        }

        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn c = new TreeListColumn { FieldName = fieldName };
            Add(c);
            return c;
        }

        public TreeListColumn AddVisible(string fieldName, string caption = null)
        {
            TreeListColumn c = AddField(fieldName);
            if (caption != null) c.Caption = caption;
            c.Visible = true;
            return c;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns) Add(c);
        }

        public void Remove(TreeListColumn column) { List.Remove(column); }
        public int IndexOf(TreeListColumn column) { return List.IndexOf(column); }
        public bool Contains(TreeListColumn column) { return List.Contains(column); }

        internal int NextVisibleIndex(TreeListColumn except)
        {
            int max = -1;
            foreach (TreeListColumn c in List) if (c != except && c.Visible) max = Math.Max(max, c.VisibleIndex);
            return max + 1;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            TreeListColumn c = (TreeListColumn)value;
            c.TreeList = treeList;
            if (c.Visible && c.VisibleIndex < 0) c.VisibleIndex = NextVisibleIndex(c);
            treeList.LayoutChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = null;
            treeList.LayoutChanged();
        }

        IEnumerator<TreeListColumn> IEnumerable<TreeListColumn>.GetEnumerator()
        {
            foreach (TreeListColumn c in List) yield return c;
        }
    }
}
