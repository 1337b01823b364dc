/*
 * Shows the rows of the shared BaseGlobalData ImageTable in a DevExpress grid, with an info panel
 * loaded at run time docked below it, and sends add, delete, enable/pause, restore and edit
 * requests through ImageController while applying the same change to the local DataRows. Delete,
 * restore, the enable/pause buttons and panel edits run their work on a worker thread, send
 * entities in batches of 2000 and reach the grid through Invoke, with OnControlLoading(true/false)
 * around the work. Selection changes flow to RefreshImageInfoControl, which hands the selected
 * DataRowViews to the panel, and panel edits come back through ImageInfoPnl_InfoChanged.
 * DataBinding must run before Filter, DeleteDataRowsByFilter or RefreshDataByColName, and
 * MediaChanged must succeed before selection refreshes, because these use _imageDataView and
 * _imageInfoPanel without null checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity;
using AGBaseEntity.Entity;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Editor;
using JaldaTix;
using JaldaTix.Controls;
using JaldaTix.Tools;
using CALNOLIO;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;


namespace AGViewer
{
    public partial class ImageViewControl : BaseViewControl
    {
        #region 字段
        /// <summary>
        /// Builds ImageInfo entities from plan id, group id, image id and a field dictionary
        /// (TransEntity) and sends the add, update, delete and restore requests for the current
        /// media and account.
        /// </summary>
        private readonly ImageController _controller = new ImageController();
        /// <summary>
        /// View over BaseGlobalData.ImageTable that is the grid's DataSource; DataBinding replaces
        /// it, Clear sets it to null and Filter writes its RowFilter.
        /// </summary>
        private DataView _imageDataView;
        /// <summary>
        /// Panel created by reflection in MediaChanged and replaced on each call; it receives the
        /// selected rows through SetData and raises InfoChanged when the user edits them.
        /// </summary>
        private BaseInfoPnl _imageInfoPanel;

        /// <summary>
        /// Drag-selection anchor and last hovered row handle; -1 means not set, and
        /// GridView_MouseUp returns both to -1.
        /// </summary>
        private int _startRowHandle = -1;
        private int _currentRowHandle = -1;
        /// <summary>
        /// _isMouseDown is set only by a left-button press; _isSetStartRow becomes true once the
        /// drag has recorded its anchor row.
        /// </summary>
        private bool _isMouseDown, _isSetStartRow;

        /// <summary>
        /// Filled from resources in InitializeComponent; cmbRowState shows values 1, 2 and 3 with
        /// images 0, 1 and 2 of this collection, and cmbCheckState shows "1" with image 3.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection_RowState;
        private DevExpress.Utils.ImageCollection imageCollection_IncorrectRow;
        #endregion

        public ImageViewControl()
        {
            // The grid view is created inside InitializeComponent, so the column filter setup has
            // to come after it.
            InitializeComponent();

            SetGridViewColumnFilter(imageGridView);
        }

        /// <summary>
        /// Reapplies the grid layout and swaps the info panel to match the current account's image
        /// view settings.
        /// </summary>
        public void MediaChanged()
        {
            try
            {
                // These settings supply the layout file name and the assembly and type name used
                // to build the panel.
                EditorSettings setting = BaseGlobalData.GetInstance().CurrentSEInfo.ImageViewSettings;

                Stream stream = AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, setting.GridLayoutFileName);
                // With no stream the grid keeps its current layout; the stream is closed only
                // after the layout has been read from it.
                if (stream != null)
                {
                    imageGridView.RestoreLayoutFromStream(stream, OptionsLayoutBase.FullLayout);
                    stream.Close();
                }

                // The old panel is hidden and taken out of containerPanel before the new one is
                // created, so at most one panel is shown.
                if (_imageInfoPanel != null)
                    _imageInfoPanel.Visible = false;
                containerPanel.Controls.Remove(_imageInfoPanel);
                // The assembly file is looked up next to the executable and the type name is
                // matched ignoring case; the as-cast turns a missing type or one that is not a
                // BaseInfoPnl into null.
                _imageInfoPanel = Assembly.LoadFrom(Application.StartupPath + "\\" + setting.InfoPanelSettings.AssemblyName).CreateInstance(setting.InfoPanelSettings.InstanceName, true) as BaseInfoPnl;

                // When no panel could be made, containerPanel is left empty and _imageInfoPanel
                // stays null.
                if (_imageInfoPanel == null) return;

                // containerPanel docks at the bottom, so it takes the height the panel was
                // designed with.
                containerPanel.Height = _imageInfoPanel.Height;
                _imageInfoPanel.HideWarning();

                containerPanel.Controls.Add(_imageInfoPanel);
                _imageInfoPanel.Dock = DockStyle.Fill;
                _imageInfoPanel.Name = "ImageInfoPnl";
                _imageInfoPanel.InfoChanged += ImageInfoPnl_InfoChanged;

                _imageInfoPanel.Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure while restoring the layout, loading the assembly or creating the
                // panel ends here, and the message and exception go to CLLog.Error; whatever steps
                // already ran keep their effect.
                CLLog.Error(string.Format("执行ImageViewControl.MediaChanged方法时出现问题，问题原因为：{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Removes rows that match the filter only when they were added locally and never accepted;
        /// rows in any other state are left in place.
        /// </summary>
        public void DeleteDataRowsByFilter(string filter)
        {
            // AccountDataConstructor leaves the table null unless ConfigType is 10 (360).
            if (_imageDataView.Table == null) return;
            // Detaching the grid while rows are deleted and reattaching the same view afterwards
            // makes the grid rebind once instead of reacting to each removal.
            ImageGridControl.DataSource = null;
            // Select returns an array snapshot, so deleting while iterating is fine; calling
            // Delete on an Added row removes it from the table outright rather than marking it
            // Deleted.
            foreach (var dr in _imageDataView.Table.Select(filter).Where(dr => dr.RowState == DataRowState.Added))
            {
                dr.Delete();
            }
            ImageGridControl.DataSource = _imageDataView;
        }

        /// <summary>
        /// Unbinds everything; DataBinding must run again before any method that reads
        /// _imageDataView.
        /// </summary>
        public void Clear()
        {
            _imageDataView = null;
            imageGridView.FindFilterText = null;
            ImageGridControl.DataSource = null;
            if (_imageInfoPanel != null)
                _imageInfoPanel.SetData(null);
        }

        //用于附件模式修改数据时候的相应刷新功能
        public void RefreshDataByColName(string fieldName, string value, string filter)
        {
            // Writes the same value into fieldName for every row matching filter; a filter that
            // matches nothing changes nothing.
            if (_imageDataView.Table == null) return;
            var drs = _imageDataView.Table.Select(filter);
            if (drs.Length > 0)
            {
                foreach (var dr in drs)
                {
                    dr[fieldName] = value;
                }
            }
        }

        /// <summary>
        /// Applies the row filter and brings the info panel in line with what remains visible.
        /// </summary>
        public override void Filter(string condition)
        {
            _imageDataView.RowFilter = condition;
            // With no rows left the panel only hides its warning; its data is not changed here.
            if (0 == DataCount())
            {
                _imageInfoPanel.HideWarning();
            }
            else
            {
                // When only the first row is selected the selection does not change, so no
                // SelectionChanged would fire and the panel is refreshed directly.
                if (IsGridViewSelFirstRowOnly(imageGridView))
                {
                    RefreshImageInfoControl();
                }
                else
                {
                    // Otherwise the selection is reset to row handle 0 inside Begin/EndSelection,
                    // so the change is reported once and SelectionChanged refreshes the panel.
                    imageGridView.BeginSelection();
                    imageGridView.ClearSelection();
                    imageGridView.SelectRow(0);
                    imageGridView.EndSelection();
                }
            }
        }

        public override void RefreshData()
        {
            imageGridView.RefreshData();
        }

        /// <summary>
        /// A new view is made on each call, so any earlier RowFilter is dropped.
        /// </summary>
        public override void DataBinding()
        {
            _imageDataView = new DataView(BaseGlobalData.GetInstance().ImageTable);
            ImageGridControl.DataSource = _imageDataView;
        }

        public override int DataCount()
        {
            // DataRowCount counts only the data rows that pass the current filters, not every row
            // in the table.
            return imageGridView.DataRowCount;
        }

        public override bool IfDataViewExistIncorrectRow()
        {
            return IfDataViewExistIncorrectRow(_imageDataView);
        }
        #region 界面事件
        private void ImageGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            RefreshImageInfoControl();
        }

        /// <summary>
        /// Works out the target plan and group from the focused tree node, asking the user through
        /// FrmSpecifyParent when the node does not give both, then adds a row with a locally
        /// generated id and sends AddImage.
        /// </summary>
        private void BtnAdd_Image_Click(object sender, EventArgs e)
        {
            BaseGlobalData data = BaseGlobalData.GetInstance();

            long planId = 0;
            long groupId = 0;
            string planDes = string.Empty;
            string groupDes = string.Empty;


            var node = data.CurTreeListNode;
            FrmSpecifyParent frmSpecifyParent;

            switch (node.Level)
            {
                // Level 0: the dialog chooses plan and group; if it is cancelled both stay 0.
                case 0://节点为方案
                    frmSpecifyParent = new FrmSpecifyParent { DvPlan = new DataView(data.PlanTable), DvGroup = new DataView(data.UnitTable) };
                    if (frmSpecifyParent.ShowDialog() == DialogResult.OK)
                    {
                        planId = frmSpecifyParent.PlanID;
                        groupId = frmSpecifyParent.GroupID;
                        planDes = frmSpecifyParent.Plan;
                        groupDes = frmSpecifyParent.Group;
                    }
                    break;
                // Level 1: the node's NodeId is taken as the plan id and the dialog only has to
                // supply the group.
                case 1://节点为创意组
                    planId = (long)node.GetValue("NodeId");
                    frmSpecifyParent = new FrmSpecifyParent { DvPlan = new DataView(data.PlanTable), DvGroup = new DataView(data.UnitTable), PlanID = planId };
                    if (frmSpecifyParent.ShowDialog() == DialogResult.OK)
                    {
                        groupId = frmSpecifyParent.GroupID;
                        planDes = frmSpecifyParent.Plan;
                        groupDes = frmSpecifyParent.Group;
                    }
                    break;
                // Any deeper level: the group is this node and the plan is its ParentId, so no
                // dialog is shown.
                default://节点为创意
                    planId = (long)node.GetValue("ParentId");
                    groupId = (long)node.GetValue("NodeId");
                    planDes = (string)node.ParentNode.GetValue("Des");
                    groupDes = (string)node.GetValue("Des");
                    break;
            }

            // A cancelled dialog leaves an id at 0, and nothing is added or sent.
            if (planId == 0 || groupId == 0) return;

            // Decrementing before use gives each new row an id below the previous lowest, for
            // example -5 becomes -6; while that id is not positive, ModifyImageOnGridView leaves
            // the row's RowState alone.
            data.CurLowestID--;
            long newId = data.CurLowestID;
            var newRow = data.ImageTable.NewRow();
            newRow["src1"] = planId;
            newRow["src2"] = groupId;
            newRow["des1"] = planDes;
            newRow["des2"] = groupDes;
            newRow["imageid"] = newId;
            // device 1 and pause 0 match the dictionary sent with AddImage below, so the local row
            // and the request agree.
            newRow["device"] = 1;
            newRow["pause"] = 0;
            newRow["RowState"] = data.OpType_Add;
            data.ImageTable.Rows.Add(newRow);

            // CheckState is computed on the stored row: a row that passes CheckInputInfo_Image
            // gets 0, otherwise 1, which cmbCheckState draws with image 3.
            newRow["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Image(newRow) ? 0 : 1;
            var tree = data.CurTreeListNode.TreeList;
            // The tree focus is moved to the node whose NodeId equals the chosen group.
            tree.FocusedNode = tree.FindNodeByFieldValue("NodeId", groupId);

            // The selection is reduced to the new row, found by its imageid, and the change is
            // reported once at EndSelection.
            imageGridView.BeginSelection();
            imageGridView.ClearSelection();
            imageGridView.FocusedRowHandle = imageGridView.LocateByValue("imageid", newId);
            imageGridView.SelectRow(imageGridView.FocusedRowHandle);
            imageGridView.EndSelection();

            OnInfoChanged(null);


            // The request is sent only after the local row, selection and notification are in
            // place.
            _controller.AddImage(CurMediaId, data.CurrentAccountInfo.Accname, _controller.TransEntity(planId, groupId, newId, new Dictionary<string, string> { { "device", "1" }, { "pause", "0" } }));//图片
        }

        private int CurMediaId
        {
            // Read on each use, so it always follows the current account.
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId; }
        }

        private void BtnDel_Image_Click(object sender, EventArgs e)
        {
            // Runs the delete on a worker thread; DoBatchDeleteImage uses Invoke for grid access.
            Thread thread = new Thread(DoBatchDeleteImage);
            thread.Start();
        }

        /// <summary>
        /// 批量删除图片
        /// </summary>
        private void DoBatchDeleteImage()
        {
            OnControlLoading(true);
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;

            // The selected handles are read on the UI thread through Invoke because this method
            // runs on the worker thread.
            int[] selIndex = (int[])Invoke(new Func<int[]>(() => imageGridView.GetSelectedRows()));
            if (selIndex != null && selIndex.Length > 0)
            {
                var entites = new List<ImageInfo>();
                DataRow dr;
                var selectedIndex = new List<int>();
                // Selection stays in batch mode until the EndSelection near the end, so row
                // removals do not fire one SelectionChanged each.
                Invoke(new MethodInvoker(() => imageGridView.BeginSelection()));
                foreach (var index in selIndex)
                {
                    dr = (DataRow)Invoke(new Func<DataRow>(() => imageGridView.GetDataRow(index)));
                    // Rows for which IsInfoDeleted returns true are neither sent again nor changed
                    // locally.
                    if (TeltaLix.Function.IsInfoDeleted(dr))
                        continue;

                    long pid;
                    // A value that does not parse leaves the id at 0 and the entity is still sent.
                    long.TryParse(dr["src1"].ToString(), out pid); // 方案id
                    long gid;
                    long.TryParse(dr["src2"].ToString(), out gid); // 单元id
                    long iid;
                    long.TryParse(dr["imageid"].ToString(), out iid); // 图片id
                    entites.Add(_controller.TransEntity(pid, gid, iid, null));
                    selectedIndex.Add(index);

                    //分批发送数据
                    if (entites.Count < 2000)
                        continue;
                    _controller.DeleteImage(CurMediaId, accname, entites);
                    entites.Clear();
                }

                //处理剩余批次
                if (entites.Count > 0)
                {
                    _controller.DeleteImage(CurMediaId, accname, entites);
                    entites.Clear();
                }

                // Walking the handles from the end means that, when they are in ascending order,
                // removing an Added row does not shift the handles still to be visited.
                for (int i = selectedIndex.Count - 1; i >= 0; i--)
                {
                    dr = (DataRow)Invoke(new Func<DataRow>(() => imageGridView.GetDataRow(selectedIndex[i])));
                    DeleteImageOnGridView(dr);
                }
                // Refocuses the focused row and closes the selection batch opened before the loop.
                Invoke(new MethodInvoker(() =>
                {
                    imageGridView.SelectRow(imageGridView.FocusedRowHandle);
                    imageGridView.EndSelection();
                }));

                RefreshImageInfoControl();
                OnInfoChanged(null);
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Marshals itself to the UI thread when needed. Calling RejectChanges on an Added row
        /// detaches it from the table; any other row stays in the table with its RowState column
        /// set to OpType_Del.
        /// </summary>
        private void DeleteImageOnGridView(DataRow dr)
        {
            if (InvokeRequired)
                Invoke(new Action<DataRow>(DeleteImageOnGridView), dr);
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

        private void BtnEnable_Image_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(EnableSelImageOnGridView);
            // The boxed 0 is unboxed by EnableSelImageOnGridView as an int, so the argument must
            // stay an int.
            thread.Start(0);
        }

        private void BtnPause_Image_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(EnableSelImageOnGridView);
            thread.Start(1);
        }

        /// <summary>
        /// 批量启用图片
        /// </summary>
        /// <param name="o">是否为暂停， 0:启用 1:暂停</param>
        private void EnableSelImageOnGridView(object o)
        {
            OnControlLoading(true);
            int isPause = (int)o;
            var enableTable = new Dictionary<string, string> { { "pause", isPause.ToString() } };

            int[] selIndex = imageGridView.GetSelectedRows();
            if (selIndex != null && selIndex.Length > 0)
            {
                var entites = new List<ImageInfo>();
                foreach (var index in selIndex)
                {
                    DataRow dr = imageGridView.GetDataRow(index);
                    if (TeltaLix.Function.IsInfoDeleted(dr))
                        continue;
                    // The stored value is compared as text, so a row that already has the
                    // requested pause value is skipped; for example, requesting 1 on rows with 0,
                    // 1 and 1 sends only the first.
                    if (enableTable["pause"] == dr["pause"].ToString())
                        continue;

                    int device;
                    int.TryParse(dr["device"].ToString(), out device);
                    // Rows whose device is 0, or whose device text does not parse and so leaves 0,
                    // are not changed.
                    if (device == 0)
                        continue;

                    long pid;
                    long.TryParse(dr["src1"].ToString(), out pid); // 方案id
                    long gid;
                    long.TryParse(dr["src2"].ToString(), out gid); // 单元id
                    long iid;
                    long.TryParse(dr["imageid"].ToString(), out iid); // 图片id

                    entites.Add(_controller.TransEntity(pid, gid, iid, enableTable));
                    // The local row is updated as each entity is queued, before its batch is sent.
                    ModifyImageOnGridView(dr, iid, enableTable);

                    //分批发送数据
                    if (entites.Count < 2000)
                        continue;
                    _controller.UpdateImage(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, entites);
                    entites.Clear();
                }

                //处理剩余批次
                if (entites.Count > 0)
                {
                    _controller.UpdateImage(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, entites);
                    entites.Clear();
                }

                RefreshImageInfoControl();
            }
            OnControlLoading(false);
        }

        //图片还原 以行为单位
        private void BtnReject_Image_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(DoBatchRestoreImage);
            thread.Start();
        }

        /// <summary>
        /// Sends every selected row to RestoreImage, with no deleted-row check, and then rolls each
        /// row back locally.
        /// </summary>
        private void DoBatchRestoreImage()
        {
            OnControlLoading(true);
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;

            int[] selIndex = imageGridView.GetSelectedRows();
            if (selIndex != null && selIndex.Length > 0)
            {
                imageGridView.BeginSelection();
                var selectedIndex = new List<int>();

                var entites = new List<ImageInfo>();
                DataRow dr;
                foreach (var index in selIndex)
                {
                    dr = imageGridView.GetDataRow(index);

                    long pid;
                    long.TryParse(dr["src1"].ToString(), out pid); // 方案id
                    long gid;
                    long.TryParse(dr["src2"].ToString(), out gid); // 单元id
                    long iid;
                    long.TryParse(dr["imageid"].ToString(), out iid); // 图片id
                    entites.Add(_controller.TransEntity(pid, gid, iid, null));
                    selectedIndex.Add(index);

                    //分批发送数据
                    if (entites.Count < 2000)
                        continue;
                    _controller.RestoreImage(CurMediaId, accname, entites);
                    entites.Clear();
                }

                //处理剩余批次
                if (entites.Count > 0)
                {
                    _controller.RestoreImage(CurMediaId, accname, entites);
                    entites.Clear();
                }


                // RejectChanges detaches Added rows and returns other rows to their last accepted
                // values, which also undoes a RowState set by delete or edit; handles are visited
                // from the end for the same reason as in DoBatchDeleteImage.
                for (int i = selectedIndex.Count - 1; i >= 0; i--)
                {
                    dr = imageGridView.GetDataRow(selectedIndex[i]);
                    RejectImageOnGridView(dr);
                }
                imageGridView.SelectRow(imageGridView.FocusedRowHandle);
                imageGridView.EndSelection();

                RefreshImageInfoControl();
                OnInfoChanged(null);
            }
            OnControlLoading(false);
        }

        private void RejectImageOnGridView(DataRow dr)
        {
            if (InvokeRequired)
                Invoke(new Action<DataRow>(RejectImageOnGridView), dr);
            else
            {
                dr.RejectChanges();
            }
        }

        /// <summary>
        /// Ignores empty edits and otherwise runs the update on a worker thread while pumping
        /// messages until it stops.
        /// </summary>
        private void ImageInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            if (values == null || values.Count == 0) return;

            Thread thread = new Thread(ImageInfoChanged);
            thread.Start(values);

            // The worker calls Invoke for every row it changes; blocking here without DoEvents
            // would leave those calls waiting on this UI thread forever, and the 100 ms sleep
            // keeps the loop from spinning.
            while (thread.ThreadState != ThreadState.Stopped)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private void ImageInfoChanged(object o)
        {
            OnControlLoading(true);

            var values = (Dictionary<string, string>)o;
            // Data holds the rows the panel last received through SetData, so the edit is applied
            // to that selection.
            var imageList = _imageInfoPanel.Data;
            if (imageList != null && imageList.Count > 0)
            {
                var entites = new List<ImageInfo>();

                for (int i = 0; i < imageList.Count; i++)
                {
                    if (TeltaLix.Function.IsInfoDeleted(imageList[i].Row))
                        continue;

                    long pid;
                    long gid;
                    long iid;
                    // Unlike the other batch methods, a row whose ids do not parse is skipped
                    // entirely rather than sent with id 0.
                    if (!long.TryParse(imageList[i]["src1"].ToString(), out pid)) continue; // 方案id
                    if (!long.TryParse(imageList[i]["src2"].ToString(), out gid)) continue; // 单元id
                    if (!long.TryParse(imageList[i]["imageid"].ToString(), out iid)) continue; // 图片id

                    entites.Add(_controller.TransEntity(pid, gid, iid, values));

                    ModifyImageOnGridView(imageList[i].Row, iid, values);

                    //分批发送数据
                    if (entites.Count < 2000)
                        continue;
                    _controller.UpdateImage(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, entites);
                    entites.Clear();
                }

                //处理剩余批次
                if (entites.Count > 0)
                {
                    _controller.UpdateImage(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, entites);
                    entites.Clear();
                }

                OnInfoChanged(null);
            }

            OnControlLoading(false);
        }

        /// <summary>
        /// Marshals to the UI thread when needed, then applies the values through
        /// ModifyInfoOnGridView and recomputes CheckState.
        /// </summary>
        private void ModifyImageOnGridView(DataRow dr, long id, Dictionary<string, string> values)
        {
            if (InvokeRequired)
                Invoke(new Action<DataRow, long, Dictionary<string, string>>(ModifyImageOnGridView), dr, id, values);
            else
            {
                ModifyInfoOnGridView(dr, values);

                dr["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Image(dr) ? 0 : 1;
                // Only rows with a positive id are marked OpType_Modify; a row with a local id of
                // zero or below keeps its current RowState.
                if (id > 0)
                {
                    dr["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                }
                // EndEdit commits the edits made on the row.
                dr.EndEdit();
            }
        }

        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string name = e.ClickedItem.Name;

            // Matches on the clicked item's Name; separators and unknown names do nothing.
            switch (name)
            {
                case "addMenuItem":
                    BtnAdd_Image_Click(null, null);
                    break;
                case "deleteMenuItem":
                    BtnDel_Image_Click(null, null);
                    break;
                case "enableMenuItem":
                    // Called directly rather than on a worker thread, so this path runs on the UI
                    // thread.
                    EnableSelImageOnGridView(0);
                    break;
                case "pauseMenuItem":
                    EnableSelImageOnGridView(1);
                    break;
                case "revertMenuItem":
                    BtnReject_Image_Click(null, null);
                    break;
                case "selectAllMenuItem":
                    imageGridView.SelectAll();
                    break;
            }
        }

        private void ImageGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            if (view == null || e.CellValue == null) return;

            // Cells of the RowState and CheckState columns keep their icons; every other cell of a
            // row whose RowState text is "3" is drawn with a strikeout font.
            if (e.Column.FieldName != "RowState" && e.Column.FieldName != "CheckState")
            {
                if (string.Equals(view.GetRowCellValue(e.RowHandle, view.Columns["RowState"]).ToString(), "3", StringComparison.OrdinalIgnoreCase))
                    e.Appearance.Font = new Font("微软雅黑", 9.5f, FontStyle.Strikeout);
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed, then gives the panel the DataRowViews behind the
        /// selected handles, or null when nothing is selected.
        /// </summary>
        private void RefreshImageInfoControl()
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(RefreshImageInfoControl));
            else
            {
                bool isChanged = false;
                List<DataRowView> selectedRows = null;
                int[] selIndex = imageGridView.GetSelectedRows();

                if (selIndex != null && selIndex.Length > 0)
                {
                    selectedRows = new List<DataRowView>();
                    for (int i = 0; i < selIndex.Length; i++)
                    {
                        var dr = imageGridView.GetRow(selIndex[i]) as DataRowView;
                        // Rows that are not DataRowView are not added to the list.
                        if (dr != null && (!isChanged && !TeltaLix.Function.IsInfoDeleted(dr.Row)))
                            isChanged = true;
                        // Handles whose row is not a DataRowView, such as group rows, are not
                        // passed to the panel.
                        if (dr != null)
                            selectedRows.Add(dr);
                    }
                }

                _imageInfoPanel.SetData(selectedRows);
            }
        }

        private void ImageGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The base class decides from the new focus whether the selection is cleared.
            IfTriggerClearSelection(sender as GridView);
        }

        /// <summary>
        /// Only the left button starts a drag selection; other buttons leave the flag unchanged.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _isMouseDown = true;
            }
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            _startRowHandle = -1;
            _currentRowHandle = -1;
            _isMouseDown = false;
            _isSetStartRow = false;
        }

        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            var currentView = sender as GridView;

            if (_isMouseDown)
            {
                if (currentView == null) return;

                // The anchor is the first row the pointer is over while moving, not the row where
                // the press happened.
                GridHitInfo info = currentView.CalcHitInfo(e.X, e.Y);

                if (info.InRow)
                {
                    if (!_isSetStartRow)
                    {
                        _startRowHandle = info.RowHandle;
                        _isSetStartRow = true;
                    }
                    else
                    {
                        int currentRowHandle = info.RowHandle;
                        // Selection is redone only when the hovered row changes; dragging from row
                        // 2 to row 5 selects 2 to 5, and moving back to 4 leaves 2 to 4.
                        if (_currentRowHandle != currentRowHandle)
                        {
                            _currentRowHandle = currentRowHandle;
                            SelectRows(currentView, _startRowHandle, _currentRowHandle);
                        }
                    }
                }
            }
        }

        private void SelectRows(GridView currentView, int startRow, int endRow)
        {
            // Negative handles, whether unset (-1) or group rows, leave the selection untouched.
            if (startRow > -1 && endRow > -1)
            {
                currentView.BeginSelection();
                currentView.ClearSelection();
                currentView.SelectRange(startRow, endRow);
                currentView.EndSelection();
            }
        }

        private void ImageGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // A double-click on a des1 cell raises the plan level with src1, and one on a des2
            // cell raises the group level with src2.
            if (e.Clicks == 2)
            {
                var id = 0;
                var dr = imageGridView.GetFocusedRow() as DataRowView;
                if (dr != null)
                {
                    string tempId = null;
                    if (string.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
                    {
                        id = BaseGlobalData.GetInstance().Level_Plan;
                        tempId = dr["src1"].ToString();
                    }
                    else if ((string.Equals(e.Column.FieldName, "des2", StringComparison.OrdinalIgnoreCase)))
                    {
                        id = BaseGlobalData.GetInstance().Level_Group;
                        tempId = dr["src2"].ToString();
                    }
                    long groupId;
                    // For other columns tempId stays null, TryParse fails and nothing is raised;
                    // an unparsable id also raises nothing.
                    if (long.TryParse(tempId, out groupId))
                        OnGridColDoubleClicked(id, groupId);
                }
            }
        }

        private void ImageGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Fills the unbound Image column by loading the file named in imgurl whenever the grid
            // asks for the cell value.
            if (e.Column.FieldName == "Image" && e.IsGetData)
            {
                var drView = e.Row as DataRowView;
                if (drView != null)
                {
                    string path = drView.Row["imgurl"].ToString();
                    if (!string.IsNullOrEmpty(path))
                    {
                        System.Drawing.Image img = null;
                        System.Drawing.Image retImg = null;
                        try
                        {
                            img = System.Drawing.Image.FromFile(path);
                            // Copying into a new Bitmap and disposing the loaded image releases
                            // the file, which Image.FromFile keeps open until disposal.
                            retImg = new Bitmap(img);
                            img.Dispose();
                        }
                        catch
                        {
                        }
                        // If loading fails the exception is swallowed and the cell receives null,
                        // so it shows no picture.
                        e.Value = retImg;
                    }
                }
            }
        }

        #endregion
    }
}
