/*
 * Collects keywords into a checkable grid, lets the user set one strategy for them and saves them
 * into a chosen scheme. The search and import dialogs both feed AddKeywords, which drops
 * duplicates, checks each new keyword and hands a copy of the list to the strategy editor. Save
 * checks that at least one keyword is checked and the strategy is valid, then stores the scheme
 * choice and saves through StrategyController. The caller reads BindingList and Execute_closing
 * only after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JaldaTix.Forms.BizForms.Bid;
using TeltaLix.Bid;
using TordaRex.Controls;

namespace TordaRex.Forms
{
    /// <summary>
    /// 批量竞价：keywords found in the accounts (JaldaTix FrmSearchKeywords) or imported from a file
    /// (FrmImportKeywords) get the strategy set below and are saved into the chosen scheme; the
    /// checked ones come back in BindingList, to be bid at once when Execute_closing is set.
    /// </summary>
    public class FrmSetBidStrategy : XtraForm
    {
        private SimpleButton btnSearch;
        private SimpleButton btnImport;
        private GridControl gridControl;
        private GridView gridView;
        private StrategyControl strategyControl;
        private LabelControl lblScheme;
        private ImageComboBoxEdit cmbScheme;
        private SimpleButton btnSave;
        private SimpleButton btnSaveBid;
        private SimpleButton btnCancel;
        /// <summary>
        /// Grid data source; one row per account and keyword id pair.
        /// </summary>
        private readonly BindingList<AGEnterpriseKeywordInfo> keywords = new BindingList<AGEnterpriseKeywordInfo>();

        public FrmSetBidStrategy()
        {
            InitializeComponent();
            // A null SchemeList leaves the scheme combo empty instead of throwing.
            foreach (SchemeInfo scheme in SchemeUtil.GetInstance().SchemeList ?? new List<SchemeInfo>())
            {
                cmbScheme.Properties.Items.Add(new ImageComboBoxItem(scheme.SchemeName, scheme.SchemeId, -1));
            }
            // Preselects the current scheme, since each item's value is its SchemeId.
            cmbScheme.EditValue = SchemeUtil.GetInstance().Scheme;
            gridControl.DataSource = keywords;
        }

        /// <summary>
        /// 设置了策略的关键词（保存后）
        /// </summary>
        public BindingList<AGEnterpriseKeywordInfo> BindingList { get; private set; }

        /// <summary>
        /// 保存后立即竞价
        /// </summary>
        public bool Execute_closing { get; private set; }

        private void AddKeywords(List<AGEnterpriseKeywordInfo> found)
        {
            if (found == null) return;
            foreach (AGEnterpriseKeywordInfo info in found)
            {
                // A keyword already listed is skipped, so a second search keeps its row and its
                // current Check state.
                if (keywords.Any(k => k.AccName == info.AccName && k.KeywordId == info.KeywordId)) continue;
                info.Check = true;
                keywords.Add(info);
            }
            // ToList hands the editor a new list, so it sees rows added by later searches only
            // after the next call here.
            strategyControl.KeywordList = keywords.ToList();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Searches from seven days back through yesterday: on day 10 that is days 3 to 9.
            FrmSearchKeywords f = new FrmSearchKeywords(DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-1));
            if (f.ShowDialog() == DialogResult.OK) AddKeywords(f.SearchResult);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            FrmImportKeywords f = new FrmImportKeywords(DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-1));
            if (f.ShowDialog() == DialogResult.OK) AddKeywords(f.SearchResult);
        }

        private void Save(bool execute)
        {
            bool isModified = false, isValid = false;
            BaseStrategy strategy = strategyControl.GetStrategy(ref isModified, ref isValid);
            if (!keywords.Any(k => k.Check))
            {
                XtraMessageBox.Show("请先添加并勾选要竞价的关键词！", "批量竞价", MessageBoxButtons.OK);
                return;
            }
            if (strategy == null || !isValid)
            {
                XtraMessageBox.Show("请设置有效的竞价策略！", "批量竞价", MessageBoxButtons.OK);
                return;
            }
            // With no scheme selected, the current scheme stays and the save goes there.
            if (cmbScheme.EditValue != null) SchemeUtil.GetInstance().Scheme = Convert.ToInt32(cmbScheme.EditValue);
            StrategyController controller = new StrategyController();
            BindingList = controller.GetSelected(keywords, strategy);
            if (!controller.SaveData(SchemeUtil.GetInstance().Scheme, BindingList))
            {
                XtraMessageBox.Show("竞价策略保存失败，请重试！", "批量竞价", MessageBoxButtons.OK);
                return;
            }
            // Every failed check returns before this point, so the form stays open and
            // Execute_closing keeps its last value.
            Execute_closing = execute;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.btnSearch = new SimpleButton();
            this.btnImport = new SimpleButton();
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.strategyControl = new StrategyControl();
            this.lblScheme = new LabelControl();
            this.cmbScheme = new ImageComboBoxEdit();
            this.btnSave = new SimpleButton();
            this.btnSaveBid = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.btnSearch.Location = new Point(12, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(100, 26);
            this.btnSearch.Text = "搜索关键词";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.btnImport.Location = new Point(118, 12);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(100, 26);
            this.btnImport.Text = "导入关键词";
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            this.gridControl.Location = new Point(12, 46);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(420, 420);
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.Columns.AddVisible("Check", "选择");
            this.gridView.Columns.AddVisible("AccName", "账户").OptionsColumn.AllowEdit = false;
            this.gridView.Columns.AddVisible("PlanName", "推广计划").OptionsColumn.AllowEdit = false;
            this.gridView.Columns.AddVisible("UnitName", "推广单元").OptionsColumn.AllowEdit = false;
            this.gridView.Columns.AddVisible("KeywordName", "关键词").OptionsColumn.AllowEdit = false;
            this.strategyControl.IsUsedInMain = false;
            this.strategyControl.Location = new Point(440, 46);
            this.strategyControl.Name = "strategyControl";
            this.strategyControl.Size = new Size(420, 420);
            this.lblScheme.Location = new Point(12, 484);
            this.lblScheme.Text = "保存到方案";
            this.cmbScheme.Location = new Point(90, 480);
            this.cmbScheme.Name = "cmbScheme";
            this.cmbScheme.Size = new Size(180, 22);
            this.btnSave.Location = new Point(598, 478);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 26);
            this.btnSave.Text = "保存";
            this.btnSave.Click += (s, e) => Save(false);
            this.btnSaveBid.Location = new Point(684, 478);
            this.btnSaveBid.Name = "btnSaveBid";
            this.btnSaveBid.Size = new Size(90, 26);
            this.btnSaveBid.Text = "保存并竞价";
            this.btnSaveBid.Click += (s, e) => Save(true);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(780, 478);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(872, 516);
            this.Controls.AddRange(new Control[] { this.btnSearch, this.btnImport, this.gridControl, this.strategyControl, this.lblScheme, this.cmbScheme, this.btnSave, this.btnSaveBid, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetBidStrategy";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量竞价";
            this.ResumeLayout(false);
        }
    }
}
