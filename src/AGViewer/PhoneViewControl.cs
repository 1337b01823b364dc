/*
 * Shows the phone rows of a shared global phone table in a DevExpress grid, through a DataView.
 * Add, delete, enable, pause and restore act on the selected rows. Each action changes the local
 * DataRows and sends PhoneInfo lists to PhoneController, at most 2000 entries per call. Whenever
 * the selection changes, the selected rows are handed to an info panel that is loaded by
 * reflection; edits made in that panel come back through PhoneInfoPnl_InfoChanged and are applied
 * to the same rows. DataBinding must run before anything that reads _phoneDataView, and
 * MediaChanged must run before anything that reads _phoneInfoPanel. The mouse handlers use three
 * shared fields to build drag range selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaTix.Controls;
using JaldaTix.Tools;
using AGBaseEntity;
using AGBaseEntity.Entity;
using TeltaLix;
using TeltaLix.Editor;
using NorraTor.Entity;
using NorraTor.Function;
using JaldaTix;
using CALNOLIO;

namespace AGViewer
{
    public partial class PhoneViewControl : BaseViewControl
    {
        #region 字段属性  
        /// <summary>
        /// The one controller used by every add, delete, update and restore batch; most of these
        /// calls are made from worker threads.
        /// </summary>
        private readonly PhoneController _controller = new PhoneController();
        /// <summary>
        /// Null until DataBinding runs, and set back to null by Clear; Filter,
        /// DeleteDataRowsByFilter, RefreshDataByColName and IfDataViewExistIncorrectRow all
        /// dereference it.
        /// </summary>
        private DataView _phoneDataView = null;
        /// <summary>
        /// Replaced on each MediaChanged call and stays null if the configured type cannot be
        /// created; Filter, Find, RefreshPhoneInfoControl and PhoneInfoChanged use it directly.
        /// </summary>
        private BaseInfoPnl _phoneInfoPanel = null;
        /// <summary>
        /// Set only by a left-button press and cleared by any MouseUp; GridView_MouseMove does
        /// range selection only while it is true.
        /// </summary>
        private bool _isMouseDown = false;
        /// <summary>
        /// Row handle of the first row the drag passed over; -1 means unset, and SelectRows ignores
        /// it while it is -1.
        /// </summary>
        private int _startRowHandle = -1;
        /// <summary>
        /// Last row handle the drag reached; moves that stay within this row are ignored, so the
        /// selection is not rebuilt on every mouse move.
        /// </summary>
        private int _currentRowHandle = -1;
        private bool _isSetStartRow = false;  //标示是否已经设置起始行
        #endregion
        #region 构造函数  
        public PhoneViewControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because phoneGridView is created there.
            SetGridViewColumnFilter(this.phoneGridView);
        }
        #endregion
        #region 方法  
        /// <summary>
        /// 刷新页面资源
        /// </summary>
        public void MediaChanged()
        {
            // Any exception from restoring the layout or loading the panel is logged and
            // swallowed, so a failure partway leaves the control with whatever panel state it had
            // reached.
            try
            {
                AGBaseEntity.EditorSettings settings = BaseGlobalData.GetInstance().CurrentSEInfo.PhoneViewSettings;
                // The stream is looked up by the current account's SE and the settings' layout
                // file name; when it is null the grid keeps its current layout.
                System.IO.Stream resStrm = AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, settings.GridLayoutFileName);
                if (resStrm != null)
                {
                    this.phoneGridView.RestoreLayoutFromStream(resStrm, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                    // Makes the find text (set by Find) match only the phonenum column.
                    this.phoneGridView.OptionsFind.FindFilterColumns = "phonenum";
                    resStrm.Close();
                }
                if (this._phoneInfoPanel != null)
                    this._phoneInfoPanel.Visible = false;
                this.containerPanel.Controls.Remove(this._phoneInfoPanel);
                // Loads the assembly named in the settings from the application folder and creates
                // the named type, ignoring case; if the result is not a BaseInfoPnl the method
                // returns and no panel is shown.
                _phoneInfoPanel = System.Reflection.Assembly.LoadFrom(Application.StartupPath + "\\" + settings.InfoPanelSettings.AssemblyName).CreateInstance(settings.InfoPanelSettings.InstanceName, true) as BaseInfoPnl;
                if (_phoneInfoPanel == null)
                    return;
                // The container takes the panel's own height before the panel is docked to Fill,
                // so the panel keeps the height it was designed with.
                this.containerPanel.Height = _phoneInfoPanel.Height;
                _phoneInfoPanel.HideWarning();
                this.containerPanel.Controls.Add(this._phoneInfoPanel);
                this._phoneInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this._phoneInfoPanel.Name = "PhoneInfoPnl";
                // A handler is attached to each newly created panel, so edits in it reach
                // PhoneInfoPnl_InfoChanged.
                this._phoneInfoPanel.InfoChanged += new InfoChangedEventHandler(PhoneInfoPnl_InfoChanged);
                this._phoneInfoPanel.Visible = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(string.Format("执行PhoneViewControl.MediaChanged方法时出现问题，问题原因为：{0}", ex.Message), ex);
            }
        }
        /// <summary>
        /// 删除当前数据源中指定的数据行
        /// </summary>
        /// <param name="filter"></param>
        public void DeleteDataRowsByFilter(string filter)
        {
            // AccountDataConstructor leaves the table null unless ConfigType is 10 (360).
            if (this._phoneDataView.Table == null) return;
            // The grid is detached while rows are removed and bound again afterwards.
            this.PhoneGridControl.DataSource = null;
            // Only rows still in the Added state are deleted, and in ADO.NET Delete on an Added
            // row removes it from the table at once. Select returns an array, so removing rows
            // does not disturb the loop.
            foreach (DataRow dr in this._phoneDataView.Table.Select(filter).Where(dr => dr.RowState == DataRowState.Added))
            {
                dr.Delete();
            }
            this.PhoneGridControl.DataSource = this._phoneDataView;
        }
        /// <summary>
        /// 清除界面数据
        /// </summary>
        public void Clear()
        {
            // Resets the view, the find text, the panel's rows and the search box, leaving the
            // control empty until DataBinding runs again.
            this._phoneDataView = null;
            this.phoneGridView.FindFilterText = null;
            this.PhoneGridControl.DataSource = null;
            if (this._phoneInfoPanel != null)
                this._phoneInfoPanel.SetData(null);
            this.searchButtonEdit.EditValue = null;
        }
        /// <summary>
        /// 更新指定行指定列的值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <param name="filter"></param>
        public void RefreshDataByColName(string fieldName, string value, string filter)
        {
            // Every row matching the filter expression gets the same value in the named column,
            // and ADO.NET converts the string to the column's type. When no row matches, nothing
            // changes.
            if (this._phoneDataView.Table == null) return;
            DataRow[] drs = this._phoneDataView.Table.Select(filter);
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    dr[fieldName] = value;
                }
            }
        }
        /// <summary>
        /// 数据筛选
        /// </summary>
        /// <param name="condition"></param>
        public override void Filter(string condition)
        {
            // DataCount reads the grid's DataRowCount, which already reflects this new RowFilter.
            this._phoneDataView.RowFilter = condition;
            // With no rows left, only the panel's warning is hidden. If the selection is already
            // just row 0, selecting it again would not change the selection and so would raise no
            // event, so the panel is refreshed directly. Otherwise the selection is reset to row
            // 0, and the SelectionChanged handler refreshes the panel.
            if (0 == this.DataCount())
            {
                this._phoneInfoPanel.HideWarning();//过滤条件下查询不到任何数据，隐藏录入提示
            }
            else
            {
                if (IsGridViewSelFirstRowOnly(this.phoneGridView))
                {
                    RefreshPhoneInfoControl();
                }
                else
                {
                    phoneGridView.BeginSelection();
                    phoneGridView.ClearSelection();
                    phoneGridView.SelectRow(0);
                    phoneGridView.EndSelection();
                }
            }
        }
        /// <summary>
        /// 快速查找某行数据
        /// </summary>
        /// <param name="text"></param>
        public void Find(string text)
        {
            // Same flow as Filter, but narrows the rows with the grid's find text on the phonenum
            // column instead of the DataView's RowFilter.
            this.phoneGridView.FindFilterText = text;
            if (0 == this.DataCount())
            {
                this._phoneInfoPanel.HideWarning();//过滤条件下查询不到任何数据，隐藏录入提示
            }
            else
            {
                if (IsGridViewSelFirstRowOnly(this.phoneGridView))
                {
                    RefreshPhoneInfoControl();
                }
                else
                {
                    phoneGridView.BeginSelection();
                    phoneGridView.ClearSelection();
                    phoneGridView.SelectRow(0);
                    phoneGridView.EndSelection();
                }
            }
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        public override void RefreshData()
        {
            this.phoneGridView.RefreshData();
        }
        /// <summary>
        /// 将数据绑定到控件
        /// </summary>
        public override void DataBinding()
        {
            // Each call builds a new DataView over the global PhoneTable and replaces the old one,
            // so any RowFilter set earlier is dropped.
            this._phoneDataView = new DataView(BaseGlobalData.GetInstance().PhoneTable);
            this.PhoneGridControl.DataSource = this._phoneDataView;
        }
        /// <summary>
        /// 返回指定页面指定条件下记录行数
        /// </summary>
        /// <returns></returns>
        public override int DataCount()
        {
            // Counts only the rows left after the RowFilter and the find text, not every row in
            // the table.
            return this.phoneGridView.DataRowCount;
        }
        /// <summary>
        /// 检查是否有残缺的业务数据
        /// </summary>
        /// <returns></returns>
        public override bool IfDataViewExistIncorrectRow()
        {
            return base.IfDataViewExistIncorrectRow(this._phoneDataView);
        }
        #endregion

        #region 事件处理  
        private void PhoneGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Keeps the info panel showing exactly the rows currently selected.
            RefreshPhoneInfoControl();
        }
        /// <summary>
        /// 电话页添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Phone_Click(object sender, EventArgs e)
        {
            // The plan and group for the new row depend on the tree level. At level 0 the user
            // picks both in FrmSpecifyParent. At level 1 the plan comes from the node and the user
            // picks the group. Deeper, the node is a group whose ParentId is the plan. If the
            // dialog is cancelled both ids stay 0 and nothing is added.
            BaseGlobalData global = BaseGlobalData.GetInstance();
            long planID = 0;
            long grpID = 0;
            string plan = string.Empty;
            string group = string.Empty;
            TreeListNode curNode = global.CurTreeListNode;
            FrmSpecifyParent frm;
            switch (curNode.Level)
            {
                case 0:
                    frm = new FrmSpecifyParent();
                    frm.DvPlan = new DataView(global.PlanTable);
                    frm.DvGroup = new DataView(global.UnitTable);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        planID = frm.PlanID;
                        grpID = frm.GroupID;
                        plan = frm.Plan;
                        group = frm.Group;
                    }
                    break;
                case 1:
                    {
                        planID = (long)curNode.GetValue("NodeId");
                        frm = new FrmSpecifyParent();
                        frm.DvPlan = new DataView(global.PlanTable);
                        frm.DvGroup = new DataView(global.UnitTable);
                        frm.PlanID = planID;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            grpID = frm.GroupID;
                            plan = frm.Plan;
                            group = frm.Group;
                        }
                        break;
                    }
                default:
                    grpID = (long)curNode.GetValue("NodeId");
                    planID = (long)curNode.GetValue("ParentId");
                    // Names are taken from the Des values of the group node and its parent.
                    plan = (string)curNode.ParentNode.GetValue("Des");
                    group = (string)curNode.GetValue("Des");
                    break;
            }
            //如果计划ID或单元ID等于0,则不添加该行
            if (planID == 0 || grpID == 0)
                return;
            // Each added row gets a new id one below the last one used, for example -3 becomes -4,
            // so ids stay distinct. ModifyPhoneOnGridView marks Modify only for ids above 0.
            global.CurLowestID--;
            long newId = global.CurLowestID;
            DataRow newDr = global.PhoneTable.NewRow();
            newDr["src1"] = planID;
            newDr["src2"] = grpID;
            newDr["des1"] = plan;
            newDr["des2"] = group;
            newDr["phoneId"] = newId;
            newDr["pause"] = 0;
            newDr["RowState"] = global.OpType_Add;
            global.PhoneTable.Rows.Add(newDr);
            // CheckState is worked out after the row is in the table: 0 when CheckInputInfo_Phone
            // accepts the row, 1 when it does not.
            newDr["CheckState"] = TeltaLix.AGEditorUtility.GetInstance().CheckInputInfo_Phone(newDr) ? 0 : 1;
            //在树上定位到所属单元
            TreeList targetTreeList = global.CurTreeListNode.TreeList;
            // Focuses the tree node whose NodeId is the new row's group, then finds the new row by
            // its phoneId and makes it the only selected row.
            targetTreeList.FocusedNode = targetTreeList.FindNodeByFieldValue("NodeId", grpID);
            this.phoneGridView.BeginSelection();
            this.phoneGridView.ClearSelection();
            this.phoneGridView.FocusedRowHandle = this.phoneGridView.LocateByValue("phoneId", newId);
            this.phoneGridView.SelectRow(this.phoneGridView.FocusedRowHandle);
            this.phoneGridView.EndSelection();
            // After notifying listeners, the new row is sent to the controller with pause 0, using
            // the same temporary id as the local row.
            OnInfoChanged(null);
            //利用业务线程，批量新增数据
            this._controller.AddPhone(global.CurrentAccountInfo.MediaId, global.CurrentAccountInfo.Accname,
                this._controller.TransEntity(planID, grpID, newId, new Dictionary<string, string>() { { "pause", "0" } }));
        }
        /// <summary>
        /// 电话页删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDel_Phone_Click(object sender, EventArgs e)
        {
            // Deletion runs on a new thread, and DoBatchDeletePhone reaches the grid through
            // Invoke.
            Thread t = new Thread(DoBatchDeletePhone);
            t.Start();
        }

        /// <summary>
        /// Same value as CurMediaId.
        /// </summary>
        private int CurMedaiId
        {
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId; }
        }
        /// <summary>
        /// 删除电话
        /// </summary>
        private void DoBatchDeletePhone()
        {
            // Shows the loading state for the whole batch; it is switched off at the end of the
            // method.
            this.OnControlLoading(true);
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            // The grid is read on the UI thread through Invoke because this method runs on a
            // worker thread.
            int[] selRows = (int[])this.Invoke(new Func<int[]>(() => this.phoneGridView.GetSelectedRows()));
            if (selRows != null && selRows.Length > 0)
            {
                List<PhoneInfo> infos = new List<PhoneInfo>();
                DataRow dr;
                List<int> delRows = new List<int>();
                // The selection batch opened here stays open through every delete and is closed
                // together with the final SelectRow call.
                this.Invoke(new MethodInvoker(() => this.phoneGridView.BeginSelection()));
                foreach (var selRow in selRows)
                {
                    dr = (DataRow)this.Invoke(new Func<DataRow>(() => this.phoneGridView.GetDataRow(selRow)));
                    // Rows already marked deleted are neither sent again nor marked again.
                    if (TeltaLix.Function.IsInfoDeleted(dr))
                        continue;
                    long src1;
                    long src2;
                    long phoneId;
                    // A value that does not parse leaves the id at 0 and the row is still sent.
                    long.TryParse(dr["src1"].ToString(), out src1);
                    long.TryParse(dr["src2"].ToString(), out src2);
                    long.TryParse(dr["phoneId"].ToString(), out phoneId);
                    infos.Add(this._controller.TransEntity(src1, src2, phoneId, null));
                    delRows.Add(selRow);
                    // Sends a batch every 2000 entries and the remainder after the loop; for
                    // example, 4500 deletable rows become calls of 2000, 2000 and 500.
                    if (infos.Count >= 2000)
                    {
                        this._controller.DeletePhone(this.CurMedaiId, accname, infos);
                        infos.Clear();
                    }
                }
                if (infos.Count > 0)
                {
                    this._controller.DeletePhone(this.CurMedaiId, accname, infos);
                    infos.Clear();
                }
                //在DataView上删除（删除新增数据，更改修改及删除的记录状态
                for (int i = delRows.Count - 1; i >= 0; i--)
                {
                    // Goes from the last selected handle to the first, so removing an Added row
                    // can only shift handles that were already handled, as long as the handles are
                    // in ascending order. Invoke is synchronous, so the captured i is read before
                    // it changes.
                    dr = (DataRow)this.Invoke(new Func<DataRow>(() => this.phoneGridView.GetDataRow(delRows[i])));
                    DeletePhoneOnGridView(dr);
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    // Selects the focused row again and closes the selection batch opened before
                    // the loop.
                    this.phoneGridView.SelectRow(this.phoneGridView.FocusedRowHandle);
                    this.phoneGridView.EndSelection();
                }));
                // Runs on this worker thread, but RefreshPhoneInfoControl moves itself to the UI
                // thread.
                RefreshPhoneInfoControl();
                OnInfoChanged(null);
            }
            this.OnControlLoading(false);
        }

        /// <summary>
        /// Runs on the UI thread, using Invoke when needed. An Added row is removed by
        /// RejectChanges. Any other row stays in the table with its RowState column set to
        /// OpType_Del, and the edit is committed with EndEdit.
        /// </summary>
        private void DeletePhoneOnGridView(DataRow dr)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<DataRow>(DeletePhoneOnGridView), new object[] { dr });
            }
            else
            {
                if (dr.RowState == DataRowState.Added)
                {
                    dr.RejectChanges();
                }
                else
                {
                    dr["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                    dr.EndEdit();
                }
            }
        }
        /// <summary>
        /// 电话页启用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnEnable_Phone_Click(object sender, EventArgs e)
        {
            // 0 is stored in the pause column and means enabled, matching the cmbPause item 启用;
            // the boxed int is unboxed in EnableSelPhoneOnGridView.
            Thread t = new Thread(EnableSelPhoneOnGridView);
            t.Start(0);
        }
        /// <summary>
        /// 电话页暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPause_Phone_Click(object sender, EventArgs e)
        {
            Thread t = new Thread(EnableSelPhoneOnGridView);
            // 1 means paused, matching the cmbPause item 暂停.
            t.Start(1);
        }

        /// <summary>
        /// Updates only selected rows that are not deleted and whose pause value differs from the
        /// one requested. Each such row is changed locally through ModifyPhoneOnGridView and
        /// queued, and the queue is sent in batches of 2000.
        /// </summary>
        private void EnableSelPhoneOnGridView(object o)
        {
            this.OnControlLoading(true);
            int val = (int)o;
            Dictionary<string, string> values = new Dictionary<string, string>() { { "pause", val.ToString() } };
            int[] selRows = this.phoneGridView.GetSelectedRows();
            if (selRows != null && selRows.Length > 0)
            {
                List<PhoneInfo> infos = new List<PhoneInfo>();
                DataRow dr;
                foreach (var selRow in selRows)
                {
                    dr = this.phoneGridView.GetDataRow(selRow);
                    if (TeltaLix.Function.IsInfoDeleted(dr))
                        continue;
                    // Both sides are compared as strings, so a stored 1 and the requested "1"
                    // count as the same value and the row is skipped.
                    if (values["pause"] == dr["pause"].ToString())
                        continue;
                    long src1;
                    long src2;
                    long phoneId;
                    long.TryParse(dr["src1"].ToString(), out src1);
                    long.TryParse(dr["src2"].ToString(), out src2);
                    long.TryParse(dr["phoneId"].ToString(), out phoneId);
                    infos.Add(this._controller.TransEntity(src1, src2, phoneId, values));
                    ModifyPhoneOnGridView(dr, phoneId, values);
                    if (infos.Count >= 2000)
                    {
                        this._controller.UpdatePhone(this.CurMedaiId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, infos);
                        infos.Clear();
                    }
                }
                if (infos.Count > 0)
                {
                    this._controller.UpdatePhone(this.CurMedaiId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, infos);
                    infos.Clear();
                }
                RefreshPhoneInfoControl();
            }
            this.OnControlLoading(false);
        }
        /// <summary>
        /// 电话页还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnReject_Phone_Click(object sender, System.EventArgs e)
        {
            // Restoring runs on a new thread.
            Thread t = new Thread(DoBatchRestorePhone);
            t.Start();
        }

        /// <summary>
        /// Every selected row is sent to RestorePhone, deleted rows included; then, from the last
        /// handle to the first, each row's local changes are rejected.
        /// </summary>
        private void DoBatchRestorePhone()
        {
            this.OnControlLoading(true);
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            int[] selRows = this.phoneGridView.GetSelectedRows();
            if (selRows != null && selRows.Length > 0)
            {
                this.phoneGridView.BeginSelection();
                List<int> restoreRows = new List<int>();
                List<PhoneInfo> phoneInfos = new List<PhoneInfo>();
                DataRow dr;
                foreach (var selRow in selRows)
                {
                    dr = this.phoneGridView.GetDataRow(selRow);
                    long src1;
                    long src2;
                    long phoneId;
                    long.TryParse(dr["src1"].ToString(), out src1);
                    long.TryParse(dr["src2"].ToString(), out src2);
                    long.TryParse(dr["phoneId"].ToString(), out phoneId);
                    phoneInfos.Add(this._controller.TransEntity(src1, src2, phoneId, null));
                    restoreRows.Add(selRow);
                    if (phoneInfos.Count >= 2000)
                    {
                        this._controller.RestorePhone(this.CurMedaiId, accname, phoneInfos);
                        phoneInfos.Clear();
                    }
                }
                if (phoneInfos.Count > 0)
                {
                    this._controller.RestorePhone(this.CurMedaiId, accname, phoneInfos);
                    phoneInfos.Clear();
                }
                for (int i = restoreRows.Count - 1; i >= 0; i--)
                {
                    dr = this.phoneGridView.GetDataRow(restoreRows[i]);
                    RejectPhoneOnGridView(dr);
                }
                this.phoneGridView.SelectRow(this.phoneGridView.FocusedRowHandle);
                this.phoneGridView.EndSelection();
                RefreshPhoneInfoControl();
                OnInfoChanged(null);
            }
            this.OnControlLoading(false);
        }

        /// <summary>
        /// Runs on the UI thread, using Invoke when needed. RejectChanges returns the row to its
        /// values at the last AcceptChanges, which undoes an OpType_Del mark set by
        /// DeletePhoneOnGridView; an Added row is removed from the table.
        /// </summary>
        private void RejectPhoneOnGridView(DataRow dr)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<DataRow>(RejectPhoneOnGridView), new object[] { dr });
            }
            else
            {
                dr.RejectChanges();
            }
        }
        /// <summary>
        /// 电话页属性页值改变
        /// </summary>
        /// <param name="values"></param>
        private void PhoneInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            // An empty change set does nothing.
            if (values == null || values.Count == 0)
                return;
            // The worker uses Invoke, which needs the UI thread to process messages. So this
            // UI-thread handler waits by pumping messages with DoEvents every 100 ms instead of
            // blocking, and returns only after the worker has stopped.
            Thread t = new Thread(PhoneInfoChanged);
            t.Start(values);
            while (t.ThreadState != ThreadState.Stopped)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private int CurMediaId
        {
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId; }
        }

        private string CurAccname
        {
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.Accname; }
        }

        /// <summary>
        /// Writes the changed values to every row the panel currently holds. Deleted rows are
        /// skipped, and so are rows whose src1, src2 or phoneId does not parse, unlike the delete
        /// path, which sends 0 instead.
        /// </summary>
        private void PhoneInfoChanged(object o)
        {
            this.OnControlLoading(true);
            Dictionary<string, string> values = (Dictionary<string, string>)o;
            //将修改的属性值更新到每一个选中的phone上
            List<DataRowView> selDrv = this._phoneInfoPanel.Data;
            if (selDrv != null && selDrv.Count > 0)
            {
                List<PhoneInfo> infos = new List<PhoneInfo>();
                for (int i = 0; i < selDrv.Count; i++)
                {
                    if (TeltaLix.Function.IsInfoDeleted(selDrv[i].Row))
                        continue;
                    long src1;
                    long src2;
                    long phoneId;
                    if (!long.TryParse(selDrv[i]["src1"].ToString(), out src1)
                        || !long.TryParse(selDrv[i]["src2"].ToString(), out src2)
                        || !long.TryParse(selDrv[i]["phoneId"].ToString(), out phoneId))
                        continue;
                    //phone编辑
                    infos.Add(this._controller.TransEntity(src1, src2, phoneId, values));
                    // The local row is changed before its batch is sent, so the grid shows the
                    // edit even while the controller call is still pending.
                    ModifyPhoneOnGridView(selDrv[i].Row, phoneId, values);
                    if (infos.Count >= 2000)
                    {
                        this._controller.UpdatePhone(this.CurMediaId, this.CurAccname, infos);
                        infos.Clear();
                    }
                }
                if (infos.Count > 0)
                {
                    this._controller.UpdatePhone(this.CurMediaId, this.CurAccname, infos);
                    infos.Clear();
                }
                // Listeners are notified only when at least one row was in the panel.
                base.OnInfoChanged(null);
            }
            this.OnControlLoading(false);
        }

        /// <summary>
        /// Runs on the UI thread, using Invoke when needed. It writes the values, works out
        /// CheckState again, and sets RowState to OpType_Modify only when the id is above 0. Rows
        /// added locally with ids of 0 or below keep their OpType_Add state.
        /// </summary>
        private void ModifyPhoneOnGridView(DataRow dr, long id, Dictionary<string, string> values)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<DataRow, long, Dictionary<string, string>>(ModifyPhoneOnGridView), new object[] { dr, id, values });
            }
            else
            {
                base.ModifyInfoOnGridView(dr, values);
                dr["CheckState"] = TeltaLix.AGEditorUtility.GetInstance().CheckInputInfo_Phone(dr) ? 0 : 1;
                if (id > 0)
                {
                    dr["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                }
                dr.EndEdit();
            }
        }
        /// <summary>
        /// ContextMenu单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are matched by Name. Enable and pause call EnableSelPhoneOnGridView directly
            // on the UI thread, while the matching buttons start a new thread.
            switch (e.ClickedItem.Name)
            {
                case "addMenuItem":
                    this.BtnAdd_Phone_Click(null, null);
                    break;
                case "deleteMenuItem":
                    this.BtnDel_Phone_Click(null, null);
                    break;
                case "enableMenuItem":
                    this.EnableSelPhoneOnGridView(0);
                    break;
                case "pauseMenuItem":
                    this.EnableSelPhoneOnGridView(1);
                    break;
                case "revertMenuItem":
                    this.BtnReject_Phone_Click(null, null);
                    break;
                case "selectAllMenuItem":
                    this.phoneGridView.SelectAll();
                    break;
            }
        }
        /// <summary>
        /// 行数据格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Cells outside the RowState and CheckState columns are drawn struck through when the
            // row's RowState is "3". That is the value cmbRowState shows with the image keyed
            // 删除.png.
            GridView gridView = sender as GridView;
            if (gridView == null || e.CellValue == null)
                return;
            if (e.Column.FieldName != "RowState" && e.Column.FieldName != "CheckState")
            {
                if (string.Equals(gridView.GetRowCellValue(e.RowHandle, gridView.Columns["RowState"]).ToString(), "3", StringComparison.OrdinalIgnoreCase))
                    e.Appearance.Font = new Font("微软雅黑", 9.5f, FontStyle.Strikeout);
            }
        }

        /// <summary>
        /// Runs on the UI thread, using Invoke when needed. Collects a DataRowView for each
        /// selected handle, skipping nulls, and passes null to the panel when nothing is selected.
        /// </summary>
        private void RefreshPhoneInfoControl()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker del = new MethodInvoker(RefreshPhoneInfoControl);
                this.Invoke(del);
            }
            else
            {
                bool hasEditablePhone = false;
                List<DataRowView> selDrv = null;
                int[] selRows = this.phoneGridView.GetSelectedRows();
                if (selRows != null && selRows.Length > 0)
                {
                    selDrv = new List<DataRowView>();
                    for (int i = 0; i < selRows.Length; i++)
                    {
                        DataRowView drv = this.phoneGridView.GetRow(selRows[i]) as DataRowView;
                        // hasEditablePhone is set once any selected row is not deleted. Null views
                        // are not added to the list.
                        if (drv != null && !hasEditablePhone && !TeltaLix.Function.IsInfoDeleted(drv.Row))
                            hasEditablePhone = true;
                        if (drv != null)
                            selDrv.Add(drv);
                    }
                }
                this._phoneInfoPanel.SetData(selDrv);
            }
        }
        /// <summary>
        /// 触发修改清除控件本身的选择行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Each change of the focused row is passed to the base class's IfTriggerClearSelection
            // along with the view.
            base.IfTriggerClearSelection(sender as GridView);
        }
        /// <summary>
        /// GridView鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this._isMouseDown = true;
            }
        }
        /// <summary>
        /// GridView鼠标抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Any release ends the drag and resets all tracking to its unset values.
            this._startRowHandle = -1;
            this._currentRowHandle = -1;
            this._isMouseDown = false;
            this._isSetStartRow = false;
        }
        /// <summary>
        /// GridView鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            // The first move over a row after the press records the start row. Later moves onto a
            // different row select the range from the start to that row. For example, starting at
            // row 2 and dragging to row 5 calls SelectRange(2, 5), and further moves within row 5
            // do nothing. Moves outside rows are ignored.
            GridView currentView = sender as GridView;
            if (this._isMouseDown)
            {
                if (currentView == null)
                    return;
                //计算当前的样选择区域
                GridHitInfo gridHitInfo = currentView.CalcHitInfo(e.X, e.Y);
                if (!gridHitInfo.InRow)
                {
                    return;
                }
                if (!this._isSetStartRow)
                {
                    this._startRowHandle = gridHitInfo.RowHandle;
                    this._isSetStartRow = true;
                }
                else
                {
                    int currentRowHandle = gridHitInfo.RowHandle;
                    if (this._currentRowHandle == currentRowHandle)
                        return;
                    else
                        this._currentRowHandle = currentRowHandle;
                    SelectRows(currentView, this._startRowHandle, this._currentRowHandle);
                }
            }
        }
        /// <summary>
        /// 选择范围内数据行
        /// </summary>
        /// <param name="currentView"></param>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        private void SelectRows(GridView currentView, int startRow, int endRow)
        {
            // Negative handles, including the -1 unset value, are ignored, so a partly recorded
            // drag selects nothing.
            if (startRow <= -1 || endRow <= -1)
                return;
            currentView.BeginSelection();
            currentView.ClearSelection();
            currentView.SelectRange(startRow, endRow);
            currentView.EndSelection();
        }
        /// <summary>
        /// 双击跳转到相应页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // A double click on des1 goes to the plan level with the src1 id, and on des2 to the
            // group level with the src2 id. For any other column id stays null, TryParse fails and
            // nothing happens.
            if (e.Clicks == 2)
            {
                int level = 0;
                DataRowView dr = this.phoneGridView.GetFocusedRow() as DataRowView;
                if (dr != null)
                {
                    string id = null;
                    if (string.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
                    {
                        level = BaseGlobalData.GetInstance().Level_Plan;
                        id = dr["src1"].ToString();
                    }
                    else if (string.Equals(e.Column.FieldName, "des2", StringComparison.OrdinalIgnoreCase))
                    {
                        level = BaseGlobalData.GetInstance().Level_Group;
                        id = dr["src2"].ToString();
                    }
                    long target;
                    if (long.TryParse(id, out target))
                        base.OnGridColDoubleClicked(level, target);
                }
            }
        }
        /// <summary>
        /// 清除快速检索内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The first button (search icon) is shown and the second (clear) is hidden, the same
            // state EditValueChanged sets for empty text.
            this.searchButtonEdit.EditValue = null;
            this.searchButtonEdit.Properties.Buttons[0].Visible = true;
            this.searchButtonEdit.Properties.Buttons[1].Visible = false;
        }
        /// <summary>
        /// 过滤记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The designer buffers this event by 500 ms. Empty text shows the search button and
            // any other text shows the clear button; the text is then passed to Find and listeners
            // are notified.
            Cursor.Current = Cursors.WaitCursor;
            string searchText = this.searchButtonEdit.Text;
            if (string.IsNullOrEmpty(searchText))
            {
                this.searchButtonEdit.Properties.Buttons[0].Visible = true;
                this.searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                this.searchButtonEdit.Properties.Buttons[0].Visible = false;
                this.searchButtonEdit.Properties.Buttons[1].Visible = true;
            }
            this.Find(searchText);
            this.OnInfoChanged(null);
            Cursor.Current = Cursors.Default;
        }
        #endregion
    }
}
