/*
 * Returns a budget type and an amount. Type 0 disables the amount box and yields 0, while a daily
 * or weekly type needs an amount within range before OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace JaldaTix.Forms.Tools
{
    /// <summary>
    /// 账户预算：picks the account's budget type (0 no limit, 1 daily, 2 weekly, the types
    /// AccountGraphController.GetBudgetTitle names) and amount. With no limit the amount is 0.
    /// </summary>
    public class FrmAccountBudget : XtraForm
    {
        private RadioGroup rgBudgetType;
        private LabelControl lblBudget;
        private TextEdit txtBudget;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmAccountBudget()
        {
            InitializeComponent();
            // The handler is called directly so that the amount box's enabled state matches the
            // starting type.
            rgBudgetType.EditValue = 1;
            rgBudgetType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 预算类型：0 不限定，1 日预算，2 周预算
        /// </summary>
        public int BudgetType
        {
            // The selected RadioGroupItem's value: 0, 1 or 2.
            get { return Convert.ToInt32(rgBudgetType.EditValue); }
        }

        /// <summary>
        /// 预算金额
        /// </summary>
        public double Budget { get; private set; }

        private void rgBudgetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtBudget.Enabled = BudgetType != 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double budget = 0;
            if (BudgetType != 0)
            {
                // The amount runs from 50 to 10000000, as a plan's daily budget does.
                if (!double.TryParse(txtBudget.Text.Trim(), out budget) || budget < 50 || budget > 10000000)
                {
                    XtraMessageBox.Show("预算金额应为50～10000000之间的数字！", "提示", MessageBoxButtons.OK);
                    return;
                }
            }
            // Budget is set only by a valid OK; with type 0 it is 0 whatever the box holds.
            Budget = budget;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.rgBudgetType = new RadioGroup();
            this.lblBudget = new LabelControl();
            this.txtBudget = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.rgBudgetType.Location = new Point(20, 16);
            this.rgBudgetType.Name = "rgBudgetType";
            this.rgBudgetType.Size = new Size(240, 28);
            this.rgBudgetType.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, "不限定"),
                new RadioGroupItem(1, "日预算"),
                new RadioGroupItem(2, "周预算")});
            this.rgBudgetType.SelectedIndexChanged += new EventHandler(this.rgBudgetType_SelectedIndexChanged);
            this.lblBudget.Location = new Point(20, 60);
            this.lblBudget.Text = "预算金额";
            this.txtBudget.Location = new Point(90, 56);
            this.txtBudget.Name = "txtBudget";
            this.txtBudget.Size = new Size(150, 20);
            this.btnOK.Location = new Point(84, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(170, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(275, 136);
            this.Controls.Add(this.rgBudgetType);
            this.Controls.Add(this.lblBudget);
            this.Controls.Add(this.txtBudget);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAccountBudget";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改账户预算";
            this.ResumeLayout(false);
        }
    }
}
