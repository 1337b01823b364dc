namespace TordaRex.Controls
{
    partial class BidRegionControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_regionName = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.labelControl = new DevExpress.XtraEditors.LabelControl();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_regionName
            // 
            this.lb_regionName.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lb_regionName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lb_regionName.Location = new System.Drawing.Point(70, 3);
            this.lb_regionName.Name = "lb_regionName";
            this.lb_regionName.Size = new System.Drawing.Size(28, 20);
            this.lb_regionName.TabIndex = 0;
            this.lb_regionName.Text = "本地";
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.linkLabel.Location = new System.Drawing.Point(98, 3);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(37, 20);
            this.linkLabel.TabIndex = 1;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "更改";
            this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelControl
            // 
            this.labelControl.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl.Location = new System.Drawing.Point(0, 3);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(70, 20);
            this.labelControl.TabIndex = 2;
            this.labelControl.Text = "执行地域：";
            // 
            // panelControl
            // 
            this.panelControl.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl.Appearance.Options.UseBackColor = true;
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(134, 3);
            this.panelControl.TabIndex = 3;
            // 
            // BidRegionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.lb_regionName);
            this.Controls.Add(this.labelControl);
            this.Controls.Add(this.panelControl);
            this.Name = "BidRegionControl";
            this.Size = new System.Drawing.Size(134, 23);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lb_regionName;
        private System.Windows.Forms.LinkLabel linkLabel;
        private DevExpress.XtraEditors.LabelControl labelControl;
        private DevExpress.XtraEditors.PanelControl panelControl;
    }
}
