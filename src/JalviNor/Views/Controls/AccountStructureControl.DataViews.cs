/*
 * Loads the current account's plans, groups, keywords and ideas into DataTables. It then applies
 * pending add, modify and delete records from the operation table, tagging each touched row in a
 * RowState column and a CheckState validity flag. DrawAccountStructureTabControl runs the loads in
 * a fixed order: plans build _planDic, groups read it and build _groupDic, and keywords and ideas
 * read both to fill parent names and default prices. The finished DataViews are bound to the four
 * grids and info panels through Invoke, and DrawAccountTreeControl turns the plan and group views
 * into tree nodes. The refresh methods re-filter one view and focus its first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using JalviNor.Entity;
using JalviNor.Dao;
using System.Data;
using JalviNor.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using SEAPICommons.common;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JalviNor.Utils.Commons;
using JalviNor.DataProvider;
using JalviNor.Views.Common;

namespace JalviNor.Views.Controls
{
    public partial class AccountStructureControl : XtraUserControl
    {
        #region 画树和表格数据

        /// <summary>
        /// 画账户结构Tab页
        /// </summary>
        private void DrawAccountStructureTabControl()
        {
            //清空所有页数据，提前释放内存
            this.Invoke(new MethodInvoker(() =>
            {
                // Detaches every grid and info panel from its old view on the control's thread
                // before the views are dropped, so nothing on screen still refers to tables that
                // are about to be replaced.
                planGridControl.DataSource = null;
                groupGridControl.DataSource = null;
                keywordGridControl.DataSource = null;
                ideaGridControl.DataSource = null;
                planInfoPnl.Data = null;
                groupInfoPnl.Data = null;
                keywordInfoPnl.Data = null;
                ideaInfoPnl.Data = null;
                if (planDataView != null)
                {
                    // Unhooks the table from the view before the reference is dropped;
                    // GetPlanDataView and the other loaders create fresh tables and views anyway.
                    planDataView.Table = null;
                    planDataView = null;
                }
                if (groupDataView != null)
                {
                    groupDataView.Table = null;
                    groupDataView = null;
                }
                if (keywordDataView != null)
                {
                    keywordDataView.Table = null;
                    keywordDataView = null;
                }
                if (ideaDataView != null)
                {
                    ideaDataView.Table = null;
                    ideaDataView = null;
                }

                // Both dictionaries are rebuilt by GetPlanDataView and GetGroupDataView; nulling
                // them here lets the old ones be collected together with the old tables.
                _planDic = null;
                _groupDic = null;
            }));

            // Forces a collection of everything released above before the new tables are built.
            // The loads that follow run on the calling thread, not inside Invoke, and must keep
            // their order: groups read _planDic, and keywords and ideas read both _planDic and
            // _groupDic, so moving any of them earlier would hit a null dictionary.
            GC.Collect();
            //计划
            GetPlanDataView();
            //组
            GetGroupDataView();
            //关键词
            GetKeywordDataView();
            //创意
            GetIdeaDataView();
            //获取物料的价格等数据
            GetCostData();

            //清空字典，提前释放内存
            _planDic = null;
            // The dictionaries are only needed while child rows are joined to their parents, so
            // they are dropped again once all four views exist.
            _groupDic = null;
            GC.Collect();
            //添加数据集
            this.Invoke(new MethodInvoker(() =>
            {
                // Runs back on the control's thread; the info panels call BindDataColumn only
                // after every grid has its new view as DataSource.
                planGridControl.DataSource = planDataView;
                groupGridControl.DataSource = groupDataView;
                keywordGridControl.DataSource = keywordDataView;
                ideaGridControl.DataSource = ideaDataView;

                planInfoPnl.BindDataColumn();
                groupInfoPnl.BindDataColumn();
                keywordInfoPnl.BindDataColumn();
                ideaInfoPnl.BindDataColumn();

            }));
        }

        #region 初始化字典
        /// <summary>
        /// 初始化计划ID和计划名称的字典集
        /// </summary>
        private void InitPlanDic(DataTable planDataTable)
        {
            // A null table leaves _planDic as it was; GetPlanDataView never passes null because it
            // falls back to an empty table from InitDTPlan.
            if (planDataTable == null)
                return;

            _planDic = new Dictionary<string, string>();
            string strKey = null;
            string strValue = null;
            // Defaults for blank plan dates: today at midnight, and the same day ten years later.
            DateTime dtBeginTime = DateTime.Now.Date;
            DateTime dtEndTime = dtBeginTime.AddYears(10);

            // Blank fields are filled in place on every row, loaded or added; DBNull.ToString()
            // returns an empty string, so null cells count as blank too.
            foreach (DataRow rowItem in planDataTable.Rows)
            {
                #region 设置这些新增的计划默认数据
                //须开始时间为当前日期
                if (string.IsNullOrEmpty(rowItem["beginTime"].ToString().Trim()))
                {
                    rowItem["beginTime"] = dtBeginTime;
                }

                //结束时间为10年后
                if (string.IsNullOrEmpty(rowItem["endTime"].ToString().Trim()))
                {
                    rowItem["endTime"] = dtEndTime;
                }
                //时段投放

                if (string.IsNullOrEmpty(rowItem["schedule"].ToString().Trim()))
                {
                    // A blank schedule is stored as DBNull rather than as an empty or whitespace
                    // string.
                    rowItem["schedule"] = DBNull.Value;
                }
                //投放地区
                if (string.IsNullOrEmpty(rowItem["regionTarget"].ToString().Trim()))
                {
                    // A blank region target becomes the string "0".
                    rowItem["regionTarget"] = "0";
                }
                #endregion

                // Keys are the text form of src1 because group, keyword and idea add records look
                // plans up with ToString() of their own src1. The name comes from the final table,
                // so added plans and renamed des1 values are included.
                strKey = rowItem["src1"].ToString();
                strValue = rowItem["des1"].ToString();
                if (!_planDic.ContainsKey(strKey))
                    _planDic.Add(strKey, strValue);
            }
        }

        /// <summary>
        /// 初始化组ID和组名称的字典集
        /// </summary>
        private void InitGroupDic(DataTable groupDataTable)
        {
            // Same null handling as InitPlanDic; GetGroupDataView always passes a table.
            if (groupDataTable == null)
                return;
            // Keyed by the text of src2. Each Unit keeps src1 in PlanId and src2 in UnitId, along
            // with des2 as UnitName and maxPrice. Keyword and idea add records and SetKeywordPrice
            // look up their own src2 text here.
            _groupDic = new Dictionary<string, Unit>();
            Unit unit = null;
            long unitId = -1;
            long resPlanId = -1;
            string strKey = string.Empty;
            double dbTemp = 0;
            
            // Every group row gets its ngWords summary before the ID checks, so rows whose IDs
            // don't parse still show one.
            foreach (DataRow rowItem in groupDataTable.Rows)
            {
                #region 设置这些新增的计划默认数据

                //原否定关键词
                rowItem["ngWords"] = InitNGWords(rowItem);
                #endregion                

                // Rows whose src1 or src2 don't parse as long are left out of the dictionary. The
                // table key is (src1, src2), so src2 alone can repeat; the first row seen for a
                // given src2 wins.
                if (long.TryParse(rowItem["src1"].ToString(), out unitId))
                {
                    if (long.TryParse(rowItem["src2"].ToString(), out resPlanId))
                    {
                        strKey = resPlanId.ToString();

                        if (!_groupDic.ContainsKey(strKey))
                        {
                            unit = new Unit();
                            unit.PlanId = unitId;
                            unit.UnitId = resPlanId;
                            unit.UnitName = rowItem["des2"].ToString();
                            // An unparseable maxPrice leaves MaxPrice at whatever a new Unit
                            // holds.
                            if (double.TryParse(rowItem["maxPrice"].ToString(), out dbTemp))
                            {
                                unit.MaxPrice = dbTemp;
                            }
                            _groupDic.Add(strKey, unit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化原否定关键词2列实际存储格式
        /// </summary>
        /// <param name="groupRow"></param>
        /// <returns></returns>
        private string InitNGWords(DataRow groupRow)
        {
            // Builds the summary shown in place of the two raw lists. A null row or two empty
            // lists give "未设置". For example, negativeWords "a|b|c" with exactNegativeWords "d"
            // gives "已设置(3,1)".
            string strResult = "未设置";
            if (groupRow != null)
            {
                int positiveCount = GetWordsCount(groupRow["negativeWords"].ToString().Trim());
                int exactCount = GetWordsCount(groupRow["exactNegativeWords"].ToString().Trim());

                if (positiveCount == 0 && exactCount == 0)
                {
                    strResult = "未设置";
                }
                else
                {
                    strResult = string.Format("已设置({0},{1})", positiveCount, exactCount);
                }
            }

            return strResult;
        }

        /// <summary>
        /// Counts '|'-separated entries and skips empty ones, so "a||b|" counts 2 and an empty or
        /// null-derived string counts 0. Split is capped at 100 pieces, so a list with more than
        /// 100 entries still counts 100.
        /// </summary>
        private int GetWordsCount(string input)
        {
            if (string.IsNullOrEmpty(input))
                return 0;

            string[] ss = input.Split(new char[] { '|' }, 100, StringSplitOptions.RemoveEmptyEntries);
            if (ss != null && ss.Length > 0)
            {
                return ss.Length;
            }
            return 0;
        }
        #endregion

        #region 初始化Datatable
        /// <summary>
        /// Empty plan table used when the DAO returns null. Its columns are the ones
        /// GetPlanDataView and InitPlanDic read, so an account with no stored plans can still show
        /// added ones.
        /// </summary>
        private DataTable InitDTPlan()
        {
            return new DataTable()
            {
                Columns =
                {
                    { "src1", typeof(long)},{ "des1", typeof(string)},{ "pause", typeof(int)},
                    { "budget", typeof(double)},{ "regionTarget", typeof(string)},{ "schedule", typeof(string)},
                    {"beginTime", typeof(DateTime)},{"endTime", typeof(DateTime)}
                }
            };
        }
        /// <summary>
        /// Group counterpart of InitDTPlan; RowState, CheckState and ngWords are added afterwards
        /// by GetGroupDataView.
        /// </summary>
        private DataTable InitDTGroup()
        {
            return new DataTable()
            {
                Columns =
                {
                    {"src1", typeof(long)},{"src2", typeof(long)},{"des2", typeof(string)},{"pause",typeof(int)},
                    {"maxPrice", typeof(double)},{"negativeWords", typeof(string)},{"negativeWordsCount", typeof(int)},
                    {"exactNegativeWords", typeof(string)},{"exactNegativeWordsCount", typeof(int)},
                    {"des1", typeof(string)}
                }
            };
        }
        /// <summary>
        /// Keyword counterpart; GetKeywordDataView keys it on src1, src2 and src3.
        /// </summary>
        private DataTable InitDTKeyword()
        {
            return new DataTable()
            {
                Columns =
                {
                    {"src1", typeof(long)},{"src2", typeof(long)},{"src3", typeof(long)},{"des3", typeof(string)},{"matchType", typeof(string)},
                    {"status", typeof(string)},{"pause",typeof(int)},{"price", typeof(double)},{"quality", typeof(int)},{"url", typeof(string)}, 
                    {"des2", typeof(string)},{"des1", typeof(string)}
                }
            };
        }
        /// <summary>
        /// Idea counterpart, keyed the same way as keywords by GetIdeaDataView.
        /// </summary>
        private DataTable InitDTIdea()
        {
            return new DataTable()
            {
                Columns =
                {
                    {"src1", typeof(long)},{"src2", typeof(long)},{"src3", typeof(long)},
                    
                    {"des3", typeof(string)},{"des4", typeof(string)},{"url", typeof(string)},
                    {"displayUrl", typeof(string)},{"pause", typeof(int)},{"status", typeof(string)},
                    {"des2", typeof(string)},{"des1", typeof(string)}
                }
            };
        }
        #endregion

        #region 计划数据
        /// <summary>
        /// 获取计划dataview
        /// </summary>
        private void GetPlanDataView()
        {
            // The GlobalSetting singleton supplies the account, the level and operation codes
            // passed to GetAllAddInfo, and CurLowestID, which this method may lower.
            GlobalSetting setting = GlobalSetting.GetInstance();
            //根据当前ACC获取Plan数据，每天、地域和时段后面处理
            string accName = setting.QihooAccount.Accname;
            int accid = setting.QihooAccount.Accid;
            // Stored plans for the current account id; null is replaced by the empty schema below.
            DataTable planDataTable = CommonDaoUtil.GetInstance().GetPlanDataTable(accid);
            if (planDataTable == null)
            {
                planDataTable = InitDTPlan();
            }
            // The key on src1 lets modify and delete records find their rows with Rows.Find. An
            // added record whose src1 already exists makes Rows.Add throw ConstraintException.
            planDataTable.PrimaryKey = new DataColumn[] { planDataTable.Columns["src1"]};
            //增加三列状态列
            planDataTable.Columns.Add("RowState", typeof(int));
            //增加状态列
            planDataTable.Columns.Add("CheckState", typeof(string));
            // Marks every loaded row Unchanged and commits the added columns before any operation
            // record is applied.
            planDataTable.AcceptChanges();
            
            //读取操作表
            BaseDBCommand baseCmd = new BaseDBCommand();
            List<string> lstErrors = new List<string>();
            //操作表-----------------------增加
            DataTable addDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Plan, setting.OpType_Add);
            // Each add record becomes a new row tagged OpType_Add, copied field by field and then
            // validated.
            if (addDataTable != null && addDataTable.Rows.Count > 0)
            {
                long srcId = 0;
                DataRow newRow = null;
                foreach (DataRow rowItem in addDataTable.Rows)
                {
                    newRow = planDataTable.NewRow();
                    newRow["src1"] = rowItem["src1"];
                    newRow["des1"] = rowItem["des1"];
                    newRow["pause"] = rowItem["pause"];
                    newRow["budget"] = rowItem["budget"];
                    newRow["beginTime"] = rowItem["beginTime"];
                    newRow["endTime"] = rowItem["endTime"];
                    newRow["regionTarget"] = rowItem["regionTarget"];
                    newRow["schedule"] = rowItem["schedule"];
                    newRow["RowState"] = setting.OpType_Add;
                    planDataTable.Rows.Add(newRow);
                    //Check表格数据的合法性-主要是计划名称
                   bool bResult = AG360Utility.GetInstance().CheckInputInfo_Plan(newRow, ref lstErrors);
                    // CheckState is a string column, so the flag is stored as "1" or "0".
                    newRow["CheckState"] =  bResult ? 1 : 0;

                    //获取New表的最小负数--必要的---
                    long.TryParse(rowItem["src1"].ToString(), out srcId);
                    // Keeps CurLowestID at the smallest src1 among added plans; the group, keyword
                    // and idea loaders lower it further with their own IDs. An unparseable src1 is
                    // compared as 0.
                    if (srcId < setting.CurLowestID)
                    {
                        setting.CurLowestID = srcId;
                    }
                }
            }
            //操作表-----------------------更改
            DataTable modifyDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Plan, setting.OpType_Modify);
            if (modifyDataTable != null && modifyDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                string colValue = string.Empty;
                double dbValue = 0;

                foreach (DataRow rowItem in modifyDataTable.Rows)
                {
                    // Each modify record changes one column, named in opColName, to opValue.
                    // Records for plans not in the table are skipped. Several records for one plan
                    // apply in table order, so the last value for a column wins.
                    tempRow = planDataTable.Rows.Find(rowItem["src1"]);
                    if (tempRow == null)
                        continue;
                    colValue = rowItem["opValue"].ToString();
                    // Budget text is parsed as double, and unparseable text becomes 0.
                    if ("budget" == rowItem["opColName"].ToString())
                    {
                        dbValue = 0;
                        double.TryParse(colValue, out dbValue);
                        tempRow[rowItem["opColName"].ToString()] = dbValue;
                    }
                    else if("beginTime" == rowItem["opColName"].ToString() || "endTime" == rowItem["opColName"].ToString())
                    {
                        // An unparseable date becomes DateTime.MinValue rather than leaving the
                        // old value.
                        DateTime dt = DateTime.MinValue;
                        DateTime.TryParse(colValue, out dt);
                        tempRow[rowItem["opColName"].ToString()] = dt;
                    }
                    else
                    {
                        // Any other column receives the raw text, which DataRow converts to the
                        // column's type. An opColName that is not a column of this table makes the
                        // indexer throw.
                        tempRow[rowItem["opColName"].ToString()] = colValue;
                    }

                    // Only a name or budget change re-runs validation. Other changes keep the
                    // current CheckState, which stays empty for rows loaded from the database.
                    if ("des1" == rowItem["opColName"].ToString() || "budget" == rowItem["opColName"].ToString())
                    {
                        //Check表格数据的合法性-主要是计划名称
                        bool bResult = AG360Utility.GetInstance().CheckInputInfo_Plan(tempRow, ref lstErrors);
                        tempRow["CheckState"] = bResult ? 1 : 0;
                    }
                    //更改状态列为OK
                    tempRow["RowState"] = setting.OpType_Modify;
                }
            }

            //操作表-----------------------删除
            DataTable delDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Plan, setting.OpType_Del);
            if (delDataTable != null && delDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                foreach (DataRow rowItem in delDataTable.Rows)
                {
                    // A delete record only tags the row; the row stays in the table so the grid
                    // and tree can still show it. Deletes are applied after modifies, so a plan
                    // with both ends up tagged OpType_Del.
                    tempRow = planDataTable.Rows.Find(rowItem["src1"]);
                    if (tempRow == null)
                        continue;
                    //更新状态列为Del,完成就完成了
                    tempRow["RowState"] = setting.OpType_Del;
                }
            }

            //初始化计划字典
            InitPlanDic(planDataTable);
            // InitPlanDic has just run on the finished table, so _planDic is ready for
            // GetGroupDataView. The view starts without a filter; RefreshDataSource_plan sets one
            // later.
            planDataView = new DataView(planDataTable);
        }
        #endregion

        #region 组数据
        /// <summary>
        /// 获取组dataview
        /// </summary>
        private void GetGroupDataView()
        {
            // Same steps as GetPlanDataView, applied to groups.
            GlobalSetting setting = GlobalSetting.GetInstance();
            //根据当前ACC获取Plan数据，每天、地域和时段后面处理
            string accName = setting.QihooAccount.Accname;
            int accid = setting.QihooAccount.Accid;
            DataTable groupDataTable = CommonDaoUtil.GetInstance().GetGroupDataTable(accid);
            if (groupDataTable == null)
            {
                groupDataTable = InitDTGroup();
            }
            // Composite key (src1, src2), so every Find below passes both IDs from the operation
            // record.
            groupDataTable.PrimaryKey = new DataColumn[] { groupDataTable.Columns["src1"], groupDataTable.Columns["src2"] };
            //增加三列状态列
            groupDataTable.Columns.Add("RowState", typeof(int));
            //增加状态列
            groupDataTable.Columns.Add("CheckState", typeof(string));
            // Holds the summary text from InitNGWords, which InitGroupDic fills only after all
            // operation records are applied.
            groupDataTable.Columns.Add("ngWords", typeof(string));
            // Commits the new columns and marks loaded rows Unchanged before the operation records
            // are applied.
            groupDataTable.AcceptChanges();
            //读取操作表
            BaseDBCommand baseCmd = new BaseDBCommand();
            List<string> lstErrors = new List<string>();
            //操作表-----------------------增加
            DataTable addDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Group, setting.OpType_Add);
            if (addDataTable != null && addDataTable.Rows.Count > 0)
            {
                long srcId = 0;
                DataRow newRow = null;
                string strTempKey = string.Empty;
                foreach (DataRow rowItem in addDataTable.Rows)
                {
                    newRow = groupDataTable.NewRow();
                    strTempKey = rowItem["src1"].ToString();
                    newRow["src1"] = strTempKey;
                    // Fills the plan name from _planDic, which must already exist or this throws.
                    // A group under an unknown plan keeps des1 empty.
                    if (_planDic.ContainsKey(strTempKey))
                    {
                        newRow["des1"] = _planDic[strTempKey];
                    }
                    newRow["src2"] = rowItem["src2"];
                    newRow["des2"] = rowItem["des2"];
                    newRow["pause"] = rowItem["pause"];
                    newRow["maxPrice"] = rowItem["maxPrice"];
                    newRow["negativeWords"] = rowItem["negativeWords"];
                    newRow["negativeWordsCount"] = rowItem["negativeWordsCount"];
                    newRow["exactNegativeWords"] = rowItem["exactNegativeWords"];
                    newRow["exactNegativeWordsCount"] = rowItem["exactNegativeWordsCount"];
                    newRow["RowState"] = setting.OpType_Add;
                    groupDataTable.Rows.Add(newRow);
                    
                    //Check表格数据的合法性
                    bool bResult = AG360Utility.GetInstance().CheckInputInfo_Group(newRow, ref lstErrors);
                    // The flag is stored as "1" or "0" in the string column.
                    newRow["CheckState"] = bResult ? 1 : 0;

                    //获取New表的最小负数--必要的---
                    long.TryParse(rowItem["src2"].ToString(), out srcId);
                    // Added groups feed their own ID, src2, into CurLowestID.
                    if (srcId < setting.CurLowestID)
                    {
                        setting.CurLowestID = srcId;
                    }
                }
            }
            //操作表-----------------------修改
            DataTable modifyDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Group, setting.OpType_Modify);
            if (modifyDataTable != null && modifyDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                double dbTemp = 0.0;
                foreach (DataRow rowItem in modifyDataTable.Rows)
                {
                    // Records for groups not in the table are skipped.
                    tempRow = groupDataTable.Rows.Find(new object[] { rowItem["src1"], rowItem["src2"] });
                    if (tempRow != null)
                    {
                        // A maxPrice record is parsed into dbTemp and written to the row.
                        // Every other column takes opValue unchanged.
                        if (rowItem["opColName"].ToString() == "maxPrice")
                        {
                            dbTemp = 0;
                            double.TryParse(rowItem["opValue"].ToString(), out dbTemp);
                            tempRow["maxPrice"] = dbTemp;
                        }
                        else
                        {
                            // Any other column takes the opValue object unconverted in code;
                            // DataRow converts it to the column type and throws on an unknown
                            // column name.
                            tempRow[rowItem["opColName"].ToString()] = rowItem["opValue"];
                        }

                        // Only a name or maxPrice change re-runs validation.
                        if ("des2" == rowItem["opColName"].ToString() || "maxPrice" == rowItem["opColName"].ToString())
                        {
                            //Check表格数据的合法性-主要是计划名称
                            bool bResult = AG360Utility.GetInstance().CheckInputInfo_Group(tempRow, ref lstErrors);
                            tempRow["CheckState"] = bResult ? 1 : 0;
                        }
                        //更改状态列为OK
                        tempRow["RowState"] = setting.OpType_Modify;

                    }
                }
            }

            //操作表-----------------------删除
            DataTable delDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Group, setting.OpType_Del);
            if (delDataTable != null && delDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                foreach (DataRow rowItem in delDataTable.Rows)
                {
                    // As with plans, deletion only tags the row and leaves it in the table.
                    tempRow = groupDataTable.Rows.Find(new object[] { rowItem["src1"], rowItem["src2"] });
                    if (tempRow == null)
                        continue;
                    //更新状态列为Del,完成就完成了
                    tempRow["RowState"] = setting.OpType_Del;
                }
            }

            InitGroupDic(groupDataTable);
            // InitGroupDic ran on the finished table just before this, so _groupDic includes added
            // groups and modified maxPrice values. SetKeywordPrice relies on both.
            groupDataView = new DataView(groupDataTable);
        }

        #endregion

        #region 关键词
        /// <summary>
        /// 获取关键词dataview
        /// </summary>
        private void GetKeywordDataView()
        {

            // Same steps as the plan and group loaders, with a three-part key and a price
            // fallback.
            GlobalSetting setting = GlobalSetting.GetInstance();
            //根据当前ACC获取Plan数据，每天、地域和时段后面处理
            string accName = setting.QihooAccount.Accname;
            int accid = setting.QihooAccount.Accid;
            DataTable dataTable = CommonDaoUtil.GetInstance().GetKeywordDataTable(accid);
            if (dataTable == null)
            {
                dataTable = InitDTKeyword();
            }
            //设置关键词的价格
            SetKeywordPrice(dataTable);
            // SetKeywordPrice ran just above, before AcceptChanges, so its defaults become part of
            // the loaded baseline and reach only stored keywords, not the ones added below.
            // CaseSensitive makes string comparisons in later RowFilter expressions
            // case-sensitive.
            dataTable.CaseSensitive = true;
            // Three-part key, so Find below needs src1, src2 and src3 from each operation record.
            dataTable.PrimaryKey = new DataColumn[]{dataTable.Columns["src1"], dataTable.Columns["src2"], dataTable.Columns["src3"]};
            //增加三列状态列
            dataTable.Columns.Add("RowState", typeof(int));
            //增加状态列
            dataTable.Columns.Add("CheckState", typeof(string));
            dataTable.AcceptChanges();
            //读取操作表
            BaseDBCommand baseCmd = new BaseDBCommand();
            List<string> lstErrors = new List<string>();
            //操作表-----------------------增加
            DataTable addDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Keyword, setting.OpType_Add);
            if (addDataTable != null && addDataTable.Rows.Count > 0)
            {
                long srcId = 0;
                DataRow newRow = null;
                string strTempKey = string.Empty;
                string strTempKey2 = string.Empty;
                foreach (DataRow rowItem in addDataTable.Rows)
                {
                    newRow = dataTable.NewRow();
                    strTempKey = rowItem["src1"].ToString();
                    strTempKey2 = rowItem["src2"].ToString();
                    newRow["src1"] = strTempKey;
                    // Plan name comes from _planDic by src1 text and group name from _groupDic by
                    // src2 text. A missing entry leaves that name empty.
                    if (_planDic.ContainsKey(strTempKey))
                    {
                        newRow["des1"] = _planDic[strTempKey];
                    }
                    newRow["src2"] = strTempKey2;
                    if (_groupDic.ContainsKey(strTempKey2))
                    {
                        newRow["des2"] = _groupDic[strTempKey2].UnitName;
                    }
                    newRow["src3"] = rowItem["src3"];
                    newRow["des3"] = rowItem["des3"];
                    newRow["matchType"] = rowItem["matchType"];
                    newRow["pause"] = rowItem["pause"];
                    newRow["price"] = rowItem["price"];
                    newRow["url"] = rowItem["url"];
                    //质量分
                    newRow["quality"] = 0;
                    // Added keywords get quality 0 instead of DBNull.
                    newRow["RowState"] = setting.OpType_Add;
                    dataTable.Rows.Add(newRow);

                    //Check表格数据的合法性
                    bool bResult = AG360Utility.GetInstance().CheckInputInfo_Keyword(rowItem, ref lstErrors);
                    newRow["CheckState"] = bResult ? 1 : 0;

                    //获取New表的最小负数--必要的---
                    long.TryParse(rowItem["src3"].ToString(), out srcId);
                    // Added keywords feed their own ID, src3, into CurLowestID.
                    if (srcId < setting.CurLowestID)
                    {
                        setting.CurLowestID = srcId;
                    }
                }
            }
            //操作表-----------------------修改
            DataTable modifyDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Keyword, setting.OpType_Modify);
            if (modifyDataTable != null && modifyDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                string strValue = string.Empty;
                double dbTemp = 0.0;
                foreach (DataRow rowItem in modifyDataTable.Rows)
                {
                    // Records for keywords not in the table are skipped.
                    tempRow = dataTable.Rows.Find(new object[] { rowItem["src1"], rowItem["src2"], rowItem["src3"] });
                    if (tempRow != null)
                    {
                        strValue = rowItem["opValue"].ToString();
                        // A price change is parsed as double, and unparseable text gives 0. Other
                        // columns get the raw text.
                        if ("price" == rowItem["opColName"].ToString())
                        {
                            dbTemp = 0;
                            double.TryParse(strValue, out dbTemp);
                            tempRow[rowItem["opColName"].ToString()] = dbTemp;
                        }
                        else
                        {
                            tempRow[rowItem["opColName"].ToString()] = strValue;
                        }

                        // Only keyword text, price or URL changes re-run validation.
                        if ("des3" == rowItem["opColName"].ToString() || "price" == rowItem["opColName"].ToString() || "url" == rowItem["opColName"].ToString())
                        {
                            //Check表格数据的合法性-主要是计划名称
                            bool bResult = AG360Utility.GetInstance().CheckInputInfo_Keyword(tempRow, ref lstErrors);
                            tempRow["CheckState"] = bResult ? 1 : 0;
                        }
                        //更改状态列为OK
                        tempRow["RowState"] = setting.OpType_Modify;
                    }
                }
            }

            //操作表-----------------------删除
            DataTable delDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Keyword, setting.OpType_Del);
            if (delDataTable != null && delDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                foreach (DataRow rowItem in delDataTable.Rows)
                {
                    // Deletion only tags the row.
                    tempRow = dataTable.Rows.Find(new object[] { rowItem["src1"], rowItem["src2"], rowItem["src3"] });
                    if (tempRow == null)
                        continue;
                    //更新状态列为Del,完成就完成了
                    tempRow["RowState"] = setting.OpType_Del;
                }
            }

            // No dictionary is built from keywords, since nothing later in this load looks them
            // up.
            keywordDataView = new DataView(dataTable);
        }

        /// <summary>
        /// 设置关键词的出价
        /// </summary>
        /// <param name="dtKeyword"></param>
        private void SetKeywordPrice(DataTable dtKeyword)
        {
            // Without group data there is no fallback price, so every price stays as loaded.
            if (_groupDic == null || _groupDic.Count == 0)
                return;
            if (dtKeyword == null)
                return;
            
            string strTempKey = string.Empty;
            double price = 0;
            foreach (DataRow rowItem in dtKeyword.Rows)
            {
                // A price that is zero, negative or unparseable is replaced by the rounded
                // maxPrice of the keyword's group, found by src2 text. For example, price 0 in
                // group "88" with maxPrice 1.5 becomes RoundDouble(1.5). Keywords whose group is
                // missing keep their price.
                price = 0;
                double.TryParse(rowItem["price"].ToString(), out price);
                if (price <= 0)
                {
                    strTempKey = rowItem["src2"].ToString();
                    if (_groupDic.ContainsKey(strTempKey))
                    {
                        rowItem["price"] = AG360Utility.GetInstance().RoundDouble(_groupDic[strTempKey].MaxPrice);
                    }
                }
            }
        }
        #endregion

        #region 创意
        /// <summary>
        /// 获取创意dataview
        /// </summary>
        private void GetIdeaDataView()
        {
            // Same steps as the keyword loader, without a price fallback.
            GlobalSetting setting = GlobalSetting.GetInstance();
            //根据当前ACC获取Plan数据，每天、地域和时段后面处理
            string accName = setting.QihooAccount.Accname;
            int accid = setting.QihooAccount.Accid;
            DataTable dataTable = CommonDaoUtil.GetInstance().GetIdeaDataTable(accid);
            if (dataTable == null)
            {
                dataTable = InitDTIdea();
            }
            // Case-sensitive string comparisons for later filters, as for keywords.
            dataTable.CaseSensitive = true;
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["src1"], dataTable.Columns["src2"], dataTable.Columns["src3"] };
            //增加三列状态列
            dataTable.Columns.Add("RowState", typeof(int));
            //增加状态列
            dataTable.Columns.Add("CheckState", typeof(string));
            dataTable.AcceptChanges();
            //读取操作表
            BaseDBCommand baseCmd = new BaseDBCommand();
            List<string> lstErrors = new List<string>();
            //操作表-----------------------增加
            DataTable addDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Idea, setting.OpType_Add);
            if (addDataTable != null && addDataTable.Rows.Count > 0)
            {
                long srcId = 0;
                DataRow newRow = null;
                string strTempKey = string.Empty;
                string strTempKey2 = string.Empty;
                foreach (DataRow rowItem in addDataTable.Rows)
                {
                    newRow = dataTable.NewRow();
                    strTempKey = rowItem["src1"].ToString();
                    strTempKey2 = rowItem["src2"].ToString();
                    newRow["src1"] = strTempKey;
                    // Parent names are filled from both dictionaries exactly as for keywords.
                    if (_planDic.ContainsKey(strTempKey))
                    {
                        newRow["des1"] = _planDic[strTempKey];
                    }
                    newRow["src2"] = strTempKey2;
                    if (_groupDic.ContainsKey(strTempKey2))
                    {
                        newRow["des2"] = _groupDic[strTempKey2].UnitName;
                    }
                    newRow["src3"] = rowItem["src3"];
                    newRow["des3"] = rowItem["des3"];
                    newRow["des4"] = rowItem["des4"];
                    newRow["url"] = rowItem["url"];
                    newRow["displayUrl"] = rowItem["displayUrl"];
                    newRow["pause"] = rowItem["pause"];
                    newRow["RowState"] = setting.OpType_Add;
                    dataTable.Rows.Add(newRow);

                    //Check表格数据的合法性
                    bool bResult = AG360Utility.GetInstance().CheckInputInfo_Idea(newRow, ref lstErrors);
                    // Unlike the keyword add path, validation here is given the new table row.
                    newRow["CheckState"] = bResult ? 1 : 0;

                    //获取New表的最小负数--必要的---
                    long.TryParse(rowItem["src3"].ToString(), out srcId);
                    // Added ideas feed src3 into CurLowestID.
                    if (srcId < setting.CurLowestID)
                    {
                        setting.CurLowestID = srcId;
                    }
                }
            }
            //操作表-----------------------修改
            DataTable modifyDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Idea, setting.OpType_Modify);
            if (modifyDataTable != null && modifyDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                foreach (DataRow rowItem in modifyDataTable.Rows)
                {
                    tempRow = dataTable.Rows.Find(new object[] { rowItem["src1"], rowItem["src2"], rowItem["src3"] });
                    if (tempRow != null)
                    {
                        // Every modified column takes opValue as is, with no numeric parsing for
                        // ideas.
                        tempRow[rowItem["opColName"].ToString()] = rowItem["opValue"];
                        // Only title, description, URL or display URL changes re-run validation.
                        if ("des3" == rowItem["opColName"].ToString() || "des4" == rowItem["opColName"].ToString()
                            || "url" == rowItem["opColName"].ToString() || "displayUrl" == rowItem["opColName"].ToString())
                        {
                            //Check表格数据的合法性-主要是计划名称
                            bool bResult = AG360Utility.GetInstance().CheckInputInfo_Idea(tempRow, ref lstErrors);
                            tempRow["CheckState"] = bResult ? 1 : 0;
                        }
                        //更改状态列为OK
                        tempRow["RowState"] = setting.OpType_Modify;
                    }
                }
            }

            //操作表-----------------------删除
            DataTable delDataTable = baseCmd.GetAllAddInfo(accName, setting.Level_Idea, setting.OpType_Del);
            if (delDataTable != null && delDataTable.Rows.Count > 0)
            {
                DataRow tempRow = null;
                foreach (DataRow rowItem in delDataTable.Rows)
                {
                    // Deletion only tags the row.
                    tempRow = dataTable.Rows.Find(new object[] { rowItem["src1"], rowItem["src2"], rowItem["src3"] });
                    if (tempRow == null)
                        continue;
                    //更新状态列为Del,完成就完成了
                    tempRow["RowState"] = setting.OpType_Del;
                }
            }

            // Last view built; DrawAccountStructureTabControl then clears the dictionaries and
            // binds all four views.
            ideaDataView = new DataView(dataTable);
        }
        #endregion


        #region 画树
        /// <summary>
        /// 画账户树
        /// </summary>
        private void DrawAccountTreeControl()
        {
            // The node list is built on the calling thread before anything on the UI is touched.
            GetAccountTreeDataSource();
            // The handler is detached so that setting DataSource and FocusedNode does not fire it
            // mid-rebuild. It is called once by hand inside Invoke and then attached again.
            accountTreeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(AccountTreeList_FocusedNodeChanged);
            this.Invoke(new MethodInvoker(() =>
            {
                //账罗列表数据源设置
                accountTreeList.DataSource = _nodeInfoList;

                //焦点设置到第一个
                accountTreeList.FocusedNode = accountTreeList.Nodes.FirstNode;
                // Expands the focused first node so its children show.
                accountTreeList.FocusedNode.Expanded = true;

                //状态信息设置

                string status = string.Format("当前账户：{0} 共有推广计划 {1} 个，推广组 {2} 个，关键词 {3} 个，创意 {4} 个。"
                    , GlobalSetting.GetInstance().QihooAccName, planDataView.Count, groupDataView.Count, keywordDataView.Count, ideaDataView.Count);
                // The counts come from the four views, so DrawAccountStructureTabControl must have
                // built them first. They include rows tagged for deletion, which stay in the
                // tables.
                OnStatusChanged(status);

                // Updates dependent panels for the new focus directly, because the event handler
                // is detached at this point.
                AccountTreeList_FocusedNodeChanged(null, null);
            }));
            // Reattached only after the Invoke completes, so later user focus changes are handled
            // again.
            accountTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(AccountTreeList_FocusedNodeChanged);
        }

        /// <summary>
        /// 获取账户数据树的数据源
        /// </summary>
        private void GetAccountTreeDataSource()
        {
            // A new list is created on each call. Only the account, plans and groups become nodes;
            // keywords and ideas appear only in the grids.
            _nodeInfoList = new BindingList<NodeInfo>();
            NodeInfo nodeInfoAccount = GetAccountNode();
            //账户节点
            _nodeInfoList.Add(nodeInfoAccount);
            GlobalSetting setting = GlobalSetting.GetInstance();
            DataRowView drView = null;
            //Plan节点
            for (int i = 0; i < planDataView.Count; i++)
            {
                // Walks the view rather than the table, so any RowFilter set on planDataView also
                // limits the plan nodes.
                drView = planDataView[i];
                long planId = 0;
                long.TryParse(drView["src1"].ToString(), out planId);
                // A plan whose src1 doesn't parse or is 0 gets no node.
                if (planId == 0)
                {
                    continue;
                }
                NodeInfo nodeInfo = new NodeInfo();
                nodeInfo.NodeId = planId;
                // Plans hang under the account node by using the account id as their parent.
                nodeInfo.ParentId = setting.QihooAccount.Accid;
                nodeInfo.Des = drView["des1"].ToString();
                int opType = 0;
                int.TryParse(drView["RowState"].ToString(), out opType);
                nodeInfo.OPType = opType;

                //判断是否删除
                if (opType == setting.OpType_Del)
                {
                    // Deleted plans show icon 6. Otherwise the icon is pause + 2: pause 0 gives 2,
                    // pause 1 gives 3, and an unparseable pause gives 2.
                    nodeInfo.ImageIndex = 6;
                }
                else
                {
                    int tt = 0;
                    int.TryParse(drView["pause"].ToString(), out tt);
                    nodeInfo.ImageIndex = tt + 2;
                }
                _nodeInfoList.Add(nodeInfo);
            }
            //组节点
            for (int i = 0; i < groupDataView.Count; i++)
            {
                // Group rows from the view, so its RowFilter also applies here.
                drView = groupDataView[i];
                long planId = 0;
                long resPlanId = 0;
                NodeInfo nodeInfo = new NodeInfo();
                long.TryParse(drView["src1"].ToString(), out planId);
                long.TryParse(drView["src2"].ToString(), out resPlanId);
                // A group needs both IDs to parse to non-zero values; otherwise it gets no node.
                if (planId == 0 || resPlanId == 0)
                {
                    continue;
                }
                // Group nodes use src2 as their id and hang under the plan whose id is src1.
                nodeInfo.NodeId = resPlanId;
                nodeInfo.ParentId = planId;
                nodeInfo.Des = drView["des2"].ToString();
                int opType = 0;
                int.TryParse(drView["RowState"].ToString(), out opType);
                nodeInfo.OPType = opType;
                //判断是否删除
                if (opType == setting.OpType_Del)
                {
                    // Deleted groups show icon 7. Otherwise the icon is pause + 4: pause 0 gives
                    // 4, pause 1 gives 5.
                    nodeInfo.ImageIndex = 7;
                }
                else
                {
                    int imageIdx = 0;
                    int.TryParse(drView["pause"].ToString(), out imageIdx);
                    nodeInfo.ImageIndex = imageIdx + 4;
                }
                _nodeInfoList.Add(nodeInfo);
            }
        }

        private NodeInfo GetAccountNode()
        {
            NodeInfo result = new NodeInfo();
            GlobalSetting setting = GlobalSetting.GetInstance();
            // The account id is the node id that plan nodes use as their ParentId.
            result.NodeId = setting.QihooAccount.Accid;
            result.ParentId = 0;
            result.Des = setting.QihooAccName;
            // Icon 1 for a paused account, 0 otherwise.
            result.ImageIndex = setting.QihooAccount.IsPaused ? 1 : 0;
            return result;
        }


        #endregion


        #region 画面包屑
        /// <summary>
        /// 画面包屑
        /// </summary>
        private void DrawBreadCrumbNavigationControl()
        {
            // When called off the control's thread, the method runs itself again through Invoke,
            // so the focused node is always read on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(DrawBreadCrumbNavigationControl));
            }
            else
            {
                TreeListNode node = accountTreeList.FocusedNode;
                breadCrumbNavigationControl.DrawBreadCrumbNavigationControl(node);
            }
        }
        #endregion

        #region 数据刷新
        /// <summary>
        /// 计划数据刷新
        /// </summary>
        /// <param name="rowFilter"></param>
        private void RefreshDataSource_plan(string rowFilter)
        {
            // RowFilter takes a DataView expression; an empty string shows all rows.
            planDataView.RowFilter = rowFilter;
            planGridView.RefreshData();
            // A filter that matches rows focuses and selects the first one; one that matches
            // nothing clears and disables the info panel.
            if (planDataView != null && planDataView.Count > 0)
            {
                GridViewFocusFirstRow(planGridView);
            }
            else
            {
                // The panel is disabled here and is not re-enabled by this method.
                planInfoPnl.ReInitInfoPnl();
                planInfoPnl.Enabled = false;

            }

            // The tab page is redrawn after the filter, whether or not any rows matched.
            DrawPlanTabPage();
        }

        private void RefreshDataSource_group(string rowFilter)
        {
            // Same steps as RefreshDataSource_plan, for groups.
            groupDataView.RowFilter = rowFilter;
            groupGridView.RefreshData();
            if (groupDataView != null && groupDataView.Count > 0)
            {
                GridViewFocusFirstRow(groupGridView);
            }
            else
            {
                groupInfoPnl.ReInitInfoPnl();
                groupInfoPnl.Enabled = false;
            }

            DrawGroupTabPage();
        }

        private void RefreshDataSource_kw(string rowFilter)
        {
            // Same steps as RefreshDataSource_plan, for keywords.
            keywordDataView.RowFilter = rowFilter;
            keywordGridView.RefreshData();
            if (keywordDataView != null && keywordDataView.Count > 0)
            {
                GridViewFocusFirstRow(keywordGridView);
            }
            else
            {
                keywordInfoPnl.ReInitInfoPnl();
                keywordInfoPnl.Enabled = false;
            }

            DrawKeywordTabPage();
        }

        private void RefreshDataSource_idea(string rowFilter)
        {
            // Same steps for ideas, plus the preview is redrawn when nothing matches.
            ideaDataView.RowFilter = rowFilter;
            ideaGridView.RefreshData();
            if (ideaDataView != null && ideaDataView.Count > 0)
            {
                GridViewFocusFirstRow(ideaGridView);
            }
            else
            {
                ideaInfoPnl.ReInitInfoPnl();
                // Clears the idea preview so it no longer shows the last focused idea.
                ideaInfoPnl.RedrawIdeaPreview();
                ideaInfoPnl.Enabled = false;
            }

            DrawIdeaTabPage();
        }



        #endregion


        #region 辅助方法
        /// <summary>
        /// 表格获取焦点后选中第一行
        /// </summary>
        private void GridViewFocusFirstRow(GridView gridview)
        {
            if (gridview == null)
                return;
            // Steps through int.MinValue, DevExpress's invalid row handle, so that setting 0 is
            // always a change and focus-change handling runs even when row 0 was already focused.
            gridview.FocusedRowHandle = int.MinValue;
            gridview.FocusedRowHandle = 0;
            GridViewSelectFocusedRow(gridview);

        }

        /// <summary>
        /// 表格选中焦点行(为了选中时可以显示)
        /// </summary>
        private void GridViewSelectFocusedRow(GridView gridview)
        {
            if (gridview == null)
                return;
            // Clearing first leaves exactly the focused row selected.
            gridview.ClearSelection();
            gridview.SelectRow(gridview.FocusedRowHandle);
        }
        #endregion
        #endregion
        #region 事件集合
        private void BreadCrumbNavigationControl_LinkClickedEvent(object sender)
        {
            // The breadcrumb passes the clicked tree node as sender; anything else is ignored.
            // Setting FocusedNode raises FocusedNodeChanged while the tree's handler is attached.
            TreeListNode node = sender as TreeListNode;
            if (node != null)
            {
                accountTreeList.FocusedNode = node;
            }
        }
        #endregion

    }
}
