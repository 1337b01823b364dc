namespace JaldaTix.Controls.BizControls.CommonControls
{
    partial class BreadCrumbNavigationControl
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

        private void InitializeComponent()
        {
            this.label0 = new System.Windows.Forms.Label();
            this.accLL = new System.Windows.Forms.LinkLabel();
            this.labelNav1 = new System.Windows.Forms.Label();
            this.planLL = new System.Windows.Forms.LinkLabel();
            this.labelNav2 = new System.Windows.Forms.Label();
            this.unitLL = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label0.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
            this.label0.Location = new System.Drawing.Point(5, 6);
            this.label0.Name = "label0";
            this.label0.Size = new System.Drawing.Size(79, 20);
            this.label0.TabIndex = 0;
            this.label0.Text = "当前位置：";
            // 
            // accLL
            // 
            this.accLL.AutoEllipsis = true;
            this.accLL.AutoSize = true;
            this.accLL.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accLL.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.accLL.LinkColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.accLL.Location = new System.Drawing.Point(79, 6);
            this.accLL.MaximumSize = new System.Drawing.Size(150, 20);
            this.accLL.Name = "accLL";
            this.accLL.Size = new System.Drawing.Size(37, 20);
            this.accLL.TabIndex = 1;
            this.accLL.TabStop = true;
            this.accLL.Text = "账户";
            this.accLL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // labelNav1
            // 
            this.labelNav1.AutoSize = true;
            this.labelNav1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelNav1.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
            this.labelNav1.Location = new System.Drawing.Point(114, 6);
            this.labelNav1.Name = "labelNav1";
            this.labelNav1.Size = new System.Drawing.Size(19, 20);
            this.labelNav1.TabIndex = 2;
            this.labelNav1.Text = ">";
            this.labelNav1.Visible = false;
            // 
            // planLL
            // 
            this.planLL.AutoEllipsis = true;
            this.planLL.AutoSize = true;
            this.planLL.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.planLL.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.planLL.LinkColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.planLL.Location = new System.Drawing.Point(133, 6);
            this.planLL.MaximumSize = new System.Drawing.Size(150, 20);
            this.planLL.Name = "planLL";
            this.planLL.Size = new System.Drawing.Size(65, 20);
            this.planLL.TabIndex = 3;
            this.planLL.TabStop = true;
            this.planLL.Text = "推广计划";
            this.planLL.Visible = false;
            this.planLL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // labelNav2
            // 
            this.labelNav2.AutoSize = true;
            this.labelNav2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelNav2.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
            this.labelNav2.Location = new System.Drawing.Point(194, 6);
            this.labelNav2.Name = "labelNav2";
            this.labelNav2.Size = new System.Drawing.Size(19, 20);
            this.labelNav2.TabIndex = 4;
            this.labelNav2.Text = ">";
            this.labelNav2.Visible = false;
            // 
            // unitLL
            // 
            this.unitLL.AutoEllipsis = true;
            this.unitLL.AutoSize = true;
            this.unitLL.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.unitLL.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.unitLL.LinkColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.unitLL.Location = new System.Drawing.Point(213, 6);
            this.unitLL.MaximumSize = new System.Drawing.Size(150, 20);
            this.unitLL.Name = "unitLL";
            this.unitLL.Size = new System.Drawing.Size(65, 20);
            this.unitLL.TabIndex = 5;
            this.unitLL.TabStop = true;
            this.unitLL.Text = "推广单元";
            this.unitLL.Visible = false;
            this.unitLL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // BreadCrumbNavigationControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.unitLL);
            this.Controls.Add(this.labelNav2);
            this.Controls.Add(this.planLL);
            this.Controls.Add(this.labelNav1);
            this.Controls.Add(this.accLL);
            this.Controls.Add(this.label0);
            this.Name = "BreadCrumbNavigationControl";
            this.Size = new System.Drawing.Size(771, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.LinkLabel accLL;
        private System.Windows.Forms.Label labelNav1;
        private System.Windows.Forms.LinkLabel planLL;
        private System.Windows.Forms.Label labelNav2;
        private System.Windows.Forms.LinkLabel unitLL;
    }
}
