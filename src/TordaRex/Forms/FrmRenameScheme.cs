/*
 * A modal dialog for renaming a scheme. It accepts the trimmed name only if it is non-empty, at
 * most 15 characters long, and absent from a list of other names supplied by the caller. The
 * constructor fills the text box with the current name. Confirm validates the name and either sets
 * DialogResult to OK or shows the first failure in a red label. SchemeName returns the trimmed
 * text.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TordaRex.Forms
{
    public class FrmRenameScheme : XtraForm
    {
        private SimpleButton ConfirmBtn;
        private PanelControl panelControl;
        private SimpleButton CancelBtn;
        private PanelControl panelControl1;
        private LabelControl ErrMsgLbl;
        private TextEdit SchemeNameTE;

        public string SchemeName
        {
            get
            {
                return this.SchemeNameTE.Text.Trim();
            }
        }

        string curSchemeName=string.Empty;

        List<string> others = null;

        private IContainer components = null;

        public FrmRenameScheme(string curSchemeName,List<string> others)
        {
            InitializeComponent();
            this.SchemeNameTE.Text = curSchemeName;
            // The list is stored by reference. Null skips the duplicate check, and Contains
            // matches with case-sensitive string equality.
            this.others = others;
        }

        private void ConfirmBtn_Click(object sender, EventArgs e)
        {
            // Checks run on the trimmed text, so surrounding spaces neither count toward the
            // 15-character limit nor make a name unique. SchemeName trims the same way.
            string schemeName = this.SchemeNameTE.Text.Trim();
            int len= schemeName.Length;
            bool isValid = false;
            string err= string.Empty;
            // Only the first failing rule is reported, so a 16-character name gets the length
            // message even if it is also a duplicate.
            if (len == 0)
            {
                err = "方案名不能为空";
            }
            else if (len>15)
            {
                err = "方案名限制为15个字符";
            }
            else if (others != null && others.Contains(schemeName))
            {
                err = "已存在该方案名";
            }
            else 
            {
                isValid = true;
            }
            if (isValid)
            {
                // Setting DialogResult closes the modal dialog. On any error the form stays open
                // and shows the message.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                ErrMsgLbl.Text = err;
                // The label is never hidden again. A later valid click closes the form instead.
                ErrMsgLbl.Visible = !isValid;
            }

        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog without setting a result makes ShowDialog return Cancel.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the controls and wires both click handlers, so the constructor must call it
        /// before touching SchemeNameTE.
        /// </summary>
        private void InitializeComponent()
        {
            this.ConfirmBtn = new SimpleButton();
            this.panelControl = new PanelControl();
            this.panelControl1 = new PanelControl();
            this.ErrMsgLbl = new LabelControl();
            this.SchemeNameTE = new TextEdit();
            this.CancelBtn = new SimpleButton();
            ((ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.SchemeNameTE.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ConfirmBtn
            // 
            this.ConfirmBtn.Appearance.BackColor = Color.FromArgb(13, 120, 198);
            this.ConfirmBtn.Appearance.BorderColor = Color.FromArgb(6, 89, 151);
            this.ConfirmBtn.Appearance.Font = new Font("微软雅黑", 10F);
            this.ConfirmBtn.Appearance.ForeColor = Color.White;
            this.ConfirmBtn.Appearance.Options.UseBackColor = true;
            this.ConfirmBtn.Appearance.Options.UseBorderColor = true;
            this.ConfirmBtn.Appearance.Options.UseFont = true;
            this.ConfirmBtn.Appearance.Options.UseForeColor = true;
            this.ConfirmBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ConfirmBtn.Location = new Point(185, 105);
            this.ConfirmBtn.Margin = new Padding(3, 4, 3, 4);
            this.ConfirmBtn.Name = "ConfirmBtn";
            this.ConfirmBtn.Size = new Size(76, 26);
            this.ConfirmBtn.TabIndex = 0;
            this.ConfirmBtn.Text = "确定";
            this.ConfirmBtn.Click += new EventHandler(this.ConfirmBtn_Click);
            // 
            // panelControl
            // 
            this.panelControl.Appearance.BackColor = Color.FromArgb(240, 240, 240);
            this.panelControl.Appearance.Options.UseBackColor = true;
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl.Controls.Add(this.panelControl1);
            this.panelControl.Controls.Add(this.CancelBtn);
            this.panelControl.Controls.Add(this.ConfirmBtn);
            this.panelControl.Dock = DockStyle.Fill;
            this.panelControl.Location = new Point(0, 0);
            this.panelControl.Margin = new Padding(0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new Size(350, 141);
            this.panelControl.TabIndex = 3;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = Color.White;
            this.panelControl1.Appearance.BorderColor = Color.FromArgb(130, 135, 144);
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.ErrMsgLbl);
            this.panelControl1.Controls.Add(this.SchemeNameTE);
            this.panelControl1.Location = new Point(8, 12);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(335, 77);
            this.panelControl1.TabIndex = 5;
            // 
            // ErrMsgLbl
            // 
            this.ErrMsgLbl.Appearance.Font = new Font("微软雅黑", 10F);
            this.ErrMsgLbl.Appearance.ForeColor = Color.Red;
            this.ErrMsgLbl.Location = new Point(10, 46);
            this.ErrMsgLbl.Margin = new Padding(3, 4, 3, 4);
            this.ErrMsgLbl.Name = "ErrMsgLbl";
            this.ErrMsgLbl.Size = new Size(0, 19);
            this.ErrMsgLbl.TabIndex = 5;
            // 
            // SchemeNameTE
            // 
            this.SchemeNameTE.AllowDrop = true;
            this.SchemeNameTE.Location = new Point(11, 11);
            this.SchemeNameTE.Margin = new Padding(3, 4, 3, 4);
            this.SchemeNameTE.Name = "SchemeNameTE";
            this.SchemeNameTE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            this.SchemeNameTE.Properties.Appearance.Options.UseFont = true;
            this.SchemeNameTE.Size = new Size(314, 26);
            this.SchemeNameTE.TabIndex = 4;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Appearance.Font = new Font("微软雅黑", 10F);
            this.CancelBtn.Appearance.Options.UseFont = true;
            this.CancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.CancelBtn.Location = new Point(267, 105);
            this.CancelBtn.Margin = new Padding(3, 4, 3, 4);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(76, 26);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // 
            // FrmRenameScheme
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(350, 141);
            this.Controls.Add(this.panelControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRenameScheme";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "方案重命名";
            ((ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.SchemeNameTE.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
