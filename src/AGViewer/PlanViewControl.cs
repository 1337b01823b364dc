/*
 * Lists the current account's plans in a DevExpress grid bound to the shared plan table, with a
 * detail panel loaded from a plug-in assembly and docked below the grid. The toolbar buttons and
 * the context menu add, delete, enable, pause and revert plans. Each action first changes the rows
 * in place, then raises OnInfoChanged with plan-level event args so the tree can follow, and
 * finally hands a list of PlanInfo objects to the lazily built PlanController. Grid selection
 * feeds the panel through RefreshPlanInfoControl, and edits made in the panel come back through
 * PlanInfoPnl_InfoChanged and are applied to the rows the panel holds. DataBinding has to run
 * before Filter, add or delete, because they read planDataView. MediaChanged has to run before
 * anything that reads planinfoPnl.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using TeltaLix.Editor;
using AGBaseEntity;
using JaldaTix;
using JaldaTix.Controls;
using CALNOLIO;
using TeltaLix;
using NorraTor.Function;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;

namespace AGViewer
{
	/// <summary>
	/// Relies on BaseViewControl helpers such as GetSelectedDataRows, ModifyInfoOnGridView,
	/// IfTriggerClearSelection, OnInfoChanged and OnGridColDoubleClicked. It overrides DataBinding,
	/// Filter, RefreshData, DataCount and IfDataViewExistIncorrectRow from that base.
	/// </summary>
	public class PlanViewControl : BaseViewControl
    {
        /// <summary>
        /// Backs the grid. It is null until DataBinding runs and again after Clear.
        /// </summary>
        private DataView planDataView;
        /// <summary>
        /// Detail panel loaded from a plug-in assembly. MediaChanged replaces it, so never keep a
        /// reference to it elsewhere.
        /// </summary>
        private BaseInfoPnl planinfoPnl = null;

        /// <summary>
        /// Backing field for MyController. It stays null until the first action that needs the
        /// controller, and that one instance is then reused for the life of the control.
        /// </summary>
        private PlanController _plancontroller = null;
        /// <summary>
        /// Creates the controller on first use, so it is built only when an action needs it.
        /// </summary>
        private PlanController MyController
        {
            get
            {
                if (_plancontroller == null)
                {
                    _plancontroller = new PlanController();
                }
                return _plancontroller;
            }
        }

        /// <summary>
        /// InitializeComponent has to come first, because SetGridViewColumnFilter works on
        /// planGridView and the designer code is what creates that view.
        /// </summary>
        public PlanViewControl()
        {
            InitializeComponent();
            SetGridViewColumnFilter(planGridView);
        }

        /// <summary>
        /// Switches the grid layout and the detail panel to the settings of the current search
        /// engine. Any exception is logged and swallowed, so a missing layout or plug-in leaves the
        /// previous state in place instead of closing the view.
        /// </summary>
        public void MediaChanged()
        {
            try
            {
                // planpage supplies both the grid layout file name and the assembly and class name
                // of the detail panel used further down.
                EditorSettings planpage = BaseGlobalData.GetInstance().CurrentSEInfo.PlanViewSettings;

                // The layout stream is chosen by the current account's SE value together with the
                // layout file name from the settings.
                System.IO.Stream stream = AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, planpage.GridLayoutFileName);

                // The layout must be restored before the find-filter columns are set, because a
                // full layout restore would overwrite that option.
                planGridView.RestoreLayoutFromStream(stream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                // Limits the find box to the plan name column.
                planGridView.OptionsFind.FindFilterColumns = "des1";
                // Once the layout has been read from the stream, the stream is no longer needed.
                stream.Close();

                // The old panel is hidden and removed before the new one is created, so two panels
                // never share backgroundPnl.
                if (planinfoPnl != null)
                    planinfoPnl.Visible = false;
                // On the first call planinfoPnl is still null at this point, because no panel has
                // been loaded yet.
                backgroundPnl.Controls.Remove(planinfoPnl);

                // The plug-in assembly path is built from the application's startup folder, so
                // AssemblyName is treated as a file name relative to that folder.
                string planpagedll = System.Windows.Forms.Application.StartupPath + "\\" + planpage.InfoPanelSettings.AssemblyName;
                // The class name is matched ignoring case. If the type is missing or does not
                // derive from BaseInfoPnl, the result is null and the next line throws into the
                // catch.
                planinfoPnl = System.Reflection.Assembly.LoadFrom(planpagedll).CreateInstance(planpage.InfoPanelSettings.InstanceName, true) as BaseInfoPnl;
                // Sizes the host to the plug-in's own height before docking it with Fill.
                backgroundPnl.Height = planinfoPnl.Height;
                // The new panel starts with its warning hidden. This is the same state Find and
                // Filter leave it in when the grid has no rows.
                planinfoPnl.HideWarning();

                backgroundPnl.Controls.Add(planinfoPnl);
                // The panel is added to backgroundPnl before Dock is set to Fill, so it fills the
                // host that was just sized to its height.
                planinfoPnl.Dock = System.Windows.Forms.DockStyle.Fill;
                planinfoPnl.Name = "planinfoPnl";
                // Edits made in the new panel reach the grid only through this handler.
                planinfoPnl.InfoChanged += new InfoChangedEventHandler(PlanInfoPnl_InfoChanged);
                // The panel is made visible only after the InfoChanged handler is attached, so any
                // edit the user can make in it already reaches the grid.
                planinfoPnl.Visible = true;
            }
            catch (Exception ex)
            {
                // The exception is logged together with its message, and the method then returns
                // normally to its caller.
                CLLog.Error(string.Format("执行PlanViewControl.Update方法时出现问题，问题原因为：{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Resets the view between accounts: it drops the data, the find text and the panel
        /// contents.
        /// </summary>
        public void Clear()
        {
            // Until DataBinding runs again, planDataView stays null, so Filter and the add and
            // delete handlers depend on that call coming first.
            planDataView = null;
            planGridControl.DataSource = null;
            // The grid's find text is also cleared, so a search typed for one account does not
            // filter the rows of the next one.
            planGridView.FindFilterText = null;

            // SetData(null) is the same value RefreshPlanInfoControl passes when nothing is
            // selected, so the panel ends up in its no-selection state.
            if (planinfoPnl != null)
                planinfoPnl.SetData(null);

            //解决追加搜索在账户间引起的问题
            searchButtonEdit.EditValue = null;
        }

        /// <summary>
        /// Fills in readable text for statistic cells and derived columns. It only changes how
        /// cells are shown; the underlying row values are never altered.
        /// </summary>
        private void PlanGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // The view is taken from sender, and the RowState lookup below is made on that view.
            GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // A null cell value ends the handler here, before any default text is filled in.
            if (gv == null || e.CellValue == null)
                return;

            // The state icon columns are drawn by their image combo editors and are left alone
            // here.
            if (e.Column.FieldName == "RowState" || e.Column.FieldName == "CheckState")
            {
            }
            else
            {
                // RowState 3 matches the third cmbRowState item, which uses the delete image. Rows
                // in that state are struck through in every data column.
                if (string.Equals(gv.GetRowCellValue(e.RowHandle, gv.Columns["RowState"]).ToString(), "3", StringComparison.OrdinalIgnoreCase))
                {
                    // Uses the same face and 9.5 size as the designer's row font, adding only the
                    // strike-out style.
                    e.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5f, System.Drawing.FontStyle.Strikeout);
                }

                // Matching uses a prefix, so any column whose name starts with clicks or views
                // also shows 0 when it has no value.
                if (e.Column.FieldName.StartsWith("clicks", StringComparison.OrdinalIgnoreCase) ||
                    e.Column.FieldName.StartsWith("views", StringComparison.OrdinalIgnoreCase))
                {
                    // Only empty display text is replaced. A value that is present keeps the text
                    // the column formatted for it.
                    if (string.IsNullOrEmpty(e.DisplayText))
                        e.DisplayText = "0";
                }
                else if (e.Column.FieldName.StartsWith("totalcost", StringComparison.OrdinalIgnoreCase) ||
                    e.Column.FieldName.StartsWith("clickprice", StringComparison.OrdinalIgnoreCase))
                {
                    // Cost and price columns default to a number with two decimals.
                    if (string.IsNullOrEmpty(e.DisplayText))
                        e.DisplayText = "0.00";
                }
                else if(e.Column.FieldName.StartsWith("clickrate", StringComparison.OrdinalIgnoreCase))
                {
                    // Click-rate columns default to a percentage with two decimals.
                    if (string.IsNullOrEmpty(e.DisplayText))
                        e.DisplayText = "0.00%";
                }
                else
                {
                    // The columns below build their text from the stored row value rather than
                    // from the display text, so each branch fetches the DataRow behind the cell.
                    DataRow dr;
                    if (e.Column.FieldName == "negativeWords")
                    {
                        dr = planGridView.GetDataRow(e.RowHandle);
                        // The negative-words text is produced by AGEditorUtility from the whole
                        // row, not from this one cell.
                        e.DisplayText = AGEditorUtility.GetInstance().GetNGWords(dr);
                    }
                    else if (e.Column.FieldName == "excludeIp")
                    {
                        dr = planGridView.GetDataRow(e.RowHandle);
                        // excludeIp holds entries separated by '|', and the cell shows how many
                        // there are rather than the entries themselves. For example, a|b||c splits
                        // into three entries because empty parts are dropped. A DBNull value
                        // yields null and shows 0.
                        string[] ips = dr.IsNull("excludeIp") ? null : dr["excludeIp"].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        e.DisplayText = ips != null && ips.Length > 0 ? ips.Length.ToString() : "0";
                    }
                    else if (e.Column.FieldName == "regionTarget")
                    {
                        dr = planGridView.GetDataRow(e.RowHandle);

                        // A DBNull regionTarget is passed on as null. Otherwise the stored text
                        // goes to GetRegionDescription.
                        string regionTarget = dr.IsNull("regionTarget") ? null : dr["regionTarget"].ToString();
                        e.DisplayText = AGEditorUtility.GetInstance().GetRegionDescription(regionTarget);
                    }
                    else if (e.Column.FieldName == "schedule")
                    {
                        dr = planGridView.GetDataRow(e.RowHandle);
                        // Schedule follows the same pattern: null when the cell is DBNull, and the
                        // stored text otherwise.
                        string schedule = dr.IsNull("schedule") ? null : dr["schedule"].ToString();
                        e.DisplayText = AGEditorUtility.GetInstance().GetScheduleDescription(schedule);
                    }
                    else if (e.Column.FieldName == "showProb")
                    {
                        dr = planGridView.GetDataRow(e.RowHandle);
                        // A missing or non-numeric showProb is displayed as if it were 1, the same
                        // default a new plan gets.
                        int showProb = 1;
                        if (!Int32.TryParse(dr["showProb"].ToString(), out showProb))
                        {
                            showProb = 1;
                            // The fallback is logged only at debug level, and the cell is still
                            // drawn with the default text.
                            CLLog.Debug("dr[DataTableColConfig.ShowProb] 为null 或有其它错误");
                        }
                        e.DisplayText = AGEditorUtility.GetInstance().GetShowProbDescription(showProb);
                    }
                    else if (e.Column.FieldName == "budget")
                    {
                        // For example, a stored 150.5 displays as 150.5 and a stored 0 displays as
                        // unlimited. The number uses plain double.ToString, not the column's
                        // format string.
                        dr = planGridView.GetDataRow(e.RowHandle);
                        // dBudget stays 0 when the cell is DBNull, and TryParse also sets it to 0
                        // when the text does not parse, so both cases reach the 0 test below.
                        double dBudget = 0;
                        if (!dr.IsNull("budget"))
                            double.TryParse(dr["budget"].ToString(), out dBudget);
                        // A budget of 0, empty or unparsable, is shown as 无限制 (unlimited) rather
                        // than as a number.
                        e.DisplayText = dBudget == 0 ? "无限制" : dBudget.ToString();
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds a plan-level change event for the tree. Info is set only when a column name is
        /// given; delete and revert events pass null and carry no Info.
        /// </summary>
        private InfoChangedEventArgs getInfoChangeEveArg(int opType, long parentId, long id, string colName, string colValue)
        {
            InfoChangedEventArgs arg = new InfoChangedEventArgs();
            arg.OpType = opType;
            arg.Level = BaseGlobalData.GetInstance().Level_Plan;
            arg.ParentID = parentId;
            arg.ID = id;
            if (colName != null)
            {
                // Each event carries a single column. A change to several columns therefore
                // produces several events for the same plan.
                Dictionary<string, string> info = new Dictionary<string, string>();
                info.Add(colName, colValue);
                arg.Info = info;
            }
            return arg;
        }
        
        /// <summary>
        /// Applies values edited in the detail panel to every selected row. It then tells the tree
        /// about name, ratio and pause changes, and sends one PlanInfo per row to the controller.
        /// </summary>
        private void PlanInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            // An empty change set returns at once: no row changes, no events and no controller
            // call.
            if (values == null || values.Count == 0)
                return;
            // The rows come from the panel, which holds the selection that RefreshPlanInfoControl
            // last gave it, not a fresh read of the grid selection.
            List<DataRowView> selectedDataRows = planinfoPnl.Data;
            if (selectedDataRows == null || selectedDataRows.Count == 0)
                return;
            // infoList grows by one PlanInfo per processed row. needModifyPlanNode decides at the
            // end whether argsList is sent to the tree.
            List<PlanInfo> infoList = new List<PlanInfo>();
            List<InfoChangedEventArgs> argsList = new List<InfoChangedEventArgs>();
            bool needModifyPlanNode = false;
            
            // The account id becomes the ParentID of every event built in the loop.
            long accId = BaseGlobalData.GetInstance().CurrentAccountInfo.Accid;
            for (int i = 0; i < selectedDataRows.Count; i++)
            {
                // Rows already marked deleted are not edited.
                if (TeltaLix.Function.IsInfoDeleted(selectedDataRows[i].Row))
                    continue;

                long planId = 0;
                // Rows whose src1 is not a number are skipped entirely and do not reach the
                // controller.
                if (!long.TryParse(selectedDataRows[i]["src1"].ToString(), out planId))
                    continue;
                // The new values are written into the row before any validation, so
                // CheckInputInfo_Plan below checks the edited row and not the old values.
                base.ModifyInfoOnGridView(selectedDataRows[i].Row, values);
                // New plans have negative temporary ids. They keep their add state instead of
                // being switched to modify.
                if (planId > 0)
                {
                    selectedDataRows[i]["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                }

                // A name change must be validated again and shown in the tree.
                if (values.ContainsKey("des1"))
                {
                    needModifyPlanNode = true;
                    
                    List<string> errList = new List<string>();
                    // Only the boolean result of the check is kept, stored in CheckState as 1 when
                    // true and 0 when false. The cmbCheckState editor pairs the value 1 with the
                    // fourth image of imageCollection_RowState.
                    bool isRowValid = AGEditorUtility.GetInstance().CheckInputInfo_Plan(selectedDataRows[i].Row, ref errList);

                    selectedDataRows[i]["CheckState"] = isRowValid ? 1 : 0;

                    // One event is queued per row and per changed column. For example, changing
                    // des1 and pause on three rows adds six events.
                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify, accId, planId, 
                        "des1", values["des1"]));
                }

                // priceRatio is handled like a name change: it is checked again, marked in
                // CheckState, and flags the tree for an update.
                if (values.ContainsKey("priceRatio"))
                {
                    needModifyPlanNode = true;
                    List<string> errList = new List<string>();
                    bool isRowValid = AGEditorUtility.GetInstance().CheckInputInfo_Plan(selectedDataRows[i].Row, ref errList);
                    selectedDataRows[i]["CheckState"] = isRowValid ? 1 : 0;

                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify, accId, planId, 
                        "priceRatio", values["priceRatio"]));
                }

                // A budget change is validated again but does not change the tree node.
                if (values.ContainsKey("budget"))
                {
                    List<string> errList = new List<string>();
                    bool isRowValid = AGEditorUtility.GetInstance().CheckInputInfo_Plan(selectedDataRows[i].Row, ref errList);
                    selectedDataRows[i]["CheckState"] = isRowValid ? 1 : 0;
                    // The budget event is still queued. It reaches the tree only when another key
                    // in the same change has set needModifyPlanNode.
                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify, accId, planId,
                        "budget", values["budget"]));
                }

                // Pause is not validated, but it changes the node in the tree.
                if (values.ContainsKey("pause"))
                {
                    needModifyPlanNode = true;

                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify, accId, planId, 
                        "pause", values["pause"]));
                    
                }
                if (values.ContainsKey("showProb"))
                {
                    // showProb is queued without being validated and without setting
                    // needModifyPlanNode, so like budget it rides along only with other changes.
                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify, accId, planId, 
                        "showProb", values["showProb"]));
                }
                // A device change is pushed down to the unit, keyword and creative rows of this
                // plan. If the row's device value is not a number, the loop continues, so no
                // PlanInfo is built for that row.
                if (values.ContainsKey("device"))
                {
                    int device = 0;
                    // The device value is read back from the row, which ModifyInfoOnGridView has
                    // already updated, rather than from the values dictionary.
                    if (!int.TryParse(selectedDataRows[i]["device"].ToString(), out device))
                        continue;
                    ModifyGrainDevice(planId, device);
                }

                // The same values dictionary is passed for every row. Each PlanInfo differs only
                // in planId.
                PlanInfo info = MyController.NewPlanInfoOBJ(planId, values);
                infoList.Add(info);
            }
            
            // The tree is told about the changes only when a shown attribute changed. The grid
            // summary is refreshed in every case.
            if (needModifyPlanNode)
                ModifyPlanNode(argsList);

            this.OnInfoChanged(null);
            
            // The controller call comes last, after the grid and the tree already show the change.
            // It receives the rows in loop order.
            MyController.UpdatePlan(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, infoList);
        }

        /// <summary>
        /// Read from the current account on every access, so it follows account switches without
        /// caching.
        /// </summary>
        private int CurMediaId
        {
            get
            {
                return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId;
            }
        }

        /// <summary>
        /// Copies the plan's device setting to its child rows in the shared unit, keyword and
        /// creative tables. The child rows are matched by src1, which holds the plan id.
        /// </summary>
        private void ModifyGrainDevice(long planId, int device)
        {
            BaseGlobalData instance = BaseGlobalData.GetInstance();
            if (instance == null)
                return;
            // The plan id is compared as text. For example, an unsaved plan -2 matches child rows
            // whose src1 reads -2.
            ModifyDataTableSpecifiedColumn(instance.UnitTable, "src1", planId.ToString(), "device", device);
            ModifyDataTableSpecifiedColumn(instance.KeywordTable, "src1", planId.ToString(), "device", device);
            ModifyDataTableSpecifiedColumn(instance.CreativeTable, "src1", planId.ToString(), "device", device);
        }

        /// <summary>
        /// Sets columnModified to newValue on every row where columnName equals columnValue. The
        /// comparison is made on the ToString text. Only rows in the add state are changed.
        /// </summary>
        private void ModifyDataTableSpecifiedColumn(DataTable dt, string columnName, string columnValue, string columnModified, int newValue)
        {
            // A missing table is skipped, and the caller still goes on to the other tables.
            if (dt == null)
                return;
            foreach (DataRow dr in dt.Rows)
            {
                if (IsInfoAllowModifyDevice(dr))
                {
                    // Equals is a case-sensitive ordinal match of the column's ToString text. A
                    // DBNull src1 reads as empty and never matches a plan id.
                    if (dr[columnName].ToString().Equals(columnValue))
                        dr[columnModified] = newValue;
                }
            }

        }
        /// <summary>
        /// 被修改行是否满足允许修改需求
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool IsInfoAllowModifyDevice(DataRow dr)
        {
            // A null row is reported as not allowed.
            if (dr != null)
            {
                //仅添加状态的行允许修改
                string rowstate = dr["RowState"].ToString();
                // RowState is compared as text with OpType_Add, so the column may hold a number or
                // a string.
                if (string.Equals(rowstate, BaseGlobalData.GetInstance().OpType_Add.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Adds a plan with default values. This works only when the account node is selected in
        /// the tree, which is tree level 0.
        /// </summary>
        private void BtnAdd_Plan_Click(object sender, EventArgs e)
        {

            try
            {
                BaseGlobalData instance = BaseGlobalData.GetInstance();
                // At any other tree level the click returns without change. Find and Filter also
                // disable btnAdd and the menu item at those levels.
                if (instance.CurTreeListNode.Level == 0)
                {
                    // Temporary ids count downward from CurLowestID, so they never collide with
                    // positive server ids. For example, if CurLowestID is -1, the new plan gets id
                    // -2 and the name 推广计划-2.
                    instance.CurLowestID--;
                    Int64 planId = instance.CurLowestID;
                    int accid = instance.CurrentAccountInfo.Accid;
                    string plan = "推广计划" + instance.CurLowestID.ToString();

                    DataRow dr = planDataView.Table.NewRow();
                    dr["src1"] = planId;
                    dr["des1"] = plan;
                    dr["pause"] = 0;
                    // The default budget comes from application settings and is written again, as
                    // text, into info below.
                    dr["budget"] = BaseAppSetting.GetInstance().DefaultBudget;
                    DateTime todayTime = DateTime.Now.Date;
                    dr["beginTime"] = todayTime;
                    // By default the plan runs from today until the same date ten years later.
                    dr["endTime"] = todayTime.AddYears(10);
                    // Schedule and negative words start empty. Assigning null to a DataRow field
                    // stores DBNull, so the cell renderer passes null to the description helpers.
                    dr["schedule"] = null;
                    dr["regionTarget"] = BaseGlobalData.GetInstance().InfoService.AllRegionTag;
                    // priceRatio 100 is stored as a double in the row and sent to the controller
                    // as the text 100.0.
                    dr["priceRatio"] = 100d;
                    dr["showProb"] = 1;
                    dr["negativeWords"] = null;
                    dr["device"] = 0;
                    dr["extendAdType"] = 1;
                    dr["searchIntention"] = 0;

                    // The add op type stays on this row through later panel edits, because those
                    // switch RowState only for positive ids. IsInfoAllowModifyDevice also checks
                    // this state when a device change is pushed to child rows.
                    dr["RowState"] = instance.OpType_Add;

                    List<string> argList = null;
                    // The row must be in the table before it is validated and before LocateByValue
                    // can find it.
                    planDataView.Table.Rows.Add(dr);

                    bool isValid = AGEditorUtility.GetInstance().CheckInputInfo_Plan(dr, ref argList);
                    // As in PlanInfoPnl_InfoChanged, only the check result is stored, as 1 or 0.
                    dr["CheckState"] = isValid ? 1 : 0;

                    //添加到编辑模式下面的treenode中去
                    AddPlanNode(accid, planId, plan);

                    // Selection is batched so that only one SelectionChanged fires, and the panel
                    // shows just the new row.
                    planGridView.BeginSelection();
                    planGridView.ClearSelection();
                    // The new row's position depends on the view's sort, so its handle is looked
                    // up by id instead of being assumed last.
                    planGridView.FocusedRowHandle = planGridView.LocateByValue("src1", planId);
                    planGridView.SelectRow(planGridView.FocusedRowHandle);
                    planGridView.EndSelection();

                    // Repeats the defaults set on the row above, as text for the controller. Keep
                    // the two lists in step.
                    Dictionary<string, string> info = new Dictionary<string, string>();
                    info.Add("des1", plan);
                    info.Add("pause", "0");
                    info.Add("budget", BaseAppSetting.GetInstance().DefaultBudget.ToString());
                    info.Add("showProb", "1");
                    info.Add("device", "0");
                    info.Add("extendAdType", "1");
                    info.Add("searchIntention", "0");
                    info.Add("priceRatio", "100.0");
                    info.Add("regionTarget", BaseGlobalData.GetInstance().InfoService.AllRegionTag);
                    // The dates are sent in DateTime.ToString form, so their text follows the
                    // current culture.
                    info.Add("beginTime", dr["beginTime"].ToString());
                    info.Add("endTime", dr["endTime"].ToString());
                    PlanInfo planinfo = MyController.NewPlanInfoOBJ(planId, info);
                    // The controller gets the new plan only after the grid and the tree already
                    // show it.
                    MyController.AddPlan(CurMediaId, instance.CurrentAccountInfo.Accname, planinfo);

                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        //添加到编辑模式下面的treenode中去
        private void AddPlanNode(int accid, long planId, string plan)
        {
            // Unlike getInfoChangeEveArg, this sends the add event immediately as its own one-item
            // list, carrying only des1 in Info.
            InfoChangedEventArgs arg = new InfoChangedEventArgs();
            Dictionary<string, string> info = new Dictionary<string, string>();
            info.Add("des1", plan);
            arg.OpType = BaseGlobalData.GetInstance().OpType_Add;
            arg.ParentID = accid;
            arg.ID = planId;
            arg.Info = info;
            arg.Level = BaseGlobalData.GetInstance().Level_Plan;
            this.OnInfoChanged((new List<InfoChangedEventArgs> { arg }));
        }
        /// <summary>
        /// Deletes the selected plans. Rows never saved are removed outright; saved rows are only
        /// marked deleted and stay visible.
        /// </summary>
        private void BtnDel_Plan_Click(object sender, EventArgs e)
        {
            // The account name is captured before any row changes and passed to DeletePlan at the
            // end.
            string accName = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            Cursor.Current = Cursors.WaitCursor;

            List<DataRow> selectedDataRows = base.GetSelectedDataRows(planGridView);
            if (selectedDataRows == null || selectedDataRows.Count == 0)
                return;

            BaseGlobalData instance = BaseGlobalData.GetInstance();

            // Selection is batched around the whole loop, so the rows removed inside it are
            // settled in one step at EndSelection.
            planGridView.BeginSelection();

            List<PlanInfo> infoList = new List<PlanInfo>();
            long accId = BaseGlobalData.GetInstance().CurrentAccountInfo.Accid;
            List<InfoChangedEventArgs> argsList = new List<InfoChangedEventArgs>();
            // This is the view's row count before deletion, used below to tell whether any rows
            // remain. For example, with 5 rows shown and 2 selected new rows removed, recordDelete
            // 2 equals newData 2 and is less than 5, so the focused row is selected again.
            int oldNewDataRows = planDataView.Count;
            int newData = selectedDataRows.Count;
            int recordDelete = 0;
            bool isAllDelete = false;
            long planId;
            PlanInfo info;
            foreach (DataRow dr in selectedDataRows)
            {
                // Rows already marked deleted are skipped, so deleting them a second time sends
                // nothing for them.
                if (TeltaLix.Function.IsInfoDeleted(dr))
                    continue;

                planId = 0;
                // If src1 does not parse, planId stays 0, and the event and the PlanInfo are still
                // built with id 0.
                long.TryParse(dr["src1"].ToString(), out planId);
                argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Del, accId, 
                    planId,
                    null,
                    null));
                //新建行，删除按REJECT处理
                if (dr.RowState == DataRowState.Added)
                {
                    recordDelete++;

                    // RejectChanges on a row in the Added state removes it from the table.
                    dr.RejectChanges();
                }
                else
                {
                    // Saved rows keep all their values and only the RowState column changes.
                    // EndEdit commits that edit to the row.
                    dr["RowState"] = instance.OpType_Del;
                    dr.EndEdit();
                }

                // Deletion needs only the id, so no values are passed.
                info = MyController.NewPlanInfoOBJ(planId, null);
                infoList.Add(info);
            }

            // When no removed row was new, every row is still there, so the panel is refreshed by
            // hand. When all selected rows were new but others remain, the focused row is selected
            // so the panel does not go blank.
            if (recordDelete == 0)
                isAllDelete = true;
            else if (recordDelete == newData)
                if (recordDelete < oldNewDataRows)
                    //只删除添加状态的，如果全部为添加状态，则数据会空白
                    planGridView.SelectRow(planGridView.FocusedRowHandle);

            planGridView.EndSelection();

            if (isAllDelete)
                RefreshPlanInfoControl();
            // Tree events are sent whether or not the panel was refreshed above.
            ModifyPlanNode(argsList);
            Cursor.Current = Cursors.Default;
            MyController.DeletePlan(CurMediaId, accName, infoList);
        }

        /// <summary>
        /// Forwards the whole list to OnInfoChanged in one call rather than one event at a time.
        /// </summary>
        private void ModifyPlanNode(List<InfoChangedEventArgs> argsList)
        {
            this.OnInfoChanged(argsList);
        }

        private void BtnEnable_Plan_Click(object sender, EventArgs e)
        {
            // Enable maps to pause 0.
            EnableSelPlanOnGridView(0);            
        }

        /// <summary>
        /// Sets pause to the given value (0 enables, 1 pauses) on the selected rows. Rows that
        /// already have that value are skipped and not sent to the controller.
        /// </summary>
        private void EnableSelPlanOnGridView(int pause)
        {
            List<DataRow> selectedDataRows = base.GetSelectedDataRows(planGridView);
            if (selectedDataRows == null || selectedDataRows.Count == 0)
                return;

            List<PlanInfo> infoList = new List<PlanInfo>();
            List<InfoChangedEventArgs> argsList = new List<InfoChangedEventArgs>();
            // One dictionary is shared by every PlanInfo built in this call.
            Dictionary<string, string> info = new Dictionary<string, string>();
            // pause is compared and sent as text, so it matches a row value whose ToString reads
            // the same digit.
            info.Add("pause", pause.ToString());
            foreach (DataRow dr in selectedDataRows)
            {
                if (TeltaLix.Function.IsInfoDeleted(dr))
                    continue;

                // For example, pausing a row whose pause is already 1 skips it, so that row gets
                // no event, no PlanInfo and no RowState change.
                if (pause.ToString() == dr["pause"].ToString())
                    continue;

                long accId = 0;
                long planId = 0;
                long.TryParse(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid.ToString(), out accId);
                long.TryParse(dr["src1"].ToString(), out planId);

                argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Modify, accId, planId, "pause", pause.ToString()));
                infoList.Add(MyController.NewPlanInfoOBJ(planId, info));

                // The row is updated only after the event and the PlanInfo are built, and both
                // carry the new value.
                dr["pause"] = pause;

                // Only saved plans, which have positive ids, move to the modify state, as in
                // PlanInfoPnl_InfoChanged.
                if (planId > 0)
                {
                    dr["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                }

                dr.EndEdit();
            }

            // The panel is refreshed directly, since changing cell values does not change the
            // selection and so raises no SelectionChanged.
            RefreshPlanInfoControl();
            ModifyPlanNode(argsList);
            MyController.UpdatePlan(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, infoList);
        }

        private void BtnPause_Plan_Click(object sender, EventArgs e)
        {
            // Pause maps to 1.
            EnableSelPlanOnGridView(1);
        }

        private void BtnSchedule_Plan_Click(object sender, EventArgs e)
        {
            // Delegates to the panel's schedule link handler, passing a null sender and args.
            // planinfoPnl must already have been created by MediaChanged.
            planinfoPnl.linkSchedule_LinkClicked(null, null);
        }

        private void BtnRegionTarget_Plan_Click(object sender, EventArgs e)
        {
            // Delegates to the panel's region link handler in the same way, with a null sender and
            // args.
            planinfoPnl.linkRegionTarget_LinkClicked(null, null);
        }

        /// <summary>
        /// Builds a plan-level delete event for one id, leaving ParentID and Info unset, and sends
        /// it on its own.
        /// </summary>
        private void DeleteDataByPlanId(Int64 id)
        {
            InfoChangedEventArgs arg = new InfoChangedEventArgs();
            arg.OpType = BaseGlobalData.GetInstance().OpType_Del;
            arg.Level = BaseGlobalData.GetInstance().Level_Plan;
            arg.ID = id;
            this.OnInfoChanged((new List<InfoChangedEventArgs> { arg }));
        }

        /// <summary>
        /// Reverts the selected plans to their last accepted values. New rows are removed; other
        /// rows get their original pause value and name back, and these are passed to the tree.
        /// </summary>
        private void BtnReject_Plan_Click(object sender, EventArgs e)
        {
            string accName = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
            Cursor.Current = Cursors.WaitCursor;

            // Unlike delete, rows marked deleted are not skipped here. Their mark is an ordinary
            // edit of the RowState column, so RejectChanges brings the earlier value back.
            List<DataRow> selectedDataRows = base.GetSelectedDataRows(planGridView);
            if (selectedDataRows == null || selectedDataRows.Count == 0)
                return;

            planGridView.BeginSelection();

            List<PlanInfo> infoList = new List<PlanInfo>();
            long accId = BaseGlobalData.GetInstance().CurrentAccountInfo.Accid;
            List<InfoChangedEventArgs> argsList = new List<InfoChangedEventArgs>();

            // This is the number of rows shown before reverting. It is compared below exactly as
            // in delete.
            int oldNewDataRows = planDataView.Count;
            int newData = selectedDataRows.Count;
            int recordCount = 0;
            bool isAllReserve = false;
            long planId;
            PlanInfo info;
            foreach (DataRow dr in selectedDataRows)
            {
                planId = 0;
                long.TryParse(dr["src1"].ToString(), out planId);

                // Every selected row is sent to the controller, including rows that were already
                // deleted or unchanged.
                info = MyController.NewPlanInfoOBJ(planId, null);
                infoList.Add(info);
                if (dr.RowState == DataRowState.Added)
                {
                    recordCount++;

                    // The new row leaves the table, so only its id goes to the tree.
                    dr.RejectChanges();
                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Reject,
                        accId, planId, null, null));
                }
                else
                {
                    // After RejectChanges the row holds its original values, so pause and des1 are
                    // read back from it for the tree.
                    dr.RejectChanges();
                    Dictionary<string, string> infoBack = new Dictionary<string, string>();

                    infoBack.Add("pause", dr["pause"].ToString());
                    infoBack.Add("des1", dr["des1"].ToString());
                    argsList.Add(getInfoChangeEveArg(BaseGlobalData.GetInstance().OpType_Reject,
                        accId, planId, infoBack));
                }
            }

            // The selection handling follows the same rules as in BtnDel_Plan_Click.
            if (recordCount == 0)
                isAllReserve = true;
            else if (recordCount == newData)
                if (recordCount < oldNewDataRows)
                    //只还原添加状态的，如果全部为添加状态，则数据会空白
                    planGridView.SelectRow(planGridView.FocusedRowHandle);

            planGridView.EndSelection();

            if (isAllReserve)
                RefreshPlanInfoControl();

            ModifyPlanNode(argsList);

            Cursor.Current = Cursors.Default;
            MyController.RestorePlan(CurMediaId, accName, infoList);
        }


        /// <summary>
        /// This overload takes a ready dictionary, so one event can carry several columns. The
        /// revert path uses it to send pause and des1 together.
        /// </summary>
        private InfoChangedEventArgs getInfoChangeEveArg(int opType, long parentId, long id, Dictionary<string, string> info)
        {
            InfoChangedEventArgs arg = new InfoChangedEventArgs();
            arg.OpType = opType;
            arg.Level = BaseGlobalData.GetInstance().Level_Plan;
            arg.ParentID = parentId;
            arg.ID = id;
            arg.Info = info;
            return arg;
        }

        private void PlanGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Every selection change hands the current selection to the detail panel.
            RefreshPlanInfoControl();
        }

        /// <summary>
        /// Writes the same text into one column of each given row, and a null array does nothing.
        /// It is separate from the parameterless RefreshData override, which only refreshes the
        /// grid.
        /// </summary>
        private void RefreshData(string fieldname, string des, DataRow[] drs)
        {
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    dr[fieldname] = des;
                }
            }
        }

        /// <summary>
        /// Binds the grid to a new view over the shared plan table, so filters from the previous
        /// view are not kept.
        /// </summary>
        public override void DataBinding()
        {
            planDataView = new DataView(BaseGlobalData.GetInstance().PlanTable);
            planGridControl.DataSource = planDataView;
        }

        /// <summary>
        /// Applies the find text. It keeps the first row selected and refreshes the panel. The Add
        /// button is enabled only when the tree is at account level.
        /// </summary>
        public void Find(string text)
        {
            // The grid's own find filter is used here, while Filter sets a RowFilter on the
            // DataView. The two narrow the rows together.
            planGridView.FindFilterText = text;
            // When no rows match, the selection is left alone and only the panel's warning is
            // hidden.
            if (0 == DataCount())
            {
                planinfoPnl.HideWarning();
            }
            else
            {
                // If the first row alone is already selected, no SelectionChanged fires, so the
                // panel is refreshed directly.
                if (IsGridViewSelFirstRowOnly(planGridView))
                {
                    RefreshPlanInfoControl();
                }
                else
                {
                    planGridView.BeginSelection();
                    planGridView.ClearSelection();
                    // Row handle 0 is the first row the view shows after the filter.
                    planGridView.SelectRow(0);
                    planGridView.EndSelection();
                }
            }
            
            TreeListNode tln = BaseGlobalData.GetInstance().CurTreeListNode;
            // tln is read from shared state without a null check, so a tree node has to be current
            // when a search runs.
            if (tln.Level == 0)
            {
                btnAdd.Enabled = true;
                addPlanMenuItem.Enabled = true; 
            }
            else
            {
                btnAdd.Enabled = false;
                addPlanMenuItem.Enabled = false;

            }
        }

        /// <summary>
        /// Works like Find, but applies a RowFilter to the DataView.
        /// </summary>
        public override void Filter(string condition)
        {
            // A null or empty condition removes the DataView filter and shows all rows of the plan
            // table.
            planDataView.RowFilter = condition;
            if (0 == DataCount())
            {
                planinfoPnl.HideWarning();
            }
            else
            {
                if (IsGridViewSelFirstRowOnly(planGridView))
                {
                    RefreshPlanInfoControl();
                }
                else
                {
                    planGridView.BeginSelection();
                    planGridView.ClearSelection();
                    planGridView.SelectRow(0);
                    planGridView.EndSelection();
                }
            }
            
            TreeListNode tln = BaseGlobalData.GetInstance().CurTreeListNode;
            if (tln.Level == 0)
            {
                btnAdd.Enabled = true;
                addPlanMenuItem.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
                addPlanMenuItem.Enabled = false;

            }
        }

        public override void RefreshData()
        {
            // Makes the grid read its rows again from planDataView, for example after the shared
            // plan table has been changed elsewhere.
            planGridView.RefreshData();
        }

        public override int DataCount()
        {
            // DataRowCount counts the rows left after the find text and the RowFilter, not the
            // number of rows in the table.
            return planGridView.DataRowCount;
        }

        public override bool IfDataViewExistIncorrectRow()
        {
            // The check is run on planDataView, which holds only the rows that pass the current
            // RowFilter.
            return base.IfDataViewExistIncorrectRow(planDataView);
        }

#region 右键菜单
        private void contextMenuStrip_P_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Menu items are dispatched by their Name strings, which have to match the names set
            // in the designer.
            switch (e.ClickedItem.Name)
            {
                case "addPlanMenuItem":
                    // The handlers are called with a null sender and args, and none of the
                    // handlers reached from here reads either one.
                    BtnAdd_Plan_Click(null, null);
                    break;
                case "delPlanMenuItem":
                    BtnDel_Plan_Click(null, null);
                    break;
                case "enablePlanMenuItem":
                    EnableSelPlanOnGridView(0);   
                    break;
                case "pausePlanMenuItem":
                    EnableSelPlanOnGridView(1);
                    break;
                case "revertPlanMenuItem":
                    BtnReject_Plan_Click(null, null);
                    break;
                case "selAllPlanMenuItem":
                    planGridView.SelectAll();
                    break;
                default:
                    break;
            }
        }
        #endregion
        
        /// <summary>
        /// Gives the panel the rows currently selected. When nothing is selected, it passes null,
        /// not an empty list.
        /// </summary>
        private void RefreshPlanInfoControl()
        {
            List<DataRowView> info = null;

            // Rows not backed by a DataRowView are left out, so the list can be shorter than
            // selectedRows.
            int[] selectedRows = planGridView.GetSelectedRows();
            if (selectedRows != null && selectedRows.Length > 0)
            {
                info = new List<DataRowView>();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRowView drv = planGridView.GetRow(selectedRows[i]) as DataRowView;
                    if (drv != null)
                        info.Add(drv);
                }
            }
            planinfoPnl.SetData(info);
        }

       
        private void PlanGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            IfTriggerClearSelection(planGridView);
        }
        #region Mouse move select rows
        /// <summary>
        /// Together with MouseMove and MouseUp, dragging with the left button selects the range of
        /// rows from the row where the drag started to the row under the cursor.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts tracking. The start row is taken from the first move
            // over a row, not from the point where the button was pressed.
            if (e.Button == MouseButtons.Left)
            {
                _isMouseDown = true;
            }
        }

        /// <summary>
        /// Releasing any mouse button ends the drag and clears both row handles.
        /// </summary>
        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            _startRowHandle = -1;
            _currentRowHandle = -1;
            _isMouseDown = false;
            _isSetStartRow = false;
        }
        /// <summary>
        /// Drag state: _isMouseDown holds between press and release, _isSetStartRow turns true once
        /// the first row under the cursor is recorded, and both handles are -1 while unset.
        /// </summary>
        private bool _isMouseDown = false;
        private bool _isSetStartRow = false;
        private int _startRowHandle = -1;
        private int _currentRowHandle = -1;
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView currentView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            //如果_isMouseDown为false 则不处理
            if (_isMouseDown)
            {

                // Hit testing turns the mouse position into a row handle. Moves outside any row
                // leave the selection as it is.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = currentView.CalcHitInfo(e.X, e.Y);
                //如果鼠标当前位置是GridRow，进入后续流程，否则不处理
                if (info.InRow)
                {
                    //如果_isSetStartRow为false表示第一次选择，设置StartRow然后将_isSetStartRow设为true，阻止再次选择
                    if (!_isSetStartRow)
                    {
                        //设置StartRow
                        _startRowHandle = info.RowHandle;
                        _isSetStartRow = true;
                    }
                    else
                    {
                        //在_isMouseDown为ture 且_isSetStartRow 也为true后，动态获取EndRow
                        int endRow = info.RowHandle;
                        //避免相同EndRow的重复动作
                        if (_currentRowHandle != endRow)
                        {
                            _currentRowHandle = endRow;
                            // For example, a drag that starts over row 2 and moves to row 5
                            // selects rows 2 to 5. Moving back to row 3 then clears the selection
                            // and selects rows 2 to 3.
                            SelectRows(currentView, _startRowHandle, _currentRowHandle);
                        }
                    }
                }
            }
        }
        private void SelectRows(GridView currentView, int startRow, int endRow)
        {
            // Does nothing until both ends are real row handles (-1 means none).
            if (startRow > -1 && endRow > -1)
            {
                // The clear and the range select are batched, so each new end row gives a single
                // selection update.
                currentView.BeginSelection();
                currentView.ClearSelection();
                currentView.SelectRange(startRow, endRow);
                currentView.EndSelection();
            }
        }
        #endregion
        
        /// <summary>
        /// A double click on the plan name cell raises OnGridColDoubleClicked with the plan id. A
        /// double click on any other column leaves tagValue null, so TryParse fails and nothing
        /// happens.
        /// </summary>
        private void PlanGridView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            //双击“计划名称”时触发
            if (e.Clicks == 2)
            {
                // level stays 0 unless the name column was clicked. In that case tagValue is null,
                // TryParse fails first, and level 0 is never sent.
                int level = 0;
                System.Data.DataRowView tn = planGridView.GetFocusedRow() as System.Data.DataRowView;
                if (tn == null)
                    return;

                string tagValue = null;
                if (string.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
                {
                    level = BaseGlobalData.GetInstance().Level_Plan;
                    // src1 holds the plan id. A negative temporary id of an unsaved plan also
                    // parses and is sent.
                    tagValue = tn["src1"].ToString();
                }

                long planid = 0;
                if (!long.TryParse(tagValue, out planid))
                    return;

                this.OnGridColDoubleClicked(level, planid);
            }
        }
        
        #region 搜索框
/// <summary>
/// The second button clears the search text. Clearing raises EditValueChanged, which shows all rows
/// again.
/// </summary>
private void SearchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The button visibility is also set here, so the icons switch at once rather than
            // waiting for the buffered EditValueChanged.
            searchButtonEdit.EditValue = null;
            searchButtonEdit.Properties.Buttons[0].Visible = true;
            searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        /// <summary>
        /// Runs after a 500 ms buffered delay, not on every keystroke. Button 0 is shown when the
        /// box is empty and button 1 when it holds text.
        /// </summary>
        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Text is used, so an empty box and a null value are treated alike.
            string s = searchButtonEdit.Text;
            if (string.IsNullOrEmpty(s))
            {
                searchButtonEdit.Properties.Buttons[0].Visible = true;
                searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                searchButtonEdit.Properties.Buttons[0].Visible = false;
                searchButtonEdit.Properties.Buttons[1].Visible = true;
            }

            // An empty string passed to Find clears the grid's find filter, so all rows come back.
            Find(s);
            // OnInfoChanged(null) follows every search, just as it follows panel edits.
            this.OnInfoChanged(null);
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// components owns the context menu and the image collection created with it, and Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl pnltop_InPlanPage;
        private DevExpress.XtraEditors.SimpleButton btnSchedule;
        private DevExpress.XtraEditors.SimpleButton btnRegionTarget;
        private DevExpress.XtraEditors.PanelControl separatorPnl10;
        private DevExpress.XtraEditors.PanelControl separatorPnl9;
        private DevExpress.XtraEditors.SimpleButton btnReject;
        private DevExpress.XtraEditors.SimpleButton btnPause;
        private DevExpress.XtraEditors.SimpleButton btnEnable;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl planGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView planGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbRowState;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCheckState;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addPlanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delPlanMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem enablePlanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pausePlanMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem revertPlanMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem selAllPlanMenuItem;
        private DevExpress.Utils.ImageCollection imageCollection_RowState;
        private DevExpress.XtraEditors.ButtonEdit searchButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbPause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbSearchIntention;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbExtendAdType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbDevice;
        /// <summary>
        /// backgroundPnl hosts the plug-in panel that MediaChanged swaps in. It is docked at the
        /// bottom, below the grid.
        /// </summary>
        private System.Windows.Forms.Panel backgroundPnl;

        /// <summary>
        /// Only the components container is disposed here. base.Dispose releases the child controls
        /// held in Controls.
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
        /// Builds the designer layout: the toolbar docked at the top, the grid filling the middle
        /// and backgroundPnl docked at the bottom. It also wires the grid, button, menu and
        /// search-box events. It turns on MultiSelect, which the drag selection, SelectAll and the
        /// multi-row actions rely on. It maps RowState values 1, 2 and 3 to the first three images
        /// of imageCollection_RowState.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanViewControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnltop_InPlanPage = new DevExpress.XtraEditors.PanelControl();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.btnSchedule = new DevExpress.XtraEditors.SimpleButton();
            this.btnRegionTarget = new DevExpress.XtraEditors.SimpleButton();
            this.separatorPnl10 = new DevExpress.XtraEditors.PanelControl();
            this.separatorPnl9 = new DevExpress.XtraEditors.PanelControl();
            this.btnReject = new DevExpress.XtraEditors.SimpleButton();
            this.btnPause = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnable = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.planGridControl = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.enablePlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pausePlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.revertPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.selAllPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbPause = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbRowState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection_RowState = new DevExpress.Utils.ImageCollection(this.components);
            this.cmbCheckState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbSearchIntention = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbExtendAdType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbDevice = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.backgroundPnl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InPlanPage)).BeginInit();
            this.pnltop_InPlanPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.planGridControl)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.planGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchIntention)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtendAdType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // pnltop_InPlanPage
            // 
            this.pnltop_InPlanPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InPlanPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InPlanPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InPlanPage.Controls.Add(this.searchButtonEdit);
            this.pnltop_InPlanPage.Controls.Add(this.btnSchedule);
            this.pnltop_InPlanPage.Controls.Add(this.btnRegionTarget);
            this.pnltop_InPlanPage.Controls.Add(this.separatorPnl10);
            this.pnltop_InPlanPage.Controls.Add(this.separatorPnl9);
            this.pnltop_InPlanPage.Controls.Add(this.btnReject);
            this.pnltop_InPlanPage.Controls.Add(this.btnPause);
            this.pnltop_InPlanPage.Controls.Add(this.btnEnable);
            this.pnltop_InPlanPage.Controls.Add(this.btnDel);
            this.pnltop_InPlanPage.Controls.Add(this.btnAdd);
            this.pnltop_InPlanPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InPlanPage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InPlanPage.Name = "pnltop_InPlanPage";
            this.pnltop_InPlanPage.Size = new System.Drawing.Size(742, 40);
            this.pnltop_InPlanPage.TabIndex = 3;
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.Location = new System.Drawing.Point(605, 10);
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
            // btnSchedule
            // 
            this.btnSchedule.AllowFocus = false;
            this.btnSchedule.Appearance.BackColor = System.Drawing.Color.White;
            this.btnSchedule.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnSchedule.Appearance.Options.UseBackColor = true;
            this.btnSchedule.Appearance.Options.UseFont = true;
            this.btnSchedule.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnSchedule.Image = ((System.Drawing.Image)(resources.GetObject("btnSchedule.Image")));
            this.btnSchedule.Location = new System.Drawing.Point(304, 7);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(115, 26);
            this.btnSchedule.TabIndex = 0;
            this.btnSchedule.Text = "设置推广时段";
            this.btnSchedule.Click += new System.EventHandler(this.BtnSchedule_Plan_Click);
            // 
            // btnRegionTarget
            // 
            this.btnRegionTarget.AllowFocus = false;
            this.btnRegionTarget.Appearance.BackColor = System.Drawing.Color.White;
            this.btnRegionTarget.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnRegionTarget.Appearance.Options.UseBackColor = true;
            this.btnRegionTarget.Appearance.Options.UseFont = true;
            this.btnRegionTarget.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnRegionTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnRegionTarget.Image")));
            this.btnRegionTarget.Location = new System.Drawing.Point(419, 7);
            this.btnRegionTarget.Name = "btnRegionTarget";
            this.btnRegionTarget.Size = new System.Drawing.Size(115, 26);
            this.btnRegionTarget.TabIndex = 1;
            this.btnRegionTarget.Text = "设置推广地域";
            this.btnRegionTarget.Click += new System.EventHandler(this.BtnRegionTarget_Plan_Click);
            // 
            // separatorPnl10
            // 
            this.separatorPnl10.Location = new System.Drawing.Point(301, 6);
            this.separatorPnl10.Name = "separatorPnl10";
            this.separatorPnl10.Size = new System.Drawing.Size(1, 28);
            this.separatorPnl10.TabIndex = 2;
            // 
            // separatorPnl9
            // 
            this.separatorPnl9.Location = new System.Drawing.Point(125, 6);
            this.separatorPnl9.Name = "separatorPnl9";
            this.separatorPnl9.Size = new System.Drawing.Size(1, 28);
            this.separatorPnl9.TabIndex = 3;
            // 
            // btnReject
            // 
            this.btnReject.AllowFocus = false;
            this.btnReject.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReject.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReject.Appearance.Options.UseBackColor = true;
            this.btnReject.Appearance.Options.UseFont = true;
            this.btnReject.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject.Image = ((System.Drawing.Image)(resources.GetObject("btnReject.Image")));
            this.btnReject.Location = new System.Drawing.Point(242, 7);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(57, 26);
            this.btnReject.TabIndex = 4;
            this.btnReject.Text = "还原";
            this.btnReject.Click += new System.EventHandler(this.BtnReject_Plan_Click);
            // 
            // btnPause
            // 
            this.btnPause.AllowFocus = false;
            this.btnPause.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPause.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPause.Appearance.Options.UseBackColor = true;
            this.btnPause.Appearance.Options.UseFont = true;
            this.btnPause.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.Location = new System.Drawing.Point(185, 7);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(57, 26);
            this.btnPause.TabIndex = 5;
            this.btnPause.Text = "暂停";
            this.btnPause.Click += new System.EventHandler(this.BtnPause_Plan_Click);
            // 
            // btnEnable
            // 
            this.btnEnable.AllowFocus = false;
            this.btnEnable.Appearance.BackColor = System.Drawing.Color.White;
            this.btnEnable.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnEnable.Appearance.Options.UseBackColor = true;
            this.btnEnable.Appearance.Options.UseFont = true;
            this.btnEnable.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable.Image")));
            this.btnEnable.Location = new System.Drawing.Point(128, 7);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(57, 26);
            this.btnEnable.TabIndex = 6;
            this.btnEnable.Text = "启用";
            this.btnEnable.Click += new System.EventHandler(this.BtnEnable_Plan_Click);
            // 
            // btnDel
            // 
            this.btnDel.AllowFocus = false;
            this.btnDel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDel.Appearance.Options.UseBackColor = true;
            this.btnDel.Appearance.Options.UseFont = true;
            this.btnDel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Location = new System.Drawing.Point(66, 7);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(57, 26);
            this.btnDel.TabIndex = 7;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.BtnDel_Plan_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AllowFocus = false;
            this.btnAdd.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnAdd.Appearance.Options.UseBackColor = true;
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(9, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(57, 26);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Plan_Click);
            // 
            // planGridControl
            // 
            this.planGridControl.ContextMenuStrip = this.contextMenuStrip;
            this.planGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.planGridControl.Location = new System.Drawing.Point(0, 40);
            this.planGridControl.MainView = this.planGridView;
            this.planGridControl.Name = "planGridControl";
            this.planGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause,
            this.cmbRowState,
            this.cmbCheckState,
            this.cmbSearchIntention,
            this.cmbExtendAdType,
            this.cmbDevice});
            this.planGridControl.Size = new System.Drawing.Size(742, 228);
            this.planGridControl.TabIndex = 5;
            this.planGridControl.Tag = "";
            this.planGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.planGridView});
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPlanMenuItem,
            this.delPlanMenuItem,
            this.toolStripSeparator11,
            this.enablePlanMenuItem,
            this.pausePlanMenuItem,
            this.toolStripSeparator12,
            this.revertPlanMenuItem,
            this.toolStripSeparator13,
            this.selAllPlanMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowItemToolTips = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(149, 154);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_P_ItemClicked);
            // 
            // addPlanMenuItem
            // 
            this.addPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addPlanMenuItem.Image")));
            this.addPlanMenuItem.Name = "addPlanMenuItem";
            this.addPlanMenuItem.Size = new System.Drawing.Size(148, 22);
            this.addPlanMenuItem.Text = "添加推广计划";
            // 
            // delPlanMenuItem
            // 
            this.delPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.delPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("delPlanMenuItem.Image")));
            this.delPlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.delPlanMenuItem.Name = "delPlanMenuItem";
            this.delPlanMenuItem.Size = new System.Drawing.Size(148, 22);
            this.delPlanMenuItem.Text = "删除";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(145, 6);
            // 
            // enablePlanMenuItem
            // 
            this.enablePlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enablePlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enablePlanMenuItem.Image")));
            this.enablePlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.enablePlanMenuItem.Name = "enablePlanMenuItem";
            this.enablePlanMenuItem.Size = new System.Drawing.Size(148, 22);
            this.enablePlanMenuItem.Text = "启用";
            // 
            // pausePlanMenuItem
            // 
            this.pausePlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pausePlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pausePlanMenuItem.Image")));
            this.pausePlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pausePlanMenuItem.Name = "pausePlanMenuItem";
            this.pausePlanMenuItem.Size = new System.Drawing.Size(148, 22);
            this.pausePlanMenuItem.Text = "暂停";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(145, 6);
            // 
            // revertPlanMenuItem
            // 
            this.revertPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertPlanMenuItem.Image")));
            this.revertPlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.revertPlanMenuItem.Name = "revertPlanMenuItem";
            this.revertPlanMenuItem.Size = new System.Drawing.Size(148, 22);
            this.revertPlanMenuItem.Text = "还原";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(145, 6);
            // 
            // selAllPlanMenuItem
            // 
            this.selAllPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selAllPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selAllPlanMenuItem.Image")));
            this.selAllPlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selAllPlanMenuItem.Name = "selAllPlanMenuItem";
            this.selAllPlanMenuItem.Size = new System.Drawing.Size(148, 22);
            this.selAllPlanMenuItem.Text = "全选";
            // 
            // planGridView
            // 
            this.planGridView.ActiveFilterEnabled = false;
            this.planGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.planGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.planGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.planGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.planGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.planGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.planGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.planGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.planGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.planGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.planGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.planGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.planGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.planGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.planGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.planGridView.Appearance.Row.Options.UseFont = true;
            this.planGridView.Appearance.Row.Options.UseTextOptions = true;
            this.planGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.planGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.planGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.planGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.planGridView.FixedLineWidth = 1;
            this.planGridView.GridControl = this.planGridControl;
            this.planGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.planGridView.Name = "planGridView";
            this.planGridView.OptionsDetail.EnableMasterViewMode = false;
            this.planGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.planGridView.OptionsFilter.AllowFilterEditor = false;
            this.planGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.planGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.planGridView.OptionsSelection.MultiSelect = true;
            this.planGridView.OptionsView.ColumnAutoWidth = false;
            this.planGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.planGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.planGridView.OptionsView.ShowGroupPanel = false;
            this.planGridView.OptionsView.ShowIndicator = false;
            this.planGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.planGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.PlanGridView_FocusedRowChanged);
            this.planGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.PlanGridView_SelectionChanged);
            this.planGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PlanGridView_CustomDrawCell);
            this.planGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
            this.planGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseUp);
            this.planGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.planGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.PlanGridView_RowCellClick);
            // 
            // cmbPause
            // 
            this.cmbPause.AutoHeight = false;
            this.cmbPause.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause.Name = "cmbPause";
            // 
            // cmbRowState
            // 
            this.cmbRowState.AutoHeight = false;
            this.cmbRowState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRowState.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.cmbRowState.LargeImages = this.imageCollection_RowState;
            this.cmbRowState.Name = "cmbRowState";
            // 
            // imageCollection_RowState
            // 
            this.imageCollection_RowState.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_RowState.ImageStream")));
            this.imageCollection_RowState.Images.SetKeyName(0, "添加.png");
            this.imageCollection_RowState.Images.SetKeyName(1, "修改.png");
            this.imageCollection_RowState.Images.SetKeyName(2, "删除.png");
            this.imageCollection_RowState.Images.SetKeyName(3, "行格式错误.png");
            // 
            // cmbCheckState
            // 
            this.cmbCheckState.AutoHeight = false;
            this.cmbCheckState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCheckState.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState.LargeImages = this.imageCollection_RowState;
            this.cmbCheckState.Name = "cmbCheckState";
            // 
            // cmbSearchIntention
            // 
            this.cmbSearchIntention.AutoHeight = false;
            this.cmbSearchIntention.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSearchIntention.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("关闭", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("开启", 1, -1)});
            this.cmbSearchIntention.Name = "cmbSearchIntention";
            // 
            // cmbExtendAdType
            // 
            this.cmbExtendAdType.AutoHeight = false;
            this.cmbExtendAdType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExtendAdType.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("否", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("是", 1, -1)});
            this.cmbExtendAdType.Name = "cmbExtendAdType";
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
            this.backgroundPnl.Size = new System.Drawing.Size(742, 145);
            this.backgroundPnl.TabIndex = 8;
            // 
            // PlanViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.planGridControl);
            this.Controls.Add(this.pnltop_InPlanPage);
            this.Controls.Add(this.backgroundPnl);
            this.Name = "PlanViewControl";
            this.Size = new System.Drawing.Size(742, 413);
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InPlanPage)).EndInit();
            this.pnltop_InPlanPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.planGridControl)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.planGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchIntention)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtendAdType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
