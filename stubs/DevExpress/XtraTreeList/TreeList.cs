// Stand-in for DevExpress.XtraTreeList.TreeList and its option and appearance classes (not the maker's code; written
// from the project's callers): a tree of nodes shown in a TreeView it holds. Bound to a DataSource (a list or table)
// it builds one node per record, placing each under the record whose KeyFieldName value equals its ParentFieldName
// value, and follows the list's changes; nodes can also be appended from values. A node shows its visible columns'
// values; the control raises BeforeFocusNode/FocusedNodeChanged, BeforeCheckNode/AfterCheckNode and
// CustomDrawNodeCell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Only ShowCheckBoxes changes anything in this stub, turning the TreeView's check boxes on or
    /// off; the other flags are stored and ignored, whereas DevExpress uses them to show or hide
    /// the column headers, the indicator, grid lines, the focus frame, expand buttons and root
    /// lines.
    /// </summary>
    public class TreeListOptionsView
    {
        internal event EventHandler Changed;

        private bool showCheckBoxes;

        public bool ShowCheckBoxes { get { return showCheckBoxes; } set { showCheckBoxes = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool AutoWidth { get; set; } = true;
    }

    /// <summary>
    /// Editable, ImmediateEditor, AllowExpandOnDblClick and EnableFiltering are stored but not read
    /// in this stub, which has no cell editors or filtering; DevExpress uses them for in-place
    /// editing, double-click expanding and node filtering. AllowRecursiveNodeChecking and
    /// AutoFocusNewNode do take effect here.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        /// <summary>Checking a node checks its children, and a parent shows whether all, some or none of its children are checked.</summary>
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AutoFocusNewNode { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool EnableFiltering { get; set; }
    }

    /// <summary>
    /// None of these flags is read in this stub, which has no focused cell and selects one node at
    /// a time through its TreeView; in DevExpress, MultiSelect lets several nodes be selected.
    /// </summary>
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    /// <summary>
    /// Drawing here reads only Row, FocusedRow and HideSelectionRow; DevExpress also paints even
    /// and odd rows, the focused cell, the header panel and the tree and grid lines from the
    /// others.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Unlike DevExpress, which paints its own grid of cells, this stub shows the nodes in a
        /// WinForms TreeView with one line of text per node, so columns exist only as parts of that
        /// text.
        /// </summary>
        private readonly TreeView view;
        private object dataSource;
        private IList list;
        private IBindingList boundList;
        private PropertyDescriptorCollection properties;
        private TreeListNode focusedNode;
        private object selectImageList, stateImageList;
        private int nextId;
        private int updateLock;
        private bool initializing, syncing;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public TreeList()
        {
            view = new TreeView
            {
                Dock = DockStyle.Fill,
                HideSelection = false,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                DrawMode = TreeViewDrawMode.OwnerDrawText,
                FullRowSelect = false,
            };
            view.BeforeSelect += OnViewBeforeSelect;
            view.AfterSelect += OnViewAfterSelect;
            view.BeforeCheck += OnViewBeforeCheck;
            view.AfterCheck += OnViewAfterCheck;
            view.AfterExpand += (s, e) => { TreeListNode n = e.Node.Tag as TreeListNode; if (n == null) return; n.Expanded = true; if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(n)); };
            view.AfterCollapse += (s, e) => { TreeListNode n = e.Node.Tag as TreeListNode; if (n == null) return; n.Expanded = false; if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(n)); };
            view.DrawNode += OnViewDrawNode;
            view.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) view.SelectedNode = e.Node; };
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseMove += (s, e) => OnMouseMove(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(view);
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            FormatConditions = new StyleFormatConditionCollection();
            OptionsView.Changed += delegate { view.CheckBoxes = OptionsView.ShowCheckBoxes; };
        }

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string ImageIndexFieldName { get; set; } = "ImageIndex";
        public object RootValue { get; set; }
        public string DataMember { get; set; } = string.Empty;
        /// <summary>
        /// RowHeight, TreeLevelWidth, ShowButtonMode and BorderStyle are stored but never used by
        /// this stub; in DevExpress they set the row height, the indent per level, when expand
        /// buttons show and the control's border.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public int TreeLevelWidth { get; set; } = 18;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>The images shown beside the nodes, by each node's ImageIndex (an ImageCollection or ImageList).</summary>
        public object SelectImageList
        {
            get { return selectImageList; }
            set { selectImageList = value; view.ImageList = ToImageList(value); }
        }

        public object StateImageList
        {
            get { return stateImageList; }
            // Only stored: no state image is drawn in this stub, whereas DevExpress shows the
            // state image beside each node.
            set { stateImageList = value; }
        }

        /// <summary>The list or table the nodes stand for.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (!initializing) Bind();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { MoveFocus(value); }
        }

        /// <summary>
        /// Stored only; the stub has no cell focus, so setting it changes nothing on screen, unlike
        /// DevExpress, which moves the focused cell to that column.
        /// </summary>
        public TreeListColumn FocusedColumn { get; set; }
        public int AllNodesCount { get { return AllNodes().Count(); } }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            view.CheckBoxes = OptionsView.ShowCheckBoxes;
            if (dataSource != null) Bind();
        }

        public void BeginUpdate() { updateLock++; view.BeginUpdate(); }

        public void EndUpdate()
        {
            view.EndUpdate();
            if (updateLock > 0 && --updateLock == 0) ShowNodes();
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }

        #region data

        private void Bind()
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, DataMember) as IList;
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            if (list != null && Columns.Count == 0) PopulateColumns();
            BuildNodes(null);
        }

        public void PopulateColumns()
        {
            if (properties == null) return;
            int i = 0;
            foreach (PropertyDescriptor p in properties)
            {
                if (p.Name == KeyFieldName || p.Name == ParentFieldName || p.Name == ImageIndexFieldName) continue;
                Columns.Add(new TreeListColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ });
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnListChanged(sender, e)));
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < list.Count)
            {
                object record = list[e.NewIndex];
                TreeListNode node = AllNodes().FirstOrDefault(n => n.Record == record);
                if (node != null && (e.PropertyDescriptor == null || (e.PropertyDescriptor.Name != KeyFieldName && e.PropertyDescriptor.Name != ParentFieldName)))
                {
                    RefreshNode(node);
                    return;
                }
            }
            BuildNodes(focusedNode == null ? null : KeyOf(focusedNode));
        }

        /// <summary>Builds the nodes from the records again, keeping what was expanded, checked and focused.</summary>
        private void BuildNodes(object focusKey)
        {
            Dictionary<object, TreeListNode> old = new Dictionary<object, TreeListNode>();
            foreach (TreeListNode n in AllNodes())
            {
                object k = KeyOf(n);
                if (k != null && !old.ContainsKey(k)) old[k] = n;
            }
            Nodes.ClearNodes();
            nextId = 0;
            if (list != null)
            {
                List<TreeListNode> created = new List<TreeListNode>();
                Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
                foreach (object record in list)
                {
                    TreeListNode n = new TreeListNode(this, null, record, nextId++);
                    object k = Normalize(GetRecordValue(record, KeyFieldName));
                    TreeListNode before;
                    if (k != null && old.TryGetValue(k, out before))
                    {
                        n.Expanded = before.Expanded;
                        n.CheckState = before.CheckState;
                    }
                    if (k != null && !byKey.ContainsKey(k)) byKey[k] = n;
                    created.Add(n);
                }
                foreach (TreeListNode n in created)
                {
                    object pk = Normalize(GetRecordValue(n.Record, ParentFieldName));
                    TreeListNode parent;
                    if (pk != null && !Equals(pk, Normalize(RootValue)) && byKey.TryGetValue(pk, out parent) && parent != n && !IsBelow(parent, n))
                    {
                        n.ParentNode = parent;
                        parent.Nodes.AddNode(n);
                    }
                    else Nodes.AddNode(n);
                }
            }
            object focusedRecord = focusedNode == null ? null : focusedNode.Record;
            focusedNode = null;
            ShowNodes();
            TreeListNode focus = focusKey == null ? null : FindNodeByKeyID(focusKey);
            if (focus == null && list != null) focus = Nodes.FirstNode;
            // The same record keeps the focus without an event; another record (or none) raises FocusedNodeChanged.
            SetFocus(focus, focusedRecord == null || focus == null || focus.Record != focusedRecord);
        }

        private static bool IsBelow(TreeListNode node, TreeListNode ancestor)
        {
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) if (p == ancestor) return true;
            return false;
        }

        private static object Normalize(object key)
        {
            if (key == null || key is DBNull) return null;
            if (key is int || key is long || key is short || key is byte || key is uint || key is ulong || key is decimal)
                return Convert.ToDecimal(key, CultureInfo.InvariantCulture);
            return key;
        }

        private object KeyOf(TreeListNode n) { return Normalize(n.GetValue(KeyFieldName)); }

        internal object GetRecordValue(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            PropertyDescriptor p = Property(record, field);
            return p == null ? null : p.GetValue(record);
        }

        internal bool SetRecordValue(object record, string field, object value)
        {
            if (record == null) return false;
            PropertyDescriptor p = Property(record, field);
            if (p == null || p.IsReadOnly) return false;
            p.SetValue(record, value);
            return true;
        }

        private PropertyDescriptor Property(object record, string field)
        {
            PropertyDescriptorCollection props = properties ?? TypeDescriptor.GetProperties(record);
            return props.Find(field, false) ?? props.Find(field, true);
        }

        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.Record; }

        public TreeListNode GetNodeByVisibleIndex(int index) { return VisibleNodes().ElementAtOrDefault(index); }

        public IEnumerable<TreeListNode> GetNodeList() { return AllNodes().ToList(); }

        private IEnumerable<TreeListNode> AllNodes() { return Walk(Nodes); }

        private static IEnumerable<TreeListNode> Walk(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                yield return n;
                foreach (TreeListNode c in Walk(n.Nodes)) yield return c;
            }
        }

        private IEnumerable<TreeListNode> VisibleNodes()
        {
            return AllNodes().Where(n => { for (TreeListNode p = n.ParentNode; p != null; p = p.ParentNode) if (!p.Expanded) return false; return true; });
        }

        /// <summary>The first node whose field holds the value; null when none does.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            object wanted = Normalize(value);
            foreach (TreeListNode n in AllNodes())
            {
                object v = Normalize(n.GetValue(fieldName));
                if (Equals(v, wanted) || (v != null && wanted != null && string.Equals(v.ToString(), wanted.ToString(), StringComparison.Ordinal)))
                    return n;
            }
            return null;
        }

        public TreeListNode FindNodeByKeyID(object keyID) { return FindNodeByFieldValue(KeyFieldName, keyID); }

        public TreeListNode FindNodeByID(int nodeID) { return AllNodes().FirstOrDefault(n => n.Id == nodeID); }

        /// <summary>Appends a node holding the given values (an object[] in column order, or a record).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, parentNode, nodeData is object[] ? null : nodeData, nextId++);
            object[] values = nodeData as object[];
            if (values != null)
                for (int i = 0; i < values.Length && i < Columns.Count; i++) node.SetOwnValue(Columns[i].FieldName, values[i]);
            (parentNode == null ? Nodes : parentNode.Nodes).AddNode(node);
            ShowNodes();
            if (OptionsBehavior.AutoFocusNewNode) FocusedNode = node;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
        }

        /// <summary>Removes the node and the nodes below it; a bound node's record leaves the data source too.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node == null) return;
            bool hadFocus = focusedNode != null && (focusedNode == node || IsBelow(focusedNode, node));
            TreeListNode next = node.NextNode ?? node.PrevNode ?? node.ParentNode;
            if (node.Record != null && list != null && list.Contains(node.Record))
            {
                IBindingList bl = boundList;
                if (bl != null) bl.ListChanged -= OnListChanged;
                try
                {
                    foreach (TreeListNode n in Walk(node.Nodes).Reverse().ToList()) if (n.Record != null && list.Contains(n.Record)) RemoveRecord(n.Record);
                    RemoveRecord(node.Record);
                }
                finally
                {
                    if (bl != null) bl.ListChanged += OnListChanged;
                }
            }
            (node.ParentNode == null ? Nodes : node.ParentNode.Nodes).RemoveNode(node);
            ShowNodes();
            if (hadFocus) SetFocus(next, true);
        }

        private void RemoveRecord(object record)
        {
            System.Data.DataRowView row = record as System.Data.DataRowView;
            if (row != null) row.Delete();
            else list.Remove(record);
        }

        public void ClearNodes()
        {
            Nodes.ClearNodes();
            ShowNodes();
            SetFocus(null, true);
        }

        public void RefreshDataSource() { BuildNodes(focusedNode == null ? null : KeyOf(focusedNode)); }

        public void RefreshNode(TreeListNode node)
        {
            if (node == null || node.ViewNode == null) return;
            node.ViewNode.Text = NodeText(node);
            ApplyImage(node);
            view.Invalidate();
        }

        public override void Refresh()
        {
            foreach (TreeListNode n in AllNodes()) if (n.ViewNode != null) n.ViewNode.Text = NodeText(n);
            base.Refresh();
        }

        public void ExpandAll() { foreach (TreeListNode n in Nodes) n.ExpandAll(); }
        public void CollapseAll() { foreach (TreeListNode n in Nodes) n.CollapseAll(); }
        public void CheckAll() { foreach (TreeListNode n in Nodes) n.CheckAll(); }
        public void UncheckAll() { foreach (TreeListNode n in Nodes) n.UncheckAll(); }

        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            node.CheckState = state;
            if (recursive) foreach (TreeListNode n in Walk(node.Nodes)) n.CheckState = state;
        }

        public List<TreeListNode> GetAllCheckedNodes() { return AllNodes().Where(n => n.Checked).ToList(); }

        internal string FormatValue(TreeListColumn column, object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (column != null && column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(value);
            if (column != null && !string.IsNullOrEmpty(column.Format.FormatString) && value is IFormattable)
                return ((IFormattable)value).ToString(column.Format.FormatString, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        #endregion

        #region the tree it shows

        internal void LayoutChanged()
        {
            if (!initializing && updateLock == 0) Refresh();
        }

        private List<TreeListColumn> VisibleColumns
        {
            get { return Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        /// <summary>
        /// Every visible column's text goes into one line, in VisibleIndex order, with empty texts
        /// dropped and the rest joined by two spaces; DevExpress shows each value in its own column
        /// cell instead.
        /// </summary>
        private string NodeText(TreeListNode node)
        {
            List<TreeListColumn> cols = VisibleColumns;
            if (cols.Count == 0) return node.GetDisplayText(0);
            return string.Join("  ", cols.Select(c => node.GetDisplayText(c)).Where(t => t.Length > 0));
        }

        private void ShowNodes()
        {
            if (updateLock > 0) return;
            syncing = true;
            view.BeginUpdate();
            try
            {
                view.Nodes.Clear();
                AddViewNodes(view.Nodes, Nodes);
            }
            finally
            {
                view.EndUpdate();
                syncing = false;
            }
            if (focusedNode != null && focusedNode.ViewNode != null)
            {
                syncing = true;
                view.SelectedNode = focusedNode.ViewNode;
                syncing = false;
            }
        }

        private void AddViewNodes(TreeNodeCollection target, TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                if (!n.Visible) continue;
                TreeNode tn = new TreeNode(NodeText(n)) { Tag = n, Checked = n.Checked };
                n.ViewNode = tn;
                ApplyImage(n);
                target.Add(tn);
                AddViewNodes(tn.Nodes, n.Nodes);
                if (n.Expanded) tn.Expand();
            }
        }

        private void ApplyImage(TreeListNode n)
        {
            if (n.ViewNode == null) return;
            int index = n.ImageIndex;
            object fromRecord = n.Record == null ? null : GetRecordValue(n.Record, ImageIndexFieldName);
            if (fromRecord is int) index = (int)fromRecord;
            n.ViewNode.ImageIndex = index;
            n.ViewNode.SelectedImageIndex = n.SelectImageIndex >= 0 ? n.SelectImageIndex : index;
        }

        private static ImageList ToImageList(object images)
        {
            if (images == null) return null;
            ImageList list = images as ImageList;
            if (list != null) return list;
            ImageCollection collection = images as ImageCollection;
            if (collection == null) return null;
            list = new ImageList { ImageSize = collection.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            for (int i = 0; i < collection.Images.Count; i++) list.Images.Add(collection.Images[i]);
            return list;
        }

        private void MoveFocus(TreeListNode node)
        {
            if (node == focusedNode) return;
            if (BeforeFocusNode != null)
            {
                BeforeFocusNodeEventArgs e = new BeforeFocusNodeEventArgs(focusedNode, node);
                BeforeFocusNode(this, e);
                if (!e.CanFocus) return;
            }
            SetFocus(node, true);
        }

        private void SetFocus(TreeListNode node, bool raise)
        {
            TreeListNode old = focusedNode;
            focusedNode = node;
            for (TreeListNode p = node == null ? null : node.ParentNode; p != null; p = p.ParentNode) p.Expanded = true;
            syncing = true;
            try
            {
                view.SelectedNode = node == null ? null : node.ViewNode;
            }
            finally
            {
                syncing = false;
            }
            if (raise && old != node)
            {
                if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
                if (AfterFocusNode != null) AfterFocusNode(this, new NodeEventArgs(node));
            }
        }

        private void OnViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (syncing || BeforeFocusNode == null) return;
            BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs(focusedNode, e.Node == null ? null : e.Node.Tag as TreeListNode);
            BeforeFocusNode(this, args);
            e.Cancel = !args.CanFocus;
        }

        private void OnViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (syncing) return;
            SetFocus(e.Node == null ? null : e.Node.Tag as TreeListNode, true);
        }

        private void OnViewBeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            TreeListNode n = e.Node.Tag as TreeListNode;
            if (syncing || n == null || BeforeCheckNode == null) return;
            CheckState next = n.Checked ? CheckState.Unchecked : CheckState.Checked;
            CheckNodeEventArgs args = new CheckNodeEventArgs(n, n.CheckState, next);
            BeforeCheckNode(this, args);
            e.Cancel = !args.CanCheck;
        }

        /// <summary>A person checked or unchecked a node's box.</summary>
        private void OnViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeListNode n = e.Node.Tag as TreeListNode;
            if (syncing || n == null) return;
            n.CheckState = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
            if (OptionsBehavior.AllowRecursiveNodeChecking)
            {
                foreach (TreeListNode c in Walk(n.Nodes)) c.CheckState = n.CheckState;
                for (TreeListNode p = n.ParentNode; p != null; p = p.ParentNode)
                {
                    bool all = p.Nodes.All(c => c.CheckState == CheckState.Checked);
                    bool none = p.Nodes.All(c => c.CheckState == CheckState.Unchecked);
                    p.CheckState = all ? CheckState.Checked : (none ? CheckState.Unchecked : CheckState.Indeterminate);
                }
            }
            if (AfterCheckNode != null) AfterCheckNode(this, new NodeEventArgs(n));
        }

        private static void Merge(AppearanceObject target, AppearanceObject source)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView.Merge(target, source);
        }

        internal void ShowCheck(TreeListNode node)
        {
            syncing = true;
            try
            {
                node.ViewNode.Checked = node.CheckState == CheckState.Checked;
            }
            finally
            {
                syncing = false;
            }
        }

        /// <summary>Draws a node's text with its appearance (format conditions apply), unless a CustomDrawNodeCell handler draws it.</summary>
        private void OnViewDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeListNode n = e.Node.Tag as TreeListNode;
            if (n == null || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                return;
            }
            // Only the first visible column counts when drawing here: format conditions are tested
            // against its value and CustomDrawNodeCell is raised once per node with the whole
            // joined text as CellText, whereas DevExpress raises that event for each visible cell.
            TreeListColumn column = VisibleColumns.FirstOrDefault();
            AppearanceObject a = new AppearanceObject();
            Merge(a, Appearance.Row);
            if (column != null) Merge(a, column.AppearanceCell);
            foreach (StyleFormatCondition fc in FormatConditions)
                if (fc.Enabled && (fc.ApplyToRow || fc.Column == null || fc.Column == column)
                    && fc.Fits(column == null ? null : n.GetValue(column), f => n.GetValue(f)))
                    Merge(a, fc.Appearance);
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Rectangle bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(e.Bounds.Width, view.ClientSize.Width - e.Bounds.X), e.Bounds.Height);
            CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(e.Graphics, bounds, a, n, column,
                column == null ? null : n.GetValue(column), e.Node.Text);
            if (CustomDrawNodeCell != null) CustomDrawNodeCell(this, args);
            if (args.Handled) return;
            AppearanceObject focus = view.Focused ? Appearance.FocusedRow : Appearance.HideSelectionRow;
            Color back = selected ? (focus.BackColor.IsEmpty ? SystemColors.Highlight : focus.BackColor) : a.BackColor;
            Color fore = selected ? (focus.ForeColor.IsEmpty ? (focus.BackColor.IsEmpty ? SystemColors.HighlightText : ForeColor) : focus.ForeColor)
                : (a.ForeColor.IsEmpty ? view.ForeColor : a.ForeColor);
            Font font = a.Options.UseFont && a.Font != null ? a.Font : view.Font;
            Size size = TextRenderer.MeasureText(e.Graphics, args.CellText, font);
            Rectangle textBounds = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(e.Bounds.Width, size.Width + 4), e.Bounds.Height);
            if (!back.IsEmpty)
                using (SolidBrush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, textBounds);
            TextRenderer.DrawText(e.Graphics, args.CellText, font, textBounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
        }

        #endregion
    }
}
