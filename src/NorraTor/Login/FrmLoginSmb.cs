/*
 * Fills its user list from the saved users, checks the entered name and password with the user web
 * service, and on acceptance prepares the session and the user's local databases before closing.
 * Load initialises local data first and, when the caller preset both name and password, runs
 * DoLogin once the form is shown. DoLogin lets CheckLoginStatus judge the service's answer, then
 * InitUserData writes the shared UserInfoHelper state and points the Const database paths at this
 * user's files. A service check or a failed local-data init ends in EndLogin; empty input only
 * shows a message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using AGBaseDao.agdata;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.Login
{
    /// <summary>
    /// AG竞价助手的登录窗体. The vendor's user web service checks the user and the customer's
    /// licence (AGSmbUserValid). The dialog always ends with OK: an empty ErrorMsg means the user
    /// is logged in and UserInfoHelper holds what the login hands on, otherwise ErrorMsg says why
    /// the login was refused. Cancel ends it without a login.
    /// </summary>
    public class FrmLoginSmb : XtraForm
    {
        #region 成员变量

        /// <summary>
        /// The SMB product at the user web service. Its licences are merged there with those of
        /// the suite (12) and of all products (13); its id is also the ProductID of the session.
        /// </summary>
        private const int SystemID = 3;

        /// <summary>
        /// 生产服与测试服 (app settings HostServer and HostTestServer); HOST is the one in use.
        /// </summary>
        public readonly string HOST_SERVER = ConfigurationManager.AppSettings["HostServer"] ?? string.Empty;
        /// <summary>
        /// The ?? fallback turns a missing app setting into an empty string rather than null.
        /// </summary>
        public readonly string HOST_TESTSERVER = ConfigurationManager.AppSettings["HostTestServer"] ?? string.Empty;
        public string HOST = string.Empty;

        /// <summary>
        /// 当前版本，随登录请求发给用户服务
        /// </summary>
        public float CurrentSmbVersion = 0f;

        /// <summary>
        /// 编辑器支持的媒体（SE）
        /// </summary>
        public List<int> AllowMedias = new List<int>();

        /// <summary>
        /// The customer chosen by the AG launcher (auto-login); -1 logs into the user's own.
        /// </summary>
        public int CurCid = -1;

        /// <summary>
        /// This stays null until EndLogin runs, and null is also the success value, so a caller
        /// must check DialogResult before trusting ErrorMsg.
        /// </summary>
        private string _errorMsg = null;
        /// <summary>
        /// Only InitUserData sets these, so after a refused login both stay false.
        /// </summary>
        private bool _isFirstLogin = false;
        private bool _isInitedAccountInfo = false;

        private LabelControl lblTitle;
        private LabelControl lblUserName;
        private ComboBoxEdit cmbUserName;
        private LabelControl lblPassword;
        private TextEdit txtPassword;
        private CheckEdit chkSavePassword;
        private LabelControl lblMessage;
        private SimpleButton btnLogin;
        private SimpleButton btnCancel;

        #endregion

        public FrmLoginSmb()
        {
            InitializeComponent();
        }

        #region 属性

        public string Username
        {
            // The combo accepts typed text, so this may be a name that is not in the saved list.
            get { return cmbUserName.Text; }
            set { cmbUserName.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        /// <summary>
        /// 登录失败的原因；登录成功时为空
        /// </summary>
        public string ErrorMsg
        {
            get { return _errorMsg; }
        }

        /// <summary>
        /// The customer has no account of the allowed media yet, so one must be bound first.
        /// </summary>
        public bool IsFirstLogin
        {
            get { return _isFirstLogin; }
        }

        /// <summary>
        /// An account of the allowed media has already been downloaded into agdata.
        /// </summary>
        public bool IsInitedAccountInfo
        {
            get { return _isInitedAccountInfo; }
        }

        #endregion

        #region 事件

        private void FrmLoginSmb_Load(object sender, EventArgs e)
        {
            // A user name and password set by the caller (the launcher's auto-login) log in at
            // once when the dialog is shown.
            bool autoLogin = !string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password);
            // AllUsers is read only after InitLocalData succeeds; on failure the dialog closes at
            // once, with OK and the reason, before the list is filled.
            try
            {
                Function.InitLocalData();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                EndLogin("初始化本地数据失败：" + ex.Message);
                return;
            }
            foreach (User user in UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers)
            {
                cmbUserName.Properties.Items.Add(user.UserName);
            }
            if (autoLogin)
            {
                // Shown fires once the form is visible, so the wait message is seen during the
                // call. Skipping the else branch matters, because selecting an item fires
                // SelectedIndexChanged, which would overwrite the preset password.
                Shown += delegate { DoLogin(); };
            }
            else if (cmbUserName.Properties.Items.Count > 0)
            {
                // AllUsers is ordered by last login, so the last user is offered first.
                cmbUserName.SelectedIndex = 0;
            }
        }

        private void cmbUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            User user = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[cmbUserName.Text];
            // A name with no saved entry leaves the checkbox and password as they are.
            if (user != null)
            {
                chkSavePassword.Checked = user.IsSavedPassword;
                // The password is cleared when not saved, so the previous user's password does not
                // linger in the box.
                txtPassword.Text = user.IsSavedPassword ? user.Password : string.Empty;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            DoLogin();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ErrorMsg stays null here, which is the same value as success, so Cancel is told
            // apart only by this DialogResult.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 登录

        private void DoLogin()
        {
            // Only the name is trimmed; spaces in the password count.
            string userName = Username.Trim();
            string password = Password;
            if (userName.Length == 0 || password.Length == 0)
            {
                lblMessage.Text = "请输入用户名和密码。";
                return;
            }
            lblMessage.Text = "正在登录，请稍候……";
            btnLogin.Enabled = false;
            // Refresh repaints now, because the service call below blocks the UI thread and the
            // message would not appear otherwise.
            Refresh();

            LoginStatus loginStatus = null;
            try
            {
                loginStatus = new DataReader().AGSmbUserValid(userName, password, SystemID, Function.GetVersion(CurrentSmbVersion));
            }
            catch (Exception ex)
            {
                // An answer without the suite's or all products' status cannot be merged.
                CLLog.Error(ex.Message, ex);
            }
            // A null result means accepted; any text is passed on as ErrorMsg. A null loginStatus
            // left by an exception above is also handed to this check.
            string errorMsg = Function.CheckLoginStatus(loginStatus, CurCid, "AG竞价助手");
            if (errorMsg == null)
            {
                try
                {
                    // A throw here turns an accepted login into a refusal, but account fields
                    // already written to UserInfoHelper are not reset.
                    InitUserData(loginStatus, userName, password);
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    errorMsg = "初始化用户数据失败：" + ex.Message;
                }
            }
            // btnLogin is not re-enabled, since every path from here closes the dialog.
            EndLogin(errorMsg);
        }

        private void EndLogin(string errorMsg)
        {
            _errorMsg = errorMsg;
            // Refusals also close with OK; only a null ErrorMsg marks success.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// What the login hands on: the session (UserInfoHelper.Account), the user's entry in
        /// agsetting.db, his databases DataPath\BatchData\&lt;kind&gt;_&lt;UserCID&gt;.db and
        /// settings, the customer's settings and report columns, and his media accounts.
        /// </summary>
        private void InitUserData(LoginStatus loginStatus, string userName, string password)
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            Custom custom = UserInfoHelper.GetInstance().Custom;
            account.AuthHeader = new AGAuthHeader();
            account.AuthHeader.UserID = userName;
            account.AuthHeader.PassWord = password;
            account.AuthHeader.IsSavedPassword = chkSavePassword.Checked;
            account.AuthHeader.ProductID = SystemID;
            // As with GetAccessToken, an OK answer carries the session's token in ErrMsg.
            account.AuthHeader.Token = loginStatus.ErrMsg;
            account.LoginStatus = loginStatus;
            account.UserCID = loginStatus.UserId;
            // Only a positive CurCid wins: 205 from the launcher gives CustomerCID 205, while the
            // default -1, or 0, falls back to loginStatus.Cid.
            account.CustomerCID = CurCid > 0 ? CurCid : loginStatus.Cid;
            account.RoleID = loginStatus.RoleId;
            // The display name falls back to the login name when the service gives no customer
            // name.
            account.UserName = string.IsNullOrEmpty(loginStatus.CustomerName) ? userName : loginStatus.CustomerName;

            // Only a name not yet saved gets a new User; UpdateUserInfo then runs for new and
            // existing users alike.
            if (custom.UserConfig.AllUsers[userName] == null)
            {
                User user = new User();
                user.UserID = loginStatus.UserId;
                user.UserName = userName;
                custom.UserConfig.AllUsers.Add(user);
            }
            Function.UpdateUserInfo(userName);

            string batchData = Path.Combine(custom.AppInfo.DataPath, "BatchData");
            // UserCID 42 gives DataPath\BatchData\agdata_42.db. BaseAgdata at the end opens
            // Const.DB_AGDATA, so these paths must be set before it.
            Const.DB_AGDATA = Path.Combine(batchData, "agdata_" + account.UserCID + ".db");
            Const.DB_AGREPORTDATA = Path.Combine(batchData, "agreportdata_" + account.UserCID + ".db");
            Const.DB_AGTRACKINGDATA = Path.Combine(batchData, "agtrackingdata_" + account.UserCID + ".db");
            Const.DB_AGBIDDINGRANKDATA = Path.Combine(batchData, "agbiddingrankdata_" + account.UserCID + ".db");
            custom.DBConfig.CreateAGDataDB();
            custom.UserConfig.GetConfig();

            DataReader dataReader = new DataReader();
            custom.CustomerSetting = dataReader.GetCustomerSettings();
            custom.CustomCols = dataReader.GetCustomCols();
            custom.EidCols = dataReader.GetEidColumns();
            Function.ReInitCurUserAccountInfo();

            // SE is MediaId, so only accounts on media in AllowMedias count; an empty AllowMedias
            // leaves none, and IsFirstLogin becomes true.
            List<ZallaBexInfo> accounts = account.CurUserAccountInfo.FindAll(a => AllowMedias.Contains(a.SE));
            BaseAgdata agdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            _isFirstLogin = accounts.Count == 0;
            // Exists is false on an empty list, so a first login is never reported as initialised.
            _isInitedAccountInfo = accounts.Exists(a => agdata.IsDownLoadAccount(a.Accid));
        }

        #endregion

        /// <summary>
        /// Enter presses Login through AcceptButton and Escape presses Cancel through CancelButton;
        /// the Load and SelectedIndexChanged handlers run only through the hookups made here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.lblUserName = new LabelControl();
            this.cmbUserName = new ComboBoxEdit();
            this.lblPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.chkSavePassword = new CheckEdit();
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
            this.lblTitle.Text = "AG竞价助手 用户登录";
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
            this.chkSavePassword.Size = new System.Drawing.Size(100, 19);
            this.chkSavePassword.TabIndex = 2;
            this.chkSavePassword.Text = "记住密码";
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 158);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(124, 184);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(80, 26);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(216, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmLoginSmb
            // 
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 228);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.cmbUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkSavePassword);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoginSmb";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AG竞价助手";
            this.Load += new System.EventHandler(this.FrmLoginSmb_Load);
            this.ResumeLayout(false);
        }
    }
}
