/*
 * Takes rows for one account-structure level (plan, unit, keyword, creative, sublink, phone or
 * image) from a pasted or imported Excel sheet and hands them to LocalBatch to add, update or
 * delete them for one account. The constructor and initUI set the labels, the visible rows of the
 * result grid and the sheet's header row from the level, the operation and the account's engine
 * code. btn_next_Click runs the sheet reader on a worker thread and turns the sheet into DataRow
 * lists. When a reader returns rows flagged by ID, the user must confirm in FrmBatchPrompt before
 * btn_next_Click starts a second worker that runs the batch. The shared BatchStatistics singleton
 * holds the counts that the Refresh methods copy into the grid. The flags isBatching, batched,
 * endTransaction and closeConfirmedForBatchSet connect the two workers with closing the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using NorraTor.RENTETIX;
using NorraTor.Entity;
using System.IO;
using System.Threading;
using TeltaLix;
using ICSharpCode.SharpZipLib.Zip;
using TeltaLix.Editor;
using SpreadsheetGear;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Columns;
using NorraTor.Common;
using AGBaseDao;
using GarraVia;
using AGBidHelper;
using NorraTor.Function;
using BralaRio;
using System.Diagnostics;
using NorraTor.Controls;

namespace JaldaTix.Forms.BizForms
{
    public partial class FrmBatchSet : XtraForm
    {
        /// <summary>
        /// Engine codes compared with an account's SE value when choosing a header layout: plans
        /// get the extra 360 column only for SE_360, while added creatives get the Baidu column
        /// order only for SE_BAIDU.
        /// </summary>
        private const int SE_BAIDU = 1;
        private const int SE_360 = 10;

        #region 表格的列（与各层级读取数据的列一一对应）
        /// <summary>
        /// Each header array is paired with the widths array below it, index by index, so a pair
        /// must keep the same length; agCell1 receives both together.
        /// </summary>
        private string[] planHeaders = new string[] { "推广计划", "启用/暂停", "每日预算" };
        private double[] planWidths = new double[] { 20, 12, 12 };
        /// <summary>
        /// The 360 plan layout adds a fourth column, a mobile bid ratio, after the daily budget.
        /// </summary>
        private string[] planHeaders_360 = new string[] { "推广计划", "启用/暂停", "每日预算", "移动出价比例" };
        private double[] planWidths_360 = new double[] { 20, 12, 12, 14 };
        private string[] unitHeaders = new string[] { "推广计划", "推广单元", "出价", "启用/暂停" };
        private double[] unitWidths = new double[] { 20, 20, 10, 12 };
        /// <summary>
        /// Plan and unit locate each keyword, followed by match type, bid, PC and mobile access
        /// URLs and the enabled/paused state read by getPauseCode.
        /// </summary>
        private string[] keywordHeaders_360 = new string[] { "推广计划", "推广单元", "关键词", "匹配方式", "出价", "访问URL", "移动访问URL", "启用/暂停" };
        private double[] keywordWidths_360 = new double[] { 20, 20, 20, 12, 10, 30, 30, 12 };
        /// <summary>
        /// Shorter keyword variant that keeps only the three locating columns.
        /// </summary>
        private string[] keywordHeaders_Des = new string[] { "推广计划", "推广单元", "关键词" };
        private double[] keywordWidths_Des = new double[] { 20, 20, 20 };
        /// <summary>
        /// ID layouts start with the object's ID instead of plan and unit; btn_next_Click reads
        /// them with the ById readers while checkEdit1 is checked.
        /// </summary>
        private string[] keywordHeadersId_360 = new string[] { "关键词ID", "关键词", "匹配方式", "出价", "访问URL", "移动访问URL", "启用/暂停" };
        private double[] keywordWidthsId_360 = new double[] { 16, 20, 12, 10, 30, 30, 12 };
        private string[] keywordHeadersId_Des = new string[] { "关键词ID", "关键词" };
        private double[] keywordWidthsId_Des = new double[] { 16, 20 };
        /// <summary>
        /// In the Baidu creative layout the access URL comes before the display URL, for both PC
        /// and mobile, which is the reverse of ideaHeaders_360 below.
        /// </summary>
        private string[] ideaHeaders = new string[] { "推广计划", "推广单元", "创意标题", "创意描述1", "创意描述2", "访问URL", "显示URL", "移动访问URL", "移动显示URL", "启用/暂停" };
        private double[] ideaWidths = new double[] { 20, 20, 20, 30, 30, 30, 30, 30, 30, 12 };
        private string[] ideaHeaders_360 = new string[] { "推广计划", "推广单元", "创意标题", "创意描述1", "创意描述2", "显示URL", "访问URL", "移动显示URL", "移动访问URL", "启用/暂停" };
        private double[] ideaWidths_360 = new double[] { 20, 20, 20, 30, 30, 30, 30, 30, 30, 12 };
        private string[] ideaHeaders_Des_360 = new string[] { "推广计划", "推广单元", "创意标题", "创意描述1", "创意描述2" };
        private double[] ideaWidths_Des_360 = new double[] { 20, 20, 20, 30, 30 };
        private string[] ideaHeadersId_360 = new string[] { "创意ID", "创意标题", "创意描述1", "创意描述2", "显示URL", "访问URL", "移动显示URL", "移动访问URL", "启用/暂停" };
        private double[] ideaWidthsId_360 = new double[] { 16, 20, 30, 30, 30, 30, 30, 30, 12 };
        private string[] ideaHeadersId_Des_360 = new string[] { "创意ID", "创意标题", "创意描述1", "创意描述2" };
        private double[] ideaWidthsId_Des_360 = new double[] { 16, 20, 30, 30 };
        /// <summary>
        /// Sublink add/update layouts carry URL, device and state; the delete layouts locate a
        /// sublink by its text and device, and the delete-by-ID one still ends with the sublink
        /// URL.
        /// </summary>
        private string[] sublinkHeaders_addupdate_360 = new string[] { "推广计划", "推广单元", "子链文字", "子链URL", "投放设备", "启用/暂停" };
        private double[] sublinkWidths_addupdate_360 = new double[] { 20, 20, 20, 30, 12, 12 };
        private string[] sublinkHeaders_del_360 = new string[] { "推广计划", "推广单元", "子链文字", "投放设备" };
        private double[] sublinkWidths_del_360 = new double[] { 20, 20, 20, 12 };
        private string[] sublinkHeadersId_addupdate_360 = new string[] { "子链ID", "子链文字", "子链URL", "投放设备", "启用/暂停" };
        private double[] sublinkWidthsId_addupdate_360 = new double[] { 16, 20, 30, 12, 12 };
        private string[] sublinkHeadersId_del_360 = new string[] { "子链ID", "子链文字", "投放设备", "子链URL" };
        private double[] sublinkWidthsId_del_360 = new double[] { 16, 20, 12, 30 };
        /// <summary>
        /// Phone and image add/update layouts; their delete layouts are built inline in
        /// setHeaderFormat.
        /// </summary>
        private string[] phoneHeaders = new string[] { "推广计划", "推广单元", "电话号码", "启用/暂停" };
        private double[] phoneWidths = new double[] { 20, 20, 20, 12 };
        private string[] imageHeaders = new string[] { "推广计划", "推广单元", "链接URL", "启用/暂停" };
        private double[] imageWidths = new double[] { 20, 20, 30, 12 };
        #endregion

        #region UI文本定义
        /// <summary>
        /// {0} receives the object name shown to the user, for example the keyword or creative
        /// label passed by the init methods.
        /// </summary>
        private string label_firstline = "请输入{0}信息（每行一个），您也可直接从Excel复制并粘贴，或直接导入Excel文件";
        /// <summary>
        /// {0} names the parent levels created when missing and {1} the object itself, which
        /// appears twice in the sentence.
        /// </summary>
        private string label_secondeLine_info = "将自动添加缺少的{0}，若列表中出现重复的{1}，将以最后一条{1}内容为准";
        /// <summary>
        /// Same sentence with {2} inserted before the duplicate rule; each call here passes an
        /// empty string for it.
        /// </summary>
        private string label_secondeLine_info1 = "将自动添加缺少的{0}，{2}若列表中出现重复的{1}，将以最后一条{1}内容为准";
        /// <summary>
        /// Used where no parent is created on demand: plans, phones and images.
        /// </summary>
        private string label_secondeLine_info2 = "若列表中出现重复的{0}，将以最后一条{0}内容为准";
        /// <summary>
        /// Filled with processed, succeeded and failed counts for the delete result label; the
        /// failed count is always the difference of the first two.
        /// </summary>
        private string lb_delMsg_format = "已完成{0}个，成功{1}个，失败{2}个";
        #endregion

        /// <summary>
        /// Level and operation come from the constructor and steer the layout, the reader chosen in
        /// btn_next_Click and the LocalBatch call that runs.
        /// </summary>
        private SetLevel setLevel;
        private OptType type;
        private BaseGlobalData globalData = null;
        private LocalBatch localBatch = null;
        private TeltaLix.Interface.IInfo _infoservice = null;
        private int currentSe = 0;
        private string selectedAccName = null;
        /// <summary>
        /// Its Accid is the account every LocalBatch call runs against, so it must be non-null by
        /// the time executeLocalBatch starts.
        /// </summary>
        private ZallaBexInfo selectedAccountInfo = null;
        /// <summary>
        /// Workbook loaded by OpenFile; btn_next_Click closes it once its rows have been read into
        /// lists.
        /// </summary>
        private IWorkbook _workbook = null;
        /// <summary>
        /// Holds whichever worker is current: first the thread running LoadTables, then the one
        /// running executeLocalBatch; FormClosing suspends or aborts the one it holds.
        /// </summary>
        private Thread workThread = null;
        /// <summary>
        /// Set as soon as a file is chosen in OpenFile; it is only written to the business log.
        /// </summary>
        private bool isImportFile = false;
        /// <summary>
        /// isBatching is true while executeLocalBatch runs, so closing asks for confirmation;
        /// batched stays true once a batch has started, so closing returns DialogResult.OK;
        /// endTransaction decides whether btn_OkCancel closes the form.
        /// </summary>
        private bool isBatching = false;
        private bool batched = false;
        private bool endTransaction = false;
        private string localImgPath = null;

        /// <summary>
        /// Tables give the row schema through NewRow; the lists hold the rows read from the sheet
        /// and are passed as they are to LocalBatch.
        /// </summary>
        private DataTable planTable, unitTable, keywordTable, creativeTable, sublinkTable, phoneTable, imgTable;
        private List<DataRow> prList, urList, krList, crList, sublinkList, phoneList, imgList;
        private HashSet<string> repeatPlanCache = null;
        private Dictionary<string, HashSet<string>> repeatUnitCache = null;
        private Dictionary<string, Dictionary<string, HashSet<string>>> repeatKeywordCache = null;

        /// <summary>
        /// Opens on the current account; choosing it in the account box lays out the sheet for
        /// the level, the operation and the account's engine.
        /// </summary>
        public FrmBatchSet(SetLevel level, OptType type)
        {
            // Must run first because the loop below fills a designer-created combo box.
            InitializeComponent();
            this.setLevel = level;
            this.type = type;
            globalData = BaseGlobalData.GetInstance();
            localBatch = new LocalBatch();
            // Each processed row refreshes the counts and moves the bar, on the UI thread.
            localBatch.ProgressChanged += value => this.Invoke(new MethodInvoker(new ProgressRefresher { form = this, value = value }.Refresh));
            // Each item shows the account name and holds its Accid as value, which is why
            // EditValue below selects by Accid rather than by name.
            foreach (ZallaBexInfo acc in globalData.AccountList)
            {
                cmb_download_account.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(acc.Accname, acc.Accid, -1));
            }
            // With no current account nothing is preselected and the box stays empty.
            if (globalData.CurrentAccountInfo != null)
                cmb_download_account.EditValue = globalData.CurrentAccountInfo.Accid;
        }

        private void initUI(SetLevel level, OptType type, int se)
        {
            // Sets labels and visible grid rows for the level first, then the sheet's header row;
            // se only affects which header layout is chosen.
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
                case SetLevel.Sublink:
                    InitSublinkUI(type);
                    break;
                case SetLevel.Phone:
                    initPhoneImageUI(type, "电话");
                    break;
                case SetLevel.Img:
                    initPhoneImageUI(type, "图片");
                    // Only image add/update needs a picture, so the image button is shown only
                    // then; CheckImgInput enforces the choice before reading.
                    if (type == OptType.AddUpdate) SetImageButtonVisible();
                    break;
            }
            setHeaderFormat(level, type, se);
        }

        /// <summary>
        /// Phones and images are added under existing units only, so rows 3 and 4 stay hidden.
        /// </summary>
        private void initPhoneImageUI(OptType type, string name)
        {
            // These two notes concern sublinks only, so they are hidden here.
            labelControl7.Visible = false;
            labelControl6.Visible = false;
            lb_firstline.Text = string.Format(label_firstline, name);
            // Add/update keeps grid rows 1 and 2 for new and modified items; delete keeps only row
            // 1 and hides the second text line.
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新" + name + "：";
                txt_cell10.Text = "新增" + name;
                txt_cell20.Text = "修改" + name;
                lb_secondline.Text = string.Format(label_secondeLine_info2, name);
                setRow3Visible(false);
                setRow4Visible(false);
            }
            else
            {
                lb_OptType.Text = "删除" + name + "：";
                txt_cell10.Text = "删除" + name;
                lb_secondline.Visible = false;
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        /// <summary>
        /// Writes the header row of the level's layout; keywords, ideas and sublinks take the id
        /// layout while checkEdit1 is checked.
        /// </summary>
        private void setHeaderFormat(SetLevel level, OptType type, int se)
        {
            // Plan, group, phone and image choose a layout here; keyword, sublink and most idea
            // cases defer to checkEdit1_CheckedChanged, which picks between the name and ID
            // layouts.
            bool add = type == OptType.AddUpdate;
            switch (level)
            {
                case SetLevel.Plan:
                    Text = add ? "批量添加/更新推广计划" : "批量删除推广计划";
                    // Deleting a plan needs only its name, so a one-column layout is built inline.
                    if (!add) initWorkbookFormat(new string[] { "推广计划" }, new double[] { 20 });
                    else if (se == SE_360) initWorkbookFormat(planHeaders_360, planWidths_360);
                    else initWorkbookFormat(planHeaders, planWidths);
                    break;
                case SetLevel.Group:
                    Text = add ? "批量添加/更新推广单元" : "批量删除推广单元";
                    if (add) initWorkbookFormat(unitHeaders, unitWidths);
                    else initWorkbookFormat(new string[] { "推广计划", "推广单元" }, new double[] { 20, 20 });
                    break;
                case SetLevel.Keyword:
                    Text = add ? "批量添加/更新关键词" : "批量删除关键词";
                    // Called directly with this form as sender, so the header is laid out by the
                    // same code that runs when the box is toggled.
                    checkEdit1_CheckedChanged(this, EventArgs.Empty);
                    break;
                case SetLevel.Idea:
                    Text = add ? "批量添加/更新创意" : "批量删除创意";
                    // The Baidu reader takes the URLs in another order than the 360 one.
                    if (add && se == SE_BAIDU && !checkEdit1.Checked) initWorkbookFormat(ideaHeaders, ideaWidths);
                    else checkEdit1_CheckedChanged(this, EventArgs.Empty);
                    break;
                case SetLevel.Sublink:
                    Text = add ? "批量添加/更新子链" : "批量删除子链";
                    checkEdit1_CheckedChanged(this, EventArgs.Empty);
                    break;
                case SetLevel.Phone:
                    Text = add ? "批量添加/更新电话" : "批量删除电话";
                    if (add) initWorkbookFormat(phoneHeaders, phoneWidths);
                    else initWorkbookFormat(new string[] { "推广计划", "推广单元", "电话号码" }, new double[] { 20, 20, 20 });
                    break;
                case SetLevel.Img:
                    Text = add ? "批量添加/更新图片" : "批量删除图片";
                    if (add) initWorkbookFormat(imageHeaders, imageWidths);
                    else initWorkbookFormat(new string[] { "推广计划", "推广单元", "投放设备" }, new double[] { 20, 20, 12 });
                    break;
            }
        }

        private void initWorkbookFormat(string[] format, double[] formatWidth)
        {
            // Every header layout reaches the sheet control through this call, with one width per
            // header.
            agCell1.InitWorkbookFormat(format, formatWidth);
        }

        /// <summary>
        /// Returns null when no account of the list has this name.
        /// </summary>
        private ZallaBexInfo GetAccountInfoByName(string accName)
        {
            // The first account whose name matches wins; names are compared with an exact,
            // case-sensitive ==.
            foreach (ZallaBexInfo acc in globalData.AccountList)
            {
                if (acc.Accname == accName) return acc;
            }
            return null;
        }

        /// <summary>
        /// Phone result grid: column 1 shows requested items, column 2 successes, column 3 the
        /// difference; for example 12 new phones with 9 successes show 3 in txt_cell13.
        /// </summary>
        private void RefreshaddupdatePhoneCnt()
        {
            BatchStatistics _data = BatchStatistics.GetInstance();
            txt_cell11.Text = _data.NewPhoneCnt.ToString();
            txt_cell21.Text = _data.UpdatePhoneCnt.ToString();
            txt_cell12.Text = _data.SuccessNewPhoneCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdatePhoneCnt.ToString();
            txt_cell13.Text = (_data.NewPhoneCnt - _data.SuccessNewPhoneCnt).ToString();
            txt_cell23.Text = (_data.UpdatePhoneCnt - _data.SuccessUpdatePhoneCnt).ToString();
        }

        /// <summary>
        /// Image counterpart of the phone grid, with the same three columns and two rows.
        /// </summary>
        private void RefreshAddUpdateImageCnt()
        {
            BatchStatistics _data = BatchStatistics.GetInstance();
            txt_cell11.Text = _data.NewImageCnt.ToString();
            txt_cell21.Text = _data.UpdateImageCnt.ToString();
            txt_cell12.Text = _data.SuccessNewImageCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdateImageCnt.ToString();
            txt_cell13.Text = (_data.NewImageCnt - _data.SuccessNewImageCnt).ToString();
            txt_cell23.Text = (_data.UpdateImageCnt - _data.SuccessUpdateImageCnt).ToString();
        }

        private void RefreshDelPhoneCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            // Delete results go to one label instead of the grid; for example 20 deletes with 18
            // successes read as 20, 18 and 2.
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeletePhoneCnt, statistics.SuccessDeletePhoneCnt, statistics.DeletePhoneCnt - statistics.SuccessDeletePhoneCnt);
        }

        private void RefreshDelImageCnt()
        {
            BatchStatistics statistics = BatchStatistics.GetInstance();
            lb_delMsg.Text = string.Format(lb_delMsg_format, statistics.DeleteImageCnt, statistics.SuccessDeleteImageCnt, statistics.DeleteImageCnt - statistics.SuccessDeleteImageCnt);
        }

        private void InitSublinkUI(OptType type)
        {
            // Both notes say that sublinks delivered to PC devices cannot be added or updated.
            labelControl7.Visible = true;
            labelControl7.Text = "目前不支持新增和更新在pc设备投放的子链。";
            labelControl6.Visible = true;
            labelControl6.Text = "注：因360业务需求，不支持投放pc设备的子链执行新增和修改操作";
            lb_firstline.Text = string.Format(label_firstline, "子链");
            // Sublinks can be addressed by ID, so the ID toggle is shown.
            checkEdit1.Visible = true;
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新子链：";
                txt_cell10.Text = "新增子链";
                txt_cell20.Text = "修改子链";
                // Rows 3 and 4 count plans and units created along the way for missing parents.
                txt_cell30.Text = "新增推广计划";
                txt_cell40.Text = "新增推广单元";
                lb_secondline.Text = string.Format(label_secondeLine_info1, "推广计划和推广单元", "子链", "");
            }
            else
            {
                lb_OptType.Text = "删除子链：";
                txt_cell10.Text = "删除子链";
                lb_secondline.Visible = false;
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        private void initKeywordUI(OptType type)
        {
            labelControl7.Visible = false;
            labelControl6.Visible = false;
            lb_firstline.Text = string.Format(label_firstline, "关键词");//excel第一行的描述
            // Keywords can be addressed by ID, so the ID toggle is shown for both operations.
            checkEdit1.Visible = true;
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新关键词：";
                txt_cell10.Text = "新增关键词";
                txt_cell20.Text = "修改关键词";
                txt_cell30.Text = "新增推广计划";
                txt_cell40.Text = "新增推广单元";
                lb_secondline.Text = string.Format(label_secondeLine_info1, "推广计划和推广单元", "关键词", "");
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

        private void initIdeaUI(OptType type)
        {
            labelControl7.Visible = false;
            labelControl6.Visible = false;
            lb_firstline.Text = string.Format(label_firstline, "创意");
            // Creatives can also be addressed by ID.
            checkEdit1.Visible = true;
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新创意：";
                txt_cell10.Text = "新增创意";
                txt_cell20.Text = "修改创意";
                txt_cell30.Text = "新增推广计划";
                txt_cell40.Text = "新增推广单元";
                lb_secondline.Text = string.Format(label_secondeLine_info1, "推广计划和推广单元", "创意", "");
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

        private void initGroupUI(OptType type)
        {
            labelControl7.Visible = false;
            labelControl6.Visible = false;
            lb_firstline.Text = string.Format(label_firstline, "推广单元");

            // Adding units keeps row 3 for plans created on demand; row 4 is hidden because no
            // second parent level exists here.
            if (type == OptType.AddUpdate)
            {
                lb_OptType.Text = "添加/更新推广单元：";
                txt_cell10.Text = "新增推广单元";
                txt_cell20.Text = "修改推广单元";
                txt_cell30.Text = "新增推广计划";
                lb_secondline.Text = string.Format(label_secondeLine_info, "推广计划", "推广单元");
                setRow4Visible(false);
            }
            else
            {
                lb_OptType.Text = "删除推广单元：";
                txt_cell10.Text = "删除推广单元";
                // The delete text warns that removing a unit also removes its creatives and
                // keywords.
                lb_secondline.Text = "删除推广单元将同时删除该推广单元下的所有创意和关键词";
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        private void initPlanUI(OptType type)
        {
            labelControl7.Visible = false;
            labelControl6.Visible = false;
            lb_firstline.Text = string.Format(label_firstline, "推广计划");

            // Plans have no parent, so add/update hides rows 3 and 4.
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
                lb_secondline.Text = "删除推广计划同时将删除推广计划下的所有的推广单元，创意和关键词";
                setRow2Visible(false);
                setRow3Visible(false);
                setRow4Visible(false);
            }
        }

        /// <summary>
        /// Grid cells are named txt_cellRC: R is row 1 to 4, C is 0 for the label, 1 requested, 2
        /// succeeded and 3 failed.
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

        private void simpleButton6_Click(object sender, EventArgs e)
        {
            // Switches pages without touching the data or the running worker.
            tabControl_main.SelectedTabPage = tabPage_1;
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
            tabControl_main.SelectedTabPage = tabPage_2;
        }

        /// <summary>
        /// 刷新添加子链结果界面显示
        /// </summary>
        private void RefreshAddUpdateSublinkCnt()
        {
            BatchStatistics _data = BatchStatistics.GetInstance();

            // Sublink results also show plans and units created for missing parents in rows 3 and
            // 4.
            txt_cell11.Text = _data.NewSublinkCnt.ToString();
            txt_cell21.Text = _data.UpdateSublinkCnt.ToString();
            txt_cell31.Text = _data.NewPlanCnt.ToString();
            txt_cell41.Text = _data.NewGroupCnt.ToString();

            txt_cell12.Text = _data.SuccessNewSublinkCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdateSublinkCnt.ToString();
            txt_cell32.Text = _data.SuccessNewPlanCnt.ToString();
            txt_cell42.Text = _data.SuccessNewGroupCnt.ToString();

            txt_cell13.Text = (_data.NewSublinkCnt - _data.SuccessNewSublinkCnt).ToString();
            txt_cell23.Text = (_data.UpdateSublinkCnt - _data.SuccessUpdateSublinkCnt).ToString();
            txt_cell33.Text = (_data.NewPlanCnt - _data.SuccessNewPlanCnt).ToString();
            txt_cell43.Text = (_data.NewGroupCnt - _data.SuccessNewGroupCnt).ToString();
        }

        /// <summary>
        /// 显示修改创意 添加创意结果界面显示
        /// </summary>
        private void refreshAddUpdateIdeaCnt()
        {
            //输出sheet1 数据
            BatchStatistics _data = BatchStatistics.GetInstance();

            // Failures in column 3 are derived, not counted: requested minus succeeded.
            txt_cell11.Text = _data.NewIdeaCnt.ToString();
            txt_cell21.Text = _data.UpdateIdeaCnt.ToString();
            txt_cell31.Text = _data.NewPlanCnt.ToString();
            txt_cell41.Text = _data.NewGroupCnt.ToString();

            txt_cell12.Text = _data.SuccessNewIdeaCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdateIdeaCnt.ToString();
            txt_cell32.Text = _data.SuccessNewPlanCnt.ToString();
            txt_cell42.Text = _data.SuccessNewGroupCnt.ToString();

            txt_cell13.Text = (_data.NewIdeaCnt - _data.SuccessNewIdeaCnt).ToString();
            txt_cell23.Text = (_data.UpdateIdeaCnt - _data.SuccessUpdateIdeaCnt).ToString();
            txt_cell33.Text = (_data.NewPlanCnt - _data.SuccessNewPlanCnt).ToString();
            txt_cell43.Text = (_data.NewGroupCnt - _data.SuccessNewGroupCnt).ToString();
        }

        /// <summary>
        /// 刷新更新关键词 添加关键词界面显示
        /// </summary>
        private void refreshAddUpdateKeywordCnt()
        {
            //输出sheet1 数据
            BatchStatistics _data = BatchStatistics.GetInstance();

            // The success property for new keywords is spelled SuccessNewKeywodCnt and is used as
            // it stands.
            txt_cell11.Text = _data.NewKeywordCnt.ToString();
            txt_cell21.Text = _data.UpdateKeywordCnt.ToString();
            txt_cell31.Text = _data.NewPlanCnt.ToString();
            txt_cell41.Text = _data.NewGroupCnt.ToString();

            txt_cell12.Text = _data.SuccessNewKeywodCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdateKeywordCnt.ToString();
            txt_cell32.Text = _data.SuccessNewPlanCnt.ToString();
            txt_cell42.Text = _data.SuccessNewGroupCnt.ToString();

            txt_cell13.Text = (_data.NewKeywordCnt - _data.SuccessNewKeywodCnt).ToString();
            txt_cell23.Text = (_data.UpdateKeywordCnt - _data.SuccessUpdateKeywordCnt).ToString();
            txt_cell33.Text = (_data.NewPlanCnt - _data.SuccessNewPlanCnt).ToString();
            txt_cell43.Text = (_data.NewGroupCnt - _data.SuccessNewGroupCnt).ToString();
        }

        /// <summary>
        /// 刷新更新推广单元 添加推广单元界面显示
        /// </summary>
        private void refreshAddUpdateGroupCnt()
        {
            //输出sheet1 数据
            BatchStatistics _data = BatchStatistics.GetInstance();

            // Units use three rows; row 3 counts plans created for missing parents.
            txt_cell11.Text = _data.NewGroupCnt.ToString();
            txt_cell21.Text = _data.UpdagteGroupCnt.ToString();
            txt_cell31.Text = _data.NewPlanCnt.ToString();

            txt_cell12.Text = _data.SuccessNewGroupCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdateGroupCnt.ToString();
            txt_cell32.Text = _data.SuccessNewPlanCnt.ToString();

            txt_cell13.Text = (_data.NewGroupCnt - _data.SuccessNewGroupCnt).ToString();
            txt_cell23.Text = (_data.UpdagteGroupCnt - _data.SuccessUpdateGroupCnt).ToString();
            txt_cell33.Text = (_data.NewPlanCnt - _data.SuccessNewPlanCnt).ToString();
        }

        /// <summary>
        /// 刷新更新推广计划 添加推广计划界面显示
        /// </summary>
        private void refreshAddUpdatePlanCnt()
        {

            //输出sheet1 数据
            BatchStatistics _data = BatchStatistics.GetInstance();

            // Plans have only rows 1 and 2, matching initPlanUI.
            txt_cell11.Text = _data.NewPlanCnt.ToString();
            txt_cell21.Text = _data.UpdatePlanCnt.ToString();

            txt_cell12.Text = _data.SuccessNewPlanCnt.ToString();
            txt_cell22.Text = _data.SuccessUpdatePlanCnt.ToString();

            txt_cell13.Text = (_data.NewPlanCnt - _data.SuccessNewPlanCnt).ToString();
            txt_cell23.Text = (_data.UpdatePlanCnt - _data.SuccessUpdatePlanCnt).ToString();
        }

        private void OpenFile()
        {
            // Accepts .xlsx and .xls; isImportFile is set as soon as a file is chosen, even if
            // loading it then fails.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                isImportFile = true;
                Cursor.Current = Cursors.WaitCursor;
                txt_importFile.Text = openDialog.FileName;
                // The lock covers the workbook swap and is released in finally on success and
                // failure alike.
                agCell1.Workbook.GetLock();
                try
                {
                    // Parsed with the current culture, so numbers and dates read as they do in the
                    // user's locale.
                    _workbook = Factory.GetWorkbook(openDialog.FileName, System.Globalization.CultureInfo.CurrentCulture);
                    agCell1.Workbook.ActiveWorkbook = _workbook;
                    // Scrolls the newly loaded sheet back to its top-left cell.
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollColumn = 0;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollRow = 0;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    Cursor.Current = Cursors.Default;
                    // On failure the error is logged, the cursor reset and the header row left as
                    // it was.
                    return;
                }
                finally
                {
                    agCell1.Workbook.ReleaseLock();
                }

                // Writes the level's header row over the imported sheet so row 0 matches the
                // reader, using the engine of the current account.
                setHeaderFormat(setLevel, type, globalData.CurrentAccountInfo.SE);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A row counts as empty when each of its first colCount cells is null or whitespace; with
        /// colCount 5 and only column 2 filled, nullCount ends at 4 and the row is kept. A null
        /// range counts as empty.
        /// </summary>
        private bool isNullOrEmptyRow(IRange row, int colCount)
        {
            if (row == null) return true;
            int nullCount = 0;
            for (int i = 0; i < colCount; i++)
            {
                if (row[0, i].Value == null || row[0, i].Text.Trim().Length == 0)
                {
                    nullCount++;
                }
            }
            if (nullCount == colCount) return true;


            return false;
        }

        /// <summary>
        /// Set when a close goes ahead; btn_next_Click checks it after its wait loop so it does not
        /// go on with a closing form.
        /// </summary>
        private bool closeConfirmedForBatchSet;

        private void FrmBatchSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                if (isBatching)
                {
                    // The check only applies while the batch has not reached the bar's maximum.
                    // The worker is paused while the confirmation box is open, so no further rows
                    // are processed until the user answers, and it is resumed whichever way they
                    // answer, or if the box fails.
                    if ((int)progressBar.EditValue < progressBar.Properties.Maximum)
                    { 
                        if(workThread!=null)workThread.Suspend();
                        try
                        {
                            if (XtraMessageBox.Show("您确定取消当前操作吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes ) { e.Cancel = false; }
                            else { e.Cancel = true; }
                        }
                        finally
                        {
                            workThread.Resume();
                        }

                    }
                }

                // When the close proceeds: mark it, abort the current worker (abort errors are
                // only logged), drop the tables, dispose the sheet's workbook and collect.
                if (!e.Cancel)
                {
                    closeConfirmedForBatchSet = true;
                    if (workThread != null)
                    {
                        try
                        {
                            workThread.Abort();
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error(ex.Message, ex);
                        }
                    }
                    ClearTables();
                    agCell1.Workbook.Dispose();
                    GC.Collect();
                    // A form that has started a batch returns OK so the caller can react to
                    // changed data.
                    if (batched) this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void ClearTables()
        {
            // Clears and drops the keyword, creative, unit and plan tables and their four lists so
            // the rows read from the sheet can be collected.
            if (keywordTable != null)
            {
                keywordTable.Clear();
                keywordTable = null;
            }
            if (creativeTable != null)
            {
                creativeTable.Clear();
                creativeTable = null;
            }
            if (unitTable != null)
            {
                unitTable.Clear();
                unitTable = null;
            }
            if (planTable != null)
            {
                planTable.Clear();
                planTable = null;
            }
            krList = null;
            crList = null;
            urList = null;
            prList = null;
        }

        private void progressBar_EditValueChanged(object sender, EventArgs e)
        {
            // When the bar reaches its maximum endTransaction goes back to false;
            // executeLocalBatch sets it true after its batch call returns, and btn_OkCancel closes
            // only while it is true.
            if ((int)progressBar.EditValue == progressBar.Properties.Maximum)
            {
                endTransaction = false;
            }
        }



        private bool CheckImgInput()
        {
            bool ret = true;

            // Only image add/update requires a chosen picture; every other case passes.
            if (setLevel == SetLevel.Img && type == OptType.AddUpdate)
            {
                if (localImgPath == null)
                {
                    ret = false;
                    XtraMessageBox.Show("请选择图片！", "提示", MessageBoxButtons.OK);
                }
            }

            return ret;
        }



        private void btn_next_Click(object sender, EventArgs e)
        {

            if (!CheckImgInput())
            {
                return;
            }

            // Commits any cell still being edited so the reader sees its value.
            agCell1.Workbook.EndEdit();

            // 验证数据的逻辑
            workThread = new Thread(new ThreadStart(LoadTables));
            // LoadTables runs on a worker thread while this handler waits below.
            workThread.Start();

            // Polls every 100 ms and pumps messages, so the form stays responsive and can even be
            // closed while loading.
            while ((workThread.ThreadState != System.Threading.ThreadState.Aborted) && (workThread.ThreadState != System.Threading.ThreadState.Stopped))
            {
                Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }

            // Stops here if the form is closing or the loader was aborted, before any list is
            // built.
            if (closeConfirmedForBatchSet || workThread.ThreadState == System.Threading.ThreadState.Aborted || workThread.ThreadState == System.Threading.ThreadState.AbortRequested) return;

            Cursor.Current = Cursors.WaitCursor;

            int dataCount = 0;
            string logLevel = string.Empty;
            string logOperType = string.Empty;

            List<DataRow> errorIdKeywordRows = null;
            List<DataRow> errorIdCreativeRows = null;
            List<DataRow> errorIdUnitRows = null;
            //验证关键词
            switch (setLevel)
            {
                // Each level fills its list; where ID mode is offered the ById reader is used.
                // dataCount is the row count that later becomes the progress maximum.
                case SetLevel.Keyword:
                    if (checkEdit1.Checked)
                    {
                        krList = GetKeywordRowListById_360();
                    }
                    else
                    {
                        // The name-based readers also return rows flagged by ID for keywords,
                        // units and creatives; out lists a reader has no use for come back null.
                        krList = GetKeywordList(out errorIdKeywordRows, out errorIdUnitRows, out errorIdCreativeRows);
                    }
                    dataCount = krList.Count;
                    logLevel = "Keyword";
                    break;
                case SetLevel.Idea:
                    if (checkEdit1.Checked)
                    {
                        crList = GetIdeaRowListById_360();
                    }
                    else
                    {
                        crList = GetIdeaRowList();
                    }
                    dataCount = crList.Count;
                    logLevel = "Idea";
                    break;
                case SetLevel.Plan:
                    prList = GetPlanList(out errorIdCreativeRows);
                    dataCount = prList.Count;
                    logLevel = "Plan";
                    break;
                case SetLevel.Group:
                    urList = getUnitRowList(out errorIdUnitRows, out errorIdCreativeRows);
                    dataCount = urList.Count;
                    logLevel = "Group";
                    break;
                case SetLevel.Sublink:
                    if (checkEdit1.Checked)
                    {
                        sublinkList = GetSublinkRowListById_360();
                    }else
                    {
                        sublinkList = GetSublinkRowList_360();
                    }
                    dataCount = sublinkList.Count;
                    logLevel = "Sublink";
                    break;
                case SetLevel.Phone:
                    phoneList = GetPhone_360();
                    dataCount = phoneList.Count;
                    logLevel = "Phone";
                    break;
                case SetLevel.Img:
                    imgList = GetImage_360();
                    dataCount = imgList.Count;
                    logLevel = "Image";
                    break;
            }

            // Any non-null list opens FrmBatchPrompt with all three; only OK goes on, and any
            // other result abandons the batch before the counters are touched.
            if (errorIdCreativeRows != null || errorIdUnitRows != null || errorIdKeywordRows != null)
            {
                bool cancelBatch = true;
                FrmBatchPrompt prompt = new FrmBatchPrompt(errorIdCreativeRows, errorIdUnitRows, errorIdKeywordRows);
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    cancelBatch = false;
                }
                if (cancelBatch) return;
            }

            BatchStatistics bs = BatchStatistics.GetInstance();
              
            // Counters are reset only after confirmation, so the result grid shows this run alone.
            bs.ResetAllCnts();

            Cursor.Current = Cursors.Default;

            // With zero rows nothing more happens and the input page stays open.
            progressBar.Properties.Maximum = dataCount;

            if (dataCount > 0)
            {
                tabControl_main.SelectedTabPage = tabPage_2;
                if (type == OptType.AddUpdate)
                {
                    tabControl_sub.SelectedTabPage = tabPage_21;
                    // The two operation codes are passed unchanged to the business log for
                    // add/update and delete.
                    logOperType = "A03014";
                }
                else
                {
                    tabControl_sub.SelectedTabPage = tabPage_22;
                    lb_delMsg.Text = string.Empty;
                    logOperType = "A03015";
                }

                // The imported workbook is closed under lock now that its rows are in the lists.
                agCell1.Workbook.GetLock();
                if (_workbook != null) _workbook.Close();
                agCell1.Workbook.ReleaseLock();

                GC.Collect();
                WriteBusinessLog(logLevel, dataCount, logOperType);
                // The batch runs on a fresh worker kept in workThread, so closing can suspend or
                // abort it.
                workThread = new Thread(new ThreadStart(executeLocalBatch));
                workThread.Start();
                
            }
        }

        /// <summary>
        /// 复制图片到本地，返回本地路径
        /// </summary>
        private string CopyImgToLocal()
        {
            // Copies the picture under a new name: base name, underscore, then month, day, hour,
            // millisecond and second written together without padding, then the extension;
            // "logo.png" on 5 March at 14:xx:07.250 gives "logo_35142507.png".
            FileInfo info = new FileInfo(localImgPath);
            int index = info.Name.LastIndexOf(".");
            DateTime dt = DateTime.Now;
            string newName = info.Name.Substring(0, index) + "_" + dt.Month + dt.Day + dt.Hour + dt.Millisecond + dt.Second + info.Name.Substring(index);

            string local_path = null, dir_path = null;
            try
            {
                // Relative path, resolved against the process's current directory and created on
                // first use.
                dir_path = @"BatchData\local\batchImages";
                if (!System.IO.Directory.Exists(dir_path))
                    System.IO.Directory.CreateDirectory(dir_path);
                local_path = dir_path + "\\" + newName;
                System.IO.File.Copy(localImgPath, local_path);
            }
            catch(Exception ex)
            {
                // Errors are only logged; local_path is then null if the failure came before it
                // was set, and the target path otherwise.
                CLLog.Error(ex.Message, ex);
            }

            return local_path;
        }

        /// <summary>
        /// 获取批量修改领地图片资料
        /// </summary>
        /// <returns></returns>
        private List<DataRow> GetImage_360()
        {
            List<DataRow> imgList = new List<DataRow>();
            DataRow CR = null;
            // The range passed covers columns 0 to EmptyCellCount (4), which is ColumnLen (5)
            // cells, so a row is skipped only when all five are blank.
            int EmptyCellCount = 4;
            int ColumnLen = 5;
            bool locked = false;

            try
            {
                string local_path = null;
                // The picture is copied once and that one local path goes into every row.
                if (type == OptType.AddUpdate)
                    local_path = CopyImgToLocal();

                agCell1.Workbook.GetLock();
                // locked records that the lock was taken, so finally releases only a lock actually
                // acquired.
                locked = true;
                int rowCount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange range = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                int dev = Convert.ToInt32(cmbDevice.EditValue);
                // Row 0 holds the headers, so reading starts at row 1 and runs to the used range's
                // row count.
                for (int i = 1; i < rowCount; i++)
                {
                    if (isNullOrEmptyRow(range[i, 0, i, EmptyCellCount], ColumnLen))
                    {
                        continue;
                    }
                    else
                    {
                        CR = imgTable.NewRow();
                        // Null cells leave the column at the table's default value.
                        if(range[i, 0].Value != null)
                            CR["des1"] = range[i, 0].Value;
                        if (range[i, 1].Value != null)
                            CR["des2"] = range[i, 1].Value;
                        if (type == OptType.AddUpdate)
                        {
                            // The device chosen in cmbDevice applies to every added or updated
                            // row.
                            CR["device"] = dev;
                            CR["imgurl"] = local_path;
                            if (range[i, 2].Value != null)
                                CR["link"] = range[i, 2].Value;
                            if(range[i, 3].Value !=  null)
                                CR["pause"] = Convert.ToInt16(getPauseCode(range[i, 3].Value.ToString().Trim()));
                        }
                        else
                        {
                            if (range[i, 2].Value != null)
                                CR["device"] = (range[i, 2].Value.ToString().Trim().StartsWith("移动")) ? 1 : 0;
                        }
                        imgList.Add(CR);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, the rows collected so far are dropped, and the user is
                // told why.
                CLLog.Error(ex.Message, ex);
                imgList.Clear();
                XtraMessageBox.Show("导入失败：" + ex.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                if (locked)
                    agCell1.Workbook.ReleaseLock();
            }

            return imgList;
        }

        /// <summary>
        /// 记录批量修改业务日志
        /// </summary>
        private void WriteBusinessLog(string level, int validCnt, string operateType)
        {
            // Logging failures are caught and logged, so they never stop the batch from starting.
            try
            {
                Dictionary<string, string> lb = new Dictionary<string, string>();
                // Records the account name as shown in the box, the level, whether a file was
                // imported and the row count.
                lb.Add("accname", cmb_download_account.Text);
                lb.Add("level", level);
                lb.Add("isImportFile", isImportFile.ToString());
                lb.Add("dataCount", validCnt.ToString()); 
                BusinessLog.LogInfo("JaldaTix.Forms.BizForms.FrmBatchSet", "btn_next_Click", operateType, lb);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 开始本地修改
        /// </summary>
        private void executeLocalBatch()
        {
            // Runs on the worker thread; isBatching makes closing ask first, and batched makes the
            // form return OK.
            isBatching = true;

            batched = true;

            // The operation picks the add/update or delete dispatch, which returns when its
            // LocalBatch call returns.
            if (type == OptType.AddUpdate) executeBatchAddUpdate();
            else executeBatchDelete();

            isBatching = false;

            // The label change is marshalled to the UI thread because this method runs on the
            // worker.
            this.Invoke(new MethodInvoker(() => { btn_OkCancel.Text = "完成"; }));

            // Set last, so btn_OkCancel closes the form only after the batch routine has returned.
            endTransaction = true;
        }

        private void executeBatchDelete()
        {
            // Both this dispatch and btn_next_Click read checkEdit1.Checked, so rows from a ById
            // reader reach the ById LocalBatch call only while the box keeps its state.
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    if (checkEdit1.Checked)
                    {
                        localBatch.DeleteKeywordListById(selectedAccountInfo.Accid, krList);
                    }
                    else
                    {
                        localBatch.DeleteKeywordList(selectedAccountInfo.Accid, krList);
                    }
                    break;
                case SetLevel.Idea:
                    if (checkEdit1.Checked)
                    {
                        localBatch.DeleteCreativeListById(selectedAccountInfo.Accid, crList);
                    }
                    else
                    {
                        localBatch.DeleteCreativeList(selectedAccountInfo.Accid, crList);
                    }
                    break;
                case SetLevel.Group:
                    localBatch.DeleteUnitList(selectedAccountInfo.Accid, urList);
                    break;
                case SetLevel.Plan:
                    localBatch.DeletePlanList(selectedAccountInfo.Accid, prList);
                    break;
                case SetLevel.Sublink:
                    if (checkEdit1.Checked)
                    {
                        localBatch.DeleteSublinkListById(selectedAccountInfo.Accid, sublinkList);
                    }
                    else
                    {
                        localBatch.DeleteSublinkList(selectedAccountInfo.Accid, sublinkList);
                    }
                    break;
                case SetLevel.Phone:
                    localBatch.DeletePhoneList(selectedAccountInfo.Accid, phoneList);
                    break;
                case SetLevel.Img:
                    localBatch.DeleteImageList(selectedAccountInfo.Accid, imgList);
                    break;
            }
        }

        private void executeBatchAddUpdate()
        {
            // Each call runs against the selected account's Accid with the list built for this
            // level in btn_next_Click.
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    if (checkEdit1.Checked)
                    {
                        localBatch.SetKeywordListById(selectedAccountInfo.Accid, krList);
                    }
                    else
                    {
                        localBatch.SetKeywordList(selectedAccountInfo.Accid, krList);
                    }
                    break;
                case SetLevel.Idea:
                    if (checkEdit1.Checked)
                    {
                        localBatch.SetIdeaListById(selectedAccountInfo.Accid, crList);
                    }
                    else
                    {
                        localBatch.SetIdeaList(selectedAccountInfo.Accid, crList);
                    }
                    break;
                case SetLevel.Plan:
                    localBatch.SetPlanList(selectedAccountInfo.Accid, prList);
                    break;
                case SetLevel.Group:
                    localBatch.SetUnitList(selectedAccountInfo.Accid, urList);
                    break;
                case SetLevel.Sublink:
                    if (checkEdit1.Checked)
                    {
                        localBatch.SetSublinkListById(selectedAccountInfo.Accid, sublinkList);
                    }
                    else
                    {
                        localBatch.SetSublinkList(selectedAccountInfo.Accid, sublinkList);
                    }
                    break;
                case SetLevel.Phone:
                    localBatch.SetPhoneList(selectedAccountInfo.Accid, phoneList);
                    break;
                case SetLevel.Img:
                    localBatch.SetImageList(selectedAccountInfo.Accid, imgList);
                    break;
            }
        }

        private void simpleButton1_Click_1(object sender, EventArgs e)
        {
            this.OpenFile();
        }



        private void simpleButton3_Click_1(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, which goes through FormClosing and its
            // confirmation.
            this.DialogResult = DialogResult.Cancel;
        }




        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Empties the active sheet and clears the file path and chosen picture, so
            // CheckImgInput asks for a new image.
            agCell1.EmptyWorkbookView(agCell1.Workbook.ActiveTabIndex);
            txt_importFile.Text = string.Empty;

            picEdit.Image = null;
            localImgPath = null;
            GC.Collect();
        }

        private void btn_OkCancel_Click(object sender, EventArgs e)
        {
            // Clicks are ignored until the batch routine has finished.
            if (!endTransaction) return;
            this.Close();
        }

        private void xtraTabControl1_KeyDown(object sender, KeyEventArgs e)
        {

            // Modifier keys and left/right arrows are marked handled so the tab control does not
            // act on them.
            if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.Control || e.KeyCode == Keys.Alt
                || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.Handled = true;
            }
        }

        private string getPauseCode(string pause_status)
        {
            // Only the exact text "暂停" gives "1"; null, empty or any other text, including "启用",
            // gives "0".
            string result = "0";
            if (!string.IsNullOrEmpty(pause_status))
            {
                if (pause_status == "暂停")
                    result = "1";
            }

            return result;
        }
    }

}
