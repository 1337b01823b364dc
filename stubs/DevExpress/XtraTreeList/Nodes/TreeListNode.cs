// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode and TreeListNodes (not the maker's code; written from the
// project's callers): a node of a tree list, standing for one record of its data source (or holding its own values
// when appended by code), with its child nodes, its check state and whether it is expanded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly Dictionary<string, object> ownValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private CheckState checkState;
        private bool expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parent, object record, int id)
        {
            TreeList = treeList;
            ParentNode = parent;
            Record = record;
            Id = id;
            Nodes = new TreeListNodes(treeList, this);
        }

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNodes Owner { get { return ParentNode == null ? (TreeList == null ? null : TreeList.Nodes) : ParentNode.Nodes; } }
        public int Id { get; private set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        public bool Visible { get; set; } = true;

        /// <summary>The data-source record the node stands for (null for nodes appended from values).</summary>
        internal object Record { get; set; }
        internal TreeNode ViewNode { get; set; }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public TreeListNode LastNode { get { return Nodes.LastNode; } }
        public TreeListNode RootNode { get { return ParentNode == null ? this : ParentNode.RootNode; } }
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        public bool Focused { get { return TreeList != null && TreeList.FocusedNode == this; } }
        /// <summary>
        /// Selection simply mirrors focus: setting Selected to false does nothing, and only one
        /// node can be selected at a time. DevExpress keeps a separate selection that may hold many
        /// nodes and lets a node be deselected.
        /// </summary>
        public bool Selected { get { return Focused; } set { if (value && TreeList != null) TreeList.FocusedNode = this; } }

        public TreeListNode NextNode
        {
            get
            {
                TreeListNodes owner = Owner;
                int i = owner == null ? -1 : owner.IndexOf(this);
                return i >= 0 && i + 1 < owner.Count ? owner[i + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                TreeListNodes owner = Owner;
                int i = owner == null ? -1 : owner.IndexOf(this);
                return i > 0 ? owner[i - 1] : null;
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                if (ViewNode != null && ViewNode.IsExpanded != value)
                {
                    if (value) ViewNode.Expand();
                    else ViewNode.Collapse();
                }
            }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                if (ViewNode != null && ViewNode.Checked != (value == CheckState.Checked) && TreeList != null)
                    TreeList.ShowCheck(this);
            }
        }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode n in Nodes) n.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode n in Nodes) n.CollapseAll();
            Expanded = false;
        }

        /// <summary>Checks the node and all nodes below it.</summary>
        public void CheckAll()
        {
            Checked = true;
            foreach (TreeListNode n in Nodes) n.CheckAll();
        }

        public void UncheckAll()
        {
            Checked = false;
            foreach (TreeListNode n in Nodes) n.UncheckAll();
        }

        /// <summary>The value of a column (a TreeListColumn, its index in Columns, or a field name).</summary>
        public object GetValue(object column)
        {
            string field = FieldOf(column);
            if (field == null) return null;
            object value;
            if (ownValues.TryGetValue(field, out value)) return value;
            return TreeList == null ? null : TreeList.GetRecordValue(Record, field);
        }

        public void SetValue(object column, object value)
        {
            string field = FieldOf(column);
            if (field == null) return;
            if (TreeList == null || !TreeList.SetRecordValue(Record, field, value)) ownValues[field] = value;
            if (TreeList != null) TreeList.RefreshNode(this);
        }

        /// <summary>The value of a column (a TreeListColumn, its index, or a field name).</summary>
        public object this[object column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }

        public string GetDisplayText(object column)
        {
            TreeListColumn c = ColumnOf(column);
            object value = GetValue(column);
            return TreeList == null ? Convert.ToString(value) : TreeList.FormatValue(c, value);
        }

        private TreeListColumn ColumnOf(object column)
        {
            TreeListColumn c = column as TreeListColumn;
            if (c != null || TreeList == null) return c;
            if (column is int) return (int)column >= 0 && (int)column < TreeList.Columns.Count ? TreeList.Columns[(int)column] : null;
            return column is string ? TreeList.Columns.ColumnByFieldName((string)column) : null;
        }

        private string FieldOf(object column)
        {
            TreeListColumn c = ColumnOf(column);
            if (c != null) return c.FieldName;
            return column as string;
        }

        internal void SetOwnValue(string field, object value) { ownValues[field] = value; }

        public override string ToString() { return GetDisplayText(0); }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public TreeListNode FirstNode { get { return nodes.Count > 0 ? nodes[0] : null; } }
        public TreeListNode LastNode { get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; } }

        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
        public bool Contains(TreeListNode node) { return nodes.Contains(node); }

        /// <summary>Appends a node holding the given values (one per column, in column order).</summary>
        public TreeListNode Add(object[] nodeData)
        {
            return TreeList.AppendNode(nodeData, ParentNode);
        }

        public void Remove(TreeListNode node) { TreeList.DeleteNode(node); }
        public void Clear() { foreach (TreeListNode n in nodes.ToArray()) TreeList.DeleteNode(n); }

        internal void AddNode(TreeListNode node) { nodes.Add(node); }
        internal void RemoveNode(TreeListNode node) { nodes.Remove(node); }
        internal void ClearNodes() { nodes.Clear(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }
}
