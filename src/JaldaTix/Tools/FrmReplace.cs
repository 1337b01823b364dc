/*
 * Computes replacements over the DataRow array the caller sets, without changing the rows. The
 * constructor fills the column boxes from the engine's find-and-replace settings for the grain
 * type. OK is enabled while a column is checked and the find text is not empty. Clicking it builds
 * a column-to-new-value map for each row with at least one match, files it by the row's state, and
 * closes only when some row matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AGBaseEntity;
using DevExpress.XtraEditors;
using TeltaLix;

namespace JaldaTix.Tools
{
    /// <summary>
    /// 查找替换：replaces a text in the chosen columns (the engine's FindReplaceSettings) of the
    /// given rows. The new values come back keyed "plan_unit_id", column to value: AddDic for
    /// rows added locally and not yet uploaded, UpdateDic for the others.
    /// </summary>
    public class FrmReplace : XtraForm
    {
        private LabelControl navigationLbl;
        private PanelControl editorContainerPanel;
        private LabelControl findLbl;
        private TextEdit findTxt;
        private LabelControl replaceLbl;
        private TextEdit replaceTxt;
        private LabelControl resultLbl;
        private SimpleButton okBtn;
        private SimpleButton cancelBtn;
        private GrainType grainType;

        public FrmReplace(GrainType grainType)
        {
            InitializeComponent();
            this.grainType = grainType;
            AppSettingsHelper settings = BaseGlobalData.GetInstance().CurrentSEInfo;
            List<CheckBoxSettings> checkedLists = null;
            if (grainType == GrainType.Keyword)
                checkedLists = settings.KeywordFindReplaceFormSettings;
            else if (grainType == GrainType.Creative)
                checkedLists = settings.CreativeFindReplaceFormSettings;
            else if (grainType == GrainType.Sublink)
                checkedLists = settings.SublinkFindReplaceFormSettings;
            ScopeBoxes.Fill(editorContainerPanel, checkedLists, Input_Changed);
        }

        /// <summary>
        /// Set by the caller before OK; a null array is treated as empty.
        /// </summary>
        public DataRow[] DataSource { get; set; }

        public string NavigationText { set { navigationLbl.Text = value; } }

        /// <summary>
        /// True only when at least one row produced a replacement.
        /// </summary>
        public bool IsNeedDBOperate { get; private set; }

        public Dictionary<string, Dictionary<string, string>> AddDic { get; private set; }

        public Dictionary<string, Dictionary<string, string>> UpdateDic { get; private set; }

        private void Input_Changed(object sender, EventArgs e)
        {
            okBtn.Enabled = ScopeBoxes.AnyChecked(editorContainerPanel) && findTxt.Text.Length > 0;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // New dictionaries are made on every click, so a retry after a failed search starts
            // empty.
            AddDic = new Dictionary<string, Dictionary<string, string>>();
            UpdateDic = new Dictionary<string, Dictionary<string, string>>();
            List<string> columns = ScopeBoxes.Targets(editorContainerPanel);
            BaseGlobalData global = BaseGlobalData.GetInstance();
            // Sublinks are keyed by sublinkId; keywords and creatives are both keyed by src3.
            string idColumn = grainType == GrainType.Sublink ? "sublinkId" : "src3";
            int count = 0;
            foreach (DataRow dr in DataSource ?? new DataRow[0])
            {
                // A table without a RowState column gives an empty state, which matches neither
                // Del nor Add, so its rows go to UpdateDic.
                string state = dr.Table.Columns.Contains("RowState") ? dr["RowState"].ToString() : string.Empty;
                // Rows deleted locally are left as they are.
                if (state == global.OpType_Del.ToString()) continue;
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (string column in columns)
                {
                    string value = dr[column].ToString();
                    // Replace swaps every occurrence; for example, finding "ab" and replacing with
                    // "x" turns "abcab" into "xcx". An empty replace text removes the matches.
                    if (value.Contains(findTxt.Text)) values.Add(column, value.Replace(findTxt.Text, replaceTxt.Text));
                }
                if (values.Count == 0) continue;
                string key = string.Format("{0}_{1}_{2}", dr["src1"], dr["src2"], dr[idColumn]);
                // The indexer overwrites, so of two rows with the same key, the later row's values
                // are kept.
                if (state == global.OpType_Add.ToString()) AddDic[key] = values;
                else UpdateDic[key] = values;
                count++;
            }
            IsNeedDBOperate = count > 0;
            // With no match, the dialog stays open and shows the message in resultLbl.
            if (!IsNeedDBOperate)
            {
                resultLbl.Text = "未找到要替换的内容。";
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.navigationLbl = new LabelControl();
            this.editorContainerPanel = new PanelControl();
            this.findLbl = new LabelControl();
            this.findTxt = new TextEdit();
            this.replaceLbl = new LabelControl();
            this.replaceTxt = new TextEdit();
            this.resultLbl = new LabelControl();
            this.okBtn = new SimpleButton();
            this.cancelBtn = new SimpleButton();
            this.SuspendLayout();
            this.navigationLbl.Location = new Point(12, 12);
            this.navigationLbl.Name = "navigationLbl";
            this.editorContainerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.editorContainerPanel.Location = new Point(12, 36);
            this.editorContainerPanel.Name = "editorContainerPanel";
            this.editorContainerPanel.Size = new Size(497, 50);
            this.findLbl.Location = new Point(12, 100);
            this.findLbl.Text = "查找内容";
            this.findTxt.Location = new Point(80, 96);
            this.findTxt.Name = "findTxt";
            this.findTxt.Size = new Size(429, 22);
            this.findTxt.TextChanged += new EventHandler(this.Input_Changed);
            this.replaceLbl.Location = new Point(12, 132);
            this.replaceLbl.Text = "替换为";
            this.replaceTxt.Location = new Point(80, 128);
            this.replaceTxt.Name = "replaceTxt";
            this.replaceTxt.Size = new Size(429, 22);
            this.resultLbl.Appearance.ForeColor = Color.Red;
            this.resultLbl.Location = new Point(12, 166);
            this.resultLbl.Name = "resultLbl";
            this.okBtn.Enabled = false;
            this.okBtn.Location = new Point(353, 160);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 25);
            this.okBtn.Text = "全部替换";
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(434, 160);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 25);
            this.cancelBtn.Text = "取消";
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(521, 197);
            this.Controls.AddRange(new Control[] { this.navigationLbl, this.editorContainerPanel, this.findLbl, this.findTxt, this.replaceLbl, this.replaceTxt, this.resultLbl, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReplace";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "查找替换";
            this.ResumeLayout(false);
        }
    }
}
