/*
 * Collects a bulk bid change: radio item 0 sets one fixed price, item 1 raises or lowers bids by
 * an amount or a percentage. OK checks the entered number, builds a SetPriceOption and closes with
 * DialogResult.OK. Cancel leaves Option as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TeltaLix;

namespace JaldaTix.Tools
{
    /// <summary>
    /// 批量设置出价：asks how the selected units' bids change, either one given price or a change
    /// up or down by an amount or a percentage. Option holds the answer for Function.GetTargetPrice.
    /// </summary>
    public class FrmGroupPriceSet : XtraForm
    {
        private RadioGroup rgOption;
        private TextEdit txtPrice;
        private ComboBoxEdit cmbIncrease;
        private TextEdit txtIncrease;
        private ComboBoxEdit cmbUnit;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public SetPriceOption Option;

        public FrmGroupPriceSet()
        {
            InitializeComponent();
            rgOption.EditValue = 0;
            // The handler ignores its arguments, so calling it here with nulls enables only
            // txtPrice before the dialog is shown.
            rgOption_SelectedIndexChanged(null, null);
        }

        private void rgOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value 0 means a fixed price. Any other value enables the three adjustment controls
            // instead.
            bool specify = Convert.ToInt32(rgOption.EditValue) == 0;
            txtPrice.Enabled = specify;
            cmbIncrease.Enabled = txtIncrease.Enabled = cmbUnit.Enabled = !specify;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SetPriceOption option = new SetPriceOption();
            if (Convert.ToInt32(rgOption.EditValue) == 0)
            {
                option.Type = SetPriceOption.SetOption.Specialval;
                // Input such as "abc", "0" or "-5" shows the warning and returns, so the dialog
                // stays open and Option is unchanged.
                if (!double.TryParse(txtPrice.Text.Trim(), out option.Price) || option.Price <= 0)
                {
                    XtraMessageBox.Show("请输入大于0的出价！", "提示", MessageBoxButtons.OK);
                    return;
                }
            }
            else
            {
                option.Type = SetPriceOption.SetOption.EditPercent;
                // Index 0 is 上调, so choosing 下调 gives false.
                option.IsIncrease = cmbIncrease.SelectedIndex == 0;
                // Index 0 is "%" and index 1 is "元". For example 下调, 10 and % give IsIncrease
                // false, IsMultiplyPercent true and IncreasValue 10.
                option.IsMultiplyPercent = cmbUnit.SelectedIndex == 0;
                if (!double.TryParse(txtIncrease.Text.Trim(), out option.IncreasValue) || option.IncreasValue <= 0)
                {
                    XtraMessageBox.Show("请输入大于0的调整幅度！", "提示", MessageBoxButtons.OK);
                    return;
                }
            }
            // Option is set only after the check passes, so a caller reading it after OK gets a
            // complete value.
            Option = option;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.rgOption = new RadioGroup();
            this.txtPrice = new TextEdit();
            this.cmbIncrease = new ComboBoxEdit();
            this.txtIncrease = new TextEdit();
            this.cmbUnit = new ComboBoxEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.rgOption.Location = new Point(20, 16);
            this.rgOption.Name = "rgOption";
            this.rgOption.Size = new Size(90, 64);
            this.rgOption.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, "指定出价"),
                new RadioGroupItem(1, "调整幅度")});
            this.rgOption.SelectedIndexChanged += new EventHandler(this.rgOption_SelectedIndexChanged);
            this.txtPrice.Location = new Point(120, 20);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(80, 20);
            this.cmbIncrease.Location = new Point(120, 54);
            this.cmbIncrease.Name = "cmbIncrease";
            this.cmbIncrease.Size = new Size(60, 20);
            this.cmbIncrease.Properties.Items.AddRange(new object[] { "上调", "下调" });
            this.cmbIncrease.SelectedIndex = 0;
            this.txtIncrease.Location = new Point(186, 54);
            this.txtIncrease.Name = "txtIncrease";
            this.txtIncrease.Size = new Size(60, 20);
            this.cmbUnit.Location = new Point(252, 54);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new Size(50, 20);
            this.cmbUnit.Properties.Items.AddRange(new object[] { "%", "元" });
            this.cmbUnit.SelectedIndex = 0;
            this.btnOK.Location = new Point(130, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(216, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 136);
            this.Controls.Add(this.rgOption);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.cmbIncrease);
            this.Controls.Add(this.txtIncrease);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGroupPriceSet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量设置出价";
            this.ResumeLayout(false);
        }
    }
}
