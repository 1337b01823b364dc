namespace NorraTor.Controls
{
    partial class SuperProgressBar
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuperProgressBar));
            this.pnltop = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.lblMsg_All = new System.Windows.Forms.Label();
            this.lblMsg_Single = new System.Windows.Forms.Label();
            this.gressBar_All = new DevExpress.XtraEditors.ProgressBarControl();
            this.gressBar_Single = new DevExpress.XtraEditors.ProgressBarControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnltop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gressBar_All.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gressBar_Single.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnltop
            // 
            this.pnltop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnltop.BackgroundImage")));
            this.pnltop.Controls.Add(this.lblText);
            this.pnltop.Controls.Add(this.pnlClose);
            this.pnltop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnltop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop.Location = new System.Drawing.Point(0, 0);
            this.pnltop.Name = "pnltop";
            this.pnltop.Size = new System.Drawing.Size(407, 24);
            this.pnltop.TabIndex = 16;
            this.pnltop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ProgressBar_MouseMove);
            this.pnltop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProgressBar_MouseDown);
            this.pnltop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProgressBar_MouseUp);
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblText.ForeColor = System.Drawing.Color.Black;
            this.lblText.Location = new System.Drawing.Point(11, 2);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(61, 19);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "进度显示";
            this.lblText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ProgressBar_MouseMove);
            this.lblText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProgressBar_MouseDown);
            this.lblText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProgressBar_MouseUp);
            // 
            // pnlClose
            // 
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.Location = new System.Drawing.Point(373, 5);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(15, 16);
            this.pnlClose.TabIndex = 0;
            this.toolTip1.SetToolTip(this.pnlClose, "取消");
            this.pnlClose.Visible = false;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // lblMsg_All
            // 
            this.lblMsg_All.AutoSize = true;
            this.lblMsg_All.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblMsg_All.ForeColor = System.Drawing.Color.Black;
            this.lblMsg_All.Location = new System.Drawing.Point(14, 29);
            this.lblMsg_All.Name = "lblMsg_All";
            this.lblMsg_All.Size = new System.Drawing.Size(45, 19);
            this.lblMsg_All.TabIndex = 118;
            this.lblMsg_All.Text = "label1";
            // 
            // lblMsg_Single
            // 
            this.lblMsg_Single.AutoSize = true;
            this.lblMsg_Single.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblMsg_Single.ForeColor = System.Drawing.Color.Black;
            this.lblMsg_Single.Location = new System.Drawing.Point(14, 81);
            this.lblMsg_Single.Name = "lblMsg_Single";
            this.lblMsg_Single.Size = new System.Drawing.Size(45, 19);
            this.lblMsg_Single.TabIndex = 120;
            this.lblMsg_Single.Text = "label1";
            // 
            // gressBar_All
            // 
            this.gressBar_All.Location = new System.Drawing.Point(10, 55);
            this.gressBar_All.Name = "gressBar_All";
            this.gressBar_All.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.gressBar_All.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gressBar_All.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gressBar_All.Properties.EndColor = System.Drawing.Color.Blue;
            this.gressBar_All.Properties.LookAndFeel.SkinName = "VS2010";
            this.gressBar_All.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gressBar_All.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.gressBar_All.Properties.NullText = "0";
            this.gressBar_All.Properties.ShowTitle = true;
            this.gressBar_All.Properties.StartColor = System.Drawing.Color.Blue;
            this.gressBar_All.Size = new System.Drawing.Size(386, 18);
            this.gressBar_All.TabIndex = 121;
            // 
            // gressBar_Single
            // 
            this.gressBar_Single.Location = new System.Drawing.Point(10, 106);
            this.gressBar_Single.Name = "gressBar_Single";
            this.gressBar_Single.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.gressBar_Single.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gressBar_Single.Properties.EndColor = System.Drawing.Color.Blue;
            this.gressBar_Single.Properties.LookAndFeel.SkinName = "VS2010";
            this.gressBar_Single.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gressBar_Single.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.gressBar_Single.Properties.NullText = "0";
            this.gressBar_Single.Properties.ShowTitle = true;
            this.gressBar_Single.Properties.StartColor = System.Drawing.Color.Blue;
            this.gressBar_Single.Size = new System.Drawing.Size(386, 18);
            this.gressBar_Single.TabIndex = 122;
            // 
            // SuperProgressBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.gressBar_Single);
            this.Controls.Add(this.gressBar_All);
            this.Controls.Add(this.lblMsg_Single);
            this.Controls.Add(this.lblMsg_All);
            this.Controls.Add(this.pnltop);
            this.Name = "SuperProgressBar";
            this.Size = new System.Drawing.Size(407, 135);
            this.pnltop.ResumeLayout(false);
            this.pnltop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gressBar_All.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gressBar_Single.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnltop;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Label lblMsg_All;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblMsg_Single;
        private DevExpress.XtraEditors.ProgressBarControl gressBar_All;
        private DevExpress.XtraEditors.ProgressBarControl gressBar_Single;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
