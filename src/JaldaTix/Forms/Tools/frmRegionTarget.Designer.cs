using System.ComponentModel;
namespace JaldaTix.Forms.Tools
{
    partial class FrmRegionTarget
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
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.regionTreeList = new DevExpress.XtraTreeList.TreeList();
            this.lbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // okBtn
            // 
            this.okBtn.AllowFocus = false;
            this.okBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.okBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.okBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.okBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.okBtn.Appearance.ForeColor = System.Drawing.Color.White;
            this.okBtn.Appearance.Options.UseBackColor = true;
            this.okBtn.Appearance.Options.UseBorderColor = true;
            this.okBtn.Appearance.Options.UseFont = true;
            this.okBtn.Appearance.Options.UseForeColor = true;
            this.okBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.okBtn.Location = new System.Drawing.Point(129, 413);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 26);
            this.okBtn.TabIndex = 36;
            this.okBtn.Text = "确定";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.AllowFocus = false;
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancelBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cancelBtn.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cancelBtn.Appearance.Options.UseFont = true;
            this.cancelBtn.Appearance.Options.UseForeColor = true;
            this.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelBtn.Location = new System.Drawing.Point(215, 413);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 26);
            this.cancelBtn.TabIndex = 37;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // radioGroup
            // 
            this.radioGroup.Location = new System.Drawing.Point(12, 8);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.radioGroup.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup.Properties.Appearance.Options.UseFont = true;
            this.radioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup.Size = new System.Drawing.Size(215, 79);
            this.radioGroup.TabIndex = 46;
            // 
            // regionTreeList
            // 
            this.regionTreeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.regionTreeList.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.regionTreeList.Appearance.Row.Options.UseFont = true;
            this.regionTreeList.Appearance.Row.Options.UseForeColor = true;
            this.regionTreeList.Enabled = false;
            this.regionTreeList.KeyFieldName = "Code";
            this.regionTreeList.Location = new System.Drawing.Point(8, 88);
            this.regionTreeList.Name = "regionTreeList";
            this.regionTreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.regionTreeList.OptionsBehavior.Editable = false;
            this.regionTreeList.OptionsView.ShowCheckBoxes = true;
            this.regionTreeList.OptionsView.ShowColumns = false;
            this.regionTreeList.OptionsView.ShowFocusedFrame = false;
            this.regionTreeList.OptionsView.ShowHorzLines = false;
            this.regionTreeList.OptionsView.ShowIndicator = false;
            this.regionTreeList.OptionsView.ShowVertLines = false;
            this.regionTreeList.ParentFieldName = "ParentCode";
            this.regionTreeList.Size = new System.Drawing.Size(293, 302);
            this.regionTreeList.TabIndex = 45;
            // 
            // lbl
            // 
            this.lbl.BackColor = System.Drawing.Color.LightGray;
            this.lbl.Location = new System.Drawing.Point(0, 398);
            this.lbl.Name = "lbl";
            this.lbl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl.Size = new System.Drawing.Size(309, 1);
            this.lbl.TabIndex = 47;
            // 
            // FrmRegionTarget
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(309, 452);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.radioGroup);
            this.Controls.Add(this.regionTreeList);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegionTarget";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置推广地域";
            this.Load += new System.EventHandler(this.FrmRegionTarget_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionTreeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton okBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        private DevExpress.XtraEditors.RadioGroup radioGroup;
        private DevExpress.XtraTreeList.TreeList regionTreeList;
        private System.Windows.Forms.Label lbl;

    }
}
