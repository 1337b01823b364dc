/*
 * Edits one fixed bid and reports every change to two listeners. In PC mode it shows only the
 * price. SetMobileType relabels the price as the mobile price and shows the PC price it gives,
 * which is Bid divided by PriceRatio. ShowPCPrice recomputes that PC price whenever the text or
 * the ratio changes. ParamsDiff empties the editor to mark keywords whose settings differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TordaRex.Controls
{
    /// <summary>
    /// 指定出价：the page of the strategy editor where a fixed price is entered. On a mobile scheme
    /// the price is the mobile price, and the PC price it gives (price / mobile price ratio) is
    /// shown beside it.
    /// </summary>
    public class SpecifyBidControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 设备类型：0 PC端，1 移动端
        /// </summary>
        private int deviceType = 0;
        /// <summary>
        /// Both events are raised after each edit of the price, and the specify event goes first.
        /// </summary>
        public event SpecifyValueChangedEventHandler SpecifyValueChangedEvent;
        public event ValueChangedEventHandler ValueChangedEvent;

        /// <summary>
        /// 移动出价比例
        /// </summary>
        private float priceRatio = -1;
        /// <summary>
        /// Setting the ratio refreshes the PC price at once. The initial -1 means no ratio yet, and
        /// then no PC price is shown.
        /// </summary>
        public float PriceRatio
        {
            set
            {
                priceRatio = value;
                ShowPCPrice();
            }
            get { return priceRatio; }
        }

        public SpecifyBidControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 指定出价; -404 while the keywords differ (after ParamsDiff).
        /// </summary>
        public float Bid
        {
            get
            {
                // The value -404 survives only when EditValue is null. Text that fails to parse
                // comes back as 0, because TryParse writes 0 on failure.
                float bid = -404;
                if (txtPrice.EditValue != null)
                    float.TryParse(txtPrice.EditValue.ToString(), out bid);
                return bid;
            }
            set
            {
                // Formats with two decimals, so 2.5 becomes "2.50".
                txtPrice.Text = value.ToString("f2");
            }
        }

        public void SetDefaultType()
        {
            deviceType = 0;
            labPrice.Text = "指定出价：";
            SetObjectPriceVisible(false);
            labErrorTip.Visible = false;
        }

        public void SetMobileType()
        {
            // A repeat call returns early. Unlike SetDefaultType, it leaves the error tip as it
            // is.
            if (deviceType == 1)
                return;
            deviceType = 1;
            labPrice.Text = "移动出价：";
            SetObjectPriceVisible(true);
        }

        /// <summary>
        /// 参数设置差异：the editor shows "&lt;各异&gt;".
        /// </summary>
        public void ParamsDiff()
        {
            // A null value makes the editor show its NullText, and Bid then reads -404.
            txtPrice.EditValue = null;
        }

        /// <summary>
        /// Shows or hides the PC price that the mobile price gives.
        /// </summary>
        public void SetObjectPriceVisible(bool isVisible)
        {
            labPCPrice.Visible = isVisible;
            labPCPriceNum.Visible = isVisible;
        }

        /// <summary>
        /// 部分关键词的移动出价低于最低出价
        /// </summary>
        public void SetLittleThanMinPriceErrorTipVisible(bool isVisible)
        {
            labErrorTip.Visible = isVisible;
        }

        private void ShowPCPrice()
        {
            float bid = Bid;
            // For example, bid 2.00 with ratio 1.6 gives 1.25, shown in the current culture's
            // currency format. A negative bid such as -404, or a ratio of 0 or less, leaves the
            // label empty.
            labPCPriceNum.Text = bid >= 0 && priceRatio > 0 ? (bid / priceRatio).ToString("c2") : string.Empty;
        }

        private void txtPrice_EditValueChanged(object sender, EventArgs e)
        {
            // The PC price is updated before the listeners run, so they see a current label.
            ShowPCPrice();
            if (SpecifyValueChangedEvent != null)
                SpecifyValueChangedEvent();
            if (ValueChangedEvent != null)
                ValueChangedEvent();
        }

        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, one decimal point and backspace only.
            if (e.KeyChar == (char)8)
                return;
            // Any key other than a digit, '.' or backspace is swallowed. A second '.' is refused
            // when the text already holds one.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.')
                e.Handled = true;
            else if (e.KeyChar == '.' && txtPrice.Text.Contains("."))
                e.Handled = true;
        }

        private DevExpress.XtraEditors.TextEdit txtPrice;
        private Label labSetting;
        private Label labPrice;
        private Label labPCPrice;
        private Label labPCPriceNum;
        private Label labErrorTip;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer container is disposed here. The child controls go with base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.labSetting = new Label();
            this.labPrice = new Label();
            this.labPCPrice = new Label();
            this.labPCPriceNum = new Label();
            this.labErrorTip = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labSetting
            // 
            this.labSetting.AutoSize = true;
            this.labSetting.Font = new Font("微软雅黑", 9.5F, FontStyle.Bold);
            this.labSetting.Location = new Point(5, 8);
            this.labSetting.Name = "labSetting";
            this.labSetting.Size = new Size(74, 19);
            this.labSetting.Text = "设置参数：";
            // 
            // labPrice
            // 
            this.labPrice.AutoSize = true;
            this.labPrice.ForeColor = Color.FromArgb(60, 60, 60);
            this.labPrice.Location = new Point(80, 8);
            this.labPrice.Name = "labPrice";
            this.labPrice.Size = new Size(74, 19);
            this.labPrice.Text = "指定出价：";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new Point(155, 4);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Properties.Appearance.Font = new Font("微软雅黑", 9.5F);
            this.txtPrice.Properties.Appearance.Options.UseFont = true;
            this.txtPrice.Properties.NullText = "<各异>";
            this.txtPrice.Size = new Size(80, 26);
            this.txtPrice.TabIndex = 0;
            this.txtPrice.EditValueChanged += new EventHandler(this.txtPrice_EditValueChanged);
            this.txtPrice.KeyPress += new KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // labPCPrice
            // 
            this.labPCPrice.AutoSize = true;
            this.labPCPrice.ForeColor = Color.FromArgb(60, 60, 60);
            this.labPCPrice.Location = new Point(250, 8);
            this.labPCPrice.Name = "labPCPrice";
            this.labPCPrice.Size = new Size(143, 19);
            this.labPCPrice.Text = "PC端出价相应调整为：";
            this.labPCPrice.Visible = false;
            // 
            // labPCPriceNum
            // 
            this.labPCPriceNum.AutoSize = true;
            this.labPCPriceNum.ForeColor = Color.FromArgb(255, 128, 0);
            this.labPCPriceNum.Location = new Point(395, 8);
            this.labPCPriceNum.Name = "labPCPriceNum";
            this.labPCPriceNum.Size = new Size(44, 19);
            this.labPCPriceNum.Visible = false;
            // 
            // labErrorTip
            // 
            this.labErrorTip.AutoSize = true;
            this.labErrorTip.ForeColor = Color.Red;
            this.labErrorTip.Location = new Point(450, 8);
            this.labErrorTip.Name = "labErrorTip";
            this.labErrorTip.Size = new Size(200, 19);
            this.labErrorTip.Text = "部分关键词的出价将低于最低出价";
            this.labErrorTip.Visible = false;
            // 
            // SpecifyBidControl
            // 
            this.Controls.Add(this.labErrorTip);
            this.Controls.Add(this.labPCPriceNum);
            this.Controls.Add(this.labPCPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.labPrice);
            this.Controls.Add(this.labSetting);
            this.Name = "SpecifyBidControl";
            this.Size = new Size(568, 35);
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
