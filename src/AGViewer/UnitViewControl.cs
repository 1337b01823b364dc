/*
 * Shows the account's unit rows in a DevExpress grid with a toolbar, a context menu, a search box
 * and an info panel, and keeps the local unit table, the navigation tree and the server in step.
 * Each user action (add, delete, restore, enable or pause, price setting, edits in the info panel)
 * first changes rows of BaseGlobalData's UnitTable and marks their RowState and CheckState
 * columns. It then raises InfoChanged events so the tree can follow, and last starts a worker
 * thread that passes the collected UnitInfo list to UnitController. DataBinding has to run before
 * Filter, Find, RefreshDataByColName, DeleteDataRowByFilter and the delete and restore handlers,
 * since they read unitDataView. MediaChanged has to run before anything that touches unitinfoPnl.
 * Selection changes reach the info panel through RefreshUnitInfoControl, and the mouse handlers
 * add drag-to-select ranges.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Threading;
using AGBaseEntity;
using JaldaTix;
using TeltaLix;
using TeltaLix.Editor;
using JaldaTix.Controls;
using JaldaTix.Tools;
using NorraTor.Function;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AGViewer
{
    public partial class UnitViewControl : BaseViewControl
    {
        #region 变量

        /// <summary>
        /// View over UnitTable made by DataBinding; null before that and after Clear. Filter puts
        /// its RowFilter here, while Find's text filter lives on the grid view instead.
        /// </summary>
        DataView unitDataView = null;

        /// <summary>
        /// Option from the last accepted price dialog; Function.GetTargetPrice reads it for every
        /// selected row.
        /// </summary>
        SetPriceOption _setPriceOption = null;

        /// <summary>
        /// Every server call goes through this controller: directly on the UI thread when a unit is
        /// added, and from worker threads for the batch operations.
        /// </summary>
        UnitController unitController = new UnitController();

        /// <summary>
        /// Info panel instance created by reflection in MediaChanged; null until that has run.
        /// </summary>
        BaseInfoPnl unitinfoPnl = null;

        /// <summary>
        /// Drag-selection state: set on a left button press and cleared, with the three fields
        /// below, on any mouse release.
        /// </summary>
        bool _isMouseDown = false;

        bool _isSetStartRow = false;

        /// <summary>
        /// Anchor row of the drag and the row the selection last ended at; -1 means not yet set.
        /// </summary>
        int _startRowHandle = -1;

        int _currentRowHandle = -1;

        #endregion //变量

        #region 构造函数等

        public UnitViewControl()
        {
            InitializeComponent();

            // The designer text holds a {0} placeholder that is filled with the configured unit
            // name here; this runs once, because after formatting the placeholder is gone.
            addGroupMenuItem.Text = string.Format(addGroupMenuItem.Text, BaseGlobalData.GetInstance().AGUIConfig.UnitName);        

            SetGridViewColumnFilter(unitGridView);
        }

        /// <summary>
        /// 清除列表的数据源及界面上文本框显示的数据
        /// </summary>
        public void Clear()
        {
            //----------------------------------------------------
            //当筛选条件从有值变成无值时，会引起下面这行代码
            //会异常，所以将其设置为空
            unitDataView = null;
            //下面这行代码是为了真正刷新源，
            //先清除GridView上设置的筛选条件
            unitGridView.FindFilterText = null;
            //然后清除数据源(这个时候不影响数据View上的筛选条件)
            unitGridControl.DataSource = null;
            //---------------------------------------------------
            if (unitinfoPnl != null)
                unitinfoPnl.SetData(null);
            // The search box fires EditValueChanged in buffered mode with a 500 ms delay, so
            // clearing it can later run SearchButtonEdit_EditValueChanged and Find with empty
            // text.
            searchButtonEdit.EditValue = null;
        }

        /// <summary>
        /// Reloads the grid layout and swaps in the info panel type named by the current SE
        /// settings; any exception is logged and the rest of the steps are skipped.
        /// </summary>
        public void MediaChanged()                 
        {
            try
            {
                // One settings object supplies both the layout file name and the assembly and type
                // name of the info panel.
                EditorSettings editorSettings = BaseGlobalData.GetInstance().CurrentSEInfo.UnitViewSettings;
                //unit的layout
                System.IO.Stream layoutStrea = CALNOLIO.AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, editorSettings.GridLayoutFileName);
                unitGridView.RestoreLayoutFromStream(layoutStrea, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                // The find text set by Find is matched only against des2, the unit name column
                // that BtnAdd_Unit_Click fills.
                unitGridView.OptionsFind.FindFilterColumns = "des2";
                // The stream is closed once the layout has been read from it.
                layoutStrea.Close();

                //因为在一开始BaseInfoPnl是通过ascx指定的，
                //所以内部所有的控件均已经产生，所以在资源释放的时候无法
                //释放，现在通过反射怎决此问题
                if (unitinfoPnl != null)
                    unitinfoPnl.Visible = false;
                // The old panel is hidden and detached before the new one is built, so
                // backgroundPnl holds one panel at a time.
                backgroundPnl.Controls.Remove(unitinfoPnl);                
                // The assembly file is looked up next to the executable; for example an
                // AssemblyName of X.dll becomes StartupPath\X.dll.
                string path = Application.StartupPath + @"\" + editorSettings.InfoPanelSettings.AssemblyName;
                // CreateInstance is called with ignoreCase true; the as-cast yields null when the
                // type is not a BaseInfoPnl, the next line then throws, and the catch logs it with
                // unitinfoPnl left null.
                unitinfoPnl = System.Reflection.Assembly.LoadFrom(path).
                    CreateInstance(editorSettings.InfoPanelSettings.InstanceName, true) as
                    BaseInfoPnl;
                // backgroundPnl is docked to the bottom, so taking the panel's height here shrinks
                // the grid, which fills the remaining space.
                backgroundPnl.Height = unitinfoPnl.Height;
                unitinfoPnl.HideWarning();
                backgroundPnl.Controls.Add(unitinfoPnl);
                unitinfoPnl.Dock = DockStyle.Fill;
                unitinfoPnl.Name = "unitinfoPnl";
                // Edits made in the panel come back through UnitInfoPnl_InfoChanged, which applies
                // them to the selected rows.
                unitinfoPnl.InfoChanged += new InfoChangedEventHandler(UnitInfoPnl_InfoChanged);
                unitinfoPnl.Visible = true;
            }
            catch(Exception e)
            {
                CLLog.Error(string.Format("执行UnitViewControl.Update方法时出现问题，问题原因为：{0}", e.Message), e);
            }
        }

        /// <summary>
        /// Read at each use, so a worker thread gets the media id that is current when it runs, not
        /// when the action began.
        /// </summary>
        private int CurMediaId
        {
            get
            {
                return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId;
            }
        }

        #endregion //构造函数等

        #region 其它方法

        /// <summary>
        /// Uses DataTable.Select on the whole table, so rows hidden by RowFilter or the find text
        /// change too; for example field des1, value "A", filter "src1 = 5" renames des1 on every
        /// row with src1 5. The string is converted to the column's type on assignment.
        /// </summary>
        public void RefreshDataByColName(string fieldName, string value, string filter)
        {
            DataRow[] rs = unitDataView.Table.Select(filter);
            if (rs != null && rs.Length > 0)
            {
                foreach (DataRow r in rs)
                {
                    r[fieldName] = value;
                }
            }
        }

        /// <summary>
        /// 获得列表目前的数据源的总个数
        /// </summary>
        /// <returns></returns>
        public override int DataCount()
        {
            // Counts rows left after RowFilter and the find text, which is how Filter and Find
            // detect an empty result.
            return unitGridView.DataRowCount;
        }

        /// <summary>
        /// 看数据源中是否存在错误行(字段类型有错误，缺少列，类型错误等)
        /// </summary>
        /// <returns></returns>
        public override bool IfDataViewExistIncorrectRow()
        {
            return IfDataViewExistIncorrectRow(unitDataView);
        }

        /// <summary>
        /// 刷新GridView
        /// </summary>
        public override void RefreshData()
        {
            unitGridView.RefreshData();
        }

        /// <summary>
        /// 对待于启用或是暂停的单元进行更新操作
        /// </summary>
        /// <param name="o"></param>
        private void DoBatchEnableGroup(Object o)
        {
            // Worker-thread entry for enable and pause; anything other than a non-empty
            // List<UnitInfo> skips both the server call and the loading toggle.
            List<UnitInfo> unitInfoList = o as List<UnitInfo>;
            if (unitInfoList != null && unitInfoList.Count > 0)
            {
                // The loading state brackets the server call and is raised from the worker thread.
                OnControlLoading(true);
                unitController.UpdateUnit(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, unitInfoList);
                OnControlLoading(false);
            }
        }

        /// <summary>
        /// Builds a group-level event carrying the given field dictionary; delete and restore
        /// events are built here or by the overload below.
        /// </summary>
        private InfoChangedEventArgs getInfoChangeEveArg(int opType, long parentId, long id, Dictionary<string, string> info)
        {
            InfoChangedEventArgs eventArgs = new InfoChangedEventArgs();
            eventArgs.OpType = opType;
            eventArgs.Level = BaseGlobalData.GetInstance().Level_Group;
            eventArgs.ParentID = parentId;
            eventArgs.ID = id;
            eventArgs.Info = info;
            return eventArgs;
        }

        /// <summary>
        /// Single-field variant: Info is filled only when colName is not null, so delete events
        /// leave it unset.
        /// </summary>
        private InfoChangedEventArgs getInfoChangeEveArg(int opType, long parentId, long id, string colName, string colValue)
        {
            InfoChangedEventArgs eventArgs = new InfoChangedEventArgs();
            eventArgs.OpType = opType;
            eventArgs.Level = BaseGlobalData.GetInstance().Level_Group;
            eventArgs.ParentID = parentId;
            eventArgs.ID = id;
            if (colName != null)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add(colName, colValue);
                eventArgs.Info = dic;
            }
            return eventArgs;
        }

        /// <summary>
        /// 通过修改数据源是需要修改对应的树节点
        /// </summary>
        /// <param name="eventArgsList"></param>
        private void ModifyUnitNode(List<InfoChangedEventArgs> eventArgsList)
        {
            OnInfoChanged(eventArgsList);
        }

        /// <summary>
        /// Announces one new group-level node under plan src1, carrying the unit name so the tree
        /// can label it.
        /// </summary>
        private void AddUnitNode(long src1, long src2, string des2)
        {
            InfoChangedEventArgs eventArg = new InfoChangedEventArgs();
            Dictionary<string, string> info = new Dictionary<string, string>();
            info.Add("des2", des2);
            eventArg.OpType = BaseGlobalData.GetInstance().OpType_Add;
            eventArg.ParentID = src1;
            eventArg.ID = src2;
            eventArg.Info = info;
            eventArg.Level = BaseGlobalData.GetInstance().Level_Group;
            OnInfoChanged(new List<InfoChangedEventArgs>() { eventArg });
        }

        /// <summary>
        /// 批量修改时的回掉函数
        /// </summary>
        /// <param name="o"></param>
        private void DoBatchUnitInfoChanged(Object o)
        {
            // Worker entry for price-set and panel edits; unlike the enable path it calls
            // UpdateUnit whatever the list's size.
            List<UnitInfo> unitInfoList = o as List<UnitInfo>;
            OnControlLoading(true);
            unitController.UpdateUnit(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, unitInfoList);
            OnControlLoading(false);
        }

        /// <summary>
        /// 批量删除时的回去函数
        /// </summary>
        /// <param name="o"></param>
        private void DoBatchDeleteGroup(Object o)
        {
            // Expects the ArrayList built by BtnDel_Unit_Click: index 0 the account name captured
            // at click time, index 1 the UnitInfo list.
            ArrayList threadArgs = o as ArrayList;
            string accname = threadArgs[0].ToString();
            List<UnitInfo> unitInfoList = threadArgs[1] as List<UnitInfo>;
            if (unitInfoList != null && unitInfoList.Count > 0)
            {
                OnControlLoading(true);
                unitController.DeleteUnit(CurMediaId, accname, unitInfoList);
                OnControlLoading(false);
            }
        }

        /// <summary>
        /// 批量还原时的回调函数
        /// </summary>
        /// <param name="o"></param>
        private void DoBatchRejectGroup(Object o)
        {
            // Same argument layout as the delete entry, built by BtnReject_Unit_Click.
            ArrayList threadArgs = o as ArrayList;
            string accname = threadArgs[0].ToString();
            List<UnitInfo> unitInfoList = threadArgs[1] as List<UnitInfo>;
            if (unitInfoList != null && unitInfoList.Count > 0)
            {
                OnControlLoading(true);
                unitController.RestoreUnit(CurMediaId, accname, unitInfoList);
                OnControlLoading(false);
            }
        }
        #endregion //其它方法

        #region 各控件(GridView,NavigatorGroup等)的事件

        #region DevExpress.XtraGrid.Views.Grid.GridView

        private void UnitGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Every selection change pushes the selected rows into the info panel.
            RefreshUnitInfoControl();
        }

        private void UnitGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;
            // A DBNull cell still passes this check with empty display text, so the zero defaults
            // below can apply to it.
            if (gridView == null || e.CellValue == null)
                return;

            // RowState and CheckState are image columns and keep their default drawing.
            if (e.Column.FieldName != "RowState" && e.Column.FieldName != "CheckState")
            {
                //设置显示删除状态的字体
                if (String.Equals(gridView.GetRowCellValue(e.RowHandle, gridView.Columns["RowState"]).ToString(),
                    "3", StringComparison.OrdinalIgnoreCase))
                {
                    // A RowState of 3 is the designer's cmbRowState value shown with the deletion
                    // image; such rows are struck through in the grid's row font.
                    e.Appearance.Font = new Font("微软雅黑", 9.5f, FontStyle.Strikeout);
                }

                // Prefix matches, so any column whose name starts with clicks or views shows 0
                // instead of blank.
                if (e.Column.FieldName.StartsWith("clicks", StringComparison.OrdinalIgnoreCase) ||
                    e.Column.FieldName.StartsWith("views", StringComparison.OrdinalIgnoreCase))
                {
                    if (String.IsNullOrEmpty(e.DisplayText))
                        e.DisplayText = "0";
                }
                else if (e.Column.FieldName.StartsWith("totalcost", StringComparison.OrdinalIgnoreCase) ||
                    e.Column.FieldName.StartsWith("clickprice", StringComparison.OrdinalIgnoreCase))
                {
                    if (String.IsNullOrEmpty(e.DisplayText))
                        e.DisplayText = "0.00";                    
                }
                else if (e.Column.FieldName.StartsWith("clickrate", StringComparison.OrdinalIgnoreCase))
                {
                    if (String.IsNullOrEmpty(e.DisplayText))
                        e.DisplayText = "0.00%";
                }
                else if (e.Column.FieldName == "negativeWords")
                {
                    // The cell's own value is replaced by text built from the whole row by
                    // GetNGWords.
                    DataRow row = unitGridView.GetDataRow(e.RowHandle);
                    e.DisplayText = AGEditorUtility.GetInstance().GetNGWords(row);
                }
            }
        }
        #endregion

        #region ContextMenu

        private void ContextMenuStrip_U_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatch goes by the item Name set in the designer; an item whose Name is changed no
            // longer matches any case.
            switch (e.ClickedItem.Name)
            {
                case "addGroupMenuItem":
                    // The button handlers ignore sender and event args, so null is passed for
                    // both.
                    BtnAdd_Unit_Click(null, null);
                    break;
                case "delGroupMenuItem":
                    BtnDel_Unit_Click(null, null);
                    break;
                case "enableGroupMenuItem":
                    // 0 and 1 are the cmbPause values for enabled and paused.
                    EnableSelUnitOnGridView(0);
                    break;
                case "pauseGroupMenuItem":
                    EnableSelUnitOnGridView(1);
                    break;
                case "revertGroupMenuItem":
                    BtnReject_Unit_Click(null, null);
                    break;
                case "selAllGroupMenuItem":
                    this.unitGridView.SelectAll();
                    break;
            }
        }
        #endregion

        #region 按钮加载事件
        /// <summary>
        /// 单元启用
        /// </summary>
        private void BtnEnable_Unit_Click(object sender, EventArgs e)
        {
            EnableSelUnitOnGridView(0);
        }

        /// <summary>
        /// 单元暂停
        /// </summary>
        private void BtnPause_Unit_Click(object sender, EventArgs e)
        {
            EnableSelUnitOnGridView(1);
        }

        #endregion

        #region 筛选查找
        /// <summary>
        /// 通过筛选条件来对列表进行过滤
        /// </summary>
        /// <param name="condition"></param>
        public override void Filter(string condition)
        {
            // DataView expression syntax applies; unitDataView must already be bound by
            // DataBinding.
            unitDataView.RowFilter = condition;

            // With no rows left nothing is selected, so only the panel's warning is hidden.
            if (0 == DataCount())
            {
                unitinfoPnl.HideWarning();
            }
            else
            {
                //如果等于0时这里会报一个异常：遇到一个可能不是Column的Column!
                //这里之所以不加以下的判断是因为GridControl会ClearSelection
                //这是无法避免的，所以这里重新设置第一行为选中行，为了在设置unitinfoPnl
                //的值时当前选中的单元格的列不会出异常
                //-------------------------------
                //这里直接设置为优化显示
                if(IsGridViewSelFirstRowOnly(unitGridView))
                {
                    // Resetting the selection to the first row would change nothing and raise no
                    // SelectionChanged, so the panel is refreshed directly.
                    RefreshUnitInfoControl();
                }
                else
                {
                    // The batch ends with a single SelectionChanged, which refreshes the panel
                    // with the first row.
                    unitGridView.BeginSelection();
                    unitGridView.ClearSelection();
                    unitGridView.SelectRow(0);
                    unitGridView.EndSelection();
                }
            }
            // Add is offered only below level 2; BtnAdd_Unit_Click can place a unit only from a
            // level 0 node (asking for a plan) or a level 1 node (the plan itself).
            if (BaseGlobalData.GetInstance().CurTreeListNode.Level == 2)
            {
                btnAdd.Enabled = false;
                addGroupMenuItem.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
                addGroupMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// 通过输入的内容
        /// </summary>
        /// <param name="text"></param>
        public void Find(string text)
        {
            // Same follow-up as Filter, but the text filter is applied on the grid view and
            // searched in des2.
            unitGridView.FindFilterText = text;

            if (0 == DataCount())
            {
                unitinfoPnl.HideWarning();
            }
            else
            {
                //如果等于0时这里会报一个异常。
                //这里之所以不加以下的判断是因为GridControl会ClearSelection
                //这是无法避免的，所以这里重新设置第一行为选中行，为了在设置unitinfoPnl
                //的值时当前选中的单元格的列不会出异常
                if (IsGridViewSelFirstRowOnly(unitGridView))
                {
                    RefreshUnitInfoControl();
                }
                else
                {
                    unitGridView.BeginSelection();
                    unitGridView.ClearSelection();
                    unitGridView.SelectRow(0);
                    unitGridView.EndSelection();
                }
            }
            if (BaseGlobalData.GetInstance().CurTreeListNode.Level == 2)
            {
                btnAdd.Enabled = false;
                addGroupMenuItem.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
                addGroupMenuItem.Enabled = true;
            }
        }

        #endregion

        #region 数据绑定
        /// <summary>
        /// 绑定数据源
        /// </summary>
        public override void DataBinding()
        {
            // A new view is made on each call, so a RowFilter set earlier by Filter is dropped,
            // while the grid's find text stays.
            unitDataView = new DataView(BaseGlobalData.GetInstance().UnitTable);
            unitGridControl.DataSource = unitDataView;
        }
        #endregion

        #region 按钮点击事件
        /// <summary>
        /// 批量设置出价
        /// </summary>
        private void BtnPriceSet_Group_Click(object sender, EventArgs e)
        {
            // Price-set: applies the dialog's option to every selected, non-deleted row, marks
            // saved rows modified and sends the new prices to the server in the background.
            FrmGroupPriceSet frmPriceSet = new FrmGroupPriceSet();
            if (frmPriceSet.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    _setPriceOption = frmPriceSet.Option;
                    
                    OnControlLoading(true);
                    // Brackets the row edits so selection events are batched until EndSelection.
                    unitGridView.BeginSelection();
                    //这里如果不ClearSelection的话，可以全选后，这里可以得到GridView
                    //中所有的数据行，全选是通过GridView.SelectRow方法进行设置，这时
                    //得到的Rows就是数据源中的行
                    //获得选中的行对应的DataRow
                    List<DataRow> selUnitRow = GetSelectedDataRows(unitGridView);
                    Dictionary<string, string> info = new Dictionary<string, string>();
                    List<UnitInfo> unitInfoList = new List<UnitInfo>();
                    List<string> incorrectRow = new List<string>();
                    UnitInfo unitInfo = new UnitInfo();
                    long src1 = 0, src2 = 0;
                    double oldMaxPrice, newMaxPrice;
                    foreach (DataRow r in selUnitRow)
                    {
                        // Rows already marked deleted keep their price and are not sent.
                        if (Function.IsInfoDeleted(r))
                            continue;

                        long.TryParse(r["src1"].ToString(), out src1);
                        long.TryParse(r["src2"].ToString(), out src2);

                        // A DBNull maxPrice is parsed from an empty string and stays 0.
                        oldMaxPrice = 0u;
                        //这里需要转换，比如计算机端出价为4得到的转化为移动端出价为0.2，因为之前我通过
                        //DataRowView获得移动端的出价，结果报出错了
                        double.TryParse(!r.IsNull("maxPrice") ?
                            r["maxPrice"].ToString() : string.Empty, out oldMaxPrice);
                        // The target price is computed from the row ids, the old price and the
                        // chosen option.
                        newMaxPrice = Function.GetTargetPrice(src1, src2, oldMaxPrice, _setPriceOption);

                        info = new Dictionary<string, string>();
                        // The server value is formatted to two decimals, for example 1.5 becomes
                        // "1.50", while the row below keeps the unrounded double.
                        info.Add("maxPrice", newMaxPrice.ToString("F2"));
                        // The entity carries only the maxPrice change for this unit.
                        unitInfo = unitController.TransEntity(src1, src2, info);
                        unitInfoList.Add(unitInfo);

                        //必须放在addUnitToList之后
                        r["maxPrice"] = newMaxPrice;//这时Price存的是计算机出价，注意，不要引起错误
                        // CheckState is 1 when the row passes CheckInputInfo_Group and 0
                        // otherwise; incorrectRow collects across all rows.
                        r["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Group(r, ref incorrectRow) ? 1 : 0;
                        //----------------------------------------------------------------------
                        //设置编辑状态
                        if (src2 > 0)
                        {
                            // Only rows with a positive src2 are marked modified; new rows carry
                            // the negative ids handed out by BtnAdd_Unit_Click and keep their add
                            // state.
                            r["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                        }                        
                    }
                    unitGridView.EndSelection();

                    RefreshUnitInfoControl();
                    // The table change is announced before the loading state is cleared and the
                    // server update starts.
                    OnInfoChanged(null);
                    OnControlLoading(false);

                    Cursor.Current = Cursors.Default;

                    // The server update runs on its own thread after all UI work is done.
                    Thread thread = new Thread(new ParameterizedThreadStart(DoBatchUnitInfoChanged));
                    thread.Start(unitInfoList);
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// 添加单元
        /// </summary>
        private void BtnAdd_Unit_Click(object sender, EventArgs e)
        {
            try
            {
                BaseGlobalData bd = BaseGlobalData.GetInstance();
                long src1 = 0;
                long src2 = 0;
                string planDes = String.Empty;
                TreeListNode curNode = bd.CurTreeListNode;                
                // At level 0 the user picks the plan in a dialog; only plans are offered, no
                // groups.
                if (curNode.Level == 0)
                {
                    FrmSpecifyParent sp = new FrmSpecifyParent();
                    sp.DvPlan = new DataView(bd.PlanTable);
                    sp.DvGroup = null;
                    if (sp.ShowDialog() == DialogResult.OK)
                    {
                        src1 = sp.PlanID;
                        planDes = sp.Plan;
                    }
                }
                else if (curNode.Level == 1)
                {
                    // At level 1 the node itself is the plan, so its NodeId and Des are used
                    // directly.
                    src1 = (long)curNode.GetValue("NodeId");
                    planDes = (string)curNode.GetValue("Des");
                }

                // A cancelled dialog, or a node at any other level, leaves src1 at 0 and nothing
                // is added.
                if (src1 == 0)
                    return;

                // New units get decreasing negative ids, for example CurLowestID -3 becomes -4 and
                // the name is the unit name followed by -4; the src2 > 0 checks elsewhere tell
                // them apart from saved units.
                bd.CurLowestID--;
                src2 = bd.CurLowestID;
                string des2 = TeltaLix.BaseGlobalData.GetInstance().AGUIConfig.UnitName + src2.ToString();
                DataRow unitRow = bd.UnitTable.NewRow();
                unitRow["src1"] = src1;
                unitRow["src2"] = src2;
                unitRow["des1"] = planDes;
                unitRow["des2"] = des2;
                unitRow["pause"] = 0;
                // Negative words start as the "未设置" placeholder text.
                unitRow["ngWords"] = "未设置";
                unitRow["RowState"] = bd.OpType_Add;
                unitRow["maxPrice"] = TeltaLix.BaseAppSetting.GetInstance().DefaultMaxPrice;
                // The unit takes over the device setting of its plan.
                unitRow["device"] = GetPlanDevice(bd.PlanTable, src1);
                List<string> incorrectRow = null;                
                bd.UnitTable.Rows.Add(unitRow);
                // CheckState is computed after the row is in the table.
                unitRow["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Group(unitRow, ref incorrectRow) ? 1 : 0;

                //修改树节点
                AddUnitNode(src1, src2, des2);

                //将该计划的UnitTable显示出来
                TreeList treeList = bd.CurTreeListNode.TreeList;
                // Focusing the plan's tree node makes the grid show that plan's units before the
                // new row is looked up.
                treeList.FocusedNode = treeList.FindNodeByFieldValue("NodeId", src1);

                unitGridView.BeginSelection();
                unitGridView.ClearSelection(); 
                // The new row is found by its src2 and becomes the only selected and focused row.
                unitGridView.FocusedRowHandle =
                unitGridView.LocateByValue("src2", src2);
                unitGridView.SelectRow(unitGridView.FocusedRowHandle);
                unitGridView.EndSelection();

                // The server receives the same fields that were written into the row, except
                // ngWords, device and the state columns.
                Dictionary<string, string> info = new Dictionary<string, string>();
                info.Add("src1", src1.ToString());
                info.Add("src2", src2.ToString());
                info.Add("des1", planDes);
                info.Add("des2", des2);
                info.Add("pause", ("0"));
                info.Add("maxPrice", BaseAppSetting.GetInstance().DefaultMaxPrice.ToString());

                UnitInfo unitInfo = unitController.TransEntity(src1, src2, info);
                // Unlike the batch actions, the add is sent synchronously on the UI thread.
                unitController.AddUnit(CurMediaId, bd.CurrentAccountInfo.Accname, unitInfo);               
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除单元
        /// </summary>
        private void BtnDel_Unit_Click(object sender, EventArgs e)
        {
            // The account name is captured here and handed to the worker thread with the list.
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            Cursor.Current = Cursors.WaitCursor;

            List<DataRow> selUnitRow = GetSelectedDataRows(unitGridView);
            if (selUnitRow == null || selUnitRow.Count == 0)
                return;

            unitGridView.BeginSelection();
            List<UnitInfo> unitInfoList = new List<UnitInfo>();
            List<string> accHashSet = new List<string>();
            List<InfoChangedEventArgs> eventArgsList = new List<InfoChangedEventArgs>();

            int dataCount = unitDataView.Count;
            int delDataCount = selUnitRow.Count;
            int numberDataNotDelete = 0;
            bool isSelAllDataWillBeDel = false;
            long src1;
            long src2;
            UnitInfo unitInfo = null;
            foreach (DataRow r in selUnitRow)
            {
                // Rows already marked deleted are skipped and not sent again.
                if (r["RowState"].ToString() ==
                    BaseGlobalData.GetInstance().OpType_Del.ToString())
                    continue;

                src1 = 0;
                src2 = 0;
                long.TryParse(r["src1"].ToString(), out src1);
                long.TryParse(r["src2"].ToString(), out src2);
                // Each deletion raises one tree event without field info.
                accHashSet.Add(String.Format("{0}_{1}", src1, src2));
                eventArgsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Del,
                    src1, src2, null, null));
                // An Added row is dropped from the table by RejectChanges; a saved row stays
                // visible with RowState set to the delete marker, and both kinds are sent to the
                // server.
                if (r.RowState == DataRowState.Added)
                {
                    ++numberDataNotDelete;
                    r.RejectChanges();
                }
                else //由Modify,UnModify状态进行转换
                {
                    r["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                    //有时候会抛出一个状态异常，状态为Deleted
                    //MD文档上说：这是因为编辑状态已经被取消了
                    //解决办法：就是将该行的RejectChanges()方法也调用一次
                    //如果不调用此方法时，如果修改一行，再删除修改后的行时，没有
                    //修改标识这是由CancelEdit引起的,MD文档上没有这个方法               
                    r.EndEdit();
                }
                unitInfo = unitController.TransEntity(src1, src2, null);
                unitInfoList.Add(unitInfo);                
            }
            //这种情况一般是删除的都是新添加的才有这种情况，但是index是marked
            if (numberDataNotDelete == 0)
                isSelAllDataWillBeDel = true;
            else if (numberDataNotDelete == delDataCount)
            {
                if (numberDataNotDelete < dataCount)
                    unitGridView.SelectRow(unitGridView.FocusedRowHandle);
            }
            unitGridView.EndSelection();
            if (isSelAllDataWillBeDel)
                RefreshUnitInfoControl();

            // The tree gets one delete event per row before the server call starts.
            ModifyUnitNode(eventArgsList);

            Cursor.Current = Cursors.Default;

            // The worker receives accname and the list in one ArrayList, as DoBatchDeleteGroup
            // expects.
            Thread thread = new Thread(new ParameterizedThreadStart(DoBatchDeleteGroup));
            ArrayList threadArgs = new ArrayList();
            threadArgs.Add(accname);
            threadArgs.Add(unitInfoList);
            thread.Start(threadArgs);
        }

        /// <summary>
        /// 还原单元
        /// </summary>
        private void BtnReject_Unit_Click(object sender, EventArgs e)
        {
            string accname = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname; ;
            Cursor.Current = Cursors.WaitCursor;
            //得到选择的行对应的UnitTable中的DataRow的数据
            List<DataRow> selUnitRow = GetSelectedDataRows(unitGridView);     
            if (selUnitRow == null || selUnitRow.Count == 0)
                return;

            List<UnitInfo> unitInfoList = new List<UnitInfo>();
            UnitInfo unitInfo = null;
            long src1 = 0, src2 = 0;
            unitGridView.BeginSelection();
            List<string> incorrectRow = new List<string>();
            List<InfoChangedEventArgs> eventArgsList = new List<InfoChangedEventArgs>();
            int dataCount = unitDataView.Count;
            int revertDataCount = selUnitRow.Count;
            int numberDataNotReject = 0;
            Dictionary<string, string> info = null;
            // Every selected row is sent to the server, whether or not it holds local changes.
            foreach (DataRow r in selUnitRow)
            {
                src1 = 0; src2 = 0;
                long.TryParse(r["src1"].ToString(), out src1);
                long.TryParse(r["src2"].ToString(), out src2);
                unitInfo = unitController.TransEntity(src1, src2, null);
                unitInfoList.Add(unitInfo);
                // A new row is dropped from the table by RejectChanges, so its tree event carries
                // no field info.
                if (r.RowState == DataRowState.Added)
                {
                    ++numberDataNotReject;
                    r.RejectChanges();
                    eventArgsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Reject,
                        src1, src2, null));
                }
                else
                {
                    //将被删除状态进行转换
                    r.RejectChanges();

                    info = new Dictionary<string, string>();
                    info.Add("pause", r["pause"].ToString());
                    eventArgsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Reject,
                        src1, src2, info));
                }                
            }
            // After new rows vanish, the focused row is selected so the panel has something to
            // show.
            unitGridView.SelectRow(unitGridView.FocusedRowHandle);
            unitGridView.EndSelection();
            RefreshUnitInfoControl();
            OnInfoChanged(null);
            ModifyUnitNode(eventArgsList);
            Cursor.Current = Cursors.Default;

            Thread thread = new Thread(new ParameterizedThreadStart(DoBatchRejectGroup));
            ArrayList threadArgs = new ArrayList();
            threadArgs.Add(accname);
            threadArgs.Add(unitInfoList);
            thread.Start(threadArgs);
        }

        #endregion //按钮点击事件

        #region 单元信息面板
        /// <summary>
        /// 单元信息面板发生改在后的回调函数
        /// </summary>
        /// <param name="values"></param>
        private void UnitInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            // Applies panel edits to every selected, non-deleted row, rechecks each row and sends
            // the same values for each unit to the server.
            if (values == null || values.Count == 0)
                return;

            // These are the rows handed to the panel by the last RefreshUnitInfoControl.
            List<DataRowView> selUnitData = unitinfoPnl.Data;
            //修改缓存数据源后，必须保存保证数据的一致性
            if (selUnitData == null || selUnitData.Count == 0)
                return;

            //刷新GridView显示数据
            List<UnitInfo> unitInfoList = new List<UnitInfo>();
            UnitInfo unitInfo = null;
            long src1 = 0, src2 = 0;
            //设置状态
            List<string> accHashSet = new List<string>();//主要用来更新账户
            List<string> groupHashSet = new List<string>();
            List<InfoChangedEventArgs> eventArgsList = new List<InfoChangedEventArgs>();
            //--------------------------------------------

            int sindex;
            for (sindex = 0; sindex < selUnitData.Count; ++sindex)
            {
                //得到编辑的行。BeginEdit方法会触发RowStateChanged事件
                //此事件会判断当前的行是否有在编辑什么的，
                //如果无的话会发生异常，所以可能会自己的StateChanged事件
                //当然注释掉RowStateChanged事件也行
                if (Function.IsInfoDeleted(selUnitData[sindex].Row))
                    continue;

                // Rows whose ids do not parse are left unchanged and are not sent.
                if (!long.TryParse(selUnitData[sindex]["src1"].ToString(), out src1))
                    continue;
                if (!long.TryParse(selUnitData[sindex]["src2"].ToString(), out src2))
                    continue;
                //根据请求来查找;//原来是在内部直接修改，改成让外部修改，然后来获取
                ModifyInfoOnGridView(selUnitData[sindex].Row, values);
                // Only saved units (positive src2) are marked modified; new units keep their add
                // state.
                if (src2 > 0)
                {
                    selUnitData[sindex]["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    accHashSet.Add(src1.ToString() + "_" + src2.ToString());
                }
                else
                {
                    groupHashSet.Add(string.Format("{0}_{1}", src1, src2));
                }
                // Only des2 and pause changes produce tree events; other fields change just the
                // table and the server.
                if (values.ContainsKey("des2"))
                {
                    eventArgsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify,
                        src1, src2, "des2",
                        values["des2"]));
                }

                if (values.ContainsKey("pause"))
                {
                    eventArgsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify,
                        src1, src2, "pause",
                        values["pause"]));
                }
                
                List<string> incorrectRow = new List<string>();
                bool checkState = AGEditorUtility.GetInstance().CheckInputInfo_Group(selUnitData[sindex].Row, ref incorrectRow);
                selUnitData[sindex]["CheckState"] = checkState ? 1 : 0;
                // Every unit gets an entity built from the same values dictionary.
                unitInfo = unitController.TransEntity(src1, src2, values);
                unitInfoList.Add(unitInfo);
            }
            OnInfoChanged(null);
            //修改树节点
            ModifyUnitNode(eventArgsList);

            Thread thread = new Thread(new ParameterizedThreadStart(DoBatchUnitInfoChanged));
            thread.Start(unitInfoList);
        }
        #endregion //单元信息面板

        #region 内部实现

        /// <summary>
        /// 让选中的单元启用或是暂停
        /// </summary>
        /// <param name="pause"></param>
        private void EnableSelUnitOnGridView(int pause)
        {            
            // Enable (0) or pause (1) for the selected rows; rows already in that state or marked
            // deleted are left out.
            List<DataRow> selUnitRow = GetSelectedDataRows(unitGridView);
            if (selUnitRow == null || selUnitRow.Count == 0)
                return;

            List<UnitInfo> unitInfoList = new List<UnitInfo>();
            //设置状态
            List<string> accHashSet = new List<string>();//主要用来更新账户
            List<InfoChangedEventArgs> eventArgsList = new List<InfoChangedEventArgs>();
            //----------------

            //首先得到报文            
            Dictionary<string, string> info = new Dictionary<string, string>();
            // One dictionary is shared by all entities built in the loop.
            info.Add("pause", pause.ToString());

            long src1 = 0;
            long src2 = 0;
            foreach (DataRow r in selUnitRow)
            {
                if (Function.IsInfoDeleted(r))
                    continue;
                // Example: three rows with pause 0, 1, 1 and a pause request of 1; only the first
                // row is changed and sent.
                if (pause.ToString() == r["pause"].ToString())
                    continue;

                src1 = 0; src2 = 0;
                long.TryParse(r["src1"].ToString(), out src1);
                long.TryParse(r["src2"].ToString(), out src2);
                eventArgsList.Add(getInfoChangeEveArg(
                    BaseGlobalData.GetInstance().OpType_Modify,
                    src1, src2, "pause",
                    pause.ToString()));
                accHashSet.Add(String.Format("{0}_{1}", src1, src2));
                unitInfoList.Add(unitController.TransEntity(src1, src2, info));
                r["pause"] = pause;
                if (src2 > 0)
                {
                    r["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                }
                // EndEdit closes any edit the assignments opened on the row.
                r.EndEdit();
            }
            RefreshUnitInfoControl();
            ModifyUnitNode(eventArgsList);
            //这里采取线程进行更新
            Thread thread = new Thread(new ParameterizedThreadStart(DoBatchEnableGroup));
            // The thread is started even with an empty list; DoBatchEnableGroup then skips the
            // server call.
            thread.Start(unitInfoList);
        }

        /// <summary>
        /// 根据指定的查找条件删除GridControl中对应的数据
        /// 主要是解决右键添加后，在单元删除时单元树右键添加的数据不能立即清除的问题
        /// BaseInfoPnl无法选择，xls加载进来是选中了
        /// </summary>
        /// <param name="filter"></param>
        public void DeleteDataRowByFilter(string filter)
        {
            // The grid is detached while rows are deleted and then bound to the same view again.
            unitGridControl.DataSource = null;
            DataRow[] rows = unitDataView.Table.Select(filter);
            if (rows != null)
            {
                foreach (DataRow dr in rows)
                {
                    // Only Added rows are deleted, and Delete removes such rows from the table
                    // outright; saved rows are kept.
                    if (dr.RowState == DataRowState.Added)
                        dr.Delete();
                }
            }
            unitGridControl.DataSource = unitDataView;
        }

        /// <summary>
        /// 刷新单元属性面板数据
        /// </summary>
        private void RefreshUnitInfoControl()
        {
            bool isAllSelRowDeleted = false; //默认为false，有任意一行的状态不为deleted
            List<DataRowView> unitData = null;
            // Collects the selected rows as DataRowViews and hands them to the panel; handles that
            // give no DataRowView, such as group rows, are skipped.
            int[] selRowUnitHandle = unitGridView.GetSelectedRows();
            if (selRowUnitHandle != null && selRowUnitHandle.Length > 0)
            {
                unitData = new List<DataRowView>();
                DataRowView row = null;
                for (int handle = 0; handle < selRowUnitHandle.Length; ++handle)
                {
                    row = unitGridView.GetRow(selRowUnitHandle[handle]) as DataRowView; 
                    if (row == null)
                        continue;
                    if (!isAllSelRowDeleted && !Function.IsInfoDeleted(row.Row))
                        isAllSelRowDeleted = true;
                    unitData.Add(row);                    
                }
            }
            // With nothing selected the panel receives null.
            unitinfoPnl.SetData(unitData);
        }

        private void UnitGridView_FocusedRowChanged(
            object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            //为了解决选中多行后，切换类型时，直接点击添加按钮时，会有误操作
            IfTriggerClearSelection(unitGridView);
        }

        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a left press arms drag selection.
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

        /// <summary>
        /// The first row hit while dragging becomes the anchor; each later move onto a new row
        /// reselects anchor to current. Example: pressing on row 2 and dragging through 3 to 5
        /// gives the ranges 2–3, 2–4, 2–5.
        /// </summary>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView gv = sender as GridView;
            if (_isMouseDown)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gv.CalcHitInfo(e.X, e.Y);
                if (hitInfo.InRow)
                {
                    if (!_isSetStartRow)
                    {
                        _startRowHandle = hitInfo.RowHandle;
                        _isSetStartRow = true;
                    }
                    else
                    {
                        int rowHandle = hitInfo.RowHandle;
                        if (_currentRowHandle != rowHandle)
                        {
                            _currentRowHandle = rowHandle;
                            SelectRows(gv, _startRowHandle, _currentRowHandle);
                        }
                    }
                }
            }
        }

        private void SelectRows(GridView currentView, int startRow, int endRow)
        {
            // Negative handles, such as the invalid handle or group rows, are ignored.
            if (startRow > -1 && endRow > -1)
            {
                currentView.BeginSelection();
                currentView.ClearSelection();
                currentView.SelectRange(startRow, endRow);
                currentView.EndSelection();
            }
        }

        /// <summary>
        /// 通过对一个单元格的双击事件来切换到状态分页
        /// 当双击计划和单元时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnitGridView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // A double-click on des1 opens the plan level with src1, on des2 the group level with
            // src2; on other columns src stays null, TryParse fails and nothing is raised.
            if (e.Clicks == 2)
            {
                int level = 0;
                DataRowView row = unitGridView.GetFocusedRow() as DataRowView;
                if (row != null)
                {
                    string src = null;
                    if (String.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
                    {
                        level = BaseGlobalData.GetInstance().Level_Plan;
                        src = row["src1"].ToString();
                    }
                    else if (String.Equals(e.Column.FieldName, "des2", StringComparison.OrdinalIgnoreCase))
                    {
                        level = BaseGlobalData.GetInstance().Level_Group;
                        src = row["src2"].ToString();
                    }

                    long src1 = 0;
                    if (long.TryParse(src, out src1))
                        OnGridColDoubleClicked(level, src1);
                }
            }
        }

        #endregion //内部实现

        #region 查找栏事件
        private void SearchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clearing the value also starts the buffered EditValueChanged, which reruns Find with
            // empty text.
            searchButtonEdit.EditValue = null;
            searchButtonEdit.Properties.Buttons[0].Visible = true;
            searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string value = searchButtonEdit.Text;
            // Button 0 is the search glyph and button 1 the clear button; only one of them shows,
            // depending on whether the box has text.
            if (String.IsNullOrEmpty(value))
            {
                searchButtonEdit.Properties.Buttons[0].Visible = true;
                searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                searchButtonEdit.Properties.Buttons[0].Visible = false;
                searchButtonEdit.Properties.Buttons[1].Visible = true;
            }
            // The find text is applied first, then the change is announced.
            Find(value);
            //触发同步
            OnInfoChanged(null);
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #endregion //各控件(GridView,NavigatorGroup等)的事件        

        #region GridView添加筛选
        private void btnPriceFilter_Click(object sender, EventArgs e)
        {
            FrmPriceFilter filter = new FrmPriceFilter("unit");
            if (filter.ShowDialog() == DialogResult.OK)
            {
                string condition = filter.FilterString;
                // Value filter mode makes the filter compare raw maxPrice values rather than
                // display text.
                this.unitGridView.Columns["maxPrice"].FilterMode = DevExpress.XtraGrid.ColumnFilterMode.Value;
                // This filter string is held by the grid view, apart from Filter's RowFilter and
                // Find's text.
                this.unitGridView.ActiveFilterString = condition;
            }
        }

        #endregion //GridView添加筛选
    }
}
