namespace JaldaTix.Controls
{
    partial class CheckAccountList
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkChoice = new System.Windows.Forms.CheckBox();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkChoice);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(219, 28);
            this.pnlTop.TabIndex = 1;
            // 
            // chkChoice
            // 
            this.chkChoice.AutoSize = true;
            this.chkChoice.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.chkChoice.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.chkChoice.Location = new System.Drawing.Point(5, 4);
            this.chkChoice.Name = "chkChoice";
            this.chkChoice.Size = new System.Drawing.Size(146, 24);
            this.chkChoice.TabIndex = 0;
            this.chkChoice.Text = "全部选择/全部取消";
            this.chkChoice.UseVisualStyleBackColor = true;
            this.chkChoice.CheckedChanged += new System.EventHandler(this.chkChoice_CheckedChanged);
            // 
            // pnlList
            // 
            this.pnlList.AutoScroll = true;
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.pnlList.Location = new System.Drawing.Point(0, 28);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(219, 152);
            this.pnlList.TabIndex = 2;
            // 
            // CheckAccountList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlTop);
            this.Name = "CheckAccountList";
            this.Size = new System.Drawing.Size(219, 180);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.CheckBox chkChoice;
    }
}
