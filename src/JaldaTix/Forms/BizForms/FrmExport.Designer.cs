namespace JaldaTix.Forms.BizForms
{
    partial class FrmExport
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
            this.rdoLocalData = new System.Windows.Forms.RadioButton();
            this.rdoLocalNotContainDelData = new System.Windows.Forms.RadioButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.lblPnl = new System.Windows.Forms.Label();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.rdoIdea = new System.Windows.Forms.RadioButton();
            this.rdoKeyword = new System.Windows.Forms.RadioButton();
            this.rdoUnit = new System.Windows.Forms.RadioButton();
            this.rdoPlan = new System.Windows.Forms.RadioButton();
            this.rdoAccount = new System.Windows.Forms.RadioButton();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pnlRdo = new System.Windows.Forms.Panel();
            this.selectAccountLbl = new DevExpress.XtraEditors.LabelControl();
            this.accountListImgCbe = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lblCostDate = new DevExpress.XtraEditors.LabelControl();
            this.rdoSublink = new System.Windows.Forms.RadioButton();
            this.rdoPhone = new System.Windows.Forms.RadioButton();
            this.rdoImage = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.pnlRdo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accountListImgCbe.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rdoLocalData
            // 
            this.rdoLocalData.AutoSize = true;
            this.rdoLocalData.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoLocalData.Location = new System.Drawing.Point(286, 6);
            this.rdoLocalData.Name = "rdoLocalData";
            this.rdoLocalData.Size = new System.Drawing.Size(251, 24);
            this.rdoLocalData.TabIndex = 1;
            this.rdoLocalData.Text = "导出数据中包含本地删除的物料内容";
            this.rdoLocalData.UseVisualStyleBackColor = true;
            // 
            // rdoLocalNotContainDelData
            // 
            this.rdoLocalNotContainDelData.AutoSize = true;
            this.rdoLocalNotContainDelData.Checked = true;
            this.rdoLocalNotContainDelData.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoLocalNotContainDelData.Location = new System.Drawing.Point(15, 6);
            this.rdoLocalNotContainDelData.Name = "rdoLocalNotContainDelData";
            this.rdoLocalNotContainDelData.Size = new System.Drawing.Size(265, 24);
            this.rdoLocalNotContainDelData.TabIndex = 0;
            this.rdoLocalNotContainDelData.TabStop = true;
            this.rdoLocalNotContainDelData.Text = "导出数据中不包含本地删除的物料内容";
            this.rdoLocalNotContainDelData.UseVisualStyleBackColor = true;
            this.rdoLocalNotContainDelData.CheckedChanged += new System.EventHandler(this.rdoLocalNotContainDelData_CheckedChanged);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btnExport.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.btnExport.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnExport.Appearance.Options.UseBackColor = true;
            this.btnExport.Appearance.Options.UseBorderColor = true;
            this.btnExport.Appearance.Options.UseFont = true;
            this.btnExport.Appearance.Options.UseForeColor = true;
            this.btnExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnExport.Location = new System.Drawing.Point(509, 11);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 25);
            this.btnExport.TabIndex = 17;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Appearance.Options.UseBackColor = true;
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.lblPnl);
            this.pnlBottom.Controls.Add(this.btnExport);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlBottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlBottom.Location = new System.Drawing.Point(0, 275);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(596, 47);
            this.pnlBottom.TabIndex = 18;
            // 
            // lblPnl
            // 
            this.lblPnl.BackColor = System.Drawing.Color.LightGray;
            this.lblPnl.Location = new System.Drawing.Point(0, 2);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPnl.Size = new System.Drawing.Size(594, 1);
            this.lblPnl.TabIndex = 32;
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
            this.progressPanel.Caption = "导出中，请稍候...";
            this.progressPanel.Location = new System.Drawing.Point(175, 96);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowDescription = false;
            this.progressPanel.Size = new System.Drawing.Size(186, 50);
            this.progressPanel.TabIndex = 36;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.Visible = false;
            // 
            // rdoIdea
            // 
            this.rdoIdea.AutoSize = true;
            this.rdoIdea.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoIdea.Location = new System.Drawing.Point(41, 165);
            this.rdoIdea.Name = "rdoIdea";
            this.rdoIdea.Size = new System.Drawing.Size(83, 24);
            this.rdoIdea.TabIndex = 6;
            this.rdoIdea.Text = "导出创意";
            this.rdoIdea.UseVisualStyleBackColor = true;
            this.rdoIdea.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rdoKeyword
            // 
            this.rdoKeyword.AutoSize = true;
            this.rdoKeyword.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoKeyword.Location = new System.Drawing.Point(188, 142);
            this.rdoKeyword.Name = "rdoKeyword";
            this.rdoKeyword.Size = new System.Drawing.Size(97, 24);
            this.rdoKeyword.TabIndex = 5;
            this.rdoKeyword.Text = "导出关键词";
            this.rdoKeyword.UseVisualStyleBackColor = true;
            this.rdoKeyword.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rdoUnit
            // 
            this.rdoUnit.AutoSize = true;
            this.rdoUnit.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoUnit.Location = new System.Drawing.Point(40, 142);
            this.rdoUnit.Name = "rdoUnit";
            this.rdoUnit.Size = new System.Drawing.Size(73, 24);
            this.rdoUnit.TabIndex = 4;
            this.rdoUnit.Text = "导出{0}";
            this.rdoUnit.UseVisualStyleBackColor = true;
            this.rdoUnit.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rdoPlan
            // 
            this.rdoPlan.AutoSize = true;
            this.rdoPlan.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoPlan.Location = new System.Drawing.Point(40, 119);
            this.rdoPlan.Name = "rdoPlan";
            this.rdoPlan.Size = new System.Drawing.Size(111, 24);
            this.rdoPlan.TabIndex = 3;
            this.rdoPlan.Text = "导出推广计划";
            this.rdoPlan.UseVisualStyleBackColor = true;
            this.rdoPlan.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // rdoAccount
            // 
            this.rdoAccount.AutoSize = true;
            this.rdoAccount.Checked = true;
            this.rdoAccount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoAccount.Location = new System.Drawing.Point(40, 96);
            this.rdoAccount.Name = "rdoAccount";
            this.rdoAccount.Size = new System.Drawing.Size(83, 24);
            this.rdoAccount.TabIndex = 2;
            this.rdoAccount.TabStop = true;
            this.rdoAccount.Text = "导出账户";
            this.rdoAccount.UseVisualStyleBackColor = true;
            this.rdoAccount.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelControl1.Location = new System.Drawing.Point(14, 215);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(550, 20);
            this.labelControl1.TabIndex = 37;
            this.labelControl1.Text = "（导出的推广计划、{0}、关键词、创意可以通过批量操作里选择对应的粒度导入客户端）";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(20, 70);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 19);
            this.labelControl2.TabIndex = 38;
            this.labelControl2.Text = "导出范围";
            // 
            // pnlRdo
            // 
            this.pnlRdo.BackColor = System.Drawing.Color.Transparent;
            this.pnlRdo.Controls.Add(this.rdoLocalNotContainDelData);
            this.pnlRdo.Controls.Add(this.rdoLocalData);
            this.pnlRdo.Location = new System.Drawing.Point(5, 239);
            this.pnlRdo.Name = "pnlRdo";
            this.pnlRdo.Size = new System.Drawing.Size(586, 30);
            this.pnlRdo.TabIndex = 39;
            // 
            // selectAccountLbl
            // 
            this.selectAccountLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.selectAccountLbl.Location = new System.Drawing.Point(20, 34);
            this.selectAccountLbl.Name = "selectAccountLbl";
            this.selectAccountLbl.Size = new System.Drawing.Size(70, 19);
            this.selectAccountLbl.TabIndex = 38;
            this.selectAccountLbl.Text = "选择账户：";
            // 
            // accountListImgCbe
            // 
            this.accountListImgCbe.EditValue = "1";
            this.accountListImgCbe.Location = new System.Drawing.Point(104, 33);
            this.accountListImgCbe.Name = "accountListImgCbe";
            this.accountListImgCbe.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.accountListImgCbe.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("默认账户", "1", -1)});
            this.accountListImgCbe.Size = new System.Drawing.Size(181, 20);
            this.accountListImgCbe.TabIndex = 40;
            // 
            // lblCostDate
            // 
            this.lblCostDate.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCostDate.Location = new System.Drawing.Point(175, 120);
            this.lblCostDate.Name = "lblCostDate";
            this.lblCostDate.Size = new System.Drawing.Size(176, 20);
            this.lblCostDate.TabIndex = 41;
            this.lblCostDate.Text = "（消费数据时间：{0}至{1}）";
            this.lblCostDate.Visible = false;
            // 
            // rdoSublink
            // 
            this.rdoSublink.AutoSize = true;
            this.rdoSublink.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoSublink.Location = new System.Drawing.Point(189, 165);
            this.rdoSublink.Name = "rdoSublink";
            this.rdoSublink.Size = new System.Drawing.Size(83, 24);
            this.rdoSublink.TabIndex = 42;
            this.rdoSublink.TabStop = true;
            this.rdoSublink.Text = "导出子链";
            this.rdoSublink.UseVisualStyleBackColor = true;
            // 
            // rdoPhone
            // 
            this.rdoPhone.AutoSize = true;
            this.rdoPhone.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoPhone.Location = new System.Drawing.Point(189, 187);
            this.rdoPhone.Name = "rdoPhone";
            this.rdoPhone.Size = new System.Drawing.Size(111, 24);
            this.rdoPhone.TabIndex = 42;
            this.rdoPhone.TabStop = true;
            this.rdoPhone.Text = "导出电话直呼";
            this.rdoPhone.UseVisualStyleBackColor = true;
            this.rdoPhone.Visible = false;
            // 
            // rdoImage
            // 
            this.rdoImage.AutoSize = true;
            this.rdoImage.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoImage.Location = new System.Drawing.Point(42, 187);
            this.rdoImage.Name = "rdoImage";
            this.rdoImage.Size = new System.Drawing.Size(83, 24);
            this.rdoImage.TabIndex = 42;
            this.rdoImage.TabStop = true;
            this.rdoImage.Text = "导出图片";
            this.rdoImage.UseVisualStyleBackColor = true;
            this.rdoImage.Visible = false;
            // 
            // FrmExport
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(596, 322);
            this.Controls.Add(this.rdoImage);
            this.Controls.Add(this.rdoPhone);
            this.Controls.Add(this.rdoSublink);
            this.Controls.Add(this.accountListImgCbe);
            this.Controls.Add(this.pnlRdo);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.selectAccountLbl);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.rdoIdea);
            this.Controls.Add(this.rdoUnit);
            this.Controls.Add(this.rdoKeyword);
            this.Controls.Add(this.rdoAccount);
            this.Controls.Add(this.rdoPlan);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblCostDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导出账户";
            this.Shown += new System.EventHandler(this.FrmExport_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmExport_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.pnlRdo.ResumeLayout(false);
            this.pnlRdo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accountListImgCbe.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnExport;
        private System.Windows.Forms.RadioButton rdoLocalData;
        private System.Windows.Forms.RadioButton rdoLocalNotContainDelData;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private System.Windows.Forms.RadioButton rdoKeyword;
        private System.Windows.Forms.RadioButton rdoUnit;
        private System.Windows.Forms.RadioButton rdoPlan;
        private System.Windows.Forms.RadioButton rdoAccount;
        private System.Windows.Forms.RadioButton rdoIdea;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label lblPnl;
        private System.Windows.Forms.Panel pnlRdo;
        private DevExpress.XtraEditors.LabelControl selectAccountLbl;
        private DevExpress.XtraEditors.ImageComboBoxEdit accountListImgCbe;
        private DevExpress.XtraEditors.LabelControl lblCostDate;
        private System.Windows.Forms.RadioButton rdoSublink;
        private System.Windows.Forms.RadioButton rdoPhone;
        private System.Windows.Forms.RadioButton rdoImage;
    }
}
