/*
 * Handles the account-structure control's four context menus, its batch edit tools and the search
 * box that filters the plan, group, keyword and idea grids. Menu clicks are matched on the clicked
 * item's Name and passed to the button handlers or to the enable and pause helpers. Each batch
 * tool gathers DataRows and hands them to a modal form. If the form reports work to save, its
 * UpdateDic and AddDic go through BaseDBCommand under the current account's Accname, and the tab
 * page is then redrawn. The search path joins a tree-node scope, a materials-type clause and an
 * escaped search clause into one RowFilter per grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SEAPICommons;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.Data;

using JalviNor.Models;
using JalviNor.Utils;

using enUpdateType = JalviNor.Utils.BaseDBCommand.enUpdateType;
using JalviNor.Views.Forms;
using JalviNor.Views.Util;
using JalviNor.Models.DAO;

namespace JalviNor.Views.Controls
{
    public partial class AccountStructureControl : XtraUserControl
    {

        /// <summary>
        /// Returns the groupDataView field itself rather than a copy, so a caller that changes its
        /// RowFilter or sort changes the control's own view.
        /// </summary>
        public DataView GroupDataView { get { return groupDataView; } }

        #region 系列菜单的响应函数

        /// <summary>
        /// 关键词右键菜单的响应函数
        /// </summary>
        private void ContextMenuStrip_K_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

            // Dispatch goes by the clicked item's Name string, so renaming a menu item in the
            // designer silently sends it to the empty default branch. The button handlers called
            // here get null for sender and args, so they must not read them.
            switch (e.ClickedItem.Name) {
                // 添加关键词
                case "addKeywordMenuItem":
                    BtnAdd_Keyword_Click(null, null);
                    break;
                // 删除关键词
                case "delKeywordMenuItem":
                    BtnDel_Keyword_Click(null, null);
                    break;
                // 启用关键词
                case "enableKeywordMenuItem":
                    // The enable item passes 0 to EnableSelKeywordOnGridView and the pause item
                    // passes 1, the same pattern used in the idea, group and plan menus.
                    EnableSelKeywordOnGridView(0); break;
                // 暂停关键词
                case "pauseKeywordMenuItem":
                    EnableSelKeywordOnGridView(1); break;
                // 批量改价
                case "modifyPriceMenuItem":
                    // Batch price change works on the selected grid rows. If nothing is selected,
                    // no form opens and nothing is refreshed.
                    int[] selectedRowIndexes_k = keywordGridView.GetSelectedRows();
                    if (selectedRowIndexes_k != null && selectedRowIndexes_k.Length > 0) {

                        List<DataRow> selectedRowList_k_modify = new List<DataRow>();
                        foreach (int r_k_modify in selectedRowIndexes_k) {
                            // GetDataRow maps each visible row handle to its underlying DataRow,
                            // so FrmModifyPrice edits the table rows directly.
                            var dataRow = keywordGridView.GetDataRow(r_k_modify);
                            selectedRowList_k_modify.Add(dataRow);
                        }

                        FrmModifyPrice form_k_modify = new FrmModifyPrice() { List = selectedRowList_k_modify };
                        // The selection-dependent panels and the keyword tab are refreshed only
                        // when the dialog returns OK. A cancelled dialog leaves the display as it
                        // was.
                        if (form_k_modify.ShowDialog() == DialogResult.OK) {
                            KeywordGridView_SelectionChanged(null, null);
                            DrawKeywordTabPage();
                        }

                    }
                    break;

                    // 重新提交、撤销删除
                case "revertKeywordMenuItem":
                    BtnReject_Keyword_Click(null, null);
                    break;

                // 选中本页全部数据
                case "selAllKeywordMenuItem":
                    // SelectAll selects the rows the grid currently shows under its filter, not
                    // every row in the underlying table.
                    keywordGridView.SelectAll();
                    break;
                default:
                    break;
            }
        }

        private void ContextMenuStrip_I_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

            // Uses the same name-based dispatch as the keyword menu. The idea menu has no price
            // item, and enable and pause again map to 0 and 1.
            switch (e.ClickedItem.Name) {
                // 添加创意
                case "addIdeaMenuItem":
                    BtnAdd_Idea_Click(null, null);
                    break;
                // 删除创意
                case "delIdeaMenuItem":
                    BtnDel_Idea_Click(null, null);
                    break;
                // 启用创意
                case "enableIdeaMenuItem":
                    EnableSelIdeaOnGridView(0);
                    break;
                // 暂停创意
                case "pauseIdeaMenuItem":
                    EnableSelIdeaOnGridView(1);
                    break;
                // 重新提交、撤销删除
                case "revertIdeaMenuItem":
                    BtnReject_Idea_Click(null, null);
                    break;
                // 选中本页全部数据
                case "selAllIdeaMenuItem":
                    ideaGridView.SelectAll();
                    break;
                default:
                    break;
            }
        }

        private void ContextMenuStrip_G_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

            // Group menu dispatch. Enable passes 0 and pause passes 1 to EnableSelGroupOnGridView,
            // and revert goes to BtnReject_Group_Click.
            switch (e.ClickedItem.Name) {
                // 添加单元
                case "addGroupMenuItem":
                    BtnAdd_Group_Click(null, null);
                    break;
                // 删除单元
                case "delGroupMenuItem":
                    BtnDel_Group_Click(null, null);
                    break;
                // 启用单元
                case "enableGroupMenuItem":
                    EnableSelGroupOnGridView(0);
                    break;
                // 暂停单元
                case "pauseGroupMenuItem":
                    EnableSelGroupOnGridView(1);
                    break;
                // 重新提交、撤销删除
                case "revertGroupMenuItem":
                    BtnReject_Group_Click(null, null);
                    break;
                // 选中本页全部数据
                case "selAllGroupMenuItem":
                    groupGridView.SelectAll();
                    break;
                default:
                    break;
            }
        }

        private void ContextMenuStrip_P_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

            // Plan menu dispatch, mirroring the group menu with the plan button handlers and
            // planGridView.
            switch (e.ClickedItem.Name) {
                // 添加计划
                case "addPlanMenuItem":
                    BtnAdd_Plan_Click(null, null);
                    break;
                // 删除计划
                case "delPlanMenuItem":
                    BtnDel_Plan_Click(null, null);
                    break;
                // 启用计划
                case "enablePlanMenuItem":
                    EnableSelPlanOnGridView(0);
                    break;
                // 暂停计划
                case "pausePlanMenuItem":
                    EnableSelPlanOnGridView(1);
                    break;
                // 重新提交、撤销删除
                case "revertPlanMenuItem":
                    BtnReject_Plan_Click(null, null);
                    break;
                // 选中本页全部数据
                case "selAllPlanMenuItem":
                    planGridView.SelectAll();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 批量处理

        /// <summary>
        /// 插字按钮的响应函数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnInsert_Keyword_Click(object sender, EventArgs e) {

            // Collects the selected keyword rows for the insert-text dialog. An empty selection
            // returns before any form is created.
            int[] selectedRowIndexes = keywordGridView.GetSelectedRows();
            if (selectedRowIndexes.Length == 0) return;

            List<DataRow> selectedRowList = new List<DataRow>();
            foreach (int r in selectedRowIndexes) {
                var dataRow = keywordGridView.GetDataRow(r);

                selectedRowList.Add(dataRow);
            }


            // IsKeywordType = true tells the shared FrmInsert it is working on keyword rows. The
            // title shows the count, e.g. 3 selected rows give "为选中的 3 条关键词…".
            FrmInsert form = new FrmInsert();
            form.IsKeywordType = true;
            form.DataSource = selectedRowList;
            form.TitleText =
                string.Format("为选中的 {0} 条关键词添加文字。已提交的关键词的标题不能修改，将被忽略。", selectedRowList.Count);
            // The dialog result is ignored. Whether anything is saved depends only on
            // form.IsNeedDBOperate after the form closes.
            form.ShowDialog();

            #region Update the Data to database
            // 将更新记录到数据库
            if (form.IsNeedDBOperate) {
                // Updates are saved before additions, and each dictionary is skipped when it is
                // null or empty. Keyword changes use the _AD3 batch methods, and idea changes use
                // the _Idea methods.
                BaseDBCommand command = new BaseDBCommand();
                if (form.UpdateDic != null && form.UpdateDic.Count > 0) {
                    command.BatchSaveUpdateInfo_AD3(GlobalSetting.GetInstance().QihooAccount.Accname, form.UpdateDic);
                }
                if (form.AddDic != null && form.AddDic.Count > 0) {
                    command.BatchSaveAddInfo_AD3(GlobalSetting.GetInstance().QihooAccount.Accname, form.AddDic);
                }

                /*
                 * 因为插字可能会造成FilterString 插入一个新的 关键词
                 * 但是由于 filterString 是上一次的结果，无法将新插入的关键词的数据展现出来
                 * 
                 * 需要使用 
                 * DrawKeywordTabPage() 
                 * 来更新 keywordDataView 
                 * 使 keyword 的修改被实时收录
                 */

                DrawKeywordTabPage();
                // Runs after DrawKeywordTabPage, so the selection-driven panels read the rebuilt
                // view.
                KeywordGridView_SelectionChanged(null, null);
            }

            #endregion

        }
        /// <summary>
        /// 创意的批量插字
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void BtnInsert_Idea_Click(object sender, EventArgs e) {


            // The idea version of the insert tool. It has the same empty-selection exit and row
            // collection, with IsKeywordType = false.
            int[] selectedRowIndexes = ideaGridView.GetSelectedRows();
            if (selectedRowIndexes.Length == 0) return;

            List<DataRow> selectedRowList = new List<DataRow>();
            foreach (int r in selectedRowIndexes) {
                var dataRow = ideaGridView.GetDataRow(r);
                selectedRowList.Add(dataRow);
            }


            FrmInsert form = new FrmInsert();
            form.IsKeywordType = false;
            form.DataSource = selectedRowList;
            form.TitleText =
                string.Format("为选中的 {0} 条创意添加文字。", selectedRowList.Count);
            form.ShowDialog();

            #region Update the Data to database
            // 将更新记录到数据库
            if (form.IsNeedDBOperate) {
                // Idea changes are saved with the _Idea batch methods under the same account name
                // used for keywords.
                BaseDBCommand command = new BaseDBCommand();
                if (form.UpdateDic != null && form.UpdateDic.Count > 0) {
                    command.BatchSaveUpdateInfo_Idea(GlobalSetting.GetInstance().QihooAccount.Accname, form.UpdateDic);
                }
                if (form.AddDic != null && form.AddDic.Count > 0) {
                    command.BatchSaveAddInfo_Idea(GlobalSetting.GetInstance().QihooAccount.Accname, form.AddDic);
                }

                // 因为插字可能会造成FilterString 插入一个新的 创意, 所以需要更新 ideaDataView
                DrawIdeaTabPage();
                IdeaGridView_SelectionChanged(null, null);//更新tabPage数据用
            }

            #endregion


        }
        /// <summary>
        /// 替换的响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnReplace_Keyword_Click(object sender, EventArgs e) {

            // Unlike insert and URL set, replace ignores the grid selection and works on every row
            // that passes the keyword view's current filter.
            FrmReplace form = new FrmReplace();
            form.IsKeywordType = true;
            string curFilterExpress = keywordDataView.RowFilter;
            // Table.Select runs the view's RowFilter against the whole underlying DataTable. The
            // rows come from the table itself and are not limited to the rows on screen.
            form.DataSource = keywordDataView.Table.Select(curFilterExpress);
            // The tree path text shows the user which plan or group the replacement covers.
            form.NavigationText = GetTreeNavigation();

            form.ShowDialog();

            #region Update the Data to database
            // 将更新记录到数据库
            if (form.IsNeedDBOperate) {
                // Persistence and refresh follow the same steps as the insert tool: updates, then
                // additions, then redraw, then selection refresh.
                BaseDBCommand command = new BaseDBCommand();
                if (form.UpdateDic != null && form.UpdateDic.Count > 0) {
                    command.BatchSaveUpdateInfo_AD3(GlobalSetting.GetInstance().QihooAccount.Accname, form.UpdateDic);
                }
                if (form.AddDic != null && form.AddDic.Count > 0) {
                    command.BatchSaveAddInfo_AD3(GlobalSetting.GetInstance().QihooAccount.Accname, form.AddDic);
                }

                // 因为替换可能会造成FilterString 插入一个新的 关键词, 所以需要更新 keywordDataView
                DrawKeywordTabPage();
                KeywordGridView_SelectionChanged(null, null);
            }

            #endregion

        }
        /// <summary>
        /// 创意的批量替换
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void BtnReplace_Idea_Click(object sender, EventArgs e) {

            // Idea replace takes its rows from ideaDataView's current filter and saves them with
            // the _Idea methods.
            FrmReplace form = new FrmReplace();
            form.IsKeywordType = false;
            string curFilterExpress = ideaDataView.RowFilter;
            // Using the idea view's RowFilter keeps the replace scope in line with the tree node,
            // materials type and search word applied by RefreshDataSourceByCurFocusedNode.
            form.DataSource = ideaDataView.Table.Select(curFilterExpress);
            form.NavigationText = GetTreeNavigation();

            form.ShowDialog();

            #region Update the Data to database
            // 将更新记录到数据库
            if (form.IsNeedDBOperate) {
                BaseDBCommand command = new BaseDBCommand();
                if (form.UpdateDic != null && form.UpdateDic.Count > 0) {
                    command.BatchSaveUpdateInfo_Idea(GlobalSetting.GetInstance().QihooAccount.Accname, form.UpdateDic);
                }
                if (form.AddDic != null && form.AddDic.Count > 0) {
                    command.BatchSaveAddInfo_Idea(GlobalSetting.GetInstance().QihooAccount.Accname, form.AddDic);
                }

                // 因为替换可能会造成FilterString 插入一个新的 创意, 所以需要更新 ideaDataView
                DrawIdeaTabPage();
                IdeaGridView_SelectionChanged(null, null);
            }

            #endregion

        }

        /// <summary>
        /// 批量设置URL的响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnURLSet_Keyword_Click(object sender, EventArgs e) {
            // URL batch editing for keywords. It works only on the selected rows and returns at
            // once when none are selected.
            int[] selectedRowIndexes = keywordGridView.GetSelectedRows();
            if (selectedRowIndexes.Length == 0) return;

            List<DataRow> selectedRowList = new List<DataRow>();
            foreach (int r in selectedRowIndexes) {
                var dataRow = keywordGridView.GetDataRow(r);
                selectedRowList.Add(dataRow);
            }


            // FrmURLSet is shared by keywords and ideas. IsKeywordType decides which kind it
            // edits, and the title carries the selected count.
            FrmURLSet form = new FrmURLSet();
            form.IsKeywordType = true;
            form.DataSource = selectedRowList;
            form.TitleText =
                string.Format("为选中的 {0} 条关键词修改", selectedRowList.Count);
            form.ShowDialog();

            #region Update the Data to database
            // 将更新记录到数据库
            if (form.IsNeedDBOperate) {
                // Saving has the same shape as the other keyword tools, so a form that only fills
                // UpdateDic makes just one batch call.
                BaseDBCommand command = new BaseDBCommand();
                if (form.UpdateDic != null && form.UpdateDic.Count > 0) {
                    command.BatchSaveUpdateInfo_AD3(GlobalSetting.GetInstance().QihooAccount.Accname, form.UpdateDic);
                }
                if (form.AddDic != null && form.AddDic.Count > 0) {
                    command.BatchSaveAddInfo_AD3(GlobalSetting.GetInstance().QihooAccount.Accname, form.AddDic);
                }

                // 因为修改URL可能会造成FilterString 插入一个新的 关键词, 所以需要更新 keywordDataView
                DrawKeywordTabPage();
                KeywordGridView_SelectionChanged(null, null);//更新tabPage数据用
            }

            #endregion
        }
        /// <summary>
        /// 批量设置创意URL设置响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnURLSet_Idea_Click(object sender, EventArgs e) {
            // Idea URL editing. It has the same selection guard and row collection as the keyword
            // version, with IsKeywordType = false.
            int[] selectedRowIndexes = ideaGridView.GetSelectedRows();
            if (selectedRowIndexes.Length == 0) return;

            List<DataRow> selectedRowList = new List<DataRow>();
            foreach (int r in selectedRowIndexes) {
                var dataRow = ideaGridView.GetDataRow(r);
                selectedRowList.Add(dataRow);
            }


            FrmURLSet form = new FrmURLSet();
            form.IsKeywordType = false;
            form.DataSource = selectedRowList;
            form.TitleText =
                string.Format("为选中的 {0} 条创意修改", selectedRowList.Count);
            form.ShowDialog();

            #region Update the Data to database
            // 将更新记录到数据库
            if (form.IsNeedDBOperate) {
                // Idea URL changes are saved with the _Idea batch methods before the idea tab is
                // redrawn.
                BaseDBCommand command = new BaseDBCommand();
                if (form.UpdateDic != null && form.UpdateDic.Count > 0) {
                    command.BatchSaveUpdateInfo_Idea(GlobalSetting.GetInstance().QihooAccount.Accname, form.UpdateDic);
                }
                if (form.AddDic != null && form.AddDic.Count > 0) {
                    command.BatchSaveAddInfo_Idea(GlobalSetting.GetInstance().QihooAccount.Accname, form.AddDic);
                }

                // 因为修改URL可能会造成FilterString 插入一个新的 创意, 所以需要更新 ideaDataView
                DrawIdeaTabPage();
                IdeaGridView_SelectionChanged(null, null);//更新tabPage数据用
            }

            #endregion
        }

        /// <summary>
        /// 获取当前树节点的导航路径（用于替换窗口显示）
        /// </summary>
        /// <returns>当前树的字符串</returns>
        private string GetTreeNavigation() {
            // Builds a breadcrumb from column 0 display text, walking up through ParentNode to the
            // root.
            string navString = string.Empty;
            var curNode = accountTreeList.FocusedNode;
            if (curNode != null) {

                // Only levels 0 to 2 are handled. A deeper node, or no focused node, gives an
                // empty string. For example, a level 2 node "G" under "P" under "A" gives "A > P >
                // G".
                if (curNode.Level == 0) {
                    navString = curNode.GetDisplayText(0);
                } else if (curNode.Level == 1) {
                    navString = curNode.ParentNode.GetDisplayText(0) + " > " + curNode.GetDisplayText(0);
                } else if (curNode.Level == 2) {
                    navString = curNode.ParentNode.ParentNode.GetDisplayText(0) + " > " + curNode.ParentNode.GetDisplayText(0) + " > " + curNode.GetDisplayText(0);
                }
            }
            return navString;
        }
        /// <summary>
        /// 单个关键词：批量出价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPriceSet_Keyword_Click(object sender, EventArgs e) {
            // Batch bid for keywords. This handler reaches the DataRow through GetRow and
            // DataRowView.Row rather than GetDataRow.
            int[] selectedRowIndexes = keywordGridView.GetSelectedRows();
            if (selectedRowIndexes != null && selectedRowIndexes.Length > 0) {
                List<DataRow> selectedRowList = new List<DataRow>();
                for (int i = 0, j = selectedRowIndexes.Length; i < j; i++) {
                    selectedRowList.Add((keywordGridView.GetRow(selectedRowIndexes[i]) as DataRowView).Row);
                }
                // groupDataView is passed along with the selected rows, so FrmPriceSet can also
                // read the group rows.
                FrmPriceSet form = new FrmPriceSet() {
                    SelectedRowList = selectedRowList,
                    GroupDataView = this.groupDataView
                };
                form.ShowDialog();
                // The selection panels are refreshed however the dialog closed, but the keyword
                // tab is not redrawn here.
                KeywordGridView_SelectionChanged(null, null);
            }
        }
        /// <summary>
        /// 单元：批量出价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPriceSet_Group_Click(object sender, EventArgs e) {
            // Batch bid for groups. It collects the selected group rows the same way as the
            // keyword version.
            int[] selectedRowIndexes = groupGridView.GetSelectedRows();
            if (selectedRowIndexes != null && selectedRowIndexes.Length > 0) {
                List<DataRow> selectedRowList = new List<DataRow>();
                for (int i = 0, j = selectedRowIndexes.Length; i < j; i++) {
                    selectedRowList.Add((groupGridView.GetRow(selectedRowIndexes[i]) as DataRowView).Row);
                }
                // FrmGroupPriceSet gets only the selected rows and no extra data view.
                FrmGroupPriceSet form = new FrmGroupPriceSet() { SelectedRowList = selectedRowList };
                form.ShowDialog();
                // Refreshes the group selection panels after the dialog closes, whatever its
                // result.
                GroupGridView_SelectionChanged(null, null);
            }
        }

        /// <summary>
        ///  计划表格非绑定列（时段、地域）的显示内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlanGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
            // Fills the unbound Schedule and Region columns from the row's schedule and
            // regionTarget fields. Rows that are not DataRowView are left without a value.
            if (e.Column.FieldName == "Schedule" && e.IsGetData) {//时段列
                GridView view = sender as GridView;
                DataRowView row = e.Row as DataRowView;
                if (row != null) {
                    string scheduleStr = row["schedule"].ToString();//时段
                    // Any non-empty schedule string shows the custom-period label. The text is not
                    // parsed here.
                    e.Value = string.IsNullOrEmpty(scheduleStr) ? "全部时段" : "自定义时段";
                }
            } else if (e.Column.FieldName == "Region" && e.IsGetData) {//地域
                GridView view = sender as GridView;
                DataRowView row = e.Row as DataRowView;
                if (row != null) {
                    // A DBNull regionTarget becomes an empty string through ToString, so it shows
                    // the all-regions label, just as an empty string or "0" does.
                    string regionTargetStr = row["regionTarget"].ToString();//地域
                    e.Value =
                        string.IsNullOrEmpty(regionTargetStr) || regionTargetStr == "0" ? "全部地域" : "自定义地域";
                }
            }
        }

        /// <summary>
        /// 计划批量『时段』
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSchedule_Plan_Click(object sender, EventArgs e) {
            // Delegates to the plan info panel's schedule link handler with null arguments, so the
            // panel's own logic sets the scope.
            planInfoPnl.linkSchedule_LinkClicked(null, null);
        }

        /// <summary>
        /// 计划批量『地域』
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRegionTarget_Plan_Click(object sender, EventArgs e) {
            // Delegates to the plan info panel's region link handler in the same way.
            planInfoPnl.linkRegionTarget_LinkClicked(null, null);
        }
        #endregion

        #region 检索过滤
        /// <summary>
        /// 搜索框清除按钮响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // The handler does not check which button was pressed, so either button clears the
            // text and resets the buttons to the empty-box state.
            searchButtonEdit.EditValue = null;
            // Button 0 is the search icon and button 1 is the clear icon. Only one of them is
            // shown at a time.
            searchButtonEdit.Properties.Buttons[0].Visible = true;//搜索
            searchButtonEdit.Properties.Buttons[1].Visible = false;//清除
        }
        /// <summary>
        /// 搜索框值发生改变响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e) {

            // The buttons are toggled on every change, so the clear button shows whenever the box
            // has text.
            string searchWord = searchButtonEdit.Text;
            if (string.IsNullOrEmpty(searchWord)) {
                searchButtonEdit.Properties.Buttons[0].Visible = true;//搜索
                searchButtonEdit.Properties.Buttons[1].Visible = false;//清除
            } else {
                searchButtonEdit.Properties.Buttons[0].Visible = false;//搜索
                searchButtonEdit.Properties.Buttons[1].Visible = true;//清除
            }

            // Each change of the search text reapplies the full filter, using the focused tree
            // node and the current materials-type choice.
            TreeListNode curTreeNode = accountTreeList.FocusedNode;
            // The materials type is read as a string and compared with "incorrect" and "modified"
            // in AddMaterialsFilter.
            string materialsType = gridfilterICBE.EditValue.ToString();
            RefreshDataSourceByCurFocusedNode(curTreeNode, materialsType, searchWord);
        }

        /// <summary>
        /// 根据当前选中节点，累加物料类型、搜索的内容，刷新GridView表格
        /// </summary>
        /// <param name="node">当前选中节点</param>
        /// <param name="materialsType">物料类型</param>
        /// <param name="searchWord">搜索的内容</param>
        private void RefreshDataSourceByCurFocusedNode(TreeListNode node, string materialsType, string searchWord) {
            // Each grid gets its own filter. The filters start null, so at a level other than 1 or
            // 2 no parent clause is added and only the materials and search clauses apply.
            string filter_plan = null;
            string filter_group = null;
            string filter_keyword = null;
            string filter_idea = null;

            // At plan level, all four grids share the same src1 clause. For example, NodeId 5
            // gives "src1 = 5" for each grid.
            if (node.Level == 1) {//计划级别
                string commonParentKey = string.Format("src1 = {0}", node.GetValue("NodeId"));
                filter_plan = filter_idea = filter_keyword = filter_group = commonParentKey;
            } else if (node.Level == 2) {//单元级别
                // At group level, the plan grid keeps only the parent plan clause, so it still
                // lists the plan that owns the group. The other three grids are limited to that
                // plan and group.
                filter_plan = string.Format("src1 = {0}", node.GetValue("ParentId"));
                string commonParentKey
                    = string.Format("src1 = {0} and src2 = {1}", node.GetValue("ParentId"), node.GetValue("NodeId"));
                filter_idea = filter_keyword = filter_group = commonParentKey;
            }

            //Steps 1. 加上“物料类型”过滤条件
            filter_plan = AddMaterialsFilter(filter_plan, materialsType);
            // Example for a level 2 node with ParentId 5 and NodeId 12, type "incorrect" and
            // search word a'b. The keyword filter becomes "src1 = 5 and src2 = 12 and CheckState =
            // 1 and (des3 LIKE '*a''b*' or url LIKE '*a''b*')".
            filter_group = AddMaterialsFilter(filter_group, materialsType);
            filter_keyword = AddMaterialsFilter(filter_keyword, materialsType);
            filter_idea = AddMaterialsFilter(filter_idea, materialsType);

            //Steps 2. 加上“查询的内容”过滤条件
            if (searchWord.Contains("[") || searchWord.Contains("]")) {
                // A search word with square brackets is not added to any filter and an error is
                // shown. The grids are still refreshed with the node and materials clauses only.
                dxErrorProvider.SetError(searchButtonEdit, "搜索的内容当中不要包含'['、']'", ErrorType.Critical);
            } else {
                // Each level matches different columns. Plan uses des1 and group uses des2.
                // Keyword uses des3 or url, and idea uses des3, des4, url or displayUrl.
                filter_plan = AddSearchWordFilter(filter_plan, "plan", searchWord);
                filter_group = AddSearchWordFilter(filter_group, "group", searchWord);
                filter_keyword = AddSearchWordFilter(filter_keyword, "keyword", searchWord);
                filter_idea = AddSearchWordFilter(filter_idea, "idea", searchWord);
                // The error is cleared only after a bracket-free search word has been applied.
                dxErrorProvider.SetError(searchButtonEdit, "");
            }
            //Steps 3. 刷新表格数据
            RefreshDataSource_plan(filter_plan);//刷新“计划”表格
            // All four grids are refreshed on every search change, not only the grid on the
            // visible tab.
            RefreshDataSource_group(filter_group);//刷新“单元”表格
            RefreshDataSource_kw(filter_keyword);//刷新“关键词”表格
            RefreshDataSource_idea(filter_idea);//刷新“创意”表格
        }
        /// <summary>
        /// 累加过滤条件：“物料类型”
        /// </summary>
        /// <param name="filter">过滤语句</param>
        /// <param name="materialsType">物件类型</param>
        /// <returns>如果内容为空，返回本身</returns>
        private string AddMaterialsFilter(string filter, string materialsType) {
            // Any materials type other than the two values checked here adds no clause, and the
            // filter is returned as it was.
            string materialsTypeFilter = null;
            // "incorrect" keeps rows whose CheckState is 1.
            if (materialsType == "incorrect") {
                materialsTypeFilter = "CheckState = 1";
            } else if (materialsType == "modified") {
                // "modified" keeps rows whose RowState column is not null.
                materialsTypeFilter = "RowState is not null";
            }
            return ConcatString(filter, materialsTypeFilter);
        }
        /// <summary>
        ///  累加过滤条件：“查询的内容”
        /// </summary>
        /// <param name="filter">过滤语句</param>
        /// <param name="grainType">层级类型</param>
        /// <param name="searchWord">搜索词条</param>
        /// <returns></returns>
        private string AddSearchWordFilter(string filter, string grainType, string searchWord) {
            // An empty or null search word adds no clause, and the filter is returned as it was.
            string searchWordFilter = null;
            if (!string.IsNullOrEmpty(searchWord)) {
                // In DataView filter syntax, a single quote is doubled to escape it, and the LIKE
                // wildcards * and % are escaped by wrapping them in brackets. A word such as 50%
                // becomes 50[%] and so matches a literal percent sign.
                string escapedWord = searchWord.Replace("'", "''").Replace("*", "[*]").Replace("%", "[%]");
                if (grainType == "plan") {
                    // The pattern is wrapped in * on both sides, so it matches the word anywhere
                    // in the field.
                    searchWordFilter = string.Format("des1 LIKE '*{0}*'", escapedWord);
                } else if (grainType == "group") {
                    searchWordFilter = string.Format("des2 LIKE '*{0}*'", escapedWord);
                } else if (grainType == "keyword") {
                    // Clauses that cover several columns are put in parentheses so they join
                    // correctly with the preceding "and" clauses.
                    searchWordFilter = string.Format("(des3 LIKE '*{0}*' or url LIKE '*{0}*')", escapedWord);
                } else if (grainType == "idea") {
                    searchWordFilter = string.Format("(des3 LIKE '*{0}*' or des4 LIKE '*{0}*' or url LIKE '*{0}*' or displayUrl LIKE '*{0}*')", escapedWord);
                }
            }
            return ConcatString(filter, searchWordFilter);
        }
        /// <summary>
        /// 累加两个字符串，采用 “and”方式
        /// </summary>
        /// <param name="left">第一个字符串</param>
        /// <param name="right">第二个字符串</param>
        /// <returns>如果两个字符串同时有内容，返回 left and right的结果</returns>
        private string ConcatString(string left, string right) {
            // An empty left side returns right as it is, even when right is null or empty. An
            // empty right side returns left. Only two non-empty parts are joined, e.g. "src1 = 5"
            // and "CheckState = 1" give "src1 = 5 and CheckState = 1".
            string tempFilter = null;
            if (string.IsNullOrEmpty(left)) {
                tempFilter = right;
            } else if (string.IsNullOrEmpty(right)) {
                tempFilter = left;
            } else {
                tempFilter = string.Format("{0} and {1}", left, right);
            }
            return tempFilter;
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container only during explicit disposal, and then
        /// always lets the base control finish its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
