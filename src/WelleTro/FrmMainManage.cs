/*
 * Runs the main window of a bidding and account-editing desktop client built on a DevExpress
 * ribbon, with a bid page and an edit page. Load runs login first, either automatically from a
 * launch file or through a login dialog. That login sets the _needBindAcc and _existAccDatas
 * flags, which Shown reads during first-run setup: account binding, site settings, the account
 * list, an optional data download, the timing-task hook, and a background Init of the first
 * account. Most ribbon handlers first check IsBusy, then open a dialog, and often reload the
 * current account through mainManageControl.Init on a new thread. Several handlers hold the shared
 * timing-task block while they work. Closing saves scheme, rank and timing-plan state, uploads the
 * operation log, writes the sleep config, and ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AGBaiduViewer.Forms.Bid;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using TordaRex.Controls;
using TordaRex.Forms;
using TordaRex.Interface;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Login;
using TeltaLix;
using TeltaLix.Common;
using JaldaTix.AGEvents;
using DevExpress.XtraEditors;
using TeltaLix.Bid;
using TordaRex;
using JaldaTix.BizForms;
using JaldaTix.Forms.BizForms;
using JaldaTix.Forms.BizForms.Common;
using JaldaTix.Forms.Tools;

namespace WelleTro {
    /// <summary>
    /// 功能：主编辑器窗体
    /// 创建时间：2014年9月2日
    /// </summary>
    public class FrmMainManage : DevExpress.XtraBars.Ribbon.RibbonForm {
        #region 成员变量

        // 是否正在加载
        private bool _loading = false;

        //是否该绑定账户
        private bool _needBindAcc = true;

        //是否已经存在账户数据
        private bool _existAccDatas = true;

        //程序自动启动文件
        private string _launchFileName = Application.StartupPath + "\\brarivo.ld";

        #endregion
        
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMainManage () {
            // The constructor only logs and builds the controls; login waits until Load.
            CLLog.Info("函数调用：FrmMainManage");
            // InitializeComponent also subscribes Load, Shown, FormClosing and every ribbon
            // ItemClick handler, so none of those handlers can fire before this call returns.
            InitializeComponent();
        }

        #endregion

        #region 事件

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">EventArgs类型的对象</param>
        private void FrmMainManage_Load (object sender, EventArgs e) {
            CLLog.Info("函数调用：FrmMainManage_Load");
            // Login runs before the window appears. If it fails, Close is called during Load, and
            // that goes through FrmMainManage_FormClosing, which ends the process.
            if (DoLoginSuccess()) {
                // By this point DoLoginSuccess has already set HOST and IsTestHost, so the beta
                // suffix reflects the host chosen for this login.
                StringBuilder title = new StringBuilder();
                title.Append("AG竞价助手 v");
                // GetVersion turns the stored editor version into the text that follows the fixed
                // prefix in the window title.
                title.Append(NorraTor.Login.Function.GetVersion(TeltaLix.BaseGlobalData.GetInstance().Version_BaiduEditor));
                if (TeltaLix.BaseGlobalData.GetInstance().IsTestHost) title.Append("（内测）");
                Text = title.ToString();
                // The splash screen is closed only after login succeeds and the title is built. On
                // failure it is left to the closing path.
                SplashScreen.CloseSplashScreen();
                // Activate brings the main window to the front once the splash screen is gone.
                Activate();
            } else {
                // FormClosing runs from here as well, so the scheme configuration and rank
                // clearing are also attempted after a failed or cancelled login. They run inside
                // its try block, and a null account list is skipped.
                Close();
            }
        }

        /// <summary>
        /// 窗口第一次出现之前的事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">EventArgs类型的对象</param>
        private void FrmMainManage_Shown(object sender, EventArgs e)
        {
            CLLog.Info("函数调用：FrmMainManage_Shown");

            // _needBindAcc starts as true and is changed only by a successful login, from
            // IsFirstLogin. Cancelling the binding dialog closes the application before anything
            // else in this method runs.
            if (_needBindAcc)
            {
                // FrmInit is shown only while _needBindAcc is still true, which happens when login
                // reported a first login.
                FrmInit f = new FrmInit();
                // Only DialogResult.Cancel aborts. Every other result goes on and marks the
                // account data as not yet downloaded.
                if (f.ShowDialog() == DialogResult.Cancel)
                {
                    Close();
                    // The return keeps the rest of the setup from running on the cancel path.
                    return;
                }
                // 创建新账户,重新校验当前账户是否已下载数据
                _existAccDatas = false;
            }

            // The business log is written only on paths where setup was not cancelled. Because it
            // swallows its own exceptions, a logging problem cannot stop the remaining startup
            // steps.
            WriteBusinessLog();

            // 异步删除旧文件
            Thread threadDelFile = new Thread(new ThreadStart(AGBaseUtils.Utils.CommonFunc.GetInstance().DelHistoryFile));
            // This is marked as a background thread so the cleanup never keeps the process alive
            // on its own.
            threadDelFile.IsBackground = true;
            // Nothing waits for or joins this thread. The history cleanup runs alongside the rest
            // of Shown and the first account load.
            threadDelFile.Start();

            // A new SettingController is made for this one call. Only its InitSettings effect on
            // BaseAppSetting is used afterwards.
            SettingController appSettingCon = new SettingController();
            appSettingCon.InitSettings();

            // Both settings are required: an empty main domain or a default max bid of exactly 0
            // counts as unset. InitSettings must run first so these values are loaded before they
            // are checked.
            if (string.IsNullOrEmpty(BaseAppSetting.GetInstance().Domain) || BaseAppSetting.GetInstance().DefaultMaxBid == 0)
            {//如果主域名或者默认出价为空
                // Unlike the bid handlers, this startup path shows FrmSetCorpSite without a notice
                // message.
                FrmSetCorpSite f = new FrmSetCorpSite();
                // Only Cancel closes the application. The domain and max bid are not checked again
                // after the dialog, so any other result lets setup continue.
                if (f.ShowDialog() == DialogResult.Cancel)
                {//关闭当前程序
                    Close();
                    return;
                }
            }

            // 初始化账户并初始化账户下拉框
            AGBaseUtils.Utils.CommonFunc.GetInstance().InitAccountList();

            // This runs after InitAccountList so the download dialog sees the account list.
            // _existAccDatas is false when login reported no initialised data, or when an account
            // was just bound above.
            if (!_existAccDatas)
            {
                // The download dialog's result is ignored. Startup continues to the account load
                // whether or not the download finished.
                new FrmDownloadAccountInfo().ShowDialog();
            }

            // The handler is subscribed before the timing task is blocked, so any change the block
            // raises already reaches the hint control.
            TimingTaskManager.TimingTaskInfoChanged += new TimingTaskManager.TimingTaskInfoChangedEventHandler(TimingTaskManager_TimingTaskInfoChanged);//普通竞价的计划
            // The label passed here names the operation holding the block. Each handler passes its
            // own label, such as the download or batch-bid text.
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("初始化窗体");

            // 异步更新IP地址库
            BaseAppSetting.GetInstance().InitAreaDic();

            //自动使用缓存进行登录
            TeltaLix.Bid.CrawlUtil.GetInstance().LoginBaiduHoutai();

            // Startup loads the first account in AccountList, and indexing [0] throws if the list
            // is empty. The object array is the argument Init receives: the account name, then
            // true. The other handlers pass CurrentAccountInfo.Accname in the same shape.
            new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().AccountList[0].Accname, true });
        }

        /// <summary>
        /// Invoke needs a window handle. The handler is subscribed in Shown, which fires after the
        /// handle exists, so early events cannot reach a form without one.
        /// </summary>
        void TimingTaskManager_TimingTaskInfoChanged(bool valid, DateTime runningTime)
        {
            // The timing event can arrive off the UI thread, so the update is marshalled with
            // Invoke. The hint is shown only when the plan is valid and the bid view is active; in
            // edit mode it stays hidden even for a valid plan.
            this.Invoke(new MethodInvoker(delegate {
                // Worked cases: valid true with Mode "bid" shows the hint; valid true with Mode
                // "edit" hides it; valid false hides it in either mode. Mode is compared with ==,
                // so the comparison is case-sensitive, unlike the tag match in ActivePageChanged.
                timingPromoteControl.Visible = (valid && mainManageControl.Mode == "bid");
                // RunningTime is updated even while the hint is hidden. When BidModeDisableBtn
                // later makes the control visible, it already shows the latest run time.
                timingPromoteControl.RunningTime = runningTime;
            }));
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">FormClosingEventArgs类型的对象</param>
        private void FrmMainManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Scheme saving, timing-plan saving and the log upload share one try block, so a
            // failure in any of them is only logged. The sleep config is still written and the
            // process still exits.
            try
            {
                // 保存方案配置并清除排名信息
                SaveUserSchemeConfigurationAndDelRankInfo();

                // 保存定时竞价的计划
                if(TimingTaskManager.GetInstance().TimingTaskInfo != null)
                {
                    // The controller is created only when a timing plan exists, because both
                    // branches below need it.
                    BidController bc = new BidController();
                    // A valid timer plan is stored and an invalid one is deleted, so the stored
                    // plan always matches the state at close. A null TimingTaskInfo leaves the
                    // stored plan untouched.
                    if (TimingTaskManager.GetInstance().TimingTaskInfo.TimerValid)
                        bc.AddTimingTaskInfo(TimingTaskManager.GetInstance().TimingTaskInfo);
                    else
                        bc.DelectTimingTaskInfo();
                }
 
                // 操作日志上传
                CLLog.Error("before call BusinessLog.Upload");
                // The operation log is uploaded during closing, before the sleep config is written
                // and the process exits.
                BralaRio.BusinessLog.Upload();
                // Both log lines around the upload are written at error level, so the upload's
                // start and end appear in the error log next to any failure.
                CLLog.Error("after call BusinessLog.Upload");
            }
            catch (Exception ex)
            {
                // Concatenating the exception calls its ToString, so the log line carries the
                // exception type, message and stack trace.
                CLLog.Error("执行FrmMainManage_FormClosing出现错误，错误原因为：" + ex);
            }

            // 完成后写冷启动配置
            TeltaLix.Bid.CrawlUtil.GetInstance().WriteSleepConfig();

            // This is the last log line written before the process is terminated.
            CLLog.Error("before call System.Environment.Exit(0)");

            // Environment.Exit ends the whole process right here. That includes foreground threads
            // such as the Init loaders started with new Thread, so every save and upload above
            // must already be done before this call.
            System.Environment.Exit(0);

            CLLog.Error("after call System.Environment.Exit(0)");
        }

        #endregion

        #region 方法函数

        /// <summary>
        /// 刷新编辑器底边栏信息
        /// 当外界数据集发生变化时，系统会自动
        /// 刷新底边栏内容。
        /// </summary>
        private void RefreshEditStatusbar()
        {
            // A null account or table throws inside the try; it is only logged, and the caption
            // keeps its previous text.
            try{
                // Every value is read from the BaseGlobalData singleton at call time. The caption
                // shows the in-memory tables as they stand when the data-source event fires.
                BaseGlobalData gd = BaseGlobalData.GetInstance();
                ZallaBexInfo accountInfo = gd.CurrentAccountInfo;
                DataTable dtPlan = gd.PlanTable;
                DataTable dtUnit = gd.UnitTable;
                DataTable dtKeyword = gd.KeywordTable;
                DataTable dtCreative = gd.CreativeTable;
                
                // Example caption with 3 plans, 12 units, 200 keywords and 40 creatives: "当前账户：acc
                // 共有推广计划 3 个，推广单元 12 个，关键词 200 个，创意 40 个。"
                string str = string.Format("当前账户：{0} 共有推广计划 {1} 个，推广单元 {2} 个，关键词 {3} 个，创意 {4} 个。",
                    accountInfo.Accname, dtPlan.Rows.Count, dtUnit.Rows.Count, dtKeyword.Rows.Count, dtCreative.Rows.Count);
                // The caption is replaced only after all five reads and the Format call succeed. A
                // partial failure never leaves a half-built text.
                statsItem.Caption = str;
            }catch(Exception ex){
                // Only the message is given as text. The exception object is passed alongside it
                // for the logger.
                CLLog.Error(ex.Message,ex);
            }
        }

        /// <summary>
        /// 当竞价记录关注的账户改变时需执行该事件。
        /// 本事件引发刷新底栏数据
        /// </summary>
        private void mainManageControl_BidFocusedAccountChanged()
        {
            //先清除状态栏信息
            statsItem.Caption = string.Empty;

            // The status bar is cleared first, so a null current account leaves it empty. The
            // counts come from the database here rather than from the in-memory tables used by
            // RefreshEditStatusbar.
            if (BaseGlobalData.GetInstance().CurrentAccountInfo != null)
            {
                //获取当前账户信息
                AGBaseDao.Utils.CommonDaoUtil daoUtil = AGBaseDao.Utils.CommonDaoUtil.GetInstance();

                // Each counter is initialised because C# requires ref arguments to be definitely
                // assigned before the call.
                int plancount = 0, unitcount = 0, keywordcount = 0, creativecount = 0;

                // All four counters start at 0 and are filled by reference, so a count the call
                // leaves unset shows as 0.
                daoUtil.GetEachLevelCount(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid, ref plancount, ref unitcount, ref keywordcount, ref creativecount);

                // The format string matches the one in RefreshEditStatusbar, so the status bar
                // text has the same shape whichever event last wrote it.
                string stats = String.Format("当前账户：{0} 共有推广计划 {1} 个，推广单元 {2} 个，关键词 {3} 个，创意 {4} 个。", BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, plancount, unitcount, keywordcount, creativecount);

                // This caption is written only when an account exists. Otherwise the bar stays
                // empty from the clear above.
                statsItem.Caption = stats;

                // The domain label is set only when an account is present.
                domainItem.Caption = TeltaLix.BaseAppSetting.GetInstance().Domain;
            }
        }

        /// <summary>
        /// 保存用户方案配置
        /// </summary>
        private void SaveUserSchemeConfigurationAndDelRankInfo()
        {
            //保存用户技能配置
            SchemeUtil.GetInstance().SaveUserSchemeConfiguration();

            //清空该用户表中的本地排名信息
            BidController buderbidController = new BidController();
            // The list is read at closing time, so it covers whatever accounts InitAccountList or
            // later loads left in BaseGlobalData.
            List<ZallaBexInfo> accountInfoList = BaseGlobalData.GetInstance().AccountList;
            // A null or empty account list skips rank clearing. Otherwise latest rank info is
            // deleted once per account.
            if (accountInfoList != null && accountInfoList.Count > 0)
            {
                // Deletions run one account at a time. If one call throws, the loop stops, the
                // rest are skipped, and the exception is caught by FormClosing's handler.
                foreach (ZallaBexInfo info in accountInfoList)
                    buderbidController.DeleteLatestRankInfo(info.Accid);
            }
        }

        /// <summary>
        /// 检查登录是否成功
        /// </summary>
        private bool DoLoginSuccess()
        {
            // DoLoginSuccess is called only from Load, so it runs once per start of this form.
            CLLog.Info("函数调用：DoLoginSuccess");
            // ret starts false, but both branches assign it, so the result always comes from the
            // chosen login method.
            bool ret = false;
            // The presence of the launch file alone selects auto login. LoginFromAppAuto deletes
            // the file afterwards, so auto login happens at most once per file.
            if (System.IO.File.Exists(_launchFileName))
                ret = LoginFromAppAuto();
            else
                ret = LoginFromApp();
            return ret;
        }

        /// <summary>
        /// 使用AG登录器登录编辑器
        /// </summary>
        /// <returns></returns>
        private bool LoginFromApp()
        {
            // retValue stays false on every path except OK with an empty ErrorMsg.
            bool retValue = false;
            // 当登录窗口关闭时留下是否运行成功的值并获取是否初始化账户值，以确定是否运行成功
            FrmLoginSmb login = new FrmLoginSmb();
            // The login dialog receives the stored editor version before it is shown.
            login.CurrentSmbVersion = TeltaLix.BaseGlobalData.GetInstance().Version_BaiduEditor;
            // Medias from the common settings helper limits which media the login dialog allows.
            login.AllowMedias = TeltaLix.AppCommonSettingsHelper.GetInstance().Medias;

            // The host is chosen only from the global IsBeta flag. IsTestHost is then derived by
            // comparing against HOST_SERVER, so any host other than production counts as test.
            if(TeltaLix.BaseGlobalData.GetInstance().IsBeta)
                login.HOST = login.HOST_TESTSERVER; //编辑器统一使用测试服
            else
                login.HOST = login.HOST_SERVER; //编辑器统一使用生产服

            // HOST is stored globally before the dialog opens, so it is set even when the login is
            // cancelled or fails.
            TeltaLix.BaseGlobalData.GetInstance().HOST = login.HOST;

            // Worked cases: IsBeta false gives HOST_SERVER, which compares equal, so IsTestHost is
            // false. IsBeta true gives HOST_TESTSERVER, so IsTestHost is true unless the two host
            // strings happen to be equal.
            if (TeltaLix.BaseGlobalData.GetInstance().HOST == login.HOST_SERVER)
                TeltaLix.BaseGlobalData.GetInstance().IsTestHost = false;
            else
                TeltaLix.BaseGlobalData.GetInstance().IsTestHost = true;

            // Only OK with an empty ErrorMsg counts as success. OK with an error shows the message
            // and returns false. Cancel returns false with no message.
            if (login.ShowDialog() == DialogResult.OK)
            {
                if (String.IsNullOrEmpty(login.ErrorMsg))
                {
                    // The flags are updated only on success, so after a failed login they keep
                    // their initial values of true.
                    _existAccDatas = login.IsInitedAccountInfo;
                    _needBindAcc = login.IsFirstLogin;
                    // The success result lets Load build the title and close the splash screen.
                    // Shown then reads the two flags set just above.
                    retValue = true;
                }
                else
                {
                    // The message box uses the DevExpress default look and feel with a single OK
                    // button. Its result does not affect the return value.
                    DialogResult dr = XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, login.ErrorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // A false result makes Load call Close, which ends the process through FormClosing.
            return retValue;
        }

        /// <summary>
        /// 通过AG登录器预配置好的用户名密码自动登录SMB
        /// </summary>
        /// <returns></returns>
        private bool LoginFromAppAuto()
        {
            // As in LoginFromApp, only OK with an empty ErrorMsg turns this into true.
            bool retValue = false;
            // The launch file is GB2312 text with one value per line, in this order: user name,
            // password, cid, beta flag. The delete sits after the using block because the reader
            // must be closed first. The file is removed whether or not login succeeded.
            using (StreamReader sr = new StreamReader(_launchFileName, System.Text.Encoding.GetEncoding("GB2312")))
            {
                //读取用户名
                string userName = sr.ReadLine();
                //读取密码
                string password = sr.ReadLine();

                //读取cid 
                int cid = -1;
                // A missing, non-numeric or -1 cid stops auto login with no dialog shown and a
                // result of false. ReadLine returns null past the end of the file, and TryParse
                // rejects null.
                if (!int.TryParse(sr.ReadLine(), out cid) || -1 == cid)
                {
                    // On this path no login dialog appears, retValue stays false, and Load then
                    // closes the application. The launch file is still deleted below.
                    CLLog.Error("Can not read customCid correctly.");
                }
                else
                {
                    string isBeta = sr.ReadLine();

                    // The dialog is pre-filled with the user name, password and cid from the
                    // launch file. It is still shown with ShowDialog, and its result is judged as
                    // in LoginFromApp.
                    FrmLoginSmb login = new FrmLoginSmb();
                    login.Username = userName;
                    login.Password = password;
                    // CurCid receives the parsed value, which is known here to be a valid integer
                    // other than -1.
                    login.CurCid = cid;
                    login.CurrentSmbVersion = TeltaLix.BaseGlobalData.GetInstance().Version_BaiduEditor;
                    login.AllowMedias = TeltaLix.AppCommonSettingsHelper.GetInstance().Medias;

                    // The host is chosen from the global IsBeta flag here too, exactly as in the
                    // interactive login path.
                    if (TeltaLix.BaseGlobalData.GetInstance().IsBeta)
                        login.HOST = login.HOST_TESTSERVER; //编辑器统一使用测试服
                    else
                        login.HOST = login.HOST_SERVER; //编辑器统一使用生产服

                    // As in LoginFromApp, HOST is stored globally before the dialog opens,
                    // whatever the login result.
                    TeltaLix.BaseGlobalData.GetInstance().HOST = login.HOST;

                    if (TeltaLix.BaseGlobalData.GetInstance().HOST == login.HOST_SERVER)
                        TeltaLix.BaseGlobalData.GetInstance().IsTestHost = false;
                    else
                        TeltaLix.BaseGlobalData.GetInstance().IsTestHost = true;

                    if (login.ShowDialog() == DialogResult.OK)
                    {
                        if (String.IsNullOrEmpty(login.ErrorMsg))
                        {
                            // The two flags are assigned in the opposite order from LoginFromApp.
                            // They are independent, so the order has no effect.
                            _needBindAcc = login.IsFirstLogin;
                            _existAccDatas = login.IsInitedAccountInfo;
                            retValue = true;
                        }
                        else
                        {
                            // The error message is shown but the launch file is still deleted, so
                            // the next start uses the interactive login.
                            DialogResult dr = XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, login.ErrorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }

            //一旦用完就删除自动登录文件
            System.IO.File.Delete(_launchFileName);
            // If any read above throws, control leaves before this point, the delete is skipped,
            // and the file remains for the next start.
            return retValue;
        }

        /// <summary>
        /// 下载账户树
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void DownloadAccountInfo ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            // Returning here does nothing visible. The click is dropped while data loads or a bid
            // runs.
            if (IsBusy) return;

            // Exceptions from the dialog or from reading CurrentAccountInfo are logged by the
            // catch below, and the reload is then skipped.
            try{
                // 锁屏
                TimingTaskManager.GetInstance().BlockTimingTaskBegin("下载账户");

                // This handler is on the bid page, so the SE ignore list is always set. The
                // edit-page download handler leaves IgnoreSE unset.
                FrmDownloadAccountInfo f = new FrmDownloadAccountInfo();
                //IgnoreSE，SX：其中SX代表不在忽略范围的媒体推广，SE代表在忽略范围的媒体计划，媒体推广含有媒体计划
                f.IgnoreSE = new List<int>();
                // 10 is the only entry placed in IgnoreSE here. The cost-download handlers add the
                // same value, but only in bid mode.
                f.IgnoreSE.Add(10);//搜狗，SE10（媒体计划），BS8（网页搜索），360s12（搜索推广）
                // The dialog's result is ignored. The account is reloaded however the download
                // dialog was closed.
                f.ShowDialog();
                
                // 加载数据
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }catch(Exception ex){
                // The logged text carries the full exception through ToString concatenation.
                CLLog.Error("执行DownloadAccountInfok时出现错误，错误原因为：" + ex);
            }
        }

        /// <summary>
        /// 为追踪关键词添加追踪代码
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void UploadTrackingCode ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            // This handler has no try block, so an exception from the dialog or from the reload
            // setup goes to the caller.
            if (IsBusy) return;

            // 锁屏
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("添加追踪代码");

            FrmTrackingURL f = new FrmTrackingURL();
            // The dialog is modal, so the block below ends only after the dialog closes.
            f.ShowDialog();
            // 解锁
            TimingTaskManager.GetInstance().BlockTimingTaskEnd();
            // 查看是否需要刷新
            if (f.IsRefreshed) {
                // The reload runs only when the dialog reports IsRefreshed. Otherwise the grid
                // keeps its current data.
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }
        
        /// <summary>
        /// 批量竞价
        /// 执行指定关键词的竞价方案
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void BatchBid ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            // The busy check runs before the block is taken, so a busy click neither blocks nor
            // unblocks the timing task.
            if (IsBusy) return;

            // 锁屏
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("批量竞价");
            // bidShown records whether FrmBid took over the run. The finally block ends the timing
            // block only when it did not.
            bool bidShown = false;
            // A single try covers the whole flow, so any throw from the dialogs, the lookups or
            // FrmBid is logged, and the timing block is released in finally.
            try
            {
                TordaRex.Forms.FrmSetBidStrategy f = new TordaRex.Forms.FrmSetBidStrategy();
                // Only OK goes on. Any other result falls through to finally with bidShown false,
                // which ends the block.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // 重置地域
                    mainManageControl.bidManageControl.ResetRegionCbx();

                    // 局部修改计划的引擎类型
                    BindingList<AGEnterpriseKeywordInfo> bindingList = f.BindingList;

                    // Equal schemes mean the user kept the current scheme, so only the plan
                    // dictionary is refreshed. A different scheme is added or updated through
                    // ModifySchemeControl.
                    if (SchemeUtil.GetInstance().Scheme == mainManageControl.bidManageControl.Scheme)
                    {
                        //只修改设置方案的项目
                        mainManageControl.bidManageControl.RefreshPlanDicAfterStrategySetting(bindingList);
                    }
                    else
                    {//不想等代表用户输入了方案，那么添加或者更新这个方案
                        // ModifySchemeControl adds or updates the scheme chosen in the strategy
                        // dialog on the bid control.
                        mainManageControl.bidManageControl.ModifySchemeControl();
                    }

                    // Bidding goes past this point only when the strategy dialog sets
                    // Execute_closing. Otherwise the strategy is saved and nothing runs.
                    if (f.Execute_closing)
                    {
                        // continueYn is cleared only when the domain setup dialog is left without
                        // OK.
                        bool continueYn = true;
                        if (string.IsNullOrEmpty(TeltaLix.BaseAppSetting.GetInstance().Domain))
                        { 
                            //如果公司主域名为空，则转到公司站点设置窗体
                            FrmSetCorpSite frmSite = new FrmSetCorpSite();
                            // The notice tells the user that a main domain must be set before the
                            // operation can continue.
                            frmSite.SetNoticeMessage("您需要设置完成主域名后才能继续操作！");
                            if (frmSite.ShowDialog() != DialogResult.OK)
                            {
                                continueYn = false;
                            }
                        }

                        // When continueYn is false, nothing more runs, and finally releases the
                        // timing block.
                        if (continueYn)
                        {
                            //检查设置的地域是否在关键词的地域一致
                            BidController controller = new BidController();
                            // Both lookups are dictionary indexers. A scheme with no region
                            // mapping, or a region with no area code, throws KeyNotFoundException,
                            // which the outer catch logs, and bidding is skipped.
                            int regionId = BaseAppSetting.GetInstance().RegionMapping[SchemeUtil.GetInstance().Scheme];
                            // The list starts as null and is filled by CheckIsInRegion through
                            // ref.
                            List<AGEnterpriseKeywordInfo> validKeywordList = null;
                            // validKeywordList is filled by reference and then handed to the
                            // prompt when the region check fails.
                            bool ynInRegion = controller.CheckIsInRegion(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid, BaseAppSetting.GetInstance().AreaCodeMap[regionId], bindingList, ref validKeywordList);
                            // bidYn becomes false only when the region prompt is cancelled. A
                            // passing region check keeps it true.
                            bool bidYn = true;
                            // The prompt appears only when the region check fails. It lists the
                            // keywords returned in validKeywordList.
                            if (!ynInRegion)
                            {//如果通过地域计算的IP地址不在所选地域中
                                FrmRegionPrompt prompt = new FrmRegionPrompt(validKeywordList);
                                if (prompt.ShowDialog() == DialogResult.Cancel)
                                    bidYn = false;
                            }

                            // An empty or null keyword list skips bidding even when bidYn is true,
                            // and finally then ends the block.
                            if (bidYn)
                            {
                                // 触发事件
                                if (bindingList != null && bindingList.Count > 0)
                                {
                                    // 切换竞价状态
                                    mainManageControl.bidManageControl.InBid = true;

                                    // The batch run uses SchemeUtil's current scheme, which the
                                    // strategy dialog may have just changed.
                                    FrmBid f1 = new FrmBid(SchemeUtil.GetInstance().Scheme);
                                    // These three flags mark the run as started from batch
                                    // bidding, with the strategy already saved, to begin at once.
                                    // They are all set before Show.
                                    f1.BidFromBatchBid = true;
                                    f1.SavedStrategyYn = true;
                                    f1.BidInstantly = true;
                                    // The keywords are copied into a new List. Later adds to or
                                    // removals from the BindingList then do not change the list
                                    // FrmBid works on; the keyword objects themselves are shared.
                                    List<AGEnterpriseKeywordInfo> keywords = new List<AGEnterpriseKeywordInfo>();
                                    keywords.AddRange(bindingList);
                                    // FrmBid receives the copied list, not the dialog's
                                    // BindingList.
                                    f1.KeywordList = keywords;
                                    // The completion handler is attached before Show, so a bid
                                    // that finishes quickly still reports back to the bid control.
                                    f1.BidCompleteEvent += new BidCompleteEventDelegate(mainManageControl.bidManageControl.FrmBid_BidCompleteEvent);
                                    new FormHiddenUtil().HiddenForm = f1; //依赖注入
                                    // Show(this) is modeless with this form as owner, so the
                                    // handler returns while bidding continues. InBid is set
                                    // earlier so that IsBusy already blocks other buttons.
                                    f1.Show(this);
                                    // bidShown becomes true only after Show returns without
                                    // throwing. A throw from Show leaves it false, so finally
                                    // still releases the block.
                                    bidShown = true;
                                }
                            }
                        }
                    }
                }
            }catch(Exception ex){
                // The log line names BatchBid and carries the full exception text.
                CLLog.Error("执行BatchBid时出现错误，错误原因为：" + ex);
            }finally{
                // Worked cases: strategy dialog cancelled gives bidShown false, so the block is
                // released here; FrmBid shown gives true, so the block stays in place while
                // bidding runs.
                if (!bidShown) TimingTaskManager.GetInstance().BlockTimingTaskEnd();
            }
        }

        /// <summary>
        /// 执行竞价方案
        /// 执行竞价编辑器中发生变动的关键词的竞价方案
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void ExecuteBidScheme(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // 锁屏
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("执行方案");
            // The try covers the domain check and the FrmBid setup. The block is ended only in the
            // cancel branch below.
            try
            {
                // A main domain is required before a scheme can run. If the setup dialog is left
                // without OK, the scheme does not run.
                bool continueYn = true;
                // This is the same domain check and notice as in BatchBid, but there is no region
                // check and no keyword list here.
                if (string.IsNullOrEmpty(TeltaLix.BaseAppSetting.GetInstance().Domain))
                { 
                    //如果公司主域名为空，则转到公司站点设置窗体
                    FrmSetCorpSite frmSite = new FrmSetCorpSite();
                    frmSite.SetNoticeMessage("您需要设置完成主域名后才能继续操作！");
                    // Any result other than OK stops the run.
                    if (frmSite.ShowDialog() != DialogResult.OK)
                    {
                        continueYn = false;
                        // The block is ended here because no FrmBid will be shown on this path.
                        TimingTaskManager.GetInstance().BlockTimingTaskEnd();
                    }
                }

                // On this path InBid is set and the block remains in place while the bid form
                // runs.
                if (continueYn)
                {
                    // 切换竞价状态
                    mainManageControl.bidManageControl.InBid = true;

                    // Unlike batch bidding, this uses the bid control's current scheme rather than
                    // SchemeUtil's.
                    FrmBid f1 = new FrmBid(mainManageControl.bidManageControl.Scheme);
                    // As in BatchBid, the completion handler is attached before Show, so an early
                    // completion still reaches the bid control.
                    f1.BidCompleteEvent += new BidCompleteEventDelegate(mainManageControl.bidManageControl.FrmBid_BidCompleteEvent);
                    new FormHiddenUtil().HiddenForm = f1; //依赖注入
                    // Show(this) is modeless with this form as owner, so the handler returns while
                    // the bid form keeps running.
                    f1.Show(this);
                }
            }
            catch (Exception ex)
            {
                // The log line names ExecuteBidScheme and carries the full exception text.
                CLLog.Error("执行ExecuteBidScheme时出现错误，错误原因为：" + ex);
            }
        }

        /// <summary>
        /// 查看历史
        /// 从数据库中查看竞价历史信息
        /// 及添加追踪代码历史记录
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void ObserveBidHistory ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            // This opens the record form on its bid-history tab. The edit page's history handler
            // opens the operate-history tab of the same form.
            FrmAppRecord f = new FrmAppRecord(FrmAppRecord.RecordTab.BidHistory);
            f.ShowDialog();
        }

        /// <summary>
        /// 通过AG设置选项，设置竞价推广偏好
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void AppSettings ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            if (IsBusy) return;

            // Option.Bid opens the bid-side settings. The edit page passes a different Option and
            // does none of the post-processing below.
            FrmAppSetting f = new FrmAppSetting(FrmAppSetting.Option.Bid);
            // The dialog result is not checked. The rival column, max-bid and domain updates below
            // run however the settings dialog was closed.
            f.ShowDialog();

            // 添加或移除竞价列
            bool needRemove = BaseAppSetting.GetInstance().RivalList.Count == 0;
            // An empty RivalList means the rival column is removed; one or more rivals add it.
            mainManageControl.bidManageControl.AfterSetRivalDomain(needRemove);

            // 判断是否修改预设最高价
            if (f.IsDefaultMaxBidModified)
            {
                // The grid data source is refreshed before AfterMaxBidModified runs, so the new
                // max bid is applied to the current data.
                mainManageControl.bidManageControl.GridRefreshDataSource();
                // AfterMaxBidModified runs only when the dialog reports that the default max bid
                // changed.
                mainManageControl.bidManageControl.AfterMaxBidModified();
            }

            // The domain label is refreshed however the settings dialog was closed.
            domainItem.Caption = BaseAppSetting.GetInstance().Domain;
        }

        /// <summary>
        /// 获取帮助
        /// 访问AG指南针官方网站，以获取AG指南针
        /// 有关系的帮助信息
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void AppHelp ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
            // The address is a fixed literal passed to ForwardToWeb. It does not depend on the
            // current mode or account.
            AGBaseUtils.Utils.CommonFunc.GetInstance().ForwardToWeb("http://www.vendor.example/support/smb");
        }

        /// <summary>
        /// 检查更新
        /// 检查当前版本和服务器上最新版本的对比。
        /// 若发现编辑器存在升级版本，则升级编辑器。
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void AppUpdate ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            if (IsBusy) return;

            // FrmVersion compares the versions. This handler acts only on the dialog's result.
            FrmVersion f = new FrmVersion();
            // OK means the user chose to update. Closing then runs FormClosing, which saves state
            // and ends the process.
            if (f.ShowDialog() == DialogResult.OK)
            {//如果选择更新
                // Closing here runs FormClosing, so all state is saved and the process exits
                // before any update can replace files.
                Close();
            }
        }

        /// <summary>
        /// 关于
        /// 查看当前AG指南针编辑器的版本信息
        /// 及其他链接信息
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void AppAbout ( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {

            if (IsBusy) return;

            FrmAbout f = new FrmAbout();
            // The About dialog is modal and changes no state in this form.
            f.ShowDialog();
        }

        /// <summary>
        /// 定时竞价
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void TimingBidBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            if (IsBusy) return;

            // 锁屏
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("定时竞价");

            // A new FrmTimingBid is made for each click, so no dialog state carries over between
            // clicks.
            FrmTimingBid f = new FrmTimingBid();
            // The dialog is drawn from the current plan, which may be null when no timing plan
            // exists.
            f.DrawTimingTaskForm(TimingTaskManager.GetInstance().TimingTaskInfo);

            // The dialog result is ignored. The block below ends however the timing dialog was
            // closed.
            f.ShowDialog();
            
            // 解锁
            TimingTaskManager.GetInstance().BlockTimingTaskEnd();
        }

        /// <summary>
        /// 循环竞价
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void CycleBidBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike BatchBid, there is no try/finally here. The block and InBid stay set once
            // FrmBid is shown.
            if (IsBusy) return;

            // 锁屏
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("循环竞价");

            // 切换竞价状态
            mainManageControl.bidManageControl.InBid = true;

            // Like ExecuteBidScheme, the cycle run uses the bid control's scheme rather than
            // SchemeUtil's.
            FrmBid f1 = new FrmBid(mainManageControl.bidManageControl.Scheme);

            //循环竞价的方式
            f1.Mode = BidMode.CircleBid;

            f1.BidCompleteEvent += new BidCompleteEventDelegate(mainManageControl.bidManageControl.FrmBid_BidCompleteEvent);
            new FormHiddenUtil().HiddenForm = f1; //依赖注入
            // Modeless with this form as owner, so bidding continues after the handler returns.
            f1.Show(this);
        }

        /// <summary>
        /// 缺陷反馈
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void AppBugReport(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            FrmBugReport frmBugReport = new FrmBugReport();
            // The bug-report dialog is modal and its result is ignored.
            frmBugReport.ShowDialog();
        }

        /// <summary>
        /// 编辑模式按钮（启用编辑模式）触发事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void EditModeDisableBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Switching to edit mode takes the timing block. Switching back to bid mode does not
            // take it again.
            if (IsBusy) return;

            // 锁屏
            TimingTaskManager.GetInstance().BlockTimingTaskBegin("编辑模式");

            // 当定时任务有效时，编辑模式下隐藏定时提示
            if (TimingTaskManager.GetInstance().TimingTaskInfo != null && TimingTaskManager.GetInstance().TimingTaskInfo.TimerValid)
                timingPromoteControl.Visible = false;

            // The button Tag, "edit" or "bid", is set in InitializeComponent and must equal a
            // RibbonPage Tag for the page to switch.
            ActivePageChanged(e.Item.Tag.ToString());     // 激活编辑模式

        }

        /// <summary>
        /// 竞价模式按钮（启用竞价模式）触发事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void BidModeDisableBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This handler neither begins nor ends a timing block. It only restores the hint and
            // switches the page.
            if (IsBusy) return;

            // 当定时任务有效且正处于竞价模式中时，才显示
            if (TimingTaskManager.GetInstance().TimingTaskInfo != null && TimingTaskManager.GetInstance().TimingTaskInfo.TimerValid)
                timingPromoteControl.Visible = true;

            ActivePageChanged(e.Item.Tag.ToString());     // 激活竞价模式
        }

        /// <summary>
        /// 激活编辑模式，同时会同步发生几件事：
        /// （1）根据模式激活相应的编辑窗体
        /// （2）激活变更后的模式后，模块中必然激活了相应的RibbonPage及RibbonPageGroup
        ///      RibbonPage的表现形式为Ribbon上的竞价 or 编辑等导航按钮
        ///      RibbonPageGroup的表现形式为竞价模式组 or 批量竞价等组（每一个模式下有多个入口或组别）
        /// （3）激活编辑模式的RibbonPage
        /// 总之，当激活编辑模式时，编辑模式下的所有组都会被激活，然后根据当前编辑模式下的焦点元素（触发模式一定会触发围绕该元素创建窗口的需求）
        /// 激活相应的组元素（位于导航键下），然后触发该元素对应的事件，批量竞价、执行方案等。
        /// 触发流程：激活编辑模式，激活相应编辑模式及组 → 触发具体编辑元素
        /// </summary>
        /// <param name="tag">激活标示（模式标识）</param>
        private void ActivePageChanged(string tag)
        {
            // Tags are compared case-insensitively and the loop stops at the first match. With no
            // match the selected page stays as it is, but the tag is still passed to
            // ActiveControlChanged.
            foreach (DevExpress.XtraBars.Ribbon.RibbonPage p in ribbon.Pages)
                if (string.Equals(p.Tag.ToString(), tag, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first matching page is selected. Pages are compared through their
                    // Tag's ToString, so a page with a null Tag would throw here.
                    ribbon.SelectedPage = p;
                    break;
                }

            // 激活编辑器下指定模式
            mainManageControl.ActiveControlChanged(tag);
        }

        /// <summary>
        /// 通过AG设置选项，设置竞价推广偏好
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void settingsBtn4Edit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            // The edit-page settings use Option.MethubPro. The rival column and max-bid updates
            // done by AppSettings are skipped.
            FrmAppSetting f = new FrmAppSetting(FrmAppSetting.Option.MethubPro);
            f.ShowDialog();

            // The domain label is refreshed however the dialog was closed, since the domain may
            // have changed there.
            domainItem.Caption = BaseAppSetting.GetInstance().Domain;
        }

        /// <summary>
        /// 查看历史
        /// 从数据库中查看同步历史记录
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void operateHistoryBtn4Edit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            // Opens the shared record form on its operate-history tab.
            FrmAppRecord f = new FrmAppRecord(FrmAppRecord.RecordTab.OperateHistory);
            f.ShowDialog();
        }

        /// <summary>
        /// 批量添加关键词事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchAddKeywordBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The eight batch add and delete handlers differ only in SetLevel and OptType. Each
            // reloads the current account only on OK.
            if (IsBusy) return;

            // The account is reloaded only when the batch dialog returns OK. Cancelling leaves the
            // grid as it was.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.Add).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量添加创意事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchAddCreativeBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The creative level uses the add operation. OK triggers the same background reload as
            // the keyword handler.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Creative, FrmBatchSet.OptType.Add).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量添加推广单元事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchAddUnitBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The unit level uses the add operation. Any result other than OK leaves the grid as
            // it was.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Unit, FrmBatchSet.OptType.Add).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量添加推广计划事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchAddPlanBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The plan level uses the add operation. The reload uses CurrentAccountInfo, so a null
            // current account throws before the thread starts.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Plan, FrmBatchSet.OptType.Add).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量删除关键词事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchDelKeywordBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The keyword level uses the delete operation. On OK the whole current account is
            // reloaded, not only the deleted rows.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.Del).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量删除创意事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchDelCreativeBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The creative level uses the delete operation. It follows the same OK-only reload
            // rule.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Creative, FrmBatchSet.OptType.Del).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量删除推广单元事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchDelUnitBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The unit level uses the delete operation. It follows the same OK-only reload rule.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Unit, FrmBatchSet.OptType.Del).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 批量删除推广计划事件
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void batchDelPlanBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;

            // The plan level uses the delete operation. It follows the same OK-only reload rule.
            if (new FrmBatchSet(FrmBatchSet.SetLevel.Plan, FrmBatchSet.OptType.Del).ShowDialog() == DialogResult.OK)
            {
                // 执行刷新UI
                new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
            }
        }

        /// <summary>
        /// 导出账户信息
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void accountExportBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            FrmExport f = new FrmExport();
            // Exporting reads local data only, so no reload follows the dialog.
            f.ShowDialog();
        }

        /// <summary>
        /// 上传更新
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void uploadUpdateBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            // Unlike the batch dialogs, upload reloads the account however the dialog closed.
            FrmUpload f = new FrmUpload();
            // The dialog result is ignored, so the reload below also runs after a cancelled
            // upload.
            f.ShowDialog();

            // 执行刷新UI
            new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
        }

        /// <summary>
        /// 下载账户信息
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void accountDownloadBtn4Edit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            // This edit-page download sets no IgnoreSE, unlike the bid-page DownloadAccountInfo,
            // and it takes no timing block.
            FrmDownloadAccountInfo f = new FrmDownloadAccountInfo();
            // The account is reloaded however the download dialog closed.
            f.ShowDialog();

            // 执行刷新UI
            new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
        }
        
        /// <summary>
        /// 下载账户消费统计数据
        /// </summary>
        /// <param name="sender">Object类型的对象</param>
        /// <param name="e">ItemClientEventArgs类型的对象</param>
        private void consumeDownloadBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            // This handler and CostDownloadBtn4Bid have the same body. This one sits on the edit
            // page but still checks Mode.
            FrmDownloadCostInfo f = new FrmDownloadCostInfo();

            // 设置忽略SE
            if (mainManageControl.Mode == "bid")
            {
                // IgnoreSE is filled only in bid mode. In edit mode it keeps the dialog's default
                // value.
                f.IgnoreSE = new List<int>();
                f.IgnoreSE.Add(10);
            }

            // The cost download dialog's result is ignored, and the reload below runs either way.
            f.ShowDialog();

            // 执行刷新UI
            new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
        }

        /// <summary>
        /// 数据集资源发生改变时引发的事件：
        /// 1.底栏状态信息
        /// </summary>
        private void MainManageControl_GlobalDatasourceChanged()
        {
            // Every data-source change from mainManageControl rebuilds the status bar caption from
            // the in-memory tables.
            RefreshEditStatusbar();
        }

        #endregion

        #region 进度条加载
        
        //进度条加载逻辑
        void MainManageControl_OnLoading(bool loading)
        {

            // Loading is raised from the Init worker thread, so the flag, the progress panel and
            // the enabled state are all changed on the UI thread. Invoke blocks the worker until
            // the change is applied.
            this.Invoke(new MethodInvoker(delegate
            {
                // _loading is changed on the UI thread, so IsBusy, which is read by the click
                // handlers on the same thread, sees a consistent value.
                _loading = loading; // 标记正在加载
                // The progress panel is shown exactly while loading is true and hidden again when
                // the worker reports false.
                progressPanel.Visible = loading; // 是否显示进度条
                
                // 加载期间禁用主控件
                AGBaseUtils.Utils.CommonFunc.GetInstance().SetControlEnabled(mainManageControl, !loading);
            }));
        }
        #endregion

        #region 写业务日志

        /// <summary>
        /// This records one business log entry for the login, including whether the password was
        /// saved. It is called once from Shown.
        /// </summary>
        private void WriteBusinessLog()
        {
            // Any failure while building or writing the business log is caught and logged, so it
            // never stops startup.
            try
            {
                // 记录日志上下文
                BralaRio.BusinessLog.InitLog("AGSmb", NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.UserName,
                    NorraTor.Common.UserInfoHelper.GetInstance().Account.CustomerCID, 3);

                // 获得当前用户是否保存密码
                bool pwdSaved = NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.IsSavedPassword;

                // 业务参数
                System.Collections.Generic.Dictionary<string, string> logParams = new System.Collections.Generic.Dictionary<string, string>();
                // bool.ToString gives "True" or "False", which is the text stored for this
                // parameter.
                logParams.Add("pwdSaved", pwdSaved.ToString()); // 是否保存密码

                // 记录业务日志
                BralaRio.BusinessLog.LogInfo("WelleTro.FrmMainManage", // 类
                    "LoginFromApp", // 方法
                    "A03001", // 业务编码 
                    logParams); // 参数
            }
            catch (Exception ex)
            {
                // 写日志
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// This is the bid page's cost download. It is identical to consumeDownloadBtn_ItemClick,
        /// including the Mode check.
        /// </summary>
        private void CostDownloadBtn4Bid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsBusy) return;
            FrmDownloadCostInfo f = new FrmDownloadCostInfo();

            // 设置忽略SE
            if (mainManageControl.Mode == "bid")
            {
                // In bid mode the list holds 10 alone, the same value that DownloadAccountInfo
                // ignores.
                f.IgnoreSE = new List<int>();
                f.IgnoreSE.Add(10);
            }

            // The dialog result is ignored. The reload below runs however the cost dialog was
            // closed.
            f.ShowDialog();

            // 执行刷新UI
            new Thread(mainManageControl.Init).Start(new object[] { BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, true });
        }

        /// <summary>
        /// Every ribbon handler that checks this returns at once while data is loading or a bid is
        /// running. ObserveBidHistory and AppHelp do not check it, so they stay usable during both.
        /// </summary>
        bool IsBusy {
            // Worked cases: _loading true gives busy; _loading false with a global InBid of true
            // gives busy; both false gives idle.
            get { return _loading || BaseGlobalData.GetInstance().InBid; }
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the ribbon items and controls are
            // released through the form's own Dispose.
            if (disposing && (components != null))
            {
                // The container is disposed only during an explicit Dispose, when disposing is
                // true, and only if it was created.
                components.Dispose();
            }
            // The base call always runs, so the ribbon and child controls in Controls are released
            // on every path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is designer code. Every ItemClick handler is wired here, and the Tags on the mode
        /// buttons and the two RibbonPages are the values ActivePageChanged matches.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainManage));
            this.accountDownloadBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.batchBidBtn = new DevExpress.XtraBars.BarButtonItem();
            this.schemeBidBtn = new DevExpress.XtraBars.BarButtonItem();
            this.operateHistoryBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.settingsBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.helpSubBtn4Bid = new DevExpress.XtraBars.BarSubItem();
            this.helpBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.bugReportBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.updateBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.aboutBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.uploadTrackingCodeBtn = new DevExpress.XtraBars.BarButtonItem();
            this.timingBidBtn = new DevExpress.XtraBars.BarButtonItem();
            this.cycleBidBtn = new DevExpress.XtraBars.BarButtonItem();
            this.bidRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.othersRibbonPageGroup4Bid = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.statsItem = new DevExpress.XtraBars.BarStaticItem();
            this.domainItem = new DevExpress.XtraBars.BarStaticItem();
            this.bidModeEnableBtn = new DevExpress.XtraBars.BarButtonItem();
            this.editModeDisableBtn = new DevExpress.XtraBars.BarButtonItem();
            this.bidModeDisableBtn = new DevExpress.XtraBars.BarButtonItem();
            this.editModeEnableBtn = new DevExpress.XtraBars.BarButtonItem();
            this.accountDownloadBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.uploadUpdateBtn = new DevExpress.XtraBars.BarButtonItem();
            this.consumeDownloadBtn = new DevExpress.XtraBars.BarButtonItem();
            this.accountExportBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddSubBtn = new DevExpress.XtraBars.BarSubItem();
            this.batchAddKeywordBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddCreativeBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddUnitBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddPlanBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelSubBtn = new DevExpress.XtraBars.BarSubItem();
            this.batchDelKeywordBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelCreativeBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelUnitBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelPlanBtn = new DevExpress.XtraBars.BarButtonItem();
            this.operateHistoryBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.settingsBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.helpSubBtn4Edit = new DevExpress.XtraBars.BarSubItem();
            this.helpBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.bugReportBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.updateBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.aboutBtn4Edit = new DevExpress.XtraBars.BarButtonItem();
            this.costDownloadBtn4Bid = new DevExpress.XtraBars.BarButtonItem();
            this.bidRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.bidModeRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.syncRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.editRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.editModeRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.accountRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.batchRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.othersRibbonPageGroup4Edit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.mainManageControl = new MainManageControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.timingPromoteControl = new TordaRex.Controls.TimingPromoteControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // accountDownloadBtn4Bid
            // 
            this.accountDownloadBtn4Bid.Caption = "下载账户";
            this.accountDownloadBtn4Bid.Hint = "将百度/360服务器上的账户内容下载到本地";
            this.accountDownloadBtn4Bid.Id = 1;
            this.accountDownloadBtn4Bid.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Bid.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountDownloadBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountDownloadBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Bid.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountDownloadBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.accountDownloadBtn4Bid.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountDownloadBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountDownloadBtn4Bid.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountDownloadBtn4Bid.LargeGlyph")));
            this.accountDownloadBtn4Bid.LargeImageIndex = 0;
            this.accountDownloadBtn4Bid.Name = "accountDownloadBtn4Bid";
            this.accountDownloadBtn4Bid.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.accountDownloadBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DownloadAccountInfo);
            // 
            // batchBidBtn
            // 
            this.batchBidBtn.Caption = "批量竞价";
            this.batchBidBtn.Hint = "快速定制竞价方案，并可保存或直接运行";
            this.batchBidBtn.Id = 2;
            this.batchBidBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchBidBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.batchBidBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchBidBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchBidBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchBidBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.batchBidBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchBidBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.batchBidBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchBidBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchBidBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("batchBidBtn.LargeGlyph")));
            this.batchBidBtn.LargeImageIndex = 1;
            this.batchBidBtn.Name = "batchBidBtn";
            this.batchBidBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.batchBidBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchBid);
            // 
            // schemeBidBtn
            // 
            this.schemeBidBtn.Caption = "执行方案";
            this.schemeBidBtn.Hint = "运行一套竞价方案";
            this.schemeBidBtn.Id = 3;
            this.schemeBidBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.schemeBidBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.schemeBidBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.schemeBidBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.schemeBidBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.schemeBidBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.schemeBidBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.schemeBidBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.schemeBidBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.schemeBidBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.schemeBidBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("schemeBidBtn.LargeGlyph")));
            this.schemeBidBtn.LargeImageIndex = 2;
            this.schemeBidBtn.Name = "schemeBidBtn";
            this.schemeBidBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.schemeBidBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExecuteBidScheme);
            // 
            // operateHistoryBtn4Bid
            // 
            this.operateHistoryBtn4Bid.Caption = "操作记录";
            this.operateHistoryBtn4Bid.Hint = "您可在操作记录中查看竞价历史记录、添加追踪代码历史记录";
            this.operateHistoryBtn4Bid.Id = 5;
            this.operateHistoryBtn4Bid.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Bid.ItemAppearance.Disabled.Options.UseFont = true;
            this.operateHistoryBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.operateHistoryBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Bid.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.operateHistoryBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.operateHistoryBtn4Bid.ItemAppearance.Normal.Options.UseForeColor = true;
            this.operateHistoryBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.operateHistoryBtn4Bid.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("operateHistoryBtn4Bid.LargeGlyph")));
            this.operateHistoryBtn4Bid.LargeImageIndex = 3;
            this.operateHistoryBtn4Bid.Name = "operateHistoryBtn4Bid";
            this.operateHistoryBtn4Bid.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.operateHistoryBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ObserveBidHistory);
            // 
            // settingsBtn4Bid
            // 
            this.settingsBtn4Bid.Caption = "设置";
            this.settingsBtn4Bid.Hint = "您可在设置各种系统使用偏好";
            this.settingsBtn4Bid.Id = 6;
            this.settingsBtn4Bid.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Bid.ItemAppearance.Disabled.Options.UseFont = true;
            this.settingsBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.settingsBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Bid.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.settingsBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.settingsBtn4Bid.ItemAppearance.Normal.Options.UseForeColor = true;
            this.settingsBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.settingsBtn4Bid.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("settingsBtn4Bid.LargeGlyph")));
            this.settingsBtn4Bid.LargeImageIndex = 4;
            this.settingsBtn4Bid.Name = "settingsBtn4Bid";
            this.settingsBtn4Bid.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.settingsBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppSettings);
            // 
            // helpSubBtn4Bid
            // 
            this.helpSubBtn4Bid.Caption = "帮助";
            this.helpSubBtn4Bid.Hint = "获取软件帮助信息";
            this.helpSubBtn4Bid.Id = 7;
            this.helpSubBtn4Bid.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Bid.ItemAppearance.Disabled.Options.UseFont = true;
            this.helpSubBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.helpSubBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Bid.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.helpSubBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.helpSubBtn4Bid.ItemAppearance.Normal.Options.UseForeColor = true;
            this.helpSubBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.helpSubBtn4Bid.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("helpSubBtn4Bid.LargeGlyph")));
            this.helpSubBtn4Bid.LargeImageIndex = 5;
            this.helpSubBtn4Bid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.helpBtn4Bid),
            new DevExpress.XtraBars.LinkPersistInfo(this.bugReportBtn4Bid),
            new DevExpress.XtraBars.LinkPersistInfo(this.updateBtn4Bid),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutBtn4Bid)});
            this.helpSubBtn4Bid.Name = "helpSubBtn4Bid";
            this.helpSubBtn4Bid.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // helpBtn4Bid
            // 
            this.helpBtn4Bid.Caption = "帮助";
            this.helpBtn4Bid.Glyph = ((System.Drawing.Image)(resources.GetObject("helpBtn4Bid.Glyph")));
            this.helpBtn4Bid.Id = 8;
            this.helpBtn4Bid.ImageIndex = 0;
            this.helpBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.helpBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.helpBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.helpBtn4Bid.Name = "helpBtn4Bid";
            this.helpBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppHelp);
            // 
            // bugReportBtn4Bid
            // 
            this.bugReportBtn4Bid.Caption = "问题反馈";
            this.bugReportBtn4Bid.Glyph = ((System.Drawing.Image)(resources.GetObject("bugReportBtn4Bid.Glyph")));
            this.bugReportBtn4Bid.Id = 16;
            this.bugReportBtn4Bid.ImageIndex = 3;
            this.bugReportBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.bugReportBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.bugReportBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.bugReportBtn4Bid.Name = "bugReportBtn4Bid";
            this.bugReportBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppBugReport);
            // 
            // updateBtn4Bid
            // 
            this.updateBtn4Bid.Caption = "检查更新";
            this.updateBtn4Bid.Glyph = ((System.Drawing.Image)(resources.GetObject("updateBtn4Bid.Glyph")));
            this.updateBtn4Bid.Id = 9;
            this.updateBtn4Bid.ImageIndex = 1;
            this.updateBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.updateBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.updateBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.updateBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.updateBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.updateBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.updateBtn4Bid.Name = "updateBtn4Bid";
            this.updateBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppUpdate);
            // 
            // aboutBtn4Bid
            // 
            this.aboutBtn4Bid.Caption = "关于";
            this.aboutBtn4Bid.Glyph = ((System.Drawing.Image)(resources.GetObject("aboutBtn4Bid.Glyph")));
            this.aboutBtn4Bid.Id = 10;
            this.aboutBtn4Bid.ImageIndex = 2;
            this.aboutBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.aboutBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.aboutBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.aboutBtn4Bid.Name = "aboutBtn4Bid";
            this.aboutBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppAbout);
            // 
            // uploadTrackingCodeBtn
            // 
            this.uploadTrackingCodeBtn.Caption = "添加追踪";
            this.uploadTrackingCodeBtn.Hint = "为未添加过追踪代码的关键词自动将追踪代码添加到访问URL中并上传到百度/360服务器";
            this.uploadTrackingCodeBtn.Id = 13;
            this.uploadTrackingCodeBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadTrackingCodeBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.uploadTrackingCodeBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadTrackingCodeBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.uploadTrackingCodeBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadTrackingCodeBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.uploadTrackingCodeBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.uploadTrackingCodeBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.uploadTrackingCodeBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadTrackingCodeBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.uploadTrackingCodeBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("uploadTrackingCodeBtn.LargeGlyph")));
            this.uploadTrackingCodeBtn.LargeImageIndex = 6;
            this.uploadTrackingCodeBtn.Name = "uploadTrackingCodeBtn";
            this.uploadTrackingCodeBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.uploadTrackingCodeBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UploadTrackingCode);
            // 
            // timingBidBtn
            // 
            this.timingBidBtn.Caption = "定时竞价";
            this.timingBidBtn.Hint = "在您指定的时间自动执行竞价";
            this.timingBidBtn.Id = 14;
            this.timingBidBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.timingBidBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.timingBidBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.timingBidBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.timingBidBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.timingBidBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.timingBidBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.timingBidBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.timingBidBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.timingBidBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.timingBidBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("timingBidBtn.LargeGlyph")));
            this.timingBidBtn.LargeImageIndex = 7;
            this.timingBidBtn.Name = "timingBidBtn";
            this.timingBidBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.timingBidBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TimingBidBtn_ItemClick);
            // 
            // cycleBidBtn
            // 
            this.cycleBidBtn.Caption = "循环竞价";
            this.cycleBidBtn.Hint = "循环执行一套方案，帮您锁定排名";
            this.cycleBidBtn.Id = 15;
            this.cycleBidBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cycleBidBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.cycleBidBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cycleBidBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.cycleBidBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cycleBidBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.cycleBidBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.cycleBidBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.cycleBidBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cycleBidBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.cycleBidBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("cycleBidBtn.LargeGlyph")));
            this.cycleBidBtn.LargeImageIndex = 8;
            this.cycleBidBtn.Name = "cycleBidBtn";
            this.cycleBidBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.cycleBidBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CycleBidBtn_ItemClick);
            // 
            // bidRibbonPageGroup
            // 
            this.bidRibbonPageGroup.ItemLinks.Add(this.batchBidBtn);
            this.bidRibbonPageGroup.ItemLinks.Add(this.schemeBidBtn);
            this.bidRibbonPageGroup.ItemLinks.Add(this.timingBidBtn);
            this.bidRibbonPageGroup.ItemLinks.Add(this.cycleBidBtn);
            this.bidRibbonPageGroup.Name = "bidRibbonPageGroup";
            this.bidRibbonPageGroup.ShowCaptionButton = false;
            this.bidRibbonPageGroup.Text = "竞价";
            // 
            // toolRibbonPageGroup
            // 
            this.toolRibbonPageGroup.ItemLinks.Add(this.uploadTrackingCodeBtn, true);
            this.toolRibbonPageGroup.Name = "toolRibbonPageGroup";
            this.toolRibbonPageGroup.ShowCaptionButton = false;
            this.toolRibbonPageGroup.Text = "工具";
            // 
            // othersRibbonPageGroup4Bid
            // 
            this.othersRibbonPageGroup4Bid.ItemLinks.Add(this.operateHistoryBtn4Bid);
            this.othersRibbonPageGroup4Bid.ItemLinks.Add(this.settingsBtn4Bid);
            this.othersRibbonPageGroup4Bid.ItemLinks.Add(this.helpSubBtn4Bid);
            this.othersRibbonPageGroup4Bid.Name = "othersRibbonPageGroup4Bid";
            this.othersRibbonPageGroup4Bid.ShowCaptionButton = false;
            this.othersRibbonPageGroup4Bid.Text = "其他";
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.accountDownloadBtn4Bid,
            this.batchBidBtn,
            this.schemeBidBtn,
            this.operateHistoryBtn4Bid,
            this.settingsBtn4Bid,
            this.helpSubBtn4Bid,
            this.helpBtn4Bid,
            this.updateBtn4Bid,
            this.aboutBtn4Bid,
            this.uploadTrackingCodeBtn,
            this.timingBidBtn,
            this.cycleBidBtn,
            this.bugReportBtn4Bid,
            this.statsItem,
            this.domainItem,
            this.bidModeEnableBtn,
            this.editModeDisableBtn,
            this.bidModeDisableBtn,
            this.editModeEnableBtn,
            this.accountDownloadBtn4Edit,
            this.uploadUpdateBtn,
            this.consumeDownloadBtn,
            this.accountExportBtn,
            this.batchAddSubBtn,
            this.batchDelSubBtn,
            this.operateHistoryBtn4Edit,
            this.settingsBtn4Edit,
            this.helpSubBtn4Edit,
            this.batchAddKeywordBtn,
            this.batchAddCreativeBtn,
            this.batchAddUnitBtn,
            this.batchAddPlanBtn,
            this.batchDelKeywordBtn,
            this.batchDelCreativeBtn,
            this.batchDelUnitBtn,
            this.batchDelPlanBtn,
            this.helpBtn4Edit,
            this.bugReportBtn4Edit,
            this.updateBtn4Edit,
            this.aboutBtn4Edit,
            this.costDownloadBtn4Bid});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 37;
            this.ribbon.Name = "ribbon";
            this.ribbon.OptionsCustomizationForm.FormIcon = ((System.Drawing.Icon)(resources.GetObject("resource.FormIcon")));
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.bidRibbonPage,
            this.editRibbonPage});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1215, 125);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // statsItem
            // 
            this.statsItem.Id = 1;
            this.statsItem.Name = "statsItem";
            this.statsItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // domainItem
            // 
            this.domainItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.domainItem.Id = 2;
            this.domainItem.Name = "domainItem";
            this.domainItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bidModeEnableBtn
            // 
            this.bidModeEnableBtn.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bidModeEnableBtn.Caption = "竞价模式";
            this.bidModeEnableBtn.Down = true;
            this.bidModeEnableBtn.Enabled = false;
            this.bidModeEnableBtn.Hint = "高频、快速、无限量调整实现广告投放";
            this.bidModeEnableBtn.Id = 3;
            this.bidModeEnableBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeEnableBtn.ItemAppearance.Disabled.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.bidModeEnableBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.bidModeEnableBtn.ItemAppearance.Disabled.Options.UseForeColor = true;
            this.bidModeEnableBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.bidModeEnableBtn.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bidModeEnableBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeEnableBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.bidModeEnableBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeEnableBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.bidModeEnableBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.bidModeEnableBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.bidModeEnableBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeEnableBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.bidModeEnableBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bidModeEnableBtn.LargeGlyph")));
            this.bidModeEnableBtn.LargeGlyphDisabled = ((System.Drawing.Image)(resources.GetObject("bidModeEnableBtn.LargeGlyphDisabled")));
            this.bidModeEnableBtn.LargeImageIndex = 0;
            this.bidModeEnableBtn.Name = "bidModeEnableBtn";
            this.bidModeEnableBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // editModeDisableBtn
            // 
            this.editModeDisableBtn.Caption = "编辑模式";
            this.editModeDisableBtn.Hint = "批量调整不同物料，轻松实现投放管理";
            this.editModeDisableBtn.Id = 4;
            this.editModeDisableBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeDisableBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.editModeDisableBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeDisableBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.editModeDisableBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeDisableBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.editModeDisableBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.editModeDisableBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.editModeDisableBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.editModeDisableBtn.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.editModeDisableBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeDisableBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.editModeDisableBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("editModeDisableBtn.LargeGlyph")));
            this.editModeDisableBtn.LargeImageIndex = 0;
            this.editModeDisableBtn.Name = "editModeDisableBtn";
            this.editModeDisableBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.editModeDisableBtn.Tag = "edit";
            this.editModeDisableBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditModeDisableBtn_ItemClick);
            // 
            // bidModeDisableBtn
            // 
            this.bidModeDisableBtn.Caption = "竞价模式";
            this.bidModeDisableBtn.Hint = "高频、快速、无限量调整实现广告投放";
            this.bidModeDisableBtn.Id = 5;
            this.bidModeDisableBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeDisableBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.bidModeDisableBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.bidModeDisableBtn.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bidModeDisableBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeDisableBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.bidModeDisableBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.bidModeDisableBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeDisableBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.bidModeDisableBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.bidModeDisableBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.bidModeDisableBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.bidModeDisableBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bidModeDisableBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.bidModeDisableBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.bidModeDisableBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bidModeDisableBtn.LargeGlyph")));
            this.bidModeDisableBtn.LargeImageIndex = 0;
            this.bidModeDisableBtn.Name = "bidModeDisableBtn";
            this.bidModeDisableBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.bidModeDisableBtn.Tag = "bid";
            this.bidModeDisableBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BidModeDisableBtn_ItemClick);
            // 
            // editModeEnableBtn
            // 
            this.editModeEnableBtn.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.editModeEnableBtn.Caption = "编辑模式";
            this.editModeEnableBtn.Down = true;
            this.editModeEnableBtn.Enabled = false;
            this.editModeEnableBtn.Hint = "批量调整不同物料，轻松实现投放管理";
            this.editModeEnableBtn.Id = 6;
            this.editModeEnableBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeEnableBtn.ItemAppearance.Disabled.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.editModeEnableBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.editModeEnableBtn.ItemAppearance.Disabled.Options.UseForeColor = true;
            this.editModeEnableBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.editModeEnableBtn.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.editModeEnableBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeEnableBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.editModeEnableBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeEnableBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.editModeEnableBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.editModeEnableBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.editModeEnableBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.editModeEnableBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.editModeEnableBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("editModeEnableBtn.LargeGlyph")));
            this.editModeEnableBtn.LargeGlyphDisabled = ((System.Drawing.Image)(resources.GetObject("editModeEnableBtn.LargeGlyphDisabled")));
            this.editModeEnableBtn.LargeImageIndex = 0;
            this.editModeEnableBtn.Name = "editModeEnableBtn";
            this.editModeEnableBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // accountDownloadBtn4Edit
            // 
            this.accountDownloadBtn4Edit.Caption = "下载账户";
            this.accountDownloadBtn4Edit.Hint = "将百度/360服务器上的账户内容下载到本地";
            this.accountDownloadBtn4Edit.Id = 7;
            this.accountDownloadBtn4Edit.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Edit.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Edit.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountDownloadBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountDownloadBtn4Edit.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.accountDownloadBtn4Edit.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountDownloadBtn4Edit.LargeGlyph")));
            this.accountDownloadBtn4Edit.LargeImageIndex = 0;
            this.accountDownloadBtn4Edit.Name = "accountDownloadBtn4Edit";
            this.accountDownloadBtn4Edit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.accountDownloadBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accountDownloadBtn4Edit_ItemClick);
            // 
            // uploadUpdateBtn
            // 
            this.uploadUpdateBtn.Caption = "上传更新";
            this.uploadUpdateBtn.Hint = "将本地编辑的账户内容同步到百度/360服务器";
            this.uploadUpdateBtn.Id = 8;
            this.uploadUpdateBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.uploadUpdateBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.uploadUpdateBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.uploadUpdateBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.uploadUpdateBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("uploadUpdateBtn.LargeGlyph")));
            this.uploadUpdateBtn.LargeImageIndex = 0;
            this.uploadUpdateBtn.Name = "uploadUpdateBtn";
            this.uploadUpdateBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.uploadUpdateBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.uploadUpdateBtn_ItemClick);
            // 
            // consumeDownloadBtn
            // 
            this.consumeDownloadBtn.Caption = "下载消费";
            this.consumeDownloadBtn.Hint = "查看所选时段内点击、展示、消费等数据";
            this.consumeDownloadBtn.Id = 9;
            this.consumeDownloadBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.consumeDownloadBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.consumeDownloadBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.consumeDownloadBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.consumeDownloadBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.consumeDownloadBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.consumeDownloadBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.consumeDownloadBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.consumeDownloadBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.consumeDownloadBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.consumeDownloadBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.consumeDownloadBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.consumeDownloadBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.consumeDownloadBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.consumeDownloadBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("consumeDownloadBtn.LargeGlyph")));
            this.consumeDownloadBtn.LargeImageIndex = 0;
            this.consumeDownloadBtn.Name = "consumeDownloadBtn";
            this.consumeDownloadBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.consumeDownloadBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.consumeDownloadBtn_ItemClick);
            // 
            // accountExportBtn
            // 
            this.accountExportBtn.Caption = "导出账户";
            this.accountExportBtn.Hint = "从本地数据库中导出指定粒度文件";
            this.accountExportBtn.Id = 10;
            this.accountExportBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.accountExportBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.accountExportBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountExportBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountExportBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.accountExportBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.accountExportBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountExportBtn.LargeGlyph")));
            this.accountExportBtn.LargeImageIndex = 0;
            this.accountExportBtn.Name = "accountExportBtn";
            this.accountExportBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.accountExportBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accountExportBtn_ItemClick);
            // 
            // batchAddSubBtn
            // 
            this.batchAddSubBtn.Caption = "批量添加";
            this.batchAddSubBtn.Hint = "从文件导入批量增加/更新物料信息";
            this.batchAddSubBtn.Id = 14;
            this.batchAddSubBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.batchAddSubBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddSubBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.batchAddSubBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddSubBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.batchAddSubBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddSubBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("batchAddSubBtn.LargeGlyph")));
            this.batchAddSubBtn.LargeImageIndex = 0;
            this.batchAddSubBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddKeywordBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddCreativeBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddUnitBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddPlanBtn)});
            this.batchAddSubBtn.Name = "batchAddSubBtn";
            this.batchAddSubBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // batchAddKeywordBtn
            // 
            this.batchAddKeywordBtn.Caption = "批量添加/更新关键词";
            this.batchAddKeywordBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddKeywordBtn.Glyph")));
            this.batchAddKeywordBtn.Id = 19;
            this.batchAddKeywordBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddKeywordBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddKeywordBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddKeywordBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddKeywordBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddKeywordBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddKeywordBtn.Name = "batchAddKeywordBtn";
            this.batchAddKeywordBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddKeywordBtn_ItemClick);
            // 
            // batchAddCreativeBtn
            // 
            this.batchAddCreativeBtn.Caption = "批量添加/更新创意";
            this.batchAddCreativeBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddCreativeBtn.Glyph")));
            this.batchAddCreativeBtn.Id = 20;
            this.batchAddCreativeBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddCreativeBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddCreativeBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddCreativeBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddCreativeBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddCreativeBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddCreativeBtn.Name = "batchAddCreativeBtn";
            this.batchAddCreativeBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddCreativeBtn_ItemClick);
            // 
            // batchAddUnitBtn
            // 
            this.batchAddUnitBtn.Caption = "批量添加/更新单元";
            this.batchAddUnitBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddUnitBtn.Glyph")));
            this.batchAddUnitBtn.Id = 21;
            this.batchAddUnitBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddUnitBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddUnitBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddUnitBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddUnitBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddUnitBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddUnitBtn.Name = "batchAddUnitBtn";
            this.batchAddUnitBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddUnitBtn_ItemClick);
            // 
            // batchAddPlanBtn
            // 
            this.batchAddPlanBtn.Caption = "批量添加/更新计划";
            this.batchAddPlanBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddPlanBtn.Glyph")));
            this.batchAddPlanBtn.Id = 22;
            this.batchAddPlanBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddPlanBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddPlanBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddPlanBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddPlanBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddPlanBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddPlanBtn.Name = "batchAddPlanBtn";
            this.batchAddPlanBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddPlanBtn_ItemClick);
            // 
            // batchDelSubBtn
            // 
            this.batchDelSubBtn.Caption = "批量删除";
            this.batchDelSubBtn.Hint = "从文件导入批量删除物料信息";
            this.batchDelSubBtn.Id = 15;
            this.batchDelSubBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.batchDelSubBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelSubBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.batchDelSubBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelSubBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.batchDelSubBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelSubBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("batchDelSubBtn.LargeGlyph")));
            this.batchDelSubBtn.LargeImageIndex = 0;
            this.batchDelSubBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelKeywordBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelCreativeBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelUnitBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelPlanBtn)});
            this.batchDelSubBtn.Name = "batchDelSubBtn";
            this.batchDelSubBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // batchDelKeywordBtn
            // 
            this.batchDelKeywordBtn.Caption = "批量删除关键词";
            this.batchDelKeywordBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelKeywordBtn.Glyph")));
            this.batchDelKeywordBtn.Id = 23;
            this.batchDelKeywordBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelKeywordBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelKeywordBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelKeywordBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelKeywordBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelKeywordBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelKeywordBtn.Name = "batchDelKeywordBtn";
            this.batchDelKeywordBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelKeywordBtn_ItemClick);
            // 
            // batchDelCreativeBtn
            // 
            this.batchDelCreativeBtn.Caption = "批量删除创意";
            this.batchDelCreativeBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelCreativeBtn.Glyph")));
            this.batchDelCreativeBtn.Id = 24;
            this.batchDelCreativeBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelCreativeBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelCreativeBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelCreativeBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelCreativeBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelCreativeBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelCreativeBtn.Name = "batchDelCreativeBtn";
            this.batchDelCreativeBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelCreativeBtn_ItemClick);
            // 
            // batchDelUnitBtn
            // 
            this.batchDelUnitBtn.Caption = "批量删除单元";
            this.batchDelUnitBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelUnitBtn.Glyph")));
            this.batchDelUnitBtn.Id = 25;
            this.batchDelUnitBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelUnitBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelUnitBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelUnitBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelUnitBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelUnitBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelUnitBtn.Name = "batchDelUnitBtn";
            this.batchDelUnitBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelUnitBtn_ItemClick);
            // 
            // batchDelPlanBtn
            // 
            this.batchDelPlanBtn.Caption = "批量删除计划";
            this.batchDelPlanBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelPlanBtn.Glyph")));
            this.batchDelPlanBtn.Id = 26;
            this.batchDelPlanBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelPlanBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelPlanBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelPlanBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelPlanBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelPlanBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelPlanBtn.Name = "batchDelPlanBtn";
            this.batchDelPlanBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelPlanBtn_ItemClick);
            // 
            // operateHistoryBtn4Edit
            // 
            this.operateHistoryBtn4Edit.Caption = "操作记录";
            this.operateHistoryBtn4Edit.Hint = "您可在操作记录中查看同步历史记录";
            this.operateHistoryBtn4Edit.Id = 16;
            this.operateHistoryBtn4Edit.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Edit.ItemAppearance.Disabled.Options.UseFont = true;
            this.operateHistoryBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.operateHistoryBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Edit.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.operateHistoryBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.operateHistoryBtn4Edit.ItemAppearance.Normal.Options.UseForeColor = true;
            this.operateHistoryBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.operateHistoryBtn4Edit.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("operateHistoryBtn4Edit.LargeGlyph")));
            this.operateHistoryBtn4Edit.LargeImageIndex = 0;
            this.operateHistoryBtn4Edit.Name = "operateHistoryBtn4Edit";
            this.operateHistoryBtn4Edit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.operateHistoryBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.operateHistoryBtn4Edit_ItemClick);
            // 
            // settingsBtn4Edit
            // 
            this.settingsBtn4Edit.Caption = "设置";
            this.settingsBtn4Edit.Hint = "系统常用设置";
            this.settingsBtn4Edit.Id = 17;
            this.settingsBtn4Edit.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Edit.ItemAppearance.Disabled.Options.UseFont = true;
            this.settingsBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.settingsBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Edit.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.settingsBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.settingsBtn4Edit.ItemAppearance.Normal.Options.UseForeColor = true;
            this.settingsBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.settingsBtn4Edit.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("settingsBtn4Edit.LargeGlyph")));
            this.settingsBtn4Edit.LargeImageIndex = 0;
            this.settingsBtn4Edit.Name = "settingsBtn4Edit";
            this.settingsBtn4Edit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.settingsBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.settingsBtn4Edit_ItemClick);
            // 
            // helpSubBtn4Edit
            // 
            this.helpSubBtn4Edit.Caption = "帮助";
            this.helpSubBtn4Edit.Hint = "获取软件帮助信息";
            this.helpSubBtn4Edit.Id = 18;
            this.helpSubBtn4Edit.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Edit.ItemAppearance.Disabled.Options.UseFont = true;
            this.helpSubBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.helpSubBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Edit.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.helpSubBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.helpSubBtn4Edit.ItemAppearance.Normal.Options.UseForeColor = true;
            this.helpSubBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.helpSubBtn4Edit.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("helpSubBtn4Edit.LargeGlyph")));
            this.helpSubBtn4Edit.LargeImageIndex = 0;
            this.helpSubBtn4Edit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.helpBtn4Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bugReportBtn4Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.updateBtn4Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutBtn4Edit)});
            this.helpSubBtn4Edit.Name = "helpSubBtn4Edit";
            this.helpSubBtn4Edit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // helpBtn4Edit
            // 
            this.helpBtn4Edit.Caption = "帮助";
            this.helpBtn4Edit.Glyph = ((System.Drawing.Image)(resources.GetObject("helpBtn4Edit.Glyph")));
            this.helpBtn4Edit.Id = 29;
            this.helpBtn4Edit.ImageIndex = 0;
            this.helpBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.helpBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.helpBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.helpBtn4Edit.Name = "helpBtn4Edit";
            this.helpBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppHelp);
            // 
            // bugReportBtn4Edit
            // 
            this.bugReportBtn4Edit.Caption = "问题反馈";
            this.bugReportBtn4Edit.Glyph = ((System.Drawing.Image)(resources.GetObject("bugReportBtn4Edit.Glyph")));
            this.bugReportBtn4Edit.Id = 30;
            this.bugReportBtn4Edit.ImageIndex = 3;
            this.bugReportBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.bugReportBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.bugReportBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.bugReportBtn4Edit.Name = "bugReportBtn4Edit";
            this.bugReportBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppBugReport);
            // 
            // updateBtn4Edit
            // 
            this.updateBtn4Edit.Caption = "检查更新";
            this.updateBtn4Edit.Glyph = ((System.Drawing.Image)(resources.GetObject("updateBtn4Edit.Glyph")));
            this.updateBtn4Edit.Id = 31;
            this.updateBtn4Edit.ImageIndex = 1;
            this.updateBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.updateBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.updateBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.updateBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.updateBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.updateBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.updateBtn4Edit.Name = "updateBtn4Edit";
            this.updateBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppUpdate);
            // 
            // aboutBtn4Edit
            // 
            this.aboutBtn4Edit.Caption = "关于";
            this.aboutBtn4Edit.Glyph = ((System.Drawing.Image)(resources.GetObject("aboutBtn4Edit.Glyph")));
            this.aboutBtn4Edit.Id = 32;
            this.aboutBtn4Edit.ImageIndex = 2;
            this.aboutBtn4Edit.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn4Edit.ItemAppearance.Hovered.Options.UseFont = true;
            this.aboutBtn4Edit.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn4Edit.ItemAppearance.Normal.Options.UseFont = true;
            this.aboutBtn4Edit.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn4Edit.ItemAppearance.Pressed.Options.UseFont = true;
            this.aboutBtn4Edit.Name = "aboutBtn4Edit";
            this.aboutBtn4Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppAbout);
            // 
            // costDownloadBtn4Bid
            // 
            this.costDownloadBtn4Bid.Caption = "下载消费";
            this.costDownloadBtn4Bid.Id = 36;
            this.costDownloadBtn4Bid.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.costDownloadBtn4Bid.ItemAppearance.Disabled.Options.UseFont = true;
            this.costDownloadBtn4Bid.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.costDownloadBtn4Bid.ItemAppearance.Hovered.Options.UseFont = true;
            this.costDownloadBtn4Bid.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.costDownloadBtn4Bid.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.costDownloadBtn4Bid.ItemAppearance.Normal.Options.UseFont = true;
            this.costDownloadBtn4Bid.ItemAppearance.Normal.Options.UseForeColor = true;
            this.costDownloadBtn4Bid.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.costDownloadBtn4Bid.ItemAppearance.Pressed.Options.UseFont = true;
            this.costDownloadBtn4Bid.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("costDownloadBtn4Bid.LargeGlyph")));
            this.costDownloadBtn4Bid.Name = "costDownloadBtn4Bid";
            this.costDownloadBtn4Bid.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.costDownloadBtn4Bid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CostDownloadBtn4Bid_ItemClick);
            // 
            // bidRibbonPage
            // 
            this.bidRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.bidModeRibbonPageGroup,
            this.syncRibbonPageGroup,
            this.bidRibbonPageGroup,
            this.othersRibbonPageGroup4Bid});
            this.bidRibbonPage.Name = "bidRibbonPage";
            this.bidRibbonPage.Tag = "bid";
            this.bidRibbonPage.Text = "竞价";
            // 
            // bidModeRibbonPageGroup
            // 
            this.bidModeRibbonPageGroup.ItemLinks.Add(this.bidModeEnableBtn);
            this.bidModeRibbonPageGroup.ItemLinks.Add(this.editModeDisableBtn);
            this.bidModeRibbonPageGroup.Name = "bidModeRibbonPageGroup";
            this.bidModeRibbonPageGroup.ShowCaptionButton = false;
            this.bidModeRibbonPageGroup.Text = "模式切换";
            // 
            // syncRibbonPageGroup
            // 
            this.syncRibbonPageGroup.ItemLinks.Add(this.accountDownloadBtn4Bid);
            this.syncRibbonPageGroup.ItemLinks.Add(this.costDownloadBtn4Bid);
            this.syncRibbonPageGroup.Name = "syncRibbonPageGroup";
            this.syncRibbonPageGroup.ShowCaptionButton = false;
            this.syncRibbonPageGroup.Text = "同步";
            // 
            // editRibbonPage
            // 
            this.editRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.editModeRibbonPageGroup,
            this.accountRibbonPageGroup,
            this.batchRibbonPageGroup,
            this.toolRibbonPageGroup,
            this.othersRibbonPageGroup4Edit});
            this.editRibbonPage.Name = "editRibbonPage";
            this.editRibbonPage.Tag = "edit";
            this.editRibbonPage.Text = "编辑";
            // 
            // editModeRibbonPageGroup
            // 
            this.editModeRibbonPageGroup.ItemLinks.Add(this.bidModeDisableBtn);
            this.editModeRibbonPageGroup.ItemLinks.Add(this.editModeEnableBtn);
            this.editModeRibbonPageGroup.Name = "editModeRibbonPageGroup";
            this.editModeRibbonPageGroup.ShowCaptionButton = false;
            this.editModeRibbonPageGroup.Text = "模式切换";
            // 
            // accountRibbonPageGroup
            // 
            this.accountRibbonPageGroup.ItemLinks.Add(this.accountDownloadBtn4Edit);
            this.accountRibbonPageGroup.ItemLinks.Add(this.uploadUpdateBtn);
            this.accountRibbonPageGroup.ItemLinks.Add(this.consumeDownloadBtn);
            this.accountRibbonPageGroup.ItemLinks.Add(this.accountExportBtn);
            this.accountRibbonPageGroup.Name = "accountRibbonPageGroup";
            this.accountRibbonPageGroup.ShowCaptionButton = false;
            this.accountRibbonPageGroup.Text = "账户";
            // 
            // batchRibbonPageGroup
            // 
            this.batchRibbonPageGroup.ItemLinks.Add(this.batchAddSubBtn);
            this.batchRibbonPageGroup.ItemLinks.Add(this.batchDelSubBtn);
            this.batchRibbonPageGroup.Name = "batchRibbonPageGroup";
            this.batchRibbonPageGroup.ShowCaptionButton = false;
            this.batchRibbonPageGroup.Text = "批量操作";
            // 
            // othersRibbonPageGroup4Edit
            // 
            this.othersRibbonPageGroup4Edit.ItemLinks.Add(this.operateHistoryBtn4Edit);
            this.othersRibbonPageGroup4Edit.ItemLinks.Add(this.settingsBtn4Edit);
            this.othersRibbonPageGroup4Edit.ItemLinks.Add(this.helpSubBtn4Edit);
            this.othersRibbonPageGroup4Edit.Name = "othersRibbonPageGroup4Edit";
            this.othersRibbonPageGroup4Edit.ShowCaptionButton = false;
            this.othersRibbonPageGroup4Edit.Text = "其他";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.statsItem);
            this.ribbonStatusBar.ItemLinks.Add(this.domainItem);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 686);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1215, 31);
            // 
            // mainManageControl
            // 
            this.mainManageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainManageControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainManageControl.Location = new System.Drawing.Point(0, 125);
            this.mainManageControl.Name = "mainManageControl";
            this.mainManageControl.Size = new System.Drawing.Size(1215, 561);
            this.mainManageControl.TabIndex = 4;
            this.mainManageControl.BidFocusedAccountChanged += new JaldaTix.AGEvents.NoArgsEvent(this.mainManageControl_BidFocusedAccountChanged);
            this.mainManageControl.GlobalDatasourceChanged += new JaldaTix.AGEvents.NoArgsEvent(this.MainManageControl_GlobalDatasourceChanged);
            this.mainManageControl.Loading += new JaldaTix.AGEvents.OnLockedEventHandler(this.MainManageControl_OnLoading);
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseBorderColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanel.Caption = "请稍候";
            this.progressPanel.Description = "正在加载数据 ...";
            this.progressPanel.Location = new System.Drawing.Point(515, 373);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(166, 66);
            this.progressPanel.TabIndex = 7;
            this.progressPanel.Text = "progressPanel";
            this.progressPanel.Visible = false;
            // 
            // timingPromoteControl
            // 
            this.timingPromoteControl.Appearance.BackColor = System.Drawing.Color.White;
            this.timingPromoteControl.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.timingPromoteControl.Appearance.Options.UseBackColor = true;
            this.timingPromoteControl.Appearance.Options.UseFont = true;
            this.timingPromoteControl.Location = new System.Drawing.Point(668, 75);
            this.timingPromoteControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timingPromoteControl.Name = "timingPromoteControl";
            this.timingPromoteControl.Size = new System.Drawing.Size(317, 45);
            this.timingPromoteControl.TabIndex = 10;
            this.timingPromoteControl.Visible = false;
            // 
            // FrmMainManage
            // 
            this.ClientSize = new System.Drawing.Size(1215, 717);
            this.Controls.Add(this.timingPromoteControl);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.mainManageControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 718);
            this.Name = "FrmMainManage";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "AG 竞价助手";
            this.Load += new System.EventHandler(this.FrmMainManage_Load);
            this.Shown += new System.EventHandler(this.FrmMainManage_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainManage_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The ribbon's Pages hold bidRibbonPage and editRibbonPage, whose Tags "bid" and "edit"
        /// are what ActivePageChanged compares.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage bidRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup syncRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup bidRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup othersRibbonPageGroup4Bid;
        private DevExpress.XtraBars.BarButtonItem accountDownloadBtn4Bid;
        private DevExpress.XtraBars.BarButtonItem batchBidBtn;
        private DevExpress.XtraBars.BarButtonItem schemeBidBtn;
        private DevExpress.XtraBars.BarButtonItem operateHistoryBtn4Bid;
        private DevExpress.XtraBars.BarButtonItem settingsBtn4Bid;
        private DevExpress.XtraBars.BarSubItem helpSubBtn4Bid;
        private DevExpress.XtraBars.BarButtonItem helpBtn4Bid;
        private DevExpress.XtraBars.BarButtonItem updateBtn4Bid;
        private DevExpress.XtraBars.BarButtonItem aboutBtn4Bid;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem uploadTrackingCodeBtn;
        private DevExpress.XtraBars.BarButtonItem timingBidBtn;
        private DevExpress.XtraBars.BarButtonItem cycleBidBtn;
        private DevExpress.XtraBars.BarButtonItem bugReportBtn4Bid;
        /// <summary>
        /// statsItem's caption is rewritten by RefreshEditStatusbar and by the bid-focused-account
        /// handler.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem statsItem;
        /// <summary>
        /// domainItem is right-aligned in the status bar and shows BaseAppSetting.Domain after
        /// settings or account changes.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem domainItem;
        /// <summary>
        /// This disabled, pressed check button has no click handler. It only marks bid mode as
        /// active on the bid page.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bidModeEnableBtn;
        private DevExpress.XtraBars.BarButtonItem editModeDisableBtn;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup bidModeRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage editRibbonPage;
        private DevExpress.XtraBars.BarButtonItem bidModeDisableBtn;
        /// <summary>
        /// This is the edit page's counterpart of bidModeEnableBtn. It is a disabled, pressed check
        /// button with no click handler.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem editModeEnableBtn;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup editModeRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup accountRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup batchRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup othersRibbonPageGroup4Edit;
        private DevExpress.XtraBars.BarButtonItem accountDownloadBtn4Edit;
        private DevExpress.XtraBars.BarButtonItem uploadUpdateBtn;
        private DevExpress.XtraBars.BarButtonItem consumeDownloadBtn;
        private DevExpress.XtraBars.BarButtonItem accountExportBtn;
        private DevExpress.XtraBars.BarSubItem batchAddSubBtn;
        private DevExpress.XtraBars.BarSubItem batchDelSubBtn;
        private DevExpress.XtraBars.BarButtonItem operateHistoryBtn4Edit;
        private DevExpress.XtraBars.BarButtonItem settingsBtn4Edit;
        private DevExpress.XtraBars.BarSubItem helpSubBtn4Edit;
        private DevExpress.XtraBars.BarButtonItem batchAddKeywordBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddCreativeBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddUnitBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddPlanBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelKeywordBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelCreativeBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelUnitBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelPlanBtn;
        /// <summary>
        /// mainManageControl fills the client area. Its Init method is the thread entry used by
        /// every reload, and it raises the Loading event handled here.
        /// </summary>
        private MainManageControl mainManageControl;
        /// <summary>
        /// The progress panel starts hidden. Its visibility is driven only by
        /// MainManageControl_OnLoading.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraBars.BarButtonItem helpBtn4Edit;
        private DevExpress.XtraBars.BarButtonItem bugReportBtn4Edit;
        private DevExpress.XtraBars.BarButtonItem updateBtn4Edit;
        private DevExpress.XtraBars.BarButtonItem aboutBtn4Edit;
        /// <summary>
        /// The timing hint starts hidden. The timing-task event and the two mode buttons change its
        /// visibility.
        /// </summary>
        private TordaRex.Controls.TimingPromoteControl timingPromoteControl;
        private DevExpress.XtraBars.BarButtonItem costDownloadBtn4Bid;

        #endregion
    }
}
