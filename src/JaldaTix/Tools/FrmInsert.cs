/*
 * Adds a text at the start or end of chosen columns. The constructor takes the current engine's
 * check-box settings for the grain type and lets ScopeBoxes lay out one box per column in the
 * panel. OK is enabled only while a column is checked and the text is not empty. Clicking it
 * builds a SetInsertStringOption from the position, the text and the checked boxes' targets. The
 * find-and-replace dialog fills and reads its own panel through the same ScopeBoxes helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AGBaseEntity;
using DevExpress.XtraEditors;
using TeltaLix;

namespace JaldaTix.Tools
{
    /// <summary>
    /// 添加文字：the text to put before or after the chosen columns of the selected keywords,
    /// creatives or sublinks (the columns come from the current engine's InsertSettings).
    /// </summary>
    public class FrmInsert : XtraForm
    {
        private LabelControl scopeLbl;
        private PanelControl editorContainerPanel;
        private CheckEdit firstChk;
        private CheckEdit lastChk;
        private TextEdit textTxt;
        private SimpleButton okBtn;
        private SimpleButton cancelBtn;
        private SetInsertStringOption option = null;

        public FrmInsert(GrainType grainType)
        {
            InitializeComponent();
            AppSettingsHelper settings = BaseGlobalData.GetInstance().CurrentSEInfo;
            List<CheckBoxSettings> checkedLists = null;
            // Any other grain type leaves the list null, so Fill leaves the panel empty and OK can
            // never be enabled.
            if (grainType == GrainType.Keyword)
                checkedLists = settings.KeywordInsertFormSettings;
            else if (grainType == GrainType.Creative)
                checkedLists = settings.CreativeInsertFormSettings;
            else if (grainType == GrainType.Sublink)
                checkedLists = settings.SublinkInsertFormSettings;
            // Each created box gets ScopeBox_CheckedChanged, so checking a column re-evaluates OK
            // just as editing the text does.
            ScopeBoxes.Fill(editorContainerPanel, checkedLists, ScopeBox_CheckedChanged);
        }

        public string TitleText { set { this.scopeLbl.Text = value; } }

        /// <summary>
        /// Stays null until OK is clicked.
        /// </summary>
        public SetInsertStringOption Option { get { return option; } }

        private void ScopeBox_CheckedChanged(object sender, EventArgs e)
        {
            okBtn.Enabled = ScopeBoxes.AnyChecked(editorContainerPanel) && textTxt.Text.Length > 0;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            option = new SetInsertStringOption();
            // The two boxes share a radio group, so when first is unchecked the text goes at the
            // end, the default.
            option.Type = firstChk.Checked ? SetInsertStringOption.SetOption.AppendFirst : SetInsertStringOption.SetOption.AppendLast;
            option.OptionString = textTxt.Text;
            // The targets come from the boxes' Tag, not from their captions.
            option.ScopeColumns = ScopeBoxes.Targets(editorContainerPanel);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.scopeLbl = new LabelControl();
            this.editorContainerPanel = new PanelControl();
            this.firstChk = new CheckEdit();
            this.lastChk = new CheckEdit();
            this.textTxt = new TextEdit();
            this.okBtn = new SimpleButton();
            this.cancelBtn = new SimpleButton();
            this.SuspendLayout();
            this.scopeLbl.Location = new Point(12, 12);
            this.scopeLbl.Name = "scopeLbl";
            this.editorContainerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.editorContainerPanel.Location = new Point(12, 36);
            this.editorContainerPanel.Name = "editorContainerPanel";
            this.editorContainerPanel.Size = new Size(497, 50);
            this.firstChk.Location = new Point(12, 96);
            this.firstChk.Name = "firstChk";
            this.firstChk.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.firstChk.Properties.RadioGroupIndex = 1;
            this.firstChk.Text = "在开头添加";
            this.lastChk.Checked = true;
            this.lastChk.Location = new Point(140, 96);
            this.lastChk.Name = "lastChk";
            this.lastChk.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.lastChk.Properties.RadioGroupIndex = 1;
            this.lastChk.Text = "在末尾添加";
            this.textTxt.Location = new Point(12, 124);
            this.textTxt.Name = "textTxt";
            this.textTxt.Size = new Size(497, 22);
            this.textTxt.TextChanged += new EventHandler(this.ScopeBox_CheckedChanged);
            this.okBtn.Enabled = false;
            this.okBtn.Location = new Point(353, 160);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 25);
            this.okBtn.Text = "确定";
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(434, 160);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 25);
            this.cancelBtn.Text = "取消";
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(521, 197);
            this.Controls.AddRange(new Control[] { this.scopeLbl, this.editorContainerPanel, this.firstChk, this.lastChk, this.textTxt, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInsert";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加文字";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The scope check boxes of the batch text dialogs: one per configured column, its Target in
    /// the Tag, wrapped in rows on the configured widths.
    /// </summary>
    internal static class ScopeBoxes
    {
        public static void Fill(Control panel, List<CheckBoxSettings> settings, EventHandler checkedChanged)
        {
            // Clears first so that a panel can be refilled without keeping its old boxes.
            panel.Controls.Clear();
            if (settings == null) return;
            int line = 0, left = 10;
            foreach (CheckBoxSettings cs in settings)
            {
                CheckEdit checkEdit = new CheckEdit();
                checkEdit.Name = cs.Name;
                checkEdit.Text = cs.Text;
                checkEdit.Tag = cs.Target;
                checkEdit.Checked = cs.Checked;
                checkEdit.Width = cs.Width;
                // Wraps when a box would pass the panel's right edge. In the 497-wide panel, boxes
                // of width 150 go at 10, 170 and 330; a fourth would end at 640, so it starts a
                // new line at 10, 24 pixels lower.
                if (left + cs.Width > panel.Width)
                {
                    line++;
                    left = 10;
                }
                checkEdit.Location = new Point(left, line * 24);
                left += 10 + cs.Width;
                checkEdit.CheckedChanged += checkedChanged;
                panel.Controls.Add(checkEdit);
            }
        }

        public static bool AnyChecked(Control panel)
        {
            return Targets(panel).Count > 0;
        }

        public static List<string> Targets(Control panel)
        {
            List<string> targets = new List<string>();
            foreach (Control c in panel.Controls)
            {
                CheckEdit checkEdit = c as CheckEdit;
                // Only checked CheckEdits count; any other control in the panel is ignored.
                if (checkEdit != null && checkEdit.Checked) targets.Add(checkEdit.Tag.ToString());
            }
            return targets;
        }
    }
}
