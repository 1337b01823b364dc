namespace NorraTor.Controls
{
	partial class FrmView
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmView));
			this.btnReset = new NorraTor.Controls.ImgButton();
			this.btnYes = new NorraTor.Controls.ImgButton();
			this.SuspendLayout();
			// 
			// btnReset
			// 
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnReset.BackColor = System.Drawing.Color.Transparent;
			this.btnReset.ControlSize = new System.Drawing.Size(87, 26);
			this.btnReset.LeftImage = null;
			this.btnReset.LeftImage_Move = null;
			this.btnReset.LeftImage_Selected = null;
			this.btnReset.Location = new System.Drawing.Point(111, 100);
			this.btnReset.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
			this.btnReset.MainForeColor = System.Drawing.SystemColors.ControlText;
			this.btnReset.MainForeColor_Selected = System.Drawing.Color.Black;
			this.btnReset.MainText = "重新设置";
			this.btnReset.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnReset.MainTextPaddingLeft = 0;
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(87, 26);
			this.btnReset.TabIndex = 93;
			this.btnReset.ThisControlSelected = false;
			this.btnReset.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnReset_Click);
			// 
			// btnYes
			// 
			this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnYes.BackColor = System.Drawing.Color.Transparent;
			this.btnYes.ControlSize = new System.Drawing.Size(87, 26);
			this.btnYes.LeftImage = null;
			this.btnYes.LeftImage_Move = null;
			this.btnYes.LeftImage_Selected = null;
			this.btnYes.Location = new System.Drawing.Point(208, 100);
			this.btnYes.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
			this.btnYes.MainForeColor = System.Drawing.SystemColors.ControlText;
			this.btnYes.MainForeColor_Selected = System.Drawing.Color.Black;
			this.btnYes.MainText = "开始透视";
			this.btnYes.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnYes.MainTextPaddingLeft = 0;
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(87, 26);
			this.btnYes.TabIndex = 94;
			this.btnYes.ThisControlSelected = false;
			this.btnYes.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_Click);
			// 
			// FrmView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(429, 165);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnReset);
			this.FormText = "设置透视列";
            this.Name = "FrmView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置透视列";
			this.Load += new System.EventHandler(this.FrmView_Load);
			this.Controls.SetChildIndex(this.btnReset, 0);
			this.Controls.SetChildIndex(this.btnYes, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private ImgButton btnReset;
		private ImgButton btnYes;
	}
}
