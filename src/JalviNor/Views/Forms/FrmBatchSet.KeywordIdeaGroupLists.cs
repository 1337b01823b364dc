/*
 * Imports batches of creatives, keywords and groups, and deletes keywords, by writing SQL to the
 * local store while keeping in-memory view tables and a progress display in step. Each loop walks
 * its list and validates the row. It then resolves the plan and the group, creating default ones
 * when they are missing, and decides between insert and update by looking the item up in the
 * matching view table before queuing the SQL that dao builds. Queued SQL goes through
 * dao.TransacteSqls in batches and once more after the loop, while counters in the shared
 * BatchStatistics singleton feed the result grid and labels through Control.Invoke. An item not
 * found locally gets a fresh negative ID, taken by decrementing GlobalSetting.CurLowestID, and the
 * loops count an item as an update when its ID is positive or it was found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalviNor.Entity;
using NorraTor;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Login;
using NorraTor.Properties;
using DevExpress.XtraEditors;
using NorraTor.Design;

namespace JalviNor.Views.Forms
{
    /// <summary>
    /// 批量设置 界面
    /// </summary>
    public partial class FrmBatchSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 删除关键词
        /// </summary>
        private void deleteKeywordList()
        {
            // Every row is counted in DeleteKeywordCnt, but delete SQL is queued and a success
            // counted only when the plan, the group and the keyword are all found. Any exception
            // ends the loop and is only logged, with no message box, unlike the import methods.
            try
            {
                List<string> sqlList = new List<string>();
                if (kList != null)
                {
                    // Built on the first success and reused after that. The lambda reads
                    // SuccessDeleteKeywordCnt when it runs, so each Invoke shows the current
                    // count.
                    MethodInvoker labelDeleteCount = null;

                    BatchStatistics statistics = BatchStatistics.GetInstance();
                    
                    // The count is read once before the loop, so kList is expected to keep its
                    // length while the loop runs.
                    int count = kList.Count;
                    KeyWordInfo ki = null;
                    for (int i = 0; i < count; i++)
                    {
                        statistics.DeleteKeywordCnt++;
                        ki = kList[i];
                        // The lookups are chained in this order because isGroupExist writes ki.UID
                        // from the matching group row. isKeywordExist then filters on that UID and
                        // writes ki.ID before ki is handed to getDelLocalKeywordSqls.
                        bool isPlanValid = isPlanExist(ki, sqlList, false);
                        if (isPlanValid)
                        {
                            bool isGroupValid = isGroupExist(ki, sqlList, false);
                            if (isGroupValid)
                            {
                                bool isKeywordValid = isKeywordExist(ki);
                                if (isKeywordValid)
                                {
                                    sqlList.AddRange(dao.getDelLocalKeywordSqls(ki));
                                    statistics.SuccessDeleteKeywordCnt++;
                                    if (labelDeleteCount == null)
                                    {
                                        labelDeleteCount = new MethodInvoker(() =>
                                        {
                                            this.labDeleteCnt.Text = statistics.SuccessDeleteKeywordCnt.ToString();
                                        });
                                    }
                                    // Control.Invoke runs the delegate on the thread that owns the
                                    // form and waits for it, so the label updates in step with the
                                    // loop.
                                    this.Invoke(labelDeleteCount);
                                }
                            }
                        }

                        // Because 0 % 4000 is 0, the first flush comes right after row 0 and later
                        // ones after rows 4000, 8000 and so on. Batches therefore hold 1 row, then
                        // 4000 each, and any partial remainder is sent after the loop.
                        if (i % 4000 == 0)
                        {
                            dao.TransacteSqls(sqlList);
                            sqlList.Clear();
                        }

                        // A new delegate per row refreshes the grid and steps the bar, stopping at
                        // Maximum - 1 so the last step is left to endProgress. The (int) cast
                        // needs EditValue to hold an int; isGroupExist sets it to 0 when it finds
                        // it null.
                        MethodInvoker progress = new MethodInvoker(() =>
                        {
                            refreshDelKeywordCnt();

                            if ((int)this.progressBar.EditValue < this.progressBar.Properties.Maximum - 1)
                            {
                                this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                            }
                        });
                        this.Invoke(progress);
                    }
                    // Sends whatever is left. With 4001 rows the flush at i = 4000 has already
                    // emptied the list, so this branch is skipped.
                    if (sqlList.Count > 0)
                    {
                        dao.TransacteSqls(sqlList);
                        sqlList.Clear();
                    }

                    // This step has no Maximum check, so a bar that the loop left at Maximum - 1
                    // ends at Maximum.
                    MethodInvoker endProgress = new MethodInvoker(() =>
                    {
                        this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                    });
                    this.Invoke(endProgress);
                }
            }
            catch (Exception error)
            {
                // Batches already flushed stay written, and SQL still queued in sqlList is
                // dropped.
                CLLog.Error(error.Message, error);
            }
        }

        /// <summary>
        /// 删除增量关键词表中已经删除掉的关键词
        /// </summary>
        /// <param name="ki"></param>
        private void deleteKeywordInView(KeyWordInfo ki)
        {
            // Finds the view row by plan, group and keyword IDs. The IDs go into the filter
            // unquoted, so they must be numeric text for DataTable.Select to parse the expression.
            try
            {
                DataTable dt = KeywordView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and src2={1} and src3={2}", ki.PID, ki.UID, ki.ID));
                if (drs != null && drs.Length > 0)
                {
                    // A positive ID keeps the row and marks it RState.DELETE. Zero, a negative
                    // local ID, or text that fails to parse (which leaves cid at 0) removes the
                    // row outright. Only the first match is touched.
                    long cid = 0;
                    long.TryParse(ki.ID, out cid);
                    if (cid > 0)
                    {
                        drs[0]["RowState"] = (int)RState.DELETE;
                    }
                    else
                    {
                        // DataRowCollection.Remove takes the row out of the table at once, so no
                        // RowState is left behind for it.
                        dt.Rows.Remove(drs[0]);
                    }
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }

        /// <summary>
        /// 导入创意
        /// </summary>
        private void setIdeaList()
        {
            // Imports cList. For each valid creative the plan and group are resolved, default ones
            // are created and queued for insert when missing, and then an update or an insert is
            // queued depending on whether a creative of the same name already sits under that plan
            // and group.
            try
            {
                List<string> sqlList = new List<string>();
                if (cList != null)
                {
                    // Label delegates are built lazily, one for new creatives and one for updated
                    // ones, and reused for the whole run.
                    MethodInvoker labelNewCount = null;
                    MethodInvoker labelUpdateCount = null;
                    BatchStatistics statistics = BatchStatistics.GetInstance();

                    CreativeInfo ci = null;

                    int count = this.cList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ci = cList[i];

                        // A row that fails isIdeaValid skips all SQL and is counted only in
                        // NewIdeaCnt, so it shows up in the new-creative failure cell of the grid.
                        if (isIdeaValid(ci))
                        {
                            // ci.PID, read after this call, becomes the default plan's ID. The
                            // plan SQL is queued ahead of the group and creative SQL in the same
                            // list.
                            bool isPlanValid = isPlanExist(ci, sqlList, true);
                            if (!isPlanValid)
                            {
                                PlanInfo defaultPlan = getDefaultPlan(ci.PID, ci.PlanName);
                                sqlList.AddRange(dao.getInsertLocalPlanSqls(defaultPlan));

                                // Here the refresh is invoked before the plan counters below are
                                // incremented, while the keyword and group imports increment
                                // first.
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    refreshAddUpdatePlanCnt();
                                }));
                                // NewPlanList collects every default plan created during this
                                // import.
                                NewPlanList.Add(defaultPlan);
                                statistics.NewPlanCnt++;
                                statistics.SuccessNewPlanCnt++;
                            }

                            // This must follow plan resolution because the group lookup filters on
                            // ci.PID. On a miss it sets ci.UID to a fresh negative ID, which
                            // getDefaultGroup then uses as the new group's ID.
                            bool isGroupValid = isGroupExist(ci, sqlList, true);
                            if (!isGroupValid)
                            {
                                UnitInfo defaultUnit = getDefaultGroup(ci.PID, ci.UID, ci.UnitName);

                                sqlList.AddRange(dao.getInsertLocalGroupSqls(defaultUnit));

                                this.Invoke(new MethodInvoker(() =>
                                {
                                    refreshAddUpdateGroupCnt();
                                }));
                                NewUnitList.Add(defaultUnit);
                                statistics.NewGroupCnt++;
                                statistics.SuccessNewGroupCnt++;
                            }
                            // isIdeaExist filters on the ci.UID settled above and sets ci.ID,
                            // either to the found row's ID or to a new negative one.
                            bool isIdeaFound = isIdeaExist(ci);
                            if (isIdeaFound)
                            {
                                sqlList.AddRange(dao.getLocalIdeaUpdateSqls(ci));
                            }
                            else
                            {
                                sqlList.AddRange(dao.getLocalIdeaInsertSqls(ci));
                            }

                            // The creative counts as an update when its ID is positive or the
                            // lookup found a row. A new creative carries the negative ID from
                            // isIdeaExist and lands in the new counters. For example, a hit with
                            // src3 "57" is an update, while a miss with CurLowestID going from -6
                            // to -7 gives ID "-7" and counts as new.
                            long cid = 0;
                            long.TryParse(ci.ID, out cid);
                            if (cid > 0 || isIdeaFound)
                            {
                                statistics.UpdateIdeaCnt++;
                                statistics.SuccessUpdateIdeaCnt++;
                                if (labelUpdateCount == null)
                                {
                                    labelUpdateCount = new MethodInvoker(() =>
                                    {
                                        this.labUpdateCnt.Text = statistics.SuccessUpdateIdeaCnt.ToString();
                                    });
                                }
                                this.Invoke(labelUpdateCount);
                            }
                            else
                            {
                                statistics.NewIdeaCnt++;
                                statistics.SuccessNewIdeaCnt++;
                                if (labelNewCount == null)
                                {
                                    labelNewCount = new MethodInvoker(() =>
                                    {
                                        this.labNewCnt.Text = statistics.SuccessNewIdeaCnt.ToString();
                                    });
                                }
                                this.Invoke(labelNewCount);
                            }
                        }
                        else
                        {
                            statistics.NewIdeaCnt++;
                        }

                        // Same flush pattern as the keyword delete, but every 10000 rows: after
                        // row 0, then after rows 10000, 20000 and so on.
                        if (i % 10000 == 0)
                        {
                            dao.TransacteSqls(sqlList);
                            sqlList.Clear();
                        }

                        // refreshAddUpdateIdeaCnt sets control text, so it runs inside this
                        // delegate on the form's thread.
                        MethodInvoker progress = new MethodInvoker(() =>
                        {
                            refreshAddUpdateIdeaCnt();

                            if ((int)this.progressBar.EditValue < this.progressBar.Properties.Maximum - 1)
                            {
                                this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                            }
                        });
                        this.Invoke(progress);
                    }
                    if (sqlList.Count > 0)
                    {
                        dao.TransacteSqls(sqlList);
                        sqlList.Clear();
                    }

                    MethodInvoker endProgress = new MethodInvoker(() =>
                    {
                        this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                    });
                    this.Invoke(endProgress);
                }
            }
            catch (Exception error)
            {
                // One bad row ends the whole import. Anything still in sqlList is lost, apart from
                // batches already written, and the user is told.
                CLLog.Error(error.Message, error);
                this.Invoke(new MethodInvoker(() => DevExpress.XtraEditors.XtraMessageBox.Show("导入失败：" + error.Message, "提示")));
            }
        }

        /// <summary>
        /// 检查创意是否可用
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private bool isIdeaValid(CreativeInfo ci)
        {
            // A creative needs a name, a plan name and a unit name. A null creative, or null or
            // empty text in any of these, returns false. IDs, URLs and the description are not
            // checked.
            bool flag = true;
            if (ci != null)
            {
                if (string.IsNullOrEmpty(ci.Name) ||
                    string.IsNullOrEmpty(ci.PlanName) ||
                    string.IsNullOrEmpty(ci.UnitName))
                    flag = false;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 往创意增量表中添加
        /// </summary>
        /// <param name="ci"></param>
        private void addIdeaInView(CreativeInfo ci)
        {
            // The view tables share this column layout: src1 is the plan ID, src2 the group ID,
            // src3 the item ID, and des1, des2 and des3 the plan, group and item names.
            try
            {
                DataTable dt = IdeaView.Table;
                DataRow dr = dt.NewRow();
                dr["src1"] = ci.PID;
                dr["src2"] = ci.UID;
                dr["src3"] = ci.ID;
                dr["des1"] = ci.PlanName;
                dr["des2"] = ci.UnitName;
                dr["des3"] = ci.Name;
                dr["des4"] = ci.Description1;
                // A pause value that is empty or not an integer is stored as 0.
                int pause = 0;
                int.TryParse(ci.Pause, out pause);
                dr["pause"] = pause;
                dr["url"] = ci.DestinationUrl;
                dr["displayUrl"] = ci.DisplayUrl;
                // RowState records the kind of change: INSERT here, UPDATE and DELETE in the other
                // helpers.
                dr["RowState"] = (int)RState.INSERT;
                dt.Rows.Add(dr);
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }

        /// <summary>
        /// 更新增量表中的创意数据
        /// </summary>
        /// <param name="ci"></param>
        private void updateIdeaInView(CreativeInfo ci)
        {
            // Matches by all three IDs, so ci.ID must already hold the row's ID, as isIdeaExist
            // sets it on a hit.
            try
            {
                DataTable dt = IdeaView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and src2={1} and src3={2}", ci.PID, ci.UID, ci.ID));
                if (drs != null && drs.Length > 0)
                {
                    // An empty incoming description or URL leaves the stored value in place. Pause
                    // has no such guard and is always overwritten, with 0 for empty or non-numeric
                    // text.
                    if (!string.IsNullOrEmpty(ci.Description1))
                        drs[0]["des4"] = ci.Description1;
                    int pause = 0;
                    int.TryParse(ci.Pause, out pause);
                    drs[0]["pause"] = pause;
                    if (!string.IsNullOrEmpty(ci.DestinationUrl))
                        drs[0]["url"] = ci.DestinationUrl;
                    if (!string.IsNullOrEmpty(ci.DisplayUrl))
                        drs[0]["displayUrl"] = ci.DisplayUrl;
                    drs[0]["RowState"] = (int)RState.UPDATE;
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }

        /// <summary>
        /// 刷新创意添加【修改】个数
        /// </summary>
        private void refreshAddUpdateIdeaCnt()
        {
            // Fills a four-by-three grid. The rows are new creatives, updated creatives, new plans
            // and new groups; the columns are attempted, succeeded and the difference between
            // them. Example: 10 rows with 2 failing validation, 3 updates and 5 new give 7, 5 and
            // 2 in the first row. The method sets control text, so it must run on the form's
            // thread.
            BatchStatistics statistics = BatchStatistics.GetInstance();
            this.txt_cell11.Text = statistics.NewIdeaCnt.ToString();
            this.txt_cell21.Text = statistics.UpdateIdeaCnt.ToString();
            this.txt_cell31.Text = statistics.NewPlanCnt.ToString();
            this.txt_cell41.Text = statistics.NewGroupCnt.ToString();

            this.txt_cell12.Text = statistics.SuccessNewIdeaCnt.ToString();
            this.txt_cell22.Text = statistics.SuccessUpdateIdeaCnt.ToString();
            this.txt_cell32.Text = statistics.SuccessNewPlanCnt.ToString();
            this.txt_cell42.Text = statistics.SuccessNewGroupCnt.ToString();

            this.txt_cell13.Text = (statistics.NewIdeaCnt - statistics.SuccessNewIdeaCnt).ToString();
            this.txt_cell23.Text = (statistics.UpdateIdeaCnt - statistics.SuccessUpdateIdeaCnt).ToString();
            this.txt_cell33.Text = (statistics.NewPlanCnt - statistics.SuccessNewPlanCnt).ToString();
            this.txt_cell43.Text = (statistics.NewGroupCnt - statistics.SuccessNewGroupCnt).ToString();
        }

        /// <summary>
        /// 检查创意是否存在【记录ID】
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private bool isIdeaExist(CreativeInfo ci)
        {
            // Looks the creative up by plan ID, group ID and name. The name sits inside single
            // quotes, so embedded quotes are doubled as DataTable expression syntax requires; for
            // example, it's becomes 'it''s'.
            bool flag = false;
            try
            {
                DataTable dt = IdeaView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and src2={1} and des3='{2}'",
                                       ci.PID, ci.UID, (ci.Name ?? "").Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    flag = true;
                    // When several rows share the name, only the first match supplies the ID.
                    ci.ID = drs[0]["src3"].ToString();
                }
                else
                {
                    // On a miss the shared CurLowestID moves down by one and becomes the new ID.
                    // For example, -6 becomes -7 and ci.ID is set to "-7". The counter is consumed
                    // even if the import later fails.
                    GlobalSetting setting = GlobalSetting.GetInstance();
                    setting.CurLowestID = setting.CurLowestID - 1;
                    ci.ID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception error)
            {
                // The flag stays false, so the caller queues insert SQL using whatever ID ci
                // already held.
                CLLog.Error(error.Message, error);
            }

            return flag;
        }

        /// <summary>
        /// 检查推广组是否存在
        /// </summary>
        /// <param name="ci"></param>
        private bool isGroupExist(CreativeInfo ci, List<string> sqlList, bool changeState)
        {
            // Finds the group by plan ID and group name within that plan. A hit copies the group's
            // ID into ci.UID and a miss gives ci.UID a new negative ID; either way, later lookups
            // filter on ci.UID.
            bool flag = false;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();
                DataTable dt = GroupView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and des2='{1}'", ci.PID, (ci.UnitName ?? "").Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    ci.UID = drs[0]["src2"].ToString();
                    string rowState = drs[0].IsNull("RowState") ? null : drs[0]["RowState"].ToString();
                    long cid = 0;
                    long.TryParse(ci.UID, out cid);
                    // On a hit, also sets the progress bar to 0 when its EditValue is null, which
                    // the (int) casts in the loops rely on.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        if (this.progressBar.EditValue == null)
                        {
                            this.progressBar.EditValue = 0;
                        }
                    }));
                    flag = true;
                }
                else
                {
                    setting.CurLowestID = setting.CurLowestID - 1;
                    ci.UID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
            return flag;
        }

        /// <summary>
        /// 导入关键词
        /// </summary>
        private void setKeywordList()
        {
            // Imports kList the same way as creatives. Keyword validation also needs a parseable
            // price, and SQL is flushed every 10000 rows.
            try
            {
                List<string> sqlList = new List<string>();

                if (kList != null)
                {
                    MethodInvoker labelNewCount = null;
                    MethodInvoker labelUpdateCount = null;

                    BatchStatistics statistics = BatchStatistics.GetInstance();

                    KeyWordInfo ki = null;

                    int count = this.kList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ki = kList[i];

                        if (checkKeywordValid(ki))
                        {
                            bool isPlanValid = isPlanExist(ki, sqlList, true);
                            if (!isPlanValid)
                            {
                                PlanInfo defaultPlan = getDefaultPlan(ki.PID, ki.PlanName);
                                sqlList.AddRange(dao.getInsertLocalPlanSqls(defaultPlan));

                                // In this import the counters rise before the plan refresh is
                                // invoked.
                                statistics.NewPlanCnt++;
                                statistics.SuccessNewPlanCnt++;
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    refreshAddUpdatePlanCnt();
                                }));
                                NewPlanList.Add(defaultPlan);
                            }
                            bool isGroupValid = isGroupExist(ki, sqlList, true);
                            if (!isGroupValid)
                            {
                                UnitInfo defaultUnit = getDefaultGroup(ki.PID, ki.UID, ki.UnitName);
                                // Unlike the creative path, the default group gets the plan name
                                // before its insert SQL is built.
                                defaultUnit.PlanName = ki.PlanName;
                                sqlList.AddRange(dao.getInsertLocalGroupSqls(defaultUnit));

                                statistics.NewGroupCnt++;
                                statistics.SuccessNewGroupCnt++;
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    refreshAddUpdateGroupCnt();
                                }));
                                NewUnitList.Add(defaultUnit);
                            }
                            // Besides setting ki.ID, isKeywordExist may replace a missing or "0"
                            // price with the group's maxPrice. That happens before the update or
                            // insert SQL below is built from ki.
                            bool isKeywordValid = isKeywordExist(ki);
                            if (isKeywordValid)
                            {
                                sqlList.AddRange(dao.getLocalKeywordUpdateSqls(ki));
                            }
                            else
                            {
                                sqlList.AddRange(dao.getLocalKeywordInsertSqls(ki));
                            }
                            // Counted as an update when the ID is positive or a matching row was
                            // found; otherwise counted as new.
                            long kid = 0;
                            long.TryParse(ki.ID, out kid);
                            if (kid > 0 || isKeywordValid)
                            {
                                statistics.UpdateKeywordCnt++;
                                statistics.SuccessUpdateKeywordCnt++;
                                if (labelUpdateCount == null)
                                {
                                    labelUpdateCount = new MethodInvoker(() =>
                                    {
                                        this.labUpdateCnt.Text = statistics.SuccessUpdateKeywordCnt.ToString();
                                    });
                                }
                                this.Invoke(labelUpdateCount);
                            }
                            else
                            {
                                statistics.NewKeywordCnt++;
                                statistics.SuccessNewKeywodCnt++;
                                if (labelNewCount == null)
                                {
                                    labelNewCount = new MethodInvoker(() =>
                                    {
                                        this.labNewCnt.Text = statistics.SuccessNewKeywodCnt.ToString();
                                    });
                                }
                                this.Invoke(labelNewCount);
                            }
                        }
                        else
                        {
                            // A keyword that fails validation queues no SQL and appears only as a
                            // failure in the new-keyword row of the grid.
                            statistics.NewKeywordCnt++;
                        }

                        // Flushes after row 0 and then every 10000 rows.
                        if (i % 10000 == 0)
                        {
                            dao.TransacteSqls(sqlList);
                            sqlList.Clear();
                        }

                        MethodInvoker progress = new MethodInvoker(() =>
                        {
                            refreshAddUpdateKeywordCnt();

                            if ((int)this.progressBar.EditValue < this.progressBar.Properties.Maximum - 1)
                            {
                                this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                            }
                        });
                        this.Invoke(progress);
                    }
                    if (sqlList.Count > 0)
                    {
                        dao.TransacteSqls(sqlList);
                        sqlList.Clear();
                    }

                    MethodInvoker endProgress = new MethodInvoker(() =>
                    {
                        this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                    });
                    this.Invoke(endProgress);
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
                // Shows the error text in a message box on the form's thread. Counters and batches
                // already flushed are kept.
                this.Invoke(new MethodInvoker(() => DevExpress.XtraEditors.XtraMessageBox.Show("导入失败：" + error.Message, "提示")));
            }
        }

        /// <summary>
        /// 检查关键词是否可用
        /// </summary>
        /// <param name="ki"></param>
        /// <returns></returns>
        private bool checkKeywordValid(KeyWordInfo ki)
        {
            // Requires a name, a plan name, a unit name and a Price that double.TryParse accepts.
            // An empty price fails here, while "0" passes and is later swapped for the group's
            // maxPrice in isKeywordExist.
            bool flag = true;
            if (ki != null)
            {
                if (string.IsNullOrEmpty(ki.Name) ||
                    string.IsNullOrEmpty(ki.PlanName) ||
                    string.IsNullOrEmpty(ki.UnitName))
                    flag = false;
                double price = 0;
                if (!double.TryParse(ki.Price, out price))
                    flag = false;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 往增量表中添加关键词【新加的关键词在UID和ID中都是小于0]
        /// </summary>
        /// <param name="ki"></param>
        private void addKeywordInView(KeyWordInfo ki)
        {
            // Adds a keyword row marked INSERT. A price that does not parse is stored as 0.
            try
            {
                DataTable dt = KeywordView.Table;
                DataRow dr = dt.NewRow();
                dr["src1"] = ki.PID;
                dr["src2"] = ki.UID;
                dr["src3"] = ki.ID;
                dr["des1"] = ki.PlanName;
                dr["des2"] = ki.UnitName;
                dr["des3"] = ki.Name;
                double price = 0;
                double.TryParse(ki.Price, out price);
                dr["price"] = price;
                int pause = 0;
                int.TryParse(ki.Pause, out pause);
                dr["pause"] = ki.Pause;
                dr["matchType"] = ki.MatchType;
                dr["url"] = ki.URL;
                dr["RowState"] = (int)RState.INSERT;
                dt.Rows.Add(dr);
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }

        /// <summary>
        /// 更新增量表中已经存在的关键词【记录ID】
        /// </summary>
        /// <param name="ki"></param>
        private void updateKeywordInView(KeyWordInfo ki)
        {
            // Matches the row by plan, group and keyword IDs, overwrites price, pause, match type
            // and URL, and marks the row UPDATE.
            try
            {
                DataTable dt = KeywordView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and src2={1} and src3={2}", ki.PID, ki.UID, ki.ID));
                if (drs != null && drs.Length > 0)
                {
                    DataRow dr = drs[0];
                    double price = 0;
                    double.TryParse(ki.Price, out price);
                    // Only the exact text "0" keeps the stored price. Any other text, including an
                    // empty or unparseable price, writes the parsed value, which is 0 when parsing
                    // fails; "12.5" writes 12.5.
                    if (ki.Price != "0")
                        dr["price"] = price;
                    int pause = 0;
                    int.TryParse(ki.Pause, out pause);
                    // Pause is always overwritten, with 0 for empty or non-numeric text, and match
                    // type is copied as given.
                    dr["pause"] = pause;
                    dr["matchType"] = ki.MatchType;
                    // An empty URL keeps the stored one.
                    if (!string.IsNullOrEmpty(ki.URL))
                        dr["url"] = ki.URL;
                    dr["RowState"] = (int)RState.UPDATE;
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }
        /// <summary>
        /// 刷新关键词添加个数
        /// </summary>
        private void refreshAddUpdateKeywordCnt()
        {
            // Same grid as the creative refresh, fed from the keyword counters. The plan and group
            // rows read counters that the other imports also change.
            BatchStatistics statistics = BatchStatistics.GetInstance();
            this.txt_cell11.Text = statistics.NewKeywordCnt.ToString();
            this.txt_cell21.Text = statistics.UpdateKeywordCnt.ToString();
            this.txt_cell31.Text = statistics.NewPlanCnt.ToString();
            this.txt_cell41.Text = statistics.NewGroupCnt.ToString();

            this.txt_cell12.Text = statistics.SuccessNewKeywodCnt.ToString();
            this.txt_cell22.Text = statistics.SuccessUpdateKeywordCnt.ToString();
            this.txt_cell32.Text = statistics.SuccessNewPlanCnt.ToString();
            this.txt_cell42.Text = statistics.SuccessNewGroupCnt.ToString();

            this.txt_cell13.Text = (statistics.NewKeywordCnt - statistics.SuccessNewKeywodCnt).ToString();
            this.txt_cell23.Text = (statistics.UpdateKeywordCnt - statistics.SuccessUpdateKeywordCnt).ToString();
            this.txt_cell33.Text = (statistics.NewPlanCnt - statistics.SuccessNewPlanCnt).ToString();
            this.txt_cell43.Text = (statistics.NewGroupCnt - statistics.SuccessNewGroupCnt).ToString();
        }

        /// <summary>
        /// Builds a group under planId with the given ID and name, Pause "0" and the global default
        /// max price as text; PlanName is left unset.
        /// </summary>
        private UnitInfo getDefaultGroup(string planId, string unitId, string unitName)
        {
            UnitInfo unit =
                new UnitInfo()
                {
                    PID = planId,
                    ID = unitId,
                    Name = unitName,
                    MaxPrice = GlobalSetting.GetInstance().DefaultMaxPrice.ToString(),
                    Pause = "0"
                };

            return unit;
        }


        /// <summary>
        /// 检查关键词是否存在【记录ID】
        /// </summary>
        /// <param name="ki"></param>
        /// <returns></returns>
        private bool isKeywordExist(KeyWordInfo ki)
        {
            // Resolves ki.ID the same way as isIdeaExist, then may fill the price from the group
            // row.
            bool flag = false;
            try
            {
                DataTable dt = KeywordView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and src2={1} and des3='{2}'",
                                        ki.PID, ki.UID, (ki.Name ?? "").Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    ki.ID = drs[0]["src3"].ToString();
                    flag = true;
                }
                else
                {
                    GlobalSetting setting = GlobalSetting.GetInstance();
                    setting.CurLowestID = setting.CurLowestID - 1;
                    ki.ID = setting.CurLowestID.ToString();
                }
                // Runs whether or not the keyword was found. The group is matched by ki.PID and
                // ki.UID, so isGroupExist must set UID first. Example: Price "0" with a group
                // maxPrice of 1.5 makes ki.Price the text of 1.5.
                if (string.IsNullOrEmpty(ki.Price) || ki.Price == "0")
                {
                    DataRow[] drUnit = GroupView.Table.Select(string.Format("src1={0} and src2={1}", ki.PID, ki.UID));
                    if (drUnit != null && drUnit.Length > 0)
                    {
                        double maxPrice = 0;
                        // A maxPrice that does not parse gives 0, which is written back as the
                        // price.
                        double.TryParse(drUnit[0]["maxPrice"].ToString(), out maxPrice);
                        ki.Price = maxPrice.ToString();
                    }
                }
            }
            catch (Exception error)
            {
                // The plan, group and keyword are logged before the exception so the failing
                // keyword can be found in the log.
                CLLog.Error("pid=" + ki.PID + "\tuid=" + ki.UID + "\tkeyword=" + ki.Name);
                CLLog.Error(error.Message, error);
            }
            return flag;
        }

        /// <summary>
        /// 检查推广组是否存在
        /// </summary>
        /// <param name="ki"></param>
        private bool isGroupExist(KeyWordInfo ki, List<string> sqlList, bool changeState)
        {
            // Same lookup as the creative overload: the group is found by plan ID and name, and
            // ki.UID is set to its ID or to a new negative ID.
            bool flag = false;
            try
            {
                GlobalSetting setting = GlobalSetting.GetInstance();
                DataTable dt = GroupView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and des2='{1}'", ki.PID, (ki.UnitName ?? "").Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    ki.UID = drs[0]["src2"].ToString();
                    string rowState = drs[0].IsNull("RowState") ? null : drs[0]["RowState"].ToString();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        if (this.progressBar.EditValue == null)
                        {
                            this.progressBar.EditValue = 0;
                        }
                    }));
                    flag = true;
                }
                else
                {
                    setting.CurLowestID = setting.CurLowestID - 1;
                    ki.UID = setting.CurLowestID.ToString();
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
            return flag;
        }

        /// <summary>
        /// Builds a plan with the given ID and name, Pause "0" and the global default budget as
        /// text.
        /// </summary>
        private PlanInfo getDefaultPlan(string id, string name)
        {
            PlanInfo plan =
                new PlanInfo()
                {
                    ID = id,
                    Name = name,
                    Pause = "0",
                    Budget = GlobalSetting.GetInstance().DefaultBudget.ToString()
                };

            return plan;
        }

        /// <summary>
        /// 设置导入推广组
        /// </summary>
        private void setGroupList()
        {
            // Imports uList. Each group's plan is resolved or created, the group is queued for
            // update or insert, and batches are flushed every 4000 rows.
            try
            {
                List<string> sqlList = new List<string>();

                if (uList != null)
                {
                    MethodInvoker labelNewCount = null;
                    MethodInvoker labelUpdateCount = null;

                    BatchStatistics statistics = BatchStatistics.GetInstance();

                    UnitInfo ui = null;

                    int count = this.uList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ui = uList[i];

                        if (checkGroupValid(ui))
                        {
                            bool isPlanValid = isPlanExist(ui, sqlList, true);
                            if (!isPlanValid)
                            {
                                PlanInfo defaultPlan = getDefaultPlan(ui.PID, ui.PlanName);

                                sqlList.AddRange(dao.getInsertLocalPlanSqls(defaultPlan));

                                statistics.NewPlanCnt++;
                                statistics.SuccessNewPlanCnt++;
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    refreshAddUpdatePlanCnt();
                                }));
                                NewPlanList.Add(defaultPlan);
                            }
                            // The UnitInfo overload of isGroupExist decides between update and
                            // insert SQL.
                            bool isGroupValid = isGroupExist(ui, sqlList, false);
                            if (isGroupValid)
                            {
                                sqlList.AddRange(dao.getUpdateLocalGroupSqls(ui));
                            }
                            else
                            {
                                sqlList.AddRange(dao.getInsertLocalGroupSqls(ui));
                            }

                            // Counted as an update when the ID is positive or the group was found.
                            // Only groups in the new branch are added to NewUnitList.
                            long id = 0;
                            long.TryParse(ui.ID, out id);
                            if (id > 0 || isGroupValid)
                            {
                                statistics.UpdagteGroupCnt++;
                                statistics.SuccessUpdateGroupCnt++;
                                if (labelUpdateCount == null)
                                {
                                    labelUpdateCount = new MethodInvoker(() =>
                                    {
                                        this.labUpdateCnt.Text = statistics.SuccessUpdateGroupCnt.ToString();
                                    });
                                }
                                this.Invoke(labelUpdateCount);
                            }
                            else
                            {
                                statistics.NewGroupCnt++;
                                statistics.SuccessNewGroupCnt++;
                                if (labelNewCount == null)
                                {
                                    labelNewCount = new MethodInvoker(() =>
                                    {
                                        this.labNewCnt.Text = statistics.SuccessNewGroupCnt.ToString();
                                    });
                                }
                                this.Invoke(labelNewCount);
                                NewUnitList.Add(ui);
                            }
                        }
                        else
                        {
                            // A group that fails validation queues no SQL and counts only toward
                            // the new-group failures.
                            statistics.NewGroupCnt++;
                        }

                        // Flushes after row 0 and then every 4000 rows.
                        if (i % 4000 == 0)
                        {
                            dao.TransacteSqls(sqlList);
                            sqlList.Clear();
                        }

                        MethodInvoker progress = new MethodInvoker(() =>
                        {
                            refreshAddUpdateGroupCnt();

                            if ((int)this.progressBar.EditValue < this.progressBar.Properties.Maximum - 1)
                            {
                                this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                            }
                        });
                        this.Invoke(progress);
                    }
                    if (sqlList.Count > 0)
                    {
                        dao.TransacteSqls(sqlList);
                        sqlList.Clear();
                    }

                    MethodInvoker endProgress = new MethodInvoker(() =>
                    {
                        this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
                    });
                    this.Invoke(endProgress);
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
                this.Invoke(new MethodInvoker(() => DevExpress.XtraEditors.XtraMessageBox.Show("导入失败：" + error.Message, "提示")));
            }
        }

        /// <summary>
        /// 检查推广组数据是否合法
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        private bool checkGroupValid(UnitInfo ui)
        {
            // Requires a plan name, a group name and a MaxPrice that double.TryParse accepts; PID
            // and ID are not checked.
            bool flag = true;
            if (ui != null)
            {
                if (string.IsNullOrEmpty(ui.PlanName) ||
                    string.IsNullOrEmpty(ui.Name))
                    flag = false;
                double price = 0;
                if (!double.TryParse(ui.MaxPrice, out price))
                    flag = false;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 往增量表中添加一行数据
        /// </summary>
        /// <param name="ui"></param>
        private void addGroupInView(UnitInfo ui)
        {
            // Adds a group row marked INSERT, with src3 left unset. A max price or pause that does
            // not parse is stored as 0.
            try
            {
                DataTable dt = GroupView.Table;
                DataRow dr = dt.NewRow();
                dr["src1"] = ui.PID;
                dr["src2"] = ui.ID;
                dr["des1"] = ui.PlanName;
                dr["des2"] = ui.Name;
                double price = 0;
                double.TryParse(ui.MaxPrice, out price);
                dr["maxPrice"] = price;
                int pause = 0;
                int.TryParse(ui.Pause, out pause);
                dr["pause"] = pause;
                dr["RowState"] = (int)RState.INSERT;
                dt.Rows.Add(dr);
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }

        /// <summary>
        /// 在增量表中更新一条数据
        /// </summary>
        /// <param name="ui"></param>
        private void updateGroupInView(UnitInfo ui)
        {
            // Matches by plan and group ID and always overwrites maxPrice and pause, so empty or
            // unparseable input writes 0. Unlike the keyword and creative updates, no field keeps
            // its old value.
            try
            {
                DataTable dt = GroupView.Table;
                DataRow[] drs = dt.Select(string.Format("src1={0} and src2={1}", ui.PID, ui.ID));
                if (drs != null && drs.Length > 0)
                {
                    double maxPrice = 0;
                    double.TryParse(ui.MaxPrice, out maxPrice);
                    drs[0]["maxPrice"] = maxPrice;
                    int pause = 0;
                    int.TryParse(ui.Pause, out pause);
                    drs[0]["pause"] = pause;
                    drs[0]["RowState"] = (int)RState.UPDATE;
                }
            }
            catch (Exception error)
            {
                CLLog.Error(error.Message, error);
            }
        }
    }
}
