namespace JalviNor.Views.Forms
{
    partial class FrmGroupPriceSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            txt_price = new DevExpress.XtraEditors.TextEdit();
            cmb_option = new DevExpress.XtraEditors.ImageComboBoxEdit();
            txt_increase = new DevExpress.XtraEditors.TextEdit();
            cmb_unit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            lb_priceWarning = new DevExpress.XtraEditors.LabelControl();
            lb_increaseWarning = new DevExpress.XtraEditors.LabelControl();
            lblPnl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txt_price.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmb_option.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txt_increase.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmb_unit.Properties).BeginInit();
            SuspendLayout();
            // 
            // btn_cancel
            // 
            btn_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btn_cancel.Appearance.Options.UseFont = true;
            btn_cancel.Location = new System.Drawing.Point(307, 129);
            btn_cancel.Name = "btn_cancel";
            btn_cancel.Size = new System.Drawing.Size(75, 26);
            btn_cancel.TabIndex = 4;
            btn_cancel.Text = "取消";
            btn_cancel.Click += btn_cancel_Click;
            // 
            // btn_confirm
            // 
            btn_confirm.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btn_confirm.Appearance.Options.UseFont = true;
            btn_confirm.Location = new System.Drawing.Point(222, 129);
            btn_confirm.Name = "btn_confirm";
            btn_confirm.Size = new System.Drawing.Size(75, 26);
            btn_confirm.TabIndex = 3;
            btn_confirm.Text = "确定";
            btn_confirm.Click += btn_confirm_Click;
            // 
            // radioGroup1
            // 
            radioGroup1.EditValue = 0;
            radioGroup1.Location = new System.Drawing.Point(5, 4);
            radioGroup1.Name = "radioGroup1";
            radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            radioGroup1.Properties.Appearance.Options.UseFont = true;
            radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "出价统一设置为："), new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "调幅：") });
            radioGroup1.Size = new System.Drawing.Size(385, 88);
            radioGroup1.TabIndex = 0;
            radioGroup1.EditValueChanged += radioGroup1_EditValueChanged;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelControl1.Location = new System.Drawing.Point(12, 93);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(211, 17);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "注意：价格四舍五入，取小数点后2位。";
            // 
            // txt_price
            // 
            txt_price.Location = new System.Drawing.Point(147, 17);
            txt_price.Name = "txt_price";
            txt_price.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txt_price.Properties.Appearance.Options.UseFont = true;
            txt_price.Properties.Appearance.Options.UseTextOptions = true;
            txt_price.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txt_price.Properties.DisplayFormat.FormatString = "#,##0.00";
            txt_price.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txt_price.Properties.EditFormat.FormatString = "#,##0.00";
            txt_price.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txt_price.Properties.Mask.ShowPlaceHolders = false;
            txt_price.Size = new System.Drawing.Size(79, 24);
            txt_price.TabIndex = 2;
            txt_price.KeyPress += txt_price_KeyPress;
            // 
            // cmb_option
            // 
            cmb_option.EditValue = 0;
            cmb_option.Location = new System.Drawing.Point(82, 57);
            cmb_option.Name = "cmb_option";
            cmb_option.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmb_option.Properties.Appearance.Options.UseFont = true;
            cmb_option.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmb_option.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("上调", 0, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("下调", 1, -1) });
            cmb_option.Size = new System.Drawing.Size(59, 24);
            cmb_option.TabIndex = 3;
            // 
            // txt_increase
            // 
            txt_increase.Location = new System.Drawing.Point(147, 57);
            txt_increase.Name = "txt_increase";
            txt_increase.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txt_increase.Properties.Appearance.Options.UseFont = true;
            txt_increase.Properties.Appearance.Options.UseTextOptions = true;
            txt_increase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txt_increase.Size = new System.Drawing.Size(79, 24);
            txt_increase.TabIndex = 4;
            txt_increase.KeyPress += txt_price_KeyPress;
            // 
            // cmb_unit
            // 
            cmb_unit.EditValue = 0;
            cmb_unit.Location = new System.Drawing.Point(232, 57);
            cmb_unit.Name = "cmb_unit";
            cmb_unit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmb_unit.Properties.Appearance.Options.UseFont = true;
            cmb_unit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmb_unit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("%", 0, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("元", 1, -1) });
            cmb_unit.Size = new System.Drawing.Size(40, 24);
            cmb_unit.TabIndex = 5;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelControl2.Location = new System.Drawing.Point(232, 21);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(12, 17);
            labelControl2.TabIndex = 6;
            labelControl2.Text = "元";
            // 
            // lb_priceWarning
            // 
            lb_priceWarning.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lb_priceWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            lb_priceWarning.Location = new System.Drawing.Point(289, 21);
            lb_priceWarning.Name = "lb_priceWarning";
            lb_priceWarning.Size = new System.Drawing.Size(72, 17);
            lb_priceWarning.TabIndex = 7;
            lb_priceWarning.Text = "出价不能为空";
            lb_priceWarning.Visible = false;
            // 
            // lb_increaseWarning
            // 
            lb_increaseWarning.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lb_increaseWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            lb_increaseWarning.Location = new System.Drawing.Point(289, 61);
            lb_increaseWarning.Name = "lb_increaseWarning";
            lb_increaseWarning.Size = new System.Drawing.Size(72, 17);
            lb_increaseWarning.TabIndex = 8;
            lb_increaseWarning.Text = "调幅不能为空";
            lb_increaseWarning.Visible = false;
            // 
            // lblPnl
            // 
            lblPnl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblPnl.BackColor = System.Drawing.Color.LightGray;
            lblPnl.Location = new System.Drawing.Point(0, 118);
            lblPnl.Name = "lblPnl";
            lblPnl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lblPnl.Size = new System.Drawing.Size(393, 1);
            lblPnl.TabIndex = 33;
            // 
            // FrmGroupPriceSet
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(393, 166);
            Controls.Add(lblPnl);
            Controls.Add(btn_cancel);
            Controls.Add(lb_increaseWarning);
            Controls.Add(btn_confirm);
            Controls.Add(lb_priceWarning);
            Controls.Add(labelControl2);
            Controls.Add(cmb_unit);
            Controls.Add(labelControl1);
            Controls.Add(txt_increase);
            Controls.Add(txt_price);
            Controls.Add(cmb_option);
            Controls.Add(radioGroup1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmGroupPriceSet";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "高级出价设置";
            FormClosing += FrmGroupPriceSet_FormClosing;
            ((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txt_price.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmb_option.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txt_increase.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmb_unit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraEditors.LabelControl lb_increaseWarning;
        private DevExpress.XtraEditors.LabelControl lb_priceWarning;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_unit;
        private DevExpress.XtraEditors.TextEdit txt_increase;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_option;
        private DevExpress.XtraEditors.TextEdit txt_price;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private System.Windows.Forms.Label lblPnl;
    }
}
