/*
 * Shows the current account's creatives in a DevExpress grid bound to a DataView over the shared
 * creative table, with a toolbar, a context menu, a search box and a replaceable info panel below
 * the grid. Every edit action gathers the selected rows, turns each one into an IdeaInfo through
 * IdeaController.TransEntity, sends them in chunks of at most 2000, and mirrors the change in the
 * bound DataRow through its RowState, CheckState and edited columns. Most batch actions run on a
 * new thread between OnControlLoading(true) and OnControlLoading(false), and the row-changing
 * helpers move themselves onto the UI thread when InvokeRequired is true. MediaChanged must load
 * an info panel before selection, filtering or search, and DataBinding must run before filtering,
 * adding or deleting, because both ideainfoPnl and ideaDataView start out null. Selection changes
 * feed the info panel, and the panel's InfoChanged event starts the batch update path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Editor;
using JaldaTix;
using JaldaTix.Controls;
using JaldaTix.Tools;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AGViewer
{
    /// <summary>
    /// Inherits from BaseViewControl and overrides DataBinding, Filter, RefreshData,
    /// IfDataViewExistIncorrectRow and DataCount. Helpers such as SetGridViewColumnFilter,
    /// IsGridViewSelFirstRowOnly, GetSelectedDataRows, ModifyInfoOnGridView, GetPlanDevice,
    /// GetTreeNavigation, OnInfoChanged and OnControlLoading are not declared here, so they come
    /// from the base class chain.
    /// </summary>
    public class IdeaViewControl :BaseViewControl
    {
        #region 成员

        /// <summary>
        /// Null until DataBinding runs and again after Clear. Filter, BtnAdd_Idea_Click,
        /// DeleteDataRowsByFilter and RefreshDataByColName all dereference it, so they need a bound
        /// view.
        /// </summary>
        private DataView ideaDataView = null;
        /// <summary>
        /// One controller per control. Every path that builds IdeaInfo entities or sends add,
        /// update, delete or restore requests goes through this instance.
        /// </summary>
        private IdeaController ideaController = new IdeaController();
        /// <summary>
        /// Container for the image collections and the context menu created in InitializeComponent.
        /// Dispose releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Images used by both the RowState and the CheckState combo editors. The RowState combo
        /// uses indexes 0 to 2 and the CheckState combo uses index 3.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection_RowState;
        private DevExpress.Utils.ImageCollection imageCollection_IncorrectRow;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_I;
        private System.Windows.Forms.ToolStripMenuItem addIdeaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delIdeaMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem enableIdeaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseIdeaMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem revertIdeaMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem selAllIdeaMenuItem;
        private DevExpress.XtraEditors.PanelControl pnltop_InIdeaPage;
        private DevExpress.XtraEditors.PanelControl separatorPnl6;
        private DevExpress.XtraEditors.SimpleButton btnURLSet_Idea;
        private DevExpress.XtraEditors.SimpleButton btnReplace_Idea;
        private DevExpress.XtraEditors.SimpleButton btnInsert_Idea;
        private DevExpress.XtraEditors.PanelControl separatorPnl5;
        private DevExpress.XtraEditors.PanelControl separatorPnl4;
        private DevExpress.XtraEditors.SimpleButton btnReject_Idea;
        private DevExpress.XtraEditors.SimpleButton btnPause_Idea;
        private DevExpress.XtraEditors.SimpleButton btnEnable_Idea;
        private DevExpress.XtraEditors.SimpleButton btnDel_Idea;
        private DevExpress.XtraEditors.SimpleButton btnAdd_Idea;
        private DevExpress.XtraGrid.GridControl ideaGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ideaGridView;
        /// <summary>
        /// Maps RowState values 1, 2 and 3 to the first three images of imageCollection_RowState.
        /// CustomDrawCell separately treats the text "3" as a deleted row and strikes it through.
        /// </summary>
        private RepositoryItemImageComboBox cmbRowState_I;
        /// <summary>
        /// Maps CheckState "0" to no image and "1" to image 3 of imageCollection_RowState.
        /// </summary>
        private RepositoryItemImageComboBox cmbCheckState_I;
        /// <summary>
        /// Shows pause 0 and 1 with the enable and pause labels. This is the same encoding that
        /// EnableSelIdeaOnGridView writes and compares.
        /// </summary>
        private RepositoryItemImageComboBox cmbPause_I;

        /// <summary>
        /// Docked at the bottom of the control. It hosts the info panel, and MediaChanged resizes
        /// it to the panel's height each time a panel is loaded.
        /// </summary>
        private Panel backgroundPnl;
        /// <summary>
        /// Search box whose buffered text drives Find. Its two glyph buttons take turns being
        /// visible, depending on whether there is text.
        /// </summary>
        private ButtonEdit searchButtonEdit;
        /// <summary>
        /// Shows device values 0 and 1 with their labels in the grid. CopyGridRowToClipboard writes
        /// its own label text for the same values.
        /// </summary>
        private RepositoryItemImageComboBox cmbDevice;
        private ToolStripMenuItem copyWholeLineMenuItem;
        //基础数据的操作控件
        private BaseInfoPnl ideainfoPnl = null;

        //用于鼠标拖拽选择的
        private bool _isMouseDown = false;
        /// <summary>
        /// Becomes true at the first MouseMove over a row during a left-button drag, so that row's
        /// handle is fixed as the anchor until MouseUp.
        /// </summary>
        private bool _isSetStartRow = false;
        /// <summary>
        /// -1 means no anchor is set yet. MouseUp resets it to -1 after every drag.
        /// </summary>
        private int _startRowHandle = -1;
        /// <summary>
        /// The last row the drag reached. Comparing against it keeps SelectRows from running again
        /// while the pointer stays inside the same row.
        /// </summary>
        private int _currentRowHandle = -1;
        #endregion

        #region 构造析构
        /// <summary>
        /// Builds the child controls and applies the column filter settings, but binds no data and
        /// loads no info panel. MediaChanged and DataBinding are needed before the grid shows rows
        /// or the panel exists.
        /// </summary>
        public IdeaViewControl()
        {
            InitializeComponent();

            //设置Gridview上的过滤属性
            SetGridViewColumnFilter(ideaGridView);

        }
        #endregion

        #region public

        /// <summary>
        /// Reapplies the grid layout and swaps the info panel according to the CreativeViewSettings
        /// of CurrentSEInfo. It must run before anything that calls into ideainfoPnl, since the
        /// field starts null.
        /// </summary>
        public void MediaChanged()
        {
            try
            {
                // The same settings object supplies both the layout file name and the info panel's
                // assembly and type names used below.
                EditorSettings settings = BaseGlobalData.GetInstance().CurrentSEInfo.CreativeViewSettings;
                // The layout stream is chosen from the account's SE value together with the layout
                // file name in the settings.
                System.IO.Stream stream = CALNOLIO.AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, settings.GridLayoutFileName);
                // FullLayout replaces columns, filters and view options with what the stream
                // holds.
                ideaGridView.RestoreLayoutFromStream(stream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                // Find text searches only the title, description and URL columns, and this is set
                // again after restoring the layout.
                ideaGridView.OptionsFind.FindFilterColumns = "des3;des4;des5;url;displayUrl;mobileDisplayUrl;mobileDestinationUrl";
                stream.Close();

                // On the first call no panel exists yet, so there is nothing to hide.
                if (null != ideainfoPnl)
                    ideainfoPnl.Visible = false;
                // The previous info panel is detached before a new one is loaded. The new panel
                // type comes from the assembly and type names in the current media settings,
                // resolved relative to the startup folder.
                backgroundPnl.Controls.Remove(ideainfoPnl);
                // StartupPath has no trailing separator, so one is added before the assembly file
                // name.
                string assemblyFileName = Application.StartupPath + @"\" + settings.InfoPanelSettings.AssemblyName;
                // CreateInstance is called with ignoreCase set to true, so the type name matches
                // regardless of case. The result is cast with as, so a type that is not a
                // BaseInfoPnl leaves ideainfoPnl null, and the next line then throws into the
                // catch block.
                ideainfoPnl = Assembly.LoadFrom(assemblyFileName).CreateInstance(settings.InfoPanelSettings.InstanceName, true) as BaseInfoPnl;
                // The host panel takes the new panel's height before the panel is docked into it,
                // so the docked panel fills it exactly.
                backgroundPnl.Height = ideainfoPnl.Height;
                ideainfoPnl.HideWarning();
                backgroundPnl.Controls.Add(ideainfoPnl);
                ideainfoPnl.Dock = DockStyle.Bottom;
                ideainfoPnl.Name = "ideainfoPnl";
                // Each newly created panel gets its own subscription. When the user edits values
                // in the panel, the handler starts the batch update over the rows that the panel
                // holds.
                ideainfoPnl.InfoChanged += new InfoChangedEventHandler(IdeaInfoPnl_InfoChanged);
                ideainfoPnl.Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure while switching layouts or panels is logged and swallowed, so the
                // previous panel may have been removed without a replacement.
                CLLog.Error(string.Format("执行IdeaViewControl.Update方法时出现问题，问题原因为：{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Binds the grid to the CreativeTable held by BaseGlobalData. Rows added, marked or rolled
        /// back here change that shared table, not a copy of it.
        /// </summary>
        public override void DataBinding()
        {
            // A new DataView over the shared creative table is created on each bind, so any
            // RowFilter set earlier is dropped.
            ideaDataView = new DataView(BaseGlobalData.GetInstance().CreativeTable);
            ideaGridControl.DataSource = ideaDataView;
        }

        /// <summary>
        /// Unbinds the grid and empties the info panel and the search box. Afterwards ideaDataView
        /// stays null until DataBinding runs again.
        /// </summary>
        public void Clear()
        {
            ideaDataView = null;
            // The find filter is cleared along with the data source so that old search text is not
            // applied to the next account's data.
            ideaGridView.FindFilterText = null;
            ideaGridControl.DataSource = null;
            // The panel may not exist yet if MediaChanged has never run.
            if (ideainfoPnl != null)
                ideainfoPnl.SetData(null);
            searchButtonEdit.EditValue = null;
        }

        /// <summary>
        /// condition uses DataView.RowFilter expression syntax. An empty string removes the filter
        /// and shows every row.
        /// </summary>
        public override void Filter(string condition)
        {
            // The new condition replaces any earlier one rather than combining with it. The grid's
            // find filter still applies on top of it.
            ideaDataView.RowFilter = condition;
            // With no visible rows, only the info panel warning is hidden. Otherwise the selection
            // is reset to the first row, unless only the first row is already selected, in which
            // case just the panel is refreshed, because re-selecting the same row would not raise
            // SelectionChanged.
            if (0 == DataCount())
            {
                // This branch needs a loaded info panel, so MediaChanged must have run before
                // Filter is called.
                ideainfoPnl.HideWarning();
            }
            else
            {
                if (IsGridViewSelFirstRowOnly(ideaGridView))
                {
                    RefreshIdeaInfoControl();
                }
                else
                {
                    // BeginSelection and EndSelection hold back selection events, so
                    // SelectionChanged is raised once at the end and refreshes the info panel
                    // through IdeaGridView_SelectionChanged.
                    ideaGridView.BeginSelection();
                    ideaGridView.ClearSelection();
                    // Handle 0 is the first visible row after the filter and the sort have been
                    // applied.
                    ideaGridView.SelectRow(0);
                    ideaGridView.EndSelection();
                }
            }
        }

        /// <summary>
        /// text is matched against the columns that MediaChanged sets in FindFilterColumns. Null or
        /// empty text removes the find filter.
        /// </summary>
        public void Find(string text)
        {
            ideaGridView.FindFilterText = text;

            // Same selection rule as Filter, applied after the find-panel text changes.
            if (0 == DataCount())
            {
                ideainfoPnl.HideWarning();
            }
            else
            {
                if (IsGridViewSelFirstRowOnly(ideaGridView))
                {
                    RefreshIdeaInfoControl();
                }
                else
                {
                    ideaGridView.BeginSelection();
                    ideaGridView.ClearSelection();
                    ideaGridView.SelectRow(0);
                    ideaGridView.EndSelection();
                }
            }
        }

        /// <summary>
        /// Makes the grid re-read the values of its current data source.
        /// </summary>
        public override void RefreshData()
        {
            ideaGridView.RefreshData();
        }

        /// <summary>
        /// Passes the bound view to the inherited overload, which decides whether any row counts as
        /// incorrect.
        /// </summary>
        public override bool IfDataViewExistIncorrectRow()
        {
            return IfDataViewExistIncorrectRow(ideaDataView);
        }

        /// <summary>
        /// The count comes from the grid view, not the DataView, so it reflects both RowFilter and
        /// the find filter. Filter and Find use it to detect an empty result.
        /// </summary>
        public override int DataCount()
        {
            return ideaGridView.DataRowCount;
        }
        #endregion

        #region 批量设置
        /// <summary>
        /// values maps column names to the new values entered in the info panel. A null or empty
        /// map means nothing changed, and no thread is started.
        /// </summary>
        private void IdeaInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            if (values == null || values.Count == 0)
                return;
            // The batch runs on a separate thread, but this handler only returns once that thread
            // has stopped, so the info panel event completes after all updates are sent.
            Thread th = new Thread(new ParameterizedThreadStart(DoBatchIdeaInfoChanged));
            // The dictionary is passed as the thread argument and cast back in
            // DoBatchIdeaInfoChanged.
            th.Start(values);
            // The worker thread calls Invoke to update grid rows, so the UI thread keeps pumping
            // messages here instead of blocking on Join. Without DoEvents those Invoke calls would
            // wait forever and the loop would never see the thread stop.
            while (th != null && th.ThreadState != ThreadState.Stopped)
            {
                Application.DoEvents();
                // Sleeping 100 ms between pumps keeps the wait loop from spinning the CPU while
                // the worker runs.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Applies one set of values to the rows that the info panel currently holds, not to the
        /// grid selection read at this moment, so the panel's Data list decides the scope.
        /// </summary>
        private void DoBatchIdeaInfoChanged(object o)
        {
            OnControlLoading(true);
            Dictionary<string, string> values = (Dictionary<string, string>)o;

            // This is the list that RefreshIdeaInfoControl last gave the panel, which is every
            // selected row at the last selection change.
            List<DataRowView> data = ideainfoPnl.Data;
            if (data != null && data.Count > 0)
            {
                List<IdeaInfo> items = new List<IdeaInfo>();
                IdeaInfo item = null;
                // The three ids are reused across iterations, and each TryParse overwrites them
                // for the current row.
                long planID = 0, groupID = 0, ideaID = 0;

                for (int i = 0; i < data.Count; i++)
                {
                    // Rows already marked deleted are left alone, so a batch edit never changes or
                    // sends a deleted idea.
                    if (TeltaLix.Function.IsInfoDeleted(data[i].Row))
                        continue;

                    // Rows whose plan, group or idea id does not parse as a long are skipped. They
                    // are neither sent to the controller nor changed on the grid.
                    if (!long.TryParse(data[i]["src1"].ToString(), out planID)
                        || !long.TryParse(data[i]["src2"].ToString(), out groupID)
                        || !long.TryParse(data[i]["src3"].ToString(), out ideaID))
                        continue;

                    // The entity is built from the row's three parsed ids and the shared values
                    // dictionary.
                    item = ideaController.TransEntity(planID, groupID, ideaID, values);
                    items.Add(item);

                    // The grid row is changed right after its entity is queued, so the row shows
                    // its new values even before its chunk is sent.
                    ModifyIdeaOnGridView(data[i].Row, ideaID, values);

                    // Updates go to the controller in chunks of at most 2000 ideas per call. For
                    // example, 4500 edited rows are sent as calls of 2000, 2000 and 500, and the
                    // last call happens after the loop.
                    if (items.Count >= 2000)
                    {
                        // Each chunk is sent with the media id and account name read at that
                        // moment from the current account.
                        ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                        items.Clear();
                    }

                }
                //处理剩余的
                if (items.Count > 0)
                {
                    ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                    items.Clear();
                }
                // Once every chunk has been sent, the panel is reloaded from the current selection
                // and listeners are told that the data changed.
                RefreshIdeaInfoControl();
                OnInfoChanged(null);
            }

            // Also reached when the panel holds no rows, so the loading state is turned off on
            // every normal exit.
            OnControlLoading(false);
        }

        /// <summary>
        /// Read from the current account on every access rather than stored in a field.
        /// </summary>
        private int CurMediaId
        {
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId; }
        }

        /// <summary>
        /// Writes values into the row, recomputes CheckState, marks saved rows as modified and
        /// commits the edit. Because it re-invokes itself when needed, it can be called from the
        /// menu on the UI thread and from every worker batch.
        /// </summary>
        private void ModifyIdeaOnGridView(DataRow dr, long ideaId, Dictionary<string, string> values)
        {
            // Batch methods run on worker threads, so the row change is marshalled to the UI
            // thread before it touches the bound table.
            if (InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has applied the change. This is why
                // IdeaInfoPnl_InfoChanged keeps pumping messages while it waits.
                Invoke(new Action<DataRow, long, Dictionary<string, string>>(ModifyIdeaOnGridView), dr, ideaId, values);
                return;
            }

            ModifyInfoOnGridView(dr, values);
            List<string> ideaItemNames = new List<string>();
            // CheckState is recalculated after every change: 1 when the input check passes, 0 when
            // it fails.
            dr["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Idea(dr, ref ideaItemNames) == true ? 1 : 0;
            // Only ideas with a positive id are marked as modified. A locally added idea has a
            // negative id and keeps its add state, so it is still sent as an insert.
            if (ideaId > 0)
            {
                dr["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
            }
            // EndEdit commits the pending cell changes so the grid and the DataView pick them up.
            dr.EndEdit();
        }
        #endregion

        #region 创意级右击菜单选项
        /// <summary>
        /// Menu items are dispatched by their Name, so each case string must match a name set in
        /// InitializeComponent. An unknown name falls through to the default case and does nothing.
        /// </summary>
        private void ContextMenuStrip_I_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "addIdeaMenuItem":
                    // The button handlers do not read sender or e, so null is passed for both.
                    BtnAdd_Idea_Click(null, null);
                    break;
                case "delIdeaMenuItem":
                    BtnDel_Idea_Click(null, null);
                    break;
                case "enableIdeaMenuItem":
                    // From the menu this runs on the UI thread, while the toolbar buttons run the
                    // same method on a worker thread. 0 enables and 1 pauses.
                    EnableSelIdeaOnGridView(0);
                    break;
                case "pauseIdeaMenuItem":
                    EnableSelIdeaOnGridView(1);
                    break;
                case "revertIdeaMenuItem":
                    BtnReject_Idea_Click(null, null);
                    break;
                case "selAllIdeaMenuItem":
                    // SelectAll raises SelectionChanged, which reloads the info panel with every
                    // visible row.
                    ideaGridView.SelectAll();
                    break;
                case "copyWholeLineMenuItem":
                    CopyGridRowToClipboard();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rows are written in the order that GetSelectedRows returns them. Each line ends with a
        /// tab before the newline, so every line has thirteen fields and a trailing empty one.
        /// </summary>
        private void CopyGridRowToClipboard()
        {
            if (null != ideaGridView)
            {
                // GetSelectedRows returns row handles, and GetDataRow maps each handle back to its
                // bound DataRow.
                int[] selIndexes = ideaGridView.GetSelectedRows();
                if (selIndexes != null && selIndexes.Length > 0)
                {
                    StringBuilder content = new StringBuilder();
                    foreach (int index in selIndexes)
                    {
                        DataRow dr = ideaGridView.GetDataRow(index);
                        // Each selected row becomes one tab-separated line with the id first,
                        // ending in the group name and plan name. Device 0 and pause 0 are written
                        // as text labels, and any other value gets the alternative label.
                        content.Append(dr["src3"]).Append("\t")     //id
                        .Append(dr["des3"]).Append("\t")         //title
                        .Append(dr["des4"]).Append("\t")        //des1
                        .Append(dr["des5"]).Append("\t")     //des2
                        .Append(dr["displayUrl"]).Append("\t")
                        .Append(dr["url"]).Append("\t")
                        .Append(dr["mobileDisplayUrl"]).Append("\t")
                        .Append(dr["mobileDestinationUrl"]).Append("\t")
                        .Append(dr["device"].ToString() == "0" ? "计算机+移动" : "仅移动端").Append("\t")
                        .Append(dr["status"]).Append("\t")
                        .Append(dr["pause"].ToString() == "0" ? "启用" : "暂停").Append("\t")       //状态
                        .Append(dr["des2"]).Append("\t")        //单元名称
                        .Append(dr["des1"]).Append("\t")        //计划名称
                        .Append(Environment.NewLine);
                    }
                    // Clipboard.SetText replaces the whole clipboard content. It throws on empty
                    // text, which cannot occur here, because every selected row adds at least
                    // twelve tabs and a newline.
                    Clipboard.SetText(content.ToString());
                }
            }
        }

        /// <summary>
        /// Adds one new idea under a plan and group that come from the tree node or are picked in
        /// FrmSpecifyParent. It then selects the new row and reports the add to the controller
        /// right away on the UI thread.
        /// </summary>
        private void BtnAdd_Idea_Click(object sender, EventArgs e)
        {
            BaseGlobalData bg = BaseGlobalData.GetInstance();
            long planID = 0, groupID = 0, ideaID = 0;
            string planname = string.Empty, groupname = string.Empty;
            // bg.CurTreeListNode must be set, and its Level decides how the parent ids and names
            // are obtained.
            TreeListNode node = bg.CurTreeListNode;
            // Level 0 lets the user pick both plan and group. Level 1 already fixes the plan from
            // the node and only asks for the group. Deeper levels take both ids and names from the
            // group node and its parent.
            int level = node.Level;
            if (level == 0)
            {
                FrmSpecifyParent frm = new FrmSpecifyParent();
                // The dialog receives fresh DataViews over the plan and unit tables, so its own
                // filtering does not affect other views of those tables.
                frm.DvPlan = new DataView(bg.PlanTable);
                frm.DvGroup = new DataView(bg.UnitTable);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    planID = frm.PlanID;
                    groupID = frm.GroupID;
                    planname = frm.Plan;
                    groupname = frm.Group;
                }
            }
            else if (level == 1)
            {
                // The NodeId cell is unboxed straight to long, so it must hold a boxed long or the
                // cast throws.
                planID = (long)node.GetValue("NodeId");
                FrmSpecifyParent frm = new FrmSpecifyParent();
                frm.DvPlan = new DataView(bg.PlanTable);
                frm.DvGroup = new DataView(bg.UnitTable);
                // Presetting PlanID fixes the plan in the dialog. After OK, only the group id and
                // the two names are read back, and planID keeps the node's value.
                frm.PlanID = planID;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    groupID = frm.GroupID;
                    planname = frm.Plan;
                    groupname = frm.Group;
                }
            }
            else
            {
                // At deeper levels the node is treated as a group, so NodeId is the group id and
                // ParentId is its plan.
                planID = (long)node.GetValue("ParentId");
                groupID = (long)node.GetValue("NodeId");
                planname = (string)node.ParentNode.GetValue("Des");
                groupname = (string)node.GetValue("Des");
            }
            // When the parent dialog is cancelled, the plan or group id stays 0 and nothing is
            // added.
            if(planID==0 || groupID==0)
                return;
            // New ideas get a decreasing negative temporary id from the shared counter, so each
            // one stays unique until the server assigns a real id. CustomDrawCell hides ids that
            // are zero or below.
            bg.CurLowestID--;
            // Example: if CurLowestID is -5, the decrement makes it -6, and the new row's src3
            // becomes -6.
            ideaID = bg.CurLowestID;
            // NewRow returns a detached row that has the table's schema and default values. It
            // joins the table only at Rows.Add below.
            DataRow dr = ideaDataView.Table.NewRow();
            dr["src1"] = planID;
            dr["src2"] = groupID;
            dr["src3"] = ideaID;
            dr["des1"] = planname;
            dr["des2"] = groupname;
            dr["pause"] = 0;
            // The new idea takes its device setting from the plan it belongs to.
            dr["device"] = GetPlanDevice(bg.PlanTable, planID);
            // RowState records the pending operation for the row, here an add.
            dr["RowState"] = bg.OpType_Add;
            // New rows start with CheckState 1, which the check-state combo shows with the
            // incorrect-row icon until the row is edited and re-checked.
            dr["CheckState"] = 1;
            // Once the row is in the table it appears through ideaDataView, provided it passes the
            // current RowFilter.
            ideaDataView.Table.Rows.Add(dr);

            //传递过来的节点可能是计划或者单元,为了选中正确的节点，保险点，不去直接选择
            TreeList tl = bg.CurTreeListNode.TreeList;
            // The tree focus is found by group id rather than by the node that was passed in,
            // because that node may be a plan or a group.
            tl.FocusedNode = tl.FindNodeByFieldValue("NodeId", groupID);
            ideaGridView.BeginSelection();
            ideaGridView.ClearSelection();
            // The new row is located by its temporary id, because its handle is not known until
            // the row has been added to the view.
            ideaGridView.FocusedRowHandle = ideaGridView.LocateByValue("src3", ideaID);
            // The earlier ClearSelection makes the new row the only selected row, so the info
            // panel shows just this row.
            ideaGridView.SelectRow(ideaGridView.FocusedRowHandle);
            ideaGridView.EndSelection();
            // Listeners are notified before the controller call, so the grid already shows the row
            // when AddIdea runs.
            OnInfoChanged(null);

            // The values map sent with the new idea holds only pause set to 0. Every other field
            // comes from the ids passed to TransEntity.
            Dictionary<string, string> items = new Dictionary<string, string>();
            items.Add("pause", "0");
            IdeaInfo ese = ideaController.TransEntity(planID, groupID, ideaID, items);
            // AddIdea runs synchronously on the UI thread, unlike the update, delete and restore
            // batches.
            ideaController.AddIdea(CurMediaId, bg.CurrentAccountInfo.Accname, ese);
        }

        /// <summary>
        /// Starts the delete batch on a worker thread and returns at once, so the click handler
        /// does not wait for the batch to finish.
        /// </summary>
        private void BtnDel_Idea_Click(object sender, EventArgs e)
        {
            Thread th = new Thread(new ThreadStart(DoBatchDeleteIdea));
            th.Start();
        }

        /// <summary>
        /// Runs on the worker thread that BtnDel_Idea_Click starts. Every read and change of the
        /// grid goes through Invoke, while the controller calls stay on the worker.
        /// </summary>
        private void DoBatchDeleteIdea()
        {
            OnControlLoading(true);
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;

            // The selected handles are read once at the start, and both loops below rely on them
            // in this order.
            int[] rows = (int[])Invoke(new Func<int[]>(() => ideaGridView.GetSelectedRows()));
            if (rows != null && rows.Length > 0)
            {
                List<IdeaInfo> items = new List<IdeaInfo>();

                DataRow dr = null;
                IdeaInfo idea = null;
                long planID = 0, groupID = 0, ideaID = 0;
                List<int> handles = new List<int>();
                // BeginSelection stays open for the whole batch and is closed by EndSelection in
                // the final Invoke, so selection events are held back until then.
                Invoke(new MethodInvoker(() => ideaGridView.BeginSelection()));

                foreach (int i in rows)
                {
                    // Invoke runs the lambda before it returns, so the lambda reads the current
                    // value of i.
                    dr = (DataRow)Invoke(new Func<DataRow>(() => ideaGridView.GetDataRow(i)));
                    if (TeltaLix.Function.IsInfoDeleted(dr))
                        continue;

                    // An id that does not parse is left at 0 and the row is still sent, unlike the
                    // info panel, insert and URL batches, which skip such rows.
                    long.TryParse(dr["src1"].ToString(), out planID);
                    long.TryParse(dr["src2"].ToString(), out groupID);
                    long.TryParse(dr["src3"].ToString(), out ideaID);

                    idea = ideaController.TransEntity(planID, groupID, ideaID, null);
                    items.Add(idea);
                    // Only handles of rows that were actually sent are kept, so rows that were
                    // already deleted are not touched in the second loop.
                    handles.Add(i);
                    // Same 2000-per-call chunking as the update batches.
                    if (items.Count >= 2000)
                    {
                        ideaController.DeleteIdea(CurMediaId, accname, items);
                        items.Clear();
                    }
                }
                //处理剩余的
                if (items.Count > 0)
                {
                    ideaController.DeleteIdea(CurMediaId, accname, items);
                    items.Clear();
                }

                // Rows are handled from the last collected handle back to the first. A locally
                // added row is removed by RejectChanges, which shifts the handles after it, so
                // walking backwards keeps the handles still to be visited valid.
                for (int i = handles.Count - 1; i >= 0; i--)
                {
                    // handles[i] is read inside the synchronous Invoke, so the current value of i
                    // is used.
                    dr = (DataRow)Invoke(new Func<DataRow>(() => ideaGridView.GetDataRow(handles[i])));
                    DeleteIdeaOnGridView(dr);
                }

                Invoke(new MethodInvoker(() =>
                {
                    // Reselecting the focused row makes sure that row is selected once the other
                    // rows have been marked or removed. EndSelection then releases the held
                    // selection events.
                    ideaGridView.SelectRow(ideaGridView.FocusedRowHandle);
                    ideaGridView.EndSelection();
                    RefreshIdeaInfoControl();
                }));
                OnInfoChanged(null);
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// The worker loop calls this with rows in reverse handle order.
        /// </summary>
        private void DeleteIdeaOnGridView(DataRow dr)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataRow>(DeleteIdeaOnGridView), dr);
                return;
            }

            // An idea added locally and never saved is dropped from the table with RejectChanges.
            // Any other row stays in the table and is only marked with the delete operation type,
            // which the grid then draws struck through.
            if (dr.RowState == DataRowState.Added)
            {
                dr.RejectChanges();
            }
            else
            {
                dr["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                // EndEdit commits the RowState change so the bound view picks up the delete mark.
                dr.EndEdit();
            }
        }

        /// <summary>
        /// 0 is passed boxed as the thread argument and unboxed as an int in
        /// EnableSelIdeaOnGridView.
        /// </summary>
        private void BtnEnable_Idea_Click(object sender, EventArgs e)
        {
            Thread th = new Thread(new ParameterizedThreadStart(EnableSelIdeaOnGridView));
            th.Start(0);
        }

        /// <summary>
        /// 1 asks for the selected ideas to be paused.
        /// </summary>
        private void BtnPause_Idea_Click(object sender, EventArgs e)
        {
            Thread th = new Thread(new ParameterizedThreadStart(EnableSelIdeaOnGridView));
            th.Start(1);
        }

        /// <summary>
        /// Sets pause on every selected row that is not deleted and whose value differs from the
        /// request, and sends the changes in chunks of at most 2000. o must be a boxed int, because
        /// the cast below fails for any other type.
        /// </summary>
        private void EnableSelIdeaOnGridView(object o)
        {
            OnControlLoading(true);
            int status = (int)o;
            Dictionary<string, string> itemDict = new Dictionary<string, string>();
            // The same one-entry dictionary is shared by every entity and every row update in this
            // batch.
            itemDict.Add("pause", status.ToString());
            int[] rows = ideaGridView.GetSelectedRows();
            if (rows != null && rows.Length > 0)
            {
                List<IdeaInfo> items = new List<IdeaInfo>();
                long planID = 0, groupID = 0, ideaID = 0;
                DataRow dr = null;
                foreach (int i in rows)
                {
                    dr = ideaGridView.GetDataRow(i);
                    if (TeltaLix.Function.IsInfoDeleted(dr))
                        continue;
                    // Rows already in the requested pause state are skipped, so no update is sent
                    // for them. The value is 0 to enable and 1 to pause.
                    if (itemDict["pause"] == dr["pause"].ToString())
                        continue;
                    long.TryParse(dr["src1"].ToString(), out planID);
                    long.TryParse(dr["src2"].ToString(), out groupID);
                    long.TryParse(dr["src3"].ToString(), out ideaID);
                    items.Add(ideaController.TransEntity(planID, groupID, ideaID, itemDict));

                    // ModifyIdeaOnGridView moves itself onto the UI thread when needed, so this
                    // line works both from the menu and from the toolbar worker.
                    ModifyIdeaOnGridView(dr, ideaID, itemDict);
                    if (items.Count >= 2000)
                    {
                        ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                        items.Clear();
                    }
                }
                //处理剩余的
                if (items.Count > 0)
                {
                    ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                    items.Clear();
                }
                RefreshIdeaInfoControl();
            }
            OnControlLoading(false);
        }

        private void BtnReject_Idea_Click(object sender, EventArgs e)
        {
            Thread th = new Thread(new ThreadStart(DoBatchRejectIdea));
            th.Start();
        }

        /// <summary>
        /// Sends restore requests for every selected row, whether deleted or not, and then rolls
        /// each row back locally. Ids that do not parse are sent as 0.
        /// </summary>
        private void DoBatchRejectIdea()
        {
            OnControlLoading(true);
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;

            int[] rows = ideaGridView.GetSelectedRows();
            if (rows != null && rows.Length > 0)
            {
                List<IdeaInfo> items = new List<IdeaInfo>();
                IdeaInfo idea = null;
                DataRow dr = null;
                long planID = 0, groupID = 0, ideaID = 0;
                List<int> handles = new List<int>();
                // Selection events are held from here until EndSelection runs after the rows have
                // been rolled back.
                ideaGridView.BeginSelection();
                foreach (int i in rows)
                {
                    dr = ideaGridView.GetDataRow(i);
                    long.TryParse(dr["src1"].ToString(), out planID);
                    long.TryParse(dr["src2"].ToString(), out groupID);
                    long.TryParse(dr["src3"].ToString(), out ideaID);
                    // Restore entities are built with a null values map, so they carry only the
                    // three ids.
                    idea = ideaController.TransEntity(planID, groupID, ideaID, null);
                    items.Add(idea);
                    handles.Add(i);
                    if (items.Count >= 2000)
                    {
                        // Restore requests go out in chunks of at most 2000, like the other
                        // batches.
                        ideaController.RestoreIdea(CurMediaId, accname, items);
                        items.Clear();
                    }
                }
                //处理剩余的
                if (items.Count > 0)
                {
                    ideaController.RestoreIdea(CurMediaId, accname, items);
                    items.Clear();
                }

                // Same reverse walk as the delete batch, because restoring an added row removes it
                // and shifts the later row handles.
                for (int i = handles.Count - 1; i >= 0; i--)
                {
                    dr = ideaGridView.GetDataRow(handles[i]);
                    RejectIdeaOnGridView(dr);
                }

                // The focused row is reselected before EndSelection releases the held selection
                // events.
                ideaGridView.SelectRow(ideaGridView.FocusedRowHandle);
                ideaGridView.EndSelection();
                RefreshIdeaInfoControl();
                OnInfoChanged(null);
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Moves onto the UI thread the same way DeleteIdeaOnGridView does before it touches the
        /// row.
        /// </summary>
        private void RejectIdeaOnGridView(DataRow dr)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataRow>(RejectIdeaOnGridView), dr);
                return;
            }

            // RejectChanges returns the row to its last accepted values, which undoes local edits
            // and delete marks together. A row added locally is removed entirely.
            dr.RejectChanges();
        }

        /// <summary>
        /// The insert dialog is shown only when rows are selected. Its Option object then drives
        /// the worker thread.
        /// </summary>
        private void BtnInsert_Idea_Click(object sender, EventArgs e)
        {
            List<DataRow> lstSelectedRows = GetSelectedDataRows(ideaGridView);
            if (lstSelectedRows == null || lstSelectedRows.Count == 0)
                return;

            FrmInsert f = new FrmInsert(GrainType.Creative);
            // Example: with 3 rows selected, the title reads 为选中的 3 条创意添加文字。
            f.TitleText = string.Format("为选中的 {0} 条创意添加文字。", lstSelectedRows.Count);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Thread th = new Thread(new ParameterizedThreadStart(DoBatchInsertIdeaText));
                // The option object is passed to the thread and cast back to
                // SetInsertStringOption.
                th.Start(f.Option);
            }
        }

        /// <summary>
        /// For each selected row that is not deleted and has parseable ids, runs InsertWith over
        /// every column in ScopeColumns, then writes the new texts to the grid and queues them as
        /// one update.
        /// </summary>
        private void DoBatchInsertIdeaText(object o)
        {
            OnControlLoading(true);
            SetInsertStringOption option = (SetInsertStringOption)o;

            // With no scope columns nothing is sent, and only the loading state is switched on and
            // off.
            if (option.ScopeColumns != null && option.ScopeColumns.Count > 0)
            {
                List<IdeaInfo> items = new List<IdeaInfo>();
                IdeaInfo item = null;

                DataRow dr = null;
                long planID = 0, groupID = 0, ideaID = 0;
                Dictionary<string, string> values = null;
                string orignCellValue = string.Empty;
                int[] rows = ideaGridView.GetSelectedRows();
                if (rows != null && rows.Length > 0)
                {
                    foreach (int i in rows)
                    {
                        dr = ideaGridView.GetDataRow(i);
                        if (TeltaLix.Function.IsInfoDeleted(dr))
                            continue;
                        if (!long.TryParse(dr["src1"].ToString(), out planID))
                            continue;
                        if (!long.TryParse(dr["src2"].ToString(), out groupID))
                            continue;
                        if (!long.TryParse(dr["src3"].ToString(), out ideaID))
                            continue;

                        // A fresh dictionary is made for each row, because every row's new texts
                        // are different.
                        values = new Dictionary<string, string>();
                        foreach (string column in option.ScopeColumns)
                        {
                            // The current cell text is the input, so the insert works on what the
                            // row holds now, including earlier local edits.
                            orignCellValue = dr[column].ToString();
                            orignCellValue = TeltaLix.Function.InsertWith(orignCellValue, option);
                            // Add throws if ScopeColumns lists the same column twice.
                            values.Add(column, orignCellValue);
                        }

                        item = ideaController.TransEntity(planID, groupID, ideaID, values);
                        items.Add(item);


                        // The grid row receives exactly the texts that were queued for the
                        // controller.
                        ModifyIdeaOnGridView(dr, ideaID, values);
                        if (items.Count >= 2000)
                        {
                            ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                            items.Clear();
                        }
                    }
                    //处理剩余的
                    if (items.Count > 0)
                    {
                        ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                        items.Clear();
                    }
                    RefreshIdeaInfoControl();
                    OnInfoChanged(null);
                }
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// The replace dialog receives the selected rows and the tree path text, and builds the
        /// changes to save by itself.
        /// </summary>
        private void BtnReplace_Idea_Click(object sender, EventArgs e)
        {
            FrmReplace f = new FrmReplace(GrainType.Creative);
            f.DataSource = GetSelectedDataRows(ideaGridView).ToArray();
            f.NavigationText = GetTreeNavigation();
            // The dialog's result is not checked. IsNeedDBOperate alone decides whether anything
            // is saved.
            f.ShowDialog();

            if (f.IsNeedDBOperate == true)
            {
                // An ArrayList carries both dictionaries as the single thread argument.
                ArrayList datas = new ArrayList();
                datas.Add(f.AddDic);
                datas.Add(f.UpdateDic);

                Thread th = new Thread(new ParameterizedThreadStart(DoBatchReplaceIdeaInfo));
                th.Start(datas);
            }
        }

        /// <summary>
        /// Unlike the insert and URL batches, this path changes no grid rows itself. It only sends
        /// updates and then refreshes the panel.
        /// </summary>
        private void DoBatchReplaceIdeaInfo(object o)
        {
            OnControlLoading(true);
            // Index 0 holds the AddDic and index 1 the UpdateDic built in BtnReplace_Idea_Click.
            // Both go through the same update path, and a null dictionary is ignored.
            Dictionary<string, Dictionary<string, string>> smtReplaceData = (((ArrayList)o)[0]) as Dictionary<string, Dictionary<string, string>>;
            Dictionary<string, Dictionary<string, string>> wmtReplaceData = (((ArrayList)o)[1]) as Dictionary<string, Dictionary<string, string>>;

            TransEntity(smtReplaceData);
            TransEntity(wmtReplaceData);
            RefreshIdeaInfoControl();
            OnInfoChanged(null);

            OnControlLoading(false);
        }

        /// <summary>
        /// Turns a replace result keyed by row into IdeaInfo updates and sends them in chunks of at
        /// most 2000. This is the control's own helper, separate from the controller's TransEntity
        /// that it calls.
        /// </summary>
        private void TransEntity(Dictionary<string, Dictionary<string, string>> replaceData)
        {
            if (replaceData == null)
                return;

            List<IdeaInfo> items = new List<IdeaInfo>();
            long planID = 0, groupID = 0, ideaID = 0;
            string[] colnameArr = null;
            IdeaInfo item = null;
            // Keys are visited in dictionary order, so the chunks follow that order rather than
            // the grid order.
            foreach (string colkey in replaceData.Keys)
            {
                planID = 0;
                groupID = 0;
                ideaID = 0;
                // The replace dialog keys rows as "plan_group_idea", for example "12_34_56" gives
                // plan 12, group 34 and idea 56. A part that does not parse leaves its id at 0.
                colnameArr = colkey.Split('_');
                // A key with fewer than three parts makes colnameArr[2] throw
                // IndexOutOfRangeException.
                long.TryParse(colnameArr[0], out planID);
                long.TryParse(colnameArr[1], out groupID);
                long.TryParse(colnameArr[2], out ideaID);

                // Each row's own map of columns to values becomes that entity's values.
                item = ideaController.TransEntity(planID, groupID, ideaID, replaceData[colkey]);
                items.Add(item);
                if (items.Count >= 2000)
                {
                    ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                    items.Clear();
                }
            }
            //处理剩余的
            if (items.Count > 0)
            {
                ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                items.Clear();
            }
        }

        /// <summary>
        /// Works like the insert handler, but uses FrmURLSet and a SetURLOption.
        /// </summary>
        private void BtnURLSet_Idea_Click(object sender, EventArgs e)
        {
            List<DataRow> lstSelectedRows = GetSelectedDataRows(ideaGridView);
            if (lstSelectedRows == null || lstSelectedRows.Count == 0)
                return;

            FrmURLSet f = new FrmURLSet(GrainType.Creative);
            // Example: with 4 rows selected, the title reads 为选中的 4 条创意修改.
            f.TitleText = string.Format("为选中的 {0} 条创意修改", lstSelectedRows.Count);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Thread th = new Thread(new ParameterizedThreadStart(DoBatchSetIdeaURL));
                th.Start(f.Option);
            }
        }

        /// <summary>
        /// Same flow as DoBatchInsertIdeaText, except that each scoped column goes through
        /// ModifyUrl instead of InsertWith.
        /// </summary>
        private void DoBatchSetIdeaURL(object o)
        {
            OnControlLoading(true);
            SetURLOption option = (SetURLOption)o;

            if (option.ScopeColumns != null && option.ScopeColumns.Count > 0)
            {
                List<IdeaInfo> items = new List<IdeaInfo>();
                IdeaInfo item = null;

                DataRow dr = null;
                long planID = 0, groupID = 0, ideaID = 0;
                Dictionary<string, string> values = null;
                string orignCellValue = string.Empty;
                int[] rows = ideaGridView.GetSelectedRows();
                if (rows != null && rows.Length > 0)
                {
                    foreach (int i in rows)
                    {
                        dr = ideaGridView.GetDataRow(i);
                        if (TeltaLix.Function.IsInfoDeleted(dr))
                            continue;
                        if (!long.TryParse(dr["src1"].ToString(), out planID))
                            continue;
                        if (!long.TryParse(dr["src2"].ToString(), out groupID))
                            continue;
                        if (!long.TryParse(dr["src3"].ToString(), out ideaID))
                            continue;

                        values = new Dictionary<string, string>();
                        foreach (string column in option.ScopeColumns)
                        {
                            orignCellValue = dr[column].ToString();
                            // ModifyUrl takes the current cell text and the option and returns the
                            // text stored for the column.
                            orignCellValue = TeltaLix.Function.ModifyUrl(orignCellValue, option);
                            values.Add(column, orignCellValue);
                        }

                        item = ideaController.TransEntity(planID, groupID, ideaID, values);
                        items.Add(item);


                        // The grid row receives the same URL values that were queued for the
                        // controller.
                        ModifyIdeaOnGridView(dr, ideaID, values);
                        if (items.Count >= 2000)
                        {
                            ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                            items.Clear();
                        }
                    }
                    //处理剩余的
                    if (items.Count > 0)
                    {
                        ideaController.UpdateIdea(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, items);
                        items.Clear();
                    }
                    RefreshIdeaInfoControl();
                    OnInfoChanged(null);
                }
            }

            OnControlLoading(false);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Every selection change reloads the info panel, including the single event raised at
        /// EndSelection after a batch.
        /// </summary>
        private void IdeaGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshIdeaInfoControl();
        }

        /// <summary>
        /// 设置创意视图中创意的View:根据传递过来的过滤条件删除该条创意(其实是最终判断当前的创意或者整个计划，单元是否满足被删除因素最后一个过滤创意)
        /// </summary>
        /// <param name="filter"></param>
        public void DeleteDataRowsByFilter(string filter)
        {
            // The grid is detached while rows are deleted so it does not react to each removal,
            // then it is re-bound to the same view.
            ideaGridControl.DataSource = null;
            //先删除与该关键词相关的创意
            DataRow[] drs = ideaDataView.Table.Select(filter);
            if (drs != null)
            {
                // Calling Delete on an Added row removes it from the table at once instead of
                // leaving it in the Deleted state, so nothing is left over to send.
                foreach (DataRow dr in drs)
                {
                    // Only rows added locally are deleted from the table here. Rows that exist on
                    // the server are kept.
                    if (dr.RowState == DataRowState.Added)
                        dr.Delete();
                }
            }
            // Rebinding the same view lets the grid pick up all the removals in one pass.
            ideaGridControl.DataSource = ideaDataView;
        }
        /// <summary>
        /// 根据条件更新创意:因为操作计划，单元级别的时候不知道关键词会受到影响，所以更改关键词过后需要走这里
        /// </summary>
        /// <param name="fieldName">需要更改的字段名称</param>
        /// <param name="value">需要更改的字段的值</param>
        /// <param name="filter">过滤条件</param>
        public void RefreshDataByColName(string fieldName, string value, string filter)
        {
            // The filter uses DataTable.Select syntax. When it matches no rows, nothing changes.
            DataRow[] drs = ideaDataView.Table.Select(filter);
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    // Only the named column changes, and RowState and CheckState are left as they
                    // were. The string is converted to the column's type, and a value that cannot
                    // be converted throws.
                    dr[fieldName] = value;
                }
            }
        }
        #endregion

        #region 通用
        /// <summary>
        /// Changes only how cells are painted. The stored values stay the same, so the clipboard
        /// copy and the batches still see the raw data.
        /// </summary>
        private void IdeaGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            // Cells whose value is null are left as drawn. DBNull is not null, so blank database
            // cells still reach the code below.
            if (view == null || e.CellValue == null)
                return;

            // The RowState and CheckState icon columns are drawn unchanged.
            if (!e.Column.FieldName.Equals("RowState") && !e.Column.FieldName.Equals("CheckState"))
            {
                //----------------------设置已删除的行：划线
                if (String.Equals(view.GetRowCellValue(e.RowHandle, view.Columns["RowState"]).ToString(), "3", StringComparison.OrdinalIgnoreCase))
                    e.Appearance.Font = new Font("微软雅黑", 9.5F, FontStyle.Strikeout);

                //-----------------在GridView上显示处理后的值
                if (e.Column.FieldName.StartsWith("clicks", StringComparison.OrdinalIgnoreCase) || e.Column.FieldName.StartsWith("views", StringComparison.OrdinalIgnoreCase))
                {
                    // Statistic cells with no value show "0", "0.00" or "0.00%" instead of blank
                    // text.
                    if (string.IsNullOrEmpty(e.DisplayText)) e.DisplayText = "0";
                }
                else if (e.Column.FieldName.StartsWith("totalcost", StringComparison.OrdinalIgnoreCase) || e.Column.FieldName.StartsWith("clickprice", StringComparison.OrdinalIgnoreCase))
                {
                    // Cost and price columns fall back to two decimal places.
                    if (string.IsNullOrEmpty(e.DisplayText)) e.DisplayText = "0.00";
                }
                else if (e.Column.FieldName.StartsWith("clickrate", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(e.DisplayText)) e.DisplayText = "0.00%";
                }

                //对于添加的行，没有IdeaId，不显示Src3
                if ("src3".Equals(e.Column.FieldName.ToLower()))
                {
                    long ideaId = 0;
                    // A temporary id such as -6 parses to -6 and is blanked. Text that does not
                    // parse gives 0 and is blanked as well.
                    long.TryParse(e.DisplayText, out ideaId);
                    // Locally added ideas carry a negative temporary id, so ids of zero or below
                    // are shown blank.
                    if (ideaId <= 0)
                    {
                        e.DisplayText = "";
                    }
                }
            }
        }
        #endregion

        #region 创意级控件
        /// <summary>
        /// Builds the list of DataRowViews for the selected handles and passes it to the panel. A
        /// handle whose GetRow result is not a DataRowView, such as a group row, is skipped.
        /// </summary>
        private void RefreshIdeaInfoControl()
        {
            bool ableSetinfo = false;
            List<DataRowView> data = null;
            // The panel receives every selected row, including deleted ones. When nothing is
            // selected it receives null.
            int[] rows = ideaGridView.GetSelectedRows();
            if (rows != null && rows.Length > 0)
            {
                data = new List<DataRowView>();
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRowView dr = ideaGridView.GetRow(rows[i]) as DataRowView;
                    if (dr == null)
                        continue;
                    if (!ableSetinfo && !TeltaLix.Function.IsInfoDeleted(dr.Row))
                        ableSetinfo = true;
                    data.Add(dr);
                }
            }
            // SetData is called on every selection change, so the panel always reflects the
            // current selection.
            ideainfoPnl.SetData(data);
        }

        /// <summary>
        /// Passes this grid to the inherited IfTriggerClearSelection every time the focused row
        /// moves.
        /// </summary>
        private void IdeaGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            IfTriggerClearSelection(ideaGridView);
        }

        //用于鼠标拖拽选择的
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag selection. Other buttons leave the drag state
            // untouched until MouseUp.
            if (e.Button == MouseButtons.Left)
            {
                _isMouseDown = true;
            }
        }
        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any mouse button ends the drag and resets the anchor to -1, so the next
            // drag starts fresh.
            _startRowHandle = -1;
            _currentRowHandle = -1;
            _isMouseDown = false;
            _isSetStartRow = false;
        }

        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (_isMouseDown)
            {
                // CalcHitInfo turns the pointer position into the row under it, and InRow is false
                // over headers and empty space.
                GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
                if (hitInfo.InRow)
                {
                    // The first row hit after the left button goes down becomes the anchor, and
                    // later moves select the range from the anchor to the current row. The range
                    // is only reselected when the hovered row changes.
                    if (!_isSetStartRow)
                    {
                        _startRowHandle = hitInfo.RowHandle;
                        _isSetStartRow = true;
                    }
                    else
                    {
                        int endRowHandle = hitInfo.RowHandle;
                        if (_currentRowHandle != endRowHandle)
                        {
                            _currentRowHandle = endRowHandle;
                            SelectRows(view, _startRowHandle, _currentRowHandle);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the selection with the range between the two handles, batched so that
        /// SelectionChanged fires once.
        /// </summary>
        private void SelectRows(GridView currentView, int startRow, int endRow)
        {
            // A handle of -1 means no row was hit, so no range is selected.
            if (startRow > -1 && endRow > -1)
            {
                currentView.BeginSelection();
                currentView.ClearSelection();
                // Example: with anchor 5 and current row 2, the old selection is cleared and
                // handles 2 through 5 are selected.
                currentView.SelectRange(startRow, endRow);
                currentView.EndSelection();
            }
        }

        private void IdeaGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Double-clicking the plan name or group name column raises navigation to that plan or
            // group. For any other column the id stays null, TryParse fails and nothing is raised.
            if (e.Clicks == 2)
            {
                int level = 0;
                DataRowView dr = ideaGridView.GetFocusedRow() as DataRowView;
                if (dr != null)
                {
                    string id = null;
                    if (String.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
                    {
                        // The plan level is paired with the src1 id, and the group level below is
                        // paired with src2.
                        level = BaseGlobalData.GetInstance().Level_Plan;
                        id = dr["src1"].ToString();
                    }
                    else if (String.Equals(e.Column.FieldName, "des2", StringComparison.OrdinalIgnoreCase))
                    {
                        level = BaseGlobalData.GetInstance().Level_Group;
                        id = dr["src2"].ToString();
                    }
                    long intId = 0;
                    // An empty id string, such as one from a DBNull cell, fails to parse, and
                    // nothing is raised.
                    if (long.TryParse(id, out intId))
                        OnGridColDoubleClicked(level, intId);
                }
            }
        }
        #endregion

        #region ButtonEdit

        /// <summary>
        /// Clearing the text shows the search glyph again and hides the clear glyph. Setting
        /// EditValue to null also triggers the buffered EditValueChanged, which clears the find
        /// filter.
        /// </summary>
        private void SearchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.searchButtonEdit.EditValue = null;
            searchButtonEdit.Properties.Buttons[0].Visible = true;
            searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        /// <summary>
        /// EditValueChanged is buffered with a 500 ms delay, so the search runs after typing pauses
        /// rather than on every keystroke.
        /// </summary>
        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The wait cursor covers Find and the info panel refresh, and is put back after
            // OnInfoChanged.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Text is read rather than EditValue, so a null EditValue arrives here as an empty
            // string.
            string searchText = this.searchButtonEdit.Text;
            // Button 0 is the search glyph and button 1 the clear glyph. Only one of them is
            // visible, depending on whether there is text.
            if (string.IsNullOrEmpty(searchText))
            {
                searchButtonEdit.Properties.Buttons[0].Visible = true;
                searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                searchButtonEdit.Properties.Buttons[0].Visible = false;
                searchButtonEdit.Properties.Buttons[1].Visible = true;
            }
            // Empty text removes the find filter, and the selection is then reset by Find's rule.
            Find(searchText);
            OnInfoChanged(null);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ObjectDispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only components created by the designer are disposed here. The dynamically loaded
            // info panel is disposed through its parent's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class then disposes the child controls, which include the loaded info
            // panel.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdeaViewControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageCollection_RowState = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection_IncorrectRow = new DevExpress.Utils.ImageCollection(this.components);
            this.contextMenuStrip_I = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addIdeaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delIdeaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.enableIdeaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseIdeaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.revertIdeaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.selAllIdeaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyWholeLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnltop_InIdeaPage = new DevExpress.XtraEditors.PanelControl();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.separatorPnl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnURLSet_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.btnReplace_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsert_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.separatorPnl5 = new DevExpress.XtraEditors.PanelControl();
            this.separatorPnl4 = new DevExpress.XtraEditors.PanelControl();
            this.btnReject_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.btnPause_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnable_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd_Idea = new DevExpress.XtraEditors.SimpleButton();
            this.ideaGridControl = new DevExpress.XtraGrid.GridControl();
            this.ideaGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbPause_I = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbRowState_I = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbCheckState_I = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbDevice = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.backgroundPnl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            this.contextMenuStrip_I.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InIdeaPage)).BeginInit();
            this.pnltop_InIdeaPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideaGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideaGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause_I)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState_I)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState_I)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_RowState
            // 
            this.imageCollection_RowState.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_RowState.ImageStream")));
            this.imageCollection_RowState.Images.SetKeyName(0, "添加.png");
            this.imageCollection_RowState.Images.SetKeyName(1, "修改.png");
            this.imageCollection_RowState.Images.SetKeyName(2, "删除.png");
            this.imageCollection_RowState.Images.SetKeyName(3, "行格式错误.png");
            // 
            // imageCollection_IncorrectRow
            // 
            this.imageCollection_IncorrectRow.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_IncorrectRow.ImageStream")));
            this.imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // contextMenuStrip_I
            // 
            this.contextMenuStrip_I.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip_I.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addIdeaMenuItem,
            this.delIdeaMenuItem,
            this.toolStripSeparator5,
            this.enableIdeaMenuItem,
            this.pauseIdeaMenuItem,
            this.toolStripSeparator6,
            this.revertIdeaMenuItem,
            this.toolStripSeparator7,
            this.selAllIdeaMenuItem,
            this.copyWholeLineMenuItem});
            this.contextMenuStrip_I.Name = "contextMenuStrip";
            this.contextMenuStrip_I.ShowItemToolTips = false;
            this.contextMenuStrip_I.Size = new System.Drawing.Size(153, 198);
            this.contextMenuStrip_I.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStrip_I_ItemClicked);
            // 
            // addIdeaMenuItem
            // 
            this.addIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addIdeaMenuItem.Image")));
            this.addIdeaMenuItem.Name = "addIdeaMenuItem";
            this.addIdeaMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addIdeaMenuItem.Text = "添加创意";
            // 
            // delIdeaMenuItem
            // 
            this.delIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.delIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("delIdeaMenuItem.Image")));
            this.delIdeaMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.delIdeaMenuItem.Name = "delIdeaMenuItem";
            this.delIdeaMenuItem.Size = new System.Drawing.Size(152, 22);
            this.delIdeaMenuItem.Text = "删除";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // enableIdeaMenuItem
            // 
            this.enableIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enableIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enableIdeaMenuItem.Image")));
            this.enableIdeaMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.enableIdeaMenuItem.Name = "enableIdeaMenuItem";
            this.enableIdeaMenuItem.Size = new System.Drawing.Size(152, 22);
            this.enableIdeaMenuItem.Text = "启用";
            // 
            // pauseIdeaMenuItem
            // 
            this.pauseIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pauseIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pauseIdeaMenuItem.Image")));
            this.pauseIdeaMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pauseIdeaMenuItem.Name = "pauseIdeaMenuItem";
            this.pauseIdeaMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseIdeaMenuItem.Text = "暂停";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
            // 
            // revertIdeaMenuItem
            // 
            this.revertIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertIdeaMenuItem.Image")));
            this.revertIdeaMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.revertIdeaMenuItem.Name = "revertIdeaMenuItem";
            this.revertIdeaMenuItem.Size = new System.Drawing.Size(152, 22);
            this.revertIdeaMenuItem.Text = "还原";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
            // 
            // selAllIdeaMenuItem
            // 
            this.selAllIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selAllIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selAllIdeaMenuItem.Image")));
            this.selAllIdeaMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selAllIdeaMenuItem.Name = "selAllIdeaMenuItem";
            this.selAllIdeaMenuItem.Size = new System.Drawing.Size(152, 22);
            this.selAllIdeaMenuItem.Text = "全选";
            // 
            // copyWholeLineMenuItem
            // 
            this.copyWholeLineMenuItem.ForeColor = System.Drawing.Color.Black;
            this.copyWholeLineMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyWholeLineMenuItem.Image")));
            this.copyWholeLineMenuItem.Name = "copyWholeLineMenuItem";
            this.copyWholeLineMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyWholeLineMenuItem.Text = "复制整行";
            // 
            // pnltop_InIdeaPage
            // 
            this.pnltop_InIdeaPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InIdeaPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InIdeaPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InIdeaPage.Controls.Add(this.searchButtonEdit);
            this.pnltop_InIdeaPage.Controls.Add(this.separatorPnl6);
            this.pnltop_InIdeaPage.Controls.Add(this.btnURLSet_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnReplace_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnInsert_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.separatorPnl5);
            this.pnltop_InIdeaPage.Controls.Add(this.separatorPnl4);
            this.pnltop_InIdeaPage.Controls.Add(this.btnReject_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnPause_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnEnable_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnDel_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnAdd_Idea);
            this.pnltop_InIdeaPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InIdeaPage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InIdeaPage.Name = "pnltop_InIdeaPage";
            this.pnltop_InIdeaPage.Size = new System.Drawing.Size(803, 40);
            this.pnltop_InIdeaPage.TabIndex = 3;
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.Location = new System.Drawing.Point(666, 10);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new System.Drawing.Size(134, 24);
            this.searchButtonEdit.TabIndex = 16;
            this.searchButtonEdit.Tag = "edit";
            this.searchButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SearchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new System.EventHandler(this.SearchButtonEdit_EditValueChanged);
            // 
            // separatorPnl6
            // 
            this.separatorPnl6.Location = new System.Drawing.Point(420, 6);
            this.separatorPnl6.Name = "separatorPnl6";
            this.separatorPnl6.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl6.TabIndex = 0;
            // 
            // btnURLSet_Idea
            // 
            this.btnURLSet_Idea.AllowFocus = false;
            this.btnURLSet_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnURLSet_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnURLSet_Idea.Appearance.Options.UseBackColor = true;
            this.btnURLSet_Idea.Appearance.Options.UseFont = true;
            this.btnURLSet_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnURLSet_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnURLSet_Idea.Image")));
            this.btnURLSet_Idea.Location = new System.Drawing.Point(423, 7);
            this.btnURLSet_Idea.Name = "btnURLSet_Idea";
            this.btnURLSet_Idea.Size = new System.Drawing.Size(85, 26);
            this.btnURLSet_Idea.TabIndex = 1;
            this.btnURLSet_Idea.Text = "设置URL";
            this.btnURLSet_Idea.Click += new System.EventHandler(this.BtnURLSet_Idea_Click);
            // 
            // btnReplace_Idea
            // 
            this.btnReplace_Idea.AllowFocus = false;
            this.btnReplace_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReplace_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReplace_Idea.Appearance.Options.UseBackColor = true;
            this.btnReplace_Idea.Appearance.Options.UseFont = true;
            this.btnReplace_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReplace_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnReplace_Idea.Image")));
            this.btnReplace_Idea.Location = new System.Drawing.Point(304, 7);
            this.btnReplace_Idea.Name = "btnReplace_Idea";
            this.btnReplace_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnReplace_Idea.TabIndex = 2;
            this.btnReplace_Idea.Text = "替换";
            this.btnReplace_Idea.Click += new System.EventHandler(this.BtnReplace_Idea_Click);
            // 
            // btnInsert_Idea
            // 
            this.btnInsert_Idea.AllowFocus = false;
            this.btnInsert_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnInsert_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnInsert_Idea.Appearance.Options.UseBackColor = true;
            this.btnInsert_Idea.Appearance.Options.UseFont = true;
            this.btnInsert_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnInsert_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert_Idea.Image")));
            this.btnInsert_Idea.Location = new System.Drawing.Point(361, 7);
            this.btnInsert_Idea.Name = "btnInsert_Idea";
            this.btnInsert_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnInsert_Idea.TabIndex = 3;
            this.btnInsert_Idea.Text = "插入";
            this.btnInsert_Idea.Click += new System.EventHandler(this.BtnInsert_Idea_Click);
            // 
            // separatorPnl5
            // 
            this.separatorPnl5.Location = new System.Drawing.Point(301, 6);
            this.separatorPnl5.Name = "separatorPnl5";
            this.separatorPnl5.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl5.TabIndex = 4;
            // 
            // separatorPnl4
            // 
            this.separatorPnl4.Location = new System.Drawing.Point(125, 6);
            this.separatorPnl4.Name = "separatorPnl4";
            this.separatorPnl4.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl4.TabIndex = 5;
            // 
            // btnReject_Idea
            // 
            this.btnReject_Idea.AllowFocus = false;
            this.btnReject_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReject_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReject_Idea.Appearance.Options.UseBackColor = true;
            this.btnReject_Idea.Appearance.Options.UseFont = true;
            this.btnReject_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnReject_Idea.Image")));
            this.btnReject_Idea.Location = new System.Drawing.Point(242, 7);
            this.btnReject_Idea.Name = "btnReject_Idea";
            this.btnReject_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnReject_Idea.TabIndex = 6;
            this.btnReject_Idea.Text = "还原";
            this.btnReject_Idea.Click += new System.EventHandler(this.BtnReject_Idea_Click);
            // 
            // btnPause_Idea
            // 
            this.btnPause_Idea.AllowFocus = false;
            this.btnPause_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPause_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPause_Idea.Appearance.Options.UseBackColor = true;
            this.btnPause_Idea.Appearance.Options.UseFont = true;
            this.btnPause_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnPause_Idea.Image")));
            this.btnPause_Idea.Location = new System.Drawing.Point(185, 7);
            this.btnPause_Idea.Name = "btnPause_Idea";
            this.btnPause_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnPause_Idea.TabIndex = 7;
            this.btnPause_Idea.Text = "暂停";
            this.btnPause_Idea.Click += new System.EventHandler(this.BtnPause_Idea_Click);
            // 
            // btnEnable_Idea
            // 
            this.btnEnable_Idea.AllowFocus = false;
            this.btnEnable_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnEnable_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnEnable_Idea.Appearance.Options.UseBackColor = true;
            this.btnEnable_Idea.Appearance.Options.UseFont = true;
            this.btnEnable_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable_Idea.Image")));
            this.btnEnable_Idea.Location = new System.Drawing.Point(128, 7);
            this.btnEnable_Idea.Name = "btnEnable_Idea";
            this.btnEnable_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnEnable_Idea.TabIndex = 8;
            this.btnEnable_Idea.Text = "启用";
            this.btnEnable_Idea.Click += new System.EventHandler(this.BtnEnable_Idea_Click);
            // 
            // btnDel_Idea
            // 
            this.btnDel_Idea.AllowFocus = false;
            this.btnDel_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDel_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDel_Idea.Appearance.Options.UseBackColor = true;
            this.btnDel_Idea.Appearance.Options.UseFont = true;
            this.btnDel_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_Idea.Image")));
            this.btnDel_Idea.Location = new System.Drawing.Point(66, 7);
            this.btnDel_Idea.Name = "btnDel_Idea";
            this.btnDel_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnDel_Idea.TabIndex = 9;
            this.btnDel_Idea.Text = "删除";
            this.btnDel_Idea.Click += new System.EventHandler(this.BtnDel_Idea_Click);
            // 
            // btnAdd_Idea
            // 
            this.btnAdd_Idea.AllowFocus = false;
            this.btnAdd_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAdd_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnAdd_Idea.Appearance.Options.UseBackColor = true;
            this.btnAdd_Idea.Appearance.Options.UseFont = true;
            this.btnAdd_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Idea.Image")));
            this.btnAdd_Idea.Location = new System.Drawing.Point(9, 7);
            this.btnAdd_Idea.Name = "btnAdd_Idea";
            this.btnAdd_Idea.Size = new System.Drawing.Size(57, 26);
            this.btnAdd_Idea.TabIndex = 10;
            this.btnAdd_Idea.Text = "添加";
            this.btnAdd_Idea.Click += new System.EventHandler(this.BtnAdd_Idea_Click);
            // 
            // ideaGridControl
            // 
            this.ideaGridControl.ContextMenuStrip = this.contextMenuStrip_I;
            this.ideaGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ideaGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ideaGridControl.Location = new System.Drawing.Point(0, 40);
            this.ideaGridControl.MainView = this.ideaGridView;
            this.ideaGridControl.Name = "ideaGridControl";
            this.ideaGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause_I,
            this.cmbRowState_I,
            this.cmbCheckState_I,
            this.cmbDevice});
            this.ideaGridControl.Size = new System.Drawing.Size(803, 228);
            this.ideaGridControl.TabIndex = 5;
            this.ideaGridControl.Tag = "";
            this.ideaGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ideaGridView});
            // 
            // ideaGridView
            // 
            this.ideaGridView.ActiveFilterEnabled = false;
            this.ideaGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ideaGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ideaGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.ideaGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.ideaGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.ideaGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.ideaGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.ideaGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ideaGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ideaGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.ideaGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.ideaGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.ideaGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.ideaGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ideaGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.ideaGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.ideaGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ideaGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.ideaGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.ideaGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.ideaGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.ideaGridView.Appearance.Row.Options.UseFont = true;
            this.ideaGridView.Appearance.Row.Options.UseTextOptions = true;
            this.ideaGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ideaGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.ideaGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.ideaGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ideaGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ideaGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.ideaGridView.FixedLineWidth = 1;
            this.ideaGridView.GridControl = this.ideaGridControl;
            this.ideaGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.ideaGridView.Name = "ideaGridView";
            this.ideaGridView.OptionsDetail.EnableMasterViewMode = false;
            this.ideaGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.ideaGridView.OptionsFilter.AllowFilterEditor = false;
            this.ideaGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.ideaGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ideaGridView.OptionsSelection.MultiSelect = true;
            this.ideaGridView.OptionsView.ColumnAutoWidth = false;
            this.ideaGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.ideaGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.ideaGridView.OptionsView.ShowGroupPanel = false;
            this.ideaGridView.OptionsView.ShowIndicator = false;
            this.ideaGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.ideaGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.IdeaGridView_FocusedRowChanged);
            this.ideaGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.IdeaGridView_SelectionChanged);
            this.ideaGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.IdeaGridView_CustomDrawCell);
            this.ideaGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
            this.ideaGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseUp);
            this.ideaGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.ideaGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.IdeaGridView_RowCellClick);
            // 
            // cmbPause_I
            // 
            this.cmbPause_I.AutoHeight = false;
            this.cmbPause_I.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause_I.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause_I.Name = "cmbPause_I";
            // 
            // cmbRowState_I
            // 
            this.cmbRowState_I.AutoHeight = false;
            this.cmbRowState_I.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRowState_I.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.cmbRowState_I.LargeImages = this.imageCollection_RowState;
            this.cmbRowState_I.Name = "cmbRowState_I";
            // 
            // cmbCheckState_I
            // 
            this.cmbCheckState_I.AutoHeight = false;
            this.cmbCheckState_I.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCheckState_I.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState_I.LargeImages = this.imageCollection_RowState;
            this.cmbCheckState_I.Name = "cmbCheckState_I";
            // 
            // cmbDevice
            // 
            this.cmbDevice.AutoHeight = false;
            this.cmbDevice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDevice.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机+移动端", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("仅移动端", 1, -1)});
            this.cmbDevice.Name = "cmbDevice";
            // 
            // backgroundPnl
            // 
            this.backgroundPnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.backgroundPnl.Location = new System.Drawing.Point(0, 268);
            this.backgroundPnl.Name = "backgroundPnl";
            this.backgroundPnl.Size = new System.Drawing.Size(803, 145);
            this.backgroundPnl.TabIndex = 8;
            // 
            // IdeaViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ideaGridControl);
            this.Controls.Add(this.pnltop_InIdeaPage);
            this.Controls.Add(this.backgroundPnl);
            this.Name = "IdeaViewControl";
            this.Size = new System.Drawing.Size(803, 413);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            this.contextMenuStrip_I.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InIdeaPage)).EndInit();
            this.pnltop_InIdeaPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideaGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideaGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause_I)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState_I)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState_I)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
