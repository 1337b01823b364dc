/*
 * Shows a tabbed dialog of four kinds of record: editor, bid, tracking and account sync. Each tab
 * loads on a worker thread the first time it is shown. FrmAppRecord_Shown selects the starting
 * page from initTab and calls tc_main_SelectedPageChanged directly. That handler sets a per-tab
 * flag and starts a thread running the matching Load method. Each Load method shows the shared
 * progress panel through Invoke, fetches data on the worker thread, then binds the control back on
 * the UI thread. The child controls also raise start and stop events that toggle the same panel,
 * so every path writes one shared Visible flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraScheduler;

using TeltaLix;
using TeltaLix.Bid;
using NorraTor.Function;
using NorraTor.Common;
using AGBidHelper.Entity;
using NorraTor.Entity;
using AGBaseEntity;
using AGBaseEntity.Entity;
using JaldaTix.Controls.BaseControls;
using JaldaTix.Controls.BizControls;
using JaldaTix.Controls.BizControls.EditorControls;

namespace JaldaTix.Forms.BizForms
{
    public class FrmAppRecord : XtraForm
    {
        /// <summary>
        /// Read once, in FrmAppRecord_Shown. The parameterless constructor leaves it at Editor,
        /// which is the enum's zero value.
        /// </summary>
        private FrmAppRecord.RecordTab initTab;

        /// <summary>
        /// Each alias has the same underlying value as its target. The switch in FrmAppRecord_Shown
        /// therefore sends BidHistory and TabBid to the bid page, and OperateHistory to the editor
        /// page.
        /// </summary>
        public enum RecordTab
        {
            Editor,
            Bid,
            Tracking,
            Account,
            // The names the ribbons and the bid list open the dialog with.
            BidHistory = Bid, TabBid = Bid, OperateHistory = Editor
        }

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraTab.XtraTabControl tc_main;
        private DevExpress.XtraTab.XtraTabPage tb_editor;
        private DevExpress.XtraTab.XtraTabPage tb_bid;
        private DevExpress.XtraTab.XtraTabPage tb_tracking;
        private DevExpress.XtraTab.XtraTabPage tb_account;
        private RecordEditorControl recordEditorControl1;
        private RecordBidControls recordBidControls1;
        private RecordTrackingControl recordTrackingControl1;
        private RecordAccountControl recordAccountControl1;

        /// <summary>
        /// One flag per tab. They are written only on the UI thread, inside
        /// tc_main_SelectedPageChanged, and once set they stay true for the life of the dialog.
        /// </summary>
        private bool isEditLoaded = false;
        private bool isBidLoaded = false;
        private bool isTrackingRefreshLoaded = false;
        private bool isDownloadRecordLoaded = false;

        /// <summary>
        /// Filled by LoadBidDatasource, which splits each account's bid records by UnitPriceRatio
        /// into a PC list and a mobile list.
        /// </summary>
        private IList<AGEnterpriseKeywordInfo> cache_bidHistPC = null;
        private IList<AGEnterpriseKeywordInfo> cache_bidHistMobile = null;

        /// <summary>
        /// Replaced wholesale by each LoadTrackingDatasource call rather than appended to.
        /// </summary>
        private IList<AGSmbRefreshURLRecord> cache_trackingURLHist = null;

        /// <summary>
        /// Assigned only in the RecordTab constructor. The three Datasource methods in this class
        /// call it for their data.
        /// </summary>
        private RecordBiz recordBiz = null;

        /// <summary>
        /// Set by LoadDownloadAccDatasource from RecordBiz.GetDownLoadRecordTable.
        /// </summary>
        private DataTable downloadRecordTable = null;

        private FrmProgress fp = null;
        private string exportFileName = null;
        private Thread exportThread = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves initTab at Editor, the enum's first value. It creates no caches, no RecordBiz and
        /// no event handlers.
        /// </summary>
        public FrmAppRecord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both are read only when the bid tab loads for the first time. Set them before that tab
        /// is opened.
        /// </summary>
        public int ScheamID { get; set; }
        public string SearchKeyword_Bid { get; set; }

        /// <summary>
        /// InitializeComponent must run first, because the event subscriptions below and the tab
        /// removal all need the child controls and pages it creates.
        /// </summary>
        public FrmAppRecord(FrmAppRecord.RecordTab initTab)
        {
            InitializeComponent();
            // Created here because LoadBidDatasource appends to these lists without checking for
            // null.
            cache_bidHistMobile = new List<AGEnterpriseKeywordInfo>();
            cache_bidHistPC = new List<AGEnterpriseKeywordInfo>();
            this.initTab = initTab;
            this.recordBiz = new RecordBiz();
            // Each child control announces its own loading through a start and stop pair. The six
            // handlers below mirror those announcements onto the form's progress panel.
            this.recordEditorControl1.TongzhiStart += new RecordEditLoadStart(recordEditorControl1_TongzhiStart);
            this.recordEditorControl1.TongzhiStop += new RecordEditLoadStart(recordEditorControl1_TongzhiStop);
            this.recordBidControls1.TongzhiStart += new RecordBidLoadStart(recordBidControls1_TongzhiStart);
            this.recordBidControls1.TongzhiStop += new RecordBidLoadStop(recordBidControls1_TongzhiStop);
            this.recordTrackingControl1.TongzhiStart += new RecordTrackLoadStart(recordTrackingControl1_TongzhiStart);
            this.recordTrackingControl1.TongzhiStop += new RecordTrackLoadStop(recordTrackingControl1_TongzhiStop);

            // In the Recommend configuration the bid tab is removed, so its load can never start
            // from a tab change.
            if (BaseGlobalData.GetInstance().AGUIConfig.ConfigType == (int)ENorraTorType.Recommend)
            {
                this.recordEditorControl1.HideBaiduColumns();
                this.tc_main.TabPages.Remove(this.tb_bid);
            }
        }

        /// <summary>
        /// All six handlers share one panel with a single Visible flag. Whichever Start or Stop
        /// arrives last decides what is shown, whatever control raised it.
        /// </summary>
        void recordTrackingControl1_TongzhiStop()
        {
            // Invoke runs the change on the UI thread and blocks the thread that raised the event
            // until it is done. This lets the controls raise these events from any thread.
            this.Invoke(new MethodInvoker(() => 
            {
                progressPanel.Visible = false;
            }));
        }

        void recordTrackingControl1_TongzhiStart()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                progressPanel.Visible = true;
            }));
        }

        void recordBidControls1_TongzhiStop()
        {
            this.Invoke(new MethodInvoker(() => 
            {
                progressPanel.Visible = false;
            }));
        }

        void recordBidControls1_TongzhiStart()
        {
            this.Invoke(new MethodInvoker(() => 
            {
                progressPanel.Visible = true;
            }));
        }

        void recordEditorControl1_TongzhiStop()
        {
            this.Invoke(new MethodInvoker(() => 
            {
                progressPanel.Visible = false;
            }));
        }

        void recordEditorControl1_TongzhiStart()
        {
            this.Invoke(new MethodInvoker(() => 
            {
                progressPanel.Visible = true;
            }));
        }

        /// <summary>
        /// Picks the starting tab, then loads it. Selecting the page that is already current raises
        /// no SelectedPageChanged, so the first load is started by a direct call.
        /// </summary>
        private void FrmAppRecord_Shown(object sender, EventArgs e)
        {
            // A value outside the four cases falls to default. The selection then stays as the
            // designer set it, on tb_editor.
            switch (initTab)
            {
                case RecordTab.Account:
                    this.tc_main.SelectedTabPage = tb_account;
                    break;
                case RecordTab.Bid:
                    this.tc_main.SelectedTabPage = tb_bid;
                    break;
                case RecordTab.Editor:
                    this.tc_main.SelectedTabPage = tb_editor;
                    break;
                case RecordTab.Tracking:
                    this.tc_main.SelectedTabPage = tb_tracking;
                    break;
                default:
                    break;
            }
            // The handler is attached only after the direct call, so setting SelectedTabPage above
            // never starts a load by itself.
            tc_main_SelectedPageChanged(null, null);
            tc_main.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tc_main_SelectedPageChanged);
        }

        /// <summary>
        /// Starts each tab's background load the first time that tab is shown. Each flag is set on
        /// the UI thread before the thread starts, so switching back and forth never starts a
        /// second load for the same tab. Flags are never cleared, so a load that failed is not run
        /// again while the dialog is open.
        /// </summary>
        private void tc_main_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // thr stays null when the current page was already loaded. With no thread, nothing is
            // started.
            Thread thr = null;
            if (tc_main.SelectedTabPage == tb_bid)
            {
                if (!isBidLoaded)
                {
                    isBidLoaded = true;
                    thr = new Thread(new ThreadStart(LoadBidRecord));
                }
            }
            else if (tc_main.SelectedTabPage == tb_editor)
            {
                if (!isEditLoaded)
                {
                    isEditLoaded = true;
                    thr = new Thread(new ThreadStart(LoadEditRecord));
                }
            }
            else if (tc_main.SelectedTabPage == tb_tracking)
            {
                if (!isTrackingRefreshLoaded)
                {
                    isTrackingRefreshLoaded = true;
                    thr = new Thread(new ThreadStart(LoadTrackingRecord));
                }
            }
            else if (tc_main.SelectedTabPage == tb_account)
            {
                if (!isDownloadRecordLoaded)
                {
                    isDownloadRecordLoaded = true;
                    thr = new Thread(new ThreadStart(LoadDownloadRecord));
                }
            }
            // A new Thread is a foreground thread unless IsBackground is set. A load still running
            // therefore keeps the process alive until it returns.
            if (thr != null)
                thr.Start();
        }

        /// <summary>
        /// Runs on a worker thread. Fetching happens off the UI thread, and binding and selection
        /// go through Invoke because they touch controls.
        /// </summary>
        private void LoadBidRecord()
        {
            try
            {
                // Invoke blocks this worker until the UI thread has shown the panel. The panel is
                // visible before the fetch starts.
                this.Invoke(new MethodInvoker(() => { progressPanel.Visible = true; }));
               
                // The fetch runs on the worker thread so the dialog stays responsive while records
                // are read.
                recordBidControls1.LoadBidDatasource();

                // Binding and tab selection touch controls, so they run together in one UI-thread
                // call after the fetch has finished.
                this.Invoke(new MethodInvoker(() => { 
                    recordBidControls1.BindBidTable();
                    // A zero ScheamID leaves the bid control's current tab as it is. The Search
                    // call below still receives it.
                    if (ScheamID != 0)
                    {
                        recordBidControls1.SelectTab(ScheamID);
                    }
                    if (!string.IsNullOrEmpty(SearchKeyword_Bid))
                    {
                        // The search is applied after SelectTab. With a ScheamID of 3 and a
                        // keyword, tab 3 is selected first and then searched.
                        recordBidControls1.Search(ScheamID, SearchKeyword_Bid);
                    }

                }));
            }
            catch (Exception ex)
            {
                // Only the message and exception are logged. The user sees no error, and the
                // finally block still hides the panel.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // Runs even when an earlier Invoke threw because the dialog had closed.
                // HideProgressPanel absorbs that case.
                HideProgressPanel();
            }
        }

        /// <summary>
        /// The dialog may have been closed while a load ran, so a failed Invoke is ignored.
        /// </summary>
        private void HideProgressPanel()
        {
            // Invoke on a disposed form throws ObjectDisposedException. It throws
            // InvalidOperationException when the window handle does not exist. Both are caught,
            // and any other exception propagates to the worker thread.
            try
            {
                this.Invoke(new MethodInvoker(() => { progressPanel.Visible = false; }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Same pattern as LoadBidRecord: show the panel, fetch off the UI thread, bind through
        /// Invoke, log any failure, hide the panel.
        /// </summary>
        private void LoadEditRecord()
        {
            try
            {
                this.Invoke(new MethodInvoker(() => { progressPanel.Visible = true; }));
               
                recordEditorControl1.LoadEditorDatasource();

                this.Invoke(new MethodInvoker(() => { recordEditorControl1.BindEditorTable(); }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                HideProgressPanel();
            }
        }

        /// <summary>
        /// Same pattern as LoadBidRecord, for the tracking control.
        /// </summary>
        private void LoadTrackingRecord()
        {
            try
            {
                this.Invoke(new MethodInvoker(() => { progressPanel.Visible = true; }));

                recordTrackingControl1.LoadTrackingDatasource();

                this.Invoke(new MethodInvoker(() =>
                {
                    recordTrackingControl1.BindTrackingTable();
                }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                HideProgressPanel();
            }
        }

        /// <summary>
        /// Same pattern as LoadBidRecord, for the account control's download records.
        /// </summary>
        private void LoadDownloadRecord()
        {
            try
            {
                this.Invoke(new MethodInvoker(() => { progressPanel.Visible = true; }));
               
                recordAccountControl1.LoadDownloadAccDatasource();

                this.Invoke(new MethodInvoker(() => 
                {
                    recordAccountControl1.BindDownloadAccountTable();
                }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                HideProgressPanel();
            }
        }

        /// <summary>
        /// Gathers bid records for every account into the two caches. It appends and never clears,
        /// so calling it twice duplicates entries.
        /// </summary>
        private void LoadBidDatasource()
        {
            List<AGEnterpriseKeywordInfo> bidRecords = null;
            // The list comes from the global singleton. When it is empty, the loop does nothing
            // and both caches keep their current contents.
            List<ZallaBexInfo> AccountList = BaseGlobalData.GetInstance().AccountList;
            foreach (ZallaBexInfo acc in AccountList)
            {
                // Start and end are taken from two separate DateTime.Now reads.
                bidRecords = recordBiz.GetLocalBidRecord(acc.MediaId, acc.Accname, DateTime.Now, DateTime.Now);
                // An account with no list is skipped rather than treated as an error.
                if (bidRecords != null)
                {
                    // Each record lands in exactly one of the two caches, so the two counts always
                    // add up to the number fetched.
                    foreach (AGEnterpriseKeywordInfo enterKeyWord in bidRecords)
                    {
                        // A ratio within 0.001 of zero counts as PC. For example, 0.0005 goes to
                        // PC and 1.2 goes to mobile.
                        if (Math.Abs(enterKeyWord.UnitPriceRatio - 0.0) < 0.001)
                            cache_bidHistPC.Add(enterKeyWord);
                        else
                            cache_bidHistMobile.Add(enterKeyWord);
                    }
                }
            }
        }

        private void LoadTrackingDatasource()
        {
            // Whatever GetLocalTrackingRecord returns is stored as is, including an empty list.
            cache_trackingURLHist = recordBiz.GetLocalTrackingRecord();
        }

        private void LoadDownloadAccDatasource()
        {
            downloadRecordTable = recordBiz.GetDownLoadRecordTable();
        }

        /// <summary>
        /// Closing while a load thread runs is allowed. That thread's bind Invoke then fails and is
        /// logged, and its panel hide is absorbed by HideProgressPanel.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// does work. That call disposes the child controls in the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress panel is added to Controls before tc_main, which gives it the front z-order
        /// position so it draws above the tabs. This method also wires the Shown event, the only
        /// path that starts the first load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tc_main = new DevExpress.XtraTab.XtraTabControl();
            this.tb_editor = new DevExpress.XtraTab.XtraTabPage();
            this.recordEditorControl1 = new RecordEditorControl();
            this.tb_bid = new DevExpress.XtraTab.XtraTabPage();
            this.recordBidControls1 = new RecordBidControls();
            this.tb_tracking = new DevExpress.XtraTab.XtraTabPage();
            this.recordTrackingControl1 = new RecordTrackingControl();
            this.tb_account = new DevExpress.XtraTab.XtraTabPage();
            this.recordAccountControl1 = new RecordAccountControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tc_main)).BeginInit();
            this.tc_main.SuspendLayout();
            this.tb_editor.SuspendLayout();
            this.tb_bid.SuspendLayout();
            this.tb_tracking.SuspendLayout();
            this.tb_account.SuspendLayout();
            this.SuspendLayout();
            // 
            // tc_main
            // 
            this.tc_main.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tc_main.AppearancePage.Header.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tc_main.AppearancePage.Header.Options.UseFont = true;
            this.tc_main.Location = new Point(4, 6);
            this.tc_main.LookAndFeel.SkinName = "Office 2013";
            this.tc_main.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tc_main.Name = "tc_main";
            this.tc_main.SelectedTabPage = this.tb_editor;
            this.tc_main.Size = new Size(845, 435);
            this.tc_main.TabIndex = 0;
            this.tc_main.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tb_editor,
            this.tb_bid,
            this.tb_tracking,
            this.tb_account});
            // 
            // tb_editor
            // 
            this.tb_editor.Controls.Add(this.recordEditorControl1);
            this.tb_editor.Name = "tb_editor";
            this.tb_editor.Size = new Size(843, 403);
            this.tb_editor.Text = "物料管理记录";
            // 
            // recordEditorControl1
            // 
            this.recordEditorControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.recordEditorControl1.Appearance.BackColor = Color.White;
            this.recordEditorControl1.Appearance.Options.UseBackColor = true;
            this.recordEditorControl1.Location = new Point(4, 3);
            this.recordEditorControl1.Name = "recordEditorControl1";
            this.recordEditorControl1.Size = new Size(834, 397);
            this.recordEditorControl1.TabIndex = 0;
            // 
            // tb_bid
            // 
            this.tb_bid.Controls.Add(this.recordBidControls1);
            this.tb_bid.Name = "tb_bid";
            this.tb_bid.Size = new Size(843, 403);
            this.tb_bid.Text = "竞价记录";
            // 
            // recordBidControls1
            // 
            this.recordBidControls1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.recordBidControls1.Appearance.BackColor = Color.White;
            this.recordBidControls1.Appearance.Options.UseBackColor = true;
            this.recordBidControls1.Location = new Point(3, 6);
            this.recordBidControls1.Name = "recordBidControls1";
            this.recordBidControls1.Size = new Size(837, 393);
            this.recordBidControls1.TabIndex = 0;
            // 
            // tb_tracking
            // 
            this.tb_tracking.Controls.Add(this.recordTrackingControl1);
            this.tb_tracking.Name = "tb_tracking";
            this.tb_tracking.Size = new Size(843, 403);
            this.tb_tracking.Text = "添加追踪代码记录";
            // 
            // recordTrackingControl1
            // 
            this.recordTrackingControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.recordTrackingControl1.BackColor = Color.White;
            this.recordTrackingControl1.Location = new Point(7, 3);
            this.recordTrackingControl1.Name = "recordTrackingControl1";
            this.recordTrackingControl1.Size = new Size(831, 396);
            this.recordTrackingControl1.TabIndex = 0;
            // 
            // tb_account
            // 
            this.tb_account.Controls.Add(this.recordAccountControl1);
            this.tb_account.Name = "tb_account";
            this.tb_account.Size = new Size(843, 403);
            this.tb_account.Text = "账户同步记录";
            // 
            // recordAccountControl1
            // 
            this.recordAccountControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.recordAccountControl1.Appearance.BackColor = Color.White;
            this.recordAccountControl1.Appearance.Options.UseBackColor = true;
            this.recordAccountControl1.Location = new Point(7, 3);
            this.recordAccountControl1.Name = "recordAccountControl1";
            this.recordAccountControl1.Size = new Size(831, 397);
            this.recordAccountControl1.TabIndex = 0;
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "请稍候";
            this.progressPanel.Description = "正在加载数据 ...";
            this.progressPanel.Location = new Point(302, 147);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new Size(160, 66);
            this.progressPanel.TabIndex = 4;
            // 
            // FrmAppRecord
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(855, 448);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.tc_main);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "FrmAppRecord";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "操作记录";
            this.Shown += new EventHandler(this.FrmAppRecord_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tc_main)).EndInit();
            this.tc_main.ResumeLayout(false);
            this.tb_editor.ResumeLayout(false);
            this.tb_bid.ResumeLayout(false);
            this.tb_tracking.ResumeLayout(false);
            this.tb_account.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
