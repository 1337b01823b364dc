namespace JaldaTix.Controls
{
    partial class CostReportDownloadControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostReportDownloadControl));
            this.lblCostReport = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.lblWaiting = new System.Windows.Forms.Label();
            this.pnlCostProgress = new System.Windows.Forms.Panel();
            this.prgDownCost = new DevExpress.XtraEditors.ProgressBarControl();
            this.pnlCostPic = new System.Windows.Forms.Panel();
            this.lblCostInfo = new System.Windows.Forms.Label();
            this.picCostDownLoadInfo = new System.Windows.Forms.PictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblAccountName = new DevExpress.XtraEditors.LabelControl();
            this.accImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlWaiting.SuspendLayout();
            this.pnlCostProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prgDownCost.Properties)).BeginInit();
            this.pnlCostPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCostDownLoadInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accImageList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCostReport
            // 
            this.lblCostReport.AutoSize = true;
            this.lblCostReport.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCostReport.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCostReport.Location = new System.Drawing.Point(0, 0);
            this.lblCostReport.Name = "lblCostReport";
            this.lblCostReport.Size = new System.Drawing.Size(79, 20);
            this.lblCostReport.TabIndex = 87;
            this.lblCostReport.Text = "消费信息：";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.linkCancel);
            this.pnlMain.Controls.Add(this.pnlWaiting);
            this.pnlMain.Controls.Add(this.pnlCostProgress);
            this.pnlMain.Controls.Add(this.lblCostReport);
            this.pnlMain.Controls.Add(this.pnlCostPic);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 20);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(554, 22);
            this.pnlMain.TabIndex = 86;
            // 
            // linkCancel
            // 
            this.linkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(209, 72, 54);
            this.linkCancel.AutoSize = true;
            this.linkCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkCancel.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkCancel.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.linkCancel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkCancel.LinkColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.linkCancel.Location = new System.Drawing.Point(517, 0);
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.Size = new System.Drawing.Size(37, 20);
            this.linkCancel.TabIndex = 88;
            this.linkCancel.Text = "取消";
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Controls.Add(this.lblWaiting);
            this.pnlWaiting.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlWaiting.Location = new System.Drawing.Point(79, 0);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(435, 20);
            this.pnlWaiting.TabIndex = 89;
            // 
            // lblWaiting
            // 
            this.lblWaiting.AutoSize = true;
            this.lblWaiting.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWaiting.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblWaiting.Location = new System.Drawing.Point(0, 0);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(60, 20);
            this.lblWaiting.TabIndex = 8;
            this.lblWaiting.Text = "排队中...";
            this.lblWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCostProgress
            // 
            this.pnlCostProgress.Controls.Add(this.prgDownCost);
            this.pnlCostProgress.Location = new System.Drawing.Point(79, 0);
            this.pnlCostProgress.Name = "pnlCostProgress";
            this.pnlCostProgress.Size = new System.Drawing.Size(435, 20);
            this.pnlCostProgress.TabIndex = 14;
            // 
            // prgDownCost
            // 
            this.prgDownCost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgDownCost.EditValue = 10;
            this.prgDownCost.Location = new System.Drawing.Point(0, 1);
            this.prgDownCost.Name = "prgDownCost";
            this.prgDownCost.Size = new System.Drawing.Size(435, 18);
            this.prgDownCost.TabIndex = 3;
            // 
            // pnlCostPic
            // 
            this.pnlCostPic.Controls.Add(this.lblCostInfo);
            this.pnlCostPic.Controls.Add(this.picCostDownLoadInfo);
            this.pnlCostPic.Location = new System.Drawing.Point(79, 0);
            this.pnlCostPic.Name = "pnlCostPic";
            this.pnlCostPic.Size = new System.Drawing.Size(435, 20);
            this.pnlCostPic.TabIndex = 86;
            // 
            // lblCostInfo
            // 
            this.lblCostInfo.AutoSize = true;
            this.lblCostInfo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCostInfo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCostInfo.Location = new System.Drawing.Point(22, 0);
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
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "DownLoadError.png");
            this.imageList.Images.SetKeyName(1, "DownLoadCancel.png");
            this.imageList.Images.SetKeyName(2, "DownLoadComplete.png");
            this.imageList.Images.SetKeyName(3, "Warning.png");
            // 
            // lblAccountName
            // 
            this.lblAccountName.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccountName.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblAccountName.Appearance.ImageIndex = 0;
            this.lblAccountName.Appearance.ImageList = this.accImageList;
            this.lblAccountName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccountName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblAccountName.Location = new System.Drawing.Point(0, 0);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(91, 20);
            this.lblAccountName.TabIndex = 88;
            this.lblAccountName.Text = "账户名称：";
            // 
            // accImageList
            // 
            this.accImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("accImageList.ImageStream")));
            this.accImageList.Images.SetKeyName(0, "baidu.png");
            this.accImageList.Images.SetKeyName(1, "qihoo .png");
            // 
            // CostReportDownloadControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblAccountName);
            this.Name = "CostReportDownloadControl";
            this.Size = new System.Drawing.Size(554, 42);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlWaiting.ResumeLayout(false);
            this.pnlWaiting.PerformLayout();
            this.pnlCostProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prgDownCost.Properties)).EndInit();
            this.pnlCostPic.ResumeLayout(false);
            this.pnlCostPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCostDownLoadInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accImageList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblCostReport;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlCostPic;
        private System.Windows.Forms.Label lblCostInfo;
        private System.Windows.Forms.PictureBox picCostDownLoadInfo;
        private System.Windows.Forms.Panel pnlCostProgress;
        private DevExpress.XtraEditors.ProgressBarControl prgDownCost;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraEditors.LabelControl lblAccountName;
        private System.Windows.Forms.LinkLabel linkCancel;
        private System.Windows.Forms.Panel pnlWaiting;
        private System.Windows.Forms.Label lblWaiting;
        private DevExpress.Utils.ImageCollection accImageList;
    }
}
