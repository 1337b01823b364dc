/*
 * Shows edit records of seven kinds (plan, unit, keyword, idea, sublink, image and phone), one tab
 * each, for the period set in the time box. A change of period starts a thread that raises
 * TongzhiStart, fetches all seven DataTables from EditorRecordBiz, binds them to their grids on
 * the UI thread, then raises TongzhiStop. InitializeComponent builds the tabs and columns once
 * through AddPage.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using JaldaTix.Controls.BaseControls;
using TeltaLix;
using TeltaLix.Editor;

namespace JaldaTix.Controls.BizControls.EditorControls
{
    /// <summary>
    /// 物料管理记录：the edits of the current user's accounts that the upload wrote under Hist
    /// (EditorRecordBiz), one tab per level, for the period chosen in the time box.
    /// </summary>
    public class RecordEditorControl : XtraUserControl
    {
        public event RecordEditLoadStart TongzhiStart;

        public event RecordEditLoadStart TongzhiStop;

        private RecordTimeComboBoxEdit recordTimeCbe;
        private XtraTabControl tc_editor;
        /// <summary>
        /// Each view pairs with the table of the same prefix below, and BindEditorTable binds that
        /// table to the view's grid.
        /// </summary>
        private GridView planView, unitView, keywordView, ideaView, sublinkView, imageView, phoneView;
        private DataTable planTable, unitTable, keywordTable, ideaTable, sublinkTable, imageTable, phoneTable;

        public RecordEditorControl()
        {
            InitializeComponent();
            recordTimeCbe.Tongzhi += recordTimeCbe_Tongzhi;
        }

        /// <summary>
        /// 360账户没有的百度列（计划的创意展现方式）
        /// </summary>
        public void HideBaiduColumns()
        {
            // This works only because InitializeComponent gave the plan view a column with this
            // field name; renaming that field there would leave this lookup with nothing to find.
            planView.Columns["ideaDisplayMode"].Visible = false;
        }

        /// <summary>
        /// 读取所选时段的记录（可在工作线程上执行）
        /// </summary>
        public void LoadEditorDatasource()
        {
            EditorRecordBiz biz = EditorRecordBiz.GetInstance();
            DateTime from = recordTimeCbe.StartDate, to = recordTimeCbe.EndDate;
            // All seven tables are read with the same start and end, so every tab covers one
            // period; they stay unbound until BindEditorTable runs.
            planTable = biz.GetPlanRecordTable(from, to);
            unitTable = biz.GetUnitRecordTable(from, to);
            keywordTable = biz.GetKeywordRecordTable(from, to);
            ideaTable = biz.GetIdeaRecordsTable(from, to);
            sublinkTable = biz.GetSublinkRecordTable(from, to);
            imageTable = biz.GetPicRecordTable(from, to);
            phoneTable = biz.GetPhoneRecordTable(from, to);
        }

        public void BindEditorTable()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(BindEditorTable));
                return;
            }
            planView.GridControl.DataSource = planTable;
            unitView.GridControl.DataSource = unitTable;
            keywordView.GridControl.DataSource = keywordTable;
            ideaView.GridControl.DataSource = ideaTable;
            sublinkView.GridControl.DataSource = sublinkTable;
            imageView.GridControl.DataSource = imageTable;
            phoneView.GridControl.DataSource = phoneTable;
        }

        private void recordTimeCbe_Tongzhi()
        {
            new Thread(LoadEditRecord).Start();
        }

        private void LoadEditRecord()
        {
            if (TongzhiStart != null) TongzhiStart();
            LoadEditorDatasource();
            BindEditorTable();
            if (TongzhiStop != null) TongzhiStop();
        }

        /// <summary>
        /// Tabs are appended in call order and columns in argument order. A trailing name without a
        /// caption is dropped, e.g. with five strings the loop stops at i = 4 because 5 is not
        /// below 5. The view is returned so its grid can be bound later.
        /// </summary>
        private GridView AddPage(string text, params string[] columns)
        {
            XtraTabPage page = new XtraTabPage();
            page.Text = text;
            GridControl grid = new GridControl();
            GridView view = new GridView();
            grid.MainView = view;
            grid.Dock = DockStyle.Fill;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            // The columns come in field name / caption pairs.
            for (int i = 0; i + 1 < columns.Length; i += 2)
                view.Columns.AddVisible(columns[i], columns[i + 1]);
            page.Controls.Add(grid);
            tc_editor.TabPages.Add(page);
            return view;
        }

        /// <summary>
        /// The unit caption is read from the UI configuration once, here, and used as the unit
        /// tab's title and as the unit column in every later tab; HideBaiduColumns relies on the
        /// plan view built here.
        /// </summary>
        private void InitializeComponent()
        {
            string unitName = BaseGlobalData.GetInstance().AGUIConfig.UnitName;
            this.recordTimeCbe = new RecordTimeComboBoxEdit();
            this.tc_editor = new XtraTabControl();
            this.SuspendLayout();
            this.recordTimeCbe.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.recordTimeCbe.Location = new Point(620, 4);
            this.recordTimeCbe.Name = "recordTimeCbe";
            this.tc_editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tc_editor.Location = new Point(0, 34);
            this.tc_editor.Name = "tc_editor";
            this.tc_editor.Size = new Size(834, 363);
            this.planView = AddPage("推广计划", "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "budget", "每日预算",
                "pause", "状态", "ideaDisplayMode", "创意展现方式", "regionTarget", "推广地域", "priceRatio", "移动出价比例", "result", "执行结果");
            this.unitView = AddPage(unitName, "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "des2", unitName,
                "maxPrice", "出价", "pause", "状态", "result", "执行结果");
            this.keywordView = AddPage("关键词", "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "des2", unitName,
                "des3", "关键词", "matchType", "匹配方式", "price", "出价", "trackingUrl", "访问URL", "mobileDestinationUrl", "移动访问URL",
                "pause", "状态", "result", "执行结果");
            this.ideaView = AddPage("创意", "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "des2", unitName,
                "des3", "创意标题", "des4", "描述1", "des5", "描述2", "url", "访问URL", "displayUrl", "显示URL", "pause", "状态", "result", "执行结果");
            this.sublinkView = AddPage("子链", "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "des2", unitName,
                "subdes1", "子链文字", "sublink1", "链接网址", "device", "投放设备", "pause", "状态", "result", "执行结果");
            this.imageView = AddPage("图片", "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "des2", unitName,
                "link", "链接网址", "device", "投放设备", "pause", "状态", "result", "执行结果");
            this.phoneView = AddPage("电话", "time", "时间", "editType", "操作", "accName", "账户", "des1", "推广计划", "des2", unitName,
                "phonenum", "电话号码", "pause", "状态", "result", "执行结果");
            this.Controls.Add(this.recordTimeCbe);
            this.Controls.Add(this.tc_editor);
            this.Name = "RecordEditorControl";
            this.Size = new Size(834, 397);
            this.ResumeLayout(false);
        }
    }
}
