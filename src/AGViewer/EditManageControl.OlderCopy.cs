/*
 * A tabbed user control that shows one account's keyword, creative, unit and plan grids, plus an
 * account tab whose graph control is loaded by reflection. Init builds the four data tables into
 * the shared BaseGlobalData singleton, merges cost data into them and binds every view. DataFilter
 * and DataFind turn a tree selection or search text into row filters for each view and then
 * refresh the tab captions. Events from the child views are passed outward: field edits go to
 * NodeInfoChanged, parent-name double clicks go to FocusedNodeChangedEvent and lock state goes to
 * Loading. Public methods that touch views re-invoke themselves on the UI thread when they are
 * called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using AGBaseDao.Utils;
using AGBaseEntity;
using NorraTor.Function;
using TeltaLix;
using JaldaTix;
using JaldaTix.AGEvents;
using JaldaTix.Interface;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using System.Reflection;
using System.Windows.Forms;
using TeltaLix.Interface;

namespace AGViewer
{
    public class EditManageControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Guards the one-time setup in Init. Without it, a second Init would attach every
        /// child-view handler again and each event would fire more than once.
        /// </summary>
        private bool _init = false;

        /// <summary>
        /// Created only in MediaChanged. It stays null before that call, and also when the
        /// configured type does not implement IAccountGraphControl, so every use checks it for
        /// null.
        /// </summary>
        private IAccountGraphControl accGraphControl = null;
        private System.ComponentModel.IContainer components = null;
        public event EditNodeInfoChangedEventHandler NodeInfoChanged;
        public event EditFocusedNodeChangedEventHandler FocusedNodeChangedEvent;
        public event OnLockedEventHandler Loading;
        /// <summary>
        /// Raised only from the keyword and creative caption handlers, so any change on those two
        /// tabs, including a filter or find, reaches its subscribers.
        /// </summary>
        public event NoArgsEvent Keyword_Idea_InfoChanged;

        public EditManageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When both dates are DateTime.MinValue, the latest downloaded cost range is used instead.
        /// Event binding and the lowest edit id run on the first call only, while data loading,
        /// binding and the account refresh run on every call.
        /// </summary>
        public void Init(DateTime fromDate, DateTime toDate)
        {
            CLLog.Info("函数调用：EditManageControl.Init");
            if (!_init)
            {
                EventBinding();
                InitLowestEditId();
                _init = true;
            }         
            InitDataSource(fromDate, toDate);
            DataBinding();
            RefreshAccountInfo();
        }

        public void MediaChanged()
        {
            // If called from a worker thread, it calls itself again through Invoke so that the
            // views and the account tab are only changed on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    delegate
                    {
                        MediaChanged();
                    }
                ));
            }
            else
            {
                CLLog.Info("函数调用：EditManageControl.MediaChanged");
                planViewControl.MediaChanged();
                unitViewControl.MediaChanged();
                keywordViewControl.MediaChanged();
                creativeViewControl.MediaChanged();
                // Drops the current graph control before a new one is built from the assembly and
                // type named in the current SE settings. The type name is matched
                // case-insensitively, and a failed cast leaves the account tab empty.
                accTabPage.Controls.Remove(accGraphControl as Control);
                AssemblySettings accountGraphSetting = BaseGlobalData.GetInstance().CurrentSEInfo.AccountGraphSetting;
                accGraphControl = Assembly.LoadFrom(accountGraphSetting.AssemblyName).CreateInstance(accountGraphSetting.InstanceName, true) as IAccountGraphControl;
                if(accGraphControl!=null){
                    accGraphControl.BackColor = Color.White;
                accGraphControl.Dock = DockStyle.Fill;
                accTabPage.Controls.Add(accGraphControl as Control);
                }
                
            }
        }

        private void InitDataSource(DateTime fromDate, DateTime toDate)
        {
            // Builds the four level tables for the current account and stores them in the global
            // singleton, replacing any earlier tables.
            AccountDataConstructor accountDataConstructor = new AccountDataConstructor(BaseGlobalData.GetInstance().CurrentAccountInfo);
            BaseGlobalData.GetInstance().PlanTable = accountDataConstructor.Plandt;
            BaseGlobalData.GetInstance().UnitTable = accountDataConstructor.Unitdt;
            BaseGlobalData.GetInstance().KeywordTable = accountDataConstructor.Keyworddt;
            BaseGlobalData.GetInstance().CreativeTable = accountDataConstructor.Creativedt;
            // The cost downloader is chosen by the account's SE and must get the account info
            // before any other call on it.
            ICostDataDownload costdataDownload = AppCommonSettingsHelper.GetInstance().GetCostDataUtil(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);
            costdataDownload.AccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo;
            // Both dates at MinValue means no range was asked for. GetLatestCostData then fills
            // both dates by ref, so the log and the properties below show the resolved range.
            if (fromDate == DateTime.MinValue && toDate == DateTime.MinValue)
                costdataDownload.GetLatestCostData(ref fromDate, ref toDate);
            else costdataDownload.IsContainsCostData(fromDate,toDate); 
            CLLog.Error(string.Format("最近下载的消费时间段：{0:yyyy/MM/dd}-{1:yyyy/MM/dd}", fromDate, toDate));
            // These setters forward to the graph control, so the range is kept only if
            // MediaChanged has already created that control. Otherwise it is dropped and the
            // getters return MinValue.
            this.FromDate = fromDate; this.ToDate = toDate;
            // Cost columns are merged only after the date range has been settled above.
            costdataDownload.PlanDataTableAddCostData(BaseGlobalData.GetInstance().PlanTable);
            costdataDownload.UnitDataTableAddCostData(BaseGlobalData.GetInstance().UnitTable);
            costdataDownload.KeywordDataTableAddCostData(BaseGlobalData.GetInstance().KeywordTable);
            costdataDownload.IdeaDataTableAddCostData(BaseGlobalData.GetInstance().CreativeTable);
        }

        private void InitLowestEditId()
        {
            // A failure is logged and swallowed, so Init still goes on and CurLowestID keeps its
            // earlier value.
            try
            {
                var dao = CommonDaoUtil.GetInstance();

                //初始化编辑版本号
                BaseGlobalData.GetInstance().CurLowestID = dao.GetLowestEditId(BaseGlobalData.GetInstance().AccountList);
                CLLog.Error("BaseGlobalData.CurLowestID=" + BaseGlobalData.GetInstance().CurLowestID);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);

            }

        }

        private void Level34InfoChanged()
        {
            if (Keyword_Idea_InfoChanged != null)
                Keyword_Idea_InfoChanged();
        }

        private void DataBinding()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    delegate
                    {
                        DataBinding();
                    }
                ));
            }
            else
            {
                // After binding, each caption handler is called with null to recount rows and
                // reset the warning icon. The keyword and creative calls also raise
                // Keyword_Idea_InfoChanged.
                planViewControl.DataBinding();
                unitViewControl.DataBinding();
                keywordViewControl.DataBinding();
                creativeViewControl.DataBinding();
                planViewControl_InfoChanged(null);
                unitViewControl_InfoChanged(null);
                keywordViewControl_InfoChanged(null);
                creativeViewControl_InfoChanged(null);
            }

        }

        public void Clear()
        {
            // Rows are cleared before each table reference is nulled. After this call
            // ClearedCostData finds null tables and does nothing until Init runs again.
            var globalData = BaseGlobalData.GetInstance();
            if (globalData.PlanTable != null) globalData.PlanTable.Clear();
            globalData.PlanTable = null;
            if (globalData.UnitTable != null) globalData.UnitTable.Clear();
            globalData.UnitTable = null;
            if (globalData.KeywordTable != null) globalData.KeywordTable.Clear();
            globalData.KeywordTable = null;
            if (globalData.CreativeTable != null) globalData.CreativeTable.Clear();
            globalData.CreativeTable = null;
            planViewControl.Clear();
            unitViewControl.Clear();
            keywordViewControl.Clear();
            creativeViewControl.Clear();
            if (accGraphControl != null)
                accGraphControl.Clear();
        }

        /// <summary>
        /// 清除消费
        /// </summary>
        public void ClearedCostData()
        {
            var globalData = BaseGlobalData.GetInstance();
            ClearedCostData(globalData.PlanTable);
            ClearedCostData(globalData.UnitTable);
            ClearedCostData(globalData.KeywordTable);
            ClearedCostData(globalData.CreativeTable);
        }

        /// <summary>
        /// Sets the PC and mobile click, view, cost, click-rate and click-price cells to 0 in every
        /// row. Each column is checked first because a table may not have all of them. A null or
        /// empty table returns at once.
        /// </summary>
        private void ClearedCostData(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return;
            for (int j = 0, cnt2 = dt.Rows.Count; j < cnt2; j++)
            {
                var row = dt.Rows[j];
                if (dt.Columns.Contains("clicks_pc"))
                row["clicks_pc"] = 0;
                if (dt.Columns.Contains("views_pc"))
                row["views_pc"] = 0;
                if (dt.Columns.Contains("totalcost_pc"))
                row["totalcost_pc"] = 0;
                if (dt.Columns.Contains("clickrate_pc"))
                row["clickrate_pc"] = 0;
                if (dt.Columns.Contains("clickprice_pc"))
                row["clickprice_pc"] = 0;

                if (dt.Columns.Contains("clicks_mobile"))
                row["clicks_mobile"] = 0;
                if (dt.Columns.Contains("views_mobile"))
                row["views_mobile"] = 0;
                if (dt.Columns.Contains("totalcost_mobile"))
                row["totalcost_mobile"] = 0;
                if (dt.Columns.Contains("clickrate_mobile"))
                row["clickrate_mobile"] = 0;
                if (dt.Columns.Contains("clickprice_mobile"))
                row["clickprice_mobile"] = 0;
            }
        }

        private void OnLoading(bool locked)
        {
            if (Loading != null)
                Loading(locked);
        }

        public void DataFilter(TreeListNode focusedNode, String materialsType)
        {
            // Marshals to the UI thread like MediaChanged. focusedNode must not be null because
            // its Level is read directly.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    delegate
                    {
                        DataFilter(focusedNode, materialsType);
                    }
                ));
            }
            else
            {
                String planFilter = null, unitFilter = null, keywordFilter = null, ideaFilter = null;
                // A level-1 node filters all four views by src1. A level-2 node filters the plan
                // view by its parent and the other views by parent and node; for example, ParentId
                // 3 and NodeId 7 give "src1 = 3 and src2 = 7". Other levels leave every filter
                // null, so only the materials filter applies.
                if (focusedNode.Level == 1)
                    planFilter = unitFilter = keywordFilter = ideaFilter = string.Format("src1 = {0}", focusedNode.GetValue("NodeId"));
                else if (focusedNode.Level == 2)
                {
                    planFilter = string.Format("src1 = {0}", focusedNode.GetValue("ParentId"));
                    unitFilter = keywordFilter = ideaFilter = string.Format("src1 = {0} and src2 = {1}", focusedNode.GetValue("ParentId"), focusedNode.GetValue("NodeId"));
                }
                // With materialsType "modified" and the level-2 example above, the unit filter
                // becomes "src1 = 3 and src2 = 7 and RowState is not null".
                planFilter = AddMaterialsFilter(planFilter, materialsType);
                unitFilter = AddMaterialsFilter(unitFilter, materialsType);
                keywordFilter = AddMaterialsFilter(keywordFilter, materialsType);
                ideaFilter = AddMaterialsFilter(ideaFilter, materialsType);
                PlanViewControlFilter(planFilter);
                UnitViewControlFilter(unitFilter);
                KeywordViewControlFilter(keywordFilter);
                CreativeViewControlFilter(ideaFilter);
            }
        }

        public void DataFind(String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    delegate
                    {
                        DataFind(text);
                    }
                ));
            }
            else
            {
                PlanViewControlFind(text);
                UnitViewControlFind(text);
                KeywordViewControlFind(text);
                CreativeViewControlFind(text);
            }
        }

        /// <summary>
        /// Only "incorrect" and "modified" add a condition. Any other value, null included, returns
        /// the filter unchanged.
        /// </summary>
        private String AddMaterialsFilter(String filter, String materialsType)
        {
            String materialsFilterStr = null;
            if (materialsType == "incorrect")
            {
                materialsFilterStr = "CheckState = 1";
            }
            else if (materialsType == "modified")
            {
                materialsFilterStr = "RowState is not null";
            }
            return ConcatString(filter, materialsFilterStr);
        }

        /// <summary>
        /// Joins two row-filter fragments with "and" and skips whichever side is null or empty. For
        /// example, ("src1 = 3", null) gives "src1 = 3", and (null, null) gives null, which the
        /// views receive as the filter.
        /// </summary>
        private string ConcatString(string left, string right)
        {
            string result = null;
            if (string.IsNullOrEmpty(left))
            {
                result = right;
            }
            else
                if (string.IsNullOrEmpty(right))
                {
                    result = left;
                }
                else
                {
                    result = string.Format("{0} and {1}", left, right);
                }

            return result;
        }

        /// <summary>
        /// Subscribers always get a null sender and must rely on the event args alone.
        /// </summary>
        private void OnNodeInfoChanged(InfoChangedEventArgs e)
        {
            if (NodeInfoChanged != null)
            {
                NodeInfoChanged(null, e);
            }
        }

        private void OnFocusedNodeChanged(BaseInfoChangedEventArgs e)
        {
            if (this.FocusedNodeChangedEvent != null)
            {
                this.FocusedNodeChangedEvent(null, e);
            }
        }

        #region Property

        /// <summary>
        /// Proxies the graph control's start date and returns DateTime.MinValue while no graph
        /// control exists.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                if (accGraphControl != null)
                    return accGraphControl.FromDate;
                return DateTime.MinValue;
            }
            set
            {
                if (accGraphControl != null)
                    accGraphControl.FromDate = value;
            }
        }

        /// <summary>
        /// Same proxy for the end date, with the same MinValue fallback.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                if (accGraphControl != null)
                    return accGraphControl.ToDate;
                return DateTime.MinValue;
            }
            set
            {
                if (accGraphControl != null)
                    accGraphControl.ToDate = value;
            }
        }

        #endregion

        #region Filter and Find

        /// <summary>
        /// The filter is applied, the grid data refreshed, then the caption recounted, so the count
        /// in the tab text matches the filtered rows.
        /// </summary>
        private void PlanViewControlFilter(String rowFilter)
        {
            planViewControl.Filter(rowFilter);
            planViewControl.RefreshData();
            planViewControl_InfoChanged(null);
        }

        private void UnitViewControlFilter(String rowFilter)
        {
            unitViewControl.Filter(rowFilter);
            unitViewControl.RefreshData();
            unitViewControl_InfoChanged(null);
        }

        private void KeywordViewControlFilter(String rowFilter)
        {
            keywordViewControl.Filter(rowFilter);
            keywordViewControl.RefreshData();
            keywordViewControl_InfoChanged(null);
        }

        private void CreativeViewControlFilter(String rowFilter)
        {
            creativeViewControl.Filter(rowFilter);
            creativeViewControl.RefreshData();
            creativeViewControl_InfoChanged(null);
        }

        /// <summary>
        /// Find skips RefreshData and only recounts the caption afterwards.
        /// </summary>
        private void PlanViewControlFind(String text)
        {
            planViewControl.Find(text);
            planViewControl_InfoChanged(null);
        }

        private void UnitViewControlFind(String text)
        {
            unitViewControl.Find(text);
            unitViewControl_InfoChanged(null);
        }

        private void KeywordViewControlFind(String text)
        {
            keywordViewControl.Find(text);
            keywordViewControl_InfoChanged(null);
        }

        private void CreativeViewControlFind(String text)
        {
            creativeViewControl.Find(text);
            creativeViewControl_InfoChanged(null);
        }

        #endregion

        /// <summary>
        /// Only the plan and unit views feed the generic InfoChanged forwarder; keyword and
        /// creative have only their designer caption handlers. The lock events from all four views
        /// share one delegate that raises Loading.
        /// </summary>
        private void EventBinding()
        {
            planViewControl.InfoChanged += InfoChanged;
            unitViewControl.InfoChanged += InfoChanged;
            planViewControl.ParentNameDoubleClicked += ViewControl_ParentNameDoubleClicked;
            unitViewControl.ParentNameDoubleClicked += ViewControl_ParentNameDoubleClicked;
            creativeViewControl.ParentNameDoubleClicked += ViewControl_ParentNameDoubleClicked;
            keywordViewControl.ParentNameDoubleClicked += ViewControl_ParentNameDoubleClicked;
            OnLockedEventHandler locked = Control_ContorlLocked;
            unitViewControl.ContorlLocked += locked;
            keywordViewControl.ContorlLocked += locked;
            planViewControl.ContorlLocked += locked;
            creativeViewControl.ContorlLocked += locked;
        }

        private void Control_ContorlLocked(bool isLocked)
        {
            if (Loading != null)
                Loading(isLocked);
        }

        private void ViewControl_ParentNameDoubleClicked(BaseInfoChangedEventArgs data)
        {
            // Only Level and ID are copied into a fresh args object before it is forwarded.
            BaseInfoChangedEventArgs e = new BaseInfoChangedEventArgs();
            e.Level = data.Level;
            e.ID = data.ID;
            OnFocusedNodeChanged(e);
        }

        /// <summary>
        /// Selects the plan or unit tab for the matching level. Any other level leaves the selected
        /// tab unchanged.
        /// </summary>
        public void SelectedPageChanged(int level)
        {
            if (level == BaseGlobalData.GetInstance().Level_Plan)
            {
                this.accStructureTabControl.SelectedTabPage = this.planTabPage;
            }
            else if (level == BaseGlobalData.GetInstance().Level_Group)
            {
                this.accStructureTabControl.SelectedTabPage = unitTabPage;
            }
        }

        private void AccStructureTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Opening the account tab loads the graph on a new thread. Loading is then raised from
            // that worker thread, so its subscribers run off the UI thread.
            if (this.accStructureTabControl.SelectedTabPage == accTabPage)
            {
                if (accGraphControl != null)
                {
                    new Thread(ShowAccountDatas).Start();
                }
            }
        }

        /// <summary>
        /// Loading is raised true before the graph call and false after it. If ShowAccountDatas
        /// throws, the false call is never made.
        /// </summary>
        private void ShowAccountDatas()
        {
            OnLoading(true);
            this.accGraphControl.ShowAccountDatas(this.accGraphControl.ReGetAccounInfo);
            OnLoading(false);
        }

        /// <summary>
        /// Does nothing unless the account tab is showing. When it is, it reloads the graph on the
        /// calling thread with true, unlike the tab-change path.
        /// </summary>
        public void RefreshAccountInfo()
        {
            if (this.accStructureTabControl.SelectedTabPage == accTabPage)
            {
                if (accGraphControl != null)
                    this.accGraphControl.ShowAccountDatas(true);
            }
        }

        private void keywordViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            // ImageIndex 0 is the single image in imageCollection_IncorrectRow and marks a tab
            // that has incorrect rows; -1 shows no image. The caption replaces the designer text
            // with the name plus the row count, for example "关键词(12)".
            this.keywordTabPage.ImageIndex = keywordViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.keywordTabPage.Text = string.Format("关键词({0})", keywordViewControl.DataCount());
            Level34InfoChanged();
        }

        private void creativeViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            this.creativeTabPage.ImageIndex = creativeViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.creativeTabPage.Text = string.Format("创意({0})", creativeViewControl.DataCount());
            Level34InfoChanged();
        }

        /// <summary>
        /// Unlike the keyword and creative handlers, the unit and plan caption handlers do not
        /// raise Keyword_Idea_InfoChanged. Their runtime captions also use longer names than the
        /// designer texts.
        /// </summary>
        private void unitViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            this.unitTabPage.ImageIndex = unitViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.unitTabPage.Text = string.Format("推广单元({0})", unitViewControl.DataCount());
        }

        private void planViewControl_InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            this.planTabPage.ImageIndex = planViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.planTabPage.Text = string.Format("推广计划({0})", planViewControl.DataCount());
        }

        /// <summary>
        /// Repeats the four caption handlers' icon and count updates without raising
        /// Keyword_Idea_InfoChanged.
        /// </summary>
        public void RefreshAllTabsDataCount()
        {
            this.keywordTabPage.ImageIndex = keywordViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.creativeTabPage.ImageIndex = creativeViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.unitTabPage.ImageIndex = unitViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.planTabPage.ImageIndex = planViewControl.IfDataViewExistIncorrectRow() ? 0 : -1;
            this.keywordTabPage.Text = string.Format("关键词({0})", keywordViewControl.DataCount());
            this.creativeTabPage.Text = string.Format("创意({0})", creativeViewControl.DataCount());
            this.unitTabPage.Text = string.Format("推广单元({0})", unitViewControl.DataCount());
            this.planTabPage.Text = string.Format("推广计划({0})", planViewControl.DataCount());
        }

        /// <summary>
        /// Forwards each changed item as a new args object whose Info keeps only the des1, des2 and
        /// pause keys; other keys are dropped. A null or empty list does nothing, and a null Info
        /// becomes an empty dictionary.
        /// </summary>
        private void InfoChanged(List<InfoChangedEventArgs> dataList)
        {
            if (dataList == null || dataList.Count == 0)
                return;
            foreach (var item in dataList)
            {
                InfoChangedEventArgs args = new InfoChangedEventArgs();
                args.Info = new Dictionary<string, string>();
                if (item.Info != null)
                {
                    foreach (var key in item.Info.Keys)
                    {
                        if (key == "des1" || key == "des2" || key == "pause")
                        {
                            args.Info.Add(key, item.Info[key]);
                        }
                    }
                }
                args.Level = item.Level;
                args.ParentID = item.ParentID;
                args.ID = item.ID;
                args.OpType = item.OpType;
                OnNodeInfoChanged(args);
            }
        }

        /// <summary>
        /// Removes the keyword and creative rows that belong to one unit, matched by plan id and
        /// unit id.
        /// </summary>
        public void DeleteDataRowsByFilter(long parentid, long nodeid)
        {
            keywordViewControl.DeleteDataRowsByFilter(String.Format("src1={0} and src2={1}", parentid, nodeid));
            creativeViewControl.DeleteDataRowsByFilter(String.Format("src1={0} and src2={1}", parentid, nodeid));
        }

        /// <summary>
        /// Removes the unit, keyword and creative rows under one plan. The plan view is not touched
        /// here.
        /// </summary>
        public void DeleteDataRowsByFilter(long nodeid)
        {
            unitViewControl.DeleteDataRowByFilter(String.Format("src1={0}", nodeid));
            keywordViewControl.DeleteDataRowsByFilter(String.Format("src1={0}", nodeid));
            creativeViewControl.DeleteDataRowsByFilter(String.Format("src1={0}", nodeid));
        }

        /// <summary>
        /// Copies a renamed plan's des1 into child rows matched by src1, or a renamed unit's des2
        /// into rows matched by src2 alone. info must not be null, and other levels or missing keys
        /// change nothing.
        /// </summary>
        public void RefreshDataByColName(int level, Dictionary<String, String> info, long nodeid)
        {
            if (level == BaseGlobalData.GetInstance().Level_Plan)
            {
                if (info.ContainsKey("des1"))
                {
                    String value = info["des1"];
                    unitViewControl.RefreshDataByColName("des1", value, string.Format("src1={0}", nodeid));
                    keywordViewControl.RefreshDataByColName("des1", value, string.Format("src1={0}", nodeid));
                    creativeViewControl.RefreshDataByColName("des1", value, string.Format("src1={0}", nodeid));
                }
            }
            else if (level == BaseGlobalData.GetInstance().Level_Group)
            {
                if (info.ContainsKey("des2"))
                {
                    String value = info["des2"];
                    keywordViewControl.RefreshDataByColName("des2", value, string.Format("src2={0}", nodeid));
                    creativeViewControl.RefreshDataByColName("des2", value, string.Format("src2={0}", nodeid));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the graph control is disposed as a child
            // control of accTabPage, if it is attached.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Lays out the tabs in the order keyword, creative, unit, plan, account, with the account
        /// tab selected at start. It also attaches the caption handlers to each view's InfoChanged
        /// event, which EventBinding does not do.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditManageControl));
            this.accStructureTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.imageCollection_IncorrectRow = new DevExpress.Utils.ImageCollection(this.components);
            this.accTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.keywordTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.keywordViewControl = new KeywordViewControl();
            this.creativeTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.creativeViewControl = new IdeaViewControl();
            this.unitTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.unitViewControl = new UnitViewControl();
            this.planTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.planViewControl = new PlanViewControl();
            ((System.ComponentModel.ISupportInitialize)(this.accStructureTabControl)).BeginInit();
            this.accStructureTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            this.accTabPage.SuspendLayout();
            this.keywordTabPage.SuspendLayout();
            this.creativeTabPage.SuspendLayout();
            this.unitTabPage.SuspendLayout();
            this.planTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // accStructureTabControl
            // 
            this.accStructureTabControl.AppearancePage.Header.Font = new System.Drawing.Font("微软雅黑", 9.7F);
            this.accStructureTabControl.AppearancePage.Header.Options.UseFont = true;
            this.accStructureTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.accStructureTabControl.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.accStructureTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accStructureTabControl.Images = this.imageCollection_IncorrectRow;
            this.accStructureTabControl.Location = new System.Drawing.Point(0, 0);
            this.accStructureTabControl.Name = "accStructureTabControl";
            this.accStructureTabControl.SelectedTabPage = this.accTabPage;
            this.accStructureTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.accStructureTabControl.Size = new System.Drawing.Size(667, 460);
            this.accStructureTabControl.TabIndex = 1;
            this.accStructureTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.keywordTabPage,
            this.creativeTabPage,
            this.unitTabPage,
            this.planTabPage,
            this.accTabPage});
            this.accStructureTabControl.TabPageWidth = 108;
            this.accStructureTabControl.TabStop = false;
            this.accStructureTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.AccStructureTabControl_SelectedPageChanged);
            // 
            // imageCollection_IncorrectRow
            // 
            this.imageCollection_IncorrectRow.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_IncorrectRow.ImageStream")));
            this.imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // accTabPage
            // 
            this.accTabPage.Name = "accTabPage";
            this.accTabPage.Size = new System.Drawing.Size(661, 426);
            this.accTabPage.Text = "账户";
            // 
            // keywordTabPage
            // 
            this.keywordTabPage.Controls.Add(this.keywordViewControl);
            this.keywordTabPage.Name = "keywordTabPage";
            this.keywordTabPage.Size = new System.Drawing.Size(661, 426);
            this.keywordTabPage.Text = "关键词";
            // 
            // keywordViewControl
            // 
            this.keywordViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keywordViewControl.Location = new System.Drawing.Point(0, 0);
            this.keywordViewControl.Name = "keywordViewControl";
            this.keywordViewControl.Size = new System.Drawing.Size(661, 426);
            this.keywordViewControl.TabIndex = 0;
            this.keywordViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.keywordViewControl_InfoChanged);
            // 
            // creativeTabPage
            // 
            this.creativeTabPage.Controls.Add(this.creativeViewControl);
            this.creativeTabPage.Name = "creativeTabPage";
            this.creativeTabPage.Size = new System.Drawing.Size(661, 426);
            this.creativeTabPage.Text = "创意";
            // 
            // creativeViewControl
            // 
            this.creativeViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creativeViewControl.Location = new System.Drawing.Point(0, 0);
            this.creativeViewControl.Name = "creativeViewControl";
            this.creativeViewControl.Size = new System.Drawing.Size(661, 426);
            this.creativeViewControl.TabIndex = 0;
            this.creativeViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.creativeViewControl_InfoChanged);
            // 
            // unitTabPage
            // 
            this.unitTabPage.Controls.Add(this.unitViewControl);
            this.unitTabPage.Name = "unitTabPage";
            this.unitTabPage.Size = new System.Drawing.Size(661, 426);
            this.unitTabPage.Text = "单元";
            // 
            // unitViewControl
            // 
            this.unitViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unitViewControl.Location = new System.Drawing.Point(0, 0);
            this.unitViewControl.Name = "unitViewControl";
            this.unitViewControl.Size = new System.Drawing.Size(661, 426);
            this.unitViewControl.TabIndex = 0;
            this.unitViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.unitViewControl_InfoChanged);
            // 
            // planTabPage
            // 
            this.planTabPage.Controls.Add(this.planViewControl);
            this.planTabPage.Name = "planTabPage";
            this.planTabPage.Size = new System.Drawing.Size(661, 426);
            this.planTabPage.Text = "计划";
            // 
            // planViewControl
            // 
            this.planViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planViewControl.Location = new System.Drawing.Point(0, 0);
            this.planViewControl.Name = "planViewControl";
            this.planViewControl.Size = new System.Drawing.Size(661, 426);
            this.planViewControl.TabIndex = 0;
            this.planViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.planViewControl_InfoChanged);
            // 
            // EditManageControl
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.accStructureTabControl);
            this.Name = "EditManageControl";
            this.Size = new System.Drawing.Size(667, 460);
            this.Tag = "edit";
            ((System.ComponentModel.ISupportInitialize)(this.accStructureTabControl)).EndInit();
            this.accStructureTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            this.accTabPage.ResumeLayout(false);
            this.keywordTabPage.ResumeLayout(false);
            this.creativeTabPage.ResumeLayout(false);
            this.unitTabPage.ResumeLayout(false);
            this.planTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Designer-created controls. Each grid view sits docked alone in its tab page, and
        /// accTabPage receives the reflected graph control at run time.
        /// </summary>
        private XtraTabControl accStructureTabControl;
        private XtraTabPage keywordTabPage;
        private KeywordViewControl keywordViewControl;
        private XtraTabPage creativeTabPage;
        private IdeaViewControl creativeViewControl;
        private XtraTabPage unitTabPage;
        private UnitViewControl unitViewControl;
        private XtraTabPage planTabPage;
        private PlanViewControl planViewControl;
        private ImageCollection imageCollection_IncorrectRow;
        private XtraTabPage accTabPage;
    }
}
