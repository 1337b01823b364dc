namespace JalviNor.Views.Forms
{
    partial class FrmAccountManage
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccountManage));
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAccount = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAccount = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyAccount = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPromotionWebsite = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccQuota = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colServiceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colServicePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDownloadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(0, 246);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(708, 1);
            this.label2.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.Location = new System.Drawing.Point(604, 257);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "打开账户";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAddAccount
            // 
            this.btnAddAccount.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnAddAccount.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAddAccount.Appearance.Options.UseFont = true;
            this.btnAddAccount.Appearance.Options.UseForeColor = true;
            this.btnAddAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAccount.Image")));
            this.btnAddAccount.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAddAccount.Location = new System.Drawing.Point(20, 55);
            this.btnAddAccount.Name = "btnAddAccount";
            this.btnAddAccount.Size = new System.Drawing.Size(84, 25);
            this.btnAddAccount.TabIndex = 16;
            this.btnAddAccount.Text = "添加";
            this.btnAddAccount.Click += new System.EventHandler(this.btnAddAccount_Click);
            // 
            // btnDeleteAccount
            // 
            this.btnDeleteAccount.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDeleteAccount.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnDeleteAccount.Appearance.Options.UseFont = true;
            this.btnDeleteAccount.Appearance.Options.UseForeColor = true;
            this.btnDeleteAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteAccount.Image")));
            this.btnDeleteAccount.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnDeleteAccount.Location = new System.Drawing.Point(124, 55);
            this.btnDeleteAccount.Name = "btnDeleteAccount";
            this.btnDeleteAccount.Size = new System.Drawing.Size(84, 25);
            this.btnDeleteAccount.TabIndex = 15;
            this.btnDeleteAccount.Text = "删除";
            this.btnDeleteAccount.Click += new System.EventHandler(this.btnDeleteAccount_Click);
            // 
            // btnModifyAccount
            // 
            this.btnModifyAccount.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnModifyAccount.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnModifyAccount.Appearance.Options.UseFont = true;
            this.btnModifyAccount.Appearance.Options.UseForeColor = true;
            this.btnModifyAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyAccount.Image")));
            this.btnModifyAccount.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnModifyAccount.Location = new System.Drawing.Point(228, 55);
            this.btnModifyAccount.Name = "btnModifyAccount";
            this.btnModifyAccount.Size = new System.Drawing.Size(84, 25);
            this.btnModifyAccount.TabIndex = 17;
            this.btnModifyAccount.Text = "修改";
            this.btnModifyAccount.Click += new System.EventHandler(this.btnModifyAccount_Click);
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel.AppearanceCaption.ForeColor = System.Drawing.Color.Maroon;
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceCaption.Options.UseForeColor = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "请稍候...";
            this.progressPanel.Location = new System.Drawing.Point(251, 9);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowDescription = false;
            this.progressPanel.Size = new System.Drawing.Size(123, 74);
            this.progressPanel.TabIndex = 36;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(20, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 19);
            this.label3.TabIndex = 25;
            this.label3.Text = "所有关联的账户";
            // 
            // grid
            // 
            this.grid.Location = new System.Drawing.Point(20, 100);
            this.grid.MainView = this.gridView;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(668, 136);
            this.grid.TabIndex = 26;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.gridView.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.FromArgb(91, 109, 118);
            this.gridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridView.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(87, 86, 85);
            this.gridView.Appearance.Row.Options.UseFont = true;
            this.gridView.Appearance.Row.Options.UseForeColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUserName,
            this.colPromotionWebsite,
            this.colAccBalance,
            this.colAccQuota,
            this.colServiceName,
            this.colServicePhone,
            this.colDownloadTime});
            this.gridView.GridControl = this.grid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // colUserName
            // 
            this.colUserName.AppearanceHeader.Options.UseTextOptions = true;
            this.colUserName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colUserName.Caption = "账户名称";
            this.colUserName.FieldName = "userName";
            this.colUserName.Name = "colUserName";
            this.colUserName.OptionsColumn.AllowEdit = false;
            this.colUserName.OptionsColumn.AllowMove = false;
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 0;
            // 
            // colPromotionWebsite
            // 
            this.colPromotionWebsite.AppearanceHeader.Options.UseTextOptions = true;
            this.colPromotionWebsite.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPromotionWebsite.Caption = "推广网址";
            this.colPromotionWebsite.FieldName = "domains";
            this.colPromotionWebsite.Name = "colPromotionWebsite";
            this.colPromotionWebsite.OptionsColumn.AllowEdit = false;
            this.colPromotionWebsite.OptionsColumn.AllowMove = false;
            this.colPromotionWebsite.Visible = true;
            this.colPromotionWebsite.VisibleIndex = 1;
            // 
            // colAccBalance
            // 
            this.colAccBalance.AppearanceHeader.Options.UseTextOptions = true;
            this.colAccBalance.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAccBalance.Caption = "账户余额";
            this.colAccBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAccBalance.FieldName = "balance";
            this.colAccBalance.Name = "colAccBalance";
            this.colAccBalance.OptionsColumn.AllowEdit = false;
            this.colAccBalance.OptionsColumn.AllowMove = false;
            this.colAccBalance.Visible = true;
            this.colAccBalance.VisibleIndex = 2;
            // 
            // colAccQuota
            // 
            this.colAccQuota.AppearanceHeader.Options.UseTextOptions = true;
            this.colAccQuota.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAccQuota.Caption = "账户配额";
            this.colAccQuota.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAccQuota.FieldName = "rquota";
            this.colAccQuota.Name = "colAccQuota";
            this.colAccQuota.OptionsColumn.AllowEdit = false;
            this.colAccQuota.OptionsColumn.AllowMove = false;
            this.colAccQuota.Visible = true;
            this.colAccQuota.VisibleIndex = 3;
            // 
            // colServiceName
            // 
            this.colServiceName.Caption = "客服";
            this.colServiceName.FieldName = "serviceName";
            this.colServiceName.Name = "colServiceName";
            // 
            // colServicePhone
            // 
            this.colServicePhone.Caption = "客服电话";
            this.colServicePhone.FieldName = "servicePhone";
            this.colServicePhone.Name = "colServicePhone";
            // 
            // colDownloadTime
            // 
            this.colDownloadTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colDownloadTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDownloadTime.Caption = "上次同步时间";
            this.colDownloadTime.DisplayFormat.FormatString = "d";
            this.colDownloadTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDownloadTime.FieldName = "downloadTime";
            this.colDownloadTime.Name = "colDownloadTime";
            this.colDownloadTime.OptionsColumn.AllowEdit = false;
            this.colDownloadTime.OptionsColumn.AllowMove = false;
            this.colDownloadTime.Visible = true;
            this.colDownloadTime.VisibleIndex = 4;
            // 
            // FrmAccountManage
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(708, 292);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnModifyAccount);
            this.Controls.Add(this.btnAddAccount);
            this.Controls.Add(this.btnDeleteAccount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAccountManage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "账户管理";
            this.Load += new System.EventHandler(this.FrmAccountManage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAddAccount;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAccount;
        private DevExpress.XtraEditors.SimpleButton btnModifyAccount;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colUserName;
        private DevExpress.XtraGrid.Columns.GridColumn colPromotionWebsite;
        private DevExpress.XtraGrid.Columns.GridColumn colAccBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colAccQuota;
        private DevExpress.XtraGrid.Columns.GridColumn colServiceName;
        private DevExpress.XtraGrid.Columns.GridColumn colServicePhone;
        private DevExpress.XtraGrid.Columns.GridColumn colDownloadTime;
    }
}
