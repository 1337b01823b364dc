/*
 * Drives the strategy grid of the bid management control. It switches the active scheme, fills the
 * grid with keywords from the plan → unit → keyword dictionary _planDic, and handles the context
 * menu and buttons that copy, paste, delete, save and bid with strategies.
 * GetGridControlDataSource turns the focused tree node into a keyword list and honours the
 * _isShowHaveStrategyOnly filter. A scheme switch resets the dictionary's keywords, reloads
 * strategies, cost and rank data through MyControler, then redraws the grid for PC or mobile. Work
 * that may run off the UI thread marshals control changes through Invoke, and the longer
 * operations are bracketed by ControlLocked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBaseEntity.agbiddingrankdata;
using TordaRex.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using NorraTor.Function;
using NorraTor.Entity;
using System.Threading;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using TeltaLix.Bid;
using TeltaLix;
using DevExpress.XtraTreeList.Nodes;
using JaldaTix.Forms.BizForms.Common;
using DevExpress.XtraTreeList;
using JaldaTix;
using DevExpress.XtraGrid;
using TordaRex.Controls;
using log4net;
using JaldaTix.Forms.BizForms;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace TordaRex
{
    public partial class BidManageControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region 切换Scheme

        /// <summary>
        /// Rebuilds everything for the scheme picked in schemeICBE, in a set order. Junk is cleared
        /// before the scheme is read, so strategies and statistics from the previous scheme are
        /// gone before new ones load. Scheme ids are stamped before strategies and cost data are
        /// loaded. Rank info is applied after the data source may be rebound, and the grid is
        /// refreshed before device columns are redrawn and the first row selected. Errors are
        /// logged and not rethrown.
        /// </summary>
        private void SwitchingScheme()
        {
            try
            {
                ControlLocked(true);
                ClearJunkInPlanDic();
                bool canBeRenamed = InitScheme();
                InitPlanDicAllKeywordInfoSchemeId();
                InitRenameLinkVisible(canBeRenamed);
                MyControler.InitBidStrategy(_planDic, CurAccName, scheme);
                // The date range is passed by ref, so any range that InitCostData sets is kept in
                // the control's fields.
                MyControler.InitCostData(_planDic, BaseGlobalData.GetInstance().CurrentAccountInfo, SchemeUtil.GetInstance().IsPcDevice(), ref _fromDate, ref _toDate);
                // If the 'strategy only' filter was on, it is turned off here, so after a switch
                // the grid lists every keyword of the current tree node.
                RebindGridControlDataSourceIfNeed();
                InitLatestRankInfo(CurAccName);
                GridRefreshDataSource();
                DrawDevice();               
                SelectGridViewFirstLine();
                // Marshalled with Invoke so the combo is touched only on its owning thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.ResetRegionCbxWitoutEvnet();
                }));
            }
            catch (Exception ex)
            {
                string errMsg = "执行SwitchingScheme时出现错误，错误原因为：" + ex;
                CLLog.Error(errMsg);
            }
            finally
            {
                // In finally so the control is unlocked even when a step above throws.
                ControlLocked(false);
            }
        }

        /// <summary>
        /// Switches the strategy editor between its default layout, used for PC schemes, and its
        /// mobile layout.
        /// </summary>
        private void DrawStrategyType(bool isPCDevice)
        {
            if (isPCDevice)
            {
                strategyControl.SetDefaultType();
            }
            else
            {
                strategyControl.SetMobileType();
            }
        }

        /// <summary>
        /// Rebinds four grid columns to either the PC or the mobile properties of the keyword and
        /// renames the device band. For example, on mobile colCurrentBid shows CurrentBid_Mobile
        /// instead of CurrentBidDouble. The field names must match property names exactly, or those
        /// columns show no values.
        /// </summary>
        private void DrawStrategyGridView(bool isPCDevice)
        {
            this.colQuality.FieldName = isPCDevice ? "Quality" : "MobileQuality";
            this.colCurrentBid.FieldName = isPCDevice ? "CurrentBidDouble" : "CurrentBid_Mobile";
            this.colLastBid.FieldName = isPCDevice ? "LastBidStr" : "LastBid_MobileStr";
            this.colMaxBid.FieldName = isPCDevice ? "MaxBidStr" : "MaxBidMobileStr";
            this.bandDevice.Caption = isPCDevice ? "PC端" : "移动端";
        }

        /// <summary>
        /// Reads the selected scheme id, publishes it to SchemeUtil for code that reads the shared
        /// scheme, and returns whether that scheme may be renamed. If no SchemeInfo in SchemeList
        /// has the id, the result stays true.
        /// </summary>
        private bool InitScheme()
        {
            // EditValue must hold a boxed int; any other value, including null, makes this cast
            // throw.
            scheme = (int)schemeICBE.EditValue;
            SchemeUtil.GetInstance().Scheme = scheme;
            bool canBeRenamed = true;
            foreach (SchemeInfo schemeInfo in SchemeUtil.GetInstance().SchemeList)
            {
                if (schemeInfo.SchemeId == this.scheme)
                {
                    canBeRenamed = schemeInfo.CanModified;
                    break;
                }
            }
            return canBeRenamed;
        }

        /// <summary>
        /// Shows or hides the rename link, invoking onto the UI thread when called from another
        /// thread and setting it directly otherwise.
        /// </summary>
        private void InitRenameLinkVisible(bool canBeRenamed)
        {
            MethodInvoker myMethod = null;
            if (this.InvokeRequired)
            {
                if (myMethod == null)
                    myMethod = () =>
                    {
                        renameSchemeLink.Visible = canBeRenamed;
                    };
                this.Invoke(myMethod);
            }
            else
            {
                this.renameSchemeLink.Visible = canBeRenamed;
            }
        }

        /// <summary>
        /// Acts only when the 'have strategy only' filter is on: it binds the full keyword list of
        /// the current tree node and shows btnIgnoreInvalid again. The grid assignment runs on the
        /// UI thread.
        /// </summary>
        private void RebindGridControlDataSourceIfNeed()
        {
            if (_isShowHaveStrategyOnly)
            {
                // Must be cleared before GetGridControlDataSource, which reads this flag to skip
                // keywords that have no BidStrategy.
                _isShowHaveStrategyOnly = false;
                var dataSourceList = GetGridControlDataSource(BaseGlobalData.GetInstance().CurTreeListNode);
                this.Invoke(new MethodInvoker(() =>
                {
                    strategyGridControl.DataSource = dataSourceList;
                    btnIgnoreInvalid.Visible = true;
                }));
            }
        }

        /// <summary>
        /// Selects the grid's first row. Off the UI thread it re-invokes itself through Invoke. On
        /// the UI thread it clears the selection with the SelectionChanged handler detached, then
        /// reattaches it before SelectRow(0), so only the final selection raises the event.
        /// </summary>
        private void SelectGridViewFirstLine()
        {
            MethodInvoker myMethod = null;
            if (this.InvokeRequired)
            {
                if (myMethod == null)
                    myMethod = () =>
                    {
                        SelectGridViewFirstLine();
                    };
                this.Invoke(myMethod);
            }
            else
            {
                //避免选择时，调用SelectionChanged事件，引起球形控件显示问题。
                strategyGridView.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(this.StrategyGridView_SelectionChanged);
                strategyGridView.ClearSelection();
                strategyGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.StrategyGridView_SelectionChanged);
                strategyGridView.SelectRow(0);
            }
        }

        #endregion

        /// <summary>
        /// 筛选数据
        /// </summary>
        /// <param name="focusedNode"></param>
        public void DataFilter(TreeListNode focusedNode)
        {
            // A null node leaves the current data source untouched.
            if (focusedNode == null)
                return;
            // The list is built on the calling thread; only the assignment is marshalled to the UI
            // thread.
            var dataSourceList = GetGridControlDataSource(focusedNode);
            this.Invoke(new MethodInvoker(() =>
            {
                strategyGridControl.DataSource = dataSourceList;
            }));
        }

        /// <summary>
        /// Drops any column filters and applies a find-panel search for the given text, on the UI
        /// thread. The text and control are captured through locals by the lambda.
        /// </summary>
        public void DataFind(string text)
        {
            var myText = text;
            var myControl = this;
            this.Invoke(new MethodInvoker(() =>
            {
                myControl.strategyGridView.ClearColumnsFilter();
                myControl.strategyGridView.ApplyFindFilter(myText);
            }));
        }

        /// <summary>
        /// Write-only: setting it just changes the device label to the PC or the mobile caption,
        /// and no value is kept.
        /// </summary>
        private bool IsPCDevice
        {
            set
            {
                this.deviceLbl.Text = value ? "PC端:" : "移动端:";
            }
        }

        /// <summary>
        /// 绘制设备端信息。
        /// </summary>
        private void DrawDevice()
        {
            // Reads the device type of the current scheme on the calling thread. Then, in one
            // Invoke, it updates the label, the editor layout and the grid columns so all three
            // agree.
            var myControl = this;
            var isPCDevice = SchemeUtil.GetInstance().IsPcDevice(SchemeUtil.GetInstance().Scheme);
            this.Invoke(new MethodInvoker(() =>
            {
                myControl.IsPCDevice = isPCDevice;
                myControl.DrawStrategyType(isPCDevice);
                myControl.DrawStrategyGridView(isPCDevice);
            }));
        }

        /// <summary>
        /// Maps the focused node to a keyword list. Level 0 (account) gives every keyword in
        /// _planDic. Level 1 (plan) uses NodeId as the plan id. Level 2 (unit) uses ParentId as the
        /// plan id and NodeId as the unit id. Any other level, a null record or a null _planDic
        /// returns null, and binding null shows no rows.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlDataSource(TreeListNode node)
        {
            if (_planDic == null || node == null)
                return null;

            List<AGEnterpriseKeywordInfo> dataSourceList = null;
            // The record behind the node must be a NodeInfo or null; any other type makes this
            // cast throw.
            NodeInfo nodeinfo = (NodeInfo)node.TreeList.GetDataRecordByNode(node);
            if (nodeinfo != null)
            {
                if (nodeinfo.Level == 0)//如果是账户节点
                {
                    dataSourceList = GetGridControlDataSource4Acc();
                }
                else if (nodeinfo.Level == 1)//如果是计划
                {
                    var planid = nodeinfo.NodeId;
                    dataSourceList = GetGridControlDataSource4Plan(planid);
                }
                else if (nodeinfo.Level == 2)//如果是单元
                {
                    var planid = nodeinfo.ParentId;
                    var unitid = nodeinfo.NodeId;
                    dataSourceList = GetGridControlDataSource4Unit(planid, unitid);
                }
            }

            return dataSourceList;
        }

        /// <summary>
        /// Flattens plan → unit → keyword into one list in dictionary enumeration order. Plans or
        /// units with a null child dictionary are skipped. With _isShowHaveStrategyOnly set,
        /// keywords without a BidStrategy are left out. Returns null only when _planDic is null,
        /// otherwise a possibly empty list.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlDataSource4Acc()
        {
            List<AGEnterpriseKeywordInfo> dataSourceList = null;
            if (_planDic != null)
            {
                dataSourceList = new List<AGEnterpriseKeywordInfo>();
                foreach (var planid in _planDic.Keys)
                {
                    AGEnterprisePlanInfo plan = _planDic[planid];
                    if (plan.UnitDic != null)
                    {
                        foreach (var unitid in plan.UnitDic.Keys)
                        {
                            AGEnterpriseUnitInfo unit = plan.UnitDic[unitid];
                            if (unit.KeywordDic != null)
                            {
                                foreach (var keywordid in unit.KeywordDic.Keys)
                                {
                                    var keyword = unit.KeywordDic[keywordid];
                                    if (keyword.BidStrategy == null && _isShowHaveStrategyOnly)
                                        continue;
                                    dataSourceList.Add(keyword);
                                }
                            }
                        }
                    }
                }
            }
            return dataSourceList;
        }

        /// <summary>
        /// Same walk as the account version, limited to one plan. Returns null when the plan id is
        /// absent or the plan has no UnitDic, and an empty list when no keyword passes the filter.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlDataSource4Plan(long planid)
        {
            List<AGEnterpriseKeywordInfo> dataSourceList = null;
            AGEnterprisePlanInfo planInfo = null;
            if (_planDic != null && _planDic.TryGetValue(planid, out planInfo) && planInfo.UnitDic != null)
            {
                dataSourceList = new List<AGEnterpriseKeywordInfo>();
                foreach (var unitid in planInfo.UnitDic.Keys)
                {
                    AGEnterpriseUnitInfo unit = planInfo.UnitDic[unitid];
                    if (unit.KeywordDic != null)
                    {
                        foreach (var keywordid in unit.KeywordDic.Keys)
                        {
                            var keyword = unit.KeywordDic[keywordid];
                            if (keyword.BidStrategy == null && _isShowHaveStrategyOnly)
                                continue;
                            dataSourceList.Add(keyword);
                        }
                    }
                }
            }
            return dataSourceList;
        }

        /// <summary>
        /// Keywords of one unit, found by plan id and then unit id. Returns null if either lookup
        /// fails or the unit has no KeywordDic.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> GetGridControlDataSource4Unit(long planid, long unitid)
        {
            List<AGEnterpriseKeywordInfo> dataSourceList = null;
            AGEnterprisePlanInfo planInfo = null;
            AGEnterpriseUnitInfo unitInfo = null;
            if (_planDic != null && _planDic.TryGetValue(planid, out planInfo) && planInfo.UnitDic != null && planInfo.UnitDic.TryGetValue(unitid, out unitInfo) && unitInfo.KeywordDic != null)
            {
                dataSourceList = new List<AGEnterpriseKeywordInfo>();
                foreach (var keywordid in unitInfo.KeywordDic.Keys)
                {
                    AGEnterpriseKeywordInfo keyword = unitInfo.KeywordDic[keywordid];
                    if (keyword.BidStrategy == null && _isShowHaveStrategyOnly)
                        continue;
                    dataSourceList.Add(keyword);
                }
            }
            return dataSourceList;
        }

        /// <summary>
        /// Sets which context menu items are enabled just before the menu opens. Paste, latest
        /// rank, op history and bid now are disabled while BaseGlobalData reports InBid. Copy
        /// strategy, rank snapshot and op history need exactly one selected row, and paste also
        /// needs a previously copied strategy.
        /// </summary>
        private void StrategyGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            int selectedRowsCount = (sender as GridView).SelectedRowsCount;
            bool inBiding = TeltaLix.BaseGlobalData.GetInstance().InBid;
            pasteStrategyMenuItem.Enabled = !inBiding && selectedRowsCount != 0 && _copiedStrategy != null;
            copyStrategyMenuItem.Enabled = selectedRowsCount == 1;
            delStrategyMenuItem.Enabled = !inBiding && selectedRowsCount != 0;
            latestRankMenuItem.Enabled = !inBiding && selectedRowsCount != 0;
            rankSnapshotMenuItem.Enabled = selectedRowsCount == 1;
            opHistoryMenuItem.Enabled = !inBiding && selectedRowsCount == 1;
            copyWholeRowMenuItem.Enabled = selectedRowsCount != 0;
            selectAllMenuItem.Enabled = selectedRowsCount != 0;
            bidNowMenuItem.Enabled = !inBiding && IsGridSelKeywordsContainsStrategy();
            delStrategyMenuItem.Enabled = !inBiding;
        }


        /// <summary>
        /// Dispatches on the clicked item's Name, so each case string must match the menu item's
        /// name exactly; unmatched names do nothing.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "bidNowMenuItem":
                    {
                        BidNow();
                        break;
                    }
                case "opHistoryMenuItem":
                    {
                        OperateHistory();
                        break;
                    }
                case "rankSnapshotMenuItem":
                    {
                        QuickView();
                        break;
                    }
                case "delStrategyMenuItem":
                    {
                        DeleteSelHandlesStrategy();
                        break;
                    }
                case "selectAllMenuItem":
                    {
                        strategyGridView.SelectAll();
                        break;
                    }
                case "copyStrategyMenuItem":
                    {
                        CopyStrategy();
                        break;
                    }
                case "pasteStrategyMenuItem":
                    {
                        PasteStrategy();
                        break;
                    }
                case "latestRankMenuItem":
                    {
                        FetchRankInfo();
                        break;
                    }
                case "copyWholeRowMenuItem":
                    {
                        strategyGridView.CopyToClipboard();
                        break;
                    }
                case "copyKeywordMenuItem":
                    {
                        // Copies only the keyword names of the selected rows, one per line.
                        CopyGridColumnToClipboard(strategyGridView, "des3");
                        break;
                    }
            }
        }

        /// <summary>
        /// Puts the KeywordName of each selected row, each followed by a newline, on the clipboard
        /// and returns true. For example, rows "a" and "b" give "a", newline, "b", newline. Returns
        /// false with no view, an empty column name or no selection. Every selected row must be an
        /// AGEnterpriseKeywordInfo.
        /// </summary>
        private bool CopyGridColumnToClipboard(GridView gridview, string column)
        {
            bool isCopy = false;
            if (gridview != null && !string.IsNullOrEmpty(column))
            {
                var rows = gridview.GetSelectedRows();
                if (rows != null && rows.Length > 0)
                {
                    var sb = new StringBuilder();
                    foreach (var rowHandle in rows)
                    {
                        var keyword = gridview.GetRow(rowHandle) as AGEnterpriseKeywordInfo;
                        sb.Append(keyword.KeywordName).Append(Environment.NewLine);
                    }
                    Clipboard.SetText(sb.ToString());
                    isCopy = true;
                }
            }
            return isCopy;
        }

        /// <summary>
        /// Opens the bid tab of the operation record dialog modally, filtered by the focused
        /// keyword's name and scheme id. Does nothing when no keyword row is focused.
        /// </summary>
        private void OperateHistory()
        {
            var keyword = strategyGridView.GetFocusedRow() as AGEnterpriseKeywordInfo;
            if (keyword != null)
            {                
                new FrmAppRecord(FrmAppRecord.RecordTab.TabBid) { SearchKeyword_Bid = keyword.KeywordName, ScheamID = keyword.ScheamId }.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the rank snapshot dialog modally for the focused keyword; does nothing without
        /// one.
        /// </summary>
        private void QuickView()
        {
            var keyword = strategyGridView.GetFocusedRow() as AGEnterpriseKeywordInfo;
            if (keyword != null)
            {
                new FrmQuickView() { Keyword = keyword }.ShowDialog();
            }
        }

        /// <summary>
        /// 删除选中的关键词的策略。
        /// </summary>
        private void DeleteSelHandlesStrategy()
        {
            // With the 'strategy only' filter on, the affected rows are removed from the grid
            // because they no longer qualify. Otherwise the rows stay and are only redrawn.
            if (_isShowHaveStrategyOnly)
            {
                DeleteSelHandlesStrategy4HaveStrategyOnly();
            }
            else
            {
                DeleteSelHandlesStrategy4All();
            }
        }

        /// <summary>
        /// Strips strategies from the selected keywords, saves them, then removes those keywords
        /// from the bound list. The data source is set to null and back so the grid rereads the
        /// plain List, which does not notify the grid of removals. When no rows remain, the
        /// strategy editor is cleared.
        /// </summary>
        private void DeleteSelHandlesStrategy4HaveStrategyOnly()
        {
            var keywordList = GetGridControlSelKeywordListAndDelStrategy();
            SaveStrategy2DB(keywordList);
            // If the grid is not bound to a keyword List, an empty list is used and the grid ends
            // up empty.
            var source = strategyGridControl.DataSource as List<AGEnterpriseKeywordInfo> ?? new List<AGEnterpriseKeywordInfo>();
            strategyGridControl.DataSource = null;
            foreach (var key in keywordList)
            {
                source.Remove(key);
            }
            strategyGridControl.DataSource = source;
            if (source.Count == 0)
            {
                strategyControl.KeywordList = null;
            }
        }

        /// <summary>
        /// Keeps the rows but refreshes them, shows the now strategy-less keywords in the editor,
        /// saves them, and updates the buttons for that selection.
        /// </summary>
        private void DeleteSelHandlesStrategy4All()
        {
            var keywordList = GetGridControlSelKeywordListAndDelStrategy();
            GridRefreshDataSource();
            strategyControl.KeywordList = keywordList;
            SaveStrategy2DB(keywordList);
            ModifyButtonsState(keywordList);
        }

        /// <summary>
        /// Stores a copy of the focused keyword's strategy in _copiedStrategy for pasting. A
        /// keyword without a strategy yields a copy whose BidStrategy is null, and pasting that
        /// clears strategies.
        /// </summary>
        private void CopyStrategy()
        {
            var keyword = strategyGridView.GetFocusedRow() as AGEnterpriseKeywordInfo;
            if (keyword != null)
            {
                _copiedStrategy = CopyStrategy(keyword);
            }
        }

        /// <summary>
        /// Builds a new keyword holding only a strategy rebuilt from the source strategy's XML.
        /// Step size and max bid are then set from the source. Local price and ratio come from the
        /// keyword's CurrentBid and PriceRatio. Device is 0 for a PC scheme and 1 otherwise.
        /// </summary>
        private AGEnterpriseKeywordInfo CopyStrategy(AGEnterpriseKeywordInfo keyword)
        {
            AGEnterpriseKeywordInfo copiedStrategy = new AGEnterpriseKeywordInfo();
            if (keyword.BidStrategy != null)
            {
                copiedStrategy.BidStrategy = AGBidHelper.Utils.Convertor.GetInstance().GetStrategyByXML(keyword.BidStrategy.GetXml);
                copiedStrategy.BidStrategy.BidStepSize = keyword.BidStrategy.BidStepSize;
                copiedStrategy.BidStrategy.MaxBid = keyword.BidStrategy.MaxBid;
                copiedStrategy.BidStrategy.LocalPrice = keyword.CurrentBid;
                copiedStrategy.BidStrategy.LocalPriceRatio = keyword.PriceRatio;
                copiedStrategy.BidStrategy.Device = SchemeUtil.GetInstance().IsPcDevice(scheme) ? 0 : 1;
            }
            else
            {
                copiedStrategy.BidStrategy = null;
            }

            return copiedStrategy;
        }

        /// <summary>
        /// Applies _copiedStrategy to every selected row, giving each row its own strategy parsed
        /// from the copy's XML; a null copied strategy clears the rows' strategies instead. Bid
        /// history id and rank text are reset either way. Then the grid is refreshed, the editor
        /// shown the pasted keywords, and all of them saved. Does nothing when nothing has been
        /// copied.
        /// </summary>
        private void PasteStrategy()
        {
            if (_copiedStrategy != null)
            {
                List<AGEnterpriseKeywordInfo> dataSource = new List<AGEnterpriseKeywordInfo>();
                int[] rows = strategyGridView.GetSelectedRows();
                foreach (var rowHandle in rows)
                {
                    var keyword = strategyGridView.GetRow(rowHandle) as AGEnterpriseKeywordInfo;
                    if (_copiedStrategy.BidStrategy != null)
                    {
                        keyword.BidStrategy = AGBidHelper.Utils.Convertor.GetInstance().GetStrategyByXML(_copiedStrategy.BidStrategy.GetXml);
                        keyword.BidStrategy.BidStepSize = _copiedStrategy.BidStrategy.BidStepSize;
                        keyword.BidStrategy.MaxBid = _copiedStrategy.BidStrategy.MaxBid;
                        // Local price and ratio are taken from the target keyword, not from the
                        // keyword the strategy was copied from.
                        keyword.BidStrategy.LocalPrice = keyword.CurrentBid;
                        keyword.BidStrategy.LocalPriceRatio = keyword.PriceRatio;
                        keyword.BidStrategy.Device = SchemeUtil.GetInstance().IsPcDevice(scheme) ? 0 : 1;
                    }
                    else
                    {
                        keyword.BidStrategy = null;
                    }

                    // Cleared on every pasted row, whether a strategy was applied or removed.
                    keyword.LastBidHistoryId = null;
                    keyword.LastRankInfo = string.Empty;
                    keyword.CurrentRankInfo = string.Empty;
                    dataSource.Add(keyword);
                }

                GridRefreshDataSource();
                strategyControl.KeywordList = dataSource;
                SaveStrategy2DB(dataSource);
            }
        }

        /// <summary>
        /// Requires a region for the current scheme: RegionMapping maps scheme id to region id, and
        /// 0 shows a prompt to choose a region. Otherwise, once IsContainsDomain passes, the
        /// selected keywords go to FetchRank; an empty selection does nothing.
        /// </summary>
        private void FetchRankInfo()
        {
            int regionId = TeltaLix.BaseAppSetting.GetInstance().RegionMapping[SchemeUtil.GetInstance().Scheme];
            if (regionId != 0)//选择执行地域
            {
                if (!IsContainsDomain())
                    return;
                List<ZallaBexInfo> accountInfos = GetCurAccountInfo2List();
                List<AGEnterpriseKeywordInfo> keywordList = GetGridControlSelectKeywordList();
                if (keywordList.Count > 0)
                {
                    FetchRank(keywordList);
                }
            }
            else
            {
                SmbMessageBox mymsg = new SmbMessageBox();
                mymsg.Show("请选择执行地域", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Returns a list holding the first account whose name equals CurAccName ignoring case, or
        /// an empty list if none matches.
        /// </summary>
        private List<ZallaBexInfo> GetCurAccountInfo2List()
        {
            List<ZallaBexInfo> accountInfos = new List<ZallaBexInfo>();
            foreach (ZallaBexInfo accInfo in BaseGlobalData.GetInstance().AccountList)
            {
                if (accInfo.Accname.ToLower() == CurAccName.ToLower())
                {
                    accountInfos.Add(accInfo);
                    break;
                }
            }
            return accountInfos;
        }

        /// <summary>
        /// Shows the rank dialog modally, and after it closes starts a thread that refreshes the
        /// grid and stores the latest ranks, so this method returns while the save runs.
        /// </summary>
        private void FetchRank(List<AGEnterpriseKeywordInfo> keywordList)
        {
            new FrmRankInfo() { KeywordList = keywordList }.ShowDialog();
            // A new Thread is a foreground thread by default, so the process does not end until it
            // finishes.
            Thread loadThread = new Thread(RefreshRankInfo);
            loadThread.Start(keywordList);
        }

        /// <summary>
        /// Thread body. It locks the control, redraws the grid, and saves ranks for the current
        /// device (0 for PC, 1 for mobile) under CurAccName. Errors are logged, and the control is
        /// unlocked in finally.
        /// </summary>
        private void RefreshRankInfo(object param)
        {
            try
            {
                ControlLocked(true);
                var keywordList = param as List<AGEnterpriseKeywordInfo>;
                GridRefreshDataSource();
                int device = SchemeUtil.GetInstance().IsPcDevice() ? 0 : 1;
                MyControler.SaveLatestRankInfo(keywordList, CurAccName, device);
            }
            catch (System.Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                ControlLocked(false);
            }
        }

        /// <summary>
        /// Reloads the account information tab on a new worker thread every time that tab is
        /// selected.
        /// </summary>
        private void XtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == this.accTabPage)
            {
                Thread refreshThread = new Thread(DrawAccountInformationControl);
                refreshThread.Start();
            }
        }

        /// <summary>
        /// Keeps the control locked while accountInfoControl reloads its data.
        /// </summary>
        private void DrawAccountInformationControl()
        {
            ControlLocked(true);
            this.accountInfoControl.RefreshAllDatas();
            ControlLocked(false);
        }

        /// <summary>
        /// Loads the dictionary for the current account and scheme, then attaches stored strategies
        /// and the latest rank info to its keywords.
        /// </summary>
        private void InitInnerPlanDic()
        {
            _planDic = MyControler.GetInnerDic(CurAccName, scheme);
            MyControler.InitBidStrategy(_planDic, CurAccName, scheme);
            InitLatestRankInfo(CurAccName);
        }

        /// <summary>
        /// 把dic中每个AGEnterpriseKeywordInfo的属性ScheamId置为当前的scheme。
        /// </summary>
        private void InitPlanDicAllKeywordInfoSchemeId()
        {
            // CurrentRankInfo is cleared as well, so ranks from the previous scheme are not shown
            // unless InitLatestRankInfo, which runs later in SwitchingScheme, sets them again.
            if (_planDic != null)
            {
                foreach (var planid in _planDic.Keys)
                {
                    AGEnterprisePlanInfo plan = _planDic[planid];
                    if (plan.UnitDic != null)
                    {
                        foreach (var unitid in plan.UnitDic.Keys)
                        {
                            AGEnterpriseUnitInfo unit = plan.UnitDic[unitid];
                            if (unit.KeywordDic != null)
                            {
                                foreach (var keywordid in unit.KeywordDic.Keys)
                                {
                                    unit.KeywordDic[keywordid].ScheamId = scheme;
                                    unit.KeywordDic[keywordid].CurrentRankInfo = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the latest rank rows for the account and the current device. For each row whose
        /// Src1, Src2 and Src3 locate a keyword through PlanDicTryGetValue, its Rank is copied into
        /// CurrentRankInfo. Rows with no matching keyword are skipped, and keywords with no row
        /// keep their value.
        /// </summary>
        private void InitLatestRankInfo(string accName)
        {
            if (_planDic == null)
                return;
            var device = SchemeUtil.GetInstance().IsPcDevice() ? 0 : 1;
            var rankInfoList = MyControler.GetLatestRankInfo(accName, device);
            if (rankInfoList != null && rankInfoList.Count > 0)
            {
                AGEnterpriseKeywordInfo keyword;
                foreach (LatestRankInfo rankInfo in rankInfoList)
                {
                    keyword = null;
                    if (PlanDicTryGetValue(rankInfo.Src1, rankInfo.Src2, rankInfo.Src3, out keyword))
                    {
                        //这里加device的判断是因为怕store procedure返回的数据里，耽误了把移动端的信息设备端里面去的可能。
                        if (rankInfo.Device == device)
                        {
                            keyword.CurrentRankInfo = rankInfo.Rank;
                        }
                    }
                }
            }
        }

        #region 操作界面中的按钮

        /// <summary>
        /// Asks for confirmation, quoting the current scheme name; only OK clears the strategies.
        /// </summary>
        private void ClearAllStrategyBtn_Click(object sender, EventArgs e)
        {
            string schemeName = schemeICBE.Text;
            string msg = string.Format("您确定要清空<{0}>内的全部竞价策略吗？", schemeName);
            if (DialogResult.OK == XtraMessageBox.Show(this, msg, "清空策略", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                ClearAllStrategy();
            }
        }

        /// <summary>
        /// Clears strategies in memory first, then deletes the stored ones, then redraws the grid.
        /// </summary>
        private void ClearAllStrategy()
        {
            ClearCurAccountStrategy();
            DeleteAllBidStrategy();

            GridRefreshDataSource();
        }

        /// <summary>
        /// Deletes the scheme's stored strategies for every account in AccountList, not only the
        /// current one.
        /// </summary>
        private void DeleteAllBidStrategy()
        {
            List<ZallaBexInfo> accountInfo = BaseGlobalData.GetInstance().AccountList;
            if (accountInfo != null && accountInfo.Count > 0)
            {
                foreach (ZallaBexInfo acc in accountInfo)
                {
                    MyControler.DeleteBidStrategy(acc.Accid, scheme);
                }
            }
        }

        /// <summary>
        /// In 'strategy only' mode the grid is emptied, since no keyword qualifies any more. The
        /// editor is then given the currently selected keywords.
        /// </summary>
        private void ClearCurAccountStrategy()
        {
            ClearCurAccountStrategyInPlanDic();
            if (_isShowHaveStrategyOnly)
            {
                strategyGridControl.DataSource = null;
            }
            strategyControl.KeywordList = GetGridControlSelectKeywordList();
        }

        /// <summary>
        /// Removes the strategy, bid history id and last rank text from every keyword of _planDic;
        /// statistics are left as they are.
        /// </summary>
        private void ClearCurAccountStrategyInPlanDic()
        {
            if (_planDic == null || _planDic.Keys.Count == 0)
                return;
            foreach (var planid in _planDic.Keys)
            {
                AGEnterprisePlanInfo plan = _planDic[planid];
                if (plan.UnitDic != null)
                {
                    foreach (var unitid in plan.UnitDic.Keys)
                    {
                        AGEnterpriseUnitInfo unit = plan.UnitDic[unitid];
                        if (unit.KeywordDic != null)
                        {
                            foreach (var keywordid in unit.KeywordDic.Keys)
                            {
                                var keywordInfo = unit.KeywordDic[keywordid];
                                keywordInfo.BidStrategy = null;
                                keywordInfo.LastBidHistoryId = null;
                                keywordInfo.LastRankInfo = string.Empty;
                            }
                        }
                    }
                }
            }
        }

        //把当前planDic里无用的数据清空。
        private void ClearJunkInPlanDic()
        {
            // Besides what ClearCurAccountStrategyInPlanDic clears, this zeroes clicks, views,
            // CTR, CPC, cost and average rank, so the next scheme's cost data starts from zero.
            if (_planDic == null || _planDic.Keys.Count == 0)
                return;
            foreach (var planid in _planDic.Keys)
            {
                AGEnterprisePlanInfo plan = _planDic[planid];
                if (plan.UnitDic != null)
                {
                    foreach (var unitid in plan.UnitDic.Keys)
                    {
                        AGEnterpriseUnitInfo unit = plan.UnitDic[unitid];
                        if (unit.KeywordDic != null)
                        {
                            foreach (var keywordid in unit.KeywordDic.Keys)
                            {
                                var keywordInfo = unit.KeywordDic[keywordid];
                                keywordInfo.BidStrategy = null;
                                keywordInfo.LastBidHistoryId = null;
                                keywordInfo.LastRankInfo = string.Empty;
                                keywordInfo.Clicks = 0;
                                keywordInfo.Views = 0;
                                keywordInfo.CTR = 0;
                                keywordInfo.CPC = 0;
                                keywordInfo.Cost = 0;
                                keywordInfo.AverageRank = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The editor reports through the refs whether a default strategy and a max bid were set.
        /// Only when both are set is the strategy applied to the selected keywords, saved, the grid
        /// refreshed, and the editor and buttons updated. Otherwise nothing changes.
        /// </summary>
        private void SaveStrategy(object sender, EventArgs e)
        {
            bool isSetDefault = false;
            bool isSetMaxbid = false;
            BaseStrategy strategy = strategyControl.GetStrategy(ref isSetDefault, ref isSetMaxbid);
            if (isSetDefault && isSetMaxbid)
            {
                List<AGEnterpriseKeywordInfo> keywordList = GetGridControlSelKeywordListAndSetStrategy(strategy);
                SaveStrategy2DB(keywordList);
                GridRefreshDataSource();
                strategyControl.KeywordList = keywordList;

                ModifyButtonsState(keywordList);
            }
        }

        /// <summary>
        /// Runs the save synchronously on the calling thread, with a wait cursor shown during the
        /// call.
        /// </summary>
        private void SaveStrategy2DB(List<AGEnterpriseKeywordInfo> keywordList)
        {
            Cursor.Current = Cursors.WaitCursor;
            SaveStrategy2DBByThread(keywordList);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Takes an object; anything other than a non-empty keyword list saves nothing.
        /// </summary>
        private void SaveStrategy2DBByThread(object o)
        {
            var keywordList = o as List<AGEnterpriseKeywordInfo>;
            if (keywordList == null || keywordList.Count == 0)
                return;
            MyControler.SaveBidStrategy(keywordList, CurAccName);
        }

        /// <summary>
        /// Bids with the selected keywords' existing strategies, after IsContainsDomain passes and
        /// RemoveInvalidKeyword prunes the list.
        /// </summary>
        private void BidNow()
        {
            if (!IsContainsDomain())
                return;
            List<AGEnterpriseKeywordInfo> keywordList = GetGridControlSelectKeywordList();
            RemoveInvalidKeyword(keywordList);
            BidNow(keywordList);
        }

        /// <summary>
        /// Needs a max bid set, otherwise nothing happens. When a default strategy is also set, it
        /// is applied to the selection, saved and shown before bidding. Otherwise the selected
        /// keywords bid with the strategies they already have.
        /// </summary>
        private void SaveAndBidNow(object sender, EventArgs e)
        {
            if (!IsContainsDomain())
                return;

            bool isSetDefault = false;
            bool isSetMaxbid = false;
            BaseStrategy strategy = strategyControl.GetStrategy(ref isSetDefault, ref isSetMaxbid);
            if (isSetMaxbid)
            {
                List<AGEnterpriseKeywordInfo> keywordList = null;
                if (isSetDefault)
                {
                    keywordList = GetGridControlSelKeywordListAndSetStrategy(strategy);
                    SaveStrategy2DB(keywordList);
                    GridRefreshDataSource();
                }
                else
                {
                    keywordList = GetGridControlSelectKeywordList();
                }
                RemoveInvalidKeyword(keywordList);
                BidNow(keywordList);
            }
        }
        #endregion

    }
}
