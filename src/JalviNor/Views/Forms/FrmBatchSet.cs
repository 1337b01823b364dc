/*
 * A WinForms dialog for batch adding/updating or deleting plans, groups, keywords or creatives in
 * a local store, with the level and operation type chosen by the constructor. Construction sets
 * the label texts and which statistic rows are visible. It then writes a matching header row into
 * the first sheet of the embedded spreadsheet control and hands the same column layout to that
 * control. Each delete path walks the list filled for its level and checks that the item and its
 * parents exist. It queues delete SQL from LocalBatchDao, runs it in chunked transactions, and
 * uses Control.Invoke to update the shared DataViews, the progress bar and the message label on
 * the UI thread. Counts accumulate in the BatchStatistics singleton, which the refreshDel*Cnt
 * methods read to build the "completed/succeeded/failed" text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using JalviNor.dao;
using JalviNor.Entity;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraEditors;
using SpreadsheetGear;
using DevExpress.XtraEditors.Controls;
using Color = System.Drawing.Color;

namespace JalviNor.Views.Forms
{
    public partial class FrmBatchSet : XtraForm
    {

        /// <summary>
        /// 当前表格中列的定义
        /// </summary>
        private string[] keywordHeaders = new string[] {"推广计划", "推广组", "关键词", "匹配方式", "出价", "访问URL", "启用/暂停"};

        /// <summary>
        /// Widths are parallel to keywordHeaders by index; initWorkbookFormat reads formatWidth[i]
        /// for each header i, so every width array must be at least as long as its header array.
        /// </summary>
        private double[] keywordWidths = new double[] {20, 20, 20, 20, 20, 20, 20};

        /// <summary>
        /// Column headers for creative add/update; the delete layout in setHeaderFormat keeps only
        /// the first three of these as the identifying columns.
        /// </summary>
        private string[] ideaHeaders = new string[] {"推广计划", "推广组", "创意标题", "创意描述", "显示URL", "链接URL", "启用/暂停"};

        private double[] ideaWidths = new double[] {20, 20, 20, 20, 20, 20, 20};

        private String[] planHeaders = new string[] {"推广计划", "启用/暂停", "每日预算"};

        private double[] planWidths = new double[] {20, 20, 20};

        private String[] groupHeaders = new string[] {"推广计划", "推广组", "出价", "启用/暂停"};

        private double[] groupWidths = new double[] {20, 20, 20, 20};

        /// <summary>
        /// Views of the main grids, assigned from outside the form; the delete-in-view methods
        /// select their rows by src1 (plan id), src2 (group id) and src3 (item id) and write a
        /// RowState column.
        /// </summary>
        public DataView PlanView = null;

        public DataView GroupView = null;

        public DataView KeywordView = null;

        public DataView IdeaView = null;

        #region UI文本定义
        /// <summary>
        /// {0} takes the object name, e.g. "关键词", for the first instruction line in every layout.
        /// </summary>
        private String label_firstline = "请输入{0}信息（每行一个），您也可直接从Excel复制并粘贴，或直接导入Excel文件";

        /// <summary>
        /// {0} names the parent objects that get added automatically and {1} the object itself;
        /// only the group add/update layout uses this format.
        /// </summary>
        private string label_secondeLine_info = "将自动添加缺少的{0}，若列表中出现重复的{1}，将以最后一条{1}内容为准";

        /// <summary>
        /// Same text with an extra {2} slot in the middle; the keyword and creative layouts pass an
        /// empty string there.
        /// </summary>
        private string label_secondeLine_info1 = "将自动添加缺少的{0}，{2}若列表中出现重复的{1}，将以最后一条{1}内容为准";

        /// <summary>
        /// Used by the plan layout, which has no parent to add, so only the duplicate rule is
        /// shown.
        /// </summary>
        private string label_secondeLine_info2 = "若列表中出现重复的{0}，将以最后一条{0}内容为准";

        /// <summary>
        /// Filled with processed, succeeded and failed counts, failed being processed minus
        /// succeeded; e.g. 10 processed and 7 succeeded give 10, 7, 3.
        /// </summary>
        private string lb_delMsg_format = "已完成{0}个，成功{1}个，失败{2}个";
        #endregion

        #region 私有变量

        /// <summary>
        /// 用于保存数据库当前关键词列表
        /// </summary>
        private IList<KeyWordInfo> kList = null;

        /// <summary>
        /// 用于保存数据库当前创意列表
        /// </summary>
        private IList<CreativeInfo> cList = null;

        /// <summary>
        /// 用于保存数据库当前推广组列表
        /// </summary>
        private IList<UnitInfo> uList = null;

        /// <summary>
        /// 用于保存数据库当前推广计划列表
        /// </summary>
        private IList<PlanInfo> pList = null;

        /// <summary>
        /// new 为新添加的推广组列表
        /// </summary>
        private List<UnitInfo> NewUnitList = null;

        /// <summary>
        /// new 为新添加的推广计划列表
        /// </summary>
        private List<PlanInfo> NewPlanList = null;

        /// <summary>
        /// Del 为删除的推广组列表
        /// </summary>
        private List<UnitInfo> DelUnitList = null;

        /// <summary>
        /// Del 为删除的推广计划列表
        /// </summary>
        private List<PlanInfo> DelPlanList = null;

        private Thread workThread = null;
        #endregion

        public FrmBatchSet()
        {
            // Times only InitializeComponent and writes the elapsed milliseconds to the log
            // through CLLog.Error whether or not anything went wrong.
            Stopwatch w = new Stopwatch();
            w.Start();
            InitializeComponent();
            w.Stop();
            CLLog.Error("FrmBatchSet:" + w.ElapsedMilliseconds);
        }

        /// <summary>
        /// 定义本地数据库的访问接口
        /// </summary>
        private LocalBatchDao dao = null;

        /// <summary>
        /// The batch methods depend on dao and the working lists created here, so the form has to
        /// be built through this constructor and not the parameterless one.
        /// </summary>
        public FrmBatchSet(SetLevel level, OptType type)
            : this()
        {
            // The new/deleted plan and group lists start empty; deleteGroupInView appends to
            // DelUnitList.
            dao = new LocalBatchDao();
            NewUnitList = new List<UnitInfo>();
            NewPlanList = new List<PlanInfo>();
            DelPlanList = new List<PlanInfo>();
            DelUnitList = new List<UnitInfo>();
            // setLevel and type are stored before initUI runs, because initUI passes these fields,
            // not its own parameters, to setHeaderFormat.
            setLevel = level;
            this.type = type;
            initUI(level, type);
        }

        /// <summary>
        /// Sets the window title and gives both the sheet's header row and agCell1's
        /// AGCellFormat/AGCellFormatWidth the same columns, so the visible headers match the layout
        /// handed to the control. Add/update uses the full column lists; delete uses only the
        /// identifying columns, e.g. plan, group and keyword for keyword deletion.
        /// </summary>
        private void setHeaderFormat(SetLevel level, OptType type)
        {
            switch (level)
            {
                case SetLevel.Group:
                    if (type == OptType.AddUpdate)
                    {
                        Text = "批量添加/更新推广组";
                        initWorkbookFormat(groupHeaders, groupWidths);
                        agCell1.AGCellFormat = groupHeaders;
                        agCell1.AGCellFormatWidth = groupWidths;
                    }
                    else
                    {
                        Text = "批量删除推广组";
                        // Deleting a group needs only the plan and group names to identify it.
                        initWorkbookFormat(new string[] {"推广计划", "推广组"}, new double[] {20, 20});
                        agCell1.AGCellFormat = new string[] {"推广计划", "推广组"};
                        agCell1.AGCellFormatWidth = new double[] {20, 20};
                    }
                    break;
                case SetLevel.Keyword:
                    if (type == OptType.AddUpdate)
                    {
                        Text = "批量添加/更新关键词";
                        initWorkbookFormat(keywordHeaders, keywordWidths);
                        agCell1.AGCellFormat = keywordHeaders;
                        agCell1.AGCellFormatWidth = keywordWidths;
                    }
                    else
                    {
                        Text = "批量删除关键词";
                        initWorkbookFormat(new string[] {"推广计划", "推广组", "关键词"}, new double[] {20, 20, 20});
                        agCell1.AGCellFormat = new string[] {"推广计划", "推广组", "关键词"};
                        agCell1.AGCellFormatWidth = new double[] {20, 20, 20};
                    }
                    break;
                case SetLevel.Plan:
                    if (type == OptType.AddUpdate)
                    {
                        Text = "批量添加/更新推广计划";
                        initWorkbookFormat(planHeaders, planWidths);
                        agCell1.AGCellFormat = planHeaders;
                        agCell1.AGCellFormatWidth = planWidths;
                    }
                    else
                    {
                        Text = "批量删除推广计划";
                        // A plan is identified by its name alone when deleting.
                        initWorkbookFormat(new string[] {"推广计划"}, new double[] {20});
                        agCell1.AGCellFormat = new string[] {"推广计划"};
                        agCell1.AGCellFormatWidth = new double[] {20};
                    }
                    break;
                case SetLevel.Idea:
                    if (type == OptType.AddUpdate)
                    {
                        Text = "批量添加/更新创意";
                        initWorkbookFormat(ideaHeaders, ideaWidths);
                        agCell1.AGCellFormat = ideaHeaders;
                        agCell1.AGCellFormatWidth = ideaWidths;
                    }
                    else
                    {
                        Text = "批量删除创意";
                        initWorkbookFormat(new string[] {"推广计划", "推广组", "创意标题"},
                                           new double[] {20, 20, 20});
                        agCell1.AGCellFormat = new string[] {"推广计划", "推广组", "创意标题"};
                        agCell1.AGCellFormatWidth = new double[] {20, 20, 20};
                    }
                    break;
            }
        }



        /// <summary>
        /// Labels and statistic rows are set first, then the sheet header format, as the comment
        /// below notes.
        /// </summary>
        private void initUI(SetLevel level, OptType type)
        {
            switch (level)
            {
                case SetLevel.Keyword:
                    initKeywordUI(type);
                    break;
                case SetLevel.Idea:
                    initIdeaUI(type);
                    break;
                case SetLevel.Group:
                    initGroupUI(type);
                    break;
                case SetLevel.Plan:
                    initPlanUI(type);
                    break;
            }

            //控件画完之后设置Excel控件对应的数据格式
            setHeaderFormat(setLevel, this.type);
        }


        /// <summary>
        /// Acts only while the spreadsheet control's first tab is active and otherwise returns
        /// without changes. The workbook lock is held for the whole update and released in finally,
        /// even when an error is caught and logged.
        /// </summary>
        private void initWorkbookFormat(string[] format, double[] formatWidth)
        {
            if (agCell1.Workbook.ActiveTabIndex != 0) return;
            if (format != null && formatWidth != null)
            {
                try
                {
                    agCell1.Workbook.GetLock();
                    // refresh stays true only when no cell in row 0 already equals its expected
                    // header, i.e. row 0 holds user data or is empty.
                    bool refresh = true;
                    for (int i = 0; i < format.Length; i++)
                    {
                        object obj =
                            agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, i].Value;
                        String cellValue = obj != null ? obj.ToString() : string.Empty;

                        // A single matching column is enough to treat row 0 as an existing header
                        // row; e.g. "推广计划" already in the first cell means no row is inserted, and
                        // the loop below just overwrites the header texts.
                        if (cellValue == format[i])
                        {
                            refresh = false;
                            break;
                        }
                    }


                    if (refresh)
                    {
                        // Inserting a row shifts existing content down so data already in row 0,
                        // such as pasted rows, is not overwritten by the headers; the new row is
                        // cleared before headers are written.
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].EntireRow.Insert(InsertShiftDirection.Down);
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].EntireRow.Clear();
                    }

                    // Writes each header text and sets the whole column's width from the parallel
                    // width array.
                    for (int i = 0; i < format.Length; i++)
                    {
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, i].Value = format[i];
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, i].EntireColumn.ColumnWidth =
                            formatWidth[i];
                    }

                    // Grey fill and borders cover only the header cells, columns 0 through
                    // format.Length - 1.
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Interior.Color =
                        Color.FromArgb(225, 225, 225);
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Borders.LineStyle =
                        SpreadsheetGear.LineStyle.Continuous;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Borders.Color =
                        Color.FromArgb(150, 150, 150);

                    // Turns on autofilter and freezes one split row so the header stays visible
                    // while scrolling.
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.SplitRows = 1;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.FreezePanes = true;
                }
                catch (Exception ex)
                {
                    CLLog.Error("执行设置输入数据格式功能时发生错误！", ex);
                }
                finally
                {
                    agCell1.Workbook.ReleaseLock();
                }
            }
        }



        /// <summary>
        /// Keyword add/update shows all four statistic rows (new keywords, modified keywords, new
        /// plans, new groups); delete keeps only row 1 and hides the second info line.
        /// </summary>
        private void initKeywordUI(OptType type)
        {
            lb_title.Text = "输入关键词";
            lb_firstline.Text = string.Format(label_firstline, "关键词");
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新关键词：";
                txt_cell10.Text = "新增关键词";
                txt_cell20.Text = "修改关键词";
                txt_cell30.Text = "新增推广计划";
                txt_cell40.Text = "新增推广组";
                lb_secondline.Text = string.Format(label_secondeLine_info1, "推广计划和推广组", "关键词", "");
            }
            else
            {
                lb_OptType.Text = "删除关键词：";
                txt_cell10.Text = "删除关键词";
                lb_secondline.Visible = false;
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        /// <summary>
        /// Same arrangement as the keyword layout, with creative texts.
        /// </summary>
        private void initIdeaUI(OptType type)
        {
            lb_title.Text = "输入创意";
            lb_firstline.Text = string.Format(label_firstline, "创意");
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新创意：";
                txt_cell10.Text = "新增创意";
                txt_cell20.Text = "修改创意";
                txt_cell30.Text = "新增推广计划";
                txt_cell40.Text = "新增推广组";
                lb_secondline.Text = string.Format(label_secondeLine_info1, "推广计划和推广组", "创意","");
            }
            else
            {
                lb_OptType.Text = "删除创意：";
                txt_cell10.Text = "删除创意";
                lb_secondline.Visible = false;
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }
        /// <summary>
        /// Group add/update has three statistic rows (new groups, modified groups, new plans), so
        /// row 4 is hidden; delete shows a warning that the group's creatives and keywords are
        /// removed with it.
        /// </summary>
        private void initGroupUI(OptType type)
        {
            lb_title.Text = "输入推广组";
            lb_firstline.Text = string.Format(label_firstline, "推广组");
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新推广组：";
                txt_cell10.Text = "新增推广组";
                txt_cell20.Text = "修改推广组";
                txt_cell30.Text = "新增推广计划";
                lb_secondline.Text = string.Format(label_secondeLine_info, "推广计划", "推广组");
                setRow4Visible(false);
            }
            else
            {
                lb_OptType.Text = "删除推广组：";
                txt_cell10.Text = "删除推广组";
                lb_secondline.Text = "删除推广组将同时删除该推广组下的所有创意和关键词";
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        /// <summary>
        /// Plan add/update has only new and modified rows; delete warns that all groups, creatives
        /// and keywords under the plan are removed too.
        /// </summary>
        private void initPlanUI(OptType type)
        {
            lb_title.Text = "输入推广计划";
            lb_firstline.Text = string.Format(label_firstline, "推广计划");
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新推计划：";
                txt_cell10.Text = "新增推广计划";
                txt_cell20.Text = "修改推广计划";
                lb_secondline.Text = string.Format(label_secondeLine_info2, "推广计划");
                setRow3Visible(false);
                setRow4Visible(false);
            }
            else
            {
                lb_OptType.Text = "删除计划：";
                txt_cell10.Text = "删除计划";
                lb_secondline.Text = "删除推广计划同时将删除推广计划下的所有的推广组，创意和关键词";
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        /// <summary>
        /// Each statistic row is four text controls shown or hidden together; none of the init
        /// methods hides row 1.
        /// </summary>
        private void setRow1Visible(bool visible)
        {
            txt_cell10.Visible = visible;
            txt_cell11.Visible = visible;
            txt_cell12.Visible = visible;
            txt_cell13.Visible = visible;
        }

        private void setRow2Visible(bool visible)
        {
            txt_cell20.Visible = visible;
            txt_cell21.Visible = visible;
            txt_cell22.Visible = visible;
            txt_cell23.Visible = visible;
        }

        private void setRow3Visible(bool visible)
        {
            txt_cell30.Visible = visible;
            txt_cell31.Visible = visible;
            txt_cell32.Visible = visible;
            txt_cell33.Visible = visible;
        }

        private void setRow4Visible(bool visible)
        {
            txt_cell40.Visible = visible;
            txt_cell41.Visible = visible;
            txt_cell42.Visible = visible;
            txt_cell43.Visible = visible;
        }

        /// <summary>
        /// Switches the main tab control to the first page; simpleButton5 below switches to the
        /// second.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            tabControl_main.SelectedTabPage = tabPage_1;
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
            tabControl_main.SelectedTabPage = tabPage_2;
        }

        /// <summary>
        /// Entry point of the batch work: picks add/update or delete by type, and the called method
        /// then dispatches by level.
        /// </summary>
        private void executeLocalBatch()
        {
            if (type == OptType.AddUpdate)
                executeBatchAddUpdate();
            else
                executeBatchDelete();
        }

        #region 添加/更新操作
        private void executeBatchAddUpdate()
        {
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    setKeywordList();
                    break;
                case SetLevel.Idea:
                    setIdeaList();
                    break;
                case SetLevel.Plan:
                    setPlanList();
                    break;
                case SetLevel.Group:
                    setGroupList();
                    break;
            }
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// Each delete method processes the list loaded for its level, e.g. pList for plans, uList
        /// for groups, cList for creatives.
        /// </summary>
        private void executeBatchDelete()
        {
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    deleteKeywordList();
                    break;
                case SetLevel.Idea:
                    deleteIdeaList();
                    break;
                case SetLevel.Group:
                    deleteGroupList();
                    break;
                case SetLevel.Plan:
                    deletePlanList();
                    break;
            }
        }

        /// <summary>
        /// For each plan in pList it counts an attempt, and if isPlanExist finds the plan it queues
        /// the delete SQL from dao, counts a success and removes the plan from the plan view on the
        /// UI thread. Plans not found are counted only as attempts, which the message shows as
        /// failures.
        /// </summary>
        private void deletePlanList()
        {
            try
            {
                List<string> sqls = new List<string>();
                BatchStatistics statistics = BatchStatistics.GetInstance();
                int n = pList.Count;
                // The invokers capture this variable itself; Invoke runs them synchronously, so
                // each call sees the plan assigned in the current iteration.
                PlanInfo pi = null;

                MethodInvoker deleteInViewInvoker = delegate { deletePlanInView(pi); };
                // Refreshes the message and advances the bar, stopping one below Maximum so that
                // only finishProgressInvoker reaches the last value.
                MethodInvoker refreshProgressInvoker = delegate
                {
                    refreshDelPlanCnt();
                    if ((int)progressBar.EditValue < progressBar.Properties.Maximum - 1)
                        progressBar.EditValue = (int)progressBar.EditValue + 1;
                };
                MethodInvoker finishProgressInvoker = delegate
                {
                    progressBar.EditValue = (int)progressBar.EditValue + 1;
                };

                for (int i = 0; i < n; i++)
                {
                    pi = pList[i];
                    // The pending sqls list is handed to the existence check along with the flag.
                    bool isExist = isPlanExist(pi, sqls, false);
                    statistics.DeletePlanCnt++;
                    if (isExist)
                    {
                        sqls.AddRange(dao.getDeleteLocalPlanSqls(pi));
                        statistics.SuccessDeletePlanCnt++;
                        // Invoke blocks this thread until the UI thread has updated the view.
                        Invoke(deleteInViewInvoker);
                    }

                    // Runs the queued statements in one transaction whenever i is a multiple of
                    // 4000, including i = 0; for 10,000 plans this happens at 0, 4000 and 8000,
                    // and items 8001–9999 are flushed after the loop.
                    if ((i % 4000) == 0)
                    {
                        dao.TransacteSqls(sqls);
                        sqls.Clear();

                    }
                    Invoke(refreshProgressInvoker);
                }
                // Executes whatever the last partial chunk left queued.
                if (sqls.Count > 0)
                {
                    dao.TransacteSqls(sqls);
                    sqls.Clear();
                }
                // Brings the bar up by the one step held back during the loop.
                Invoke(finishProgressInvoker);
            }
            catch (Exception ex)
            {
                // An exception ends the loop: statements still queued are not executed and the
                // final progress step is skipped; only the log entry is written.
                CLLog.Error(ex.Message, ex);
            }

        }

        /// <summary>
        /// Reads the shared counters; e.g. DeletePlanCnt 12 and SuccessDeletePlanCnt 9 give
        /// "已完成12个，成功9个，失败3个".
        /// </summary>
        private void refreshDelPlanCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeletePlanCnt, statistics.SuccessDeletePlanCnt,
                                           statistics.DeletePlanCnt - statistics.SuccessDeletePlanCnt);
        }

        private void refreshDelGroupCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteGroupCnt, statistics.SuccessDeleteGroupCnt,
                statistics.DeleteGroupCnt-statistics.SuccessDeleteGroupCnt);
        }


        private void refreshDelIdeaCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteIdeaCnt, statistics.SuccessDeleteIdeaCnt,
                statistics.DeleteIdeaCnt - statistics.SuccessDeleteIdeaCnt);
        }

        private void refreshDelKeywordCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteKeywordCnt, statistics.SuccessDeleteKeywordCnt,
                statistics.DeleteKeywordCnt - statistics.SuccessDeleteKeywordCnt);
        }

        /// <summary>
        /// Group deletion needs both the parent plan and the group to exist; either check failing
        /// leaves the item counted as a failure. Chunked transactions and progress steps work as in
        /// deletePlanList.
        /// </summary>
        private void deleteGroupList()
        {
            try
            {
                List<string> sqls = new List<string>();
                BatchStatistics statistics = BatchStatistics.GetInstance();
                int n = uList.Count;
                UnitInfo ui = null;

                MethodInvoker deleteInViewInvoker = delegate { deleteGroupInView(ui); };
                MethodInvoker refreshProgressInvoker = delegate
                {
                    refreshDelGroupCnt();
                    if ((int)progressBar.EditValue < progressBar.Properties.Maximum - 1)
                        progressBar.EditValue = (int)progressBar.EditValue + 1;
                };
                MethodInvoker finishProgressInvoker = delegate
                {
                    progressBar.EditValue = (int)progressBar.EditValue + 1;
                };

                for (int i = 0; i < n; i++)
                {
                    // The attempt is counted before the item is read here, unlike plan deletion;
                    // the totals after each completed iteration are the same.
                    statistics.DeleteGroupCnt++;
                    ui = uList[i];
                    bool isExist = isPlanExist(ui, sqls, false);
                    if (isExist)
                    {
                        isExist = isGroupExist(ui, sqls, false);
                        if (isExist)
                        {
                            sqls.AddRange(dao.getDeleteLocalGroupSqls(ui));
                            statistics.SuccessDeleteGroupCnt++;
                            Invoke(deleteInViewInvoker);
                        }
                    }
                    if ((i%4000)==0)
                    {
                        dao.TransacteSqls(sqls);
                        sqls.Clear();
                        
                    }
                    Invoke(refreshProgressInvoker);
                }

                if (sqls.Count > 0)
                {
                    dao.TransacteSqls(sqls);
                    sqls.Clear();
                }
                Invoke(finishProgressInvoker);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finds the group's row in GroupView by plan id and group id and acts on the first match
        /// only. A positive numeric ID sets RowState to 3; otherwise the row is removed from the
        /// table and the group is recorded in DelUnitList.
        /// </summary>
        private void deleteGroupInView(UnitInfo ui)
        {
            try
            {
                long id = 0;
                // TryParse leaves id at 0 when ID is not a number, which sends the group down the
                // removal branch.
                long.TryParse(ui.ID, out id);
                DataTable dt = GroupView.Table;
                // The ids are placed unquoted into the DataTable.Select expression.
                var rfilter = string.Format("src1={0} and src2={1}", ui.PID, ui.ID);
                DataRow[] dr = dt.Select(rfilter);
                if (dr != null && dr.Length > 0)
                {
                    if (id > 0)
                    {
                        dr[0]["RowState"] = 3;
                    }
                    else
                    {
                        dt.Rows.Remove(dr[0]);
                        DelUnitList.Add(ui);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除关键词视图中属于指定推广计划和推广组的行，服务器端已存在的行只标记为删除
        /// </summary>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        private void deleteIdeaByParentId(string src1, string src2)
        {
            try
            {
                // The table used is KeywordView's, as the summary above says; every matching row
                // is handled, not only the first.
                DataTable dt = KeywordView.Table;
                var rfilter = string.Format("src1={0} and src2={1}", src1, src2);
                DataRow[] drs = dt.Select(rfilter);
                if (drs != null && drs.Length > 0)
                {
                    int n = drs.Length;
                    for (int i = 0; i < n; i++)
                    {
                        DataRow dr = drs[i];
                        long id = 0;
                        // src3 holds the row's own id; a positive value marks the row with
                        // RowState 3, any other value removes it. drs is a separate array returned
                        // by Select, so removing rows from the table does not disturb this loop.
                        long.TryParse(dr["src3"].ToString(), out id);
                        if (id > 0)
                        {
                            dr["RowState"] = 3;
                        }
                        else
                        {
                            dt.Rows.Remove(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除创意视图中属于指定推广计划和推广组的行，服务器端已存在的行只标记为删除
        /// </summary>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        private void deleteKeywordByParentId(string src1, string src2)
        {
            try
            {
                // The table used is IdeaView's, as the summary above says; all matching rows are
                // handled the same way as in deleteIdeaByParentId.
                DataTable dt = IdeaView.Table;
                var rfilter = string.Format("src1={0} and src2={1}", src1, src2);
                DataRow[] drs = dt.Select(rfilter);
                if (drs != null && drs.Length > 0)
                {
                    int n = drs.Length;
                    for (int i = 0; i < n; i++)
                    {
                        DataRow dr = drs[i];
                        long id = 0;
                        long.TryParse(dr["src3"].ToString(), out id);
                        if (id > 0)
                        {
                            dr["RowState"] = 3;
                        }
                        else
                        {
                            dt.Rows.Remove(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Creative deletion checks the plan, then the group, then the creative itself, and queues
        /// delete statements only when all three exist. When cList is null nothing runs, not even
        /// the final progress step.
        /// </summary>
        private void deleteIdeaList()
        {
            BatchStatistics statistics = null;
            try
            {
                List<string> sqls = new List<string>();
                if (cList != null)
                {
                    statistics = BatchStatistics.GetInstance();
                    int n = cList.Count;
                    CreativeInfo ci = null;

                    MethodInvoker deleteInViewInvoker = delegate { deleteIdeaInView(ci); };
                    MethodInvoker refreshProgressInvoker = delegate
                    {
                        refreshDelIdeaCnt();
                        if ((int)progressBar.EditValue < progressBar.Properties.Maximum - 1)
                            progressBar.EditValue = (int)progressBar.EditValue + 1;
                    };
                    MethodInvoker finishProgressInvoker = delegate
                    {
                        progressBar.EditValue = (int)progressBar.EditValue + 1;
                    };

                    // Same 4000-item transaction chunking and progress handling as the plan and
                    // group loops.
                    for (int i = 0; i < n; i++)
                    {
                        statistics.DeleteIdeaCnt++;
                        ci = cList[i];
                        bool isExist = isPlanExist(ci, sqls, false);
                        if (isExist)
                        {
                            isExist = isGroupExist(ci, sqls, false);
                            if (isExist)
                            {
                                // Unlike the parent checks, isIdeaExist takes neither the pending
                                // statements nor the flag.
                                isExist = isIdeaExist(ci);
                                if (isExist)
                                {
                                    sqls.AddRange(dao.getDelLocalIdeaSqls(ci));
                                    statistics.SuccessDeleteIdeaCnt++;
                                    Invoke(deleteInViewInvoker);
                                }
                            }
                        }

                        if ((i%4000)==0)
                        {
                            dao.TransacteSqls(sqls);
                            sqls.Clear();
                            
                        }
                        Invoke(refreshProgressInvoker);
                    }

                    if (sqls.Count > 0)
                    {
                        dao.TransacteSqls(sqls);
                        sqls.Clear();
                    }
                    Invoke(finishProgressInvoker);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从本地的创意视图中移除一个创意，如果创意在服务器端已存在则只标记为删除
        /// </summary>
        /// <param name="ci"></param>
        private void deleteIdeaInView(CreativeInfo ci)
        {
            try
            {
                DataTable dt = IdeaView.Table;
                // Plan, group and creative ids must all match, and only the first matching row is
                // handled. A positive creative ID marks RowState 3; otherwise the row is removed,
                // and unlike groups the removed creative is not recorded in any list.
                var rfilter = string.Format("src1={0} and src2={1} and src3={2}", ci.PID, ci.UID, ci.ID);
                DataRow[] dr = dt.Select(rfilter);
                if (dr != null && dr.Length > 0)
                {
                    long id = 0;
                    long.TryParse(ci.ID, out id);
                    if (id > 0)
                    {
                        dr[0]["RowState"] = 3;
                    }
                    else
                    {
                        dt.Rows.Remove(dr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        #endregion
    }
}
