/*
 * Asks for a 360 account's user name and password, both for adding an account and for editing one.
 * OK returns only when both fields are filled; otherwise a red message is shown and the dialog
 * stays open.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalviNor.Views.Forms
{
    /// <summary>
    /// 添加账户 / 编辑账户 (FrmAccountManage): the 360 account's user name and password.
    /// </summary>
    public class FrmAddAccount : XtraForm
    {
        private LabelControl lblUserName;
        private TextEdit txtUserName;
        private LabelControl lblPassword;
        private TextEdit txtPassword;
        private LabelControl lblMessage;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmAddAccount()
        {
            InitializeComponent();
        }

        public string UserName
        {
            // The name is trimmed, so a name of only spaces counts as empty. The password is used
            // exactly as typed.
            get { return txtUserName.Text.Trim(); }
            set { txtUserName.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        /// <summary>
        /// The account that is open may keep only its name.
        /// </summary>
        public bool AllowEditUserName
        {
            // A false value makes the name read-only, so only the password can be changed.
            set { txtUserName.Properties.ReadOnly = !value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The message appears in lblMessage instead of a message box, and DialogResult is left
            // unset so the dialog stays open.
            if (UserName.Length == 0 || Password.Length == 0)
            {
                lblMessage.Text = "请输入账户名和密码。";
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblUserName = new LabelControl();
            this.txtUserName = new TextEdit();
            this.lblPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.lblMessage = new LabelControl();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblUserName.Location = new System.Drawing.Point(24, 26);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "账户名：";
            this.txtUserName.Location = new System.Drawing.Point(90, 22);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(200, 21);
            this.lblPassword.Location = new System.Drawing.Point(24, 60);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "密  码：";
            this.txtPassword.Location = new System.Drawing.Point(90, 56);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 21);
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(24, 90);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            this.btnOK.Location = new System.Drawing.Point(124, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(210, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 156);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddAccount";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加账户";
            this.ResumeLayout(false);
        }
    }
}
