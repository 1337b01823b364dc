namespace JaldaTix.Forms.Tools
{
    partial class FrmIPExclusion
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
            this.lblPnl = new System.Windows.Forms.Label();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.confirmBtn = new DevExpress.XtraEditors.SimpleButton();
            this.IPExclTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.accIPExclPage = new DevExpress.XtraTab.XtraTabPage();
            this.accIPExclMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.accIPExclAdvPage = new DevExpress.XtraTab.XtraTabPage();
            this.clearHL_3 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.clearHL_2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.clearHL_1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.secondByteTE_3 = new DevExpress.XtraEditors.TextEdit();
            this.firstByteTE_3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.secondByteTE_2 = new DevExpress.XtraEditors.TextEdit();
            this.firstByteTE_2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.secondByteTE_1 = new DevExpress.XtraEditors.TextEdit();
            this.firstByteTE_1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.planIPExclPage = new DevExpress.XtraTab.XtraTabPage();
            this.planIPExclMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.IPExclTabControl)).BeginInit();
            this.IPExclTabControl.SuspendLayout();
            this.accIPExclPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accIPExclMemoEdit.Properties)).BeginInit();
            this.accIPExclAdvPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clearHL_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clearHL_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clearHL_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondByteTE_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstByteTE_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondByteTE_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstByteTE_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondByteTE_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstByteTE_1.Properties)).BeginInit();
            this.planIPExclPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.planIPExclMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPnl
            // 
            this.lblPnl.BackColor = System.Drawing.Color.LightGray;
            this.lblPnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPnl.Location = new System.Drawing.Point(0, 369);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPnl.Size = new System.Drawing.Size(547, 1);
            this.lblPnl.TabIndex = 39;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelBtn.Appearance.Options.UseFont = true;
            this.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelBtn.Location = new System.Drawing.Point(456, 332);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 26);
            this.cancelBtn.TabIndex = 37;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.confirmBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.confirmBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.confirmBtn.Appearance.ForeColor = System.Drawing.Color.White;
            this.confirmBtn.Appearance.Options.UseBackColor = true;
            this.confirmBtn.Appearance.Options.UseBorderColor = true;
            this.confirmBtn.Appearance.Options.UseFont = true;
            this.confirmBtn.Appearance.Options.UseForeColor = true;
            this.confirmBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.confirmBtn.Location = new System.Drawing.Point(370, 332);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(75, 26);
            this.confirmBtn.TabIndex = 36;
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new System.EventHandler(this.ConfirmBtn_Click);
            // 
            // IPExclTabControl
            // 
            this.IPExclTabControl.AppearancePage.Header.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.IPExclTabControl.AppearancePage.Header.Options.UseFont = true;
            this.IPExclTabControl.Location = new System.Drawing.Point(12, 12);
            this.IPExclTabControl.Name = "IPExclTabControl";
            this.IPExclTabControl.SelectedTabPage = this.accIPExclPage;
            this.IPExclTabControl.Size = new System.Drawing.Size(528, 299);
            this.IPExclTabControl.TabIndex = 40;
            this.IPExclTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.accIPExclPage,
            this.accIPExclAdvPage,
            this.planIPExclPage});
            // 
            // accIPExclPage
            // 
            this.accIPExclPage.Controls.Add(this.accIPExclMemoEdit);
            this.accIPExclPage.Controls.Add(this.labelControl1);
            this.accIPExclPage.Name = "accIPExclPage";
            this.accIPExclPage.Size = new System.Drawing.Size(522, 267);
            this.accIPExclPage.Text = "账户IP排除";
            // 
            // accIPExclMemoEdit
            // 
            this.accIPExclMemoEdit.Location = new System.Drawing.Point(12, 69);
            this.accIPExclMemoEdit.Name = "accIPExclMemoEdit";
            this.accIPExclMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.accIPExclMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.accIPExclMemoEdit.Size = new System.Drawing.Size(499, 187);
            this.accIPExclMemoEdit.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(394, 51);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "设置账户IP排除后整个账户的推广信息，都不会被指定IP地址的用户看到。\r\n您可将IP地址的最后一段设置为*，以屏蔽一段地址内的创意展现。\r\n每个IP地址占一行，您为账户设置的IP排除数量不能超过30。";
            // 
            // accIPExclAdvPage
            // 
            this.accIPExclAdvPage.Controls.Add(this.clearHL_3);
            this.accIPExclAdvPage.Controls.Add(this.clearHL_2);
            this.accIPExclAdvPage.Controls.Add(this.clearHL_1);
            this.accIPExclAdvPage.Controls.Add(this.labelControl8);
            this.accIPExclAdvPage.Controls.Add(this.labelControl9);
            this.accIPExclAdvPage.Controls.Add(this.secondByteTE_3);
            this.accIPExclAdvPage.Controls.Add(this.firstByteTE_3);
            this.accIPExclAdvPage.Controls.Add(this.labelControl6);
            this.accIPExclAdvPage.Controls.Add(this.labelControl7);
            this.accIPExclAdvPage.Controls.Add(this.secondByteTE_2);
            this.accIPExclAdvPage.Controls.Add(this.firstByteTE_2);
            this.accIPExclAdvPage.Controls.Add(this.labelControl5);
            this.accIPExclAdvPage.Controls.Add(this.labelControl4);
            this.accIPExclAdvPage.Controls.Add(this.secondByteTE_1);
            this.accIPExclAdvPage.Controls.Add(this.firstByteTE_1);
            this.accIPExclAdvPage.Controls.Add(this.labelControl2);
            this.accIPExclAdvPage.Name = "accIPExclAdvPage";
            this.accIPExclAdvPage.Size = new System.Drawing.Size(522, 267);
            this.accIPExclAdvPage.Text = "账户高级IP排除";
            // 
            // clearHL_3
            // 
            this.clearHL_3.EditValue = "清空";
            this.clearHL_3.Location = new System.Drawing.Point(336, 139);
            this.clearHL_3.Name = "clearHL_3";
            this.clearHL_3.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearHL_3.Properties.Appearance.Options.UseFont = true;
            this.clearHL_3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clearHL_3.Size = new System.Drawing.Size(28, 22);
            this.clearHL_3.TabIndex = 16;
            this.clearHL_3.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ClearHL_3_OpenLink);
            // 
            // clearHL_2
            // 
            this.clearHL_2.EditValue = "清空";
            this.clearHL_2.Location = new System.Drawing.Point(336, 99);
            this.clearHL_2.Name = "clearHL_2";
            this.clearHL_2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearHL_2.Properties.Appearance.Options.UseFont = true;
            this.clearHL_2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clearHL_2.Size = new System.Drawing.Size(28, 22);
            this.clearHL_2.TabIndex = 15;
            this.clearHL_2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ClearHL_2_OpenLink);
            // 
            // clearHL_1
            // 
            this.clearHL_1.EditValue = "清空";
            this.clearHL_1.Location = new System.Drawing.Point(336, 59);
            this.clearHL_1.Name = "clearHL_1";
            this.clearHL_1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearHL_1.Properties.Appearance.Options.UseFont = true;
            this.clearHL_1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clearHL_1.Size = new System.Drawing.Size(28, 22);
            this.clearHL_1.TabIndex = 14;
            this.clearHL_1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ClearHL_1_OpenLink);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(165, 142);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(24, 17);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = ".*  .*";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(83, 142);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(3, 17);
            this.labelControl9.TabIndex = 12;
            this.labelControl9.Text = ".";
            // 
            // secondByteTE_3
            // 
            this.secondByteTE_3.Location = new System.Drawing.Point(100, 140);
            this.secondByteTE_3.Name = "secondByteTE_3";
            this.secondByteTE_3.Size = new System.Drawing.Size(49, 20);
            this.secondByteTE_3.TabIndex = 11;
            // 
            // firstByteTE_3
            // 
            this.firstByteTE_3.Location = new System.Drawing.Point(20, 140);
            this.firstByteTE_3.Name = "firstByteTE_3";
            this.firstByteTE_3.Size = new System.Drawing.Size(49, 20);
            this.firstByteTE_3.TabIndex = 10;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(165, 102);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(24, 17);
            this.labelControl6.TabIndex = 9;
            this.labelControl6.Text = ".*  .*";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(83, 102);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(3, 17);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = ".";
            // 
            // secondByteTE_2
            // 
            this.secondByteTE_2.Location = new System.Drawing.Point(100, 100);
            this.secondByteTE_2.Name = "secondByteTE_2";
            this.secondByteTE_2.Size = new System.Drawing.Size(49, 20);
            this.secondByteTE_2.TabIndex = 7;
            // 
            // firstByteTE_2
            // 
            this.firstByteTE_2.Location = new System.Drawing.Point(20, 100);
            this.firstByteTE_2.Name = "firstByteTE_2";
            this.firstByteTE_2.Size = new System.Drawing.Size(49, 20);
            this.firstByteTE_2.TabIndex = 6;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(165, 62);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(24, 17);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = ".*  .*";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(83, 62);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(3, 17);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = ".";
            // 
            // secondByteTE_1
            // 
            this.secondByteTE_1.Location = new System.Drawing.Point(100, 60);
            this.secondByteTE_1.Name = "secondByteTE_1";
            this.secondByteTE_1.Size = new System.Drawing.Size(49, 20);
            this.secondByteTE_1.TabIndex = 3;
            // 
            // firstByteTE_1
            // 
            this.firstByteTE_1.AllowDrop = true;
            this.firstByteTE_1.Location = new System.Drawing.Point(20, 60);
            this.firstByteTE_1.Name = "firstByteTE_1";
            this.firstByteTE_1.Size = new System.Drawing.Size(49, 20);
            this.firstByteTE_1.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(394, 34);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "设置账户IP排除后整个账户的推广信息，都不会被指定IP地址的用户看到。\r\n您最多可为整个账户设置3个IP段排除。";
            // 
            // planIPExclPage
            // 
            this.planIPExclPage.Controls.Add(this.planIPExclMemoEdit);
            this.planIPExclPage.Controls.Add(this.labelControl3);
            this.planIPExclPage.Name = "planIPExclPage";
            this.planIPExclPage.Size = new System.Drawing.Size(522, 267);
            this.planIPExclPage.Text = "计划IP排除";
            // 
            // planIPExclMemoEdit
            // 
            this.planIPExclMemoEdit.Location = new System.Drawing.Point(12, 52);
            this.planIPExclMemoEdit.Name = "planIPExclMemoEdit";
            this.planIPExclMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.planIPExclMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.planIPExclMemoEdit.Size = new System.Drawing.Size(499, 204);
            this.planIPExclMemoEdit.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(12, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(352, 34);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "您可将IP地址的最后一段设置为*，以屏蔽一段地址内的创意展现。\r\n每个IP地址占一行，IP排除数量不能超过20。";
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "请稍后";
            this.progressPanel.Description = "正在初始化IP数据 ...";
            this.progressPanel.Location = new System.Drawing.Point(181, 96);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(146, 66);
            this.progressPanel.TabIndex = 2;
            this.progressPanel.Text = "progressPanel";
            this.progressPanel.Visible = false;
            // 
            // FrmIPExclusion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(547, 370);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.IPExclTabControl);
            this.Controls.Add(this.lblPnl);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.confirmBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmIPExclusion";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IP排除";
            this.Shown += new System.EventHandler(this.FrmIPExclusion_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.IPExclTabControl)).EndInit();
            this.IPExclTabControl.ResumeLayout(false);
            this.accIPExclPage.ResumeLayout(false);
            this.accIPExclPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accIPExclMemoEdit.Properties)).EndInit();
            this.accIPExclAdvPage.ResumeLayout(false);
            this.accIPExclAdvPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clearHL_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clearHL_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clearHL_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondByteTE_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstByteTE_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondByteTE_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstByteTE_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondByteTE_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstByteTE_1.Properties)).EndInit();
            this.planIPExclPage.ResumeLayout(false);
            this.planIPExclPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.planIPExclMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblPnl;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        private DevExpress.XtraEditors.SimpleButton confirmBtn;
        private DevExpress.XtraTab.XtraTabControl IPExclTabControl;
        private DevExpress.XtraTab.XtraTabPage accIPExclPage;
        private DevExpress.XtraTab.XtraTabPage accIPExclAdvPage;
        private DevExpress.XtraTab.XtraTabPage planIPExclPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MemoEdit accIPExclMemoEdit;
        private DevExpress.XtraEditors.MemoEdit planIPExclMemoEdit;
        private DevExpress.XtraEditors.TextEdit firstByteTE_1;
        private DevExpress.XtraEditors.TextEdit secondByteTE_1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit secondByteTE_3;
        private DevExpress.XtraEditors.TextEdit firstByteTE_3;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit secondByteTE_2;
        private DevExpress.XtraEditors.TextEdit firstByteTE_2;
        private DevExpress.XtraEditors.HyperLinkEdit clearHL_3;
        private DevExpress.XtraEditors.HyperLinkEdit clearHL_2;
        private DevExpress.XtraEditors.HyperLinkEdit clearHL_1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
    }
}
