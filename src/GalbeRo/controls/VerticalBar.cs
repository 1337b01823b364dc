/*
 * Hosts a nav bar with two groups: a checkbox account tree bound to NodeInfo records and a scheme
 * grid bound to SchemeInfo records. Public setters hop onto the UI thread with Invoke before
 * touching the controls. Tree check changes are turned into a list of checked records and raised
 * as AfterCheckNode. A change of focused scheme row is raised as AfterFocusedRow. Switching groups
 * raises VerticalItemChanged with 0 for the tree and 1 for the schemes. A context menu on the grid
 * renames or deletes the focused scheme.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GalbeRo.entitys;
using System.Reflection;
using DevExpress.XtraNavBar;
using NorraTor.Function;
using AGBaseEntity.Entity;
using TeltaLix.Bid.Sogou;
using GalbeRo.dao;
using AGBidHelper.Utils;
using DevExpress.Utils;

namespace GalbeRo.controls
{
    public partial class VerticalBar : XtraUserControl
    {
        /// <summary>
        /// Holds the delegate subscribed in the constructor; keeping this instance lets the same
        /// delegate be detached later with -=.
        /// </summary>
        DevExpress.XtraTreeList.NodeEventHandler afterCheckHandler;

        /// <summary>
        /// 账户树勾选事件
        /// </summary>
        public event AfterCheckNodeEventHandler AfterCheckNode;

        /// <summary>
        /// 计划选中事件
        /// </summary>
        public event AfterFocusedRowEventHandler AfterFocusedRow;

        /// <summary>
        /// 组件选中事件
        /// </summary>
        public event SogouCustomEvent VerticalItemChanged;

        public VerticalBar()
        {
            InitializeComponent();

            // Handlers are attached only after InitializeComponent, because the tree list and grid
            // view exist only from that point.
            afterCheckHandler = new NodeEventHandler(this.AccTreeList_AfterCheckNode);
            accTreeList.AfterCheckNode += afterCheckHandler;
            schemeGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.SchemeGridView_FocusedRowChanged);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run the lambda; the re-entrant
                // call then takes the else branch.
                this.Invoke((MethodInvoker)(() => { Init(); }));
            }
            else
            {
                // If the scheme group was active, this assignment can go through
                // NavBarControl_ActiveGroupChanged, which clears the tree checks and reports 0.
                navBarControl.ActiveGroup = treeNavBarGroup;
                schemeGridControl.DataSource = null;
                schemeGridControl.Refresh();
                accTreeList.DataSource = null;
                accTreeList.Refresh();
            }
        }

        /// <summary>
        /// 设置树的数据资源
        /// </summary>
        /// <param name="list"></param>
        public void SetTreeListDataSource(List<NodeInfo> list)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { SetTreeListDataSource(list); }));
            }
            else
            {
                accTreeList.DataSource = list;

                // Only root nodes are expanded, so each root's direct children become visible
                // while deeper levels keep the tree's default state.
                foreach (TreeListNode firstLayer in accTreeList.Nodes)
                {
                    firstLayer.Expanded = true;
                }
            }
        }
        /// <summary>
        /// 设置方案的数据资源
        /// </summary>
        /// <param name="list"></param>
        public void SetSchemeGridDataSource(List<SchemeInfo> list)
        { 
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { SetSchemeGridDataSource(list); }));
            }
            else
            {
                schemeGridControl.DataSource = list;
            }
        }

        private void AccTreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // The whole tree is rescanned on every check, so subscribers always receive the full
            // current selection and not just the changed node.
            List<NodeInfo> nilist = GetAllCheckedNode(accTreeList.Nodes);

            OnAfterCheckNode(nilist);
        }

        private void SchemeGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // With no focused row the as-cast yields null, and subscribers receive null.
            var scheme = schemeGridView.GetFocusedRow() as SchemeInfo;

            OnAfterFocusedRow(scheme);
        }

        private void OnAfterCheckNode(List<NodeInfo> nilist)
        {
            if (AfterCheckNode != null)
            {
                AfterCheckNode(nilist);
            }
        }

        private void OnAfterFocusedRow(SchemeInfo scheme)
        {
            if (AfterFocusedRow != null)
            {
                AfterFocusedRow(scheme);
            }
        }

        /// <summary>
        /// A checked node adds its own record and its children are not visited; an indeterminate
        /// node is searched recursively; an unchecked node is skipped with its subtree. Example:
        /// account A checked gives [A]; account B indeterminate with plan P1 checked and P2
        /// unchecked gives [P1]. The result is either null or a non-empty list, never an empty one.
        /// </summary>
        private List<NodeInfo> GetAllCheckedNode(TreeListNodes nodes)
        {
            List<NodeInfo> nilist = null;

            foreach (TreeListNode node in nodes)
            {
                if (node.CheckState == CheckState.Checked)
                {
                    // Records that are not NodeInfo are ignored, so a checked node without one
                    // contributes nothing.
                    var ni = accTreeList.GetDataRecordByNode(node) as NodeInfo;

                    if (ni != null)
                    { 
                        if(nilist==null)
                            nilist = new List<NodeInfo>();
                        nilist.Add(ni);
                    }
                }
                else if (node.CheckState == CheckState.Indeterminate)
                {
                    // The recursive result may be null. It is then assigned as it stands, or
                    // appended when not null, so subscribers can see null, or entries from a deeper level.
                    var tlist = GetAllCheckedNode(node.Nodes);

                    if (nilist == null)
                    {
                        nilist = tlist;
                    }
                    else if (tlist != null)
                    {
                        nilist.AddRange(tlist);
                    }
                }
            }

            return nilist;
        }

        private void SchemeClicked()
        {
            // Reloads the schemes of the current account on every call, so the grid shows fresh
            // data rather than a cached list.
            var schemes = CommonDao.GetSchemeGridDataSource(SogouGlobalData.GetInstance().CurAGInfo);

            SetSchemeGridDataSource(schemes);

            // Called directly with null arguments, which the handler ignores, so subscribers learn
            // which row is focused after rebinding.
            SchemeGridView_FocusedRowChanged(null, null);

            VerticalSelectionChanged(1);
        }

        /// <summary>
        /// 刷新选中的组件
        /// </summary>
        public void RefreshNavBar()
        {
            // The choice follows whether the scheme group is expanded, not which group is active.
            // The tree branch re-sends the current checks without clearing them and raises no
            // VerticalItemChanged.
            if (schemeNavBarGroup.Expanded)
            {
                SchemeClicked();
            }
            else
            {
                AccTreeList_AfterCheckNode(null, null);
            }
        }

        private void NavBarControl_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            // Groups are told apart by comparing their Caption strings.
            if (e.Group.Caption == schemeNavBarGroup.Caption)
            {
                //选中竞价方案
                SchemeClicked();
            }
            else
            {
                //选中账户树

                //清除账户树的勾选
                UnChechAllNodes();

                // After unchecking, GetAllCheckedNode finds nothing and returns null, so
                // subscribers receive null before the 0 notification.
                AccTreeList_AfterCheckNode(null, null);

                VerticalSelectionChanged(0);
            }
        }

        private void VerticalSelectionChanged(int id)
        {
            if (VerticalItemChanged != null)
            {
                VerticalItemChanged(id);
            }
        }

        /// <summary>
        /// 清除所有勾选
        /// </summary>
        public void UnChechAllNodes()
        {
            foreach (TreeListNode firstLayer in accTreeList.Nodes)
            {
                // UncheckAll on a root clears that root together with all of its descendants.
                firstLayer.UncheckAll();
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                int rowHandle = schemeGridView.FocusedRowHandle;

                // A handle of -1 or below means no data row is focused, so nothing happens.
                if (rowHandle > -1)
                {
                    var sc = schemeGridView.GetRow(rowHandle) as SchemeInfo;

                    TordaRex.Forms.FrmRenameScheme frs = new TordaRex.Forms.FrmRenameScheme(sc.SchemeName, null);

                    if (frs.ShowDialog() == DialogResult.OK)
                    {
                        // The bound object is renamed in place and saved through SchemeUtil;
                        // RefreshData then redraws the grid from the same list.
                        sc.SchemeName = frs.SchemeName;

                        SchemeUtil.GetInstance().ModifySchemeName(sc.SchemeId, sc.SchemeName);

                        schemeGridView.RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed rename leaves the dialog closed and
                // the grid as it was.
                CLLog.Error(ex.Message, ex);
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                int rowHandle = schemeGridView.FocusedRowHandle;

                if (rowHandle > -1)
                {
                    var sc = schemeGridView.GetRow(rowHandle) as SchemeInfo;

                    var schemes = schemeGridView.DataSource as List<SchemeInfo>;

                    // The scheme is removed through SchemeUtil, its strategy is deleted for the
                    // current account, and only then is it dropped from the bound list.
                    SchemeUtil.GetInstance().RemoveScheme(sc);

                    SogouBidController sbc = new SogouBidController();
                    sbc.DeleteSchemeStrategy(SogouGlobalData.GetInstance().CurAGInfo.Accid, sc.SchemeId);

                    schemes.Remove(sc);

                    schemeGridView.RefreshData();

                    // When the focused handle stays the same, the handler is called directly.
                    // Example: deleting row 0 of three leaves handle 0 on the former row 1, so
                    // subscribers still get the new scheme.
                    if (rowHandle == schemeGridView.FocusedRowHandle)
                        SchemeGridView_FocusedRowChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 清除账户树数据
        /// </summary>
        public void ClearAccTreeData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { ClearAccTreeData(); }));
            }
            else
            {
                // Only the tree binding is cleared; the scheme grid and any event subscribers are
                // left as they are.
                accTreeList.DataSource = null;
            }
        }
    }
}
