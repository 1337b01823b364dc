namespace JaldaTix.Controls
{
    partial class TrackingURLControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblAccName;
        private System.Windows.Forms.Panel pnlProgress;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private System.Windows.Forms.Panel pnlPic;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox picInfo;
        private System.Windows.Forms.Panel pnlWaiting;
        private System.Windows.Forms.Label lblWaiting;
        private System.Windows.Forms.ImageList imageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingURLControl));
            this.lblAccName = new System.Windows.Forms.Label();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.pnlPic = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.lblWaiting = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.pnlPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            this.pnlWaiting.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAccName
            // 
            this.lblAccName.AutoSize = true;
            this.lblAccName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblAccName.Location = new System.Drawing.Point(0, 1);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(90, 20);
            this.lblAccName.TabIndex = 1;
            this.lblAccName.Text = "lblAccName";
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.progressBar);
            this.pnlProgress.Location = new System.Drawing.Point(240, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(533, 22);
            this.pnlProgress.TabIndex = 14;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar.Location = new System.Drawing.Point(0, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(224, 18);
            this.progressBar.TabIndex = 3;
            // 
            // pnlPic
            // 
            this.pnlPic.Controls.Add(this.lblInfo);
            this.pnlPic.Controls.Add(this.picInfo);
            this.pnlPic.Location = new System.Drawing.Point(240, 0);
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Size = new System.Drawing.Size(533, 22);
            this.pnlPic.TabIndex = 15;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblInfo.Location = new System.Drawing.Point(21, 1);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(537, 20);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "共111111个关键词，原来已设置111111个，本次上传成功111111个，失败111111个";
            // 
            // picInfo
            // 
            this.picInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.picInfo.Image = (System.Drawing.Image)resources.GetObject("picInfo.Image");
            this.picInfo.Location = new System.Drawing.Point(0, 3);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(16, 16);
            this.picInfo.TabIndex = 10;
            this.picInfo.TabStop = false;
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Controls.Add(this.lblWaiting);
            this.pnlWaiting.Location = new System.Drawing.Point(240, 0);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(533, 22);
            this.pnlWaiting.TabIndex = 16;
            // 
            // lblWaiting
            // 
            this.lblWaiting.AutoSize = true;
            this.lblWaiting.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblWaiting.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblWaiting.Location = new System.Drawing.Point(4, 1);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(60, 20);
            this.lblWaiting.TabIndex = 8;
            this.lblWaiting.Text = "排队中...";
            // 
            // imageList
            // 
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "DownLoadError.png");
            this.imageList.Images.SetKeyName(1, "DownLoadCancel.png");
            this.imageList.Images.SetKeyName(2, "DownLoadComplete.png");
            this.imageList.Images.SetKeyName(3, "Warning.png");
            // 
            // TrackingURLControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlWaiting);
            this.Controls.Add(this.pnlPic);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.lblAccName);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "TrackingURLControl";
            this.Size = new System.Drawing.Size(775, 22);
            this.pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.pnlPic.ResumeLayout(false);
            this.pnlPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            this.pnlWaiting.ResumeLayout(false);
            this.pnlWaiting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
