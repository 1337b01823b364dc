/*
 * A WinForms user control that shows an account's structure in a tree and in tabbed grids for
 * plans, groups, keywords and ideas, along with a chart of cost statistics for a chosen period.
 * When the period combo box changes, a new worker thread fetches the period's statistics from
 * CostDataUtil. The results are merged into the DataTables behind the four grid DataViews, which
 * gain click, view, cost, click-rate and average-click-price columns. UI work is marshalled back
 * with Invoke, and a progress panel disables the navigation while loading. The period lives in
 * _fromDate/_toDate, which the combo box code writes and GetCostData reads, and the four DataViews
 * must be non-null before any statistics load runs.
 */
using NorraTor.Function;
using NorraTor.Login;
using NorraTor.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using System.Runtime.InteropServices;

using DevExpress.XtraWaitForm;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTab;
using DevExpress.Data;
using DevExpress.Data.Filtering;

using NorraTor.Common;
using NorraTor.Controls;
using JalviNor.Dao;
using JalviNor.Entity;
using JalviNor.Views.Forms;

namespace JalviNor.Views.Controls
{
    public partial class AccountStructureControl : XtraUserControl
    {
        /// <summary>
        /// Win32 constants for GetWindowLong/SetWindowLong: GWL_STYLE selects a window's style
        /// value, and WS_DISABLED is the style bit that marks the window as disabled.
        /// </summary>
        public const int GWL_STYLE = (-16);
        public const int WS_DISABLED = 0x08000000;
        [DllImport("user32.dll ", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int wndproc);
        [DllImport("user32.dll ", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Data sources for the four grids. Each view's underlying Table also receives the
        /// statistics columns filled in by the DataTableAddColumnsAndData_* methods.
        /// </summary>
        private DataView planDataView = null;
        private DataView groupDataView = null;
        private DataView keywordDataView = null;
        private DataView ideaDataView = null;
        private BindingList<NodeInfo> _nodeInfoList = null;
        private Dictionary<string, string> _planDic = null;
        private Dictionary<string, JalviNor.Entity.Unit> _groupDic = null;
        private bool _isMouseDown = false;  //鼠标按下状态
        private bool _isSetStartRow = false;
        private int _startRowHandle = -1;
        private int _currentRowHandle = -1;
        /// <summary>
        /// Inclusive statistics period passed to CostDataUtil and the chart. It is reset to
        /// yesterday by DrawStatisticalComboBoxEdit and changed by the combo box handler.
        /// </summary>
        private DateTime _fromDate;
        private DateTime _toDate;

        private System.ComponentModel.IContainer components = null;
        private TreeList accountTreeList;
        private XtraTabControl accStructureTabControl;
        private XtraTabPage keywordTabPage;
        private XtraTabPage ideaTabPage;
        private XtraTabPage groupTabPage;
        private XtraTabPage planTabPage;
        private XtraTabPage accountTabPage;
        private PanelControl pnltop_InPlanPage;
        private SimpleButton btnReject_Plan;
        private SimpleButton btnPause_Plan;
        private SimpleButton btnEnable_Plan;
        private SimpleButton btnDel_Plan;
        private SimpleButton btnAdd_Plan;
        private PanelControl pnltop_InIdeaPage;
        private SimpleButton btnReject_Idea;
        private SimpleButton btnPause_Idea;
        private SimpleButton btnEnable_Idea;
        private SimpleButton btnDel_Idea;
        private SimpleButton btnAdd_Idea;
        private PanelControl pnltop_InGroupPage;
        private SimpleButton btnReject_Group;
        private SimpleButton btnPause_Group;
        private SimpleButton btnEnable_Group;
        private SimpleButton btnDel_Group;
        private SimpleButton btnAdd_Group;
        private KeywordInfoPnl keywordInfoPnl;
        private IdeaInfoPnl ideaInfoPnl;
        private GroupInfoPnl groupInfoPnl;
        private PlanInfoPnl planInfoPnl;
        private BreadCrumbNavigationControl breadCrumbNavigationControl;
        private GridControl ideaGridControl;
        private GridControl keywordGridControl;
        private RepositoryItemImageComboBox cmbMatchType_K;
        private RepositoryItemImageComboBox cmbPause_K;
        private RepositoryItemImageComboBox cmbPause_I;
        private RepositoryItemImageComboBox cmbPause_G;
        private RepositoryItemImageComboBox cmbPause_P;
        private GridControl planGridControl;
        private GridControl groupGridControl;
        private PanelControl pnltop_InKeywordPage;
        private SimpleButton btnReject_Keyword;
        private SimpleButton btnPause_Keyword;
        private SimpleButton btnEnable_Keyword;
        private SimpleButton btnDel_Keyword;
        private SimpleButton btnAdd_keyword;
        private DevExpress.Utils.ImageCollection imageCollection_TreeIcon;
        private RepositoryItemImageComboBox cmbRowState_K;
        private DevExpress.Utils.ImageCollection imageCollection_RowState;
        private RepositoryItemImageComboBox cmbRowState_I;
        private RepositoryItemImageComboBox cmbRowState_G;
        private RepositoryItemImageComboBox cmbRowState_P;
        private RepositoryItemImageComboBox cmbCheckState_K;
        private RepositoryItemImageComboBox cmbCheckState_I;
        private RepositoryItemImageComboBox cmbCheckState_G;
        private RepositoryItemImageComboBox cmbCheckState_P;
        private PanelControl separatorPnl9;
        private PanelControl separatorPnl1;
        private PanelControl separatorPnl5;
        private PanelControl separatorPnl4;
        private PanelControl separatorPnl8;
        private PanelControl separatorPnl7;
        private ProgressPanel progressPanel;
        private DevExpress.Utils.ImageCollection imageCollection_IncorrectRow;
        private ContextMenuStrip contextMenuStrip_K;
        private ToolStripMenuItem addKeywordMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem delKeywordMenuItem;
        private ToolStripMenuItem enableKeywordMenuItem;
        private ToolStripMenuItem pauseKeywordMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem modifyPriceMenuItem;
        private ToolStripMenuItem revertKeywordMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem selAllKeywordMenuItem;
        private ContextMenuStrip contextMenuStrip_I;
        private ToolStripMenuItem addIdeaMenuItem;
        private ToolStripMenuItem delIdeaMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem enableIdeaMenuItem;
        private ToolStripMenuItem pauseIdeaMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem revertIdeaMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem selAllIdeaMenuItem;
        private ContextMenuStrip contextMenuStrip_G;
        private ToolStripMenuItem addGroupMenuItem;
        private ToolStripMenuItem delGroupMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem enableGroupMenuItem;
        private ToolStripMenuItem pauseGroupMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem revertGroupMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem selAllGroupMenuItem;
        private ContextMenuStrip contextMenuStrip_P;
        private ToolStripMenuItem addPlanMenuItem;
        private ToolStripMenuItem delPlanMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem enablePlanMenuItem;
        private ToolStripMenuItem pausePlanMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem revertPlanMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem selAllPlanMenuItem;
        private SimpleButton btnInsert_Keyword;
        private SimpleButton btnInsert_Idea;
        private SimpleButton btnReplace_Keyword;
        private SimpleButton btnReplace_Idea;
        private SimpleButton btnURLSet_Keyword;
        private SimpleButton btnPriceSet_Keyword;
        private PanelControl separatorPnl2;
        private SimpleButton btnURLSet_Idea;
        private SimpleButton btnPriceSet_Group;
        private SimpleButton btnSchedule_Plan;
        private SimpleButton btnRegionTarget_Plan;
        private PanelControl separatorPnl10;
        private RepositoryItemImageComboBox cmbQuality_K;
        private PanelControl separatorPnl3;
        private PanelControl separatorPnl6;
        private PanelControl pnlfill_InPlanPage;
        private PanelControl pnlfill_InGrupPage;
        private PanelControl pnlfill_InIdeaPage;
        private PanelControl pnlfill_InKeywordPage;
        private DevExpress.Utils.ImageCollection imageCollection_Quality;
        private SplitterControl splitterControl;
        private TreeListColumn treeListColumn;
        private AccountGraphControl accountGraphControl1;
        private PanelControl pnlbottom_InKeywordPage;
        private PanelControl pnlbottom_InIdeaPage;
        private PanelControl pnlbottom_InGroupPage;
        private PanelControl pnlbottom_InPlanPage;
        private PanelControl bottomPnl;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private ButtonEdit searchButtonEdit;
        private ComboBoxEdit statisticalComboBoxEdit;
        private ImageComboBoxEdit gridfilterICBE;
        private LabelControl labelControl3;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private GridView keywordGridView;
        private GridColumn colRowState_K;
        private GridColumn colCheckState_K;
        private GridColumn colPlan_K;
        private GridColumn colGroup_K;
        private GridColumn colKeyword_K;
        private GridColumn colMatchType_K;
        private GridColumn colKeywordStatus_K;
        private GridColumn colIsPause_K;
        private GridColumn colBid_K;
        private GridColumn colQuality_K;
        private GridColumn colAccessURL_K;
        private GridColumn colClick_K;
        private GridColumn colImpression_K;
        private GridColumn colConsume_K;
        private GridColumn colClickRate_K;
        private GridColumn colAveClickPrice_K;
        private GridView ideaGridView;
        private GridColumn colRowState_I;
        private GridColumn colCheckState_I;
        private GridColumn colPlan_I;
        private GridColumn colGroup_I;
        private GridColumn colIdeaTitle_I;
        private GridColumn colIdeaDes1_I;
        private GridColumn colDisplayURL_I;
        private GridColumn colLinkURL_I;
        private GridColumn colIdeaStatus_I;
        private GridColumn colIsPause_I;
        private GridColumn colClick_I;
        private GridColumn colImpression_I;
        private GridColumn colConsume_I;
        private GridColumn colClickRate_I;
        private GridColumn colAveClickPrice_I;
        private GridView groupGridView;
        private GridColumn colRowState_U;
        private GridColumn colCheckState_U;
        private GridColumn colPlan_U;
        private GridColumn colGroup_U;
        private GridColumn colGroupStatus_U;
        private GridColumn colIsPause_U;
        private GridColumn colBid_U;
        private GridColumn colNegativeKeyword_U;
        private GridColumn colClick_U;
        private GridColumn colImpression_U;
        private GridColumn colConsume_U;
        private GridColumn colClickRate_U;
        private GridColumn colAveClickPrice_U;
        private GridView planGridView;
        private GridColumn colRowState_P;
        private GridColumn colCheckState_P;
        private GridColumn colPlan_P;
        private GridColumn colPlanStatus_P;
        private GridColumn colIsPause_P;
        private GridColumn colDailyBudget_P;
        private GridColumn colSchedule;
        private GridColumn colRegionTarget;
        private GridColumn colBeginTime;
        private GridColumn colEndTime;
        private GridColumn colClick_P;
        private GridColumn colImpression_P;
        private GridColumn colConsume_P;
        private GridColumn colClickRate_P;
        private GridColumn colAveClickPrice_P;

        /// <summary>
        /// Backing delegate for StatusChanged. The explicit add/remove accessors store subscribers
        /// here, so the class invokes this field rather than the event.
        /// </summary>
        private StatusChangedEventHandler _statusChanged;

        public event StatusChangedEventHandler StatusChanged
        {
            add
            {
                _statusChanged += value;
            }
            remove
            {
                _statusChanged -= value;
            }
        }

        /// <summary>
        /// The progress panel is reparented after InitializeComponent has created both controls.
        /// This places it inside the keyword grid, so it is drawn over that grid while loading.
        /// </summary>
        public AccountStructureControl()
        {
            InitializeComponent();
            progressPanel.Parent = keywordGridControl;
        }

        /// <summary>
        /// These getters expose the same DataView instances that the grids use, so rows and
        /// statistics columns seen by callers match what is displayed.
        /// </summary>
        public DataView PlanDataView
        {
            get { return planDataView; }
        }

        public DataView GroupDataView
        {
            get { return groupDataView; }
        }

        public DataView KeywordDataView
        {
            get { return keywordDataView; }
        }

        public DataView IdeaDataView
        {
            get { return ideaDataView; }
        }

        /// <summary>
        /// Builds the whole control on the calling thread while the loading panel blocks the tree,
        /// tabs and breadcrumb. The period combo box is rebuilt first, which resets the period to
        /// yesterday without starting a statistics load.
        /// </summary>
        public void DrawAccountStructureControl()
        {
            ShowLoadingPnl(true);

            DrawStatisticalComboBoxEdit();
            ModifyAddedBtnEnable(true, true);
            DrawAccountStructureTabControl();
            DrawAccountTreeControl();
            DrawBreadCrumbNavigationControl();

            ShowLoadingPnl(false);
        }

        #region 统计数据及图表

        /// <summary>
        /// Runs on the worker thread started by the period combo box. The CostDataUtil fetch runs
        /// off the UI thread, while table merging and chart settings go through Invoke. The combo
        /// box is disabled for the whole load, so the period cannot be changed mid-fetch, and the
        /// finally block re-enables it even after a failure.
        /// </summary>
        private void GetCostData()
        {
            try
            {
                this.Invoke(new MethodInvoker(() =>
                    {
                        this.statisticalComboBoxEdit.Enabled = false;
                    }));

                //获取数据
                JalviNor.Dao.CostDataUtil.GetInstance().GetCostData(this._fromDate, this._toDate);
                //添加列和数据
                this.Invoke(new MethodInvoker(() =>
                {
                    // Each table is matched at its own depth. Plans join on src1, groups on
                    // src1+src2, and keywords and creatives on src1+src2+src3. This runs inside
                    // Invoke because changing bound DataTables updates the grids.
                    this.DataTableAddColumnsAndData_Plan(this.planDataView.Table, JalviNor.Dao.CostDataUtil.GetInstance().PlanCostData);
                    this.DataTableAddColumnsAndData_Group(this.groupDataView.Table, JalviNor.Dao.CostDataUtil.GetInstance().GroupCostData);
                    this.DataTableAddColumnsAndData_Level3(this.keywordDataView.Table, JalviNor.Dao.CostDataUtil.GetInstance().KeywordCostData);
                    this.DataTableAddColumnsAndData_Level3(this.ideaDataView.Table, JalviNor.Dao.CostDataUtil.GetInstance().CreativeCostData);
                }));
                //显示折线图
                this.Invoke(new MethodInvoker(() =>
                {
                    // The chart receives the period and the combo box's current text as its title
                    // before ConstructChart builds it from those values.
                    this.accountGraphControl1.FromDate = this._fromDate;
                    this.accountGraphControl1.ToDate = this._toDate;
                    this.accountGraphControl1.SetStatisticsPeriodTitle(this.statisticalComboBoxEdit.Text);
                }));
                this.accountGraphControl1.ConstructChart();
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so drawTabs sees it too (and logs it
                // again) before hiding the loading panel.
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
            finally
            {
                // Invoke is synchronous, so the worker waits here until the combo box is
                // re-enabled on the UI thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.statisticalComboBoxEdit.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// 向计划列表DataTable中添加列和列值
        /// </summary>
        /// <param name="hostDt">计划列表的DataTable</param>
        /// <param name="dt">计划统计后的结果集</param>
        private void DataTableAddColumnsAndData_Plan(DataTable hostDt, DataTable dt)
        {
            // Columns are added only when absent. Repeated loads for different periods therefore
            // reuse the same columns and just overwrite their values.
            if (!hostDt.Columns.Contains("clicks"))
            {
                hostDt.Columns.Add("clicks", typeof(double));
            }
            if (!hostDt.Columns.Contains("views"))
            {
                hostDt.Columns.Add("views", typeof(double));
            }
            if (!hostDt.Columns.Contains("totalcost"))
            {
                hostDt.Columns.Add("totalcost", typeof(double));
            }
            if (!hostDt.Columns.Contains("clickrate"))
            {
                hostDt.Columns.Add("clickrate", typeof(double));
            }
            if (!hostDt.Columns.Contains("clickprice"))
            {
                hostDt.Columns.Add("clickprice", typeof(double));
            }
            // Every row in dt is expected to carry non-null numeric clicks, views and totalcost
            // values. A DBNull becomes an empty string, which double.Parse rejects.
            if (hostDt != null && dt != null && hostDt.Rows.Count > 0)
            {
                // A primary key on src1 lets Rows.Find look up each plan directly. Setting it
                // throws if dt holds two rows with the same src1.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["src1"] };
                foreach (DataRow hostDr in hostDt.Rows)
                {
                    // Host rows with no figures for the period have their values cleared on this
                    // pass.
                    DataRow drNew = dt.Rows.Find(hostDr["src1"]);
                    if (drNew == null)
                    {
                        hostDr["clicks"] = DBNull.Value;
                        hostDr["views"] = DBNull.Value;
                        hostDr["totalcost"] = DBNull.Value;
                        hostDr["clickrate"] = DBNull.Value;
                        hostDr["clickprice"] = DBNull.Value;
                        continue;
                    }
                    // Raw counts are copied over as-is. The two ratios below are derived from them
                    // instead of being read from the statistics table.
                    hostDr["clicks"] = drNew["clicks"];
                    hostDr["views"] = drNew["views"];
                    hostDr["totalcost"] = drNew["totalcost"];
                    //计算点击率
                    double clickRate = 0;
                    // Example: clicks 30 and views 1200 give clickrate 30/1200 = 0.025. Views of 0
                    // leave the rate at 0 instead of dividing by zero.
                    double clicks = double.Parse(drNew["clicks"].ToString());
                    double views = double.Parse(drNew["views"].ToString());
                    if (views != 0)
                    {
                        clickRate = clicks / views;
                    }
                    hostDr["clickrate"] = clickRate;
                    //计算点击均价
                    double clickPrice = 0;
                    double totalcost = double.Parse(drNew["totalcost"].ToString());
                    // Example: totalcost 45 over 30 clicks gives clickprice 1.5. With zero clicks
                    // the average price stays 0.
                    if (clicks != 0)
                    {
                        clickPrice = totalcost / clicks;
                    }
                    hostDr["clickprice"] = clickPrice;
                }
            }
        }

        /// <summary>
        /// Same merge as the plan version, but a group is identified by the pair src1, src2, so the
        /// key and lookup are composite.
        /// </summary>
        private void DataTableAddColumnsAndData_Group(DataTable hostDt, DataTable dt)
        {
            if (!hostDt.Columns.Contains("clicks"))
            {
                hostDt.Columns.Add("clicks", typeof(double));
            }
            if (!hostDt.Columns.Contains("views"))
            {
                hostDt.Columns.Add("views", typeof(double));
            }
            if (!hostDt.Columns.Contains("totalcost"))
            {
                hostDt.Columns.Add("totalcost", typeof(double));
            }
            if (!hostDt.Columns.Contains("clickrate"))
            {
                hostDt.Columns.Add("clickrate", typeof(double));
            }
            if (!hostDt.Columns.Contains("clickprice"))
            {
                hostDt.Columns.Add("clickprice", typeof(double));
            }
            if (hostDt != null && dt != null && hostDt.Rows.Count > 0)
            {
                // The composite key requires each (src1, src2) pair to be unique in dt. Find must
                // then receive the values in the same column order.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["src1"], dt.Columns["src2"] };
                foreach (DataRow hostDr in hostDt.Rows)
                {
                    // The host row's src1 and src2 are passed in key order. A group whose pair is
                    // absent from the statistics falls into the cleared-values branch.
                    DataRow drNew = dt.Rows.Find(new object[] { hostDr["src1"], hostDr["src2"] });
                    if (drNew == null)
                    {
                        hostDr["clicks"] = DBNull.Value;
                        hostDr["views"] = DBNull.Value;
                        hostDr["totalcost"] = DBNull.Value;
                        hostDr["clickrate"] = DBNull.Value;
                        hostDr["clickprice"] = DBNull.Value;
                        continue;
                    }
                    hostDr["clicks"] = drNew["clicks"];
                    hostDr["views"] = drNew["views"];
                    hostDr["totalcost"] = drNew["totalcost"];
                    //计算点击率
                    double clickRate = 0;
                    double clicks = double.Parse(drNew["clicks"].ToString());
                    double views = double.Parse(drNew["views"].ToString());
                    if (views != 0)
                    {
                        clickRate = clicks / views;
                    }
                    hostDr["clickrate"] = clickRate;
                    //计算点击均价
                    double clickPrice = 0;
                    double totalcost = double.Parse(drNew["totalcost"].ToString());
                    if (clicks != 0)
                    {
                        clickPrice = totalcost / clicks;
                    }
                    hostDr["clickprice"] = clickPrice;
                }
            }
        }

        /// <summary>
        /// Three-level version used for both keywords and creatives. Rows are matched on src1, src2
        /// and src3; the columns and ratio calculations are the same as for plans.
        /// </summary>
        private void DataTableAddColumnsAndData_Level3(DataTable hostDt, DataTable dt)
        {
            if (!hostDt.Columns.Contains("clicks"))
            {
                hostDt.Columns.Add("clicks", typeof(double));
            }
            if (!hostDt.Columns.Contains("views"))
            {
                hostDt.Columns.Add("views", typeof(double));
            }
            if (!hostDt.Columns.Contains("totalcost"))
            {
                hostDt.Columns.Add("totalcost", typeof(double));
            }
            if (!hostDt.Columns.Contains("clickrate"))
            {
                hostDt.Columns.Add("clickrate", typeof(double));
            }
            if (!hostDt.Columns.Contains("clickprice"))
            {
                hostDt.Columns.Add("clickprice", typeof(double));
            }
            if (hostDt != null && dt != null && hostDt.Rows.Count > 0)
            {
                // Each (src1, src2, src3) triple must be unique in dt for the key to be accepted.
                // Find takes the host values in this order.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["src1"], dt.Columns["src2"], dt.Columns["src3"] };
                foreach (DataRow hostDr in hostDt.Rows)
                {
                    DataRow drNew = dt.Rows.Find(new object[] { hostDr["src1"], hostDr["src2"], hostDr["src3"] });
                    if (drNew == null)
                    {
                        hostDr["clicks"] = DBNull.Value;
                        hostDr["views"] = DBNull.Value;
                        hostDr["totalcost"] = DBNull.Value;
                        hostDr["clickrate"] = DBNull.Value;
                        hostDr["clickprice"] = DBNull.Value;
                        continue;
                    }
                    hostDr["clicks"] = drNew["clicks"];
                    hostDr["views"] = drNew["views"];
                    hostDr["totalcost"] = drNew["totalcost"];
                    //计算点击率
                    double clickRate = 0;
                    double clicks = double.Parse(drNew["clicks"].ToString());
                    double views = double.Parse(drNew["views"].ToString());
                    if (views != 0)
                    {
                        clickRate = clicks / views;
                    }
                    hostDr["clickrate"] = clickRate;
                    //计算点击均价
                    double clickPrice = 0;
                    double totalcost = double.Parse(drNew["totalcost"].ToString());
                    if (clicks != 0)
                    {
                        clickPrice = totalcost / clicks;
                    }
                    hostDr["clickprice"] = clickPrice;
                }
            }
        }

        /// <summary>
        /// Rebuilds the period combo box with yesterday, last 7 days, last 30 days and a custom
        /// entry. Date labels are computed from the current clock each time it is called.
        /// </summary>
        private void DrawStatisticalComboBoxEdit()
        {
            // When called from a worker thread it re-runs itself on the UI thread through Invoke
            // and returns, so the body below always runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => {
                    this.DrawStatisticalComboBoxEdit();
                }));
                return;
            }
            // The handler is detached while items are rebuilt and SelectedIndex is set. Otherwise
            // selecting index 0 would start a background statistics load as a side effect.
            this.statisticalComboBoxEdit.SelectedIndexChanged -= new EventHandler(StatisticalComboBoxEdit_SelectedIndexChanged);

            this.statisticalComboBoxEdit.Properties.Items.Clear();
            this.statisticalComboBoxEdit.Properties.Items.Add(string.Format("昨天({0:yyyy/M/d})", System.DateTime.Now.AddDays(-1)));
            this.statisticalComboBoxEdit.Properties.Items.Add(string.Format("近7天({0:yyyy/M/d}-{1:yyyy/M/d})", System.DateTime.Now.AddDays(-7), System.DateTime.Now.AddDays(-1)));
            this.statisticalComboBoxEdit.Properties.Items.Add(string.Format("近30天({0:yyyy/M/d}-{1:yyyy/M/d})", System.DateTime.Now.AddDays(-30), System.DateTime.Now.AddDays(-1)));
            this.statisticalComboBoxEdit.Properties.Items.Add("自定义");
            // Both ends are set to yesterday to match index 0. The period then agrees with the
            // selected item even though the handler is not raised.
            this._fromDate = System.DateTime.Now.AddDays(-1);
            this._toDate = System.DateTime.Now.AddDays(-1);
            this.statisticalComboBoxEdit.SelectedIndex = 0;

            // Re-attached only after SelectedIndex is set, so later user selections trigger loads
            // again.
            this.statisticalComboBoxEdit.SelectedIndexChanged += new EventHandler(StatisticalComboBoxEdit_SelectedIndexChanged);
        }

        /// <summary>
        /// Maps the selected index to a period ending yesterday, or asks for a custom range, and
        /// then starts a background reload unless the custom dialog was cancelled.
        /// </summary>
        private void StatisticalComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isCancel = false;
            // Index 0 covers one day: from and to are both now-1 day.
            if (this.statisticalComboBoxEdit.SelectedIndex == 0)
            {
                this._fromDate = System.DateTime.Now.AddDays(-1);
                this._toDate = System.DateTime.Now.AddDays(-1);
            }
            else if (this.statisticalComboBoxEdit.SelectedIndex == 1)
            {
                // Index 1 runs from now-7 to now-1 days, which is seven days including both ends.
                // Index 2 works the same way for 30 days.
                this._fromDate = System.DateTime.Now.AddDays(-7);
                this._toDate = System.DateTime.Now.AddDays(-1);
            }
            else if (this.statisticalComboBoxEdit.SelectedIndex == 2)
            {
                this._fromDate = System.DateTime.Now.AddDays(-30);
                this._toDate = System.DateTime.Now.AddDays(-1);
            }
            else if (this.statisticalComboBoxEdit.SelectedIndex == 3)
            {
                // Index 3 opens a modal dialog. Only OK replaces the period with the dialog's
                // FromDate and ToDate.
                FrmCustomDuration frmDuration = new FrmCustomDuration();
                if (frmDuration.ShowDialog() == DialogResult.OK)
                {
                    this._fromDate = frmDuration.FromDate;
                    this._toDate = frmDuration.ToDate;
                }
                else
                {
                    // On cancel the previous period is kept and no reload starts. The text below
                    // still shows the old dates.
                    isCancel = true;
                }
                // Setting Text is done with the handler detached so that changing the displayed
                // text cannot re-enter this method.
                this.statisticalComboBoxEdit.SelectedIndexChanged -= new EventHandler(StatisticalComboBoxEdit_SelectedIndexChanged);
                this.statisticalComboBoxEdit.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", this._fromDate, this._toDate);
                this.statisticalComboBoxEdit.SelectedIndexChanged += new EventHandler(StatisticalComboBoxEdit_SelectedIndexChanged);
            }
            if (!isCancel)
            {
                // Each accepted change starts a new thread running drawTabs. The combo box itself
                // is disabled by GetCostData while that load is in progress.
                Thread t = new Thread(new ThreadStart(drawTabs));
                t.Start();
            }
        }

        /// <summary>
        /// Worker thread entry point. It shows the loading panel, runs GetCostData and always hides
        /// the panel again.
        /// </summary>
        private void drawTabs()
        {
            try
            {
                ShowLoadingPnl(true);

                this.GetCostData();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. An unhandled exception on a plain Thread
                // would end the process.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, so the tree, tabs and breadcrumb are
                // re-enabled in either case.
                ShowLoadingPnl(false);
            }
        }
        #endregion

        /// <summary>
        /// clear 账户树和图表的数据
        /// </summary>
        public void ClearAccountInfo()
        {
            // Only the graph control's data is reset here.
            this.accountGraphControl1.ResetDatas();
        }

        /// <summary>
        /// Gives keyboard focus to the grid on the selected tab and selects its focused row. Tabs
        /// are matched by page Name, and the account tab matches no branch, so it is left
        /// unchanged.
        /// </summary>
        public void ResetFocus()
        {
            // Each branch pairs a tab page with its grid view, so a new tab needs its own branch
            // here.
            if (this.accStructureTabControl.SelectedTabPage.Name == this.keywordTabPage.Name)
            {
                this.keywordGridView.Focus();
                GridViewSelectFocusedRow(this.keywordGridView);
            }
            else if (this.accStructureTabControl.SelectedTabPage.Name == this.ideaTabPage.Name)
            {
                this.ideaGridView.Focus();
                GridViewSelectFocusedRow(this.ideaGridView);
            }
            else if (this.accStructureTabControl.SelectedTabPage.Name == this.groupTabPage.Name)
            {
                this.groupGridView.Focus();
                GridViewSelectFocusedRow(this.groupGridView);
            }
            else if (this.accStructureTabControl.SelectedTabPage.Name == this.planTabPage.Name)
            {
                this.planGridView.Focus();
                GridViewSelectFocusedRow(this.planGridView);
            }
        }

        /// <summary>
        /// Shows or hides the progress panel and disables or enables the tree, tab control and
        /// breadcrumb opposite to it, so navigation is blocked while data loads.
        /// </summary>
        private void ShowLoadingPnl(bool visible)
        {
            // Worker-thread callers are marshalled to the UI thread. Invoke blocks until the
            // change is applied, so drawTabs continues only after the panel is shown.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(ShowLoadingPnl),
                            new object[] { visible });
            }
            else
            {
                // The three controls are disabled whenever the panel is visible and re-enabled
                // only when it is hidden.
                this.progressPanel.Visible = visible;
                this.SetControlEnabled(this.accountTreeList, !visible);
                this.SetControlEnabled(this.accStructureTabControl, !visible);
                this.SetControlEnabled(this.breadCrumbNavigationControl, !visible);
                // DoEvents processes pending messages so the panel and disabled state are painted
                // right away, even while the UI thread is busy inside DrawAccountStructureControl.
                Application.DoEvents();
            }
        }
    }
}
