namespace JalviNor.Views.Controls {
    partial class CostReportDownloadControl {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostReportDownloadControl));
            this.lblCostReport = new System.Windows.Forms.Label();
            this.pnlCostPic = new System.Windows.Forms.Panel();
            this.lblCostInfo = new System.Windows.Forms.Label();
            this.picCostDownLoadInfo = new System.Windows.Forms.PictureBox();
            this.pnlCostProgress = new System.Windows.Forms.Panel();
            this.prgDownCost = new DevExpress.XtraEditors.ProgressBarControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlCostPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCostDownLoadInfo)).BeginInit();
            this.pnlCostProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prgDownCost.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCostReport
            // 
            this.lblCostReport.AutoSize = true;
            this.lblCostReport.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCostReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCostReport.Location = new System.Drawing.Point(0, 0);
            this.lblCostReport.Name = "lblCostReport";
            this.lblCostReport.Size = new System.Drawing.Size(79, 20);
            this.lblCostReport.TabIndex = 87;
            this.lblCostReport.Text = "消费信息：";
            // 
            // pnlCostPic
            // 
            this.pnlCostPic.Controls.Add(this.lblCostInfo);
            this.pnlCostPic.Controls.Add(this.picCostDownLoadInfo);
            this.pnlCostPic.Location = new System.Drawing.Point(90, 0);
            this.pnlCostPic.Name = "pnlCostPic";
            this.pnlCostPic.Size = new System.Drawing.Size(346, 20);
            this.pnlCostPic.TabIndex = 86;
            // 
            // lblCostInfo
            // 
            this.lblCostInfo.AutoSize = true;
            this.lblCostInfo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCostInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCostInfo.Location = new System.Drawing.Point(21, -1);
            this.lblCostInfo.Name = "lblCostInfo";
            this.lblCostInfo.Size = new System.Drawing.Size(51, 20);
            this.lblCostInfo.TabIndex = 8;
            this.lblCostInfo.Text = "已完成";
            // 
            // picCostDownLoadInfo
            // 
            this.picCostDownLoadInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.picCostDownLoadInfo.Image = ((System.Drawing.Image)(resources.GetObject("picCostDownLoadInfo.Image")));
            this.picCostDownLoadInfo.Location = new System.Drawing.Point(0, 2);
            this.picCostDownLoadInfo.Name = "picCostDownLoadInfo";
            this.picCostDownLoadInfo.Size = new System.Drawing.Size(16, 16);
            this.picCostDownLoadInfo.TabIndex = 10;
            this.picCostDownLoadInfo.TabStop = false;
            // 
            // pnlCostProgress
            // 
            this.pnlCostProgress.Controls.Add(this.prgDownCost);
            this.pnlCostProgress.Location = new System.Drawing.Point(90, 0);
            this.pnlCostProgress.Name = "pnlCostProgress";
            this.pnlCostProgress.Size = new System.Drawing.Size(346, 20);
            this.pnlCostProgress.TabIndex = 14;
            // 
            // prgDownCost
            // 
            this.prgDownCost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgDownCost.EditValue = 10;
            this.prgDownCost.Location = new System.Drawing.Point(0, 1);
            this.prgDownCost.Name = "prgDownCost";
            this.prgDownCost.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.prgDownCost.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.prgDownCost.Size = new System.Drawing.Size(231, 18);
            this.prgDownCost.TabIndex = 3;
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
            // CostReportDownloadControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblCostReport);
            this.Controls.Add(this.pnlCostPic);
            this.Controls.Add(this.pnlCostProgress);
            this.Name = "CostReportDownloadControl";
            this.Size = new System.Drawing.Size(591, 20);
            this.pnlCostPic.ResumeLayout(false);
            this.pnlCostPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCostDownLoadInfo)).EndInit();
            this.pnlCostProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prgDownCost.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCostReport;
        private System.Windows.Forms.Panel pnlCostPic;
        private System.Windows.Forms.Label lblCostInfo;
        private System.Windows.Forms.PictureBox picCostDownLoadInfo;
        private System.Windows.Forms.Panel pnlCostProgress;
        private DevExpress.XtraEditors.ProgressBarControl prgDownCost;
        private System.Windows.Forms.ImageList imageList;
    }
}
