namespace JaldaTix.Forms.BizForms.Common
{
    partial class FrmAppSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tc_main = new DevExpress.XtraTab.XtraTabControl();
            this.page_editor = new DevExpress.XtraTab.XtraTabPage();
            this.settingEditorControl1 = new JaldaTix.Controls.BizControls.EditorControls.SettingEditorControl();
            this.page_bid = new DevExpress.XtraTab.XtraTabPage();
            this.settingBidControl1 = new JaldaTix.Controls.BizControls.BidControls.SettingBidControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.settingCommonControl1 = new JaldaTix.Controls.BizControls.CommonControls.SettingCommonControl();
            this.linkManageBaiduAcc = new System.Windows.Forms.LinkLabel();
            this.linklabelSettings = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tc_main)).BeginInit();
            this.tc_main.SuspendLayout();
            this.page_editor.SuspendLayout();
            this.page_bid.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tc_main
            // 
            this.tc_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tc_main.Location = new System.Drawing.Point(12, 12);
            this.tc_main.LookAndFeel.SkinName = "Office 2013";
            this.tc_main.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tc_main.Name = "tc_main";
            this.tc_main.SelectedTabPage = this.page_editor;
            this.tc_main.Size = new System.Drawing.Size(511, 464);
            this.tc_main.TabIndex = 0;
            this.tc_main.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.page_editor,
            this.page_bid,
            this.xtraTabPage1});
            // 
            // page_editor
            // 
            this.page_editor.Controls.Add(this.settingEditorControl1);
            this.page_editor.Name = "page_editor";
            this.page_editor.Size = new System.Drawing.Size(509, 438);
            this.page_editor.Text = "物料管理设置";
            // 
            // settingEditorControl1
            // 
            this.settingEditorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingEditorControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.settingEditorControl1.Appearance.Options.UseBackColor = true;
            this.settingEditorControl1.Location = new System.Drawing.Point(3, 3);
            this.settingEditorControl1.Name = "settingEditorControl1";
            this.settingEditorControl1.Size = new System.Drawing.Size(503, 361);
            this.settingEditorControl1.TabIndex = 0;
            // 
            // page_bid
            // 
            this.page_bid.Controls.Add(this.settingBidControl1);
            this.page_bid.Name = "page_bid";
            this.page_bid.Size = new System.Drawing.Size(509, 438);
            this.page_bid.Text = "竞价设置";
            // 
            // settingBidControl1
            // 
            this.settingBidControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBidControl1.BackColor = System.Drawing.Color.White;
            this.settingBidControl1.Location = new System.Drawing.Point(3, 3);
            this.settingBidControl1.Name = "settingBidControl1";
            this.settingBidControl1.Size = new System.Drawing.Size(503, 432);
            this.settingBidControl1.TabIndex = 0;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.settingCommonControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(509, 438);
            this.xtraTabPage1.Text = "操作记录设置";
            // 
            // settingCommonControl1
            // 
            this.settingCommonControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingCommonControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.settingCommonControl1.Appearance.Options.UseBackColor = true;
            this.settingCommonControl1.Location = new System.Drawing.Point(3, 3);
            this.settingCommonControl1.Name = "settingCommonControl1";
            this.settingCommonControl1.Size = new System.Drawing.Size(503, 432);
            this.settingCommonControl1.TabIndex = 0;
            // 
            // linkManageBaiduAcc
            // 
            this.linkManageBaiduAcc.ActiveLinkColor = System.Drawing.Color.FromArgb(209, 72, 54);
            this.linkManageBaiduAcc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkManageBaiduAcc.AutoSize = true;
            this.linkManageBaiduAcc.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.linkManageBaiduAcc.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.linkManageBaiduAcc.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkManageBaiduAcc.LinkColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.linkManageBaiduAcc.Location = new System.Drawing.Point(110, 478);
            this.linkManageBaiduAcc.Name = "linkManageBaiduAcc";
            this.linkManageBaiduAcc.Size = new System.Drawing.Size(93, 20);
            this.linkManageBaiduAcc.TabIndex = 144;
            this.linkManageBaiduAcc.Text = "管理媒体账户";
            this.linkManageBaiduAcc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManageBaiduAcc_LinkClicked);
            // 
            // linklabelSettings
            // 
            this.linklabelSettings.ActiveLinkColor = System.Drawing.Color.FromArgb(209, 72, 54);
            this.linklabelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linklabelSettings.AutoSize = true;
            this.linklabelSettings.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.linklabelSettings.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.linklabelSettings.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linklabelSettings.LinkColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.linklabelSettings.Location = new System.Drawing.Point(12, 478);
            this.linklabelSettings.Name = "linklabelSettings";
            this.linklabelSettings.Size = new System.Drawing.Size(85, 20);
            this.linklabelSettings.TabIndex = 143;
            this.linklabelSettings.Text = "AG账户管理";
            this.linklabelSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelSettings_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancel.Location = new System.Drawing.Point(446, 498);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 142;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.FromArgb(13, 120, 198);
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.FromArgb(6, 89, 151);
            this.btnOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnOK.Location = new System.Drawing.Point(362, 498);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 141;
            this.btnOK.Text = "保存";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmAppSetting
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(535, 533);
            this.Controls.Add(this.linkManageBaiduAcc);
            this.Controls.Add(this.linklabelSettings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tc_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmAppSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置";
            this.Shown += new System.EventHandler(this.FrmAppSetting_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tc_main)).EndInit();
            this.tc_main.ResumeLayout(false);
            this.page_editor.ResumeLayout(false);
            this.page_bid.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tc_main;
        private DevExpress.XtraTab.XtraTabPage page_editor;
        private DevExpress.XtraTab.XtraTabPage page_bid;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private JaldaTix.Controls.BizControls.EditorControls.SettingEditorControl settingEditorControl1;
        private JaldaTix.Controls.BizControls.BidControls.SettingBidControl settingBidControl1;
        private JaldaTix.Controls.BizControls.CommonControls.SettingCommonControl settingCommonControl1;
        private System.Windows.Forms.LinkLabel linkManageBaiduAcc;
        private System.Windows.Forms.LinkLabel linklabelSettings;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
    }
}
