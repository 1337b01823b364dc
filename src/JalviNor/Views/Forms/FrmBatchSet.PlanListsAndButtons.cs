/*
 * Reads plans, groups, keywords or ideas from the first worksheet of an Excel file loaded into
 * agCell1, and applies a plan list to the local PlanView table and the database through dao.
 * btn_next_Click picks the list reader by setLevel, resets the BatchStatistics counters, sets the
 * progress bar maximum to the row count and starts executeLocalBatch on workThread. setPlanList
 * checks each plan, looks it up by name in PlanView, queues insert or update SQL and flushes it in
 * batches. Grid edits and counter refreshes go through Invoke so they run on the form's UI thread.
 * The isXxxExist lookups share GlobalSetting.CurLowestID, lowering it by one for each name not
 * found so each unmatched item gets a distinct ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SpreadsheetGear;
using JalviNor.Utils.Commons;
using JalviNor.Entity;
using System.Threading;
using System.IO;
using NorraTor.RENTETIX;
using NorraTor.Entity;
using System.Collections;
using JalviNor.dao;
using NorraTor.Function;
using System.Data;
using DevExpress.XtraEditors;
using NorraTor.Controls;
using DevExpress.XtraTab;

namespace JalviNor.Views.Forms
{
    public partial class FrmBatchSet : DevExpress.XtraEditors.XtraForm
    {
        //刷新统计数据
        private void refreshAddUpdateGroupCnt()
        {
            // The text boxes form a grid: rows are new groups, updated groups and new plans;
            // columns are total, succeeded and the difference between them. For example, 5 new
            // groups with 3 succeeded shows 5, 3, 2.
            BatchStatistics bs = BatchStatistics.GetInstance();
            txt_cell11.Text = bs.NewGroupCnt.ToString();
            txt_cell21.Text = bs.UpdagteGroupCnt.ToString();
            txt_cell31.Text = bs.NewPlanCnt.ToString();
            txt_cell12.Text = bs.SuccessNewGroupCnt.ToString();
            txt_cell22.Text = bs.SuccessUpdateGroupCnt.ToString();
            txt_cell32.Text = bs.SuccessNewPlanCnt.ToString();
            txt_cell13.Text = (bs.NewGroupCnt - bs.SuccessNewGroupCnt).ToString();
            txt_cell23.Text = (bs.UpdagteGroupCnt - bs.SuccessUpdateGroupCnt).ToString();
            txt_cell33.Text = (bs.NewPlanCnt - bs.SuccessNewPlanCnt).ToString();
        }

        //group 存在验证，在操作对象不存在的根据情况将操作对象存在存入sql集合
        private bool isGroupExist(UnitInfo ui, List<string> sqlList, bool changeState)
        {
            // Looks up the group row whose src1 equals ui.PID and whose des2 equals ui.Name. On a
            // match, ui.ID takes the row's src2 and the method returns true. Otherwise CurLowestID
            // is lowered by one and used as ui.ID, and the method returns false. An exception is
            // logged and the method returns false.
            bool re = false;            
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();

                DataTable groupTable = GroupView.Table;
                // ui.PID goes into the filter unquoted, so it must already hold a number. ui.Name
                // sits in quotes; the list readers double single quotes in names so the literal
                // stays whole.
                DataRow[] drs = groupTable.Select(string.Format("src1={0} and des2='{1}'", ui.PID, ui.Name));
                if (drs != null && drs.Length > 0)
                {
                    ui.ID = drs[0]["src2"].ToString();
                    // A DBNull RowState becomes null, so it can never equal the delete code text.
                    string rowState = drs[0].IsNull("RowState") ? null : drs[0]["RowState"].ToString();
                    // The bound row is edited on the UI thread through Invoke, which waits before
                    // re is set. RowState is cleared and dao's cancel-delete SQL is queued only
                    // when changeState is true and the row's state equals setting.OpType_Del.
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (rowState == setting.OpType_Del.ToString() && changeState)
                        {
                            drs[0]["RowState"] = DBNull.Value;
                            sqlList.AddRange(dao.getCancelGroupDelSqls(ui));
                        }
                    });
                    re = true;
                }
                else
                {
                    // Each miss lowers the shared counter, so misses get distinct IDs. For
                    // example, if it is -5, the item gets -6 and the next miss gets -7.
                    setting.CurLowestID -= 1;
                    ui.ID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return re;
        }

        //plan数据验证
        private bool checkPlanValid(PlanInfo p)
        {
            // A plan is valid only if it is non-null, has a non-empty name and has a Budget that
            // double.TryParse accepts. A Budget of "abc", "" or null fails.
            bool re = true;
            if (p != null)
            {
                if (string.IsNullOrEmpty(p.Name)) re = false;
                double b = 0;
                if (!double.TryParse(p.Budget, out b)) re = false;
            }           
            else
            {
                re = false;
            }
            return re;
        }

        //计划 设置
        private void setPlanList()
        {
            try
            {
                // Nothing happens when pList is null. Plans are handled in list order, and each is
                // matched with changeState false, so no pending delete is undone here.
                if (pList != null)
                {
                    List<string> sqlList = new List<string>();
                    int total = pList.Count;

                    BatchStatistics bs = BatchStatistics.GetInstance();

                    PlanInfo plan = null;
                    for (int i = 0; i < total; i++)
                    {
                        plan = pList[i];
                        if (checkPlanValid(plan))
                        {
                            bool isExist = isPlanExist(plan, sqlList, false);
                            if (isExist)
                            {
                                // Attempt and success counters rise together here, so the update
                                // row of the grid shows a difference of 0.
                                bs.UpdatePlanCnt += 1;

                                sqlList.AddRange(dao.getUpdateLocalPlanSqls(plan));
                                bs.SuccessUpdatePlanCnt += 1;

                                // Invoke blocks the worker until the row and counters are updated,
                                // so the view changes in plan order.
                                this.Invoke((MethodInvoker)delegate
                                {
                                    refreshAddUpdatePlanCnt();
                                    updatePlanInView(plan);
                                });
                            }
                            else
                            {
                                bs.NewPlanCnt += 1;

                                sqlList.AddRange(dao.getInsertLocalPlanSqls(plan));
                                bs.SuccessNewPlanCnt += 1;

                                this.Invoke((MethodInvoker)delegate
                                {
                                    refreshAddUpdatePlanCnt();
                                    addPlanInView(plan);
                                });
                                // Only newly inserted plans go into NewPlanList. This add runs on
                                // the calling thread, outside the Invoke.
                                NewPlanList.Add(plan);
                            }
                        }
                        else
                        {
                            // An invalid plan counts as attempted but never as succeeded, so it
                            // shows up in the difference column. With 10 rows, 2 of them invalid
                            // and none already existing, the new-plan row reads 10, 8, 2.
                            bs.NewPlanCnt += 1;
                        }

                        //每2000条数据执行一次sql语句
                        if (i % 2000 == 0)
                        {
                            // The flush runs when i is 0, 2000, 4000 and so on. The first batch
                            // therefore holds only the first plan's SQL, and later batches hold
                            // 2000 plans each. Clearing sqlList afterwards keeps any statement
                            // from being sent twice.
                            dao.TransacteSqls(sqlList);
                            sqlList.Clear();
                        }

                        this.Invoke((MethodInvoker)delegate
                        {
                            refreshAddUpdatePlanCnt();
                            // The loop stops one short of Maximum, so the bar reaches Maximum only
                            // after the final flush. With 3 plans and the bar starting at 0, it
                            // goes 1, 2, 2, then 3 below.
                            if ((int)progressBar.EditValue < progressBar.Properties.Maximum-1)
                                progressBar.EditValue = (int)progressBar.EditValue + 1;
                        }); 
                    }

                    //执行最后剩余的sql语句
                    if (sqlList.Count > 0)
                    {
                        // Sends what the last partial batch left; with 2500 plans, that is the SQL
                        // of indexes 2001 to 2499.
                        dao.TransacteSqls(sqlList);
                        sqlList.Clear();
                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        // This last step brings the bar to Maximum. That raises
                        // progressBar_EditValueChanged, which relabels the button 完成.
                        progressBar.EditValue = (int)progressBar.EditValue + 1;
                    }); 
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                // Once an exception reaches here, the remaining plans are skipped; the message box
                // is shown on the UI thread through Invoke.
                this.Invoke(new MethodInvoker(() => DevExpress.XtraEditors.XtraMessageBox.Show("导入失败：" + e.Message, "提示")));
            }
        }
        //删除行（被本地删除的行）
        private void deletePlanInView(PlanInfo pi)
        {
            try
            {
                // An ID above 0 marks a plan already online, so its row is only flagged
                // RowStatus.Del. A zero, negative or unparsable ID marks a locally added plan: its
                // row is removed and the plan is recorded in DelPlanList. For example, "125" is
                // flagged and "-3" is removed.
                long pid = 0;
                long.TryParse(pi.ID, out pid);

                DataTable dt = PlanView.Table;
                // pi.ID goes into the filter unquoted, and only the first matching row is touched.
                DataRow[] drs = dt.Select(string.Format("src1={0}", pi.ID));
                if (drs != null && drs.Length > 0)
                {
                    if (pid > 0) //线上已经有的。改变状态
                        drs[0]["RowState"] = (int)RowStatus.Del;
                    else //本地执行操作添加的 执行直接删除
                    {
                        dt.Rows.Remove(drs[0]);
                        DelPlanList.Add(pi);
                    }
                        
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        //删除行（被本地删除的行）
        private void deleteGroupByPID(string src1)
        {
            try
            {
                // Handles every group row under plan src1, not just the first. Groups with src2
                // above 0 are flagged Del and the others are removed. Both cases cascade to that
                // plan's and group's keywords and ideas.
                DataTable dt = GroupView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0}", src1));
                if (drs != null && drs.Length > 0)
                {
                    for (int i = 0, length = drs.Length; i < length; i++)
                    {
                        DataRow dr = drs[i];
                        long gid = 0;
                        // An unparsable src2 leaves gid at 0, so the row is treated as local and
                        // removed, and the cascade receives "0" as the group ID.
                        long.TryParse(dr["src2"].ToString(), out gid);
                        if (gid > 0) //线上已经有的。改变状态
                            dr["RowState"] = (int)RowStatus.Del;
                        else //本地执行操作添加的 执行直接删除
                        {
                            dt.Rows.Remove(dr);
                        }

                        // gid was read before any Remove, so the cascade still has the group's ID
                        // after the row is gone.
                        deleteKeywordByParentId(src1, gid.ToString());
                        deleteIdeaByParentId(src1, gid.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        //更改view行数据
        private void updatePlanInView(PlanInfo pi)
        {
            try
            {
                DataTable dt = PlanView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0}", pi.ID));
                if (drs != null && drs.Length > 0)
                {
                    // Pause is written as the raw string here, while addPlanInView parses it to an
                    // int. A Budget that fails to parse is written as 0.
                    drs[0]["pause"] = pi.Pause; 
                    double budget = 0;
                    double.TryParse(pi.Budget, out budget);
                    drs[0]["budget"] = budget;
                    drs[0]["RowState"] = (int)RowStatus.Update;
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        //新建行数据
        private void addPlanInView(PlanInfo pi)
        {
            try
            {
                // Builds a row marked RowStatus.New whose src1 is pi.ID, as set by isPlanExist.
                // For a new plan that is the lowered CurLowestID. An unparsable pause or budget
                // becomes 0.
                DataTable dt = PlanView.Table;
                DataRow dr = dt.NewRow();
                dr["src1"] = pi.ID;
                dr["des1"] = pi.Name;
                int pause = 0;
                int.TryParse(pi.Pause, out pause);
                dr["pause"] = pause;
                double budget = 0;
                double.TryParse(pi.Budget, out budget);
                dr["budget"] = budget;
                dr["RowState"] = (int)RowStatus.New;
                dr["beginTime"] = pi.BeginTime;
                dr["endTime"] = pi.EndTime;
                dt.Rows.Add(dr);

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Uses the same text boxes as refreshAddUpdateGroupCnt but fills only the first two rows,
        /// new and updated plans; the third row keeps whatever it showed before.
        /// </summary>
        private void refreshAddUpdatePlanCnt()
        {
            BatchStatistics bs = BatchStatistics.GetInstance();
            txt_cell11.Text = bs.NewPlanCnt.ToString();
            txt_cell21.Text = bs.UpdatePlanCnt.ToString();
            txt_cell12.Text = bs.SuccessNewPlanCnt.ToString();
            txt_cell22.Text = bs.SuccessUpdatePlanCnt.ToString();
            txt_cell13.Text = (bs.NewPlanCnt - bs.SuccessNewPlanCnt).ToString();
            txt_cell23.Text = (bs.UpdatePlanCnt - bs.SuccessUpdatePlanCnt).ToString();
        }

        //plan存在验证，在操作对象不存在的根据情况将操作对象存在存入sql集合
        private bool isPlanExist(PlanInfo pi, List<string> sqlList, bool changeState)
        {
            // Matches by plan name alone (des1) and takes the first matching row. On a match,
            // pi.ID becomes the row's src1; otherwise pi.ID takes the next lowered CurLowestID.
            // The cancel-delete step runs only when changeState is true.
            bool re = false;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();

                string PlanName = pi.Name;
                DataTable planTable = PlanView.Table;
                DataRow[] drs = planTable.Select(string.Format("des1='{0}'", pi.Name));
                if (drs != null && drs.Length > 0)
                {
                    pi.ID = drs[0]["src1"].ToString();
                    string rowState = drs[0].IsNull("RowState") ? null : drs[0]["RowState"].ToString();
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (rowState == setting.OpType_Del.ToString() && changeState)
                        {
                            drs[0]["RowState"] = DBNull.Value;
                            sqlList.AddRange(dao.getCancelPlanDelSqls(pi.Name));
                        }
                    });
                    re = true;
                }
                else
                {
                    setting.CurLowestID -= 1;
                    pi.ID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return re;
        }
        //plan group存在验证，在操作对象不存在的根据情况将操作对象存在存入sql集合
        private bool isPlanExist(UnitInfo ui, List<string> sqlList, bool changeState)
        {
            // Same plan lookup, done for a group. The matched plan's src1 becomes ui.PID, which
            // isGroupExist then puts into its own filter.
            bool re = false;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();

                string PlanName = ui.PlanName;
                DataTable planTable = PlanView.Table;
                DataRow[] dr = planTable.Select(string.Format("des1='{0}'", ui.PlanName));
                if (dr != null && dr.Length > 0)
                {
                    ui.PID = dr[0]["src1"].ToString();
                    string rowState = dr[0].IsNull("RowState") ? null : dr[0]["RowState"].ToString();
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (rowState == setting.OpType_Del.ToString() && changeState)
                        {
                            dr[0]["RowState"] = DBNull.Value;
                            sqlList.AddRange(this.dao.getCancelPlanDelSqls(ui.PlanName));
                        }
                    });
                    re = true;
                }
                else
                {
                    setting.CurLowestID -= 1;
                    ui.PID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return re;
        }
        private bool isPlanExist(CreativeInfo ci, List<string> sqlList, bool changeState)
        {
            // Same plan lookup for an idea. ci.PID comes from the matched plan or, if none
            // matches, from a lowered CurLowestID.
            bool re = false;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();

                string PlanName = ci.PlanName;
                DataTable planTable = PlanView.Table;
                DataRow[] dr = planTable.Select(string.Format("des1='{0}'", ci.PlanName));
                if (dr != null && dr.Length > 0)
                {
                    ci.PID = dr[0]["src1"].ToString();
                    string rowState = dr[0].IsNull("RowState") ? null : dr[0]["RowState"].ToString();
                    long pid = 0;
                    long.TryParse(ci.PID, out pid);

                    this.Invoke((MethodInvoker)delegate
                    {
                        if (rowState == setting.OpType_Del.ToString() && changeState)
                        {
                            dr[0]["RowState"] = DBNull.Value;
                            sqlList.AddRange(dao.getCancelPlanDelSqls(ci.PlanName));
                        }
                    });
                    re = true;
                }
                else
                {
                    setting.CurLowestID -= 1;
                    ci.PID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return re;
        }
        private bool isPlanExist(KeyWordInfo ki, List<string> sqlList, bool changeState)
        {
            // Same plan lookup for a keyword. ki.PID comes from the matched plan or, if none
            // matches, from a lowered CurLowestID.
            bool re = false;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();

                string PlanName = ki.PlanName;
                DataTable planTable = PlanView.Table;
                DataRow[] drs = planTable.Select(string.Format("des1='{0}'", ki.PlanName));
                if (drs != null && drs.Length > 0)
                {
                    ki.PID = drs[0]["src1"].ToString();
                    string rowState = drs[0].IsNull("RowState") ? null : drs[0]["RowState"].ToString();
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (rowState == setting.OpType_Del.ToString() && changeState)
                        {
                            drs[0]["RowState"] = DBNull.Value;
                            sqlList.AddRange(dao.getCancelPlanDelSqls(ki.PlanName));
                        }
                    });
                    re = true;
                }
                else
                {
                    setting.CurLowestID -= 1;
                    ki.PID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return re;
        }

        //文件选择
        private void OpenFile()
        {
            // Loads the chosen .xlsx or .xls into agCell1 while holding the workbook lock, which
            // finally releases even when loading fails. On failure the error is logged and header
            // formatting is skipped.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txt_importFile.Text = ofd.FileName;

                agCell1.Workbook.GetLock();
                try
                {
                    IWorkbook workbook = Factory.GetWorkbook(ofd.FileName, System.Globalization.CultureInfo.CurrentCulture);
                    agCell1.Workbook.ActiveWorkbook = workbook;

                    //设置显示时，起始行和起始列始终为0，防止因相对路径导致滚动行列
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollColumn = 0;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollRow = 0;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    return;
                }
                finally
                {
                    agCell1.Workbook.ReleaseLock();
                }

                // Runs after the lock is released, with the current setLevel and type.
                setHeaderFormat(setLevel, type);
            }
        }
        
        //获取创意列表--Excel
        private IList<CreativeInfo> getIdeaInfoList()
        {
            // Reads the first worksheet from row 1 on, so row 0 is taken as the header. In delete
            // mode only the plan, unit and idea names are read. Names get their single quotes
            // doubled for the DataTable filters; URLs do not.
            IList<CreativeInfo> list = new List<CreativeInfo>();
            int total_add = 6; int total_del = 7;
            try
            {
                agCell1.Workbook.GetLock();

                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                for (int i = 1; i < rowcount; i++)
                {
                    // total_add is the last column index and total_del is the column count, so the
                    // range spans columns 0 to 6: exactly the 7 columns that isNullOrEmptyRow
                    // checks.
                    IRange row = cells[i, 0, i, total_add];
                    if (isNullOrEmptyRow(row, total_del))
                        continue;
                    CreativeInfo ci = new CreativeInfo();
                    ci.PlanName = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Replace("'", "''").Trim() : string.Empty;
                    ci.UnitName = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Replace("'", "''").Trim() : string.Empty;
                    ci.Name = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Replace("'", "''").Trim() : string.Empty;

                    if (type == OptType.AddUpdate)
                    {
                        ci.Description1 = cells[i, 3].Value != null ? cells[i, 3].Value.ToString().Replace("'", "''").Trim() : "";
                        ci.DisplayUrl = cells[i, 4].Value != null ? cells[i, 4].Value.ToString().Trim() : "";
                        ci.DestinationUrl = cells[i, 5].Value != null ? cells[i, 5].Value.ToString().Trim() : "";
                        // An empty pause cell means enabled, "0".
                        ci.Pause = cells[i, 6].Value != null ? getPauseCode(cells[i, 6].Value.ToString().Trim()) : "0";
                    }

                    list.Add(ci);
                }

                agCell1.Workbook.ReleaseLock();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return list;
        }
        //关键词列表--Excel
        private IList<KeyWordInfo> getKeywordInfoList()
        {
            // Same layout as the idea sheet: plan, unit and keyword names come first, then match
            // type, price, URL and pause in add/update mode. Blank rows are judged on columns 0 to
            // 6.
            IList<KeyWordInfo> list = new List<KeyWordInfo>();
            int total_add = 6; int total_del = 7;
            try
            {
                agCell1.Workbook.GetLock();

                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                for (int i = 1; i < rowcount; i++)
                {
                    IRange row = cells[i, 0, i, total_add];
                    if (isNullOrEmptyRow(row, total_del))
                        continue;
                    KeyWordInfo ki = new KeyWordInfo();
                    ki.PlanName = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Replace("'", "''").Trim() : string.Empty;
                    ki.UnitName = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Replace("'", "''").Trim() : string.Empty;
                    ki.Name = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Replace("'", "''").Trim() : string.Empty;

                    if (type == OptType.AddUpdate)
                    {
                        // An empty match type defaults to PHRASE and an empty price to "0"; a
                        // filled match type goes through TransMatchToENG.
                        ki.MatchType = cells[i, 3].Value != null ? AG360Utility.GetInstance().TransMatchToENG(cells[i, 3].Value.ToString().Trim()) : "PHRASE";
                        ki.Price = cells[i, 4].Value != null ? cells[i, 4].Value.ToString().Trim() : "0";
                        ki.URL = cells[i, 5].Value != null ? cells[i, 5].Value.ToString().Trim() : string.Empty;
                        ki.Pause = cells[i, 6].Value != null ? getPauseCode(cells[i, 6].Value.ToString().Trim()) : "0";
                    }

                    list.Add(ki);
                }

                agCell1.Workbook.ReleaseLock();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return list;
        }

        //推广组列表--Excel
        private IList<UnitInfo> getGroupInfoList()
        {
            // The columns are plan name, group name, max price and pause. Blank rows are judged on
            // columns 0 to 3. An empty max price takes DefaultMaxPrice as text (ding).
            IList<UnitInfo> list = new List<UnitInfo>();
            int total_add = 3; int total_del = 4;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();
                string ding = setting.DefaultMaxPrice.ToString();

                agCell1.Workbook.GetLock();

                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                for (int i = 1; i < rowcount; i++)
                {
                    IRange row = cells[i, 0, i, total_add];

                    if (isNullOrEmptyRow(row, total_del))
                        continue;

                    UnitInfo ui = new UnitInfo();
                    ui.PlanName = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Replace("'", "''").Trim() : string.Empty;
                    ui.Name = cells[i, 1].Value != null ? cells[i, 1].Value.ToString().Replace("'", "''").Trim() : string.Empty;

                    if (type == OptType.AddUpdate)
                    {
                        ui.MaxPrice = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : ding;
                        ui.Pause = cells[i, 3].Value != null ? getPauseCode(cells[i, 3].Value.ToString().Trim()) : "0";
                    }

                    list.Add(ui);
                }

                agCell1.Workbook.ReleaseLock();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return list;
        }

        //计划列表--Excel
        private IList<PlanInfo> getPlanInfoList()
        {
            // The columns are plan name, pause and budget. An empty budget falls back to
            // DefaultBudget as text, so checkPlanValid rejects only an empty name or a filled
            // budget that is not a number.
            IList<PlanInfo> list = new List<PlanInfo>();
            int total_add = 2; int total_del = 3;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();
                string ding = setting.DefaultBudget.ToString();

                agCell1.Workbook.GetLock();

                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange cells = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                for (int i = 1; i < rowcount; i++)
                {
                    IRange row = cells[i, 0, i, total_add];

                    if (isNullOrEmptyRow(row, total_del))
                        continue;

                    PlanInfo pi = new PlanInfo();
                    pi.Name = cells[i, 0].Value != null ? cells[i, 0].Value.ToString().Replace("'", "''").Trim() : string.Empty;

                    if (type == OptType.AddUpdate)
                    {
                        pi.Pause = cells[i, 1].Value != null ? getPauseCode(cells[i, 1].Value.ToString().Trim()) : "0";
                        pi.Budget = cells[i, 2].Value != null ? cells[i, 2].Value.ToString().Trim() : ding;
                    }

                    list.Add(pi);
                }

                agCell1.Workbook.ReleaseLock();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return list;
        }

        private string getPauseCode(string pause_status)
        {
            // Only the exact text 暂停 maps to "1"; any other text gives "0".
            string status_code = "0";//0:启用;1:暂停
            if (!string.IsNullOrEmpty(pause_status))
            {
                if (pause_status == "暂停")
                    status_code = "1";
            }

            return status_code;
        }

        private bool isNullOrEmptyRow(IRange row, int colCount)
        {
            // Counts the columns from 0 to colCount-1 whose value is null or whose displayed text
            // is blank. The row counts as empty only when all of them are, so one filled cell
            // keeps it. A colCount of 0 also yields true.
            if (row == null) return true;
            int nullCnt = 0;
            for (int i = 0; i < colCount; i++)
            {
                if (row[0, i].Value == null || row[0, i].Text.Trim().Length == 0)
                {
                    nullCnt++;
                }
            }
            if (nullCnt == colCount) return true;
            else return false;
        }

        private void FrmBatchSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Aborts the worker if one was started; an error from the abort is only logged.
                if (workThread != null)
                {
                    workThread.Abort();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void progressBar_EditValueChanged(object sender, EventArgs e)
        {
            // Fires on each change, but only the value equal to Maximum relabels the button.
            if ((int)progressBar.EditValue == progressBar.Properties.Maximum)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    btn_OkCancel.Text = "完成";
                });
            }
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            //获取执行操作的对象列表
            int total = 0;
            // Only the list for the current setLevel is re-read into its field, and the others
            // keep their earlier contents. For any other level total stays 0, so nothing starts.
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    kList = getKeywordInfoList();
                    total = kList.Count;
                    break;
                case SetLevel.Idea:
                    cList = getIdeaInfoList();
                    total = cList.Count;
                    break;
                case SetLevel.Plan:
                    pList = getPlanInfoList();
                    total = pList.Count;
                    break;
                case SetLevel.Group:
                    uList = getGroupInfoList();
                    total = uList.Count;
                    break;
            }

            //统计值重置
            BatchStatistics bs = BatchStatistics.GetInstance();
            // Counters are reset before the worker starts, so the refreshes show only this run.
            bs.ResetAllCnts();

            //开启local批量执行线程
            progressBar.Properties.Maximum = total;
            // Maximum is set even when total is 0. With no rows, the tabs stay as they are and no
            // thread starts.
            if (total > 0)
            {
                tabControl_main.SelectedTabPage = tabPage_2;
                if (type == OptType.AddUpdate)
                    tabControl_sub.SelectedTabPage = tabPage_21;
                else
                {
                    tabControl_sub.SelectedTabPage = tabPage_22;
                    lb_delMsg.Text = string.Empty;
                }
                // workThread is kept in a field so that FormClosing and btn_OkCancel_Click can
                // abort, suspend or resume it.
                workThread = new Thread(new ThreadStart(executeLocalBatch));
                workThread.Start();
            }
        }

        private void simpleButton1_Click_1(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void simpleButton3_Click_1(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            agCell1.EmptyWorkbookView(agCell1.Workbook.ActiveTabIndex);
        }
        private void btn_OkCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Below Maximum the run is unfinished, so closing asks first. Yes closes with
                // DialogResult.OK; No leaves the form open and the worker running.
                if ((int)progressBar.EditValue < progressBar.Properties.Maximum)
                {
                    // The worker is paused while the confirm box is up so no progress is made
                    // during the question. It is resumed whichever way the box is answered, or if
                    // it fails.
                    if (workThread != null) workThread.Suspend();
                    try
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("您确定取消当前操作吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    finally
                    {
                        if (workThread != null) workThread.Resume();
                    }
                }
                else
                {
                    // At Maximum the run is complete, and the form closes with OK without asking.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void xtraTabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            //这样可以实现屏蔽左右键切换标签
            if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.Control || e.KeyCode == Keys.Alt || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                // Marking these keys handled keeps the tab control from acting on them; all other
                // keys pass through.
                e.Handled = true;
            }
        } 
    }
}
