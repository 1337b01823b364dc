namespace TordaRex.Controls
{
	partial class PromoteRankingControl
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label maxBidLbl;
		private DevExpress.XtraEditors.TextEdit txtPosSpecMaxprice;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkLabel1;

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

		private void InitializeComponent()
		{
			this.maxBidLbl = new System.Windows.Forms.Label();
			this.txtPosSpecMaxprice = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.txtPosSpecMaxprice.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// maxBidLbl
			// 
			this.maxBidLbl.AutoSize = true;
			this.maxBidLbl.BackColor = System.Drawing.Color.Transparent;
			this.maxBidLbl.Font = new System.Drawing.Font("微软雅黑", 9.5F);
			this.maxBidLbl.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.maxBidLbl.Location = new System.Drawing.Point(80, 8);
			this.maxBidLbl.Name = "maxBidLbl";
			this.maxBidLbl.Size = new System.Drawing.Size(110, 19);
			this.maxBidLbl.TabIndex = 120;
			this.maxBidLbl.Text = "最高限价-PC端：";
			// 
			// txtPosSpecMaxprice
			// 
			this.txtPosSpecMaxprice.Location = new System.Drawing.Point(195, 4);
			this.txtPosSpecMaxprice.Name = "txtPosSpecMaxprice";
			this.txtPosSpecMaxprice.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
			this.txtPosSpecMaxprice.Properties.Appearance.Options.UseFont = true;
			this.txtPosSpecMaxprice.Properties.Appearance.Options.UseTextOptions = true;
			this.txtPosSpecMaxprice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtPosSpecMaxprice.Properties.Mask.EditMask = "c2";
			this.txtPosSpecMaxprice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtPosSpecMaxprice.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.txtPosSpecMaxprice.Properties.NullText = "<各异>";
			this.txtPosSpecMaxprice.Size = new System.Drawing.Size(80, 26);
			this.txtPosSpecMaxprice.TabIndex = 121;
			this.txtPosSpecMaxprice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtPosSpecMaxpriceKeyPress);
			this.txtPosSpecMaxprice.TextChanged += new System.EventHandler(this.txtPosSpecMaxprice_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(5, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 19);
			this.label1.TabIndex = 122;
			this.label1.Text = "设置参数：";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 9.5F);
			this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(77, 130, 184);
			this.linkLabel1.Location = new System.Drawing.Point(304, 8);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(191, 19);
			this.linkLabel1.TabIndex = 124;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "您还没有设置竞争对手，请设置";
			this.linkLabel1.Visible = false;
			this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
			// 
			// PromoteRankingControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtPosSpecMaxprice);
			this.Controls.Add(this.maxBidLbl);
			this.Name = "PromoteRankingControl";
			this.Size = new System.Drawing.Size(503, 35);
			((System.ComponentModel.ISupportInitialize)(this.txtPosSpecMaxprice.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
