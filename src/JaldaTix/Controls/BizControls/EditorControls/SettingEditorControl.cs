/*
 * Edits two defaults, a daily budget and a unit bid. Init copies them from BaseAppSetting into the
 * text boxes, and Save writes back the entries that pass its check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TeltaLix;

namespace JaldaTix.Controls.BizControls.EditorControls
{
    /// <summary>
    /// 设置-物料管理：the defaults a plan or unit added in bulk takes when its row leaves them
    /// empty (BaseAppSetting.DefaultBudget and DefaultMaxPrice, saved by SettingController).
    /// </summary>
    public class SettingEditorControl : XtraUserControl
    {
        private LabelControl lblBudget;
        private TextEdit txt_defaultBudget;
        private LabelControl lblMaxPrice;
        private TextEdit txt_defaultMaxPrice;
        private LabelControl lblNote;

        public SettingEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化本控件
        /// </summary>
        public void Init()
        {
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            txt_defaultBudget.Text = setting.DefaultBudget.ToString();
            txt_defaultMaxPrice.Text = setting.DefaultMaxPrice.ToString();
        }

        /// <summary>
        /// Text that is not a number leaves the setting as it was.
        /// </summary>
        public void Save()
        {
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            // Each box is parsed on its own, so a bad budget does not stop a valid bid from being
            // stored; negative numbers are refused like non-numbers, e.g. "-5" keeps the old value
            // while "0" is accepted.
            double value;
            if (double.TryParse(txt_defaultBudget.Text.Trim(), out value) && value >= 0)
                setting.DefaultBudget = value;
            if (double.TryParse(txt_defaultMaxPrice.Text.Trim(), out value) && value >= 0)
                setting.DefaultMaxPrice = value;
        }

        private void InitializeComponent()
        {
            this.lblBudget = new LabelControl();
            this.txt_defaultBudget = new TextEdit();
            this.lblMaxPrice = new LabelControl();
            this.txt_defaultMaxPrice = new TextEdit();
            this.lblNote = new LabelControl();
            this.SuspendLayout();
            this.lblBudget.Location = new Point(20, 24);
            this.lblBudget.Text = "默认每日预算";
            this.txt_defaultBudget.Location = new Point(140, 20);
            this.txt_defaultBudget.Name = "txt_defaultBudget";
            this.txt_defaultBudget.Size = new Size(120, 22);
            this.lblMaxPrice.Location = new Point(20, 60);
            this.lblMaxPrice.Text = "默认推广单元出价";
            this.txt_defaultMaxPrice.Location = new Point(140, 56);
            this.txt_defaultMaxPrice.Name = "txt_defaultMaxPrice";
            this.txt_defaultMaxPrice.Size = new Size(120, 22);
            this.lblNote.Appearance.ForeColor = Color.Gray;
            this.lblNote.Location = new Point(20, 96);
            this.lblNote.Text = "批量添加推广计划和推广单元时，未填写的预算和出价取以上默认值";
            this.Controls.Add(this.lblBudget);
            this.Controls.Add(this.txt_defaultBudget);
            this.Controls.Add(this.lblMaxPrice);
            this.Controls.Add(this.txt_defaultMaxPrice);
            this.Controls.Add(this.lblNote);
            this.Name = "SettingEditorControl";
            this.Size = new Size(503, 361);
            this.ResumeLayout(false);
        }
    }
}
