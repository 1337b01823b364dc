namespace JalviNor.Views.Controls
{
    partial class AccountDownloadControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountDownloadControl));
            this.lblStatusReport = new System.Windows.Forms.Label();
            this.prgDownStatus = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblStatusInfo = new System.Windows.Forms.Label();
            this.picStatusDownLoadInfo = new System.Windows.Forms.PictureBox();
            this.pnlStatusPic = new System.Windows.Forms.Panel();
            this.pnlStatusProgress = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.costReportDownloadControl = new CostReportDownloadControl();
            ((System.ComponentModel.ISupportInitialize)(this.prgDownStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusDownLoadInfo)).BeginInit();
            this.pnlStatusPic.SuspendLayout();
            this.pnlStatusProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatusReport
            // 
            this.lblStatusReport.AutoSize = true;
            this.lblStatusReport.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblStatusReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblStatusReport.Location = new System.Drawing.Point(0, -1);
            this.lblStatusReport.Name = "lblStatusReport";
            this.lblStatusReport.Size = new System.Drawing.Size(79, 20);
            this.lblStatusReport.TabIndex = 0;
            this.lblStatusReport.Text = "物料信息：";
            // 
            // prgDownStatus
            // 
            this.prgDownStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgDownStatus.EditValue = 10;
            this.prgDownStatus.Location = new System.Drawing.Point(0, 1);
            this.prgDownStatus.Name = "prgDownStatus";
            this.prgDownStatus.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.prgDownStatus.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.prgDownStatus.Size = new System.Drawing.Size(231, 18);
            this.prgDownStatus.TabIndex = 3;
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.AutoSize = true;
            this.lblStatusInfo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblStatusInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblStatusInfo.Location = new System.Drawing.Point(21, -1);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(51, 20);
            this.lblStatusInfo.TabIndex = 8;
            this.lblStatusInfo.Text = "已完成";
            // 
            // picStatusDownLoadInfo
            // 
            this.picStatusDownLoadInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.picStatusDownLoadInfo.Image = ((System.Drawing.Image)(resources.GetObject("picStatusDownLoadInfo.Image")));
            this.picStatusDownLoadInfo.Location = new System.Drawing.Point(0, 2);
            this.picStatusDownLoadInfo.Name = "picStatusDownLoadInfo";
            this.picStatusDownLoadInfo.Size = new System.Drawing.Size(16, 16);
            this.picStatusDownLoadInfo.TabIndex = 10;
            this.picStatusDownLoadInfo.TabStop = false;
            // 
            // pnlStatusPic
            // 
            this.pnlStatusPic.Controls.Add(this.lblStatusInfo);
            this.pnlStatusPic.Controls.Add(this.picStatusDownLoadInfo);
            this.pnlStatusPic.Location = new System.Drawing.Point(90, 0);
            this.pnlStatusPic.Name = "pnlStatusPic";
            this.pnlStatusPic.Size = new System.Drawing.Size(346, 20);
            this.pnlStatusPic.TabIndex = 12;
            // 
            // pnlStatusProgress
            // 
            this.pnlStatusProgress.Controls.Add(this.prgDownStatus);
            this.pnlStatusProgress.Location = new System.Drawing.Point(90, 0);
            this.pnlStatusProgress.Name = "pnlStatusProgress";
            this.pnlStatusProgress.Size = new System.Drawing.Size(346, 20);
            this.pnlStatusProgress.TabIndex = 13;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "DownLoadError.png");
            this.imageList.Images.SetKeyName(1, "DownLoadCancel.png");
            this.imageList.Images.SetKeyName(2, "DownLoadComplete.png");
            this.imageList.Images.SetKeyName(3, "Warning.png");
            // 
            // costReportDownloadControl
            // 
            this.costReportDownloadControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.costReportDownloadControl.EndDate = new System.DateTime(((long)(0)));
            this.costReportDownloadControl.IsNeedDownloadCostReport = false;
            this.costReportDownloadControl.Location = new System.Drawing.Point(0, 21);
            this.costReportDownloadControl.Name = "costReportDownloadControl";
            this.costReportDownloadControl.Size = new System.Drawing.Size(591, 20);
            this.costReportDownloadControl.StartDate = new System.DateTime(((long)(0)));
            this.costReportDownloadControl.TabIndex = 14;
            // 
            // AccountDownloadControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.costReportDownloadControl);
            this.Controls.Add(this.lblStatusReport);
            this.Controls.Add(this.pnlStatusPic);
            this.Controls.Add(this.pnlStatusProgress);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccountDownloadControl";
            this.Size = new System.Drawing.Size(591, 41);
            ((System.ComponentModel.ISupportInitialize)(this.prgDownStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusDownLoadInfo)).EndInit();
            this.pnlStatusPic.ResumeLayout(false);
            this.pnlStatusPic.PerformLayout();
            this.pnlStatusProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblStatusReport;
        private DevExpress.XtraEditors.ProgressBarControl prgDownStatus;
        private System.Windows.Forms.Label lblStatusInfo;
        private System.Windows.Forms.PictureBox picStatusDownLoadInfo;
        private System.Windows.Forms.Panel pnlStatusPic;
        private System.Windows.Forms.Panel pnlStatusProgress;
        private System.Windows.Forms.ImageList imageList;
        private CostReportDownloadControl costReportDownloadControl;
    }
}
