namespace JaldaTix.Controls.BizControls.BidControls
{
    partial class SettingBidControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txt_rivalList;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.RadioGroup rdo_case_sensitive;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txt_zhDomain;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.PictureBox pictureBox1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingBidControl));
            this.txt_rivalList = new System.Windows.Forms.TextBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.rdo_case_sensitive = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txt_zhDomain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.rdo_case_sensitive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_zhDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_rivalList
            // 
            this.txt_rivalList.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_rivalList.Location = new System.Drawing.Point(125, 21);
            this.txt_rivalList.Multiline = true;
            this.txt_rivalList.Name = "txt_rivalList";
            this.txt_rivalList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_rivalList.Size = new System.Drawing.Size(323, 60);
            this.txt_rivalList.TabIndex = 194;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelControl5.Location = new System.Drawing.Point(3, 21);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(84, 20);
            this.labelControl5.TabIndex = 188;
            this.labelControl5.Text = "设置竞争对手";
            // 
            // rdo_case_sensitive
            // 
            this.rdo_case_sensitive.EditValue = 1;
            this.rdo_case_sensitive.Location = new System.Drawing.Point(118, 85);
            this.rdo_case_sensitive.Name = "rdo_case_sensitive";
            this.rdo_case_sensitive.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.rdo_case_sensitive.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.rdo_case_sensitive.Properties.Appearance.Options.UseBackColor = true;
            this.rdo_case_sensitive.Properties.Appearance.Options.UseFont = true;
            this.rdo_case_sensitive.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdo_case_sensitive.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "是"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "否")});
            this.rdo_case_sensitive.Size = new System.Drawing.Size(239, 29);
            this.rdo_case_sensitive.TabIndex = 195;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelControl7.Location = new System.Drawing.Point(3, 89);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(96, 20);
            this.labelControl7.TabIndex = 186;
            this.labelControl7.Text = "区分URL大小写";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelControl1.Location = new System.Drawing.Point(3, 417);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 20);
            this.labelControl1.TabIndex = 196;
            this.labelControl1.Text = "说明：";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelControl2.Location = new System.Drawing.Point(3, 438);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(498, 40);
            this.labelControl2.TabIndex = 197;
            this.labelControl2.Text = "1、仅支持对已上传到百度服务器的词执行竞价，您在本地新增的关键词不会显示\r\n到竞价列表中";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelControl3.Location = new System.Drawing.Point(3, 136);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 20);
            this.labelControl3.TabIndex = 198;
            this.labelControl3.Text = "中文域名";
            // 
            // txt_zhDomain
            // 
            this.txt_zhDomain.Location = new System.Drawing.Point(125, 136);
            this.txt_zhDomain.Name = "txt_zhDomain";
            this.txt_zhDomain.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txt_zhDomain.Properties.Appearance.Options.UseFont = true;
            this.txt_zhDomain.Size = new System.Drawing.Size(178, 24);
            this.txt_zhDomain.TabIndex = 199;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelControl4.Location = new System.Drawing.Point(3, 113);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(490, 20);
            this.labelControl4.TabIndex = 200;
            this.labelControl4.Text = "若您的广告在移动端投放时，显示的是中文域名（如下图所示），请填写红框处";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new System.Drawing.Point(125, 166);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(355, 205);
            this.pictureBox1.TabIndex = 201;
            this.pictureBox1.TabStop = false;
            // 
            // SettingBidControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txt_zhDomain);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txt_rivalList);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.rdo_case_sensitive);
            this.Controls.Add(this.labelControl7);
            this.Name = "SettingBidControl";
            this.Size = new System.Drawing.Size(606, 483);
            ((System.ComponentModel.ISupportInitialize)(this.rdo_case_sensitive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_zhDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
