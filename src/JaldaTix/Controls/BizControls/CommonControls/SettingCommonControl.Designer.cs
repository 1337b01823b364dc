namespace JaldaTix.Controls.BizControls.CommonControls
{
    partial class SettingCommonControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rdo_histKeepTime = new DevExpress.XtraEditors.RadioGroup();
            this.btn_delHist = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.rdo_histKeepTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl2.Location = new System.Drawing.Point(13, 170);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(126, 20);
            this.labelControl2.TabIndex = 177;
            this.labelControl2.Text = "删除本地操作记录：";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Location = new System.Drawing.Point(13, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(126, 20);
            this.labelControl1.TabIndex = 176;
            this.labelControl1.Text = "操作记录保存时间：";
            // 
            // rdo_histKeepTime
            // 
            this.rdo_histKeepTime.EditValue = 1;
            this.rdo_histKeepTime.Location = new System.Drawing.Point(162, 3);
            this.rdo_histKeepTime.Name = "rdo_histKeepTime";
            this.rdo_histKeepTime.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.rdo_histKeepTime.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdo_histKeepTime.Properties.Appearance.Options.UseBackColor = true;
            this.rdo_histKeepTime.Properties.Appearance.Options.UseFont = true;
            this.rdo_histKeepTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdo_histKeepTime.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("0", "1个月"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "3个月"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("2", "6个月"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("3", "从不删除")});
            this.rdo_histKeepTime.Size = new System.Drawing.Size(263, 155);
            this.rdo_histKeepTime.TabIndex = 174;
            // 
            // btn_delHist
            // 
            this.btn_delHist.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btn_delHist.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_delHist.Appearance.Options.UseBackColor = true;
            this.btn_delHist.Appearance.Options.UseFont = true;
            this.btn_delHist.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_delHist.Location = new System.Drawing.Point(162, 168);
            this.btn_delHist.Name = "btn_delHist";
            this.btn_delHist.Size = new System.Drawing.Size(76, 26);
            this.btn_delHist.TabIndex = 175;
            this.btn_delHist.Text = "删除......";
            this.btn_delHist.Click += new System.EventHandler(this.btn_delHist_Click);
            // 
            // SettingCommonControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.rdo_histKeepTime);
            this.Controls.Add(this.btn_delHist);
            this.Name = "SettingCommonControl";
            this.Size = new System.Drawing.Size(441, 249);
            ((System.ComponentModel.ISupportInitialize)(this.rdo_histKeepTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup rdo_histKeepTime;
        private DevExpress.XtraEditors.SimpleButton btn_delHist;
    }
}
