/*
 * Runs the main ribbon window. On load it shows a modal login, and on shown it uses the login
 * result to either download the account, ask the user first, or only redraw. The ribbon handlers
 * open modal dialogs for export, import, upload, batch edits, history, settings and cost download.
 * Most of these are handed the four DataViews exposed by accountStructureControl. Some trigger a
 * redraw of that control on a new thread when the dialog reports success. The field
 * _isInitedAccDataType carries the load result from the login and account-switch paths to
 * JalviNorMainForm_Shown, so it must be set before that handler runs.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using JalviNor.Entity;
using JalviNor.Function;
using JalviNor.Function.Update;
using JalviNor.Utils;
using JalviNor.Utils.Enums;
using JalviNor.Utils.Commons;
using JalviNor.Utils.Db;
using JalviNor.Utils.AGAPI;
using JalviNor.Views.Forms.AccountManage;
using JalviNor.Views.Controls;
using JalviNor.Views.Forms.CostInfo;
using JalviNor.Views.Controls.GraphTools;
using Seapi.QihooAPI.Entity;
using JalviNor.Views.Forms.PlanTimeSet;
using JalviNor.Engine;
using System.Runtime.InteropServices;
using NorraTor.Login;
using NorraTor.Controls;
using NorraTor.Function;
using NorraTor.RENTETIX;

namespace JalviNor.Views.Forms
{
	/// <summary>
	/// 主窗体
	/// </summary>
	public partial class JalviNorMainForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region 成员变量
		/// <summary>
		/// The designer docks this control to fill the client area and wires its StatusChanged
		/// event. Every dialog that reads or edits account data takes its plan, group, keyword and
		/// idea DataViews from here, and it is cleared before any reload.
		/// </summary>
		private AccountStructureControl accountStructureControl;
		/// <summary>
		/// Holds a LoadDbResultType value stored as int. It starts as NoAccount, is overwritten by
		/// LoginFromApp, ServiceLogin and the account-manage handler, and is read only by
		/// JalviNorMainForm_Shown to choose between download, prompt or plain redraw.
		/// </summary>
		private int _isInitedAccDataType = (int)LoadDbResultType.NoAccount;
		/// <summary>
		/// Kept so the cleanup thread started by DeleteRecord stays referenced; it is marked as a
		/// background thread there.
		/// </summary>
		private Thread _deleteRecordThread = null;
		//将一个进程的指定窗体禁止或者允许点击
		public const int GWL_STYLE = (-16);
		/// <summary>
		/// Win32 window style bit; SetControlEnabled ORs it in to disable a window and masks it out
		/// to enable it again.
		/// </summary>
		public const int WS_DISABLED = 0x08000000;//禁止窗体 
		#endregion

		#region API调用
		//设置/获取窗口样式
		[DllImport("user32.dll ", EntryPoint = "SetWindowLong")]

		public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int wndproc);
		/// <summary>
		/// Paired with SetWindowLong so SetControlEnabled can read the current style, change one
		/// bit, and write the whole value back without losing the other style bits.
		/// </summary>
		[DllImport("user32.dll ", EntryPoint = "GetWindowLong")]

		public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
		#endregion

		#region 初始化
		/// <summary>
		/// 构造函数
		/// </summary>
		public JalviNorMainForm()
		{
			//初始化界面
			InitializeComponent();

			//加载汉化包
			DevExpress.XtraEditors.Controls.Localizer.Active = new Utils.Commons.LocalizationCHS4XtraEditors();
		}
		#endregion

		#region 界面事件处理

		/// <summary>
		/// 窗口加载事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void JalviNorMainForm_Load(object sender, System.EventArgs e)
		{
            //登录验证
            if (CanSuccessLogin())
            {
                //删除过期的临时文件
                DeleteRecord();

                //关闭启动窗体
                SplashScreen.CloseSplashScreen();

                //激活程序
                this.Activate();

            }
            else
            {
                // Reached when the login dialog does not return OK; the cleanup thread and
                // splash-screen close are skipped.
                this.Close();
            }
		}
		//窗体显示后加载账户数据
		private void JalviNorMainForm_Shown(object sender, System.EventArgs e)
		{
            // None means the local data loaded normally, so only a redraw is needed and no
            // download is offered.
            if (_isInitedAccDataType == (int)LoadDbResultType.None)
            {
                ReDrawUI_Thread();
            }
            else
            {
                // Any result other than NoAccount or AccountExpired leaves this false and falls
                // through to a plain redraw.
                bool isNeedLoadAccFromInet = false;

                if (_isInitedAccDataType == (int)LoadDbResultType.NoAccount)
                {
                    isNeedLoadAccFromInet = true;
                }
                else if (_isInitedAccDataType == (int)LoadDbResultType.AccountExpired)
                {
                    // Accname is read from the global settings singleton, so the account must
                    // already be set up by the login or account-manage path.
                    string messageInfo = string.Format("您的 {0} 账户已经有一段时间没有同步了，您需要现在同步账户吗？", GlobalSetting.GetInstance().QihooAccount.Accname);
                    FrmMessageInfo fm = new FrmMessageInfo(messageInfo);
                    // Declining the prompt keeps the expired local data and just redraws it.
                    if (fm.ShowDialog() == DialogResult.OK)
                    {
                        isNeedLoadAccFromInet = true;
                    }
                }

                if (isNeedLoadAccFromInet)
                {
                    // A successful DownLoadAccount has already started its own redraw, so the
                    // redraw here runs only when the download was cancelled or failed, to show
                    // whatever data remains.
                    if (!DownLoadAccount(true))
                        ReDrawUI_Thread();
                }
                else
                {
                    ReDrawUI_Thread();
                }
            }
		}
		/// <summary>
		/// 窗体关闭事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void JalviNorMainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Environment.Exit ends the process, including any foreground redraw threads still
			// running, rather than only closing this window.
			try
			{
				//关闭本应用程序
				System.Environment.Exit(System.Environment.ExitCode);
			}
			catch (Exception ex)
			{
				// Only reached if Exit itself throws; the close then continues normally.
				CLLog.Error(ex.Message, ex);
			}
		}

		#endregion

		#region 登录操作
		/// <summary>
		/// 判断是否可以成功登录
		/// </summary>
		/// <returns></returns>
		private bool CanSuccessLogin()
		{
			bool suc = false;

            // Always goes through the app login dialog; the result decides whether
            // JalviNorMainForm_Load continues or closes the form.
            suc = LoginFromApp();        

			return suc;
		}
		/// <summary>
		/// 从程序登录
		/// </summary>
		/// <returns></returns>
		private bool LoginFromApp()
		{
			bool suc = false;
			FrmLogin login = new FrmLogin();
			if (login.ShowDialog()==DialogResult.OK)
			{
                // Service login with a header present reloads from the service client info.
                // Otherwise the load result computed by the login dialog is used. Both branches
                // return true once the dialog returned OK.
                if ((AG360Utility.GetInstance().IsServiceLogin)
                    && GlobalSetting.GetInstance().Header != null)
                {
                    // Cleared before InitClientInfoData so old rows are not shown alongside the
                    // newly loaded client data.
                    this.accountStructureControl.ClearAccountInfo();
                    _isInitedAccDataType = AG360Utility.GetInstance().InitClientInfoData(AG360Utility.GetInstance().ClientInfo);
                    return true;
                }
                else
                {
                    _isInitedAccDataType = login.InitedAccDataType;
                    return true;
                }
			}
			// Still false here, so any dialog result other than OK counts as a failed login.
			return suc;
		}
        /// <summary>
        /// 服务模式切换账户操作
        /// </summary>
        /// <returns></returns>
        private bool ServiceLogin()
        {
            // The account-switch dialog used in service mode; only an OK result causes a reload.
            FrmServiceAccountManage fs = new FrmServiceAccountManage();
            fs.ShowDialog();
            if (fs.DialogResult == DialogResult.OK)
            {
                //清除数据
                this.accountStructureControl.ClearAccountInfo();

                //加载账户数据，跳转到账户视图，重绘界面
                _isInitedAccDataType = AG360Utility.GetInstance().InitClientInfoData(AG360Utility.GetInstance().ClientInfo);

                // The caller (accManageBtn_ItemClick) reruns JalviNorMainForm_Shown after this,
                // which acts on the new _isInitedAccDataType.
                return true;
            }
            return false;
        }
		#endregion

		#region 操作函数
		/// <summary>
		/// 账户管理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void accManageBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Called before opening most dialogs so the structure control gives up its current
            // focus first.
            accountStructureControl.ResetFocus();
            if (AG360Utility.GetInstance().IsServiceLogin)
            {
                if (ServiceLogin())
                {
                    // Reuses the shown handler with null arguments to run the same download,
                    // prompt or redraw decision for the newly selected account.
                    JalviNorMainForm_Shown(null, null);
                }              
            }
            else
            {
                FrmAccountManage fa = new FrmAccountManage();
                if (fa.ShowDialog() == DialogResult.OK)
                {
                    this.accountStructureControl.ClearAccountInfo();
                    // The credentials and save-password choice come from the dialog, and the
                    // returned load result drives the call to the shown handler that follows.
                    _isInitedAccDataType = AG360Utility.GetInstance().InitData(fa.UserName, fa.Password, fa.IsSavedPassword);

                    JalviNorMainForm_Shown(null, null);
                }
            }

        }
		/// <summary>
		/// 账户导出
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void accExportBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmExport fe = new FrmExport();
			// The export dialog receives the control's current plan, group, keyword and idea views
			// rather than querying the store itself.
			fe.PlanDataView = accountStructureControl.PlanDataView;
			fe.GroupDataView = accountStructureControl.GroupDataView;
			fe.KeywordDataView = accountStructureControl.KeywordDataView;
			fe.IdeaDataView = accountStructureControl.IdeaDataView;
			fe.ShowDialog();
		}
		/// <summary>
		/// 账户下载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AccountDownloadBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			// The result is ignored here; DownLoadAccount does its own clearing and redraw on
			// success.
			DownLoadAccount(true);
		}


		/// <summary>
		/// 操作记录
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OperateHistoryBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmHist fh = new FrmHist();
			fh.ShowDialog();
		}
		/// <summary>
		/// 上传更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void UploadUpdateBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            accountStructureControl.ResetFocus();
            FrmUpload fu = new FrmUpload();
            fu.PlanDataView = accountStructureControl.PlanDataView;
            fu.GroupDataView = accountStructureControl.GroupDataView;
            fu.KeywordDataView = accountStructureControl.KeywordDataView;
            fu.IdeaDataView = accountStructureControl.IdeaDataView;

            fu.ShowDialog();
            // Redraws only when the upload dialog reports success; a cancelled or failed upload
            // leaves the grid as it was.
            if (fu.IsUpLoadSuc)
            {
                ReDrawUI_Thread();
            }
        }
		/// <summary>
		/// 批量添加关键词
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchAddKeywordBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			// Each of the eight batch handlers differs only in the level (Keyword, Idea, Group,
			// Plan) and the operation (AddUpdate or Delete) passed here. All of them redraw only
			// when the dialog returns OK.
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.AddUpdate);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量添加创意
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchAddIdeaBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Idea, FrmBatchSet.OptType.AddUpdate);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量添加组
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchAddGroupBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Group, FrmBatchSet.OptType.AddUpdate);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量添加计划
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchAddPlanBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Plan, FrmBatchSet.OptType.AddUpdate);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量删除关键词
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchDelKeywordBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.Delete);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量删除创意
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchDelIdeaBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Idea, FrmBatchSet.OptType.Delete);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量删除组
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchDelGroupBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Group, FrmBatchSet.OptType.Delete);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}
		/// <summary>
		/// 批量删除计划
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchDelPlanBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmBatchSet fm = new FrmBatchSet(FrmBatchSet.SetLevel.Plan, FrmBatchSet.OptType.Delete);
			BindDataView(fm);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK) ReDrawUI_Thread();
		}

        private void AccImportBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Import follows the same pattern as export but redraws when the dialog closes with
            // OK, since imported rows change the account data.
            FrmImport fi = new FrmImport();
            fi.PlanDataView = accountStructureControl.PlanDataView;
            fi.GroupDataView = accountStructureControl.GroupDataView;
            fi.KeywordDataView = accountStructureControl.KeywordDataView;
            fi.IdeaDataView = accountStructureControl.IdeaDataView;
            fi.ShowDialog();
            if (fi.DialogResult == DialogResult.OK)
                ReDrawUI_Thread();
        }
		/// <summary>
		/// 点睛平台
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void e360cnBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			try
			{
				// Starts a browser process with a fixed address as its argument. A failure to
				// start, such as a missing executable, is logged and otherwise ignored.
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = "iexplore.exe";
				string arg = "http://e.360.cn/";
				p.StartInfo.Arguments = arg;
				p.Start();
			}
			catch (Exception ex)
			{
				CLLog.Error(ex.Message, ex);
			}
		}
		/// <summary>
		/// 设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SettingsBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmSettings fs = new FrmSettings();
			fs.ShowDialog();
		}
        /// <summary>
        /// 帐号下载并保存到数据库
        /// </summary>
        /// <param name="isAllowCancel">是否允许取消操作</param>       
        private bool DownLoadAccount(bool isAllowCancel)
        {
            bool suc = false;

            try
            {
                // isAllowCancel is forwarded to the dialog. Success is judged by IsSaveToDB after
                // the dialog closes, not by its DialogResult.
                FrmDownloadAccountInfo fa = new FrmDownloadAccountInfo();
                fa.IsAllowCancel = isAllowCancel;
                fa.ShowDialog();
                bool isSaveSuc = fa.IsSaveToDB;

                if (isSaveSuc)
                {
                    //清除数据
                    this.accountStructureControl.ClearAccountInfo();

                    AG360Utility.GetInstance().DeleteAllLocalData();

                    ReDrawUI_Thread();
                    suc = true;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            // True only when the dialog saved to the database and every step after it completed;
            // any exception is logged and returns false.
            return suc;
        }
		#endregion

		#region 重绘UI
		/// <summary>
		/// 在线程中重绘UI
		/// </summary>
		private void ReDrawUI_Thread()
		{
			// Each call starts a new thread, so repeated triggers can run several redraws at the
			// same time. The thread is not marked as background.
			Thread th = new Thread(new ThreadStart(ReDrawUI));
			// The apartment state has to be set before Start; setting it on a thread that has
			// already started throws.
			th.SetApartmentState(ApartmentState.STA);

			th.Start();
		}
		/// <summary>
		/// 重绘UI（自定义控件ReDraw、GridControl刷新）
		/// </summary>
		private void ReDrawUI()
		{
			//重绘UI（自定义控件ReDraw、GridControl刷新）
			accountStructureControl.DrawAccountStructureControl();
		}
		#endregion	

		#region 绑定数据
		/// <summary>
		/// 绑定数据（实时在FrmBatchSet中获取主窗体DataView）
		/// </summary>
		/// <param name="fb"></param>
		private void BindDataView(FrmBatchSet fb)
		{
			// Assigns the control's current views to the batch dialog's PlanView, GroupView,
			// KeywordView and IdeaView properties, which use different names from the DataView
			// properties on the export, import and upload dialogs.
			fb.PlanView = accountStructureControl.PlanDataView;
			fb.GroupView = accountStructureControl.GroupDataView;
			fb.KeywordView = accountStructureControl.KeywordDataView;
			fb.IdeaView = accountStructureControl.IdeaDataView;
		}
		#endregion

		#region 删除过期的临时文件
		private void DeleteRecord()
		{
			// Started from the load handler only after a successful login. As a background thread
			// it does not keep the process alive on exit.
			_deleteRecordThread = new Thread(new ThreadStart(DeleteRecordFiles));
			_deleteRecordThread.IsBackground = true;
			_deleteRecordThread.Start();
		}

		private void DeleteRecordFiles()
		{
			try
			{
				System.Reflection.Assembly objAsmExe = System.Reflection.Assembly.GetExecutingAssembly();
				// Each instance is created and then discarded, so only the side effects of the
				// constructors remain. Assembly.CreateInstance returns null rather than throwing
				// when no type matches a name.
				objAsmExe.CreateInstance("JalviNor.Views.Forms.FrmBatchSet");
				objAsmExe.CreateInstance("JalviNor.Views.Forms.FrmUpload");
				objAsmExe.CreateInstance("JalviNor.Views.Forms.FrmSettings");
				objAsmExe.CreateInstance("JalviNor.Views.Forms.FrmProTimeSlotSet");
				objAsmExe.CreateInstance("JalviNor.Views.Controls.AccountGraphControl");
				AG360Utility utility = AG360Utility.GetInstance();
				// The false argument is passed through to AG360Utility.DeleteRecordFiles; any
				// exception from this or the instance creation above is logged, not rethrown.
				utility.DeleteRecordFiles(false);
			}
			catch (Exception ex)
			{
				CLLog.Error(ex.Message, ex);
			}
		}
		#endregion

		#region API调用

		/// <summary>
		/// 将任意的控件无效化能有效化
		/// </summary>
		/// <param name="c"></param>
		/// <param name="enabled"></param>
		public void SetControlEnabled(Control c, bool enabled)
		{
			if (enabled)
			{
				// Reads the current style and clears only the disabled bit. For example, a style
				// of 0x18000000 becomes 0x10000000. Accessing c.Handle creates the window handle
				// if it does not exist yet.
				SetWindowLong(c.Handle, GWL_STYLE, ~WS_DISABLED & GetWindowLong(c.Handle, GWL_STYLE));
			}
			else
			{
				// Sets the disabled bit and keeps the rest. For example, 0x10000000 becomes
				// 0x18000000, which blocks input to that window at the Win32 level.
				SetWindowLong(c.Handle, GWL_STYLE, WS_DISABLED | GetWindowLong(c.Handle, GWL_STYLE));
			}
		}
		#endregion

		/// <summary>
		/// 关于
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AblutBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			accountStructureControl.ResetFocus();
			FrmAbout fa = new FrmAbout();
			fa.ShowDialog();
		}
		//点击下载消费数据
		private void ConsumeDownloadBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the cost download dialog modally. No redraw follows, since the account
			// structure is not changed here.
			FrmDownloadCostInfo fcost = new FrmDownloadCostInfo();
			fcost.ShowDialog();
		}

        private void AccountStructureControl_StatusChanged(string status)
        {
            // Sets the caption of the single static item in the ribbon status bar, so each status
            // message replaces the previous one.
            this.barStaticItem.Caption = status;
        }

        private void UserManualItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            accountStructureControl.ResetFocus();
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "iexplore.exe";
                // The same launch pattern as the platform button, with the user-manual address as
                // the argument.
                string arg = "http://manual.example/lk/usermanual";
                p.StartInfo.Arguments = arg;
                p.Start();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void MoreHelpItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            accountStructureControl.ResetFocus();
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "iexplore.exe";
                // The same launch pattern again, pointing at the support page; failures are only
                // logged.
                string arg = "http://vendor.example/support/editor";
                p.StartInfo.Arguments = arg;
                p.Start();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
	}//The End Of Class
}//The End Of NameSpace
