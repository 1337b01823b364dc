/*
 * Collects a URL edit for the selected rows of one grain type (keyword, creative or sublink) in a
 * modal dialog. The constructor builds one scope check box per CheckBoxSettings entry into
 * editorContainerPanel, each tagged with its target column. Four radio-style boxes in one group
 * choose the edit: replace the whole URL, append text, delete one parameter, or delete all
 * parameters. Each change handler resets okBtn.Enabled. OkBtn_Click builds a SetURLOption, exposed
 * through Option, and sets DialogResult, asking for confirmation first when all parameters are to
 * be deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AGBaseEntity;
using TeltaLix;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace JaldaTix.Tools
{
    public partial class FrmURLSet : XtraForm
    {
        /// <summary>
        /// Horizontal gap in pixels before each scope box, and the x position where each new row
        /// starts.
        /// </summary>
        private const int MarginLeft = 10;
        /// <summary>
        /// Stays null until OK is clicked; callers read it through Option after the dialog closes.
        /// </summary>
        private SetURLOption option = null;
        /// <summary>
        /// One Font instance is shared by every generated scope check box.
        /// </summary>
        private Font font = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private GrainType grainType;

        #region 构造函数
        public FrmURLSet(GrainType grainType)
        {
            InitializeComponent();
            this.grainType = grainType;
            List<CheckBoxSettings> checkedLists = null;
            // Any other grain type leaves the list null, so FillEditorContainer returns at once
            // and the panel gets no scope boxes.
            if (grainType == GrainType.Keyword)
            {
                checkedLists = BaseGlobalData.GetInstance().CurrentSEInfo.KeywordURLFormSettings;
            }
            else if (grainType == GrainType.Creative)
            {
                checkedLists = BaseGlobalData.GetInstance().CurrentSEInfo.CreativeURLFormSettings;
            }
            else if (grainType == GrainType.Sublink)
            {
                checkedLists = BaseGlobalData.GetInstance().CurrentSEInfo.SublinkURLFormSettings;
            }
            FillEditorContainer(checkedLists);
        }
        #endregion

        /// <summary>
        /// Places boxes left to right in 24-pixel rows, wrapping when the configured width would
        /// pass the panel edge. Example with panel width 497 and widths 200, 200, 200: the first
        /// box goes at x 10 and left becomes 220; the second at 220 and left becomes 430; the third
        /// would end at 630, so it moves to row 1 at (10, 24). The configured Width is used for
        /// spacing, not the box's auto-sized width.
        /// </summary>
        private void FillEditorContainer(List<CheckBoxSettings> settinglist)
        {
            if (settinglist == null || settinglist.Count == 0)
                return;
            List<CheckEdit> checkEdits = new List<CheckEdit>();
            int line = 0;
            int left = MarginLeft;
            CheckEdit checkEdit;

            foreach (CheckBoxSettings cs in settinglist)
            {
                checkEdit = new CheckEdit();
                checkEdit.Name = cs.Name;
                checkEdit.Text = cs.Text;
                // GetScopeColumns reads this Tag back as the scope column name.
                checkEdit.Tag = cs.Target;
                checkEdit.Checked = cs.Checked;
                // Toggling a scope box re-evaluates whether OK is allowed.
                checkEdit.CheckedChanged += URLCheck_CheckedChanged;
                checkEdit.Properties.Appearance.Font = font;
                checkEdit.Properties.Appearance.Options.UseFont = true;
                checkEdit.Properties.AutoWidth = true;
                if (left + cs.Width > editorContainerPanel.Width)
                {
                    line++;
                    left = MarginLeft;
                }
                checkEdit.Location = new Point(left, line * 24);
                left += MarginLeft + cs.Width;
                checkEdits.Add(checkEdit);
            }
            // Clearing first means a repeated call replaces the boxes instead of stacking them. A
            // null or empty list returns before this point, so it leaves the panel's current
            // contents.
            editorContainerPanel.Controls.Clear();
            editorContainerPanel.Controls.AddRange(checkEdits.ToArray());
        }
        
        #region 功能性函数
        /// <summary>
        /// Stops at the first checked CheckEdit; controls of any other type are skipped.
        /// </summary>
        private bool IsCheckEditContainerContainsChecked()
        {
            bool result = false;
            CheckEdit checkEdit;
            foreach (Control c in editorContainerPanel.Controls)
            {
                if ((checkEdit = c as CheckEdit) == null || !(checkEdit.Checked))
                    continue;
                result = true;
                break;
            }
            return result;
        }
        #endregion

        #region 属性
        /// <summary>
        /// Write-only, and it overwrites the placeholder text set in the designer.
        /// </summary>
        public string TitleText { set { this.scopeLbl.Text = value; } }
        public SetURLOption Option { get { return option; } }
        #endregion

        #region 事件处理
        /// <summary>
        /// Each text handler tests only its own editor and trims only spaces. GetURLOption trims
        /// all whitespace.
        /// </summary>
        private void UrlMemoExEdit_TextChanged(object sender, EventArgs e)
        {
            bool checkContainerChecked = IsCheckEditContainerContainsChecked();
            this.okBtn.Enabled = checkContainerChecked && !string.IsNullOrEmpty(urlMemoExEdit.Text.Trim(' '));
        }
        private void AddTextTxt_TextChanged(object sender, EventArgs e)
        {
            bool checkContainerChecked = IsCheckEditContainerContainsChecked();
            this.okBtn.Enabled = checkContainerChecked && !string.IsNullOrEmpty(addTextTxt.Text.Trim(' '));
        }
        private void DelParamTxt_TextChanged(object sender, EventArgs e)
        {
            bool checkContainerChecked = IsCheckEditContainerContainsChecked();
            this.okBtn.Enabled = checkContainerChecked && !string.IsNullOrEmpty(delParamTxt.Text.Trim(' '));
        }

        /// <summary>
        /// The mode handlers enable only the selected mode's editor. This one does not consult the
        /// scope boxes.
        /// </summary>
        private void AllModifyChk_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedTag = allModifyChk.Checked;
            urlMemoExEdit.Enabled = checkedTag;
            okBtn.Enabled = checkedTag && !string.IsNullOrEmpty(urlMemoExEdit.Text.Trim(' '));
        }

        private void AddTextChk_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedTag = addTextChk.Checked;
            addTextTxt.Enabled = checkedTag;
            okBtn.Enabled = checkedTag && !string.IsNullOrEmpty(addTextTxt.Text.Trim(' '));
        }
        private void DelParamChk_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedTag = delParamChk.Checked;
            delParamTxt.Enabled = checkedTag;
            okBtn.Enabled = checkedTag && !string.IsNullOrEmpty(delParamTxt.Text.Trim(' '));
        }
        /// <summary>
        /// Delete-all takes no text, so it needs only a checked scope box.
        /// </summary>
        private void AllDelChk_CheckedChanged(object sender, EventArgs e)
        {
            bool checkContainerChecked = IsCheckEditContainerContainsChecked();
            this.okBtn.Enabled = allDelChk.Checked && checkContainerChecked;
        }

        /// <summary>
        /// Runs for each scope box: OK needs some scope box checked, and the chosen way's text.
        /// </summary>
        private void URLCheck_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedTag = IsCheckEditContainerContainsChecked();
            bool okEnable = false;
            // The radio group lets at most one mode be checked, and this test order matches
            // GetURLOption.
            if (allModifyChk.Checked)
            {
                okEnable = checkedTag && !string.IsNullOrEmpty(urlMemoExEdit.Text.Trim(' '));
            }
            else if (addTextChk.Checked)
            {
                okEnable = checkedTag && !string.IsNullOrEmpty(addTextTxt.Text.Trim(' '));
            }
            else if (delParamChk.Checked)
            {
                okEnable = checkedTag && !string.IsNullOrEmpty(delParamTxt.Text.Trim(' '));
            }
            else if (allDelChk.Checked)
            {
                okEnable = checkedTag;
            }
            okBtn.Enabled = okEnable;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            option = GetURLOption();
            if (option.Type == SetURLOption.SetOption.DelAll)
            {
                // If the user declines, the dialog stays open, but option already holds the
                // delete-all choice.
                if (XtraMessageBox.Show(null, this, "您选中的所有子链参数将被删除，确认继续执行吗？", null, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Close does not reset option, so it may still hold the value from a declined delete-all
        /// confirmation.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Returns the Tag text of each checked scope box, in the panel's control order.
        /// </summary>
        private List<string> GetScopeColumns()
        {
            List<string> targetScopes = new List<string>();
            CheckEdit checkEdit;
            foreach (Control c in editorContainerPanel.Controls)
            {
                if ((checkEdit = c as CheckEdit) == null || !checkEdit.Checked)
                    continue;
                targetScopes.Add(checkEdit.Tag.ToString());
            }
            return targetScopes;
        }
        /// <summary>
        /// Falls back to DelAll whenever none of the first three modes is checked. In that case
        /// OptionString is left unset.
        /// </summary>
        private SetURLOption GetURLOption()
        {
            SetURLOption optionResult = new SetURLOption();
            optionResult.grainType = this.grainType;
            optionResult.ScopeColumns = this.GetScopeColumns();
            if (allModifyChk.Checked)
            {
                optionResult.Type = SetURLOption.SetOption.AllModify;
                optionResult.OptionString = urlMemoExEdit.Text.Trim();
            }
            else if (addTextChk.Checked)
            {
                optionResult.Type = SetURLOption.SetOption.AddText;
                optionResult.OptionString = addTextTxt.Text.Trim();
            }
            else if (delParamChk.Checked)
            {
                optionResult.Type = SetURLOption.SetOption.DelParam;
                optionResult.OptionString = delParamTxt.Text.Trim();
            }
            else
            {
                optionResult.Type = SetURLOption.SetOption.DelAll;
            }
            return optionResult;
        }
    }
}
