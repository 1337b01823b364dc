namespace JalviNor.Views.Controls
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

        #region Component Designer generated code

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
            this.txt_ideaTitle = new CustomTextEdit();
            this.txt_ideaDes = new CustomTextEdit();
            this.txt_displayURL = new DevExpress.XtraEditors.ButtonEdit();
            this.txt_connectURL = new DevExpress.XtraEditors.ButtonEdit();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.cmbPause = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.addDesWildcardBtn = new DevExpress.XtraEditors.SimpleButton();
            this.addTitleWildcardBtn = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_vertline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ideaTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ideaDes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_displayURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_connectURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl_vertline
            // 
            this.panelControl_vertline.Location = new System.Drawing.Point(356, 4);
            this.panelControl_vertline.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl_vertline.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_vertline.Name = "panelControl_vertline";
            this.panelControl_vertline.Size = new System.Drawing.Size(1, 140);
            this.panelControl_vertline.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(3, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 17);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "创意标题：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(3, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 17);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "创意描述：";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(3, 59);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(59, 17);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "链接URL：";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(3, 86);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(59, 17);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "显示URL：";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(366, 32);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 17);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "创意预览：";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(366, 5);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(36, 17);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "状态：";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(3, 114);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(65, 17);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = "启用/暂停：";
            // 
            // txt_ideaTitle
            // 
            this.txt_ideaTitle.BaseMaxLength = 50;
            this.txt_ideaTitle.IgnoreChars = new char[] { '{', '}' };
            this.txt_ideaTitle.Location = new System.Drawing.Point(76, 5);
            this.txt_ideaTitle.Name = "txt_ideaTitle";
            this.txt_ideaTitle.Properties.MaxLength = 50;
            this.txt_ideaTitle.Size = new System.Drawing.Size(235, 20);
            this.txt_ideaTitle.TabIndex = 1;
            // 
            // txt_ideaDes
            // 
            this.txt_ideaDes.BaseMaxLength = 80;
            this.txt_ideaDes.IgnoreChars = new char[] { '{', '}', '^' };
            this.txt_ideaDes.Location = new System.Drawing.Point(76, 32);
            this.txt_ideaDes.Name = "txt_ideaDes";
            this.txt_ideaDes.Properties.MaxLength = 80;
            this.txt_ideaDes.Size = new System.Drawing.Size(235, 20);
            this.txt_ideaDes.TabIndex = 2;
            // 
            // txt_displayURL
            // 
            this.txt_displayURL.Location = new System.Drawing.Point(76, 86);
            this.txt_displayURL.Name = "txt_displayURL";
            this.txt_displayURL.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txt_displayURL.Properties.MaxLength = 36;
            this.txt_displayURL.Size = new System.Drawing.Size(270, 20);
            this.txt_displayURL.TabIndex = 4;
            this.txt_displayURL.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txt_displayURL_ButtonClick);
            // 
            // txt_connectURL
            // 
            this.txt_connectURL.Location = new System.Drawing.Point(76, 59);
            this.txt_connectURL.Name = "txt_connectURL";
            this.txt_connectURL.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txt_connectURL.Properties.MaxLength = 1017;
            this.txt_connectURL.Size = new System.Drawing.Size(270, 20);
            this.txt_connectURL.TabIndex = 3;
            this.txt_connectURL.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txt_connectURL_ButtonClick);
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(433, 5);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.TabIndex = 21;
            // 
            // cmbPause
            // 
            this.cmbPause.Location = new System.Drawing.Point(76, 112);
            this.cmbPause.Name = "cmbPause";
            this.cmbPause.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.cmbPause.Properties.NullText = "<各异>";
            this.cmbPause.Size = new System.Drawing.Size(107, 20);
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
            this.webBrowser1.Size = new System.Drawing.Size(525, 88);
            this.webBrowser1.TabIndex = 26;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.addDesWildcardBtn);
            this.panel1.Controls.Add(this.addTitleWildcardBtn);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.panelControl_vertline);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.cmbPause);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.txt_connectURL);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.txt_displayURL);
            this.panel1.Controls.Add(this.labelControl6);
            this.panel1.Controls.Add(this.txt_ideaDes);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Controls.Add(this.txt_ideaTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(896, 151);
            this.panel1.TabIndex = 27;
            // 
            // addDesWildcardBtn
            // 
            this.addDesWildcardBtn.Location = new System.Drawing.Point(316, 31);
            this.addDesWildcardBtn.Name = "addDesWildcardBtn";
            this.addDesWildcardBtn.Size = new System.Drawing.Size(30, 22);
            this.addDesWildcardBtn.TabIndex = 29;
            this.addDesWildcardBtn.Text = "{↓}";
            this.addDesWildcardBtn.Click += new System.EventHandler(this.AddDesWildcardBtn_Click);
            // 
            // addTitleWildcardBtn
            // 
            this.addTitleWildcardBtn.Location = new System.Drawing.Point(316, 4);
            this.addTitleWildcardBtn.Name = "addTitleWildcardBtn";
            this.addTitleWildcardBtn.Size = new System.Drawing.Size(30, 22);
            this.addTitleWildcardBtn.TabIndex = 28;
            this.addTitleWildcardBtn.Text = "{↓}";
            this.addTitleWildcardBtn.Click += new System.EventHandler(this.AddTitleWildcardBtn_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.webBrowser1);
            this.panel2.Location = new System.Drawing.Point(366, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(527, 90);
            this.panel2.TabIndex = 27;
            // 
            // IdeaInfoPnl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "IdeaInfoPnl";
            this.Size = new System.Drawing.Size(896, 190);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_vertline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ideaTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ideaDes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_displayURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_connectURL.Properties)).EndInit();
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
        private CustomTextEdit txt_ideaTitle;
        private CustomTextEdit txt_ideaDes;
        private DevExpress.XtraEditors.ButtonEdit txt_displayURL;
        private DevExpress.XtraEditors.ButtonEdit txt_connectURL;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbPause;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton addDesWildcardBtn;
        private DevExpress.XtraEditors.SimpleButton addTitleWildcardBtn;
    }
}
