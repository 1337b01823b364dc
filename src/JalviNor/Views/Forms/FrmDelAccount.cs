/*
 * Asks for an account name to be typed again before deletion. The caller sets UserName, which also
 * fills the prompt, and then reads DialogResult OK only when the typed name matches.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalviNor.Views.Forms
{
    /// <summary>
    /// 删除账户 (FrmAccountManage): the account is removed from this computer only after its
    /// name is typed again.
    /// </summary>
    public class FrmDelAccount : XtraForm
    {
        private LabelControl lblPrompt;
        private TextEdit txtUserName;
        private LabelControl lblMessage;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        /// <summary>
        /// Stays empty until UserName is set, and in that case only a blank or all-space entry
        /// passes the check.
        /// </summary>
        private string userName = string.Empty;

        public FrmDelAccount()
        {
            InitializeComponent();
        }

        public string UserName
        {
            set
            {
                userName = value;
                lblPrompt.Text = string.Format("删除账户“{0}”及其本地数据，请再次输入该账户名：", value);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the typed text is trimmed, and the comparison is exact and case-sensitive, so
            // "Abc" does not match "abc".
            if (txtUserName.Text.Trim() != userName)
            {
                lblMessage.Text = "输入的账户名不一致。";
                return;
            }
            // Setting DialogResult closes the modal form. A mismatch returns early and leaves the
            // form open with the red message.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new LabelControl();
            this.txtUserName = new TextEdit();
            this.lblMessage = new LabelControl();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblPrompt.Location = new System.Drawing.Point(24, 22);
            this.lblPrompt.Name = "lblPrompt";
            this.txtUserName.Location = new System.Drawing.Point(24, 48);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(266, 21);
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(24, 80);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            this.btnOK.Location = new System.Drawing.Point(124, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.Text = "删除";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(210, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 146);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDelAccount";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "删除账户";
            this.ResumeLayout(false);
        }
    }
}
