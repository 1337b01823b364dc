namespace AG360Viewer
{
    partial class ImageInfoPnl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private DevExpress.XtraEditors.LabelControl label3;
        private JaldaTix.Controls.CustomTextEdit textUrl;
        private DevExpress.XtraEditors.LabelControl statusStaticText;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbPause;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.PanelControl panelSplitLine;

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

        private void InitializeComponent()
        {
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.textUrl = new JaldaTix.Controls.CustomTextEdit();
            this.statusStaticText = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbPause = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.panelSplitLine = new DevExpress.XtraEditors.PanelControl();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.changeImgBtn = new DevExpress.XtraEditors.SimpleButton();
            this.imgLinkText = new DevExpress.XtraEditors.TextEdit();
            this.imageSnapShot1 = new AG360Viewer.InfoPnl.ImageSnapShot();
            this.cmbDevice = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSplitLine)).BeginInit();
            this.containerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLinkText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "启用/暂停：";
            // 
            // textUrl
            // 
            this.textUrl.BaseMaxLength = 1017;
            this.textUrl.Enabled = false;
            this.textUrl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textUrl.Location = new System.Drawing.Point(94, 40);
            this.textUrl.Name = "textUrl";
            this.textUrl.Size = new System.Drawing.Size(470, 24);
            this.textUrl.TabIndex = 11;
            this.textUrl.Tag = "link";
            // 
            // statusStaticText
            // 
            this.statusStaticText.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStaticText.Location = new System.Drawing.Point(367, 72);
            this.statusStaticText.Name = "statusStaticText";
            this.statusStaticText.Size = new System.Drawing.Size(0, 17);
            this.statusStaticText.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "链接网址：";
            // 
            // cmbPause
            // 
            this.cmbPause.Enabled = false;
            this.cmbPause.Location = new System.Drawing.Point(94, 69);
            this.cmbPause.Name = "cmbPause";
            this.cmbPause.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cmbPause.Properties.Appearance.Options.UseFont = true;
            this.cmbPause.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.cmbPause.Properties.NullText = "<各异>";
            this.cmbPause.Size = new System.Drawing.Size(107, 22);
            this.cmbPause.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(284, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "状态：";
            // 
            // panelSplitLine
            // 
            this.panelSplitLine.Location = new System.Drawing.Point(563, 3);
            this.panelSplitLine.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSplitLine.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSplitLine.Name = "panelSplitLine";
            this.panelSplitLine.Size = new System.Drawing.Size(1, 127);
            this.panelSplitLine.TabIndex = 0;
            // 
            // containerPanel
            // 
            this.containerPanel.Controls.Add(this.changeImgBtn);
            this.containerPanel.Controls.Add(this.imgLinkText);
            this.containerPanel.Controls.Add(this.imageSnapShot1);
            this.containerPanel.Controls.Add(this.cmbDevice);
            this.containerPanel.Controls.Add(this.label4);
            this.containerPanel.Controls.Add(this.panelSplitLine);
            this.containerPanel.Controls.Add(this.label5);
            this.containerPanel.Controls.Add(this.cmbPause);
            this.containerPanel.Controls.Add(this.labelControl1);
            this.containerPanel.Controls.Add(this.label1);
            this.containerPanel.Controls.Add(this.label2);
            this.containerPanel.Controls.Add(this.statusStaticText);
            this.containerPanel.Controls.Add(this.textUrl);
            this.containerPanel.Controls.Add(this.label3);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(1026, 135);
            this.containerPanel.TabIndex = 27;
            // 
            // changeImgBtn
            // 
            this.changeImgBtn.Enabled = false;
            this.changeImgBtn.Location = new System.Drawing.Point(509, 14);
            this.changeImgBtn.Name = "changeImgBtn";
            this.changeImgBtn.Size = new System.Drawing.Size(42, 23);
            this.changeImgBtn.TabIndex = 184;
            this.changeImgBtn.Text = "更换";
            this.changeImgBtn.Click += new System.EventHandler(this.changeImgBtn_Click);
            // 
            // imgLinkText
            // 
            this.imgLinkText.Enabled = false;
            this.imgLinkText.Location = new System.Drawing.Point(94, 11);
            this.imgLinkText.Name = "imgLinkText";
            this.imgLinkText.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.imgLinkText.Properties.Appearance.Options.UseFont = true;
            this.imgLinkText.Size = new System.Drawing.Size(406, 26);
            this.imgLinkText.TabIndex = 183;
            this.imgLinkText.Tag = "imgUrl";
            // 
            // imageSnapShot1
            // 
            this.imageSnapShot1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(231)))));
            this.imageSnapShot1.Appearance.Options.UseBackColor = true;
            this.imageSnapShot1.Location = new System.Drawing.Point(573, 36);
            this.imageSnapShot1.Name = "imageSnapShot1";
            this.imageSnapShot1.Size = new System.Drawing.Size(445, 93);
            this.imageSnapShot1.TabIndex = 182;
            // 
            // cmbDevice
            // 
            this.cmbDevice.Enabled = false;
            this.cmbDevice.Location = new System.Drawing.Point(94, 97);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cmbDevice.Properties.Appearance.Options.UseFont = true;
            this.cmbDevice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDevice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", 1, -1)});
            this.cmbDevice.Properties.NullText = "<各异>";
            this.cmbDevice.Size = new System.Drawing.Size(107, 22);
            this.cmbDevice.TabIndex = 181;
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 17);
            this.label4.TabIndex = 180;
            this.label4.Text = "投放设备：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(573, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 17);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "图片预览：";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = " 图片：";
            // 
            // ImageInfoPnl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.containerPanel);
            this.Name = "ImageInfoPnl";
            this.Size = new System.Drawing.Size(1026, 174);
            this.Controls.SetChildIndex(this.containerPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSplitLine)).EndInit();
            this.containerPanel.ResumeLayout(false);
            this.containerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLinkText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel containerPanel;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbDevice;
        private DevExpress.XtraEditors.LabelControl label4;
        private AG360Viewer.InfoPnl.ImageSnapShot imageSnapShot1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit imgLinkText;
        private DevExpress.XtraEditors.SimpleButton changeImgBtn;
    }
}
