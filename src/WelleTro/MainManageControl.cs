/*
 * Hosts an account tree docked on the left, a top strip with a breadcrumb and a toolbar of search,
 * filter and cost-period controls, and two views, bid and edit, that fill the rest; _mode decides
 * which view calls reach. Init, usually started on a worker thread, switches the current account
 * in BaseGlobalData, clears and reloads the active view, syncs the period combo box and can
 * rebuild the tree; the helpers it calls that touch controls marshal themselves with Invoke.
 * Focusing a tree node under another account reruns Init for that account and then filters the
 * active view by the node. Changes reported by the edit view are copied into the tree's bound
 * NodeInfo list. GlobalDatasourceChanged, BidFocusedAccountChanged and Loading tell the host about
 * data changes and busy state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TeltaLix;
using System.ComponentModel;
using NorraTor.Entity;
using NorraTor.Common;
using DevExpress.XtraEditors;
using TeltaLix.Interface;
using NorraTor.Function;
using AGBaseDao.Utils;
using System.Data;
using JaldaTix;
using JaldaTix.AGEvents;
using AGBaseEntity.Entity;
using JaldaTix.Tools;
using System.Drawing;

namespace WelleTro
{
    public partial class MainManageControl : UserControl
    {
        public MainManageControl()
        {
            CLLog.Info("函数调用：MainManageControl");
            InitializeComponent();
        }

        /// <summary>
        /// Takes an object array: element 0 is the account name and element 1 says whether to
        /// rebuild the tree. The two dates are read only when at least four elements are passed.
        /// ActiveControlChanged and AccTreeList_FocusedNodeChanged start it on a new thread, so
        /// every method it calls that touches controls marshals itself to the UI thread through
        /// Invoke.
        /// </summary>
        public void Init(object o)
        {
            CLLog.Info("函数调用：MainManageControl.Init");
            // Locks the host for the whole call; OnLoading drops this request if a lock is already
            // held.
            OnLoading(true);
            CLLog.Info("函数调用：MainManageControl.Init.OnLoading = true");
            object[] objs = o as object[];
            string accname = (string)objs[0];
            bool treeRefresh = (bool)objs[1];
            // The JalviNor window passes the cost period too (MinValue: the view's own choice).
            DateTime fromDate = objs.Length > 3 ? (DateTime)objs[2] : DateTime.MinValue;
            DateTime toDate = objs.Length > 3 ? (DateTime)objs[3] : DateTime.MinValue;
            
            // Read before the setup block sets _init, so the check further down still knows this
            // is the first run.
            bool firstInit = !_init;
            if (!_init)
            {
                // One-time setup, repeated only after _Init is set to false: one data table per
                // account and the four statistic entries. Filling the entries also resets the
                // stored period to yesterday.
                CreateDataTable();
                DrawStatisticalComboBoxEdit();

                _init = true;
            }

            // Empties the search box and both views before the account switch, so the views are
            // empty when the new account's data is loaded.
            GarbageCollection();

            bool accChanged = SwitchAccountByName(accname);
            // The JalviNor window's login sets the current account before the first Init, so the
            // first Init (or one after _Init is cleared) builds the media's views too.
            if (accChanged || firstInit)
                editManageControl.MediaChanged();

            // Only the active view is initialised; the other keeps the state Clear left it in. In
            // edit mode the caller's period is handed down and the period the view settles on is
            // read back, so FromDate, ToDate and the combo box agree with it.
            if (string.Equals(_mode, "edit", StringComparison.OrdinalIgnoreCase))
            {
                editManageControl.Init(fromDate, toDate);
                _fromDate = editManageControl.FromDate;
                _toDate = editManageControl.ToDate;
                
                ReDrawStatisticalComboBoxEdit(_fromDate, _toDate);
                OnGlobalDatasourceChanged();
            }
            else if (string.Equals(_mode, "bid", StringComparison.OrdinalIgnoreCase))
            {
                // The bid view picks its own period, which is read back the same way.
                // BidFocusedAccountChanged is raised here instead of GlobalDatasourceChanged.
                bidManageControl.Init();
                _fromDate = bidManageControl.FromDate;
                _toDate = bidManageControl.ToDate;

                ReDrawStatisticalComboBoxEdit(_fromDate, _toDate);
                OnFocusedAccountNodeChanged();
            }

            // AccTreeList_FocusedNodeChanged passes false, because rebuilding would reset the
            // focus the user just set. ActiveControlChanged passes true, because each mode loads a
            // different tree source.
            if (treeRefresh)
                InitTree();

            CLLog.Info("函数调用：MainManageControl.Init.OnLoading = false");
            OnLoading(false);
        }

        /// <summary>
        /// Builds the NodeInfo list for the current mode on the calling thread, then binds it on
        /// the UI thread. A mode other than edit or bid leaves the list null, so the tree is bound
        /// to null.
        /// </summary>
        private void InitTree()
        {
            CLLog.Info("函数调用：MainManageControl.InitTree");
            BindingList<NodeInfo> niList = null;
            if (string.Equals(_mode, "edit", StringComparison.OrdinalIgnoreCase))
            {
                niList = GetAccTreeDataSource4Edit();
            }
            else if (string.Equals(_mode, "bid", StringComparison.OrdinalIgnoreCase))
            {
                niList = GetAccTreeDataSource4Bid();
            }

            // The focus handler is detached while the data source is replaced and the current
            // account's root is focused, so neither step starts a filter pass. The handler is then
            // called once by hand. It ignores its arguments and reads accTreeList.FocusedNode, so
            // the null arguments do no harm.
            this.Invoke(new MethodInvoker(delegate()
            {
                accTreeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(AccTreeList_FocusedNodeChanged);
                accTreeList.DataSource = niList;
                TreeFocusedNode(TeltaLix.BaseGlobalData.GetInstance().CurrentAccountInfo.Accname);
                accTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(AccTreeList_FocusedNodeChanged);
                AccTreeList_FocusedNodeChanged(null, null);
            }));
        }
        
        /// <summary>
        /// Searches only the top-level nodes, which are the account roots, for display text equal
        /// to des. It focuses and expands the first match; with no match the focus is left
        /// unchanged.
        /// </summary>
        private void TreeFocusedNode(string des)
        {
            foreach (TreeListNode node in accTreeList.Nodes)
            {
                if (node.GetDisplayText(0) == des)
                {
                    accTreeList.FocusedNode = node;
                    node.Expanded = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Narrows the active view to the given tree node while holding the loading lock. The edit
        /// view also gets the filter combo's value, one of all, incorrect or modified from its
        /// items. The bid view gets only the node.
        /// </summary>
        private void DataFilter(TreeListNode node)
        {
            CLLog.Info("函数调用：MainManageControl.DataFilter");
            OnLoading(true);
            CLLog.Info("函数调用：MainManageControl.DataFilter.OnLoading = true");
            if (string.Equals(_mode, "edit", StringComparison.OrdinalIgnoreCase))
            {
                string type = filterICBE.EditValue.ToString();
                editManageControl.DataFilter(node, type);
            }
            else if (string.Equals(_mode, "bid", StringComparison.OrdinalIgnoreCase))
            {
                bidManageControl.DataFilter(node);
            }
            
            OnLoading(false);
            CLLog.Info("函数调用：MainManageControl.DataFilter.OnLoading = false");
        }

        /// <summary>
        /// true:媒体改变
        /// false:媒体未改变
        /// </summary>
        /// <param name="accname"></param>
        /// <returns></returns>
        private bool SwitchAccountByName(string accname)
        {
            CLLog.Info("函数调用：MainManageControl.SwitchAccountByName");
            // Reports a change when there was no current account or the new account's SE differs
            // from the old one. For example, switching between two accounts with the same SE
            // returns false, so Init does not call MediaChanged. With a null or empty AccountList
            // the current account is left as it is and false is returned.
            bool seChanged = false;
            BaseGlobalData gdInstance = BaseGlobalData.GetInstance();
            if (gdInstance.AccountList != null && gdInstance.AccountList.Count > 0)
            {
                ZallaBexInfo tempAcc = GetAccInfoByAccName(accname);
                seChanged = (gdInstance.CurrentAccountInfo == null || gdInstance.CurrentAccountInfo.SE != tempAcc.SE);
                gdInstance.CurrentAccountInfo = tempAcc;
            }
            return seChanged;
        }

        /// <summary>
        /// Linear search for the first account whose Accname equals accname exactly, with case
        /// counting. Returns null for an empty name, an empty list or no match.
        /// </summary>
        private ZallaBexInfo GetAccInfoByAccName(string accname)
        {
            ZallaBexInfo oriAcc = null;
            if (!string.IsNullOrEmpty(accname))
            {
                List<ZallaBexInfo> accounts = BaseGlobalData.GetInstance().AccountList;
                if (accounts != null && accounts.Count > 0)
                {
                    foreach (ZallaBexInfo temp in accounts)
                        if (temp.Accname == accname)
                        {
                            oriAcc = temp;
                            break;
                        }
                }
            }
            return oriAcc;
        }

        /// <summary>
        /// Reruns itself on the UI thread when called from a worker. Setting the search text to
        /// null clears any active search. Both views are cleared whatever the mode, and a full
        /// garbage collection is forced afterwards.
        /// </summary>
        private void GarbageCollection()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    GarbageCollection();
                }));
            }
            else
            {
                CLLog.Info("函数调用：MainManageControl.GarbageCollection");
                searchButtonEdit.EditValue = null;
                editManageControl.Clear();
                bidManageControl.Clear();

                GC.Collect();
            }
        }

        /// <summary>
        /// Asks the DAO helper for one data table per account, keyed by Accid. Init runs this once
        /// and again only after _Init is cleared.
        /// </summary>
        private void CreateDataTable()
        {
            CLLog.Info("函数调用：MainManageControl.CreateDataTable");
            List<ZallaBexInfo> accList = BaseGlobalData.GetInstance().AccountList;
            foreach (ZallaBexInfo info in accList)
            {
                CommonDaoUtil.GetInstance().CreateDataTable(info.Accid);
            }
        }

        /// <summary>
        /// Switches the visible view without reloading; unlike ActiveControlChanged it does not
        /// start Init. Toolbar controls with an empty Tag, the search and statistic ones, are
        /// skipped. The filter pair, tagged edit, is shown only for the matching mode, and that Tag
        /// comparison counts case.
        /// </summary>
        public string Mode
        {
            get { return _mode; }
            // The JalviNor window (the 360 editor) has only the edit view: its designer sets "edit".
            set
            {
                _mode = value;
                foreach (Control control in toolPanel.Controls)
                    if (!string.IsNullOrEmpty(control.Tag.ToString()))
                        control.Visible = (control.Tag.ToString() == value);
                // As in ActiveControlChanged: the edit view's filter controls need the wider panel.
                toolPanel.Size = new System.Drawing.Size(string.Equals(value, "edit", StringComparison.OrdinalIgnoreCase) ? 614 : 446, toolPanel.Height);
                bidManageControl.Visible = (bidManageControl.Tag.ToString() == value);
                editManageControl.Visible = (editManageControl.Tag.ToString() == value);
            }
        }

        /// <summary>
        /// False makes the next Init set up the data tables and the statistic list again (the
        /// JalviNor window clears it before loading another account).
        /// </summary>
        public bool _Init
        {
            get { return _init; }
            set { _init = value; }
        }

        /// <summary>
        /// The cost period the view shows.
        /// </summary>
        public DateTime FromDate
        {
            get { return _fromDate; }
        }

        /// <summary>
        /// End of the same period. Both dates are MinValue until DrawStatisticalComboBoxEdit, a
        /// statistic choice or Init sets them.
        /// </summary>
        public DateTime ToDate
        {
            get { return _toDate; }
        }

        /// <summary>
        /// Forwards busy state to Loading and drops a lock request while a lock is already held, so
        /// nested callers do not lock twice. Every unlock passes through and clears the flag. With
        /// no subscriber nothing is raised and the flag is not touched. Example: Init locks and the
        /// flag becomes true; a DataFilter reached from InitTree during that run has its lock
        /// request ignored, but its unlock at the end still raises Loading(false).
        /// </summary>
        private void OnLoading(bool loading)
        {
            if (_loading && loading)
                return;

            if (Loading != null)
            {
                _loading = loading;
                Loading(loading);
            }
        }

        /// <summary>
        /// Called when the bid or edit view is chosen. It sets the mode and the toolbar the way
        /// Mode does, but changes the toolbar width only for the edit and bid tags. It then starts
        /// Init on a new thread for the first account name, with tree rebuilding on.
        /// </summary>
        public void ActiveControlChanged(string tag)
        {
            CLLog.Info("函数调用：MainManageControl.ActiveControlChanged");
            _mode = tag;
            foreach (Control control in toolPanel.Controls)
                if (!string.IsNullOrEmpty(control.Tag.ToString()))
                    control.Visible = (control.Tag.ToString() == tag);
                    
            // Widening from 446 to 614 adds 168 pixels. The filter pair is anchored to the right,
            // so filterLabel moves from x=-164 to 4 and filterICBE from -129 to 39, which brings
            // them into view. Narrowing moves them back past the left edge.
            if (string.Equals(tag, "edit", StringComparison.OrdinalIgnoreCase))
                toolPanel.Size = new System.Drawing.Size(614, toolPanel.Height);
            else if (string.Equals(tag, "bid", StringComparison.OrdinalIgnoreCase))
                toolPanel.Size = new System.Drawing.Size(446, toolPanel.Height);

            bidManageControl.Visible = (bidManageControl.Tag.ToString() == tag);
            editManageControl.Visible = (editManageControl.Tag.ToString() == tag);

            new Thread(Init).Start(new object[] { AGBaseUtils.Utils.CommonFunc.GetInstance().GetTheFirstAccName(), true });
        }

        /// <summary>
        /// Turns the bid tree table into NodeInfo rows. Every number goes through TryParse, so an
        /// empty or non-numeric cell becomes 0. OPType is always 0 here, so no bid node is drawn
        /// struck through. Returns null for a null or empty table. The tree links rows by NodeId
        /// and ParentId, so a row whose ParentId matches another row's NodeId becomes that row's
        /// child.
        /// </summary>
        private BindingList<NodeInfo> GetAccTreeDataSource4Bid()
        {
            CLLog.Info("函数调用：MainManageControl.GetAccTreeDataSource4Bid");
            BindingList<NodeInfo> niList = null;
            DataTable accTreeTable = CommonDaoUtil.GetInstance().GetAccTreeDataTable4Bid(BaseGlobalData.GetInstance().AccountList);
            if (accTreeTable != null && accTreeTable.Rows.Count > 0)
            {
                niList = new BindingList<NodeInfo>();
                NodeInfo nodeInfo;
                int level = 0;
                long parentId, nodeId;
                int pause;

                foreach (DataRow row in accTreeTable.Rows)
                {
                    nodeInfo = new NodeInfo();
                    level = 0;
                    int.TryParse(row["Level"].ToString(), out level);
                    nodeInfo.Level = level;

                    parentId = 0;
                    long.TryParse(row["ParentId"].ToString(), out parentId);
                    nodeInfo.ParentId = parentId;

                    nodeId = 0;
                    long.TryParse(row["NodeId"].ToString(), out nodeId);
                    nodeInfo.NodeId = nodeId;

                    nodeInfo.Des = row["Des"].ToString();

                    pause = 0;
                    int.TryParse(row["Pause"].ToString(), out pause);
                    nodeInfo.Pause = pause;

                    nodeInfo.OPType = 0;

                    niList.Add(nodeInfo);
                }
            }

            return niList;
        }

        /// <summary>
        /// Same conversion for the edit tree, but it also reads SE and OPType, so nodes keep their
        /// added, modified or deleted state.
        /// </summary>
        private BindingList<NodeInfo> GetAccTreeDataSource4Edit()
        {
            CLLog.Info("函数调用：MainManageControl.GetAccTreeDataSource4Edit");
            BindingList<NodeInfo> niList = null;
            DataTable accTreeTable = CommonDaoUtil.GetInstance().GetAccTreeDataTable4Edit(BaseGlobalData.GetInstance().AccountList);
            if (accTreeTable != null && accTreeTable.Rows.Count > 0)
            {
                niList = new BindingList<NodeInfo>();
                NodeInfo nodeInfo;
                int level = 0;
                long parentId, nodeId;
                int pause, optype, se;

                foreach (DataRow row in accTreeTable.Rows)
                {
                    nodeInfo = new NodeInfo();
                    level = 0;
                    int.TryParse(row["Level"].ToString(), out level);
                    nodeInfo.Level = level;

                    parentId = 0;
                    long.TryParse(row["ParentId"].ToString(), out parentId);
                    nodeInfo.ParentId = parentId;

                    nodeId = 0;
                    long.TryParse(row["NodeId"].ToString(), out nodeId);
                    nodeInfo.NodeId = nodeId;

                    nodeInfo.Des = row["Des"].ToString();

                    pause = 0;
                    int.TryParse(row["Pause"].ToString(), out pause);
                    nodeInfo.Pause = pause;

                    optype = 0;
                    int.TryParse(row["OPType"].ToString(), out optype);
                    nodeInfo.OPType = optype;

                    se = 0;
                    int.TryParse(row["SE"].ToString(), out se);
                    nodeInfo.SE = se;

                    niList.Add(nodeInfo);
                }
            }

            return niList;
        }

        /// <summary>
        /// Draws the Des cell of a node whose OPType equals OpType_Del in black, struck-through
        /// text; setting Handled stops the default drawing. All other cells and nodes are drawn
        /// normally.
        /// </summary>
        private void AccTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeList tl = sender as TreeList;
            if (tl == null || e.Node == null || e.Column.FieldName != "Des")
                return;

            NodeInfo info = tl.GetDataRecordByNode(e.Node) as NodeInfo;
            if (info != null && info.OPType == TeltaLix.BaseGlobalData.GetInstance().OpType_Del)
            {
                Rectangle rect = e.Bounds;
                Font font = new Font("微软雅黑", 10f, FontStyle.Strikeout);
                Brush foreBrush = Brushes.Black;
                e.Appearance.DrawString(e.Cache, e.CellText, rect, font, foreBrush, StringFormat.GenericDefault);
                e.Handled = true;
            }
        }

        /// <summary>
        /// While InBid is set, refuses focus to any node whose root account differs from the
        /// current account. The first focus, with no old node, is always allowed.
        /// </summary>
        private void AccTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (e.Node == null || e.OldNode == null)
                return;

            if (TeltaLix.BaseGlobalData.GetInstance().InBid)
            {
                string temp = GetRootNodeAccName(e.Node);
                string accname = TeltaLix.BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
                if (!string.Equals(accname, temp, StringComparison.OrdinalIgnoreCase))
                    e.CanFocus = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread for every focus change. It stores the node in the shared data and
        /// redraws the breadcrumb. If the node belongs to another account it switches to that
        /// account, and then it filters the active view by the node. Errors are logged and not
        /// rethrown.
        /// </summary>
        private void AccTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CLLog.Info("函数调用：MainManageControl.AccTreeList_FocusedNodeChanged");
            TreeListNode node = accTreeList.FocusedNode;
            if (node == null)
                return;
            try
            {
                TeltaLix.BaseGlobalData.GetInstance().CurTreeListNode = node;
                DrawBreadCrumbNavigationControl(node);

                string temp = GetRootNodeAccName(node);
                string accname = TeltaLix.BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
                if (!string.Equals(accname, temp, StringComparison.OrdinalIgnoreCase))
                {
                    // Init runs on a worker and uses Invoke for its UI work, so this thread must
                    // keep pumping messages; a plain Join would block the UI thread that each
                    // Invoke waits on. The loop polls every 100 ms until the worker stops, so
                    // DataFilter runs only after the account switch has finished.
                    Thread t = new Thread(Init);
                    t.Start(new object[] { temp, false });
                    while (t != null && t.ThreadState != ThreadState.Stopped)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }
                DataFilter(node);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行AccTreeList_FocusedNodeChanged()时出现问题，问题原因为：", ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Walks up to the level-0 node and returns its display text, which is the account name.
        /// Nodes deeper than level 2 give an empty string.
        /// </summary>
        private string GetRootNodeAccName(TreeListNode node)
        {
            string accname = string.Empty;
            if (node.Level == 0)
            {
                accname = node.GetDisplayText(0);
            }
            else if (node.Level == 1)
            {
                accname = node.ParentNode.GetDisplayText(0);
            }
            else if (node.Level == 2)
            {
                accname = node.ParentNode.ParentNode.GetDisplayText(0);
            }
            return accname;
        }

        private void DrawBreadCrumbNavigationControl(TreeListNode node)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    DrawBreadCrumbNavigationControl(node);
                }));
            }
            else
            {
                breadCrumbNavigationControl.DrawBreadCrumbNavigationControl(node);
            }
        }

        /// <summary>
        /// A breadcrumb link carries its tree node. Focusing that node goes through
        /// AccTreeList_FocusedNodeChanged, which redraws the breadcrumb and filters the view.
        /// </summary>
        private void BreadCrumbNavigationControl_LinkClickedEvent(object sender)
        {
            TreeListNode node = sender as TreeListNode;
            if (node != null)
                accTreeList.FocusedNode = node;
        }

        /// <summary>
        /// Applies the new filter to the edit view directly, without the loading lock DataFilter
        /// takes. The combo box is visible only in edit mode.
        /// </summary>
        private void FilterICBE_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeListNode node = accTreeList.FocusedNode;
            string type = filterICBE.EditValue.ToString();
            editManageControl.DataFilter(node, type);
        }
        
        /// <summary>
        /// A click on either button clears the search. Button 0 is the glyph shown while the box is
        /// empty and button 1 the one shown while it has text, so the pair is put back into the
        /// empty state.
        /// </summary>
        private void SearchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            searchButtonEdit.EditValue = null;
            searchButtonEdit.Properties.Buttons[0].Visible = true;
            searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        /// <summary>
        /// Raised buffered, 500 ms after typing stops, as set up in the designer. It swaps the two
        /// buttons to match whether there is text, then hands the key, even an empty one, to the
        /// active view's DataFind.
        /// </summary>
        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string key = searchButtonEdit.Text;
            if (string.IsNullOrEmpty(key))
            {
                searchButtonEdit.Properties.Buttons[0].Visible = true;
                searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                searchButtonEdit.Properties.Buttons[0].Visible = false;
                searchButtonEdit.Properties.Buttons[1].Visible = true;
            }
            if (string.Equals(_mode, "edit", StringComparison.OrdinalIgnoreCase))
                editManageControl.DataFind(key);
            else if (string.Equals(_mode, "bid", StringComparison.OrdinalIgnoreCase))
                bidManageControl.DataFind(key);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Passes the edit view's lock state straight to Loading without going through the _loading
        /// flag that OnLoading keeps.
        /// </summary>
        private void EditManageControl_OnLoading(bool locked)
        {
            if (Loading != null)
                Loading(locked);
        }

        /// <summary>
        /// Copies an edit-view change into the tree's bound NodeInfo list, then refreshes the tree
        /// and raises GlobalDatasourceChanged. An add appends a node. A delete or reject with a
        /// positive ID keeps the node in the list: a delete marks it so it is drawn struck through,
        /// and a reject restores its Des or Pause and clears its state. A zero or negative ID
        /// removes the node and its direct children, and the view's rows for that plan or group are
        /// dropped.
        /// </summary>
        private void EditManageControl_NodeInfoChanged(object sender, InfoChangedEventArgs e)
        {
            BaseGlobalData gd = TeltaLix.BaseGlobalData.GetInstance();
            BindingList<NodeInfo> niList = accTreeList.DataSource as BindingList<NodeInfo>;
            if (e.OpType == gd.OpType_Add)
                AddNodeInfo(niList, e.Level, e.ParentID, e.ID, e.OpType, e.Info);
            else
            {
                if (e.OpType == gd.OpType_Del)
                {
                    if (e.ID > 0)//批量删除或审核拒绝数据
                    {
                        // Walks backwards so that removing an entry does not shift the entries
                        // still to be visited. The node itself is marked deleted; any direct child
                        // whose OPType is OpType_Add is removed.
                        for (int i = niList.Count - 1; i > 0; i--)
                        {
                            NodeInfo info = niList[i];
                            if (info.NodeId == e.ID)
                            {
                                info.OPType = gd.OpType_Del;
                            }
                            else if (info.ParentId == e.ID)
                            {
                                if (info.OPType == gd.OpType_Add)
                                    niList.Remove(info);
                            }
                        }
                    }
                    else//临时数据
                    {
                        RemoveNodeInfoByNodeId(niList, e.ID);
                    }

                    // A group delete passes the parent ID together with the node ID, and a plan
                    // delete passes only the ID; other levels delete no rows.
                    if (e.Level == gd.Level_Group)
                    {
                        editManageControl.DeleteDataRowsByFilter(e.ParentID, e.ID);
                    }
                    else if (e.Level == gd.Level_Plan)
                    {
                        editManageControl.DeleteDataRowsByFilter(e.ID);
                    }
                    editManageControl.RefreshAllTabsDataCount();
                }
                else if (e.OpType == gd.OpType_Modify)
                {
                    ModifyNodeInfoByNodeId(niList, e.ID, e.Info);
                    editManageControl.RefreshDataByColName(e.Level, e.Info, e.ID);
                }
                else if (e.OpType == gd.OpType_Reject)
                {
                    if (e.ID > 0)
                    {
                        foreach (NodeInfo info in niList)
                        {
                            if (info.NodeId == e.ID)
                            {
                                foreach (string key in e.Info.Keys)
                                {
                                    if (key == "des1" || key == "des2")
                                    {
                                        info.Des = e.Info[key];
                                        info.OPType = 0;
                                    }
                                    else if (key == "pause")
                                    {
                                        info.Pause = int.Parse(e.Info[key]);
                                        info.OPType = 0;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        RemoveNodeInfoByNodeId(niList, e.ID);
                        if (e.Level == gd.Level_Group)
                        {
                            editManageControl.DeleteDataRowsByFilter(e.ParentID, e.ID);
                        }
                        else if (e.Level == gd.Level_Plan)
                        {
                            editManageControl.DeleteDataRowsByFilter(e.ID);
                        }
                        editManageControl.RefreshAllTabsDataCount();
                    }
                }
            }

            accTreeList.Refresh();
            OnGlobalDatasourceChanged();
        }

        /// <summary>
        /// Builds a node with Pause 0 and with Des from whichever des1 or des2 entry the loop meets
        /// last, or a null Des if neither key is present. The list is the tree's data source, so
        /// the new node appears in the tree.
        /// </summary>
        private void AddNodeInfo(BindingList<NodeInfo> niList, int level, long parentid, long nodeid, int optype, Dictionary<string, string> info)
        {
            string des = null;
            foreach (string key in info.Keys)
            {
                if (key == "des1" || key == "des2")
                {
                    des = info[key];
                }
            }
            NodeInfo nodeinfo = new NodeInfo(level, parentid, nodeid, des, 0, optype);
            niList.Add(nodeinfo);
        }

        /// <summary>
        /// Collects the node with this ID and its direct children, sorts them by level and removes
        /// level 2, then level 1. Matches at level 0 are never removed, and grandchildren are not
        /// matched. The data source is detached during the removal and bound again afterwards.
        /// </summary>
        private void RemoveNodeInfoByNodeId(BindingList<NodeInfo> niList, long nodeid)
        {
            List<NodeInfo> matchedNodes = new List<NodeInfo>();
            foreach (NodeInfo info in niList)
            {
                if (info.ParentId == nodeid)
                    matchedNodes.Add(info);
                if (info.NodeId == nodeid)
                    matchedNodes.Add(info);
            }

            List<NodeInfo> accountNodes = new List<NodeInfo>();//账户
            List<NodeInfo> planNodes = new List<NodeInfo>();//计划
            List<NodeInfo> groupNodes = new List<NodeInfo>();//组
            foreach (NodeInfo info in matchedNodes)
            {
                if (info.Level == 0)
                    accountNodes.Add(info);
                if (info.Level == 1)
                    planNodes.Add(info);
                if (info.Level == 2)
                    groupNodes.Add(info);
            }

            accTreeList.DataSource = null;
            foreach (NodeInfo info in groupNodes)
            {
                niList.Remove(info);
            }
            foreach (NodeInfo info in planNodes)
            {
                niList.Remove(info);
            }
            accTreeList.DataSource = niList;
        }

        /// <summary>
        /// Updates the first node with this ID. A des1 or des2 value replaces Des and a pause value
        /// replaces Pause, and each marks the node as modified; other keys are ignored. int.Parse
        /// throws if the pause value is not a number.
        /// </summary>
        private void ModifyNodeInfoByNodeId(BindingList<NodeInfo> niList, long nodeid, Dictionary<string, string> info)
        {
            foreach (NodeInfo nodeinfo in niList)
            {
                if (nodeinfo.NodeId == nodeid)
                {
                    foreach (string key in info.Keys)
                    {
                        if (key == "des1" || key == "des2")
                        {
                            nodeinfo.Des = info[key];
                            nodeinfo.OPType = TeltaLix.BaseGlobalData.GetInstance().OpType_Modify;
                        }
                        else if (key == "pause")
                        {
                            nodeinfo.Pause = int.Parse(info[key]);
                            nodeinfo.OPType =TeltaLix.BaseGlobalData.GetInstance().OpType_Modify;
                        }
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Keeps the tree in step with the edit view. At plan and group level it focuses the node
        /// with that NodeId, which runs AccTreeList_FocusedNodeChanged and its filtering. The view
        /// is then told to show the page for that level.
        /// </summary>
        private void EditManageControl_FocusedNodeChangedEvent(object sender, BaseInfoChangedEventArgs e)
        {
            if (e.Level == TeltaLix.BaseGlobalData.GetInstance().Level_Plan)
            {
                accTreeList.FocusedNode = accTreeList.FindNodeByFieldValue("NodeId", e.ID);
            }
            else if (e.Level == TeltaLix.BaseGlobalData.GetInstance().Level_Group)
            {
                accTreeList.FocusedNode = accTreeList.FindNodeByFieldValue("NodeId", e.ID);
            }
            editManageControl.SelectedPageChanged(e.Level);
        }

        /// <summary>
        /// Passes the bid view's lock state straight to Loading, the same way as for the edit view.
        /// </summary>
        private void BidManageControl_Loading(bool locked)
        {
            if (Loading != null)
                Loading(locked);
        }

        /// <summary>
        /// Raises GlobalDatasourceChanged on the UI thread, since Init calls it from a worker.
        /// </summary>
        private void OnGlobalDatasourceChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    OnGlobalDatasourceChanged();
                }));
            }
            else
            {
                if (GlobalDatasourceChanged != null)
                    GlobalDatasourceChanged();
            }
        }

        /// <summary>
        /// Raises BidFocusedAccountChanged on the UI thread; Init calls it in bid mode.
        /// </summary>
        private void OnFocusedAccountNodeChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    OnFocusedAccountNodeChanged();
                }));
            }
            else
            {
                if (BidFocusedAccountChanged != null)
                    BidFocusedAccountChanged();
            }
        }

        private void editManageControl_Keyword_Idea_InfoChanged()
        {
            OnGlobalDatasourceChanged();
        }

        /// <summary>
        /// Fills four entries: yesterday, the last seven days, the last thirty days and a custom
        /// range. For a today D, entry 1 spans D-7 to D-1. The stored period is reset to yesterday,
        /// and it keeps the current time of day because DateTime.Now is used without .Date.
        /// </summary>
        private void DrawStatisticalComboBoxEdit()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    DrawStatisticalComboBoxEdit();
                }));
            }
            else
            {
                CLLog.Info("函数调用：MainManageControl.DrawStatisticalComboBoxEdit");
                statisticalComboBoxEdit.SelectedIndexChanged -= StatisticalComboBoxEdit_SelectedIndexChanged;
                statisticalComboBoxEdit.Properties.Items.Clear();
                statisticalComboBoxEdit.Properties.Items.Add(string.Format("昨天({0:yyyy/M/d})", DateTime.Now.AddDays(-1)));
                statisticalComboBoxEdit.Properties.Items.Add(string.Format("近7天({0:yyyy/M/d}-{1:yyyy/M/d})", DateTime.Now.AddDays(-7), DateTime.Now.AddDays(-1)));
                statisticalComboBoxEdit.Properties.Items.Add(string.Format("近30天({0:yyyy/M/d}-{1:yyyy/M/d})", DateTime.Now.AddDays(-30), DateTime.Now.AddDays(-1)));
                statisticalComboBoxEdit.Properties.Items.Add("自定义");
                _fromDate = DateTime.Now.AddDays(-1);
                _toDate = DateTime.Now.AddDays(-1);
                statisticalComboBoxEdit.SelectedIndex = 0;

                // Attached after the initial selection so filling the list does not load cost
                // data. Init calls this again after _Init is cleared: the handler is detached
                // before the list is filled, so it stays attached once.
                statisticalComboBoxEdit.SelectedIndexChanged += StatisticalComboBoxEdit_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Turns the chosen entry into a period that ends yesterday at midnight: index 0 covers one
        /// day, index 1 seven days (D-7 to D-1) and index 2 thirty. Index 3 opens a dialog for a
        /// custom range; cancelling keeps the previous period and skips the reload. Otherwise the
        /// period is stored. If cost data exists for it, the data is added to the shared tables in
        /// edit mode or the bid grid is reloaded; if not, a message is shown and the cost data is
        /// cleared.
        /// </summary>
        void StatisticalComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLLog.Info("函数调用：MainManageControl.StatisticalComboBoxEdit_SelectedIndexChanged");
            bool isCancel = false;

            DateTime fromDate = DateTime.MinValue, toDate = DateTime.MinValue;
            
            if (statisticalComboBoxEdit.SelectedIndex == 0)
            {
                fromDate = DateTime.Now.Date.AddDays(-1);
                toDate = DateTime.Now.Date.AddDays(-1);
            }
            else if (statisticalComboBoxEdit.SelectedIndex == 1)
            {
                fromDate = DateTime.Now.Date.AddDays(-7);
                toDate = DateTime.Now.Date.AddDays(-1);
            }
            else if (statisticalComboBoxEdit.SelectedIndex == 2)
            {
                fromDate = DateTime.Now.Date.AddDays(-30);
                toDate = DateTime.Now.Date.AddDays(-1);
            }
            else if (statisticalComboBoxEdit.SelectedIndex == 3)
            {
                FrmCustomDuration duration = new FrmCustomDuration();
                if (duration.ShowDialog() == DialogResult.OK)
                {
                    fromDate = duration.FromDate;
                    toDate = duration.ToDate;
                }
                else
                {
                    isCancel = true;
                    fromDate = _fromDate;
                    toDate = _toDate;
                }
                // The text is replaced with the chosen range while the handler is detached, so
                // changing the text cannot raise this handler again.
                statisticalComboBoxEdit.SelectedIndexChanged -= StatisticalComboBoxEdit_SelectedIndexChanged;
                statisticalComboBoxEdit.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", fromDate, toDate);
                statisticalComboBoxEdit.SelectedIndexChanged += StatisticalComboBoxEdit_SelectedIndexChanged;
            }
            statisticalComboBoxEdit.ToolTip = statisticalComboBoxEdit.Text;

            if (!isCancel)
            {
                _fromDate = fromDate;
                _toDate = toDate;
                // The cost helper is chosen by the current account's SE and is given that account
                // before it is used.
                ICostDataDownload costUtil = AppCommonSettingsHelper.GetInstance().GetCostDataUtil(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);
                costUtil.AccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo;

                if (costUtil.IsContainsCostData(fromDate, toDate))
                {
                    if (string.Equals(_mode, "edit", StringComparison.OrdinalIgnoreCase))
                    {
                        costUtil.PlanDataTableAddCostData(BaseGlobalData.GetInstance().PlanTable);
                        costUtil.UnitDataTableAddCostData(BaseGlobalData.GetInstance().UnitTable);
                        costUtil.KeywordDataTableAddCostData(BaseGlobalData.GetInstance().KeywordTable);
                        costUtil.IdeaDataTableAddCostData(BaseGlobalData.GetInstance().CreativeTable);
                    }
                    else if (string.Equals(_mode, "bid", StringComparison.OrdinalIgnoreCase))
                    {
                        bidManageControl.InitCostData();
                        bidManageControl.GridRefreshDataSource();
                    }
                }
                else
                {
                    XtraMessageBox.Show("不存在该时段的消费数据");
                    if (string.Equals(_mode, "edit", StringComparison.OrdinalIgnoreCase))
                        editManageControl.ClearedCostData();
                    else if (string.Equals(_mode, "bid", StringComparison.OrdinalIgnoreCase))
                    {
                        bidManageControl.ClearedCostData();
                        bidManageControl.GridRefreshDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// Selects the entry matching a period, comparing dates only; for example, from D-7 and to
        /// D-1 give index 1. Any other period gives index 3 with its range as text, or a no-data
        /// text when fromDate is MinValue. The handler is detached meanwhile, because selecting
        /// index 3 would otherwise open the custom-range dialog and any selection would reload cost
        /// data.
        /// </summary>
        private void ReDrawStatisticalComboBoxEdit(DateTime fromDate, DateTime toDate)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    ReDrawStatisticalComboBoxEdit(fromDate, toDate);
                }));
            }
            else
            {
                CLLog.Info("函数调用：MainManageControl.ReDrawStatisticalComboBoxEdit");
                statisticalComboBoxEdit.SelectedIndexChanged -= StatisticalComboBoxEdit_SelectedIndexChanged;
                if (fromDate.Date.CompareTo(DateTime.Now.Date.AddDays(-1)) == 0 && toDate.Date.CompareTo(DateTime.Now.Date.AddDays(-1)) == 0)
                    statisticalComboBoxEdit.SelectedIndex = 0;
                else if (fromDate.Date.CompareTo(DateTime.Now.Date.AddDays(-7)) == 0 && toDate.Date.CompareTo(DateTime.Now.Date.AddDays(-1)) == 0)
                    statisticalComboBoxEdit.SelectedIndex = 1;
                else if (fromDate.Date.CompareTo(DateTime.Now.Date.AddDays(-30)) == 0 && toDate.Date.CompareTo(DateTime.Now.Date.AddDays(-1)) == 0)
                    statisticalComboBoxEdit.SelectedIndex = 2;
                else
                {
                    statisticalComboBoxEdit.SelectedIndex = 3;
                    if (fromDate.CompareTo(DateTime.MinValue) > 0)
                        statisticalComboBoxEdit.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", fromDate, toDate);
                    else
                        statisticalComboBoxEdit.Text = string.Format("没有消费数据");
                }
                statisticalComboBoxEdit.ToolTip = statisticalComboBoxEdit.Text;
                statisticalComboBoxEdit.SelectedIndexChanged += StatisticalComboBoxEdit_SelectedIndexChanged;
            }
        }
    }
}
