/*
 * A WinForms control that shows sublink rows from the shared global sublink table in a grid and
 * hosts an info panel below it. The info panel is loaded by reflection when the media changes.
 * Buttons, the context menu and the panel edit the selected rows: add, delete, enable or pause,
 * restore, replace, URL rewrite and text insert. Most batch actions run on a new thread and send
 * SublinkInfo lists to SublinkController in chunks of at most 2000. Each row's RowState column is
 * updated through methods that marshal back to the UI thread with Invoke. DataBinding has to run
 * before Filter, Find or the row helpers, and MediaChanged has to create the panel before anything
 * refreshes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Editor;
using JaldaTix;
using JaldaTix.Controls;
using JaldaTix.Tools;
using CALNOLIO;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AGViewer
{
    /// <summary>
    /// Implements the BaseViewControl overrides for sublinks. It reports to the host through the
    /// inherited OnInfoChanged, OnControlLoading, OnGridColDoubleClicked and OnDataModified calls.
    /// </summary>
    public class SublinkViewControl : BaseViewControl
    {
        /// <summary>
        /// Every server-side call in this control goes through this instance. TransEntity builds
        /// one SublinkInfo from plan id, group id, sublink id and a value dictionary. AddSublink,
        /// UpdateSublink, DeleteSublink and RestoreSublink each take the media id, the account name
        /// and the entity or list.
        /// </summary>
        private readonly SublinkController _controller = new SublinkController();

        /// <summary>
        /// Set by DataBinding and set back to null by Clear. Filter writes its RowFilter.
        /// DeleteDataRowsByFilter and RefreshDataByColName reach the underlying table through it.
        /// </summary>
        private DataView _sublinkDataView;
        /// <summary>
        /// Null until MediaChanged succeeds. Filter, Find, SublinkInfoChanged and
        /// RefreshSublinkInfoControl read it without a null check.
        /// </summary>
        private BaseInfoPnl _sublinkInfoPanel;

        /// <summary>
        /// Drag-selection state. MouseDown sets the pressed flag, MouseMove records the anchor and
        /// current row, and MouseUp resets all four.
        /// </summary>
        private bool _isMouseDown;
        private bool _isSetStartRow;
        /// <summary>
        /// A handle of -1 means no anchor or no current row yet; SelectRows ignores a range that
        /// has one.
        /// </summary>
        private int _startRowHandle = -1;
        private int _currentRowHandle = -1;

        public SublinkViewControl()
        {
            InitializeComponent();

            // Applies the base class's column filter setup to the grid view once the designer has
            // built it.
            SetGridViewColumnFilter(sublinkGridView);
        }

        /// <summary>
        /// Called when the media switches. It restores the grid layout for the current engine and
        /// replaces the hosted info panel. Any exception is logged and swallowed, leaving the
        /// control in whatever state it had reached.
        /// </summary>
        public void MediaChanged()
        {
            try
            {
                #region
                // The settings come from the current engine info. They name both the grid layout
                // file and the assembly and type of the info panel.
                EditorSettings setting = BaseGlobalData.GetInstance().CurrentSEInfo.SublinkViewSettings;
                // A null stream keeps the current grid layout unchanged and goes straight to the
                // panel swap.
                var stream = AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, setting.GridLayoutFileName);
                if (null != stream)
                {
                    // FullLayout restores columns, sorting and filter state together from the
                    // saved stream.
                    sublinkGridView.RestoreLayoutFromStream(stream, OptionsLayoutBase.FullLayout);
                    // Restoring a layout can reset the find columns, so they are set again after
                    // every restore.
                    sublinkGridView.OptionsFind.FindFilterColumns = "subdes1;sublink1";
                    stream.Close();
                }

                // The old panel is hidden before it is taken out of the container.
                if (null != _sublinkInfoPanel)
                    _sublinkInfoPanel.Visible = false;
                containerPanel.Controls.Remove(_sublinkInfoPanel);

                // The info panel type is loaded by reflection from the assembly and type named in
                // the per-engine settings. The previous panel was removed first, so only one is
                // ever hosted. If creation yields no BaseInfoPnl the method stops, with no panel
                // hosted.
                _sublinkInfoPanel = Assembly.LoadFrom(Application.StartupPath + "\\" + setting.InfoPanelSettings.AssemblyName).CreateInstance(setting.InfoPanelSettings.InstanceName, true) as BaseInfoPnl;
                if (_sublinkInfoPanel == null) return;
                // The container takes the panel's own height before the panel is docked to fill
                // it.
                containerPanel.Height = _sublinkInfoPanel.Height;

                // The warning is hidden before the panel is shown, so a new panel starts without
                // one.
                _sublinkInfoPanel.HideWarning();
                containerPanel.Controls.Add(_sublinkInfoPanel);
                _sublinkInfoPanel.Dock = DockStyle.Fill;
                _sublinkInfoPanel.Name = "SublinkInfoPnl";
                // The new panel's InfoChanged event drives SublinkInfoPnl_InfoChanged.
                _sublinkInfoPanel.InfoChanged += SublinkInfoPnl_InfoChanged;
                _sublinkInfoPanel.Visible = true;
                #endregion
            }
            catch (Exception error)
            {
                CLLog.Error(string.Format("执行SublinkViewControl.MediaChanged方法时出现问题，问题原因为：{0}", error.Message), error);
            }
        }

        /// <summary>
        /// The filter is a DataTable.Select expression over the full table, independent of the
        /// view's RowFilter.
        /// </summary>
        public void DeleteDataRowsByFilter(string filter)
        {
            // AccountDataConstructor leaves the table null unless ConfigType is 10 (360).
            if (_sublinkDataView.Table == null) return;
            // The grid is unbound while rows are removed and rebound afterwards. Only locally
            // added rows matching the filter are removed; Delete on an added row drops it from the
            // table entirely.
            sublinkGridControl.DataSource = null;
            // Select returns an array snapshot, so deleting matched rows inside the loop does not
            // disturb the enumeration. Rows whose DataRowState is not Added are left untouched.
            foreach (DataRow dr in _sublinkDataView.Table.Select(filter).Where(dr => dr.RowState == DataRowState.Added))
            {
                dr.Delete();
            }
            // Rebinds the same view object that was detached above.
            sublinkGridControl.DataSource = _sublinkDataView;
        }

        public void Clear()
        {
            // Clearing drops the view reference, so Filter and DeleteDataRowsByFilter need
            // DataBinding again before use.
            _sublinkDataView = null;
            // Resets the grid's find text as well, so a later binding starts unfiltered by search.
            sublinkGridView.FindFilterText = null;
            sublinkGridControl.DataSource = null;
            // The panel receives null, the same value RefreshSublinkInfoControl passes when
            // nothing is selected.
            if (_sublinkInfoPanel != null) _sublinkInfoPanel.SetData(null);
            searchButtonEdit.EditValue = null;
        }

        /// <summary>
        /// Writes value into column fieldName of every table row matching filter. No match leaves
        /// the table unchanged. Only the named column is written; the RowState op column and
        /// CheckState are not updated here.
        /// </summary>
        public void RefreshDataByColName(string fieldName, string value, string filter)
        {
            // Same null-table guard as DeleteDataRowsByFilter.
            if (_sublinkDataView.Table == null) return;
            var findDrs = _sublinkDataView.Table.Select(filter);
            if (findDrs.Length > 0)
            {
                foreach (DataRow dr in findDrs)
                {
                    dr[fieldName] = value;
                }
            }
        }

        #region base abstract function
        public override void Filter(string condition)
        {
            #region
            // Replaces any earlier RowFilter; an empty or null condition shows all rows again.
            _sublinkDataView.RowFilter = condition;

            // With no visible rows there is nothing to select; only the warning on the info panel
            // is cleared.
            if (0 == DataCount())
            {
                _sublinkInfoPanel.HideWarning();
                return;
            }

            // When only the first row is already selected, reselecting it raises no
            // SelectionChanged event, so the info panel is refreshed directly. Otherwise,
            // selecting row 0 fires SelectionChanged, which performs the refresh.
            if (IsGridViewSelFirstRowOnly(sublinkGridView))
                RefreshSublinkInfoControl();
            else
            {
                sublinkGridView.BeginSelection();
                sublinkGridView.ClearSelection();
                sublinkGridView.SelectRow(0);
                sublinkGridView.EndSelection();
            }
            #endregion
        }

        /// <summary>
        /// Filters by the grid's find text instead of RowFilter. Otherwise it follows the same
        /// steps as Filter: hide the warning when empty, else refresh or reselect row 0.
        /// </summary>
        public void Find(string text)
        {
            #region
            // The columns searched are those set on OptionsFind in MediaChanged after a layout
            // restore.
            sublinkGridView.FindFilterText = text;

            if (0 == DataCount())
            {
                _sublinkInfoPanel.HideWarning();
                return;
            }

            if (IsGridViewSelFirstRowOnly(sublinkGridView))
                RefreshSublinkInfoControl();
            else
            {
                sublinkGridView.BeginSelection();
                sublinkGridView.ClearSelection();
                sublinkGridView.SelectRow(0);
                sublinkGridView.EndSelection();
            }
            #endregion
        }

        /// <summary>
        /// Makes the grid re-read its bound data, for example after rows change outside the grid.
        /// </summary>
        public override void RefreshData()
        {
            sublinkGridView.RefreshData();
        }

        public override void DataBinding()
        {
            #region
            // A new view over the shared global table, so row changes made here appear in every
            // view of that table.
            _sublinkDataView = new DataView(BaseGlobalData.GetInstance().SublinkTable);
            // The grid now shows every row of the shared table that passes this view's RowFilter
            // and the find text.
            sublinkGridControl.DataSource = _sublinkDataView;
            #endregion
        }

        /// <summary>
        /// Counts the data rows currently visible after the RowFilter and the find text. Filter and
        /// Find use a zero count to skip selection.
        /// </summary>
        public override int DataCount()
        {
            return sublinkGridView.DataRowCount;
        }

        public override bool IfDataViewExistIncorrectRow()
        {
            // Delegates to the base check with this control's view.
            return IfDataViewExistIncorrectRow(_sublinkDataView);
        }
        #endregion

        #region sublink view control's events
        /// <summary>
        /// Also fires after Filter or Find select row 0, which is how those methods refresh the
        /// panel.
        /// </summary>
        private void SublinkGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            RefreshSublinkInfoControl();
        }

        /// <summary>
        /// The level of the current tree node decides where the plan and group come from. Level 0
        /// asks for both in a dialog, level 1 presets the plan and asks for the group, and any
        /// deeper level takes both from the node and its parent.
        /// </summary>
        private void BtnAdd_Sublink_Click(object sender, EventArgs e)
        {
            #region
            BaseGlobalData globalData = BaseGlobalData.GetInstance();

            long planId = 0;  // the selected plan id or specified plan id
            long groupId = 0;  // selected group id
            string plan = string.Empty;
            string group = string.Empty;

            // CurTreeListNode has to be set; its Level is read without a null check.
            TreeListNode treeListNode = globalData.CurTreeListNode;
            switch (treeListNode.Level)
            {
                case 0:
                    // specify plan and ad-group
                    FrmSpecifyParent sp = new FrmSpecifyParent { DvPlan = new DataView(globalData.PlanTable), DvGroup = new DataView(globalData.UnitTable) };
                    if (sp.ShowDialog() == DialogResult.OK)
                    {
                        planId = sp.PlanID;
                        groupId = sp.GroupID;
                        plan = sp.Plan;
                        group = sp.Group;
                    }
                    break;
                case 1:
                    // On a level-1 node, NodeId holds the plan id, which is passed to the dialog
                    // as the preset PlanID.
                    planId = (long)treeListNode.GetValue("NodeId");
                    // specify ad-group
                    FrmSpecifyParent spg = new FrmSpecifyParent { DvPlan = new DataView(globalData.PlanTable), DvGroup = new DataView(globalData.UnitTable), PlanID = planId };
                    if (spg.ShowDialog() == DialogResult.OK)
                    {
                        groupId = spg.GroupID;
                        plan = spg.Plan;
                        group = spg.Group;
                    }
                    break;
                default:
                    // On a group node, ParentId is the plan id and NodeId the group id. The
                    // display names come from the Des values of the parent and of the node.
                    planId = (long)treeListNode.GetValue("ParentId");
                    groupId = (long)treeListNode.GetValue("NodeId");
                    plan = (string)treeListNode.ParentNode.GetValue("Des");
                    group = (string)treeListNode.GetValue("Des");
                    break;
            }

            // A cancelled dialog leaves an id at 0, and then no row is created.
            if (planId == 0 || groupId == 0) return;

            // New rows get a negative id one below the lowest used so far, so they never collide
            // with ids from the server. Elsewhere a non-positive id means "not yet synced": the id
            // cell is drawn blank and later edits do not turn the row into a modify.
            globalData.CurLowestID--;  // dell with lowest id in database
            // NewRow gives a detached row with the table's schema. Its fields are filled before
            // Rows.Add, so the row joins the table complete.
            DataRow dr = globalData.SublinkTable.NewRow();

            dr["src1"] = planId;
            dr["src2"] = groupId;
            // des1 and des2 carry the plan and group display names. Double-clicking these columns
            // navigates back to the tree nodes.
            dr["des1"] = plan;
            dr["des2"] = group;
            dr["sublinkId"] = globalData.CurLowestID;

            // A new row starts with device 1 and pause 0. In cmbDevice and cmbPause these are the
            // second device item and the first pause item.
            dr["device"] = 1;
            dr["pause"] = 0;
            // The RowState column is separate from DataRow.RowState. It holds the pending op type
            // that cmbRowState draws as an icon.
            dr["RowState"] = globalData.OpType_Add;
            // After Add, DataRow.RowState is Added. DeleteSublinkOnGridView and
            // DeleteDataRowsByFilter rely on that to drop the row outright.
            globalData.SublinkTable.Rows.Add(dr);
            // CheckState is set after the row joins the table: 0 when the input check passes, 1
            // otherwise. In cmbCheckState the value 1 maps to the row-format-error image.
            dr["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Sublink(dr) ? 0 : 1;

            TreeList tl = globalData.CurTreeListNode.TreeList;
            // Focus the tree on the target group so the new row falls inside the current filter
            // before it is located by id.
            tl.FocusedNode = tl.FindNodeByFieldValue("NodeId", groupId);

            // The Begin/EndSelection pair groups the clear and the select into one selection
            // change, so the info panel refreshes once.
            sublinkGridView.BeginSelection();
            sublinkGridView.ClearSelection();
            // The row is found by its new negative id, which only this new row carries.
            sublinkGridView.FocusedRowHandle = sublinkGridView.LocateByValue("sublinkId", globalData.CurLowestID);
            sublinkGridView.SelectRow(sublinkGridView.FocusedRowHandle);
            sublinkGridView.EndSelection();

            // Tells the host that the data changed, with no detail.
            OnInfoChanged(null);

            // These values must match the device and pause values written to the row above, so the
            // synced entity and the grid agree.
            Dictionary<string, string> values = new Dictionary<string, string>() { { "device", "1" }, { "pause", "0" } };
            // The server call runs after the grid row exists, using the same plan, group and
            // negative id.
            _controller.AddSublink(CurMediaId, globalData.CurrentAccountInfo.Accname, _controller.TransEntity(planId, groupId, globalData.CurLowestID, values));
            #endregion
        }

        /// <summary>
        /// Read from the current account on each call, so worker threads use whatever account is
        /// current when they call it.
        /// </summary>
        int CurMediaId
        {
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId; }
        }

        private void BtnDel_Sublink_Click(object sender, EventArgs e)
        {
            // Runs on a new thread so the UI stays responsive. The worker reaches the grid only
            // through Invoke.
            Thread t = new Thread(DoBatchDeleteSublink);
            t.Start();
        }

        private void DoBatchDeleteSublink()
        {
            // OnControlLoading(true) and OnControlLoading(false) bracket the batch work; the
            // closing call runs even when nothing is selected.
            OnControlLoading(true);

            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            // GetSelectedRows is run on the UI thread through Invoke, because this method runs on
            // the worker.
            int[] selRows = (int[])Invoke(new Func<int[]>(sublinkGridView.GetSelectedRows));
            if (selRows != null && selRows.Length > 0)
            {
                List<SublinkInfo> info = new List<SublinkInfo>();
                DataRow dr;
                var idList = new List<int>();
                // Selection events are held from here until EndSelection in the closing Invoke, so
                // the many row changes cause one refresh.
                Invoke(new MethodInvoker(sublinkGridView.BeginSelection));
                foreach (var selRow in selRows)
                {
                    dr = (DataRow)Invoke(new Func<int, DataRow>(sublinkGridView.GetDataRow), selRow);
                    // Rows already marked deleted are neither sent again nor re-marked.
                    if (Function.IsInfoDeleted(dr)) continue;

                    long src1,src2,sublinkId;
                    // A value that does not parse leaves that id at 0 in the entity sent.
                    Int64.TryParse(dr["src1"].ToString(), out src1);
                    Int64.TryParse(dr["src2"].ToString(), out src2);
                    Int64.TryParse(dr["sublinkId"].ToString(), out sublinkId);
                    info.Add(_controller.TransEntity(src1, src2, sublinkId, null));

                    // The handle is kept for the second pass, which changes the grid only after
                    // every chunk has been sent.
                    idList.Add(selRow);

                    // Send deletions in chunks of at most 2000 entries, then start a new chunk.
                    // Leftovers are flushed after the loop. For example, 4500 rows go out as 2000,
                    // 2000 and 500.
                    if (info.Count >= 2000)
                    {
                        _controller.DeleteSublink(CurMediaId, accname, info);
                        info.Clear();
                    }
                }
                // Flush the final partial chunk. If the selection size is an exact multiple of
                // 2000 this list is empty and nothing more is sent.
                if (info.Count > 0)
                {
                    _controller.DeleteSublink(CurMediaId, accname, info);
                    info.Clear();
                }

                // Walk the handles backwards. Rejecting an added row removes it from the table,
                // which shifts the handles of rows after it. Going from last to first keeps the
                // handles still to be visited valid.
                for (int i = idList.Count - 1; i >= 0; i--)
                {
                    // Handles are read back through Invoke, in the same reverse order as the loop.
                    dr = (DataRow)Invoke(new Func<int, DataRow>(sublinkGridView.GetDataRow), idList[i]);
                    DeleteSublinkOnGridView(dr);
                }

                Invoke(new MethodInvoker(() =>
                {
                    // Reselects whatever row is focused once the deletions are done.
                    sublinkGridView.SelectRow(sublinkGridView.FocusedRowHandle);
                    sublinkGridView.EndSelection();
                }));
                // RefreshSublinkInfoControl marshals itself to the UI thread, so it can be called
                // directly here.
                RefreshSublinkInfoControl();
                OnInfoChanged(null);
            }
            OnControlLoading(false);
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-enters itself through Invoke with
        /// the same row, so the row edit always runs on the UI thread.
        /// </summary>
        private void DeleteSublinkOnGridView(DataRow dr)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataRow>(DeleteSublinkOnGridView), dr);
            }
            else
            {
                // A row that was only ever added locally is dropped outright. A row that exists
                // remotely stays in place and is marked with the delete op type, so syncing can
                // send the removal.
                if (dr.RowState == DataRowState.Added)
                    dr.RejectChanges();
                else
                {
                    dr["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                    // Commits the RowState edit so the grid shows the delete marker.
                    dr.EndEdit();
                }
            }
        }

        /// <summary>
        /// The argument is the pause value: 0 here enables the rows. It is boxed for
        /// ParameterizedThreadStart and unboxed by the cast in EnableSelSublinkOnGridView.
        /// </summary>
        private void BtnEnable_Sublink_Click(object sender, EventArgs e)
        {
            Thread t = new Thread(EnableSelSublinkOnGridView);
            t.Start(0);
        }

        /// <summary>
        /// Same worker with 1, which pauses the selected rows.
        /// </summary>
        private void BtnPause_Sublink_Click(object sender, EventArgs e)
        {
            Thread t = new Thread(EnableSelSublinkOnGridView);
            t.Start(1);
        }

        /// <summary>
        /// Sets the pause value of the selected rows, skipping deleted rows, rows already in that
        /// state and rows with device 0. It sends the changes in chunks of 2000 and mirrors each
        /// change into the grid row.
        /// </summary>
        private void EnableSelSublinkOnGridView(object o)
        {
            OnControlLoading(true);

            int pause = (int)o;
            // The dictionary holds only the pause key, so only that column changes, both in the
            // entity sent and in the grid row.
            var values = new Dictionary<string, string> { { "pause", pause.ToString() } };

            int[] selRows = sublinkGridView.GetSelectedRows();
            if (selRows != null && selRows.Length > 0)
            {
                var info = new List<SublinkInfo>();
                foreach (int rowHandle in selRows)
                {
                    // modify data row
                    var dr = sublinkGridView.GetDataRow(rowHandle);
                    if (Function.IsInfoDeleted(dr)) continue;
                    // Skip rows already in the requested state, so they are neither sent nor
                    // marked as modified.
                    if (values["pause"] == dr["pause"].ToString()) continue;

                    int device;
                    int.TryParse(dr["device"].ToString(), out device);
                    // Rows whose device is 0 are left untouched by pause/enable; only non-zero
                    // device rows are changed.
                    if (device == 0) continue;  // only support "进入手机" target

                    long src1, src2, sublinkId;
                    Int64.TryParse(dr["src1"].ToString(), out src1);
                    Int64.TryParse(dr["src2"].ToString(), out src2);
                    Int64.TryParse(dr["sublinkId"].ToString(), out sublinkId);
                    // The same values dictionary is shared by every entity in the batch.
                    info.Add(_controller.TransEntity(src1, src2, sublinkId, values));

                    // The grid row is changed before its chunk is sent, one row at a time.
                    ModifySublinkOnGridView(dr, sublinkId, values);

                    // Chunked the same way as deletion: at most 2000 entities per UpdateSublink
                    // call, with the rest flushed after the loop.
                    if (info.Count >= 2000)
                    {
                        _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                        info.Clear();
                    }
                }
                if (info.Count > 0)
                {
                    _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                    info.Clear();
                }
                // Refreshes the panel only when there was a selection; an empty selection just
                // brackets the loading state.
                RefreshSublinkInfoControl();
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Restore runs on a new thread, like delete.
        /// </summary>
        private void BtnReject_Sublink_Click(object sender, EventArgs e)
        {
            Thread t = new Thread(DoBatchRestoreSublink);
            t.Start();
        }

        /// <summary>
        /// Sends every selected row to RestoreSublink in chunks of 2000, then rolls back each row's
        /// local changes. Unlike delete, rows marked deleted are included, so a deleted row can be
        /// restored.
        /// </summary>
        private void DoBatchRestoreSublink()
        {
            OnControlLoading(true);

            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            int[] selRows = sublinkGridView.GetSelectedRows();
            if (selRows != null && selRows.Length > 0)
            {
                // Selection events are held until EndSelection after the rollback loop.
                sublinkGridView.BeginSelection();

                List<int> rh = new List<int>();
                List<SublinkInfo> info = new List<SublinkInfo>();
                DataRow dr;
                foreach (int selRow in selRows)
                {
                    dr = sublinkGridView.GetDataRow(selRow);

                    long src1, src2, sublinkId;
                    Int64.TryParse(dr["src1"].ToString(), out src1);
                    Int64.TryParse(dr["src2"].ToString(), out src2);
                    Int64.TryParse(dr["sublinkId"].ToString(), out sublinkId);
                    info.Add(_controller.TransEntity(src1, src2, sublinkId, null));

                    rh.Add(selRow);

                    if (info.Count >= 2000)
                    {
                        _controller.RestoreSublink(CurMediaId, accname, info);
                        info.Clear();
                    }
                }

                if (info.Count > 0)
                {
                    _controller.RestoreSublink(CurMediaId, accname, info);
                    info.Clear();
                }

                // Walks the handles backwards for the same reason as the delete loop: rolling back
                // an added row removes it.
                for (int i = rh.Count - 1; i >= 0; i--)
                {
                    dr = sublinkGridView.GetDataRow(rh[i]);
                    RejectSublinkOnGridView(dr);
                }

                // Reselects the focused row and releases the held selection events.
                sublinkGridView.SelectRow(sublinkGridView.FocusedRowHandle);
                sublinkGridView.EndSelection();
                RefreshSublinkInfoControl();
                OnInfoChanged(null);
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Off the UI thread it re-enters through Invoke. RejectChanges returns the row to its last
        /// accepted values, including the RowState op column and CheckState, or removes the row if
        /// it was only added.
        /// </summary>
        private void RejectSublinkOnGridView(DataRow dr)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataRow>(RejectSublinkOnGridView), dr);
            }
            else
            {
                dr.RejectChanges();
            }
        }

        /// <summary>
        /// Handler for the panel's InfoChanged. It runs SublinkInfoChanged with the changed field
        /// values on a new thread and returns only after that thread has stopped.
        /// </summary>
        private void SublinkInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            #region
            // An empty change set starts no worker thread.
            if (null == values || values.Count == 0) return; // invalid input parameter

            // The dictionary is passed as the thread's state object and cast back in
            // SublinkInfoChanged.
            Thread t = new Thread(SublinkInfoChanged);
            t.Start(values);

            // Wait for the worker while pumping messages instead of joining it. The worker calls
            // Invoke to update grid rows, and Invoke only returns once this UI thread processes
            // the call. A blocking Join here would deadlock.
            while (t.ThreadState != ThreadState.Stopped)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            #endregion
        }

        /// <summary>
        /// Applies one set of field values to every selected row the panel holds. Each valid row is
        /// sent to UpdateSublink and its grid row is updated.
        /// </summary>
        private void SublinkInfoChanged(object o)
        {
            OnControlLoading(true);

            // Every row receives the same values dictionary, for example a pause value or a
            // changed text field.
            var values = (Dictionary<string, string>)o;

            // update info panel
            var selDataRowView = _sublinkInfoPanel.Data;  // dataBinding data row view list
            // The panel data is the list of selected rows it was given in
            // RefreshSublinkInfoControl; null or empty means nothing is changed.
            if (selDataRowView != null && selDataRowView.Count > 0)
            {
                List<SublinkInfo> info = new List<SublinkInfo>();
                for (int i = 0; i < selDataRowView.Count; i++)
                {
                    // Deleted rows and rows whose ids do not parse are skipped, so they are
                    // neither sent nor modified.
                    if (Function.IsInfoDeleted(selDataRowView[i].Row)) continue;

                    long src1, src2, sublinkId;
                    if (!Int64.TryParse(selDataRowView[i]["src1"].ToString(), out src1)) continue;
                    if (!Int64.TryParse(selDataRowView[i]["src2"].ToString(), out src2)) continue;
                    if (!Int64.TryParse(selDataRowView[i]["sublinkId"].ToString(), out sublinkId)) continue;
                    info.Add(_controller.TransEntity(src1, src2, sublinkId, values));

                    // Uses the DataRow behind each view so the edit lands in the shared table.
                    ModifySublinkOnGridView(selDataRowView[i].Row, sublinkId, values);

                    if (info.Count >= 2000)
                    {
                        _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                        info.Clear();
                    }
                }

                if (info.Count > 0)
                {
                    _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                    info.Clear();
                }

                // Only called when the panel had rows; an empty panel changes nothing and only
                // toggles the loading state.
                OnInfoChanged(null);
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Shared row editor for pause/enable, panel edits, URL rewrite and text insert. Off the UI
        /// thread it re-enters through Invoke with the same arguments.
        /// </summary>
        private void ModifySublinkOnGridView(DataRow dr, long id, Dictionary<string, string> values)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataRow, long, Dictionary<string, string>>(ModifySublinkOnGridView), dr, id, values);
            }
            else
            {
                // CheckState is re-evaluated after every edit so the error icon follows the
                // current values.
                ModifyInfoOnGridView(dr, values);
                dr["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Sublink(dr) ? 0 : 1;

                // Only rows with a positive id, which came from the server, switch to the modify
                // op type. Locally added rows (negative id) keep their add state, so they are
                // still sent as new.
                if (id > 0)
                {
                    dr["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                }
                // EndEdit commits any pending row edit so the grid picks up the new values.
                dr.EndEdit();
            }
        }

        /// <summary>
        /// Filter seleceted data row with mobile device
        /// </summary>
        /// <returns></returns>
        private List<DataRow> GetSelectedDataRowsWithMobile(GridView gridview)
        {
            // A null grid view gives null, the same result as an empty selection.
            if (gridview == null) return null;

            int[] selRows = gridview.GetSelectedRows();
            List<DataRow> rows = null;
            if (selRows != null && selRows.Length > 0)
            {
                rows = new List<DataRow>();
                foreach (int id in selRows)
                {
                    // Handles come from the current selection, so the rows are in selection order.
                    DataRow dr = gridview.GetDataRow(id);
                    int device;
                    int.TryParse(dr["device"].ToString(), out device);
                    // Same device rule as pause/enable. The result is null when nothing is
                    // selected and may be an empty list when every selected row has device 0.
                    if (device == 0) continue;  // only support "进入手机" target

                    rows.Add(dr);
                }
            }
            return rows;
        }

        /// <summary>
        /// Opens the replace dialog on the selected rows with a non-zero device. Only a null result
        /// stops it, so a selection of device-0 rows still opens the dialog with an empty array.
        /// </summary>
        private void BtnReplace_Sublink_Click(object sender, EventArgs e)
        {
            List<DataRow> selRows = GetSelectedDataRowsWithMobile(sublinkGridView);
            if (null == selRows) return;

            // The dialog gets the rows and the tree navigation text. It reports whether server
            // work is needed and, if so, which entries to add and which to update.
            var batchR = new FrmReplace(GrainType.Sublink)
            {
                DataSource = selRows.ToArray(),
                NavigationText = GetTreeNavigation()
            };

            batchR.ShowDialog();
            // Without IsNeedDBOperate nothing is sent and no thread is started.
            if (batchR.IsNeedDBOperate)
            {
                Thread t = new Thread(DoBatchReplaceSublinkInfo);
                // The list order is the contract with DoBatchReplaceSublinkInfo: index 0 is the
                // add dictionary and index 1 the update dictionary.
                t.Start(new ArrayList() { batchR.AddDic, batchR.UpdateDic });
            }
        }

        /// <summary>
        /// Sends the replace dialog's add and update entries to the server, then refreshes the
        /// panel. This method writes no grid rows itself.
        /// </summary>
        private void DoBatchReplaceSublinkInfo(object o)
        {
            // replace sublink info completely
            OnControlLoading(true);

            // The casts use "as", so a missing dictionary becomes null, and TransEntity then
            // returns without sending anything.
            var addDic = ((ArrayList)o)[0] as Dictionary<string, Dictionary<string, string>>;
            var updateDic = ((ArrayList)o)[1] as Dictionary<string, Dictionary<string, string>>;
            // The add entries are sent before the update entries, each as a separate chunked run.
            TransEntity(addDic);
            TransEntity(updateDic);

            RefreshSublinkInfoControl();
            OnInfoChanged(null);
            OnControlLoading(false);
        }

        /// <summary>
        /// A local helper with the same name as the controller method. It turns a key-to-values map
        /// into SublinkInfo entities and sends them. A null map sends nothing.
        /// </summary>
        private void TransEntity(Dictionary<string, Dictionary<string, string>> replaceData)
        {
            if (null == replaceData) return;

            List<SublinkInfo> sublinkInfo = new List<SublinkInfo>();
            foreach (string key in replaceData.Keys)
            {
                // Keys have the form "src1_src2_sublinkId", for example "12_34_-5". A part that
                // fails to parse leaves that id at 0.
                var arr = key.Split('_');

                long src1;
                Int64.TryParse(arr[0], out src1);
                long src2;
                Int64.TryParse(arr[1], out src2);
                long sublinkId;
                Int64.TryParse(arr[2], out sublinkId);

                // The whole batch for both dictionaries goes through the update call, in chunks of
                // 2000.
                sublinkInfo.Add(_controller.TransEntity(src1, src2, sublinkId, replaceData[key]));
                if (sublinkInfo.Count >= 2000)
                {
                    _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, sublinkInfo);
                    sublinkInfo.Clear();
                }
            }

            if (sublinkInfo.Count > 0)
            {
                _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, sublinkInfo);
                sublinkInfo.Clear();
            }
        }

        /// <summary>
        /// Dispatches on the item Name set in the designer. Separators and unknown names fall
        /// through and do nothing.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "addMenuItem":
                    // The button handlers ignore their sender and event arguments, so null is
                    // passed.
                    BtnAdd_Sublink_Click(null, null);
                    break;
                case "deleteMenuItem":
                    BtnDel_Sublink_Click(null, null);
                    break;
                case "enableMenuItem":
                    // The context menu runs pause/enable on the UI thread, while the buttons start
                    // a worker thread for the same method.
                    EnableSelSublinkOnGridView(0);
                    break;
                case "pauseMenuItem":
                    EnableSelSublinkOnGridView(1);
                    break;
                case "revertMenuItem":
                    BtnReject_Sublink_Click(null, null);
                    break;
                case "selectAllMenuItem":
                    // SelectAll fires SelectionChanged, which refreshes the info panel with every
                    // row.
                    sublinkGridView.SelectAll();
                    break;
                case "copyWholeLineMenuItem":
                    CopyGridRowToClipboard();
                    break;
            }
        }

        /// <summary>
        /// Builds one line per selected row in selection order. For a row with id 7, device 1 and
        /// pause 0, the line is 7, subdes1, sublink1, the second device word, status, the first
        /// pause word, des2 and des1, each followed by a tab, then a newline.
        /// </summary>
        private void CopyGridRowToClipboard()
        {
            if (sublinkGridView != null)
            {
                int[] selRows = sublinkGridView.GetSelectedRows();
                if (selRows != null && selRows.Length > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (int id in selRows)
                    {
                        DataRow dr = sublinkGridView.GetDataRow(id);
                        sb.Append(dr["sublinkId"]);//id
                        sb.Append("\t");
                        sb.Append(dr["subdes1"]);
                        sb.Append("\t").Append(dr["sublink1"]);
                        // The copied text is tab-separated, one line per selected row. Device and
                        // pause codes are written as their display words, with 0 meaning the first
                        // word.
                        sb.Append("\t").Append(dr["device"].ToString() == "0" ? "计算机端" : "仅移动端");
                        sb.Append("\t").Append(dr["status"]);
                        sb.Append("\t").Append(dr["pause"].ToString() == "0" ? "启用" : "暂停");
                        sb.Append("\t").Append(dr["des2"]);
                        sb.Append("\t").Append(dr["des1"]);
                        // Each line therefore ends with a tab before the newline.
                        sb.Append("\t").Append(Environment.NewLine);
                    }
                    // Reached from the context menu on the UI thread, which the clipboard call
                    // needs.
                    Clipboard.SetText(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the URL rewrite dialog for the selected rows with a non-zero device. The title
        /// shows how many rows there are, and nothing opens when there are none.
        /// </summary>
        private void BtnURLSet_Sublink_Click(object sender, EventArgs e)
        {
            List<DataRow> selRows = GetSelectedDataRowsWithMobile(sublinkGridView);
            if (null == selRows || selRows.Count == 0) return;

            FrmURLSet batchS = new FrmURLSet(GrainType.Sublink) { TitleText = string.Format("为选中的 {0} 条推广子链修改", selRows.Count) };
            if (batchS.ShowDialog() == DialogResult.OK)
            {
                Thread t = new Thread(DoBatchSetSublinkUrl);
                // The chosen SetURLOption is passed to the worker as its state object.
                t.Start(batchS.Option);
            }
        }

        /// <summary>
        /// Rewrites the chosen URL columns of the selected rows on a worker thread. It reads the
        /// selection again there, skips deleted rows, rows with unparsable ids and rows with device
        /// 0, and sends the changes in chunks of 2000.
        /// </summary>
        private void DoBatchSetSublinkUrl(object o)
        {
            OnControlLoading(true);

            SetURLOption option = (SetURLOption)o;
            // Without any target columns, no rows are touched and no update is sent.
            if (option.ScopeColumns != null && option.ScopeColumns.Count > 0)
            {
                var info = new List<SublinkInfo>();

                int[] selRows = sublinkGridView.GetSelectedRows();
                if (selRows != null && selRows.Length > 0)
                {
                    foreach (int selRow in selRows)
                    {
                        DataRow dr = sublinkGridView.GetDataRow(selRow);
                        if (Function.IsInfoDeleted(dr)) continue;

                        long src1, src2, sublinkId;
                        if (!Int64.TryParse(dr["src1"].ToString(), out src1)) continue;
                        if (!Int64.TryParse(dr["src2"].ToString(), out src2)) continue;
                        if (!Int64.TryParse(dr["sublinkId"].ToString(), out sublinkId)) continue;

                        Dictionary<string, string> valuesDic = new Dictionary<string, string>();
                        foreach (string column in option.ScopeColumns)
                        {
                            // Each chosen column is rewritten from its current cell text; only
                            // those columns go into the update and the grid edit.
                            string s = dr[column].ToString();
                            // Function.ModifyUrl applies the option to the current text of the
                            // cell.
                            s = Function.ModifyUrl(s, option);
                            valuesDic.Add(column, s);
                        }

                        int device;
                        int.TryParse(dr["device"].ToString(), out device);
                        // The device check comes after the values are built, but a skipped row is
                        // still neither sent nor changed.
                        if (device == 0) continue;  // only support "进入手机" target

                        info.Add(_controller.TransEntity(src1, src2, sublinkId, valuesDic));

                        // Only the rewritten columns are written into the grid row; CheckState and
                        // the op type follow in ModifySublinkOnGridView.
                        ModifySublinkOnGridView(dr, sublinkId, valuesDic);

                        if (info.Count >= 2000)
                        {
                            _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                            info.Clear();
                        }
                    }

                    if (info.Count > 0)
                    {
                        _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                        info.Clear();
                    }
                    RefreshSublinkInfoControl();
                    OnInfoChanged(null);
                }
            }
            OnControlLoading(false);
        }

        /// <summary>
        /// Opens the insert-text dialog for the selected rows with a non-zero device. The title
        /// shows the count, and nothing opens when there are none.
        /// </summary>
        private void BtnInsert_Sublink_Click(object sender, EventArgs e)
        {
            List<DataRow> selRows = GetSelectedDataRowsWithMobile(sublinkGridView);
            if (null == selRows || selRows.Count == 0) return;

            var batchI = new FrmInsert(GrainType.Sublink)
            {
                TitleText = string.Format("为选中的 {0} 条推广子链添加文字。", selRows.Count)
            };
            if (batchI.ShowDialog() == DialogResult.OK)
            {
                Thread t = new Thread(DoBatchInsertSublinkText);
                t.Start(batchI.Option);
            }
        }

        /// <summary>
        /// Inserts text into the chosen columns of the selected rows. It has the same skips,
        /// chunking and grid edits as DoBatchSetSublinkUrl, but builds each value with
        /// Function.InsertWith.
        /// </summary>
        private void DoBatchInsertSublinkText(object o)
        {
            // insert text only
            SetInsertStringOption option = (SetInsertStringOption)o;

            OnControlLoading(true);

            // Same rule as URL editing: no scope columns means nothing is changed.
            if (option.ScopeColumns != null && option.ScopeColumns.Count > 0)
            {
                var info = new List<SublinkInfo>();

                int[] selRows = sublinkGridView.GetSelectedRows();
                if (selRows != null && selRows.Length > 0)
                {
                    foreach (int selRow in selRows)
                    {
                        DataRow dr = sublinkGridView.GetDataRow(selRow);
                        if (Function.IsInfoDeleted(dr)) continue;

                        long src1, src2, sublinkId;
                        if (!Int64.TryParse(dr["src1"].ToString(), out src1)) continue;
                        if (!Int64.TryParse(dr["src2"].ToString(), out src2)) continue;
                        if (!Int64.TryParse(dr["sublinkId"].ToString(), out sublinkId)) continue;

                        Dictionary<string, string> valuesDic = new Dictionary<string, string>();
                        foreach (string column in option.ScopeColumns)
                        {
                            string s = dr[column].ToString();
                            // Function.InsertWith builds the new cell text from the current text
                            // and the option.
                            s = Function.InsertWith(s, option);
                            valuesDic.Add(column, s);
                        }

                        int device;
                        int.TryParse(dr["device"].ToString(), out device);
                        if (device == 0) continue;  // only support "进入手机" target

                        info.Add(_controller.TransEntity(src1, src2, sublinkId, valuesDic));

                        ModifySublinkOnGridView(dr, sublinkId, valuesDic);

                        if (info.Count >= 2000)
                        {
                            _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                            info.Clear();
                        }
                    }

                    if (info.Count > 0)
                    {
                        _controller.UpdateSublink(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, info);
                        info.Clear();
                    }
                    RefreshSublinkInfoControl();
                    OnInfoChanged(null);
                }
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Changes only how cells are drawn: the font and the display text. The bound data is never
        /// written here.
        /// </summary>
        private void SublinkGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var gv = sender as GridView;
            if (null == gv) return;
            // A cell holding DBNull is not null, so DBNull cells still get the defaults below.
            if (null == e.CellValue) return;

            // The state columns are image combos, so the text defaults below apply only to data
            // columns.
            if (e.Column.FieldName != "RowState" && e.Column.FieldName != "CheckState")
            {
                #region
                object reValue = gv.GetRowCellValue(e.RowHandle, gv.Columns["RowState"]);
                // RowState 3 is drawn struck through. In cmbRowState the value 3 shows the image
                // keyed as the delete icon.
                if (string.Equals(reValue.ToString(), "3", StringComparison.OrdinalIgnoreCase))
                    e.Appearance.Font = new Font("微软雅黑", 9.5f, FontStyle.Strikeout);

                // Empty statistics cells show a zero in the format of their column rather than a
                // blank.
                if (e.Column.FieldName.StartsWith("clicks", StringComparison.OrdinalIgnoreCase) || e.Column.FieldName.StartsWith("views", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(e.DisplayText)) e.DisplayText = "0";
                }
                else if (e.Column.FieldName.StartsWith("totalcost", StringComparison.OrdinalIgnoreCase) || e.Column.FieldName.StartsWith("clickprice", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(e.DisplayText)) e.DisplayText = "0.00";
                }
                else if (e.Column.FieldName.StartsWith("clickrate", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(e.DisplayText)) e.DisplayText = "0.00%";
                }

                // Non-positive ids belong to rows not yet on the server and are shown as an empty
                // cell.
                if (e.Column.FieldName.ToLower().Equals("sublinkid"))
                {
                    long sublinkId = 0;
                    // Display text that is not a number parses to 0 and is blanked as well. For
                    // example, -3 shows blank and 125 stays.
                    Int64.TryParse(e.DisplayText, out sublinkId);

                    if (sublinkId <= 0)
                    {
                        e.DisplayText = "";
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Gathers the DataRowView of each selected row and hands the list to the info panel. The
        /// list is null when nothing is selected. Off the UI thread it re-enters through Invoke.
        /// </summary>
        private void RefreshSublinkInfoControl()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshSublinkInfoControl));
            }
            else
            {
                bool isAllInfosDeleted = false;

                // selected sublink
                List<DataRowView> selDataRowView = null;
                int[] selRows = sublinkGridView.GetSelectedRows();
                if (selRows != null && selRows.Length > 0)
                {
                    selDataRowView = new List<DataRowView>();
                    for (int i = 0; i < selRows.Length; i++)
                    {
                        // GetRow gives null for handles without a data object, such as group rows,
                        // and those are left out of the list.
                        DataRowView seldRv = sublinkGridView.GetRow(selRows[i]) as DataRowView;

                        if (seldRv != null && !isAllInfosDeleted && !Function.IsInfoDeleted(seldRv.Row)) isAllInfosDeleted = true;
                        if (seldRv != null) selDataRowView.Add(seldRv);
                    }
                }
                // The panel keeps this list as its Data, which SublinkInfoChanged later edits.
                _sublinkInfoPanel.SetData(selDataRowView);
            }
        }
        #endregion

        #region sublink view control's inner functions
        private void SublinkGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The base class decides from the view whether a focus change should clear the
            // selection.
            IfTriggerClearSelection(sender as GridView);
        }

        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button arms drag selection.
            if (e.Button == MouseButtons.Left)
            {
                _isMouseDown = true;
            }
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends the drag and forgets the anchor.
            _startRowHandle = -1;
            _currentRowHandle = -1;
            _isMouseDown = false;
            _isSetStartRow = false;
        }

        /// <summary>
        /// Drag selection: while the left button is held, moving over rows selects the range from
        /// the first row touched to the row under the pointer.
        /// </summary>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView gridview = sender as GridView;
            if (_isMouseDown)
            {
                if (null != gridview)
                {
                    GridHitInfo info = gridview.CalcHitInfo(e.X, e.Y);
                    if (info.InRow)
                    {
                        // The first row under the pressed mouse becomes the anchor of a drag
                        // selection.
                        if (!_isSetStartRow)
                        {
                            // The anchor is the first row reached by a move after the press, not
                            // the row of the press. For example, after moving over row 2 the
                            // anchor is 2; moving to row 5 selects 2 to 5, and moving back to 3
                            // selects 2 to 3.
                            _startRowHandle = info.RowHandle;
                            _isSetStartRow = true;
                        }
                        else
                        {
                            int endRowHandle = info.RowHandle;
                            // Reselect only when the pointer moves to a different row, not on
                            // every mouse move.
                            if (_currentRowHandle != endRowHandle)
                            {
                                _currentRowHandle = endRowHandle;
                                SelectRows(gridview, _startRowHandle, _currentRowHandle);
                            }
                        }
                    }
                }
            }
        }

        private void SelectRows(ColumnView currentView, int startRow, int endRow)
        {
            // A handle of -1 means no anchor or row was hit, so the selection is left alone.
            if (startRow > -1 && endRow > -1)
            {
                // Clearing first means the new range replaces the earlier one rather than adding
                // to it.
                currentView.BeginSelection();
                currentView.ClearSelection();
                currentView.SelectRange(startRow, endRow);
                currentView.EndSelection();
            }
        }

        /// <summary>
        /// On a double click, des1 navigates to its plan node and des2 to its group node through
        /// OnGridColDoubleClicked.
        /// </summary>
        private void SublinkGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // 双击表格单元格事件参数构造和响应事件
            if (e.Clicks == 2)
            {
                int subTreeNodelevel = 0;
                // Uses the focused row, which the double click has just focused.
                var dr = sublinkGridView.GetFocusedRow() as DataRowView;
                if (dr != null)
                {
                    string subnodeid = null;
                    if (string.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
                    {
                        // The tree level constants come from the global data, paired with src1 for
                        // plans and src2 for groups.
                        subTreeNodelevel = BaseGlobalData.GetInstance().Level_Plan;
                        subnodeid = dr["src1"].ToString();
                    }
                    else if (string.Equals(e.Column.FieldName, "des2", StringComparison.OrdinalIgnoreCase))
                    {
                        subTreeNodelevel = BaseGlobalData.GetInstance().Level_Group;
                        subnodeid = dr["src2"].ToString();
                    }

                    long subnodeid_;
                    // Only the des1 and des2 columns supply an id. For any other column the id
                    // stays null, the parse fails and nothing navigates.
                    if (Int64.TryParse(subnodeid, out subnodeid_)) OnGridColDoubleClicked(subTreeNodelevel, subnodeid_);
                }
            }
        }
        #endregion
        /// <summary>
        /// Opens the tracking dialog for sublinks. The dialog itself does the work; this control
        /// only reacts to its result.
        /// </summary>
        private void BtnSetTracking_Sublink_Click(object sender, EventArgs e)
        {
            //360流量 监测
            var frmTracking = new JaldaTix.Forms.BizForms.Account.Frm360Tracking(JaldaTix.Forms.BizForms.Account.TrackType.Sublink);
            frmTracking.ShowDialog();

            // The editor is told to reload only when the tracking dialog reports it refreshed
            // data.
            if (frmTracking.IsRefreshed) //刷新editorcontrol
            {
                // Asks the host to reload, since the dialog may have changed data this control
                // shows.
                OnDataModified();
            }
        }

        /// <summary> Search Control
        ///这个版本中取消使用findpanel来进行基于grid的数据搜索，而采用一个更为直接的查找按钮进行
        ///实现数据后期基于文本搜索的功能。
        /// </summary>
        private void SearchButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clearing the text shows the search glyph again. The buffered EditValueChanged
            // handler then re-runs Find with empty text.
            searchButtonEdit.EditValue = null;

            // Shows the search glyph and hides the clear glyph right away, before the buffered
            // change handler runs.
            searchButtonEdit.Properties.Buttons[0].Visible = true;
            searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous Find and the notification that follows it.
            Cursor.Current = Cursors.WaitCursor;
            var searchText = searchButtonEdit.Text;
            // Button 0 is the search glyph and button 1 the clear glyph; exactly one is visible at
            // a time.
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

            // EditValueChanged is buffered for 500 ms, so Find runs once per pause in typing.
            Find(searchText);
            // Tells the host that the visible rows may have changed.
            OnInfoChanged(null);
            Cursor.Current = Cursors.Default;
        }

        #region designer
        /// <summary>
        /// Container for the designer components; Dispose disposes it together with the image
        /// collections and context menu added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared by cmbRowState and cmbCheckState; images 0 to 3 are the add, modify, delete and
        /// row-error icons, by key.
        /// </summary>
        private ImageCollection imageCollection_RowState;
        private ImageCollection imageCollection_IncorrectRow;
        private PanelControl pnltop_InSublinkPage;
        private SimpleButton btnDelete;
        private DevExpress.XtraGrid.GridControl sublinkGridControl;
        private GridView sublinkGridView;
        /// <summary>
        /// Maps op values 1, 2 and 3 to images 0, 1 and 2 of imageCollection_RowState.
        /// </summary>
        private RepositoryItemImageComboBox cmbRowState;
        private GridColumn colCheckState;
        private RepositoryItemImageComboBox cmbCheckState;
        private RepositoryItemImageComboBox cmbPause;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem enableMenuItem;
        private ToolStripMenuItem pauseMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem revertMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem selectAllMenuItem;
        /// <summary>
        /// Docked at the bottom; MediaChanged hosts the info panel here and sets its height.
        /// </summary>
        private Panel containerPanel;
        /// <summary>
        /// Button 0 is the search glyph and button 1 the clear glyph; EditValueChanged fires
        /// buffered after 500 ms.
        /// </summary>
        private ButtonEdit searchButtonEdit;
        private RepositoryItemImageComboBox cmbDevice;
        private ToolStripMenuItem copyWholeLineMenuItem;

        /// <summary>
        /// Standard designer dispose: managed components only when disposing, then the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. BeginInit and SuspendLayout hold initialization and layout until every
        /// property is set, then EndInit and ResumeLayout apply them. btnDelete is the only button
        /// created here, and colCheckState the only grid column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SublinkViewControl));
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            this.imageCollection_RowState = new ImageCollection(this.components);
            this.imageCollection_IncorrectRow = new ImageCollection(this.components);
            this.pnltop_InSublinkPage = new PanelControl();
            this.searchButtonEdit = new ButtonEdit();
            this.btnDelete = new SimpleButton();
            this.cmbPause = new RepositoryItemImageComboBox();
            this.sublinkGridControl = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.addMenuItem = new ToolStripMenuItem();
            this.deleteMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.enableMenuItem = new ToolStripMenuItem();
            this.pauseMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.revertMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.selectAllMenuItem = new ToolStripMenuItem();
            this.copyWholeLineMenuItem = new ToolStripMenuItem();
            this.sublinkGridView = new GridView();
            this.cmbRowState = new RepositoryItemImageComboBox();
            this.cmbCheckState = new RepositoryItemImageComboBox();
            this.cmbDevice = new RepositoryItemImageComboBox();
            this.colCheckState = new GridColumn();
            this.containerPanel = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InSublinkPage)).BeginInit();
            this.pnltop_InSublinkPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sublinkGridControl)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sublinkGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_RowState
            // 
            this.imageCollection_RowState.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection_RowState.ImageStream")));
            this.imageCollection_RowState.Images.SetKeyName(0, "添加.png");
            this.imageCollection_RowState.Images.SetKeyName(1, "修改.png");
            this.imageCollection_RowState.Images.SetKeyName(2, "删除.png");
            this.imageCollection_RowState.Images.SetKeyName(3, "行格式错误.png");
            // 
            // imageCollection_IncorrectRow
            // 
            this.imageCollection_IncorrectRow.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection_IncorrectRow.ImageStream")));
            this.imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // pnltop_InSublinkPage
            // 
            this.pnltop_InSublinkPage.Appearance.BackColor = Color.White;
            this.pnltop_InSublinkPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InSublinkPage.BorderStyle = BorderStyles.NoBorder;
            this.pnltop_InSublinkPage.Controls.Add(this.searchButtonEdit);
            this.pnltop_InSublinkPage.Controls.Add(this.btnDelete);
            this.pnltop_InSublinkPage.Dock = DockStyle.Top;
            this.pnltop_InSublinkPage.Location = new Point(0, 0);
            this.pnltop_InSublinkPage.Name = "pnltop_InSublinkPage";
            this.pnltop_InSublinkPage.Size = new Size(778, 40);
            this.pnltop_InSublinkPage.TabIndex = 3;
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.searchButtonEdit.Location = new Point(641, 10);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, ((Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, false, false, ImageLocation.MiddleCenter, ((Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new Size(134, 24);
            this.searchButtonEdit.TabIndex = 15;
            this.searchButtonEdit.Tag = "edit";
            this.searchButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.SearchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new EventHandler(this.SearchButtonEdit_EditValueChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.AllowFocus = false;
            this.btnDelete.Appearance.BackColor = Color.White;
            this.btnDelete.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnDelete.Appearance.Options.UseBackColor = true;
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.ButtonStyle = BorderStyles.UltraFlat;
            this.btnDelete.Image = ((Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new Point(9, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(57, 26);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.BtnDel_Sublink_Click);
            // 
            // cmbPause
            // 
            this.cmbPause.AutoHeight = false;
            this.cmbPause.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbPause.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("启用", 0, -1),
                new ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause.Name = "cmbPause";
            // 
            // sublinkGridControl
            // 
            this.sublinkGridControl.ContextMenuStrip = this.contextMenuStrip;
            this.sublinkGridControl.Dock = DockStyle.Fill;
            this.sublinkGridControl.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.sublinkGridControl.Location = new Point(0, 40);
            this.sublinkGridControl.MainView = this.sublinkGridView;
            this.sublinkGridControl.Name = "sublinkGridControl";
            this.sublinkGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
                this.cmbPause,
                this.cmbRowState,
                this.cmbCheckState,
                this.cmbDevice});
            this.sublinkGridControl.Size = new Size(778, 228);
            this.sublinkGridControl.TabIndex = 6;
            this.sublinkGridControl.Tag = "";
            this.sublinkGridControl.ViewCollection.AddRange(new BaseView[] {
                this.sublinkGridView});
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = Color.White;
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.addMenuItem,
                this.deleteMenuItem,
                this.toolStripSeparator1,
                this.enableMenuItem,
                this.pauseMenuItem,
                this.toolStripSeparator2,
                this.toolStripSeparator3,
                this.revertMenuItem,
                this.toolStripSeparator4,
                this.selectAllMenuItem,
                this.copyWholeLineMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowItemToolTips = false;
            this.contextMenuStrip.Size = new Size(125, 182);
            this.contextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.ContextMenuStrip_ItemClicked);
            // 
            // addMenuItem
            // 
            this.addMenuItem.ForeColor = Color.Black;
            this.addMenuItem.Image = ((Image)(resources.GetObject("addMenuItem.Image")));
            this.addMenuItem.Name = "addMenuItem";
            this.addMenuItem.Size = new Size(124, 22);
            this.addMenuItem.Text = "添加子链";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.ForeColor = Color.Black;
            this.deleteMenuItem.Image = ((Image)(resources.GetObject("deleteMenuItem.Image")));
            this.deleteMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new Size(124, 22);
            this.deleteMenuItem.Text = "删除";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(121, 6);
            // 
            // enableMenuItem
            // 
            this.enableMenuItem.ForeColor = Color.Black;
            this.enableMenuItem.Image = ((Image)(resources.GetObject("enableMenuItem.Image")));
            this.enableMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.enableMenuItem.Name = "enableMenuItem";
            this.enableMenuItem.Size = new Size(124, 22);
            this.enableMenuItem.Text = "启用";
            // 
            // pauseMenuItem
            // 
            this.pauseMenuItem.ForeColor = Color.Black;
            this.pauseMenuItem.Image = ((Image)(resources.GetObject("pauseMenuItem.Image")));
            this.pauseMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.pauseMenuItem.Name = "pauseMenuItem";
            this.pauseMenuItem.Size = new Size(124, 22);
            this.pauseMenuItem.Text = "暂停";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(121, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(121, 6);
            // 
            // revertMenuItem
            // 
            this.revertMenuItem.ForeColor = Color.Black;
            this.revertMenuItem.Image = ((Image)(resources.GetObject("revertMenuItem.Image")));
            this.revertMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.revertMenuItem.Name = "revertMenuItem";
            this.revertMenuItem.Size = new Size(124, 22);
            this.revertMenuItem.Text = "还原";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(121, 6);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.ForeColor = Color.Black;
            this.selectAllMenuItem.Image = ((Image)(resources.GetObject("selectAllMenuItem.Image")));
            this.selectAllMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.selectAllMenuItem.Name = "selectAllMenuItem";
            this.selectAllMenuItem.Size = new Size(124, 22);
            this.selectAllMenuItem.Text = "全选";
            // 
            // copyWholeLineMenuItem
            // 
            this.copyWholeLineMenuItem.ForeColor = Color.Black;
            this.copyWholeLineMenuItem.Image = ((Image)(resources.GetObject("copyWholeLineMenuItem.Image")));
            this.copyWholeLineMenuItem.Name = "copyWholeLineMenuItem";
            this.copyWholeLineMenuItem.Size = new Size(124, 22);
            this.copyWholeLineMenuItem.Text = "复制整行";
            // 
            // sublinkGridView
            // 
            this.sublinkGridView.ActiveFilterEnabled = false;
            this.sublinkGridView.Appearance.EvenRow.BackColor = Color.FromArgb(251, 251, 251);
            this.sublinkGridView.Appearance.EvenRow.BackColor2 = Color.FromArgb(251, 251, 251);
            this.sublinkGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.sublinkGridView.Appearance.FocusedRow.BackColor = Color.FromArgb(164, 199, 233);
            this.sublinkGridView.Appearance.FocusedRow.BorderColor = Color.FromArgb(164, 199, 233);
            this.sublinkGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.sublinkGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.sublinkGridView.Appearance.HeaderPanel.BackColor = Color.FromArgb(234, 235, 235);
            this.sublinkGridView.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(234, 235, 235);
            this.sublinkGridView.Appearance.HeaderPanel.Font = new Font("微软雅黑", 9.5F);
            this.sublinkGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.sublinkGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.sublinkGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.sublinkGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            this.sublinkGridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(164, 199, 233);
            this.sublinkGridView.Appearance.HideSelectionRow.BorderColor = Color.FromArgb(164, 199, 233);
            this.sublinkGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.sublinkGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.sublinkGridView.Appearance.HorzLine.BackColor = Color.FromArgb(228, 228, 228);
            this.sublinkGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.sublinkGridView.Appearance.Row.Font = new Font("微软雅黑", 9.5F);
            this.sublinkGridView.Appearance.Row.Options.UseFont = true;
            this.sublinkGridView.Appearance.Row.Options.UseTextOptions = true;
            this.sublinkGridView.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;
            this.sublinkGridView.Appearance.VertLine.BackColor = Color.Transparent;
            this.sublinkGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.sublinkGridView.Appearance.ViewCaption.BackColor = Color.FromArgb(234, 235, 235);
            this.sublinkGridView.Appearance.ViewCaption.BackColor2 = Color.FromArgb(234, 235, 235);
            this.sublinkGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.sublinkGridView.FixedLineWidth = 1;
            this.sublinkGridView.GridControl = this.sublinkGridControl;
            this.sublinkGridView.HorzScrollVisibility = ScrollVisibility.Always;
            this.sublinkGridView.Name = "sublinkGridView";
            this.sublinkGridView.OptionsDetail.EnableMasterViewMode = false;
            this.sublinkGridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
            this.sublinkGridView.OptionsFilter.AllowFilterEditor = false;
            this.sublinkGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.sublinkGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.sublinkGridView.OptionsSelection.MultiSelect = true;
            this.sublinkGridView.OptionsView.ColumnAutoWidth = false;
            this.sublinkGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.sublinkGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.sublinkGridView.OptionsView.ShowGroupPanel = false;
            this.sublinkGridView.OptionsView.ShowIndicator = false;
            this.sublinkGridView.VertScrollVisibility = ScrollVisibility.Always;
            this.sublinkGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.SublinkGridView_FocusedRowChanged);
            this.sublinkGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.SublinkGridView_SelectionChanged);
            this.sublinkGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.SublinkGridView_CustomDrawCell);
            this.sublinkGridView.MouseMove += new MouseEventHandler(this.GridView_MouseMove);
            this.sublinkGridView.MouseUp += new MouseEventHandler(this.GridView_MouseUp);
            this.sublinkGridView.MouseDown += new MouseEventHandler(this.GridView_MouseDown);
            this.sublinkGridView.RowCellClick += new RowCellClickEventHandler(this.SublinkGridView_RowCellClick);
            // 
            // cmbRowState
            // 
            this.cmbRowState.AutoHeight = false;
            this.cmbRowState.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbRowState.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("", 1, 0),
                new ImageComboBoxItem("", 2, 1),
                new ImageComboBoxItem("", 3, 2)});
            this.cmbRowState.LargeImages = this.imageCollection_RowState;
            this.cmbRowState.Name = "cmbRowState";
            // 
            // cmbCheckState
            // 
            this.cmbCheckState.AutoHeight = false;
            this.cmbCheckState.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbCheckState.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("", "0", -1),
                new ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState.LargeImages = this.imageCollection_RowState;
            this.cmbCheckState.Name = "cmbCheckState";
            // 
            // cmbDevice
            // 
            this.cmbDevice.AutoHeight = false;
            this.cmbDevice.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbDevice.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("计算机", 0, -1),
                new ImageComboBoxItem("移动端", 1, -1)});
            this.cmbDevice.Name = "cmbDevice";
            // 
            // colCheckState
            // 
            this.colCheckState.ColumnEdit = this.cmbCheckState;
            this.colCheckState.FieldName = "CheckState";
            this.colCheckState.Name = "colCheckState";
            this.colCheckState.OptionsColumn.AllowEdit = false;
            this.colCheckState.OptionsColumn.AllowFocus = false;
            this.colCheckState.OptionsColumn.AllowMove = false;
            this.colCheckState.OptionsColumn.AllowSize = false;
            this.colCheckState.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colCheckState.OptionsColumn.ShowCaption = false;
            this.colCheckState.Visible = true;
            this.colCheckState.VisibleIndex = 1;
            this.colCheckState.Width = 23;
            // 
            // containerPanel
            // 
            this.containerPanel.Dock = DockStyle.Bottom;
            this.containerPanel.Location = new Point(0, 268);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new Size(778, 145);
            this.containerPanel.TabIndex = 7;
            // 
            // SublinkViewControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.sublinkGridControl);
            this.Controls.Add(this.pnltop_InSublinkPage);
            this.Controls.Add(this.containerPanel);
            this.Name = "SublinkViewControl";
            this.Size = new Size(778, 413);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InSublinkPage)).EndInit();
            this.pnltop_InSublinkPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sublinkGridControl)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sublinkGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
