/*
 * Shows the saved login accounts in a grid, lets the user add, edit or delete them, and validates
 * a chosen one to switch to it. Load builds _dt from the in-memory user list and the stored sync
 * times, binds it to the grid, then starts a worker thread that queries each account's remote
 * details, writes them back through Invoke and finally hooks the focus-change handler. That
 * handler keeps _curCid and _curDR pointing at the focused row, which the UserName, Password and
 * IsSavedPassword properties read. Each edit updates the grid's table, UserInfoHelper's AllUsers
 * list and the database, in that order. Opening an account validates it on another thread and, on
 * success, ends the dialog with OK.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Entity;
using JalviNor.Dao;
using JalviNor.Utils.Commons;

namespace JalviNor.Views.Forms
{
    /// <summary>
    /// 须验证的账户管理界面
    /// </summary>
    public partial class FrmAccountManage : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in Load and bound as the grid's DataSource, so row edits here are what the grid
        /// shows.
        /// </summary>
        private DataTable _dt = null;                // 所有账户（这张表关联到表格控件）
        /// <summary>
        /// Stays -1 until the focus handler first parses a row's cid; compared with the signed-in
        /// account's Cid to lock some actions.
        /// </summary>
        private int _curCid = -1;                    // 当前选中账户的用户id
        /// <summary>
        /// Null until BindGridViewFocusedRowChanged runs at the end of the loading thread; the
        /// three properties below dereference it.
        /// </summary>
        private DataRow _curDR = null;               // 当前选中的行（关联到表格控件的焦点行）

        public FrmAccountManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Trimmed so stray spaces in the stored name do not reach validation or the AllUsers name
        /// lookup.
        /// </summary>
        public string UserName              // 当前用户名
        {
            get { return _curDR["userName"].ToString().Trim(); }
        }

        public string Password              // 当前密码
        {
            get { return _curDR["password"].ToString().Trim(); }
        }

        public bool IsSavedPassword         // 是否保存了密码
        {
            // Rows added through the add button never set isSavedPassword, so the DBNull converts
            // to an empty string and this reports false.
            get { return _curDR["isSavedPassword"].ToString() == "1"; }
        }

        #region 页面加载  -----------------------------------------------------------------

        /// <summary>
        /// Parenting the progress panel to the grid makes its location relative to the grid, so it
        /// sits over the grid while hidden rows load.
        /// </summary>
        private void FrmAccountManage_Load(object sender, EventArgs e)
        {
            // 初始化占位panel的属性
            this.progressPanel.Parent = this.grid;

            // 初始化_table
            _dt = new DataTable();
            // qihooAccName, balance, rquota and domains are left empty here and filled in later by
            // GetAccountInfo.
            _dt.Columns.Add("cid", typeof(int));
            _dt.Columns.Add("qihooAccName", typeof(string));
            _dt.Columns.Add("userName", typeof(string));
            _dt.Columns.Add("password", typeof(string));
            _dt.Columns.Add("isSavedPassword", typeof(int));
            _dt.Columns.Add("downloadTime", typeof(string));
            _dt.Columns.Add("balance", typeof(double));
            _dt.Columns.Add("rquota", typeof(double));
            _dt.Columns.Add("domains", typeof(string));

            DataRow dr = null;
            for (int i = 0; i < UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers.Count; i++)            // 记住：UserInfoHelper.GetInstance().Custom.UserConfig是每次加载时从Setting.Custom()函数中获取的，因为下载账户数据是线程调用的，
                                                                                                          // 如果重新从该函数获取数据的话，获得的UserConfig会不一样（但UserInfoHelper.GetInstance().Custom.UserConfig赋值有顺序要求）
            {
                dr = _dt.NewRow();
                dr["cid"] = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[i].UserID;
                dr["userName"] = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[i].UserName;
                dr["password"] = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[i].Password;
                dr["isSavedPassword"] = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[i].IsSavedPassword ? 1 : 0;
                // One database query per user; an empty string means no sync time was recorded.
                dr["downloadTime"] = GetLatestSyncInfo(UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[i].UserID);
                _dt.Rows.Add(dr);
            }

            // 表格绑定_table
            this.grid.DataSource = _dt;

            // 开始获取账户信息
            Thread th = new Thread(this.GetAccountInfo);
            // The thread calls Invoke back into this form, so the form must already have a handle,
            // which it does during Load.
            th.Start();
        }
        #endregion

        #region 按钮点击事件  -----------------------------------------------------

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Hiding the control box and disabling all buttons keeps the user from closing or
            // editing while validation runs.
            base.ControlBox = false;
            this.progressPanel.Visible = true;
            this.btnOK.Enabled = this.btnModifyAccount.Enabled = this.btnDeleteAccount.Enabled = this.btnAddAccount.Enabled = false;

            // 开始验证账户
            Thread th = new Thread(this.ChangeUser);
            th.Start();
        }

        // 切换客户
        private void ChangeUser()
        {
            string errMsg = string.Empty;

            // Blocking remote check on the worker thread; errMsg is filled only for the failure
            // branch.
            if (AG360Utility.GetInstance().ValidUser(this.UserName, this.Password, ref errMsg))
            {
                GlobalSetting.GetInstance().QihooAccName = _curDR["userName"].ToString().Trim();
                // Setting DialogResult on a modal form closes it, so the caller reads UserName and
                // Password afterwards.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                ShowErrorMsg(errMsg);
            }
        }

        // 切换客户失败
        private void ShowErrorMsg(string errMsg)
        {
            // ChangeUser calls this from a worker thread, so it re-enters itself on the UI thread
            // before touching controls.
            if (base.InvokeRequired)
            {
                Action<string> dlgt = this.ShowErrorMsg;
                base.Invoke(dlgt, errMsg);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errMsg);
                base.ControlBox = true;
                this.progressPanel.Visible = false;
                // Restores the exact state btnOK_Click disabled, so the user can pick another
                // account and retry.
                this.btnOK.Enabled = this.btnModifyAccount.Enabled = this.btnDeleteAccount.Enabled = this.btnAddAccount.Enabled = true;
            }
        }

        // 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 操作数据库  --------------------------------------------------

        // 添加账户
        private void btnAddAccount_Click(object sender, EventArgs e)
        {
            // 打开“添加账户”界面
            FrmAddAccount frm = new FrmAddAccount();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // 添加到_dt当中
                int cid = AG360Utility.GetInstance().GetLatestUserID() + 1;

                var dr = _dt.NewRow();
                dr["cid"] = cid;
                dr["userName"] = frm.UserName;
                dr["password"] = frm.Password;
                // Only cid, userName and password are set; the remote columns stay empty until the
                // form is reloaded.
                _dt.Rows.Add(dr);

                // 添加到DownLoadAccountInfo当中
                User user = new User();
                user.UserID = cid;
                user.UserName = frm.UserName;
                user.Password = frm.Password;
                // Keeps the in-memory list in step with _dt before the database write, so later
                // name lookups in delete and edit find this user.
                UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers.Add(user);

                // 添加到数据库当中
                DownLoadAccountDaoUtil.GetInstance().AddAccount(user);
            }
        }

        // 删除账户
        private void btnDeleteAccount_Click(object sender, EventArgs e)
        {
            // 打开一个须验证的删除界面
            FrmDelAccount frm = new FrmDelAccount();
            // Passed so the confirmation dialog knows which account it is asked to remove.
            frm.UserName = UserName;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // 先从_dt当中删掉
                User delAccount = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[this.UserName];
                // AllUsers is looked up by name; if no user matches, nothing is removed from the
                // grid or the database.
                if (delAccount != null)
                {
                    // Marks the bound row deleted so the grid drops it; the list and database
                    // entries follow.
                    _curDR.Delete();

                    UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers.Remove(delAccount);

                    // 再从数据库中删除
                    DownLoadAccountDaoUtil.GetInstance().DeleteAccount(delAccount);
                }


            }
        }

        // 修改账户
        private void btnModifyAccount_Click(object sender, EventArgs e)
        {
            // 创建DownLoadAccountForm对象
            FrmAddAccount frm = new FrmAddAccount();
            frm.Text = "编辑账户";
            frm.UserName = this.UserName;
            frm.Password = this.Password;

            // 只有“非当前账户”才能修改用户名
            frm.AllowEditUserName = (_curCid != GlobalSetting.GetInstance().QihooAccount.Cid);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The lookup uses the old name, read from _curDR before the row is overwritten
                // below; swapping these steps would search for the new name and may find nothing.
                User changedAccount = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[this.UserName];
                if (changedAccount != null)
                {
                    // 修改_dt的用户名和密码
                    _curDR["userName"] = frm.UserName;
                    _curDR["password"] = frm.Password;

                    // 修改DownLoadAccountInfo的用户名和密码
                    changedAccount.UserName = frm.UserName;
                    changedAccount.Password = frm.Password;

                    // 修改数据库
                    DownLoadAccountDaoUtil.GetInstance().UpdateAccount(changedAccount);
                }
            }
        }
        #endregion

        #region  表格中选中的当前行改变了  ----------------------------------------------------

        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // 查看_curCid是否改变了，并且改变设置_curDR的值
            DataRow dr = this.gridView.GetFocusedDataRow();
            if (dr == null) return;
            if (int.TryParse(dr["cid"].ToString(), out _curCid))
            {
                // The signed-in account cannot be deleted or reopened, so both buttons are off
                // while its row has focus.
                this.btnDeleteAccount.Enabled = this.btnOK.Enabled = (_curCid != GlobalSetting.GetInstance().QihooAccount.Cid);
                _curDR = dr;
            }
        }
        #endregion

        #region  公共函数  -------------------------------------

        private void BindGridViewFocusedRowChanged()
        {
            // Removing first means repeated calls leave exactly one subscription instead of firing
            // the handler twice.
            this.gridView.FocusedRowChanged -= gridView_FocusedRowChanged;
            this.gridView.FocusedRowChanged += gridView_FocusedRowChanged;
            // Runs the handler once by hand so _curDR and the button states match whichever row
            // already had focus when loading finished.
            gridView_FocusedRowChanged(null, null);
        }

        // 获取上次某个账户的同步时间
        private string GetLatestSyncInfo(int cid)
        {
            string latestTime = string.Empty;
            DateTime dt = DownLoadAccountDaoUtil.GetInstance().GetLatestSyncInfo(cid);
            // DateTime.MinValue is the marker for no recorded sync, which becomes an empty cell.
            if (dt != DateTime.MinValue)
            {
                // Formatted as year/month/day hour:minute, with minutes as the finest unit.
                latestTime = dt.ToString("yyyy/MM/dd HH:mm");
            }

            return latestTime;
        }
        #endregion

        #region 获取账户信息  ----------------------------------------------------------

        // 获取账户信息
        private void GetAccountInfo()
        {
            // 配置界面
            Action<bool> dlgt = this.WorkThreadDone;
            // Synchronous Invoke, so the buttons are disabled and the progress panel shown before
            // any network call starts.
            base.Invoke(dlgt, false);

            // 获取数据
            string qihooAccName = string.Empty;
            string userName = string.Empty;
            string password = string.Empty;
            double balance = 0.0;
            int rquota = 0;
            string domains = string.Empty;

            // This runs on the worker thread; the row writes are marshalled to the UI thread. The
            // grid shows the new values only after RefreshDataSource in WorkThreadDone(true).
            foreach (DataRow dr in _dt.Rows)
            {
                userName = dr["userName"].ToString();
                password = dr["password"].ToString();

                // Reset per account, so a failed lookup leaves zero or empty values instead of the
                // previous account's data.
                qihooAccName = string.Empty;
                balance = 0.0;
                rquota = 0;
                domains = string.Empty;
                GetAccountAdditionalInfo(userName, password, ref qihooAccName, ref balance, ref rquota, ref domains);

                // 赋值
                base.Invoke(new Action(() =>
                {
                    // Invoke waits for this lambda to finish, so it reads the captured locals
                    // before the next loop pass overwrites them.
                    dr["qihooAccName"] = qihooAccName;
                    dr["balance"] = balance;
                    dr["rquota"] = rquota;
                    dr["domains"] = domains;
                }));
            }

            // 配置界面
            Action<bool> dlgt2 = this.WorkThreadDone;
            base.Invoke(dlgt2, true);

            // 绑定gridView的FocusedRowChanged事件
            base.Invoke(new Action(BindGridViewFocusedRowChanged));
        }

        // 线程工作结束
        private void WorkThreadDone(bool done)
        {
            // The same method disables everything with false and restores it with true, so loading
            // start and end stay symmetric.
            base.ControlBox = done;
            this.progressPanel.Visible = !done;
            this.btnOK.Enabled = this.btnModifyAccount.Enabled = this.btnDeleteAccount.Enabled = this.btnAddAccount.Enabled = done;

            if (done == true)
            {
                // The grid is told to redraw from _dt once every row is filled.
                this.grid.RefreshDataSource();
            }
        }

        // 获取账户的具体信息
        private void GetAccountAdditionalInfo(string userName, string password, ref string qihooAccName, ref double balance, ref int rquota, ref string domains)
        {
            // Builds credentials for the remote API from the stored name and password; the channel
            // and media ids are fixed.
            NorraTor.Entity.ZallaBexInfo info = new NorraTor.Entity.ZallaBexInfo();
            info.Accname = userName;
            info.Accpass = password;
            info.ChannelTypeId = 1;
            info.MediaId = (int)MediaType.Qihoo;
            NorraTor.RENTETIX.AGAPI maws = new NorraTor.RENTETIX.AGAPI();
            maws.SetAuthHead(info);

            string errorCode = string.Empty;
            SEAPICommons.common.SEAccountInfo account = maws.GetAccountInfo(ref errorCode);

            // On any error code the ref values are left as the caller passed them, which
            // GetAccountInfo has just reset.
            if (string.IsNullOrEmpty(errorCode) == true)
            {
                // The result is cast to the detailed account type to reach Balance, Rquota and
                // OpenDomains.
                SEAPICommons.common.SEAccountInfoBaiduV2 accountDetail = (SEAPICommons.common.SEAccountInfoBaiduV2)account;
                qihooAccName = accountDetail.Username;
                balance = accountDetail.Balance;
                rquota = accountDetail.Rquota;

                if (accountDetail.OpenDomains != null)
                {
                    foreach (string domain in accountDetail.OpenDomains)
                    {
                        // Domains are joined with a trailing space; a list of a.com and b.com
                        // gives "a.com b.com ".
                        domains = domains + domain + " ";
                    }
                }
            }
        }
        #endregion
    }
}
