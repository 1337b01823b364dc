namespace NorraTor.Controls
{
    partial class FrmFilter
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFilter));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnladd = new System.Windows.Forms.Panel();
            this.btnOK = new ImgButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlError.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pnladd);
            this.panel1.Location = new System.Drawing.Point(1, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(401, 176);
            this.panel1.TabIndex = 4;
            // 
            // pnladd
            // 
            this.pnladd.BackColor = System.Drawing.Color.Transparent;
            this.pnladd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnladd.BackgroundImage")));
            this.pnladd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnladd.Location = new System.Drawing.Point(353, 8);
            this.pnladd.Name = "pnladd";
            this.pnladd.Size = new System.Drawing.Size(12, 12);
            this.pnladd.TabIndex = 4;
            this.toolTip1.SetToolTip(this.pnladd, "添加");
            this.pnladd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(158, 250);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "开始筛选";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 88;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new ControlSelectedEventHandler(this.btnOK_Click);
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackColor = System.Drawing.Color.Transparent;
            this.pnlError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlError.BackgroundImage")));
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.pnlError.Location = new System.Drawing.Point(25, 220);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(357, 28);
            this.pnlError.TabIndex = 119;
            this.pnlError.Visible = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(28, 5);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(45, 19);
            this.lblError.TabIndex = 0;
            this.lblError.Text = "label1";
            // 
            // FrmFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(403, 315);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.FormText = "筛选条件设置";
            this.Name = "FrmFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "筛选条件设置";
            this.Load += new System.EventHandler(this.FrmFilter_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.pnlError, 0);
            this.panel1.ResumeLayout(false);
            this.pnlError.ResumeLayout(false);
            this.pnlError.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private ImgButton btnOK;
        private System.Windows.Forms.Panel pnladd;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblError;
    }
}
