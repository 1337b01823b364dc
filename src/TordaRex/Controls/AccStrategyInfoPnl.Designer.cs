namespace TordaRex.Controls
{
    partial class AccStrategyInfoPnl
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
            this.pnl_optCPC = new System.Windows.Forms.Panel();
            this.txt_opt = new DevExpress.XtraEditors.TextEdit();
            this.pnl_surpass = new System.Windows.Forms.Panel();
            this.txt_surpass = new DevExpress.XtraEditors.TextEdit();
            this.pnl_rankSpecified = new System.Windows.Forms.Panel();
            this.txt_rank = new DevExpress.XtraEditors.TextEdit();
            this.pnl_acc = new System.Windows.Forms.Panel();
            this.txt_accName = new DevExpress.XtraEditors.TextEdit();
            this.check = new DevExpress.XtraEditors.CheckEdit();
            this.pnl_optCPC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_opt.Properties)).BeginInit();
            this.pnl_surpass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_surpass.Properties)).BeginInit();
            this.pnl_rankSpecified.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_rank.Properties)).BeginInit();
            this.pnl_acc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_accName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_optCPC
            // 
            this.pnl_optCPC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_optCPC.Controls.Add(this.txt_opt);
            this.pnl_optCPC.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl_optCPC.Location = new System.Drawing.Point(666, 0);
            this.pnl_optCPC.Name = "pnl_optCPC";
            this.pnl_optCPC.Size = new System.Drawing.Size(100, 30);
            this.pnl_optCPC.TabIndex = 3;
            // 
            // txt_opt
            // 
            this.txt_opt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_opt.EditValue = "";
            this.txt_opt.Enabled = false;
            this.txt_opt.Location = new System.Drawing.Point(3, 2);
            this.txt_opt.Name = "txt_opt";
            this.txt_opt.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txt_opt.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txt_opt.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txt_opt.Properties.Appearance.Options.UseBackColor = true;
            this.txt_opt.Properties.Appearance.Options.UseFont = true;
            this.txt_opt.Properties.Appearance.Options.UseForeColor = true;
            this.txt_opt.Properties.Appearance.Options.UseTextOptions = true;
            this.txt_opt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txt_opt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txt_opt.Size = new System.Drawing.Size(92, 24);
            this.txt_opt.TabIndex = 1;
            // 
            // pnl_surpass
            // 
            this.pnl_surpass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_surpass.Controls.Add(this.txt_surpass);
            this.pnl_surpass.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl_surpass.Location = new System.Drawing.Point(566, 0);
            this.pnl_surpass.Name = "pnl_surpass";
            this.pnl_surpass.Size = new System.Drawing.Size(100, 30);
            this.pnl_surpass.TabIndex = 4;
            // 
            // txt_surpass
            // 
            this.txt_surpass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_surpass.EditValue = "";
            this.txt_surpass.Enabled = false;
            this.txt_surpass.Location = new System.Drawing.Point(3, 2);
            this.txt_surpass.Name = "txt_surpass";
            this.txt_surpass.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txt_surpass.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txt_surpass.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txt_surpass.Properties.Appearance.Options.UseBackColor = true;
            this.txt_surpass.Properties.Appearance.Options.UseFont = true;
            this.txt_surpass.Properties.Appearance.Options.UseForeColor = true;
            this.txt_surpass.Properties.Appearance.Options.UseTextOptions = true;
            this.txt_surpass.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txt_surpass.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txt_surpass.Size = new System.Drawing.Size(92, 24);
            this.txt_surpass.TabIndex = 1;
            // 
            // pnl_rankSpecified
            // 
            this.pnl_rankSpecified.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_rankSpecified.Controls.Add(this.txt_rank);
            this.pnl_rankSpecified.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl_rankSpecified.Location = new System.Drawing.Point(466, 0);
            this.pnl_rankSpecified.Name = "pnl_rankSpecified";
            this.pnl_rankSpecified.Size = new System.Drawing.Size(100, 30);
            this.pnl_rankSpecified.TabIndex = 5;
            // 
            // txt_rank
            // 
            this.txt_rank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_rank.EditValue = "";
            this.txt_rank.Enabled = false;
            this.txt_rank.Location = new System.Drawing.Point(3, 2);
            this.txt_rank.Name = "txt_rank";
            this.txt_rank.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txt_rank.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txt_rank.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txt_rank.Properties.Appearance.Options.UseBackColor = true;
            this.txt_rank.Properties.Appearance.Options.UseFont = true;
            this.txt_rank.Properties.Appearance.Options.UseForeColor = true;
            this.txt_rank.Properties.Appearance.Options.UseTextOptions = true;
            this.txt_rank.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txt_rank.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txt_rank.Size = new System.Drawing.Size(92, 24);
            this.txt_rank.TabIndex = 0;
            // 
            // pnl_acc
            // 
            this.pnl_acc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_acc.Controls.Add(this.txt_accName);
            this.pnl_acc.Controls.Add(this.check);
            this.pnl_acc.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_acc.Location = new System.Drawing.Point(0, 0);
            this.pnl_acc.Name = "pnl_acc";
            this.pnl_acc.Size = new System.Drawing.Size(219, 30);
            this.pnl_acc.TabIndex = 6;
            // 
            // txt_accName
            // 
            this.txt_accName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_accName.Enabled = false;
            this.txt_accName.Location = new System.Drawing.Point(23, 2);
            this.txt_accName.Name = "txt_accName";
            this.txt_accName.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txt_accName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txt_accName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txt_accName.Properties.Appearance.Options.UseBackColor = true;
            this.txt_accName.Properties.Appearance.Options.UseFont = true;
            this.txt_accName.Properties.Appearance.Options.UseForeColor = true;
            this.txt_accName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txt_accName.Size = new System.Drawing.Size(191, 24);
            this.txt_accName.TabIndex = 2;
            // 
            // check
            // 
            this.check.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.check.Location = new System.Drawing.Point(2, 4);
            this.check.Name = "check";
            this.check.Properties.Caption = "";
            this.check.Size = new System.Drawing.Size(21, 19);
            this.check.TabIndex = 1;
            // 
            // AccStrategyInfoPnl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnl_acc);
            this.Controls.Add(this.pnl_rankSpecified);
            this.Controls.Add(this.pnl_surpass);
            this.Controls.Add(this.pnl_optCPC);
            this.Name = "AccStrategyInfoPnl";
            this.Size = new System.Drawing.Size(766, 30);
            this.pnl_optCPC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txt_opt.Properties)).EndInit();
            this.pnl_surpass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txt_surpass.Properties)).EndInit();
            this.pnl_rankSpecified.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txt_rank.Properties)).EndInit();
            this.pnl_acc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txt_accName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_optCPC;
        private System.Windows.Forms.Panel pnl_surpass;
        private System.Windows.Forms.Panel pnl_rankSpecified;
        private System.Windows.Forms.Panel pnl_acc;
        private DevExpress.XtraEditors.CheckEdit check;
        private DevExpress.XtraEditors.TextEdit txt_accName;
        private DevExpress.XtraEditors.TextEdit txt_opt;
        private DevExpress.XtraEditors.TextEdit txt_surpass;
        private DevExpress.XtraEditors.TextEdit txt_rank;
    }
}
