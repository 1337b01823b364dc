namespace JaldaTix.Controls
{
    partial class BaseInfoPnl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.pnlbottom = new DevExpress.XtraEditors.PanelControl();
            this.warnUserControl = new WarnUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlbottom)).BeginInit();
            this.pnlbottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.groupControl.Appearance.Options.UseBackColor = true;
            this.groupControl.Controls.Add(this.warnUserControl);
            this.groupControl.Location = new System.Drawing.Point(2, 2);
            this.groupControl.Name = "groupControl";
            this.groupControl.ShowCaption = false;
            this.groupControl.Size = new System.Drawing.Size(494, 35);
            this.groupControl.TabIndex = 1;
            // 
            // pnlbottom
            // 
            this.pnlbottom.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlbottom.Appearance.Options.UseBackColor = true;
            this.pnlbottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlbottom.Controls.Add(this.groupControl);
            this.pnlbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlbottom.Location = new System.Drawing.Point(0, 82);
            this.pnlbottom.Name = "pnlbottom";
            this.pnlbottom.Size = new System.Drawing.Size(498, 39);
            this.pnlbottom.TabIndex = 2;
            // 
            // warnUserControl
            // 
            this.warnUserControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.warnUserControl.Appearance.Options.UseBackColor = true;
            this.warnUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.warnUserControl.Location = new System.Drawing.Point(2, 2);
            this.warnUserControl.LookAndFeel.SkinName = "Office 2013";
            this.warnUserControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.warnUserControl.Name = "warnUserControl";
            this.warnUserControl.Size = new System.Drawing.Size(490, 31);
            this.warnUserControl.TabIndex = 0;
            // 
            // BaseInfoPnl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlbottom);
            this.Name = "BaseInfoPnl";
            this.Size = new System.Drawing.Size(498, 121);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlbottom)).EndInit();
            this.pnlbottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private WarnUserControl warnUserControl;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.PanelControl pnlbottom;
    }
}
