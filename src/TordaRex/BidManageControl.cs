/*
 * Runs the keyword bidding page: a banded grid of the current account's keywords, a strategy
 * editor and keyword panel that follow the grid selection, a scheme picker and a timing task that
 * starts scheduled bids. Init does the one-time setup (region mapping, remote regions, scheme
 * items, timer) only on its first call, then on every call reloads the plan dictionary through a
 * lazily created BidController, binds the keyword list to the grid on the UI thread and refreshes
 * the account tab. Each selection change or editor change recomputes which of the bid, save and
 * delete controls are enabled, from the selected rows, the editor's pending strategy and whether
 * the account is paused. The plan dictionary, the scheme id and the date range filled by cost
 * loading are shared by these methods; after Clear the dictionary is null until InitDataSource
 * runs again. Timer callbacks reach the grid only through Invoke, which runs the bid on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using TordaRex.Controls;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Bid;
using AGBaseUtils.Utils;

using JaldaTix;
using JaldaTix.AGEvents;
using JaldaTix.Forms.BizForms.Common;

using GarraVia.Entity;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace TordaRex {
    public partial class BidManageControl : DevExpress.XtraEditors.XtraUserControl {
        private DevExpress.XtraTab.XtraTabControl bidTabControl;
        private DevExpress.XtraTab.XtraTabPage bidTabPage;
        private DevExpress.XtraTab.XtraTabPage accTabPage;
        private AGEditor.Views.Controls.AccountInfoControl accountInfoControl;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraGrid.GridControl strategyGridControl;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel rightPanel;
        private DevExpress.XtraEditors.SimpleButton delStrategyBtn;
        private DevExpress.XtraEditors.SimpleButton saveStrategyBtn;
        private DevExpress.XtraEditors.SimpleButton bidNowBtn;
        private System.Windows.Forms.Label bidIntentLabel;
        private System.Windows.Forms.Label separator;
        private TordaRex.Controls.StrategyControl strategyControl;
        private TordaRex.Controls.KeywordInfoPanel keywordInfoPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem bidNowMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem latestRankMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rankSnapshotMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opHistoryMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copyStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteStrategyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delStrategyMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer;
        private DevExpress.XtraEditors.CheckEdit bidResultCE;
        private DevExpress.XtraEditors.CheckEdit maxBidCE;
        private DevExpress.XtraEditors.CheckEdit lastRankCE;
        private DevExpress.XtraEditors.CheckEdit lastBidCE;
        private DevExpress.XtraEditors.CheckEdit statusCE;
        private DevExpress.XtraEditors.CheckEdit matchtypeCE;
        private DevExpress.XtraEditors.CheckEdit unitCE;
        private DevExpress.XtraEditors.CheckEdit bidTargetCE;
        private DevExpress.XtraEditors.CheckEdit curRankCE;
        private DevExpress.XtraEditors.CheckEdit curBidCE;
        private DevExpress.XtraEditors.CheckEdit qualityCE;
        private DevExpress.XtraEditors.CheckEdit ispauseCE;
        private DevExpress.XtraEditors.CheckEdit keywordCE;
        private DevExpress.XtraEditors.CheckEdit planCE;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbQuality;
        private DevExpress.Utils.ImageCollection imageCollection_Quality;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.HyperLinkEdit renameSchemeLink;
        private DevExpress.XtraEditors.ImageComboBoxEdit schemeICBE;
        private System.Windows.Forms.Label deviceLbl;
        private DevExpress.XtraEditors.SimpleButton fetchRankInfoBtn;
        private TordaRex.Controls.BidRegionControl regionControl;
        private DevExpress.XtraEditors.DropDownButton dropDownButton;
        private DevExpress.XtraEditors.ImageComboBoxEdit strategyFilterCbx;
        private DevExpress.XtraEditors.SimpleButton clearAllStrategyBtn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView strategyGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPlanName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnitName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMatchType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIsPause;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colQuality;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLastBid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCurrentBid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLastRankInfo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCurrentRankInfo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBidStrategyInfo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMaxBid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBidResult;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colViews;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colClicks;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCost;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCPC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCTR;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAverageRank;
        private System.Windows.Forms.ToolStripMenuItem copyWholeRowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyKeywordMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbMatchType;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriceRatio;
        private DevExpress.XtraEditors.CheckEdit averageRankCE;
        private DevExpress.XtraEditors.CheckEdit ctrCE;
        private DevExpress.XtraEditors.CheckEdit clicksCE;
        private DevExpress.XtraEditors.CheckEdit costCE;
        private DevExpress.XtraEditors.CheckEdit cpcCE;
        private DevExpress.XtraEditors.CheckEdit viewsCE;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandState;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandCost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandDevice;
        // Shown again when the "strategy only" filter is turned off; the designer places no such button.
        private DevExpress.XtraEditors.SimpleButton btnIgnoreInvalid = new DevExpress.XtraEditors.SimpleButton();

        /// <summary>
        /// Backing delegate for the public Loading event; ControlLocked raises it with the lock
        /// flag, and does nothing while no handler is attached.
        /// </summary>
        private event OnLockedEventHandler lockedHandler;
        public event OnLockedEventHandler Loading {
            add { lockedHandler += value; }
            remove { lockedHandler -= value; }
        }

        /// <summary>
        /// Set only after every first-time step in Init has finished, so a throw part-way through
        /// makes the next Init repeat the whole setup.
        /// </summary>
        private bool _init = false;
        /// <summary>
        /// Both dates stay MinValue until BidController.InitCostData fills them through its ref
        /// parameters; FromDate and ToDate expose them read-only.
        /// </summary>
        private DateTime _fromDate = DateTime.MinValue;
        private DateTime _toDate = DateTime.MinValue;
        /// <summary>
        /// Default scheme id, replaced in InitSchemeItems by the first item of the scheme combo and
        /// later by ModifySchemeControl.
        /// </summary>
        private int scheme = 41;
        private BidController _bidControler = null;
        private bool _isShowHaveStrategyOnly = false;
        /// <summary>
        /// Plans of the current account keyed by plan id, each holding units and their keywords;
        /// loaded in InitDataSource and set to null by Clear.
        /// </summary>
        private Dictionary<long, AGEnterprisePlanInfo> _planDic = null;
        private AGEnterpriseKeywordInfo _copiedStrategy = null;
        private bool _isMouseDown = false;
        private bool _isSetStartRow = false;
        private int _startRowHandle = -1;
        private int _currentRowHandle = -1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Logs the call, then builds the designer controls; no data is loaded until Init is
        /// called.
        /// </summary>
        public BidManageControl() {
            CLLog.Info("函数调用：BidManageControl.BidManageControl");
            InitializeComponent();
        }

        public DateTime FromDate { get { return _fromDate; } }
        public DateTime ToDate { get { return _toDate; } }

        /// <summary>
        /// Fills the region each bidding scheme should use and saves the mapping. Any exception is
        /// logged and swallowed, so Init carries on even if region lookup fails.
        /// </summary>
        private void InitCurrentRegionInfo() {
            try {

                List<object> parameters = new List<object>();
                parameters.Add(BaseAppSetting.GetInstance().AreaDic);
                parameters.Add(BaseAppSetting.GetInstance().AreaMapping);
                parameters.Add(BaseAppSetting.GetInstance().AreaCodeMap_keyofname_api);
                // The three area tables are handed to the IP lookup in this order before the
                // current region is read from it.
                IPSearch.GetInstance().InitCity(parameters);
                int currentRegion = IPSearch.GetInstance().CurrentRegionCode_houtai;

                Dictionary<int, int> regionMapping = BaseAppSetting.GetInstance().RegionMapping;
                // A scheme whose region was never chosen counts as uncertain (0), as the bid
                // checks read every scheme's entry.
                foreach (SchemeInfo schemeInfo in SchemeUtil.GetInstance().SchemeList) {
                    // Example: with schemes 41 and 42 and a mapping holding only 42→5, this adds
                    // 41→0.
                    if (!regionMapping.ContainsKey(schemeInfo.SchemeId)) regionMapping[schemeInfo.SchemeId] = 0;
                }
                // Keys with value 0 are collected first, so the dictionary is not written while
                // its Keys collection is being enumerated, which the enumerator may reject.
                List<int> uncertains = new List<int>();
                foreach (int localRegion in regionMapping.Keys) {
                    if (regionMapping[localRegion] == 0) {
                        uncertains.Add(localRegion);
                    }
                }
                // Example: mapping {41→0, 42→5} with current region 3 becomes {41→3, 42→5}; a
                // scheme already set keeps its region.
                foreach (int uncertain in uncertains) {
                    regionMapping[uncertain] = currentRegion;
                }
                StrategyController sc = new StrategyController();
                // Writes the updated mapping out through StrategyController, so the filled-in
                // regions persist beyond this session.
                sc.SetRegionMappingToSettingDB();
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Public entry point for loading the page; it may be called from a non-UI thread, which is
        /// why UI work here goes through base.Invoke.
        /// </summary>
        public void Init() {
            CLLog.Info("函数调用：BidManageControl.Init");

            if (!_init) {
                // Region mapping is completed before InitTimingTaskManager runs, since the timing
                // task reads its region from the same mapping.
                InitCurrentRegionInfo();
                CommonFunc.GetInstance().InitCkey();
                // Invoke blocks until the UI thread has built the remote region list, so later
                // steps can rely on it.
                base.Invoke((MethodInvoker)delegate() { UiUtils.InitRemoteRegionList(); });
                BaseAppSetting.GetInstance().InitAreaDic();
                // Takes the scheme from SchemeUtil; the page's own scheme field is set separately
                // by InitSchemeItems from the combo's first item.
                regionControl.Scheme = SchemeUtil.GetInstance().Scheme;
                InitSchemeItems();
                InitTimingTaskManager();
                _init = true;
            }
            // These three run on every Init, so calling Init again reloads plans, strategies,
            // costs and the grid for the current account.
            InitDataSource();
            DataBinding();
            RefreshAccountInfo();
        }

        /// <summary>
        /// Account data is only refreshed while its tab is the one shown.
        /// </summary>
        private void RefreshAccountInfo() {
            if (bidTabControl.SelectedTabPage == accTabPage)
                accountInfoControl.RefreshAllDatas();
        }

        /// <summary>
        /// Order matters: the plan dictionary is built first, strategies are then applied to it,
        /// and cost data is filled into the same dictionary while setting the date range.
        /// </summary>
        private void InitDataSource() {
            CLLog.Info("函数调用：BidManageControl.InitDataSource");
            // CurAccName may be null when no account is current; the controller receives it as is.
            _planDic = MyControler.GetInnerDic(CurAccName, scheme);
            // 初始化策略
            MyControler.InitBidStrategy(_planDic, CurAccName, scheme);
            // 初始化数据
            MyControler.InitCostData(_planDic, BaseGlobalData.GetInstance().CurrentAccountInfo, SchemeUtil.GetInstance().IsPcDevice(), ref _fromDate, ref _toDate);
            // Latest rank info is loaded last, after the keywords it belongs to exist in the
            // dictionary.
            InitLatestRankInfo(CurAccName);
        }

        /// <summary>
        /// Reloads only the cost figures and date range into the existing plan dictionary, without
        /// rebuilding plans or strategies.
        /// </summary>
        public void InitCostData() {
            MyControler.InitCostData(_planDic, BaseGlobalData.GetInstance().CurrentAccountInfo, SchemeUtil.GetInstance().IsPcDevice(), ref _fromDate, ref _toDate);
        }
        /// <summary>
        /// Creates one BidController on first use and returns that same instance on every later
        /// call.
        /// </summary>
        private BidController MyControler {
            get {
                if (_bidControler == null)
                    _bidControler = new BidController();

                return _bidControler;
            }
        }
        /// <summary>
        /// Empties the plan dictionary before dropping the reference, then detaches the grid and
        /// clears the search text and both side panels so nothing stale stays visible.
        /// </summary>
        public void Clear() {
            CLLog.Info("函数调用：BidManageControl.Clear");
            if (_planDic != null)
                _planDic.Clear();
            _planDic = null;
            strategyGridControl.DataSource = null;
            strategyGridView.FindFilterText = null;
            keywordInfoPanel.KeywordInfoList = null;
            strategyControl.KeywordList = null;
        }

        /// <summary>
        /// Zeroes the six statistics (clicks, views, CTR, CPC, cost, average rank) of every keyword
        /// under every plan and unit, leaving strategies and bids untouched. Returns at once when
        /// no plans are loaded, and skips a plan or unit whose child dictionary is null.
        /// </summary>
        public void ClearedCostData() {
            if (_planDic == null || _planDic.Keys.Count == 0) return;

            foreach (long planId in _planDic.Keys) {
                AGEnterprisePlanInfo aGEnterprisePlanInfo = _planDic[planId];
                if (aGEnterprisePlanInfo.UnitDic != null) {
                    foreach (long unitId in aGEnterprisePlanInfo.UnitDic.Keys) {
                        AGEnterpriseUnitInfo aGEnterpriseUnitInfo = aGEnterprisePlanInfo.UnitDic[unitId];
                        if (aGEnterpriseUnitInfo.KeywordDic != null) {
                            // Only field values change inside the loops, never the dictionaries,
                            // so enumerating their Keys stays valid.
                            foreach (long keywordId in aGEnterpriseUnitInfo.KeywordDic.Keys) {
                                AGEnterpriseKeywordInfo aGEnterpriseKeywordInfo = aGEnterpriseUnitInfo.KeywordDic[keywordId];

                                aGEnterpriseKeywordInfo.Clicks = 0;
                                aGEnterpriseKeywordInfo.Views = 0;
                                aGEnterpriseKeywordInfo.CTR = 0;
                                aGEnterpriseKeywordInfo.CPC = 0;
                                aGEnterpriseKeywordInfo.Cost = 0;
                                aGEnterpriseKeywordInfo.AverageRank = 0;
                            }
                        }
                    }
                }
            }
        }

        private void ControlLocked(bool isLocked) {
            if (lockedHandler != null)
                lockedHandler(isLocked);
        }

        private void InitAreaDic() {
            BaseAppSetting.GetInstance().InitAreaDic();
        }

        /// <summary>
        /// The keyword list is built on the calling thread; only the grid and panel updates run on
        /// the UI thread.
        /// </summary>
        private void DataBinding() {
            CLLog.Info("函数调用：BidManageControl.DataBinding");
            List<AGEnterpriseKeywordInfo> keywordList = GetGridControlDataSource4Acc();
            base.Invoke((MethodInvoker)delegate() {
                strategyGridControl.RefreshDataSource();
                // Search text and both side panels are reset before the new list is bound, so the
                // panels do not show a selection from the previous data.
                strategyGridView.FindFilterText = null;
                keywordInfoPanel.KeywordInfoList = null;
                strategyControl.KeywordList = null;
                strategyGridControl.DataSource = keywordList;
                strategyGridControl.RefreshDataSource();
                GridRefreshDataSource();
            });
        }

        public int Scheme { get { return scheme; } }
        /// <summary>
        /// Null when no current account is set; callers such as IsCurAccountPaused check for that.
        /// </summary>
        private string CurAccName {
            get {
                if (BaseGlobalData.GetInstance().CurrentAccountInfo != null) {
                    return BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
                } else
                    return null;
            }
        }
        /// <summary>
        /// The selected keywords (null when nothing is selected) go to both the info panel and the
        /// strategy editor, then drive the button states.
        /// </summary>
        private void StrategyGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            List<AGEnterpriseKeywordInfo> keywordInfoList = GetGridControlSelectKeywordList();
            keywordInfoPanel.KeywordInfoList = keywordInfoList;
            strategyControl.KeywordList = keywordInfoList;
            ModifyButtonsState(keywordInfoList);
        }
        /// <summary>
        /// Returns null when no row is selected. For each selected keyword row it removes the
        /// strategy, clears the last bid history id and blanks the last rank text, changing the row
        /// objects in place; rows that are not keyword rows are skipped.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlSelKeywordListAndDelStrategy() {
            List<AGEnterpriseKeywordInfo> selKeywordList = null;
            int[] selectedRows = strategyGridView.GetSelectedRows();
            if (selectedRows.Length > 0) {
                selKeywordList = new List<AGEnterpriseKeywordInfo>();
            }
            foreach (int rowHandle in selectedRows) {
                AGEnterpriseKeywordInfo keywordInfo = strategyGridView.GetRow(rowHandle) as AGEnterpriseKeywordInfo;
                if (keywordInfo != null) {
                    keywordInfo.BidStrategy = null;
                    keywordInfo.LastBidHistoryId = null;
                    keywordInfo.LastRankInfo = string.Empty;
                    selKeywordList.Add(keywordInfo);
                }
            }
            return selKeywordList;
        }

        /// <summary>
        /// Gives each selected keyword its own strategy parsed from the template's XML, so rows
        /// never share one strategy object; a null template clears the strategy instead. Either way
        /// the last bid history id and success flag are reset. Returns null when nothing is
        /// selected.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlSelKeywordListAndSetStrategy(BaseStrategy bidStrategy) {
            List<AGEnterpriseKeywordInfo> selKeywordList = null;
            int[] selectedRows = strategyGridView.GetSelectedRows();
            if (selectedRows.Length > 0) {
                selKeywordList = new List<AGEnterpriseKeywordInfo>();
            }
            foreach (int rowHandle in selectedRows) {
                AGEnterpriseKeywordInfo keywordInfo = strategyGridView.GetRow(rowHandle) as AGEnterpriseKeywordInfo;
                if (keywordInfo != null) {
                    if (bidStrategy != null) {
                        keywordInfo.BidStrategy = Convertor.GetInstance().GetStrategyByXML(bidStrategy.GetXml);
                        // Max bid is copied from the template after parsing, and the local price
                        // and ratio come from each keyword's current values, so these differ per
                        // row.
                        keywordInfo.BidStrategy.MaxBid = bidStrategy.MaxBid;
                        keywordInfo.BidStrategy.LocalPrice = keywordInfo.CurrentBid;
                        keywordInfo.BidStrategy.LocalPriceRatio = keywordInfo.PriceRatio;
                        // Device is 0 when this page's scheme is a PC scheme and 1 otherwise.
                        keywordInfo.BidStrategy.Device = SchemeUtil.GetInstance().IsPcDevice(scheme) ? 0 : 1;
                    } else {
                        keywordInfo.BidStrategy = null;
                    }
                    keywordInfo.LastBidHistoryId = null;
                    keywordInfo.BidSuccessYn = false;
                    selKeywordList.Add(keywordInfo);
                }
            }
            return selKeywordList;
        }

        /// <summary>
        /// Returns the keyword objects of the selected rows, or null (not an empty list) when no
        /// row is selected, which the callers' null checks rely on.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlSelectKeywordList() {
            List<AGEnterpriseKeywordInfo> selKeywordList = null;
            int[] selectedRows = strategyGridView.GetSelectedRows();
            if (selectedRows.Length > 0) {
                selKeywordList = new List<AGEnterpriseKeywordInfo>();
            }
            foreach (int rowHandle in selectedRows) {
                AGEnterpriseKeywordInfo keywordInfo = strategyGridView.GetRow(rowHandle) as AGEnterpriseKeywordInfo;
                if (keywordInfo != null) {
                    selKeywordList.Add(keywordInfo);
                }
            }
            return selKeywordList;
        }

        /// <summary>
        /// Registers TimerAction as the timer callback, loads the stored timing task, fills its
        /// region and next run time, and hands it to the manager. The timer is only started when
        /// the task is valid.
        /// </summary>
        private void InitTimingTaskManager() {
            TimerCallback callback = new TimerCallback(TimerAction);
            TimingTaskManager.GetInstance().InitTimer(callback);

            TimingTaskInfo timingTaskInfo = MyControler.GetTimingTaskInfo();
            // The plan's row keeps no region (its area is -1): a timing run bids in the region
            // chosen for its scheme.
            int regionId;
            // If the scheme has no mapping entry, RegionId keeps the value the task came with.
            if (BaseAppSetting.GetInstance().RegionMapping.TryGetValue(timingTaskInfo.SchemeId, out regionId))
                timingTaskInfo.RegionId = regionId;
            timingTaskInfo.RunningTime = timingTaskInfo.GetRunTime();
            TimingTaskManager.GetInstance().InitTimingTaskInfo(timingTaskInfo);

            if (timingTaskInfo.TimerValid) {
                // When a scheduled run was missed, the manager asks whether to run it now instead
                // of starting the timer here.
                if (TimingTaskManager.GetInstance().IsSomeTimingTaskNotExecute) {
                    TimingTaskManager.GetInstance().AskToExecTimingTaskNow();
                } else {
                    TimingTaskManager.GetInstance().TimerStart();
                }
            }
        }

        /// <summary>
        /// Called through the TimerCallback. Nothing happens while the manager reports a blocking
        /// task, and a task without a region shows a prompt and is not rescheduled.
        /// </summary>
        private void TimerAction(object state) {
            TimingTaskInfo timingTaskInfo = TimingTaskManager.GetInstance().TimingTaskInfo;
            if (!TimingTaskManager.GetInstance().IsContainsBlockTask) {
                if (timingTaskInfo.RegionId != 0) {
                    // Invoke waits for the bid task to finish on the UI thread, so the last run
                    // time below is written only after the bid has run.
                    base.Invoke((MethodInvoker)delegate() {
                        ExecBidTask(4);
                    });
                    // 重置执行时间
                    TimingTaskManager.GetInstance().TimingTaskInfo.LastRunTime = DateTime.Now.ToString();
                    // Moves the timer to the following run only after a run; the zero-region
                    // branch leaves the schedule as it is.
                    TimingTaskManager.GetInstance().TimerChangeNextRunningTime();
                } else {
                    SmbMessageBox smb = new SmbMessageBox();
                    smb.Show("请重新选择定时竞价的执行地域", "提示", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Linear search of the remote region list; returns the first entry with this id, or null
        /// when the id is 0 or not found.
        /// </summary>
        private RemoteRegion GetRegion(int regionId) {
            RemoteRegion remoteRegion = null;
            if (regionId != 0) {
                List<RemoteRegion> remoteLocationList = BaseAppSetting.GetInstance().RemoteRegionList;
                for (int i = 0; i < remoteLocationList.Count; i++) {
                    if (remoteLocationList[i].RegionId == regionId) {
                        remoteRegion = remoteLocationList[i];
                        break;
                    }
                }
            }
            return remoteRegion;
        }

        /// <summary>
        /// Editor changes can alter whether the pending strategy is modified or valid, so button
        /// states are recomputed for the current selection.
        /// </summary>
        private void StrategyControl_ValueChangedEvent() {
            List<AGEnterpriseKeywordInfo> keywordInfoList = GetGridControlSelectKeywordList();
            ModifyButtonsState(keywordInfoList);
        }

        private bool IsGridSelKeywordsContainsStrategy() {
            List<AGEnterpriseKeywordInfo> selKeywordList = GetGridControlSelectKeywordList();
            return IsGridSelKeywordsContainsStrategy(selKeywordList);
        }

        /// <summary>
        /// Does nothing while a bid is running, so the buttons keep their state until it ends. The
        /// editor's strategy is read only when rows are selected; otherwise isModified and
        /// isAllVaild stay false and only keywords' saved strategies count.
        /// </summary>
        private void ModifyButtonsState(List<AGEnterpriseKeywordInfo> selKeywordList) {
            if (BaseGlobalData.GetInstance().InBid) return;
            bool isModified = false;
            bool isAllVaild = false;
            bool isAccPaused = IsCurAccountPaused();
            BaseStrategy backupStrategy = null;
            if (selKeywordList != null && selKeywordList.Count > 0) {
                backupStrategy = strategyControl.GetStrategy(ref isModified, ref isAllVaild);
            }
            bool containsCouldBid = IsGridSelKeywordsContainsCouldBid(selKeywordList, backupStrategy);
            bool containsCouldExecBid = IsGridSelKeywordsContainsCouldExecBid(selKeywordList);
            bool containsStrategy = IsGridSelKeywordsContainsStrategy(selKeywordList);

            ModifyBidNowBtnDes(isModified);
            // The menu bid needs a saved strategy on some row, while the button also accepts the
            // editor's unsaved strategy.
            bidNowMenuItem.Enabled = isAccPaused ? false : containsCouldExecBid;
            // Example: account not paused, one selected row without a strategy, editor modified
            // and valid and returning a strategy: the button is enabled and reads as save-and-bid,
            // save is enabled, the menu item is disabled. If the edit is invalid the button is
            // disabled.
            bidNowBtn.Enabled = isAccPaused ? false : ((containsCouldBid != false) && (isModified == false || (isModified && isAllVaild)));
            saveStrategyBtn.Enabled = isModified && isAllVaild;
            delStrategyBtn.Enabled = containsStrategy;
        }

        /// <summary>
        /// Finds the first account whose name equals the current one and returns its paused flag;
        /// false when there is no current account, no account list or no match.
        /// </summary>
        private bool IsCurAccountPaused() {
            bool isPaused = false;
            if (!string.IsNullOrEmpty(CurAccName) && BaseGlobalData.GetInstance().AccountList != null && BaseGlobalData.GetInstance().AccountList.Count > 0) {
                foreach (ZallaBexInfo accountInfo in BaseGlobalData.GetInstance().AccountList) {
                    if (accountInfo.Accname == CurAccName) {
                        if (accountInfo.IsPaused) {
                            isPaused = true;
                        }
                        break;
                    }
                }
            }
            return isPaused;
        }
        
        /// <summary>
        /// True when any selected keyword has a saved strategy, or the editor supplied one, and its
        /// bid status is not the text marking it as unable to bid.
        /// </summary>
        private bool IsGridSelKeywordsContainsCouldBid(List<AGEnterpriseKeywordInfo> selKeywordList, BaseStrategy backupStrategy) {
            bool containsCouldBid = false;
            if (selKeywordList != null && selKeywordList.Count > 0) {
                foreach (AGEnterpriseKeywordInfo keywordInfo in selKeywordList) {
                    if ((keywordInfo.BidStrategy != null || backupStrategy != null)
                        && keywordInfo.BidStatus != "该关键词不支持竞价") {
                        containsCouldBid = true;
                        break;
                    }
                }
            }
            return containsCouldBid;
        }
        /// <summary>
        /// Stricter than the check above: needs a saved strategy on the keyword itself and a bid
        /// status that is neither the unable-to-bid text nor empty.
        /// </summary>
        private bool IsGridSelKeywordsContainsCouldExecBid(List<AGEnterpriseKeywordInfo> selKeywordList) {
            bool containsCouldExecBid = false;
            if (selKeywordList != null && selKeywordList.Count > 0) {
                foreach (AGEnterpriseKeywordInfo keywordInfo in selKeywordList) {
                    if (keywordInfo.BidStrategy != null
                        && keywordInfo.BidStatus != "该关键词不支持竞价"
                        && keywordInfo.BidStatus != string.Empty) {
                        containsCouldExecBid = true;
                        break;
                    }
                }
            }
            return containsCouldExecBid;
        }
        /// <summary>
        /// True as soon as one selected keyword has a saved strategy; false for a null or empty
        /// list.
        /// </summary>
        private bool IsGridSelKeywordsContainsStrategy(List<AGEnterpriseKeywordInfo> selKeywordList) {
            bool containsStrategy = false;
            if (selKeywordList != null && selKeywordList.Count > 0) {
                foreach (AGEnterpriseKeywordInfo keywordInfo in selKeywordList) {
                    if (keywordInfo.BidStrategy != null) {
                        containsStrategy = true;
                        break;
                    }
                }
            }
            return containsStrategy;
        }
        /// <summary>
        /// The longer save-and-bid label gets a 120-pixel-wide button, the plain label 80.
        /// </summary>
        private void ModifyBidNowBtnDes(bool isModified) {
            bidNowBtn.Text = isModified ? "保存并立即竞价" : "立即竞价";
            bidNowBtn.Size = isModified ? new System.Drawing.Size(120, 26) : new System.Drawing.Size(80, 26);
        }
        /// <summary>
        /// Each selection change flips the strategy-only flag rather than reading the chosen item,
        /// then rebinds the grid from the current tree node.
        /// </summary>
        private void StategyFilterCbx_SelectedIndexChanged(object sender, EventArgs e) {
            _isShowHaveStrategyOnly = !_isShowHaveStrategyOnly;
            List<AGEnterpriseKeywordInfo> currentKeywordList = GetGridControlDataSource(BaseGlobalData.GetInstance().CurTreeListNode);
            strategyGridControl.DataSource = currentKeywordList;
            GridRefreshDataSource();
        }

        private void FetchRankInfoBtn_Click(object sender, EventArgs e) {
            FetchRankInfo();
        }

        /// <summary>
        /// Maps the Tag of the toggled check box to the column whose visibility it sets; a tag not
        /// listed here changes nothing.
        /// </summary>
        private void CustomColumnsChanged(object sender, EventArgs e) {
            if (sender is CheckEdit) {
                CheckEdit checkEdit = sender as CheckEdit;
                bool visible = checkEdit.Checked;
                switch (checkEdit.Tag.ToString()) {
                    case "plan":
                        colPlanName.Visible = visible;
                        break;
                    case "unit":
                        colUnitName.Visible = visible;
                        break;
                    case "ispause":
                        colIsPause.Visible = visible;
                        break;
                    case "status":
                        colStatus.Visible = visible;
                        break;
                    case "quality":
                        colQuality.Visible = visible;
                        break;
                    case "views":
                        colViews.Visible = visible;
                        break;
                    case "clicks":
                        colClicks.Visible = visible;
                        break;
                    case "cost":
                        colCost.Visible = visible;
                        break;
                    case "cpc":
                        colCPC.Visible = visible;
                        break;
                    case "ctr":
                        colCTR.Visible = visible;
                        break;
                    case "averagerank":
                        colAverageRank.Visible = visible;
                        break;
                }
            }
        }

        private void DeleteStrategy(object sender, EventArgs e) {
            DeleteSelHandlesStrategy();
        }

        #region Scheme Area
        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread. Per-user names from
        /// the scheme configuration replace default names in the shared SchemeList before the combo
        /// is rebuilt from it.
        /// </summary>
        private void InitSchemeItems() {
            MethodInvoker methodInvoker = null;
            if (this.InvokeRequired) {
                if (methodInvoker == null)
                    methodInvoker = new MethodInvoker(() => {
                        InitSchemeItems();
                    });
                this.Invoke(methodInvoker);
            } else {
                string userId = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                Dictionary<string, Dictionary<int, string>> userSchemeConfiguration = SchemeUtil.GetInstance().GetUserSchemeConfiguration();
                Dictionary<int, string> dic = null;
                // Users with no entry in the configuration keep the default scheme names.
                if (userSchemeConfiguration.TryGetValue(userId, out dic)) {
                    foreach (SchemeInfo si in SchemeUtil.GetInstance().SchemeList) {
                        SchemeInfo schemeInfo = si;
                        if (dic.ContainsKey(schemeInfo.SchemeId)) {
                            schemeInfo.SchemeName = dic[schemeInfo.SchemeId];
                        }
                    }
                }
                schemeICBE.Properties.Items.Clear();
                foreach (SchemeInfo si in SchemeUtil.GetInstance().SchemeList) {
                    SchemeInfo schemeInfo = si;
                    schemeICBE.Properties.Items.Add(new ImageComboBoxItem(schemeInfo.SchemeName, schemeInfo.SchemeId, -1));
                }
                schemeICBE.SelectedIndex = 0;
                // The scheme shown is the one the page works on (执行方案 and 循环竞价 run it).
                scheme = (int)schemeICBE.EditValue;
                // The handler is attached after SelectedIndex is set, so filling the combo does
                // not start a scheme switch.
                schemeICBE.SelectedValueChanged += new EventHandler(SchemeICB_SelectedValueChanged);
            }
        }
        /// <summary>
        /// The dialog gets the current name and the other schemes' names; the rename is applied
        /// only when it closes with OK.
        /// </summary>
        private void RenameSchemeLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            string curSchemeName = string.Empty;
            List<string> others = null;
            GetExistSchemeName(ref curSchemeName, ref others);

            Forms.FrmRenameScheme frms = new Forms.FrmRenameScheme(curSchemeName, others);
            if (frms.ShowDialog() == DialogResult.OK) {
                RenameSchemeName(frms.SchemeName);
            }
        }
        /// <summary>
        /// Splits SchemeList into this page's scheme name and the rest; curSchemeName keeps its
        /// passed value when no scheme matches.
        /// </summary>
        private void GetExistSchemeName(ref string curSchemeName, ref List<string> others) {
            others = new List<string>();
            foreach (SchemeInfo schemeInfo in SchemeUtil.GetInstance().SchemeList) {
                if (schemeInfo.SchemeId == scheme) {
                    curSchemeName = schemeInfo.SchemeName;
                } else {
                    others.Add(schemeInfo.SchemeName);
                }
            }
        }
        /// <summary>
        /// Updates both the combo item's text and the matching SchemeList entry, so the display and
        /// the shared list agree.
        /// </summary>
        private void RenameSchemeName(string schemeName) {
            schemeICBE.Properties.Items[schemeICBE.SelectedIndex].Description = schemeName;
            foreach (SchemeInfo schemeInfo in SchemeUtil.GetInstance().SchemeList) {
                if (schemeInfo.SchemeId == scheme) {
                    schemeInfo.SchemeName = schemeName;
                    break;
                }
            }
        }
        /// <summary>
        /// Follows SchemeUtil's current scheme; setting EditValue can raise SelectedValueChanged
        /// and so start a scheme switch.
        /// </summary>
        public void ModifySchemeControl() {
            scheme = SchemeUtil.GetInstance().Scheme;
            schemeICBE.EditValue = scheme;
        }

        /// <summary>
        /// The switch runs on a new thread so the UI does not wait for it; code on that thread must
        /// reach controls through Invoke.
        /// </summary>
        private void SchemeICB_SelectedValueChanged(object sender, EventArgs e) {
            Thread executeThread = new Thread(SwitchingScheme);
            executeThread.Start();
        }
        #endregion
    }
}
