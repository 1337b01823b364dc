namespace GalbeRo
{
    partial class FrmVersion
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
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtVersionInfo = new DevExpress.XtraEditors.MemoEdit();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersionInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackColor = System.Drawing.Color.White;
            this.backgroundPanel.Controls.Add(this.btnOK);
            this.backgroundPanel.Controls.Add(this.txtVersionInfo);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(382, 171);
            this.backgroundPanel.TabIndex = 14;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.FromArgb(13, 120, 198);
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.FromArgb(6, 89, 151);
            this.btnOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOK.Location = new System.Drawing.Point(299, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 26);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtVersionInfo
            // 
            this.txtVersionInfo.EditValue = "";
            this.txtVersionInfo.Location = new System.Drawing.Point(8, 12);
            this.txtVersionInfo.Name = "txtVersionInfo";
            this.txtVersionInfo.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtVersionInfo.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.FromArgb(130, 135, 144);
            this.txtVersionInfo.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtVersionInfo.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.txtVersionInfo.Properties.ReadOnly = true;
            this.txtVersionInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtVersionInfo.Size = new System.Drawing.Size(367, 107);
            this.txtVersionInfo.TabIndex = 15;
            // 
            // FrmVersion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(382, 171);
            this.Controls.Add(this.backgroundPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVersion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检查更新";
            this.Load += new System.EventHandler(this.FrmVersion_Load);
            this.backgroundPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtVersionInfo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel backgroundPanel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.MemoEdit txtVersionInfo;
    }
}
