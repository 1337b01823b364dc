namespace TordaRex.Controls
{
    partial class PosBidControl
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
            this.maxBidLbl = new System.Windows.Forms.Label();
            this.cmbRank = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPosSpecMaxprice = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosSpecMaxprice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // maxBidLbl
            // 
            this.maxBidLbl.AutoSize = true;
            this.maxBidLbl.BackColor = System.Drawing.Color.Transparent;
            this.maxBidLbl.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.maxBidLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.maxBidLbl.Location = new System.Drawing.Point(250, 8);
            this.maxBidLbl.Name = "maxBidLbl";
            this.maxBidLbl.Size = new System.Drawing.Size(110, 19);
            this.maxBidLbl.TabIndex = 121;
            this.maxBidLbl.Text = "最高限价-PC端：";
            // 
            // cmbRank
            // 
            this.cmbRank.EditValue = 1;
            this.cmbRank.Location = new System.Drawing.Point(83, 4);
            this.cmbRank.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbRank.Name = "cmbRank";
            this.cmbRank.Properties.AllowMouseWheel = false;
            this.cmbRank.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.cmbRank.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.cmbRank.Properties.Appearance.Options.UseFont = true;
            this.cmbRank.Properties.Appearance.Options.UseForeColor = true;
            this.cmbRank.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.cmbRank.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.cmbRank.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.cmbRank.Properties.AppearanceDropDown.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.cmbRank.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.cmbRank.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbRank.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.cmbRank.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRank.Properties.DropDownItemHeight = 20;
            this.cmbRank.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("第1名", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前2名", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前3名", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前4名", 4, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前5名", 5, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前6名", 6, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前7名", 7, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前8名", 8, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前9名", 9, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前10名", 10, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("右侧第1名", 11, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("右侧前2名", 12, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("右侧前3名", 13, -1)});
            this.cmbRank.Properties.NullText = "<各异>";
            this.cmbRank.Size = new System.Drawing.Size(111, 26);
            this.cmbRank.TabIndex = 119;
            this.cmbRank.Tag = "false";
            this.cmbRank.EditValueChanged += new System.EventHandler(this.cmbRank_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 19);
            this.label1.TabIndex = 122;
            this.label1.Text = "设置参数：";
            // 
            // txtPosSpecMaxprice
            // 
            this.txtPosSpecMaxprice.Location = new System.Drawing.Point(369, 4);
            this.txtPosSpecMaxprice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPosSpecMaxprice.Name = "txtPosSpecMaxprice";
            this.txtPosSpecMaxprice.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.txtPosSpecMaxprice.Properties.Appearance.Options.UseFont = true;
            this.txtPosSpecMaxprice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPosSpecMaxprice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosSpecMaxprice.Properties.Mask.EditMask = "c2";
            this.txtPosSpecMaxprice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPosSpecMaxprice.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPosSpecMaxprice.Properties.NullText = "<各异>";
            this.txtPosSpecMaxprice.Size = new System.Drawing.Size(89, 26);
            this.txtPosSpecMaxprice.TabIndex = 120;
            this.txtPosSpecMaxprice.EditValueChanged += new System.EventHandler(this.txtPosSpecMaxprice_EditValueChanged);
            this.txtPosSpecMaxprice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPosSpecMaxprice_KeyPress);
            // 
            // PosBidControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maxBidLbl);
            this.Controls.Add(this.cmbRank);
            this.Controls.Add(this.txtPosSpecMaxprice);
            this.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PosBidControl";
            this.Size = new System.Drawing.Size(506, 35);
            ((System.ComponentModel.ISupportInitialize)(this.cmbRank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosSpecMaxprice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label maxBidLbl;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbRank;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtPosSpecMaxprice;
    }
}
