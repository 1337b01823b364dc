/*
 * Hosts the seven grid tabs (plan, unit, keyword, creative, sublink, image, phone) and an
 * account-graph tab, and keeps them in step with a global set of DataTables held by the
 * BaseGlobalData singleton. The expected order is MediaChanged to load the graph control, then
 * Init, which builds the tables, merges cost data, binds each grid and labels each tab with its
 * row count and an error icon. After that, tree selections arrive through DataFilter, searches
 * through DataFind, and edits, deletes and renames elsewhere through DeleteDataRowsByFilter and
 * RefreshDataByColName. Changes made in the grids go back out through NodeInfoChanged,
 * FocusedNodeChangedEvent, Keyword_Idea_InfoChanged and Loading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NorraTor.Function;
using TeltaLix;
using JaldaTix.Controls;
using AGViewer;
using DevExpress.XtraTreeList.Nodes;
using AGBaseEntity;
using JaldaTix;
using AGBaseDao.Utils;
using JaldaTix.AGEvents;
using AGEvents = JaldaTix.AGEvents;

namespace AGViewer
{
    /// <summary>
    /// EditManageControl 是待优化数据查看页的UserControl类
    /// </summary>
    public partial class EditManageControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set once the one-time setup in Init has run, so EventBinding never subscribes its
        /// handlers twice; doubled handlers would fire every forwarded event twice.
        /// </summary>
        private bool _init = false;
        /// <summary>
        /// Stays null until MediaChanged loads it; FromDate, ToDate, Clear and RefreshAccountInfo
        /// all check for null, and while it is null the date setters throw their value away.
        /// </summary>
        private JaldaTix.Interface.IAccountGraphControl accGraphControl = null;


        /// <summary>
        /// Creates the child controls only. The designer code also wires each grid's InfoChanged to
        /// its tab-label handler; the remaining wiring waits for the first Init.
        /// </summary>
        public EditManageControl()
        {
            InitializeComponent();    
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        public void Init(DateTime fromDate, DateTime toDate)
        {
            // Every call rebuilds the tables and rebinds the grids, while the block below runs
            // only on the first call.
            CLLog.Info("函数调用：EditManageControl.Init");

            if (!_init)
            {
                // Hooks forwarding handlers onto the grids; guarded by _init so repeated Init
                // calls do not stack subscriptions.
                EventBinding();
                InitLowestEditId();
                
                _init = true;
            }

            // Must run before DataBinding, because the grids bind to the tables that this call
            // places on the global singleton.
            InitDataSource(fromDate, toDate);

            // Does nothing if MediaChanged has not yet created the graph control.
            RefreshAccountInfo();
            DataBinding();
        }

        /// <summary>
        /// Rebuilds everything that depends on the current media: each grid gets its own
        /// MediaChanged, and the account-graph control is swapped for the type named in the media's
        /// AccountGraphSetting.
        /// </summary>
        public void MediaChanged()
        {
            // When called from a worker thread, it re-enters itself on the UI thread with a
            // blocking Invoke, then returns so the body runs only once.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.MediaChanged();
                }));

                return;
            }

            CLLog.Info("函数调用：EditManageControl.MediaChanged");

            this.planViewControl.MediaChanged();
            this.unitViewControl.MediaChanged();

            this.keywordViewControl.MediaChanged();
            this.creativeViewControl.MediaChanged();

            this.sublinkViewControl.MediaChanged();
            this.imageViewControl.MediaChanged();
            this.phoneViewControl.MediaChanged();

            // Takes the previous graph control off the account tab before a new one is loaded, so
            // the tab never holds two of them.
            this.accTabPage.Controls.Remove(this.accGraphControl as Control);

            var setting = BaseGlobalData.GetInstance().CurrentSEInfo.AccountGraphSetting;
            // Loads the assembly from the configured path and creates the named type; the second
            // argument makes the type-name lookup ignore case. If the type does not implement
            // IAccountGraphControl, the cast yields null and the account tab stays empty.
            this.accGraphControl = System.Reflection.Assembly.LoadFrom(setting.AssemblyName).
                CreateInstance(setting.InstanceName, true) as JaldaTix.Interface.IAccountGraphControl;
            if (this.accGraphControl != null)
            {
                this.accGraphControl.BackColor = System.Drawing.Color.White;
                this.accGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
                this.accTabPage.Controls.Add(this.accGraphControl as Control);
            }
        }

        /// <summary>
        /// 加载账户数据
        /// </summary>
        private void InitDataSource(DateTime fromDate, DateTime toDate)
        {
            // The constructor supplies empty table schemas for the current account; each one is
            // stored on the global singleton, where the grids and the cost utility pick it up.
            AccountDataConstructor dataCon = new AccountDataConstructor(BaseGlobalData.GetInstance().CurrentAccountInfo);
            //此时，表并没有送数据进去。只是创建了表结构
            BaseGlobalData.GetInstance().PlanTable = dataCon.Plandt;
            BaseGlobalData.GetInstance().UnitTable = dataCon.Unitdt;
            BaseGlobalData.GetInstance().KeywordTable = dataCon.Keyworddt;
            BaseGlobalData.GetInstance().CreativeTable = dataCon.Creativedt;
            BaseGlobalData.GetInstance().SublinkTable = dataCon.Sublinkdt;
            BaseGlobalData.GetInstance().ImageTable = dataCon.Imagedt;
            BaseGlobalData.GetInstance().PhoneTable = dataCon.Phonedt;

            // The cost utility is chosen by the current account's SE value, and it is given the
            // account before any call that fetches or checks data.
            TeltaLix.Interface.ICostDataDownload util = AppCommonSettingsHelper.GetInstance().GetCostDataUtil(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);
            util.AccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo;
            // Both dates equal to DateTime.MinValue mean "use the most recent period".
            // GetLatestCostData then fills fromDate and toDate by ref; otherwise the range passed
            // in is checked as it is.
            if (fromDate == DateTime.MinValue
                && toDate == DateTime.MinValue)
            {
                util.GetLatestCostData(ref fromDate, ref toDate);//提前下载好消费数据，如果下载消费成功，则会更新账户消费缓存；不成功，则用以前的缓存消费数据。
            }
            else
            {
                util.IsContainsCostData(fromDate, toDate);
            }

            CLLog.Error(string.Format("最近下载的消费时间段：{0:yyyy/MM/dd}-{1:yyyy/MM/dd}", fromDate, toDate));
            // These setters forward to the graph control, so the range is kept only if
            // MediaChanged has already created one.
            this.FromDate = fromDate;
            this.ToDate = toDate;

            //两个dt合并     
            util.PlanDataTableAddCostData(BaseGlobalData.GetInstance().PlanTable);
            // Cost figures are merged into the plan, unit, keyword, creative and sublink tables
            // only; the image and phone tables get no cost data here.
            util.UnitDataTableAddCostData(BaseGlobalData.GetInstance().UnitTable);
            util.KeywordDataTableAddCostData(BaseGlobalData.GetInstance().KeywordTable);
            util.IdeaDataTableAddCostData(BaseGlobalData.GetInstance().CreativeTable);
            util.SublinkDataTableAddCostData(BaseGlobalData.GetInstance().SublinkTable);
        }

        /// <summary>
        /// 初始化用户目前最新的编辑ID
        /// </summary>
        private void InitLowestEditId()
        {
            // A failure is logged and swallowed, so Init carries on and CurLowestID keeps whatever
            // value it had before.
            try
            {
                CommonDaoUtil dao = CommonDaoUtil.GetInstance();
                // Computed over the whole AccountList, not just the current account.
                BaseGlobalData.GetInstance().CurLowestID = dao.GetLowestEditId_360(BaseGlobalData.GetInstance().AccountList);

                CLLog.Error("BaseGlobalData.CurLowestID=" + BaseGlobalData.GetInstance().CurLowestID);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #region 功能

        /// <summary>
        /// keyword和creative修改了数据之后，给外部用
        /// </summary>
        public event AGEvents.NoArgsEvent Keyword_Idea_InfoChanged;
        /// <summary>
        /// Raises Keyword_Idea_InfoChanged with no arguments. Only the keyword and creative tab
        /// handlers call it, so plan, unit and extension changes never reach that event.
        /// </summary>
        private void Level34InfoChanged()
        {
            if(this.Keyword_Idea_InfoChanged != null)
                this.Keyword_Idea_InfoChanged();
        }

        /// <summary>
        /// Binds every grid to its table, then runs each tab handler so the tab labels and error
        /// icons match the freshly bound data.
        /// </summary>
        private void DataBinding()
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.DataBinding();
                }));

                return;
            }

            this.planViewControl.DataBinding();
            this.unitViewControl.DataBinding();
            this.keywordViewControl.DataBinding();
            this.creativeViewControl.DataBinding();
            this.sublinkViewControl.DataBinding();
            this.imageViewControl.DataBinding();
            this.phoneViewControl.DataBinding();

            //然后设置TabPage名称
            this.planViewControl_InfoChanged(null);
            this.unitViewControl_InfoChanged(null);
            this.keywordViewControl_InfoChanged(null);
            this.creativeViewControl_InfoChanged(null);
            this.sublinkViewControl_InfoChanged(null);
            this.imageViewControl_InfoChanged(null);
            this.phoneViewControl_InfoChanged(null);
        }

        /// <summary>
        /// Empties every shared table and then sets it to null, so a later Init must rebuild the
        /// tables before the grids are bound again.
        /// </summary>
        public void Clear()
        {
            //表格数据必须清空
            BaseGlobalData global = BaseGlobalData.GetInstance();
            if (global.PlanTable != null)
            {
                global.PlanTable.Clear();
            }
            global.PlanTable = null;
            if (global.UnitTable != null)
            {
                global.UnitTable.Clear();
            }
            global.UnitTable = null;
            if (global.KeywordTable != null)
            {
                global.KeywordTable.Clear();
            }
            global.KeywordTable = null;
            if (global.CreativeTable != null)
            {
                global.CreativeTable.Clear();
            }
            global.CreativeTable = null;
            if (global.SublinkTable != null)
            {
                global.SublinkTable.Clear();
            }
            global.SublinkTable = null;
            if (global.ImageTable != null)
            {
                global.ImageTable.Clear();
            }
            global.ImageTable = null;
            if (global.PhoneTable != null)
            {
                global.PhoneTable.Clear();
            }
            global.PhoneTable = null;


            //清空各个控件的数据DS
            this.planViewControl.Clear();
            // The grids are cleared after the tables are released; the graph control is cleared
            // too, but only if it was ever loaded.
            this.unitViewControl.Clear();
            this.keywordViewControl.Clear();
            this.creativeViewControl.Clear();
            this.sublinkViewControl.Clear();
            this.imageViewControl.Clear();
            this.phoneViewControl.Clear();

            if (this.accGraphControl != null)
            {
                this.accGraphControl.Clear();
            }
        }

        /// <summary>
        /// Zeroes the click, view, cost, click-rate and click-price figures for both PC and mobile
        /// in all seven tables, without dropping any rows.
        /// </summary>
        public void ClearedCostData()
        {
            BaseGlobalData global = BaseGlobalData.GetInstance();

            ClearedCostData(global.PlanTable);
            ClearedCostData(global.UnitTable);
            ClearedCostData(global.KeywordTable);
            ClearedCostData(global.CreativeTable);
            ClearedCostData(global.SublinkTable);
            ClearedCostData(global.ImageTable);
            ClearedCostData(global.PhoneTable);
        }

        private void ClearedCostData(DataTable dt)
        {
            // Null or empty tables are skipped, so this is safe to call after Clear, when every
            // table is null.
            if (dt == null || dt.Rows.Count == 0) { return; }

            int rowCount = dt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = dt.Rows[i];
                // Each column is checked first because the tables have different schemas. For
                // example, a row with clicks_pc = 12 and views_mobile = 300 ends with both at 0,
                // and a table with no mobile columns changes only its PC values.
                if (dt.Columns.Contains("clicks_pc")) { dr["clicks_pc"] = 0; }
                if (dt.Columns.Contains("views_pc")) { dr["views_pc"] = 0; }
                if (dt.Columns.Contains("totalcost_pc")) { dr["totalcost_pc"] = 0; }
                if (dt.Columns.Contains("clickrate_pc")) { dr["clickrate_pc"] = 0; }
                if (dt.Columns.Contains("clickprice_pc")) { dr["clickprice_pc"] = 0; }

                if (dt.Columns.Contains("clicks_mobile")) { dr["clicks_mobile"] = 0; }
                if (dt.Columns.Contains("views_mobile")) { dr["views_mobile"] = 0; }
                if (dt.Columns.Contains("totalcost_mobile")) { dr["totalcost_mobile"] = 0; }
                if (dt.Columns.Contains("clickrate_mobile")) { dr["clickrate_mobile"] = 0; }
                if (dt.Columns.Contains("clickprice_mobile")) { dr["clickprice_mobile"] = 0; }
            }
        }

        /// <summary>
        /// Raised with true when a long operation starts and false when it ends; the grids'
        /// ControlLoading events are passed through to it.
        /// </summary>
        public event JaldaTix.AGEvents.OnLockedEventHandler Loading;
        private void OnLoading(bool locked)
        {
            if (this.Loading != null)
                this.Loading(locked);
        }

        #endregion

        #region 监听链表和viewControl传来的消息

        /// <summary>
        /// 过滤Grid数据
        /// </summary>
        /// <param name="focusedNode"></param>
        /// <param name="materialsType"></param>
        public void DataFilter(TreeListNode focusedNode, string materialsType)
        {
            // Re-enters on the UI thread like MediaChanged. focusedNode is dereferenced, so it
            // must not be null.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.DataFilter(focusedNode, materialsType);
                }));

                return;
            }

            string planFilter = null;
            string unitFilter = null;
            string keywordFilter = null;
            string creativeFilter = null;
            string sublinkFilter = null;
            string imageFilter = null;
            string phoneFilter = null;

            // Level 1 filters every tab by src1. For NodeId 7 each tab gets "src1 = 7". The values
            // go into the filter as raw text, so they must be numeric for the expression to parse.
            if (focusedNode.Level == 1)
            {
                string nodeFilter = string.Format("src1 = {0}", focusedNode.GetValue("NodeId"));
                phoneFilter = nodeFilter;
                imageFilter = nodeFilter;
                sublinkFilter = nodeFilter;
                creativeFilter = nodeFilter;
                keywordFilter = nodeFilter;
                unitFilter = nodeFilter;
                planFilter = nodeFilter;
            }
            else if (focusedNode.Level == 2)
            {
                planFilter = string.Format("src1 = {0}", focusedNode.GetValue("ParentId"));

                string nodeFilter = string.Format("src1 = {0} and src2 = {1}",
                    focusedNode.GetValue("ParentId"),
                    focusedNode.GetValue("NodeId"));
                phoneFilter = nodeFilter;
                imageFilter = nodeFilter;
                sublinkFilter = nodeFilter;
                creativeFilter = nodeFilter;
                keywordFilter = nodeFilter;
                unitFilter = nodeFilter;
            }

            // Any other level leaves the node filters null, so only the materials condition
            // applies; if that is null too, the grids are left unfiltered. For example, level 2
            // with "incorrect" gives "src1 = 7 and src2 = 42 and CheckState = 1".
            planFilter = AddMaterialsFilter(planFilter, materialsType);
            unitFilter = AddMaterialsFilter(unitFilter, materialsType);
            keywordFilter = AddMaterialsFilter(keywordFilter, materialsType);
            creativeFilter = AddMaterialsFilter(creativeFilter, materialsType);
            sublinkFilter = AddMaterialsFilter(sublinkFilter, materialsType);
            imageFilter = AddMaterialsFilter(imageFilter, materialsType);
            phoneFilter = AddMaterialsFilter(phoneFilter, materialsType);

            // Each helper applies its filter, refreshes its grid and then updates its tab label,
            // so the tab counts follow the new filter.
            PlanViewControlFilter(planFilter);
            UnitViewControlFilter(unitFilter);
            KeywordViewControlFilter(keywordFilter);
            CreativeViewControlFilter(creativeFilter);
            SublinkViewControlFilter(sublinkFilter);
            ImageViewControlFilter(imageFilter);
            PhoneViewControlFilter(phoneFilter);
        }

        /// <summary>
        /// 搜索：runs the text as the quick find of every tab that has one (all but the image
        /// tab), then refreshes the tabs' counts and error icons.
        /// </summary>
        public void DataFind(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.DataFind(text);
                }));

                return;
            }

            this.planViewControl.Find(text);
            this.unitViewControl.Find(text);
            this.keywordViewControl.Find(text);
            this.creativeViewControl.Find(text);
            this.sublinkViewControl.Find(text);
            // The image tab has no search; the shared refresh below recounts all seven tabs, but
            // it does not raise Keyword_Idea_InfoChanged.
            this.phoneViewControl.Find(text);
            this.RefreshAllTabsDataCount();
        }

        /// <summary>
        /// Turns the materials type into a row-filter condition: "incorrect" selects rows with
        /// CheckState 1, "modified" selects rows whose RowState is set, and "pc" and "mobile"
        /// select device 0 and 1. Any other value, including null, adds nothing and returns the
        /// filter unchanged.
        /// </summary>
        private string AddMaterialsFilter(string filter, string materialsType)
        {
            string materialsFilter = null;
            if (materialsType == "incorrect")
            {
                materialsFilter = "CheckState = 1";
            }
            else if (materialsType == "modified")
            {
                materialsFilter = "RowState is not null";
            }
            else if (materialsType == "pc")
            {
                materialsFilter = "device = 0";
            }
            else if (materialsType == "mobile")
            {
                materialsFilter = "device = 1";
            }

            return this.ConcatString(filter, materialsFilter);
        }

        /// <summary>
        /// Joins two filter parts with "and", skipping a side that is null or empty. If both are
        /// empty, the result is right as it stands, which may be null or "".
        /// </summary>
        private string ConcatString(string left, string right)
        {
            string str = null;
            if (string.IsNullOrEmpty(left))
            {
                str = right;
            }
            else if (string.IsNullOrEmpty(right))
            {
                str = left ;
            }
            else
            {
                str = string.Format("{0} and {1}", left, right);
            }

            return str;
        }

        /// <summary>
        /// Raised with a null sender; handlers must read everything they need from the args.
        /// </summary>
        private void OnNodeInfoChanged(JaldaTix.InfoChangedEventArgs e)
        {
            if (this.NodeInfoChanged != null)
                this.NodeInfoChanged(null, e);
        }

        private void OnFocusedNodeChanged(BaseInfoChangedEventArgs e)
        {
            if (this.FocusedNodeChangedEvent != null)
                this.FocusedNodeChangedEvent(null, e);
        }

        public event AGEvents.EditNodeInfoChangedEventHandler NodeInfoChanged;
        public event AGEvents.EditFocusedNodeChangedEventHandler FocusedNodeChangedEvent;

        /// <summary>
        /// Delegates to the graph control, and reads DateTime.MinValue when none is loaded. That
        /// value is also what InitDataSource treats as "fetch the latest period".
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                if (this.accGraphControl != null)
                {
                    return this.accGraphControl.FromDate;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                if (this.accGraphControl != null)
                {
                    this.accGraphControl.FromDate = value;
                }
            }
        }

        public DateTime ToDate
        {
            get
            {
                if (this.accGraphControl != null)
                {
                    return this.accGraphControl.ToDate;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                if (this.accGraphControl != null)
                {
                    this.accGraphControl.ToDate = value;
                }
            }
        }

        #endregion

        #region 处理viewControl事件

        #region 过滤各种viewControl显示的数据

        #region 分级过滤

        /// <summary>
        /// All seven filter helpers follow the same order: set the filter, refresh the grid, then
        /// update the tab's count and error icon.
        /// </summary>
        private void PlanViewControlFilter(string rowFilter)
        {
            this.planViewControl.Filter(rowFilter);
            this.planViewControl.RefreshData();

            this.planViewControl_InfoChanged(null);
        }

        private void UnitViewControlFilter(string rowFilter)
        {
            this.unitViewControl.Filter(rowFilter);
            this.unitViewControl.RefreshData();

            this.unitViewControl_InfoChanged(null);
        }

        private void KeywordViewControlFilter(string rowFilter)
        {
            this.keywordViewControl.Filter(rowFilter);
            this.keywordViewControl.RefreshData();

            this.keywordViewControl_InfoChanged(null);
        }

        private void CreativeViewControlFilter(string rowFilter)
        {
            this.creativeViewControl.Filter(rowFilter);
            this.creativeViewControl.RefreshData();

            this.creativeViewControl_InfoChanged(null);
        }

        private void SublinkViewControlFilter(string rowFilter)
        {
            this.sublinkViewControl.Filter(rowFilter);
            this.sublinkViewControl.RefreshData();

            this.sublinkViewControl_InfoChanged(null);
        }

        private void ImageViewControlFilter(string rowFilter)
        {
            this.imageViewControl.Filter(rowFilter);
            this.imageViewControl.RefreshData();

            this.imageViewControl_InfoChanged(null);
        }

        private void PhoneViewControlFilter(string rowFilter)
        {
            this.phoneViewControl.Filter(rowFilter);
            this.phoneViewControl.RefreshData();

            this.phoneViewControl_InfoChanged(null);
        }

        #endregion

        #endregion

        /// <summary>
        /// Only the plan and unit grids have their edits forwarded as node changes; keyword and
        /// creative edits reach callers only through Keyword_Idea_InfoChanged. Together with the
        /// designer wiring, a plan or unit InfoChanged runs both the tab update and this
        /// forwarding.
        /// </summary>
        private void EventBinding()
        {
            //设置传输属性
            this.planViewControl.InfoChanged += new AGEvents.OnInfoChangedEventHandler(this.InfoChanged);     
            this.unitViewControl.InfoChanged += new AGEvents.OnInfoChangedEventHandler(this.InfoChanged);      

            //监听事件
            this.planViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked);
            // A double-click on a parent-name column in any of the seven grids is turned into a
            // focus request for that node.
            this.unitViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked);
            this.creativeViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked); 
            this.keywordViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked);
            this.sublinkViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked);
            this.imageViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked);
            this.phoneViewControl.GridColDoubleClickedEvent += new AGEvents.OnGridColDoubleClickedEventHandler(this.ViewControl_ParentNameDoubleClicked);

            // One shared delegate passes each grid's loading state straight through to this
            // control's Loading event.
            AGEvents.OnLockedEventHandler contorl_Contorl_Locked = new AGEvents.OnLockedEventHandler(this.Control_ContorlLocked);
            this.unitViewControl.ControlLoading += contorl_Contorl_Locked;
            this.keywordViewControl.ControlLoading += contorl_Contorl_Locked;
            this.planViewControl.ControlLoading += contorl_Contorl_Locked;
            this.creativeViewControl.ControlLoading += contorl_Contorl_Locked;
            this.sublinkViewControl.ControlLoading += contorl_Contorl_Locked;
            this.imageViewControl.ControlLoading += contorl_Contorl_Locked;
            this.phoneViewControl.ControlLoading += contorl_Contorl_Locked;
        }

        private void Control_ContorlLocked(bool isLocked)
        {
            if (this.Loading != null)
                this.Loading(isLocked);
        }

        /// <summary>
        /// Copies only Level and ID into fresh args, so subscribers never see the grid's other
        /// fields.
        /// </summary>
        private void ViewControl_ParentNameDoubleClicked(BaseInfoChangedEventArgs data)
        {
            BaseInfoChangedEventArgs e = new BaseInfoChangedEventArgs();
            e.Level = data.Level;
            e.ID = data.ID;
            this.OnFocusedNodeChanged(e);
        }
        #endregion

        /// <summary>
        /// 设置激活的tabpage
        /// </summary>
        /// <param name="level"></param>
        public void SelectedPageChanged(int level)
        {
            //如果是计划级，设置显示为计划级tab
            if (level == BaseGlobalData.GetInstance().Level_Plan)
            {
                this.accStructureTabControl.SelectedTabPage = this.planTabPage;
            }
            else if (level == BaseGlobalData.GetInstance().Level_Group)
            {//如果是单元级，设置显示为单元级tab
                this.accStructureTabControl.SelectedTabPage = this.unitTabPage; 
            }
        }

        /// <summary>
        /// 展现数据
        /// </summary>
        private void ShowAccountDatas()
        {
            this.OnLoading(true);
            this.accGraphControl.ShowAccountDatas(this.accGraphControl.ReGetAccounInfo);
            this.OnLoading(false);
        }

        /// <summary>
        /// Passes true to ShowAccountDatas, where ShowAccountDatas above passes the control's own
        /// ReGetAccounInfo.
        /// </summary>
        public void RefreshAccountInfo()
        {
            if (this.accGraphControl != null)
            {
                this.accGraphControl.ShowAccountDatas(true);
            }
        }

        #region InfoChanged

        /// <summary>
        /// Index 0 is the single image in imageCollection_IncorrectRow and -1 shows no icon, so the
        /// icon appears only while the grid's current view holds an incorrect row. The label shows
        /// the row count, for example 关键词(120).
        /// </summary>
        void keywordViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.keywordViewControl.IfDataViewExistIncorrectRow())
            {
                this.keywordTabPage.ImageIndex = 0;
            }
            else
            {
                this.keywordTabPage.ImageIndex = -1;
            }
            this.keywordTabPage.Text = string.Format("关键词({0})", this.keywordViewControl.DataCount());

            // Only the keyword and creative handlers notify callers through
            // Keyword_Idea_InfoChanged.
            this.Level34InfoChanged();
        }

        void creativeViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.creativeViewControl.IfDataViewExistIncorrectRow())
            {
                this.creativeTabPage.ImageIndex = 0;
            }
            else
            {
                this.creativeTabPage.ImageIndex = -1;
            }
            this.creativeTabPage.Text = string.Format("创意({0})", this.creativeViewControl.DataCount());

            this.Level34InfoChanged();
        }

        void unitViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.unitViewControl.IfDataViewExistIncorrectRow())
            {
                this.unitTabPage.ImageIndex = 0;
            }
            else
            {
                this.unitTabPage.ImageIndex = -1;
            }
            this.unitTabPage.Text = string.Format("推广组({0})", this.unitViewControl.DataCount());
        }

        void planViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.planViewControl.IfDataViewExistIncorrectRow())
            {
                this.planTabPage.ImageIndex = 0;
            }
            else
            {
                this.planTabPage.ImageIndex = -1;
            }
            this.planTabPage.Text = string.Format("推广计划({0})", this.planViewControl.DataCount());
        }

        void sublinkViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.sublinkViewControl.IfDataViewExistIncorrectRow())
            {
                this.sublinkTabPage.ImageIndex = 0;
            }
            else
            {
                this.sublinkTabPage.ImageIndex = -1;
            }

            this.sublinkTabPage.Text = string.Format("推广子链({0})", this.sublinkViewControl.DataCount());
        }

        void imageViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.imageViewControl.IfDataViewExistIncorrectRow())
            {
                this.imageTabPage.ImageIndex = 0;
            }
            else
            {
                this.imageTabPage.ImageIndex = -1;
            }

            this.imageTabPage.Text = string.Format("推广图片({0})", this.imageViewControl.DataCount());
        }

        void phoneViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (this.phoneViewControl.IfDataViewExistIncorrectRow())
            {
                this.phoneTabPage.ImageIndex = 0;
            }
            else
            {
                this.phoneTabPage.ImageIndex = -1;
            }


            this.phoneTabPage.Text = string.Format("电话直呼({0})", this.phoneViewControl.DataCount());
        }

        //创建或者删除推广组之后行数会有变化
        //推广的行数
        public void RefreshAllTabsDataCount()
        {
            if (this.phoneViewControl.IfDataViewExistIncorrectRow())
            {
                this.phoneTabPage.ImageIndex = 0;
            }
            else
            {
                this.phoneTabPage.ImageIndex = -1;
            }

            if (this.imageViewControl.IfDataViewExistIncorrectRow())
            {
                this.imageTabPage.ImageIndex = 0;
            }
            else
            {
                this.imageTabPage.ImageIndex = -1;
            }

            if (this.sublinkViewControl.IfDataViewExistIncorrectRow())
            {
                this.sublinkTabPage.ImageIndex = 0;
            }
            else
            {
                this.sublinkTabPage.ImageIndex = -1;
            }

            if (this.keywordViewControl.IfDataViewExistIncorrectRow())
            {
                this.keywordTabPage.ImageIndex = 0;
            }
            else
            {
                this.keywordTabPage.ImageIndex = -1;
            }

            if (this.creativeViewControl.IfDataViewExistIncorrectRow())
            {
                this.creativeTabPage.ImageIndex = 0;
            }
            else
            {
                this.creativeTabPage.ImageIndex = -1;
            }

            if (this.unitViewControl.IfDataViewExistIncorrectRow())
            {
                this.unitTabPage.ImageIndex = 0;
            }
            else
            {
                this.unitTabPage.ImageIndex = -1;
            }

            if (this.planViewControl.IfDataViewExistIncorrectRow())
            {
                this.planTabPage.ImageIndex = 0;
            }
            else
            {
                this.planTabPage.ImageIndex = -1;
            }


            this.sublinkTabPage.Text = string.Format("推广子链({0})", this.sublinkViewControl.DataCount());
            this.imageTabPage.Text = string.Format("推广图片({0})", this.imageViewControl.DataCount());
            this.phoneTabPage.Text = string.Format("电话直呼({0})", this.phoneViewControl.DataCount());
            this.keywordTabPage.Text = string.Format("关键词({0})", this.keywordViewControl.DataCount());
            this.creativeTabPage.Text = string.Format("创意({0})", this.creativeViewControl.DataCount());
            this.unitTabPage.Text = string.Format("推广组({0})", this.unitViewControl.DataCount());
            this.planTabPage.Text = string.Format("推广计划({0})", this.planViewControl.DataCount());
        }

        /// <summary>
        /// Forwards a plan or unit grid edit as one NodeInfoChanged per entry. A null or empty list
        /// raises nothing.
        /// </summary>
        private void InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (dataList == null || dataList.Count == 0) { return; }
          
            foreach (InfoChangedEventArgs info in dataList)
            {
                // Builds a fresh dictionary with only the des1, des2 and pause keys. For example,
                // {des1, price, pause} goes out as {des1, pause}, and a null Info goes out as an
                // empty dictionary.
                InfoChangedEventArgs newInfo = new InfoChangedEventArgs();
                newInfo.Info = new Dictionary<string, string>();
                if (info.Info != null)
                {
                    foreach (string key in info.Info.Keys)
                    {
                        if (key == "des1" || key == "des2" ||
                            key == "pause")
                        {
                            newInfo.Info.Add(key, info.Info[key]);
                        }
                    }
                }
                newInfo.Level = info.Level;
                newInfo.ParentID = info.ParentID;
                newInfo.ID = info.ID;
                newInfo.OpType = info.OpType;

                this.OnNodeInfoChanged(newInfo);
            }
        }

        #endregion

        /// <summary>
        /// Drops rows under one unit, matched by both ids, from the five lower tabs; the plan and
        /// unit grids are not touched. Parent 7 and node 42 give "src1=7 and src2=42".
        /// </summary>
        public void DeleteDataRowsByFilter(long parentid, long nodeid)
        {
            this.keywordViewControl.DeleteDataRowsByFilter(string.Format("src1={0} and src2={1}", parentid, nodeid));
            this.creativeViewControl.DeleteDataRowsByFilter(string.Format("src1={0} and src2={1}", parentid, nodeid));

            this.sublinkViewControl.DeleteDataRowsByFilter(string.Format("src1={0} and src2={1}", parentid, nodeid));
            this.imageViewControl.DeleteDataRowsByFilter(string.Format("src1={0} and src2={1}", parentid, nodeid));
            this.phoneViewControl.DeleteDataRowsByFilter(string.Format("src1={0} and src2={1}", parentid, nodeid));
        }


        //删除计划调用
        public void DeleteDataRowsByFilter(long nodeid)
        {
            // Removes the deleted plan's units and every lower row by src1; the unit grid uses its
            // own DeleteDataRowByFilter method, and the plan grid is left alone.
            unitViewControl.DeleteDataRowByFilter(string.Format("src1={0}", nodeid));
            keywordViewControl.DeleteDataRowsByFilter(string.Format("src1={0}", nodeid));
            creativeViewControl.DeleteDataRowsByFilter(string.Format("src1={0}", nodeid));

            sublinkViewControl.DeleteDataRowsByFilter(string.Format("src1={0}", nodeid));
            imageViewControl.DeleteDataRowsByFilter(string.Format("src1={0}", nodeid));
            phoneViewControl.DeleteDataRowsByFilter(string.Format("src1={0}", nodeid));
        }

        //修改计划或者推广组调用
        public void RefreshDataByColName(int level, Dictionary<string, string> info, long nodeid)
        {
            // Only a plan change with a des1 key or a group change with a des2 key updates
            // anything. Other levels and keys do nothing, and info must not be null.
            if (level == BaseGlobalData.GetInstance().Level_Plan)
            {
                if(info.ContainsKey("des1"))
                {
                    string des = info["des1"];
                    // The new plan name is written into the des1 column of every row under the
                    // plan, in all six tabs below the plan tab.
                    unitViewControl.RefreshDataByColName("des1", des, string.Format("src1={0}", nodeid));
                    keywordViewControl.RefreshDataByColName("des1", des, string.Format("src1={0}", nodeid));
                    creativeViewControl.RefreshDataByColName("des1", des, string.Format("src1={0}", nodeid));

                    sublinkViewControl.RefreshDataByColName("des1", des, string.Format("src1={0}", nodeid));
                    imageViewControl.RefreshDataByColName("des1", des, string.Format("src1={0}", nodeid));
                    phoneViewControl.RefreshDataByColName("des1", des, string.Format("src1={0}", nodeid));
                }
            }
            else if (level == BaseGlobalData.GetInstance().Level_Group)
            {
                //两个修改组名的地方：批量改推广组名+修改单个推广组名+批量修改推广组状态
                if (info.ContainsKey("des2"))
                {
                    string des = info["des2"];
                    // Group rows are matched by src2 alone, and the unit grid is not updated here.
                    keywordViewControl.RefreshDataByColName("des2", des, string.Format("src2={0}", nodeid));
                    creativeViewControl.RefreshDataByColName("des2", des, string.Format("src2={0}", nodeid));

                    sublinkViewControl.RefreshDataByColName("des2", des, string.Format("src2={0}", nodeid));
                    imageViewControl.RefreshDataByColName("des2", des, string.Format("src2={0}", nodeid));
                    phoneViewControl.RefreshDataByColName("des2", des, string.Format("src2={0}", nodeid));
                }
            }
        }
    }
}
