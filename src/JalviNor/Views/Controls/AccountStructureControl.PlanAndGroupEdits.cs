/*
 * Handles the account tree's focus changes and the add, delete, undo and field-edit actions on
 * plan and group rows. It keeps three things in step: the grid DataTables, the shared
 * _nodeInfoList entries that carry each tree node's description, OPType and ImageIndex, and the
 * tree itself. New plans and groups take ids from a decreasing GlobalSetting.CurLowestID counter,
 * and the code treats a positive id as a stored item and any other id as one created here.
 * Deleting a stored item only marks its RowState column so undo can restore it, while a newly
 * added item is removed along with its child rows. Batch saves run on a new thread: the handler
 * shows the loading panel and the worker hides it after its BaseDBCommand calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JalviNor.Utils;
using System.Threading;
using System.Data;
using JalviNor.Views.Forms;
using JalviNor.Entity;

namespace JalviNor.Views.Controls
{
    public partial class AccountStructureControl : XtraUserControl
    {
        /// <summary>
        /// Tree levels are the account root (0), plans (1) and groups (2). Adding a plan is allowed
        /// only on the account node, and adding a group on any node except a group node. The
        /// breadcrumb and grids are then rebuilt for the new node with the current filter choice
        /// and search text.
        /// </summary>
        private void AccountTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeListNode curNode = accountTreeList.FocusedNode;
            if (curNode == null)
                return;
            bool planEnable = curNode.Level == 0;
            bool groupEnable = curNode.Level != 2;
            ModifyAddedBtnEnable(planEnable, groupEnable);
            DrawBreadCrumbNavigationControl();
            string filter = gridfilterICBE.EditValue.ToString();
            string search = searchButtonEdit.Text;
            RefreshDataSourceByCurFocusedNode(curNode, filter, search);
        }

        /// <summary>
        /// 修改树结点的 添加按钮（推广计划 、推广组）的可用性状态
        /// </summary>
        /// <param name="planEnable">推广计划的添加按钮是否处于可用状态</param>
        /// <param name="groupEnable">推广组的添加按钮是否处于可用状态</param>
        private void ModifyAddedBtnEnable(bool planEnable, bool groupEnable)
        {
            // This may be called off the UI thread. In that case it re-enters itself through
            // Invoke, which blocks until the UI thread has applied the change.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool, bool>(ModifyAddedBtnEnable), new object[] { planEnable, groupEnable });
            }
            else
            {
                // The toolbar button and its matching menu item always end with the same state,
                // and nothing is assigned when the button already has the requested value.
                if (btnAdd_Plan.Enabled != planEnable)
                {
                    bool state = btnAdd_Plan.Enabled = planEnable;
                    addPlanMenuItem.Enabled = state;
                }
                if (btnAdd_Group.Enabled != groupEnable)
                {
                    bool state = btnAdd_Group.Enabled = groupEnable;
                    addGroupMenuItem.Enabled = state;
                }
            }
        }

        /// <summary>
        /// Null counts as not deleted. The check compares the text of the RowState data column,
        /// which is distinct from DataRow.RowState, with the text of GlobalSetting's delete op
        /// type.
        /// </summary>
        private bool IsInfoDeleted(DataRowView dr)
        {
            if (dr == null)
                return false;
            return dr["RowState"].ToString() == GlobalSetting.GetInstance().OpType_Del.ToString();
        }

        /// <summary>
        /// Returns true for rows the edit handlers skip: rows marked deleted, and rows marked added
        /// when the change includes the pause field. Both tests compare the text of the RowState
        /// column, and null returns false.
        /// </summary>
        private bool IsInfoAllowEdit(DataRowView dr, Dictionary<string, string> values)
        {
            if (dr == null)
                return false;
            return dr["RowState"].ToString() == GlobalSetting.GetInstance().OpType_Del.ToString()
                || (dr["RowState"].ToString() == GlobalSetting.GetInstance().OpType_Add.ToString() && values.ContainsKey("pause"));
        }

        #region 推广计划节点

        /// <summary>
        /// values maps each edited field name to its new text. For each row held by the panel, the
        /// handler updates the tree entry and node, then passes the ids and values to a worker
        /// thread for saving.
        /// </summary>
        private void PlanInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            if (values == null || values.Count == 0)
                return;

            //推广计划 选项卡
            planTabPage.ImageIndex = IfDataViewExistIncorrectRow(planDataView) ? 0 : -1;

            List<DataRowView> drs = planInfoPnl.Data;
            if (drs == null || drs.Count == 0)
                return;

            // DoBatchPlanInfoChanged hides the loading panel on the worker thread, so any return
            // added after this point must still start that thread.
            ShowLoadingPnl(true);

            long tmpId = 0;
            List<long> addList = new List<long>();
            List<long> modifyList = new List<long>();
            for (int i = 0; i < drs.Count; i++)
            {
                // Skips rows marked deleted, and new rows when pause is among the changes.
                if (IsInfoAllowEdit(drs[i], values))
                    continue;//不允许编辑的就不需要操作
                // A row whose src1 is not a whole number is left out of both lists and out of the
                // tree update.
                if (!long.TryParse(drs[i]["src1"].ToString(), out tmpId))
                    continue;
                // A positive src1 is a stored plan: it joins addList, which the worker reads as
                // its update list, and its RowState column becomes the modify op type. Any other
                // id, such as -4 from BtnAdd_Plan_Click, joins modifyList, which the worker saves
                // as an add, and the row keeps its add state.
                if (tmpId > 0)
                {
                    addList.Add(tmpId);
                    drs[i]["RowState"] = GlobalSetting.GetInstance().OpType_Modify;
                }
                else
                    modifyList.Add(tmpId);

                #region 修改树状图信息

                bool modified = false;
                // A new description goes to the tree entry and to the des1 column of the plan's
                // group, keyword and idea rows.
                if (values.ContainsKey("des1"))
                {
                    ModifyPlanNodeDes(tmpId, values["des1"]);
                    modified = true;
                }
                // Pause is applied only when its text parses as an int. It selects plan icon 2 +
                // pause, so "1" gives icon 3.
                if (values.ContainsKey("pause"))
                {
                    int s = 0;
                    if (int.TryParse(values["pause"], out s))
                    {
                        ModifyPlanNodePause(tmpId, s);
                        modified = true;
                    }
                }

                // The node is redrawn only when one of the two helpers changed its entry.
                if (modified)   //进过了修改前期ImageIndex的方法
                {
                    TreeListNode node = accountTreeList.FindNodeByFieldValue("NodeId", tmpId);
                    this.accountTreeList.RefreshNode(node);
                }

                #endregion

            }

            DrawPlanTabPage();

            // The worker reads this ArrayList by position: index 0 holds the positive ids, index 1
            // the other ids and index 2 the edited values. DoBatchPlanInfoChanged casts by these
            // positions, so the order must not change.
            ArrayList arrlist = new ArrayList();        //使用传参机制来实现与线程的沟通
            arrlist.Add(addList);                                   //ar_0:修改节点信息
            arrlist.Add(modifyList);                        //ar_1:新增节点信息
            arrlist.Add(values);         //ar_2:修改的字段和值
            ParameterizedThreadStart pts = new ParameterizedThreadStart(DoBatchPlanInfoChanged);
            Thread th = new Thread(pts);
            th.Start(arrlist);
        }

        /// <summary>
        /// Runs on the worker thread. Index 0 of the argument goes to BatchSaveUpdateInfo_AD1 and
        /// index 1 to BatchSaveAddInfo_AD1, both with the same values and the current account name.
        /// An empty list skips its call.
        /// </summary>
        private void DoBatchPlanInfoChanged(object o)
        {
            ArrayList arrlist = (ArrayList)o;

            List<long> updateId = (List<long>)arrlist[0];
            List<long> addId = (List<long>)arrlist[1];
            Dictionary<string, string> values = (Dictionary<string, string>)arrlist[2];

            BaseDBCommand bd = new BaseDBCommand();
            //更新：记录、回档记录、记录事件
            if (updateId != null && updateId.Count > 0)
            {
                bd.BatchSaveUpdateInfo_AD1(GlobalSetting.GetInstance().QihooAccount.Accname, updateId, values);
            }

            //新加：记录、回档记录、记录事件
            if (addId != null && addId.Count > 0)
            {
                bd.BatchSaveAddInfo_AD1(GlobalSetting.GetInstance().QihooAccount.Accname, addId, values);
            }

            // Hides the loading panel shown by PlanInfoPnl_InfoChanged. The call is made from the
            // worker thread.
            ShowLoadingPnl(false);
        }

        /// <summary>
        /// 添加推广计划 即添加推广计划节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Plan_Click(object sender, EventArgs e)
        {
            // Only the account node can receive a plan; on any other focused node the click does
            // nothing.
            if (accountTreeList.FocusedNode.Level == 0)
            {
                gridfilterICBE.SelectedIndex = 0;
                GlobalSetting g = GlobalSetting.GetInstance();

                // Decrementing the shared counter gives each new plan or group an id one below the
                // previous one, so -3 becomes -4. The same number ends the default description.
                g.CurLowestID--;
                int accountId = g.QihooAccount.Accid;
                long planid = g.CurLowestID;
                string des = "推广计划" + g.CurLowestID.ToString();

                DataRow dr = planDataView.Table.NewRow();
                dr["src1"] = planid;
                dr["des1"] = des;
                dr["pause"] = 0;
                dr["budget"] = GlobalSetting.GetInstance().DefaultBudget;
                // Both dates are today's date with no time part. The same values, formatted as
                // yyyy-MM-dd, go into the saved field list below.
                DateTime now = DateTime.Now.Date;
                dr["beginTime"] = now;
                dr["endTime"] = now.AddYears(10);
                dr["schedule"] = null;
                dr["regionTarget"] = "0";
                dr["RowState"] = g.OpType_Add;

                //创建的时候 默认是有效的计划
                List<string> errorlist = null;
                // CheckState stores 1 when the row passes CheckInputInfo_Plan and 0 otherwise. It
                // is set before the row joins the table.
                bool checkState = Utils.Commons.AG360Utility.GetInstance().CheckInputInfo_Plan(dr, ref errorlist);
                dr["CheckState"] = checkState == true ? 1 : 0;
                planDataView.Table.Rows.Add(dr);//1.添加推广计划的引用
                planGridView.RefreshData();

                // After RefreshData, the new row is found again by its id, then focused and
                // selected.
                int n = planGridView.LocateByValue("src1", planid);
                planGridView.FocusedRowHandle = n;
                GridViewSelectFocusedRow(planGridView);

                // The tree entry sits under the account id with plan icon 2, which matches pause
                // 0.
                NodeInfo node = new NodeInfo();
                node.ParentId = accountId;
                node.NodeId = planid;
                node.Des = des;
                node.ImageIndex = 2;//2.添加树状图的推广计划节点
                _nodeInfoList.Add(node);

                // Only these five fields are sent with the add; schedule and regionTarget are not
                // in the saved list.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("des1", des);
                dic.Add("pause", "0");
                dic.Add("budget", GlobalSetting.GetInstance().DefaultBudget.ToString());
                dic.Add("beginTime", now.ToString("yyyy-MM-dd"));
                dic.Add("endTime", now.AddYears(10).ToString("yyyy-MM-dd"));

                // Unlike edits and deletes, the add is saved synchronously on the UI thread and
                // without the loading panel.
                BaseDBCommand bd = new BaseDBCommand();
                //保存sqlite   记录事件  回档记录
                bd.SaveAddInfo_AD1(g.QihooAccount.Accname, planid, dic);

                DrawPlanTabPage();
            }
        }

        /// <summary>
        /// 移除推广计划 即删除推广计划节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDel_Plan_Click(object sender, EventArgs e)
        {
            // Rows already marked deleted are skipped. A row still in DataRowState.Added is undone
            // and its groups, keywords and ideas are removed. A stored row only gets the delete op
            // type in its RowState column, so its children stay and BtnReject_Plan_Click can
            // restore it.
            int[] indexArr = planGridView.GetSelectedRows();
            if (indexArr == null || indexArr.Length == 0)
                return;

            ShowLoadingPnl(true);

            // The info panel stays disabled until PlanGridView_SelectionChanged below re-evaluates
            // the remaining selection.
            planInfoPnl.Enabled = false;

            DataRow temp = null;
            long planId = 0;
            List<long> delplanList = new List<long>();
            List<long> planList = new List<long>();
            TreeListNode node = null;
            GlobalSetting g = GlobalSetting.GetInstance();
            // Walks the selection from last to first, so a row removed by RejectChanges never
            // shifts a handle that is still to be read.
            for (int i = indexArr.Length - 1; i >= 0; i--)
            {
                temp = planGridView.GetDataRow(indexArr[i]);
                if (temp["RowState"].ToString() == g.OpType_Del.ToString())
                    continue;
                // If src1 does not parse, planId is 0, and that 0 is still used below.
                long.TryParse(temp["src1"].ToString(), out planId);
                if (temp.RowState == DataRowState.Added)
                {
                    // RejectChanges on an Added row detaches it from its table, which removes it
                    // from the grid. Its id was read before this.
                    temp.RejectChanges();//撤销新增
                    GridViewSelectFocusedRow(planGridView);
                    delplanList.Add(planId);//为了快速删除树节点

                    DeleteDataByPlanId(planId);
                }
                else
                {
                    //修改推广计划 的 状态，这下面的 级别内容 依然保留着
                    temp["RowState"] = g.OpType_Del;
                    // Sets the tree entry's OPType and switches it to icon 6. ModifyPlanNodePause
                    // leaves that icon alone while the entry is marked deleted.
                    this.ModifyNodeInfo_Plan(planId, "OPType", g.OpType_Del);

                    node = accountTreeList.FindNodeByFieldValue("NodeId", planId);
                    this.accountTreeList.RefreshNode(node);
                    temp.EndEdit();
                }
                // New and stored plans both go into the worker's delete list.
                planList.Add(planId);
            }

            // Called directly with null arguments to rebuild the info panel from whatever rows are
            // still selected.
            PlanGridView_SelectionChanged(null, null);

            //删除树节点
            foreach (long planidVal in delplanList)
            {
                // Tree nodes for undone adds are removed only after the loop, once all grid work
                // is done.
                node = accountTreeList.FindNodeByFieldValue("NodeId", planidVal);
                accountTreeList.DeleteNode(node);
            }

            DrawTabPage();


            // The worker saves the deletions and then hides the loading panel.
            ParameterizedThreadStart pts = new ParameterizedThreadStart(DoBatchDeletePlan);
            Thread th = new Thread(pts);
            th.Start(planList);
        }

        /// <summary>
        /// 当删除推广计划时，删除被辖制的推广组和3级节点
        /// </summary>
        /// <param name="id"></param>
        private void DeleteDataByPlanId(long id)
        {
            // The filter is plain text, so id -4 gives "src1=-4". DataRow.Delete removes Added
            // rows at once and marks other rows Deleted.
            string drFilter = "src1=" + id.ToString();
            DataRow[] drs = groupDataView.Table.Select(drFilter); //获取该推广计划下的所有推广组
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    dr.Delete();
                }
            }

            // Keyword and idea rows also carry src1, so the same filter reaches every level-3 row
            // of the plan.
            DeleteLevel3Data(drFilter);
        }

        /// <summary>
        /// filter is a DataTable.Select expression, applied first to the keyword table and then to
        /// the idea table.
        /// </summary>
        private void DeleteLevel3Data(string filter)
        {
            DataRow[] drs = keywordDataView.Table.Select(filter);
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    dr.Delete();
                }
            }
            drs = ideaDataView.Table.Select(filter);
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    dr.Delete();
                }
            }
        }

        //修改推广计划节点的信息
        private void ModifyNodeInfo_Plan(long nodeId, string fieldName, int value)
        {
            // fieldName "OPType" stores value and sets the deleted plan icon 6. "ImageIndex"
            // resets OPType to 0 and stores value as the icon. Any other name changes nothing, and
            // only the first entry with nodeId is touched.
            if (_nodeInfoList == null)
                return;
            foreach (NodeInfo info in _nodeInfoList)
            {
                if (info.NodeId == nodeId)
                {
                    if (fieldName == "OPType")
                    {
                        info.OPType = value;
                        info.ImageIndex = 6;
                    }
                    else if (fieldName == "ImageIndex")
                    {
                        info.OPType = 0; //需要还原删除前的OPType，因为删除按钮不会再有效
                        info.ImageIndex = value;
                    }
                    break;
                }
            }
        }

        //修改推广组节点的信息
        private void ModifyNodeInfo_Group(long nodeId, string fieldName, int value)
        {
            // Works like ModifyNodeInfo_Plan, with deleted group icon 7. The ImageIndex branch
            // keeps scanning, so every entry with nodeId is changed.
            if (_nodeInfoList == null)
                return;
            foreach (NodeInfo info in _nodeInfoList)
            {
                if (info.NodeId == nodeId)
                {
                    if (fieldName == "OPType")
                    {
                        info.OPType = value;
                        info.ImageIndex = 7;
                        break;
                    }
                    else if (fieldName == "ImageIndex")
                    {
                        info.OPType = 0; //需要还原删除前的OPType，因为删除按钮不会再有效
                        info.ImageIndex = value;
                    }
                }
            }
        }

        //删除节点信息
        private void DeleteNodeInfo(long nodeId)
        {
            // Scans from the end and removes only the last entry whose NodeId matches. The index
            // stays valid because the loop stops right after the removal.
            if (_nodeInfoList == null)
                return;
            int count = _nodeInfoList.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                NodeInfo info = _nodeInfoList[i];
                if (info.NodeId == nodeId)
                {
                    _nodeInfoList.Remove(info);
                    break;
                }
            }
        }

        private void DoBatchDeletePlan(object o)
        {
            // A null or non-list argument skips the save, but the loading panel is still hidden.
            List<long> planIdList = o as List<long>;
            if (planIdList != null)
            {
                BaseDBCommand bd = new BaseDBCommand();
                bd.BatchSaveDeleteInfo_AD1(GlobalSetting.GetInstance().QihooAccount.Accname, planIdList);
            }

            ShowLoadingPnl(false);
        }

        /// <summary>
        /// 撤销删除推广计划 即还原推广计划节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnReject_Plan_Click(object sender, EventArgs e)
        {
            // Undo for the selected plans. An Added row is detached, its children are deleted and
            // its tree node is removed. Any other row returns to its last accepted values through
            // RejectChanges, so the RowState column written by delete or edit is undone too. Its
            // icon is then rebuilt from the restored pause, so pause 1 gives 3.
            int[] indexArr = planGridView.GetSelectedRows();
            if (indexArr == null || indexArr.Length == 0)
                return;
            ShowLoadingPnl(true);

            // Unlike delete, no rows are skipped: every selected row is reverted and sent to
            // BatchRestore_AD1.
            planInfoPnl.Enabled = true;

            long planId = 0;
            DataRow temp = null;
            List<long> delplanList = new List<long>();
            List<long> planList = new List<long>();
            TreeListNode node = null;
            for (int i = indexArr.Length - 1; i >= 0; i--)
            {
                temp = planGridView.GetDataRow(indexArr[i]);
                long.TryParse(temp["src1"].ToString(), out planId);
                if (temp.RowState == DataRowState.Added)//如果是刚新增的 则恢复删除，删除树节点
                {
                    temp.RejectChanges();//撤销新增
                    delplanList.Add(planId);
                    GridViewSelectFocusedRow(planGridView);

                    DeleteDataByPlanId(planId);
                }
                else
                {
                    temp.RejectChanges();//还原推广计划状态

                    int pause = 0;
                    int.TryParse(temp["pause"].ToString(), out pause);
                    ModifyNodeInfo_Plan(planId, "ImageIndex", pause + 2);
                }
                planList.Add(planId);
            }

            // Rebuilds the info panel from the current selection before the tree is redrawn with
            // the changed icons.
            PlanGridView_SelectionChanged(null, null);

            //推广计划的删除按钮 的 状态
            accountTreeList.Refresh();

            foreach (long planidVal in delplanList)
            {
                node = accountTreeList.FindNodeByFieldValue("NodeId", planidVal);
                accountTreeList.DeleteNode(node);
            }

            DrawTabPage();

            ParameterizedThreadStart pts = new ParameterizedThreadStart(DoBatchRejectPlan);
            Thread th = new Thread(pts);
            th.Start(planList);
        }

        /// <summary>
        /// Passes the plan ids to BatchRestore_AD1 on the worker thread, then hides the loading
        /// panel.
        /// </summary>
        private void DoBatchRejectPlan(object o)
        {
            List<long> planIdList = o as List<long>;
            if (planIdList != null)
            {
                BaseDBCommand bd = new BaseDBCommand();
                bd.BatchRestore_AD1(GlobalSetting.GetInstance().QihooAccount.Accname, planIdList);
            }
            ShowLoadingPnl(false);
        }

        /// <summary>
        /// 更改推广计划区域各行的行选中相应的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlanGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Column events stay detached while the panel's rows are replaced, and are bound again
            // only when there is new data. An empty selection clears and disables the panel and
            // leaves the events detached.
            planInfoPnl.RemoveColumnEvent();
            int[] indexArr = planGridView.GetSelectedRows();
            if (indexArr == null || indexArr.Length == 0)
            {
                planInfoPnl.Data = null;
                planInfoPnl.Enabled = false;
            }
            else   //选中的行索引的数组
            {
                // The panel is enabled when at least one selected row is not marked deleted.
                // Deleted rows are still passed in with the others.
                bool colIsEnabled = false;
                List<DataRowView> dataList = new List<DataRowView>();
                DataRowView tempData = null;
                for (int i = 0; i < indexArr.Length; i++)
                {
                    tempData = planGridView.GetRow(indexArr[i]) as DataRowView;
                    if (tempData["RowState"].ToString() != GlobalSetting.GetInstance().OpType_Del.ToString())
                    {
                        colIsEnabled = true;
                    }
                    dataList.Add(tempData);
                }
                planInfoPnl.Enabled = colIsEnabled;
                planInfoPnl.RemoveColumnEvent();
                planInfoPnl.Data = dataList;
                planInfoPnl.BindColumnEvent();
            }
        }

        /// <summary>
        /// Only entries whose ParentId is the account id are plans. The first matching plan gets
        /// icon 2 + pause, unless it is marked deleted, in which case icon 6 stays.
        /// </summary>
        private void ModifyPlanNodePause(long planId, int pause)
        {
            if (_nodeInfoList == null)
                return;
            int parentId = GlobalSetting.GetInstance().QihooAccount.Accid;
            foreach (NodeInfo info in _nodeInfoList)
            {
                if (info.ParentId != parentId)
                    continue;
                if (info.NodeId == planId)
                {
                    if (info.OPType != GlobalSetting.GetInstance().OpType_Del)
                    {
                        info.ImageIndex = pause + 2;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 修改树状图中的推广计划节点的描述信息
        /// </summary>
        /// <param name="drs"></param>
        private void ModifyPlanNodeDes(long planId, string des)
        {
            // Updates the plan's tree entry, then copies the new name into the des1 column of
            // every group, keyword and idea row whose src1 is the plan id, refreshing each grid.
            int parentId = GlobalSetting.GetInstance().QihooAccount.Accid;
            if (_nodeInfoList == null)
                return;
            foreach (NodeInfo info in _nodeInfoList)
            {
                if (info.ParentId != parentId)
                    continue;
                if (info.NodeId == planId)
                {
                    info.Des = des;
                    break;
                }
            }

            string filter = "src1=" + planId.ToString();

            DataRow[] drs = groupDataView.Table.Select(filter);

            RefreshData("des1", des, drs);
            groupGridView.RefreshData();

            drs = keywordDataView.Table.Select(filter);
            RefreshData("des1", des, drs);
            keywordGridView.RefreshData();

            drs = ideaDataView.Table.Select(filter);
            RefreshData("des1", des, drs);
            ideaGridView.RefreshData();
        }

        /// <summary>
        /// Writes the same value into one column of each given row; null leaves nothing to do.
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

        #endregion

        #region 推广组节点

        /// <summary>
        /// Matches by NodeId alone. The group icon is 4 + pause, so pause 0 gives 4 and 1 gives 5,
        /// and a group marked deleted keeps icon 7.
        /// </summary>
        private void ModifyGroupNodePause(long groupId, int pause)
        {
            if (_nodeInfoList == null)
                return;
            foreach (NodeInfo info in _nodeInfoList)
            {
                if (info.NodeId == groupId)
                {
                    if (info.OPType != GlobalSetting.GetInstance().OpType_Del)
                    {
                        info.ImageIndex = pause + 4;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 修改树状图中的推广组节点的描述信息
        /// 推广组节点是在 账户树的最底层
        /// </summary>
        /// <param name="drs"></param>
        private void ModifyGroupNodeDes(long groupId, string des)
        {
            // Groups are matched by NodeId alone. The new name goes to the des2 column of keyword
            // and idea rows whose src2 is the group id.
            if (_nodeInfoList == null)
                return;
            foreach (NodeInfo info in _nodeInfoList)
            {
                if (info.NodeId == groupId)
                {
                    info.Des = des;
                    break;
                }
            }
            string filter = "src2=" + groupId.ToString();
            DataRow[] drs = keywordDataView.Table.Select(filter);
            RefreshData("des2", des, drs);
            keywordGridView.RefreshData();

            drs = ideaDataView.Table.Select(filter);
            RefreshData("des2", des, drs);
            ideaGridView.RefreshData();
        }

        /// <summary>
        /// 选定 program 并定位到左侧
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlanGridView_DoubleClick(object sender, EventArgs e)
        {
            // Only a double click in the des1 column moves the tree to that plan. If src1 does not
            // parse, the search is for 0.
            string curColName = planGridView.FocusedColumn.FieldName.ToLower().Trim();
            DataRowView drv = planGridView.GetFocusedRow() as DataRowView;
            if (drv == null)
                return;
            if (curColName == "des1")
            {
                long temp = 0;
                long.TryParse(drv["src1"].ToString(), out temp);
                accountTreeList.FocusedNode = accountTreeList.FindNodeByFieldValue("NodeId", temp);
            }
        }

        /// <summary>
        /// Follows the same flow as PlanInfoPnl_InfoChanged, for groups keyed by src1 and src2.
        /// Each row becomes a plan_group text key, so plan 12 and group 34 give "12_34". A positive
        /// group id marks the row modified and goes to the list the worker updates; any other id
        /// goes to the list it adds.
        /// </summary>
        private void GroupInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            if (values == null || values.Count == 0)     //普通，只有edit cell 的 endedit 才会改变值
                return;

            //推广组 选项卡
            groupTabPage.ImageIndex = IfDataViewExistIncorrectRow(groupDataView) ? 0 : -1;

            List<DataRowView> drs = groupInfoPnl.Data;
            if (drs == null || drs.Count == 0)
                return;

            ShowLoadingPnl(true);

            long tmpPlaId = 0, tmpGroId = 0;
            List<string> addList = new List<string>();
            List<string> modifyList = new List<string>();
            for (int i = 0; i < drs.Count; i++)
            {
                if (IsInfoAllowEdit(drs[i], values))
                    continue;

                // A row is skipped if either id fails to parse.
                if (!long.TryParse(drs[i]["src1"].ToString(), out tmpPlaId))
                    continue;
                if (!long.TryParse(drs[i]["src2"].ToString(), out tmpGroId))
                    continue;

                if (tmpGroId > 0)  //如果是修改的情况
                {
                    drs[i]["RowState"] = GlobalSetting.GetInstance().OpType_Modify;
                    addList.Add(tmpPlaId + "_" + tmpGroId);
                }
                else
                    modifyList.Add(tmpPlaId + "_" + tmpGroId);

                #region 修改树状图信息

                bool modified = false;
                if (values.ContainsKey("des2"))
                {
                    ModifyGroupNodeDes(tmpGroId, values["des2"]);
                    modified = true;
                }
                // Pause text selects group icon 4 + pause when it parses as an int.
                if (values.ContainsKey("pause"))
                {
                    int s = 0;
                    if (int.TryParse(values["pause"], out s))
                    {
                        ModifyGroupNodePause(tmpGroId, s);
                        modified = true;
                    }
                }

                if (modified)   //进过了修改前期ImageIndex的方法
                {
                    TreeListNode node = accountTreeList.FindNodeByFieldValue("NodeId", tmpGroId);
                    this.accountTreeList.RefreshNode(node);
                }
                #endregion
            }

            DrawGroupTabPage();

            // The positions must match the casts in DoBatchGroupInfoChanged: 0 holds update keys,
            // 1 add keys and 2 the values.
            ArrayList arrlist = new ArrayList();        //使用传参机制来实现与线程的沟通
            arrlist.Add(addList); //ar[0] 修改
            arrlist.Add(modifyList); //ar[1] 新增
            arrlist.Add(values); //修改的内容
            ParameterizedThreadStart pts = new ParameterizedThreadStart(DoBatchGroupInfoChanged);
            Thread th = new Thread(pts);
            th.Start(arrlist);
        }

        /// <summary>
        /// Runs on the worker thread. Update keys go to BatchSaveUpdateInfo_AD2 and add keys to
        /// BatchSaveAddInfo_AD2, and empty lists are skipped before the loading panel is hidden.
        /// </summary>
        private void DoBatchGroupInfoChanged(object o)
        {
            ArrayList arrlist = (ArrayList)o;
            List<string> updateId = (List<string>)arrlist[0];
            List<string> addId = (List<string>)arrlist[1];
            Dictionary<string, string> values = (Dictionary<string, string>)arrlist[2];

            BaseDBCommand bd = new BaseDBCommand();
            //更新：记录、回档记录、记录事件
            if (updateId != null && updateId.Count > 0)
            {
                bd.BatchSaveUpdateInfo_AD2(GlobalSetting.GetInstance().QihooAccount.Accname, updateId, values);
            }

            //新加：记录、回档记录、记录事件
            if (addId != null && addId.Count > 0)
            {
                bd.BatchSaveAddInfo_AD2(GlobalSetting.GetInstance().QihooAccount.Accname, addId, values);
            }
            ShowLoadingPnl(false);
        }

        /// <summary>
        /// 添加推广组按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Group_Click(object sender, EventArgs e)
        {
            // Picks the parent plan from a dialog on the account node, or from the focused plan
            // node itself. On a group node planid stays 0 and the click ends, and cancelling the
            // dialog also leaves 0.
            gridfilterICBE.SelectedIndex = 0;
            long planid = 0;
            long groupid = 0;

            string curPlan = string.Empty;//其父计划的描述
            TreeListNode curNode = this.accountTreeList.FocusedNode;
            int level = curNode.Level;
            if (level == 0)//根节点账户，需要选中推广计划
            {
                FrmSpecifyParent fsp = new FrmSpecifyParent();
                fsp.DvPlan = planDataView;
                fsp.DvGroup = null;
                if (fsp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    planid = fsp.PlanID;
                    curPlan = fsp.Plan;
                }
            }
            else if (level == 1)//表示选中的是推广计划节点
            {
                // NodeId is unboxed as Int64 and Des is cast to String, so the tree's columns must
                // hold those types.
                planid = (Int64)curNode.GetValue("NodeId");
                curPlan = (String)curNode.GetValue("Des");
            }

            if (planid == 0)
                return;

            GlobalSetting g = GlobalSetting.GetInstance();

            // The id counter is decremented only after a parent is known, so a cancelled add uses
            // no id.
            g.CurLowestID--;
            groupid = g.CurLowestID;
            string des = "推广组" + groupid.ToString();//是必填项目

            accountTreeList.FocusedNode = accountTreeList.FindNodeByFieldValue("NodeId", planid);//树节点定位，但没有触发事件

            DataRow dr = groupDataView.Table.NewRow();
            dr["src1"] = planid;//必填，这个值决定了新加的推广组所在推广计划
            dr["src2"] = groupid;//必填
            dr["des1"] = curPlan;
            dr["des2"] = des;//必填
            dr["pause"] = 0;
            dr["ngWords"] = "未设置";
            dr["RowState"] = g.OpType_Add;
            dr["maxPrice"] = GlobalSetting.GetInstance().DefaultMaxPrice;

            //创建的时候 默认是有效的计划
            List<string> errorlist = null;
            // CheckState holds 1 when the group passes CheckInputInfo_Group and 0 otherwise.
            bool checkState = Utils.Commons.AG360Utility.GetInstance().CheckInputInfo_Group(dr, ref errorlist);
            dr["CheckState"] = checkState == true ? 1 : 0;
            groupDataView.Table.Rows.Add(dr);//1.推广组的引用grid
            groupGridView.RefreshData();

            // The new row is located by src2, the group id, then focused and selected.
            int n = groupGridView.LocateByValue("src2", groupid);
            groupGridView.FocusedRowHandle = n;
            GridViewSelectFocusedRow(groupGridView);

            // The tree entry is parented to the plan id with group icon 4, which matches pause 0.
            NodeInfo newNode = new NodeInfo();
            newNode.ParentId = planid;
            newNode.NodeId = groupid;
            newNode.ImageIndex = 4;
            newNode.Des = des;
            _nodeInfoList.Add(newNode);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("des2", des);
            dic.Add("pause", "0");
            dic.Add("maxPrice", GlobalSetting.GetInstance().DefaultMaxPrice.ToString());

            // Saved synchronously on the UI thread, with both ids and the three default fields.
            BaseDBCommand bd = new BaseDBCommand();
            //保存sqlite   记录事件  回档记录
            bd.SaveAddInfo_AD2(g.QihooAccount.Accname, planid, groupid, dic);

            DrawGroupTabPage();
        }

        /// <summary>
        /// 删除推广
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDel_Group_Click(object sender, EventArgs e)
        {
            // Follows BtnDel_Plan_Click. Rows already marked deleted are skipped. An Added row is
            // detached along with its keywords and ideas, and its tree node goes later. A stored
            // row only gets the delete op type and icon 7. Every handled row goes to the worker as
            // a plan_group key.
            int[] indexArr = groupGridView.GetSelectedRows();
            if (indexArr == null || indexArr.Length == 0)
                return;

            ShowLoadingPnl(true);

            groupInfoPnl.Enabled = false;

            TreeListNode node = null;
            long planId = 0, groupId = 0;
            DataRow temp = null;
            List<long> delGroupList = new List<long>();
            List<string> groupList = new List<string>();

            GlobalSetting g = GlobalSetting.GetInstance();

            // Walking backward keeps unread handles valid when RejectChanges removes an Added row.
            for (int i = indexArr.Length - 1; i >= 0; i--)
            {
                temp = groupGridView.GetDataRow(indexArr[i]);
                if (temp["RowState"].ToString() == g.OpType_Del.ToString())
                    continue;

                long.TryParse(temp["src1"].ToString(), out planId);
                long.TryParse(temp["src2"].ToString(), out groupId);

                if (temp.RowState == DataRowState.Added)
                {
                    temp.RejectChanges();//撤销新增
                    GridViewSelectFocusedRow(groupGridView);
                    delGroupList.Add(groupId);//为了快速删除树节点


                    DeleteDataByGroupId(planId, groupId);
                }
                else
                {
                    temp["RowState"] = g.OpType_Del;
                    this.ModifyNodeInfo_Group(groupId, "OPType", g.OpType_Del);
                    node = accountTreeList.FindNodeByFieldValue("NodeId", groupId);
                    this.accountTreeList.RefreshNode(node);
                    temp.EndEdit();
                }
                groupList.Add(planId + "_" + groupId);
            }

            GroupGridView_SelectionChanged(null, null);

            //删除树节点
            foreach (long groupidVal in delGroupList)
            {
                node = accountTreeList.FindNodeByFieldValue("NodeId", groupidVal);
                accountTreeList.DeleteNode(node);
            }

            DrawTabPage();

            ParameterizedThreadStart pts = new ParameterizedThreadStart(DoBatchDeleteGroup);
            Thread th = new Thread(pts);
            th.Start(groupList);
        }

        /// <summary>
        /// Level-3 rows match only when both src1 and src2 equal the ids, as in "src1=12 and
        /// src2=-7".
        /// </summary>
        private void DeleteDataByGroupId(long planId, long groupId)
        {
            string filter = "src1=" + planId.ToString() + " and src2=" + groupId.ToString();
            DeleteLevel3Data(filter);
        }

        /// <summary>
        /// Worker for group deletes. A null list skips the save but still hides the loading panel.
        /// </summary>
        private void DoBatchDeleteGroup(object o)
        {
            List<string> groupIdList = o as List<string>;
            if (groupIdList != null)
            {
                BaseDBCommand bd = new BaseDBCommand();
                bd.BatchSaveDeleteInfo_AD2(GlobalSetting.GetInstance().QihooAccount.Accname, groupIdList);
            }

            ShowLoadingPnl(false);
        }

        /// <summary>
        /// Undo for the selected groups, mirroring BtnReject_Plan_Click. Added rows are detached
        /// along with their keywords, ideas and tree nodes. Other rows return to their last
        /// accepted values and get icon 4 + pause. Rows not marked deleted are reverted and sent
        /// too.
        /// </summary>
        private void BtnReject_Group_Click(object sender, EventArgs e)
        {
            int[] indexArr = groupGridView.GetSelectedRows();
            if (indexArr == null || indexArr.Length == 0)
                return;
            ShowLoadingPnl(true);

            groupInfoPnl.Enabled = true;

            long planId = 0, groupId = 0;
            DataRow temp = null;
            TreeListNode node = null;
            List<long> delGroupList = new List<long>();
            List<string> groupList = new List<string>();

            for (int i = indexArr.Length - 1; i >= 0; i--)
            {
                temp = groupGridView.GetDataRow(indexArr[i]);
                long.TryParse(temp["src1"].ToString(), out planId);
                long.TryParse(temp["src2"].ToString(), out groupId);
                if (temp.RowState == DataRowState.Added)
                {
                    temp.RejectChanges();//撤销新增
                    GridViewSelectFocusedRow(groupGridView);
                    delGroupList.Add(groupId);

                    DeleteDataByGroupId(planId, groupId);
                }
                else
                {
                    temp.RejectChanges();//还原推广组

                    int pause = 0;
                    int.TryParse(temp["pause"].ToString(), out pause);
                    ModifyNodeInfo_Group(groupId, "ImageIndex", pause + 4);

                    if (temp != null)
                    {
                        // After the revert, InitNGWords rebuilds ngWords from the restored row.
                        temp["ngWords"] = InitNGWords(temp);
                    }
                }
                groupList.Add(planId + "_" + groupId);
            }

            GroupGridView_SelectionChanged(null, null);

            accountTreeList.Refresh();

            foreach (long groupidVal in delGroupList)
            {
                node = accountTreeList.FindNodeByFieldValue("NodeId", groupidVal);
                accountTreeList.DeleteNode(node);
            }

            DrawTabPage();

            ParameterizedThreadStart pts = new ParameterizedThreadStart(DoBatchRejectGroup);
            Thread th = new Thread(pts);
            th.Start(groupList);
        }

        /// <summary>
        /// Sends plan_group keys to BatchRestore_AD2 on the worker thread, then hides the loading
        /// panel.
        /// </summary>
        private void DoBatchRejectGroup(object o)
        {
            List<string> groupIdList = o as List<string>;
            if (groupIdList != null)
            {
                BaseDBCommand bd = new BaseDBCommand();
                bd.BatchRestore_AD2(GlobalSetting.GetInstance().QihooAccount.Accname, groupIdList);
            }

            ShowLoadingPnl(false);
        }

        #endregion
    }
}
