namespace AG360Viewer
{
    partial class IdeaInfoPnl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.panelControl_vertline = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txt_ideaTitle = new JaldaTix.Controls.CustomIdeaTextEdit();
            this.txt_ideaDes1 = new JaldaTix.Controls.CustomIdeaTextEdit();
            this.txt_displayURL = new JaldaTix.Controls.CustomTextEdit();
            this.txt_connectURL = new JaldaTix.Controls.CustomTextEdit();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.cmbPause = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.mobileStatusLabel = new DevExpress.XtraEditors.LabelControl();
            this.deviceLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.mobileDisplayUrl_label = new DevExpress.XtraEditors.LabelControl();
            this.mobileUrl_label = new DevExpress.XtraEditors.LabelControl();
            this.displayUrl_label = new DevExpress.XtraEditors.LabelControl();
            this.url_label = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txt_connectURL_Mobile = new JaldaTix.Controls.CustomTextEdit();
            this.txt_displayURL_Mobile = new JaldaTix.Controls.CustomTextEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txt_ideaDes2 = new JaldaTix.Controls.CustomIdeaTextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_vertline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl_vertline
            // 
            this.panelControl_vertline.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.panelControl_vertline.Location = new System.Drawing.Point(436, 4);
            this.panelControl_vertline.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl_vertline.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_vertline.Name = "panelControl_vertline";
            this.panelControl_vertline.Size = new System.Drawing.Size(1, 195);
            this.panelControl_vertline.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl1.Location = new System.Drawing.Point(4, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 17);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "创意标题：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl2.Location = new System.Drawing.Point(4, 31);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(67, 17);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "创意描述1：";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl3.Location = new System.Drawing.Point(4, 82);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 17);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "链接网址：";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl4.Location = new System.Drawing.Point(4, 107);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 17);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "显示网址：";
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl5.Location = new System.Drawing.Point(463, 82);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 17);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "创意预览：";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl6.Location = new System.Drawing.Point(463, 5);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(36, 17);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "状态：";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl7.Location = new System.Drawing.Point(463, 51);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(65, 17);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = "启用/暂停：";
            // 
            // txt_ideaTitle
            // 
            this.txt_ideaTitle.BaseMaxLength = 50;
            this.txt_ideaTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_ideaTitle.IgnoreChars = new char[] { '{', '}' };
            this.txt_ideaTitle.Location = new System.Drawing.Point(93, 3);
            this.txt_ideaTitle.Name = "txt_ideaTitle";
            this.txt_ideaTitle.Size = new System.Drawing.Size(337, 24);
            this.txt_ideaTitle.TabIndex = 1;
            // 
            // txt_ideaDes1
            // 
            this.txt_ideaDes1.BaseMaxLength = 80;
            this.txt_ideaDes1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_ideaDes1.IgnoreChars = new char[] { '{', '}', '^' };
            this.txt_ideaDes1.Location = new System.Drawing.Point(93, 29);
            this.txt_ideaDes1.Name = "txt_ideaDes1";
            this.txt_ideaDes1.Size = new System.Drawing.Size(337, 24);
            this.txt_ideaDes1.TabIndex = 2;
            // 
            // txt_displayURL
            // 
            this.txt_displayURL.BaseMaxLength = 40;
            this.txt_displayURL.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_displayURL.Location = new System.Drawing.Point(93, 105);
            this.txt_displayURL.Name = "txt_displayURL";
            this.txt_displayURL.Size = new System.Drawing.Size(337, 24);
            this.txt_displayURL.TabIndex = 4;
            // 
            // txt_connectURL
            // 
            this.txt_connectURL.BaseMaxLength = 1024;
            this.txt_connectURL.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_connectURL.Location = new System.Drawing.Point(93, 80);
            this.txt_connectURL.Name = "txt_connectURL";
            this.txt_connectURL.Size = new System.Drawing.Size(337, 24);
            this.txt_connectURL.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblStatus.Location = new System.Drawing.Point(546, 5);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.TabIndex = 21;
            // 
            // cmbPause
            // 
            this.cmbPause.Location = new System.Drawing.Point(546, 48);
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
            this.cmbPause.TabIndex = 5;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(469, 83);
            this.webBrowser1.TabIndex = 26;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelControl15);
            this.panel1.Controls.Add(this.mobileStatusLabel);
            this.panel1.Controls.Add(this.deviceLabel);
            this.panel1.Controls.Add(this.labelControl14);
            this.panel1.Controls.Add(this.mobileDisplayUrl_label);
            this.panel1.Controls.Add(this.mobileUrl_label);
            this.panel1.Controls.Add(this.displayUrl_label);
            this.panel1.Controls.Add(this.url_label);
            this.panel1.Controls.Add(this.labelControl11);
            this.panel1.Controls.Add(this.labelControl10);
            this.panel1.Controls.Add(this.labelControl8);
            this.panel1.Controls.Add(this.labelControl9);
            this.panel1.Controls.Add(this.txt_connectURL_Mobile);
            this.panel1.Controls.Add(this.txt_displayURL_Mobile);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.panelControl_vertline);
            this.panel1.Controls.Add(this.labelControl12);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.cmbPause);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.txt_connectURL);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.txt_displayURL);
            this.panel1.Controls.Add(this.labelControl6);
            this.panel1.Controls.Add(this.txt_ideaDes2);
            this.panel1.Controls.Add(this.txt_ideaDes1);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Controls.Add(this.txt_ideaTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(921, 204);
            this.panel1.TabIndex = 27;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl15.Location = new System.Drawing.Point(463, 26);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 17);
            this.labelControl15.TabIndex = 186;
            this.labelControl15.Text = "移动状态：";
            // 
            // mobileStatusLabel
            // 
            this.mobileStatusLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.mobileStatusLabel.Location = new System.Drawing.Point(546, 26);
            this.mobileStatusLabel.Name = "mobileStatusLabel";
            this.mobileStatusLabel.Size = new System.Drawing.Size(0, 17);
            this.mobileStatusLabel.TabIndex = 187;
            // 
            // deviceLabel
            // 
            this.deviceLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.deviceLabel.Location = new System.Drawing.Point(95, 182);
            this.deviceLabel.Name = "deviceLabel";
            this.deviceLabel.Size = new System.Drawing.Size(0, 17);
            this.deviceLabel.TabIndex = 185;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl14.Location = new System.Drawing.Point(4, 182);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 17);
            this.labelControl14.TabIndex = 184;
            this.labelControl14.Text = "投放设备：";
            // 
            // mobileDisplayUrl_label
            // 
            this.mobileDisplayUrl_label.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mobileDisplayUrl_label.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.mobileDisplayUrl_label.Appearance.ForeColor = System.Drawing.Color.Red;
            this.mobileDisplayUrl_label.Location = new System.Drawing.Point(421, 160);
            this.mobileDisplayUrl_label.Name = "mobileDisplayUrl_label";
            this.mobileDisplayUrl_label.Size = new System.Drawing.Size(6, 17);
            this.mobileDisplayUrl_label.TabIndex = 183;
            this.mobileDisplayUrl_label.Text = "*";
            this.mobileDisplayUrl_label.ToolTip = "必填项";
            // 
            // mobileUrl_label
            // 
            this.mobileUrl_label.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mobileUrl_label.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.mobileUrl_label.Appearance.ForeColor = System.Drawing.Color.Red;
            this.mobileUrl_label.Location = new System.Drawing.Point(421, 135);
            this.mobileUrl_label.Name = "mobileUrl_label";
            this.mobileUrl_label.Size = new System.Drawing.Size(6, 17);
            this.mobileUrl_label.TabIndex = 182;
            this.mobileUrl_label.Text = "*";
            this.mobileUrl_label.ToolTip = "必填项";
            // 
            // displayUrl_label
            // 
            this.displayUrl_label.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.displayUrl_label.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.displayUrl_label.Appearance.ForeColor = System.Drawing.Color.Red;
            this.displayUrl_label.Location = new System.Drawing.Point(421, 111);
            this.displayUrl_label.Name = "displayUrl_label";
            this.displayUrl_label.Size = new System.Drawing.Size(6, 17);
            this.displayUrl_label.TabIndex = 183;
            this.displayUrl_label.Text = "*";
            this.displayUrl_label.ToolTip = "必填项";
            // 
            // url_label
            // 
            this.url_label.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.url_label.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.url_label.Appearance.ForeColor = System.Drawing.Color.Red;
            this.url_label.Location = new System.Drawing.Point(421, 86);
            this.url_label.Name = "url_label";
            this.url_label.Size = new System.Drawing.Size(6, 17);
            this.url_label.TabIndex = 182;
            this.url_label.Text = "*";
            this.url_label.ToolTip = "必填项";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl11.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl11.Location = new System.Drawing.Point(421, 35);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(6, 17);
            this.labelControl11.TabIndex = 181;
            this.labelControl11.Text = "*";
            this.labelControl11.ToolTip = "必填项";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl10.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl10.Location = new System.Drawing.Point(421, 10);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(6, 17);
            this.labelControl10.TabIndex = 180;
            this.labelControl10.Text = "*";
            this.labelControl10.ToolTip = "必填项";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl8.Location = new System.Drawing.Point(4, 132);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(84, 17);
            this.labelControl8.TabIndex = 36;
            this.labelControl8.Text = "移动链接网址：";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl9.Location = new System.Drawing.Point(4, 157);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(84, 17);
            this.labelControl9.TabIndex = 37;
            this.labelControl9.Text = "移动显示网址：";
            // 
            // txt_connectURL_Mobile
            // 
            this.txt_connectURL_Mobile.BaseMaxLength = 1024;
            this.txt_connectURL_Mobile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_connectURL_Mobile.Location = new System.Drawing.Point(93, 130);
            this.txt_connectURL_Mobile.Name = "txt_connectURL_Mobile";
            this.txt_connectURL_Mobile.Size = new System.Drawing.Size(337, 24);
            this.txt_connectURL_Mobile.TabIndex = 34;
            // 
            // txt_displayURL_Mobile
            // 
            this.txt_displayURL_Mobile.BaseMaxLength = 40;
            this.txt_displayURL_Mobile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_displayURL_Mobile.Location = new System.Drawing.Point(93, 155);
            this.txt_displayURL_Mobile.Name = "txt_displayURL_Mobile";
            this.txt_displayURL_Mobile.Size = new System.Drawing.Size(337, 24);
            this.txt_displayURL_Mobile.TabIndex = 35;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.webBrowser1);
            this.panel2.Location = new System.Drawing.Point(446, 113);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(471, 85);
            this.panel2.TabIndex = 27;
            // 
            // txt_ideaDes2
            // 
            this.txt_ideaDes2.BaseMaxLength = 80;
            this.txt_ideaDes2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txt_ideaDes2.IgnoreChars = new char[] { '{', '}', '^' };
            this.txt_ideaDes2.Location = new System.Drawing.Point(93, 55);
            this.txt_ideaDes2.Name = "txt_ideaDes2";
            this.txt_ideaDes2.Size = new System.Drawing.Size(337, 24);
            this.txt_ideaDes2.TabIndex = 2;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl12.Location = new System.Drawing.Point(4, 57);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(67, 17);
            this.labelControl12.TabIndex = 3;
            this.labelControl12.Text = "创意描述2：";
            // 
            // IdeaInfoPnl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "IdeaInfoPnl";
            this.Size = new System.Drawing.Size(921, 243);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_vertline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl_vertline;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private JaldaTix.Controls.CustomIdeaTextEdit txt_ideaTitle;
        private JaldaTix.Controls.CustomIdeaTextEdit txt_ideaDes1;
        private JaldaTix.Controls.CustomTextEdit txt_displayURL;
        private JaldaTix.Controls.CustomTextEdit txt_connectURL;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbPause;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private JaldaTix.Controls.CustomTextEdit txt_connectURL_Mobile;
        private JaldaTix.Controls.CustomTextEdit txt_displayURL_Mobile;
        private DevExpress.XtraEditors.LabelControl displayUrl_label;
        private DevExpress.XtraEditors.LabelControl url_label;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl deviceLabel;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl mobileStatusLabel;
        private DevExpress.XtraEditors.LabelControl mobileDisplayUrl_label;
        private DevExpress.XtraEditors.LabelControl mobileUrl_label;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private JaldaTix.Controls.CustomIdeaTextEdit txt_ideaDes2;
    }
}
