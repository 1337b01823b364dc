namespace JaldaTix.Controls
{
    partial class AccountDownloadControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private  void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountDownloadControl));
            this.lblAccName = new DevExpress.XtraEditors.LabelControl();
            this.accImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.prgDownAccount = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.picDownLoadInfo = new System.Windows.Forms.PictureBox();
            this.llblCancel = new System.Windows.Forms.LinkLabel();
            this.pnlPic = new System.Windows.Forms.Panel();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.lblWaiting = new System.Windows.Forms.Label();
            this.pnlMainMid = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCostRpt = new System.Windows.Forms.Panel();
            this.costRptControl = new JaldaTix.Controls.CostReportDownloadControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.accImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgDownAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDownLoadInfo)).BeginInit();
            this.pnlPic.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlWaiting.SuspendLayout();
            this.pnlMainMid.SuspendLayout();
            this.pnlCostRpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAccName
            // 
            this.lblAccName.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAccName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblAccName.Appearance.ImageIndex = 0;
            this.lblAccName.Appearance.ImageList = this.accImageList;
            this.lblAccName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblAccName.Location = new System.Drawing.Point(0, 0);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(95, 20);
            this.lblAccName.TabIndex = 0;
            this.lblAccName.Text = "lblAccName";
            // 
            // accImageList
            // 
            this.accImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("accImageList.ImageStream")));
            this.accImageList.Images.SetKeyName(0, "baidu.png");
            this.accImageList.Images.SetKeyName(1, "qihoo .png");
            // 
            // prgDownAccount
            // 
            this.prgDownAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.prgDownAccount.EditValue = 5;
            this.prgDownAccount.Location = new System.Drawing.Point(0, 1);
            this.prgDownAccount.Name = "prgDownAccount";
            this.prgDownAccount.Size = new System.Drawing.Size(436, 18);
            this.prgDownAccount.TabIndex = 3;
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInfo.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblInfo.Location = new System.Drawing.Point(21, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(210, 20);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "下载失败！无法连接百度服务器。";
            // 
            // picDownLoadInfo
            // 
            this.picDownLoadInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.picDownLoadInfo.Image = ((System.Drawing.Image)(resources.GetObject("picDownLoadInfo.Image")));
            this.picDownLoadInfo.Location = new System.Drawing.Point(0, 2);
            this.picDownLoadInfo.Name = "picDownLoadInfo";
            this.picDownLoadInfo.Size = new System.Drawing.Size(16, 16);
            this.picDownLoadInfo.TabIndex = 10;
            this.picDownLoadInfo.TabStop = false;
            // 
            // llblCancel
            // 
            this.llblCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(72)))), ((int)(((byte)(54)))));
            this.llblCancel.AutoSize = true;
            this.llblCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llblCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.llblCancel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.llblCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(130)))), ((int)(((byte)(184)))));
            this.llblCancel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.llblCancel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(130)))), ((int)(((byte)(184)))));
            this.llblCancel.Location = new System.Drawing.Point(519, 0);
            this.llblCancel.Name = "llblCancel";
            this.llblCancel.Size = new System.Drawing.Size(37, 20);
            this.llblCancel.TabIndex = 11;
            this.llblCancel.Text = "取消";
            this.llblCancel.Enter += new System.EventHandler(this.llblCancel_Enter);
            // 
            // pnlPic
            // 
            this.pnlPic.Controls.Add(this.lblInfo);
            this.pnlPic.Controls.Add(this.picDownLoadInfo);
            this.pnlPic.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlPic.Location = new System.Drawing.Point(79, 0);
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Size = new System.Drawing.Size(464, 20);
            this.pnlPic.TabIndex = 12;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.prgDownAccount);
            this.pnlProgress.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlProgress.Location = new System.Drawing.Point(79, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(439, 20);
            this.pnlProgress.TabIndex = 13;
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Controls.Add(this.lblWaiting);
            this.pnlWaiting.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlWaiting.Location = new System.Drawing.Point(79, 0);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(439, 20);
            this.pnlWaiting.TabIndex = 14;
            // 
            // lblWaiting
            // 
            this.lblWaiting.AutoSize = true;
            this.lblWaiting.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWaiting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblWaiting.Location = new System.Drawing.Point(0, 0);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(60, 20);
            this.lblWaiting.TabIndex = 8;
            this.lblWaiting.Text = "排队中...";
            // 
            // pnlMainMid
            // 
            this.pnlMainMid.Controls.Add(this.label1);
            this.pnlMainMid.Controls.Add(this.pnlWaiting);
            this.pnlMainMid.Controls.Add(this.pnlProgress);
            this.pnlMainMid.Controls.Add(this.llblCancel);
            this.pnlMainMid.Controls.Add(this.pnlPic);
            this.pnlMainMid.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainMid.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlMainMid.Location = new System.Drawing.Point(0, 20);
            this.pnlMainMid.Name = "pnlMainMid";
            this.pnlMainMid.Size = new System.Drawing.Size(556, 20);
            this.pnlMainMid.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "物料信息：";
            // 
            // pnlCostRpt
            // 
            this.pnlCostRpt.Controls.Add(this.costRptControl);
            this.pnlCostRpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCostRpt.Location = new System.Drawing.Point(0, 40);
            this.pnlCostRpt.Name = "pnlCostRpt";
            this.pnlCostRpt.Size = new System.Drawing.Size(556, 20);
            this.pnlCostRpt.TabIndex = 16;
            // 
            // costRptControl
            // 
            this.costRptControl.AccountInfo = null;
            this.costRptControl.AccountNameVisible = false;
            this.costRptControl.AutoScroll = true;
            this.costRptControl.EndDate = new System.DateTime(((long)(0)));
            this.costRptControl.IsNeedDownloadCostReport = false;
            this.costRptControl.Location = new System.Drawing.Point(0, 0);
            this.costRptControl.Name = "costRptControl";
            this.costRptControl.Size = new System.Drawing.Size(556, 20);
            this.costRptControl.StartDate = new System.DateTime(((long)(0)));
            this.costRptControl.Status = AGBaseEntity.Entity.DownLoadStatus.WAITING;
            this.costRptControl.TabIndex = 0;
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
            // AccountDownloadControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlCostRpt);
            this.Controls.Add(this.pnlMainMid);
            this.Controls.Add(this.lblAccName);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccountDownloadControl";
            this.Size = new System.Drawing.Size(556, 60);
            ((System.ComponentModel.ISupportInitialize)(this.accImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgDownAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDownLoadInfo)).EndInit();
            this.pnlPic.ResumeLayout(false);
            this.pnlPic.PerformLayout();
            this.pnlProgress.ResumeLayout(false);
            this.pnlWaiting.ResumeLayout(false);
            this.pnlWaiting.PerformLayout();
            this.pnlMainMid.ResumeLayout(false);
            this.pnlMainMid.PerformLayout();
            this.pnlCostRpt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblAccName;
        private DevExpress.XtraEditors.ProgressBarControl prgDownAccount;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private System.Windows.Forms.PictureBox picDownLoadInfo;
        private System.Windows.Forms.LinkLabel llblCancel;
        private System.Windows.Forms.Panel pnlPic;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Panel pnlWaiting;
        private System.Windows.Forms.Label lblWaiting;
        private System.Windows.Forms.Panel pnlMainMid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlCostRpt;
        private CostReportDownloadControl costRptControl;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.Utils.ImageCollection accImageList;
    }
}
