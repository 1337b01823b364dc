/*
 * Shows bid records for a chosen period, one grid per bid scheme. When the time box raises
 * Tongzhi, a new worker thread raises TongzhiStart, gathers every account's records into
 * cache_bidHist through RecordBiz, rebuilds the tabs on the UI thread through BindBidTable, then
 * raises TongzhiStop. Each tab's grid holds the cached records filtered by ScheamId. A search,
 * whether typed or sent through Search, filters the open tab's slice again and rebinds its grid. A
 * new period shows only after LoadBidDatasource and then BindBidTable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using JaldaTix.Controls.BaseControls;
using NorraTor.Entity;
using TeltaLix;
using TeltaLix.Bid;

namespace JaldaTix.Controls.BizControls.EditorControls
{
    /// <summary>
    /// 竞价记录：the bid records of every account (RecordBiz) in the chosen period, one tab per bid
    /// scheme; the search box keeps the records of one keyword in the open tab.
    /// </summary>
    public class RecordBidControls : XtraUserControl
    {
        public event RecordBidLoadStart TongzhiStart;

        public event RecordBidLoadStop TongzhiStop;

        private RecordTimeComboBoxEdit recordTimeCbe;
        private TextEdit txt_search;
        private SimpleButton btn_search;
        private XtraTabControl tc_scheme;
        private RecordBiz recordBiz = new RecordBiz();
        /// <summary>
        /// Holds every account's records for the current period across all schemes; tabs and
        /// searches work on filtered copies of it, and LoadBidDatasource assigns a new list instead
        /// of adding to this one.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> cache_bidHist = new List<AGEnterpriseKeywordInfo>();

        public RecordBidControls()
        {
            InitializeComponent();
            recordTimeCbe.Tongzhi += recordTimeCbe_Tongzhi;
            btn_search.Click += (s, e) => DoSearch();
            // Enter arrives as a carriage-return KeyChar, so pressing it in the box searches just
            // as the button does.
            txt_search.KeyPress += (s, e) => { if (e.KeyChar == '\r') DoSearch(); };
        }

        /// <summary>
        /// 读取所选时段内各账户的竞价记录（可在工作线程上执行）
        /// </summary>
        public void LoadBidDatasource()
        {
            // Records are gathered into a fresh list and assigned at the end, so the previous
            // cache stays until every account has been read; with no accounts the cache becomes
            // empty and every grid shows no rows.
            List<AGEnterpriseKeywordInfo> bidRecords = new List<AGEnterpriseKeywordInfo>();
            foreach (ZallaBexInfo acc in BaseGlobalData.GetInstance().AccountList)
            {
                bidRecords.AddRange(recordBiz.GetLocalBidRecord(acc.MediaId, acc.Accname, recordTimeCbe.StartDate, recordTimeCbe.EndDate));
            }
            cache_bidHist = bidRecords;
        }

        /// <summary>
        /// 每个方案一页，显示该方案的竞价记录
        /// </summary>
        public void BindBidTable()
        {
            // The loading thread calls this, so it runs itself again on the UI thread through
            // Invoke, which waits until the tabs are rebuilt.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(BindBidTable));
                return;
            }
            // The open scheme's id is saved from Tag before the tabs are cleared; 0 means no tab
            // was open, and a scheme that no longer exists is not reopened.
            int selected = tc_scheme.SelectedTabPage != null ? (int)tc_scheme.SelectedTabPage.Tag : 0;
            tc_scheme.TabPages.Clear();
            List<SchemeInfo> schemes = SchemeUtil.GetInstance().SchemeList ?? new List<SchemeInfo>();
            foreach (SchemeInfo scheme in schemes)
            {
                XtraTabPage page = new XtraTabPage();
                page.Text = scheme.SchemeName;
                page.Tag = scheme.SchemeId;
                // The grid is the page's only control, and DoSearch looks for it at Controls[0].
                page.Controls.Add(CreateGrid(GetSchemeRecords(scheme.SchemeId)));
                tc_scheme.TabPages.Add(page);
            }
            if (selected != 0) SelectTab(selected);
        }

        /// <summary>
        /// 打开指定方案的页
        /// </summary>
        public void SelectTab(int schemeId)
        {
            foreach (XtraTabPage page in tc_scheme.TabPages)
            {
                if ((int)page.Tag == schemeId)
                {
                    tc_scheme.SelectedTabPage = page;
                    break;
                }
            }
        }

        /// <summary>
        /// 在指定方案的页中查看一个关键词的竞价记录
        /// </summary>
        public void Search(int schemeId, string keyword)
        {
            // If no tab carries schemeId, the selection stays as it is and the search runs in
            // whichever tab is open.
            SelectTab(schemeId);
            txt_search.Text = keyword;
            DoSearch();
        }

        /// <summary>
        /// Each search starts again from the open scheme's unfiltered records, so a new term
        /// replaces the previous filter instead of narrowing it; with no tabs nothing happens.
        /// </summary>
        private void DoSearch()
        {
            XtraTabPage page = tc_scheme.SelectedTabPage;
            if (page == null) return;
            IList<AGEnterpriseKeywordInfo> records = GetSchemeRecords((int)page.Tag);
            // Empty search text shows the whole scheme again.
            if (!string.IsNullOrEmpty(txt_search.Text.Trim()))
                records = recordBiz.GetbidRecordBySearchword(records, txt_search.Text.Trim());
            ((GridControl)page.Controls[0]).DataSource = records;
        }

        private List<AGEnterpriseKeywordInfo> GetSchemeRecords(int schemeId)
        {
            // Builds a new list on each call, e.g. scheme 3 gets only records whose ScheamId is 3;
            // an unknown id gives an empty list.
            return cache_bidHist.Where(r => r.ScheamId == schemeId).ToList();
        }

        private GridControl CreateGrid(IList<AGEnterpriseKeywordInfo> records)
        {
            string unitName = BaseGlobalData.GetInstance().AGUIConfig.UnitName;
            GridControl grid = new GridControl();
            GridView view = new GridView();
            grid.MainView = view;
            grid.Dock = DockStyle.Fill;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            view.Columns.AddVisible("ExcuteTime", "竞价时间").DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            view.Columns.AddVisible("AccName", "账户");
            view.Columns.AddVisible("PlanName", "推广计划");
            view.Columns.AddVisible("UnitName", unitName);
            view.Columns.AddVisible("KeywordName", "关键词");
            view.Columns.AddVisible("AgentName", "地域");
            view.Columns.AddVisible("LastBidStr", "竞价前出价");
            view.Columns.AddVisible("CurrentBid", "竞价后出价");
            view.Columns.AddVisible("LastRankInfo", "竞价前排名");
            view.Columns.AddVisible("CurrentRankInfo", "竞价后排名");
            view.Columns.AddVisible("BidStrategyInfo", "竞价策略");
            view.Columns.AddVisible("Msg", "说明");
            grid.DataSource = records;
            return grid;
        }

        private void recordTimeCbe_Tongzhi()
        {
            // Each change of period starts a new thread for the load, so the reading is kept off
            // the UI thread.
            new Thread(LoadBidRecord).Start();
        }

        private void LoadBidRecord()
        {
            // Both events are raised on this worker thread, so their handlers must marshal any UI
            // work themselves; TongzhiStop comes only after BindBidTable has returned.
            if (TongzhiStart != null) TongzhiStart();
            LoadBidDatasource();
            BindBidTable();
            if (TongzhiStop != null) TongzhiStop();
        }

        private void InitializeComponent()
        {
            this.recordTimeCbe = new RecordTimeComboBoxEdit();
            this.txt_search = new TextEdit();
            this.btn_search = new SimpleButton();
            this.tc_scheme = new XtraTabControl();
            this.SuspendLayout();
            this.txt_search.Location = new Point(4, 6);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new Size(200, 22);
            this.btn_search.Location = new Point(210, 5);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new Size(60, 24);
            this.btn_search.Text = "搜索";
            this.recordTimeCbe.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.recordTimeCbe.Location = new Point(620, 4);
            this.recordTimeCbe.Name = "recordTimeCbe";
            this.tc_scheme.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tc_scheme.Location = new Point(0, 34);
            this.tc_scheme.Name = "tc_scheme";
            this.tc_scheme.Size = new Size(837, 359);
            this.Controls.Add(this.txt_search);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.recordTimeCbe);
            this.Controls.Add(this.tc_scheme);
            this.Name = "RecordBidControls";
            this.Size = new Size(837, 393);
            this.ResumeLayout(false);
        }
    }
}
