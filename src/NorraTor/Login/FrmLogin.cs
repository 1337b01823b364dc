/*
 * Runs the login dialog. On load it sets up local data and lists the users saved on this computer;
 * choosing one restores his remembered password. A click on 登录 checks the input, locks the button
 * and runs Login, which returns null on success and otherwise the message to show. On success the
 * dialog closes with DialogResult.OK. Login and MobileLogin leave their results on the shared
 * AG360Utility instance (LoginType, IsServiceLogin, ClientInfo), and a mobile login also sets the
 * global SEAuthHeader.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using API360MobileToken;
using JalviNor;
using JalviNor.Utils.Commons;
using Microsoft.VisualBasic;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using TeltaLix;

namespace NorraTor.Login
{
    /// <summary>
    /// AG360营销助手的登录窗体. The vendor's user web service first checks the user and his
    /// licence (AGUserValid); a refusal is shown in the dialog, which stays open until the user
    /// tries again or cancels. After that the 360 account is checked (AG360Utility.ValidUser):
    /// a service provider's login (LoginType "1") keeps the provider's clients for the main
    /// window, a direct login (LoginType "0") sets up the account's data here (InitedAccDataType),
    /// a mobile login (LoginType "2", the 360 web login by check code) leaves it to the main window.
    /// </summary>
    public class FrmLogin : XtraForm
    {
        #region 成员变量

        /// <summary>
        /// The 360 editor at the user web service, beside the SMB (3) and Sogou (10) products.
        /// </summary>
        private const int SystemID = 11;

        /// <summary>
        /// Only a direct login changes this. After a service or mobile login it stays 0, which
        /// reads the same as "account already has data".
        /// </summary>
        private int _initedAccDataType = 0;

        private LabelControl lblTitle;
        private LabelControl lblUserName;
        private ComboBoxEdit cmbUserName;
        private LabelControl lblPassword;
        private TextEdit txtPassword;
        private CheckEdit chkSavePassword;
        private CheckEdit chkServiceLogin;
        private CheckEdit chkMobileLogin;
        private LabelControl lblMessage;
        private SimpleButton btnLogin;
        private SimpleButton btnCancel;

        #endregion

        public FrmLogin()
        {
            InitializeComponent();
        }

        #region 属性

        public string Username
        {
            get { return cmbUserName.Text.Trim(); }
        }

        /// <summary>
        /// AG360Utility.InitData's result for a direct login: 0 when the account already has
        /// data, 1 when it is empty, 3 when it must be synchronised.
        /// </summary>
        public int InitedAccDataType
        {
            get { return _initedAccDataType; }
        }

        #endregion

        #region 事件

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // If this fails, the login button is disabled and the user list is never filled,
                // so the dialog can only be cancelled.
                Function.InitLocalData();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                lblMessage.Text = "初始化本地数据失败：" + ex.Message;
                btnLogin.Enabled = false;
                return;
            }
            foreach (User user in UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers)
            {
                cmbUserName.Properties.Items.Add(user.UserName);
            }
            if (cmbUserName.Properties.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which applies the first user's
                // remembered-password setting.
                cmbUserName.SelectedIndex = 0;
            }
        }

        private void cmbUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            User user = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[cmbUserName.Text];
            // With no stored entry for the name, the check box and password are left as they are.
            if (user != null)
            {
                chkSavePassword.Checked = user.IsSavedPassword;
                txtPassword.Text = user.IsSavedPassword ? user.Password : string.Empty;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = Username;
            string password = txtPassword.Text;
            // Both values are required even for a mobile login, because the vendor check in Login
            // still uses them.
            if (userName.Length == 0 || password.Length == 0)
            {
                lblMessage.Text = "请输入用户名和密码。";
                return;
            }
            lblMessage.Text = "正在登录，请稍候……";
            btnLogin.Enabled = false;
            // Repaints now so the waiting message and the disabled button show before the blocking
            // service calls on the UI thread.
            Refresh();
            try
            {
                string errorMsg = Login(userName, password);
                if (errorMsg == null)
                {
                    // Setting DialogResult closes the modal dialog, so the button stays disabled.
                    DialogResult = DialogResult.OK;
                    return;
                }
                lblMessage.Text = errorMsg;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                lblMessage.Text = "登录失败：" + ex.Message;
            }
            // Reached after a refusal or an exception, so the user can try again.
            btnLogin.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        /// <summary>
        /// Null when logged in, else why not.
        /// </summary>
        private string Login(string userName, string password)
        {
            LoginStatus loginStatus = new DataReader().AGUserValid(userName, password, SystemID,
                Function.GetVersion(BaseGlobalData.GetInstance().Version_360Editor));
            // Passing -1 as cid makes CheckLoginStatus use the customer id from the service's
            // answer, because any cid of 0 or less is replaced.
            string errorMsg = Function.CheckLoginStatus(loginStatus, -1, "AG360营销助手");
            if (errorMsg != null)
            {
                return errorMsg;
            }

            AG360Utility utility = AG360Utility.GetInstance();
            // The mobile path skips ValidUser and does not touch IsServiceLogin, which keeps its
            // earlier value.
            if (chkMobileLogin.Checked)
            {
                return MobileLogin(utility);
            }
            utility.IsServiceLogin = chkServiceLogin.Checked;
            utility.LoginType = utility.IsServiceLogin ? "1" : "0";
            // errorMsg is reset before the ref call, so a failure that leaves it empty is shown as
            // 登录失败.
            errorMsg = string.Empty;
            if (!utility.ValidUser(userName, password, ref errorMsg))
            {
                return string.IsNullOrEmpty(errorMsg) ? "登录失败" : errorMsg;
            }
            if (utility.IsServiceLogin)
            {
                // The main window loads the first client; the others are chosen in 账户管理.
                utility.InitServiceLoginData(userName, password, chkSavePassword.Checked);
                // With no clients, ClientInfo becomes null.
                utility.ClientInfo = utility.ClientsInfo.Count > 0 ? utility.ClientsInfo[0] : null;
            }
            else
            {
                _initedAccDataType = utility.InitData(userName, password, chkSavePassword.Checked);
            }
            return null;
        }

        /// <summary>
        /// 手机登录: the 360 web login (FrmWebbrowser) sends a check code to the account's mobile
        /// number, then logs in with the code and hands on the account's access token.
        /// </summary>
        private string MobileLogin(AG360Utility utility)
        {
            FrmWebbrowser browser = new FrmWebbrowser();
            browser.Mobile = Interaction.InputBox("请输入360账户绑定的手机号：", Text, "", -1, -1).Trim();
            // Cancelling the input box gives an empty number, which returns at once without
            // showing the browser.
            if (browser.Mobile.Length == 0 || browser.ShowDialog() != DialogResult.OK)
            {
                return "获取验证码失败。" + browser.Msg;
            }
            string mobile = browser.Mobile;
            // The check-code step uses a new browser form; only the mobile number is carried over
            // from the first one.
            browser = new FrmWebbrowser();
            browser.Mobile = mobile;
            browser.CheckCode = Interaction.InputBox("请输入手机收到的验证码：", Text, "", -1, -1).Trim();
            if (browser.ShowDialog() != DialogResult.OK)
            {
                return "手机登录失败。" + browser.Msg;
            }
            // The mobile number becomes the header's user, with the access token from the web
            // login and the engine set to 360.
            GlobalSetting.GetInstance().Header = new SEAuthHeader { User = mobile, Token = browser.AccessToken, Se = (int)SearchEngine.Qihoo };
            utility.LoginType = "2";
            // Only Username is set on this ClientInfo.
            utility.ClientInfo = new ClientInfo { Username = mobile };
            return null;
        }

        /// <summary>
        /// AcceptButton and CancelButton bind Enter to 登录 and Esc to 取消. The mobile check box's
        /// TabIndex of 6 puts it after both buttons in tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.lblUserName = new LabelControl();
            this.cmbUserName = new ComboBoxEdit();
            this.lblPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.chkSavePassword = new CheckEdit();
            this.chkServiceLogin = new CheckEdit();
            this.chkMobileLogin = new CheckEdit();
            this.lblMessage = new LabelControl();
            this.btnLogin = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTitle.Location = new System.Drawing.Point(30, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "AG360营销助手 用户登录";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(30, 68);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "用户名：";
            // 
            // cmbUserName
            // 
            this.cmbUserName.Location = new System.Drawing.Point(96, 64);
            this.cmbUserName.Name = "cmbUserName";
            this.cmbUserName.Size = new System.Drawing.Size(200, 21);
            this.cmbUserName.TabIndex = 0;
            this.cmbUserName.SelectedIndexChanged += new System.EventHandler(this.cmbUserName_SelectedIndexChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(30, 102);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "密  码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(96, 98);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // chkSavePassword
            // 
            this.chkSavePassword.Location = new System.Drawing.Point(94, 128);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Size = new System.Drawing.Size(90, 19);
            this.chkSavePassword.TabIndex = 2;
            this.chkSavePassword.Text = "记住密码";
            // 
            // chkServiceLogin
            // 
            this.chkServiceLogin.Location = new System.Drawing.Point(196, 128);
            this.chkServiceLogin.Name = "chkServiceLogin";
            this.chkServiceLogin.Size = new System.Drawing.Size(100, 19);
            this.chkServiceLogin.TabIndex = 3;
            this.chkServiceLogin.Text = "服务商登录";
            // 
            // chkMobileLogin
            // 
            this.chkMobileLogin.Location = new System.Drawing.Point(94, 150);
            this.chkMobileLogin.Name = "chkMobileLogin";
            this.chkMobileLogin.Size = new System.Drawing.Size(100, 19);
            this.chkMobileLogin.TabIndex = 6;
            this.chkMobileLogin.Text = "手机登录";
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 176);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(124, 198);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(80, 26);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(216, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 242);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.cmbUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkSavePassword);
            this.Controls.Add(this.chkServiceLogin);
            this.Controls.Add(this.chkMobileLogin);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AG360营销助手";
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
        }
    }
}
