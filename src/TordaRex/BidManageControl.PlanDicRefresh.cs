/*
 * Runs immediate bids for the keywords selected in the strategy grid and merges the results back
 * into the grid's data. BidNow checks that a region is chosen and that the keywords fall inside
 * it, then opens a bid form on cloned keywords. FrmBid_BidCompleteEvent copies the results into
 * the nested plan, unit and keyword dictionary `_planDic` by id and refreshes the grid. The InBid
 * setter blocks controls when a bid starts and the completion handler unblocks them, so each
 * BidNow is paired with a later completion. Mouse handlers share the `_startRowHandle`,
 * `_currentRowHandle`, `_isMouseDown` and `_isSetStartRow` fields to select rows by dragging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AGBaiduViewer.Forms.Bid;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using TordaRex.Forms;
using TeltaLix;
using TeltaLix.Bid;
using JaldaTix.Forms.BizForms.Common;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace TordaRex
{
    public partial class BidManageControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region 字段/属性

        /// <summary>
        /// 是否正在竞价
        /// </summary>
        public bool InBid
        {
            // Write-only: the value goes to the global flag and also switches this control's
            // features, so setting it true disables editing and setting it false re-enables it.
            set
            {
                BaseGlobalData.GetInstance().InBid = value;
                BlockFeatures(value);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 立即竞价
        /// </summary>
        /// <param name="selKeywordList"></param>
        private void BidNow(List<AGEnterpriseKeywordInfo> selKeywordList)
        {
            // A mapped region of 0 for the current scheme means no execution region is chosen, so
            // the user is told to pick one and nothing is bid.
            if (BaseAppSetting.GetInstance().RegionMapping[SchemeUtil.GetInstance().Scheme] != 0)
            {
                if (selKeywordList != null && selKeywordList.Count > 0)
                {
                    // The bid form gets a new list built from Clone results, so adding or removing
                    // items in it does not change the caller's selection list.
                    List<AGEnterpriseKeywordInfo> keywordList = new List<AGEnterpriseKeywordInfo>();
                    for (int i = 0; i < selKeywordList.Count; i++)
                    {
                        keywordList.Add(selKeywordList[i].Clone());
                    }

                    BidController bidController = new BidController();
                    int regionId = BaseAppSetting.GetInstance().RegionMapping[SchemeUtil.GetInstance().Scheme];
                    List<AGEnterpriseKeywordInfo> outOfRegionList = null;
                    // CheckIsInRegion receives the area code mapped from the region id and fills
                    // outOfRegionList through the ref parameter with the keywords it reports as
                    // outside.
                    bool isInRegion = bidController.CheckIsInRegion(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid, BaseAppSetting.GetInstance().AreaCodeMap[regionId], keywordList, ref outOfRegionList);
                    bool doBid = true;
                    if (!isInRegion)
                    {
                        // The prompt lists the out-of-region keywords; only Cancel stops the bid,
                        // and any other dialog result goes ahead.
                        FrmRegionPrompt regionPrompt = new FrmRegionPrompt(outOfRegionList);
                        if (regionPrompt.ShowDialog() == DialogResult.Cancel)
                        {
                            doBid = false;
                        }
                    }

                    if (doBid)
                    {
                        // The flag is raised before the form opens, so the buttons are already
                        // disabled while it runs; FrmBid_BidCompleteEvent lowers it again.
                        this.InBid = true;
                        FrmBid bidForm = new FrmBid(scheme);
                        bidForm.KeywordList = keywordList;
                        bidForm.BidInstantly = true;
                        bidForm.SavedStrategyYn = true;
                        // The handler is attached before Show so the completion reaches this
                        // control and the results are merged back into `_planDic`.
                        bidForm.BidCompleteEvent += FrmBid_BidCompleteEvent;
                        new FormHiddenUtil().HiddenForm = bidForm;
                        bidForm.Show(this);
                    }
                }
            }
            else
            {
                SmbMessageBox messageBox = new SmbMessageBox();
                messageBox.Show("请选择执行地域", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 移除无效关键词
        /// </summary>
        /// <param name="keywordList"></param>
        private void RemoveInvalidKeyword(List<AGEnterpriseKeywordInfo> keywordList)
        {
            int count = keywordList.Count;
            // Walking from the end keeps RemoveAt from shifting items not yet visited; for [a, b,
            // c], removing b at index 1 leaves a still at index 0 for the next step.
            for (int i = count - 1; i > -1; i--)
            {
                AGEnterpriseKeywordInfo keyword = keywordList[i];
                if (keyword.BidStrategy == null || keyword.BidStatus == "该关键词不支持竞价")
                {
                    keywordList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 竞价后更新出价
        /// </summary>
        /// <param name="keywordList"></param>
        public void RefreshPlanDicAfterBidWithBidPrice(List<AGEnterpriseKeywordInfo> keywordList)
        {
            // Null or empty input returns at once and the grid is not refreshed.
            if (keywordList == null || keywordList.Count == 0)
            {
                return;
            }
            bool isChanged = false;
            AGEnterpriseKeywordInfo target;
            foreach (AGEnterpriseKeywordInfo item in keywordList)
            {
                target = null;
                // Keywords not found in `_planDic` are skipped, and the grid is refreshed only if
                // at least one entry matched. This variant copies only Status and Price.
                if (PlanDicTryGetValue(item.PlanId, item.UnitId, item.KeywordId, out target))
                {
                    target.Status = item.Status;
                    target.Price = item.Price;
                    isChanged = true;
                }
            }
            if (isChanged)
            {
                GridRefreshDataSource();
            }
        }

        /// <summary>
        /// 竞价后更新竞价信息
        /// </summary>
        /// <param name="keywordList"></param>
        public void RefreshPlanDicAfterBidWithBidInfo(List<AGEnterpriseKeywordInfo> keywordList)
        {
            if (keywordList == null || keywordList.Count == 0)
            {
                return;
            }
            bool isChanged = false;
            AGEnterpriseKeywordInfo target;
            foreach (AGEnterpriseKeywordInfo item in keywordList)
            {
                target = null;
                // Unlike the price-only variant, this copies the full set of bid results: history
                // id, last bid, rank information, success flag and message.
                if (PlanDicTryGetValue(item.PlanId, item.UnitId, item.KeywordId, out target))
                {
                    target.Status = item.Status;
                    target.Price = item.Price;
                    target.LastBidHistoryId = item.LastBidHistoryId;
                    target.LastBid = item.LastBid;
                    target.LastRankInfo = item.LastRankInfo;
                    target.CurrentRankInfo = item.CurrentRankInfo;
                    target.BidSuccessYn = item.BidSuccessYn;
                    target.Msg = item.Msg;
                    isChanged = true;
                }
            }
            if (isChanged)
            {
                GridRefreshDataSource();
            }
        }

        public void AfterSetRivalDomain(bool isContainsRival)
        {
            // Shows or hides the rival link and then recomputes the button states from the grid
            // rows currently selected.
            strategyControl.SetRivalLinkLableVisible(isContainsRival);
            List<AGEnterpriseKeywordInfo> selectedList = GetGridControlSelectKeywordList();
            ModifyButtonsState(selectedList);
        }

        public void AfterMaxBidModified()
        {
            List<AGEnterpriseKeywordInfo> selectedList = GetGridControlSelectKeywordList();
            // Gives the strategy control the current selection again, so it reads the modified
            // maximum bids.
            strategyControl.KeywordList = selectedList;
        }

        /// <summary>
        /// 是否已设置主域名
        /// </summary>
        /// <returns></returns>
        private bool IsContainsDomain()
        {
            // Returns true when a domain is already set. Otherwise the result depends only on
            // whether the setup dialog returns OK, and the Domain setting is not read again.
            bool isContains = true;
            if (string.IsNullOrEmpty(BaseAppSetting.GetInstance().Domain))
            {
                FrmSetCorpSite setCorpSite = new FrmSetCorpSite();
                setCorpSite.SetNoticeMessage("您需要设置完成主域名后才能继续操作！");
                if (setCorpSite.ShowDialog() != DialogResult.OK)
                {
                    isContains = false;
                }
            }
            return isContains;
        }

        public void GridRefreshDataSource()
        {
            // When called from another thread, the method runs itself again through a synchronous
            // Invoke on the control's thread, which then takes the direct branch.
            if (this.InvokeRequired)
            {
                MethodInvoker lambda = () =>
                {
                    GridRefreshDataSource();
                };
                this.Invoke(lambda);
            }
            else
            {
                strategyGridControl.RefreshDataSource();
            }
        }

        /// <summary>
        /// 策略设置后更新
        /// </summary>
        /// <param name="keywordList"></param>
        public void RefreshPlanDicAfterStrategySetting(BindingList<AGEnterpriseKeywordInfo> keywordList)
        {
            if (keywordList == null || keywordList.Count == 0)
            {
                return;
            }
            bool isChanged = false;
            AGEnterpriseKeywordInfo target;
            foreach (AGEnterpriseKeywordInfo item in keywordList)
            {
                target = null;
                if (PlanDicTryGetValue(item.PlanId, item.UnitId, item.KeywordId, out target))
                {
                    // The incoming strategy object itself is assigned, then its fields are
                    // overwritten, so the item and the dictionary entry end up sharing the same
                    // object. When item.BidStrategy is null, the entry keeps its own strategy, and
                    // the strategy fields are updated only when a strategy is present.
                    target.BidStrategy = item.BidStrategy ?? target.BidStrategy;
                    if (target.BidStrategy != null)
                    {
                        // The local price and ratio come from the dictionary entry's own
                        // CurrentBid and PriceRatio, not from the incoming item.
                        target.BidStrategy.LocalPrice = target.CurrentBid;
                        target.BidStrategy.LocalPriceRatio = target.PriceRatio;
                        // Device is 0 when the control's scheme is a PC scheme and 1 otherwise.
                        target.BidStrategy.Device = SchemeUtil.GetInstance().IsPcDevice(scheme) ? 0 : 1;
                        if (item.BidStrategy != null)
                        {
                            target.BidStrategy.MaxBid = item.BidStrategy.MaxBid;
                        }
                        else
                        {
                            // When the item carried no strategy, the entry keeps its own strategy
                            // but its MaxBid is reset to the default maximum bid.
                            target.BidStrategy.MaxBid = BaseAppSetting.GetInstance().DefaultMaxBid;
                        }
                    }
                    target.ScheamId = item.ScheamId;
                    target.LastBidHistoryId = item.LastBidHistoryId;
                    isChanged = true;
                }
            }
            if (isChanged)
            {
                GridRefreshDataSource();
            }
        }

        private bool PlanDicTryGetValue(long planid, long unitid, long keywordid, out AGEnterpriseKeywordInfo value)
        {
            AGEnterprisePlanInfo plan = null;
            AGEnterpriseUnitInfo unit = null;
            value = null;
            // The && chain stops at the first missing level; value was set to null first, so it is
            // null whenever the result is false. For example, a known plan with an unknown unit id
            // returns false before KeywordDic is consulted.
            return _planDic != null
                && _planDic.TryGetValue(planid, out plan)
                && plan.UnitDic != null
                && plan.UnitDic.TryGetValue(unitid, out unit)
                && unit.KeywordDic != null
                && unit.KeywordDic.TryGetValue(keywordid, out value);
        }

        public void ResetRegionCbx()
        {
            regionControl.Scheme = SchemeUtil.GetInstance().Scheme;
        }

        private void ResetRegionCbxWitoutEvnet()
        {
            regionControl.Scheme = SchemeUtil.GetInstance().Scheme;
        }

        private void StrategyGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only get requests for the two unbound max-bid columns are handled, and both read the
            // same strategy MaxBid. A null strategy or a MaxBid of 0 shows the PC or mobile
            // default instead; for example, MaxBid 0 in the mobile column shows
            // DefaultMaxMobileBid.
            if ((e.Column.FieldName == "MaxBidStr" || e.Column.FieldName == "MaxBidMobileStr") && e.IsGetData)
            {
                AGEnterpriseKeywordInfo keyword = e.Row as AGEnterpriseKeywordInfo;
                double maxBid = 0d;
                if (keyword.BidStrategy == null || keyword.BidStrategy.MaxBid == 0d)
                {
                    if (e.Column.FieldName == "MaxBidStr")
                    {
                        maxBid = BaseAppSetting.GetInstance().DefaultMaxBid;
                    }
                    else if (e.Column.FieldName == "MaxBidMobileStr")
                    {
                        maxBid = BaseAppSetting.GetInstance().DefaultMaxMobileBid;
                    }
                }
                else
                {
                    maxBid = keyword.BidStrategy.MaxBid;
                }
                e.Value = maxBid;
            }
        }

        private void bidRegionControl_RegionChanged(object sender, EventArgs e)
        {
            try
            {
                // The region mapping is updated in memory first and then persisted. If persisting
                // throws, only the message is logged and the new mapping stays in memory.
                BaseAppSetting.GetInstance().RegionMapping[SchemeUtil.GetInstance().Scheme] = regionControl.RegionId;
                StrategyController strategyController = new StrategyController();
                strategyController.SetRegionMappingToSettingDB();
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }

        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button starts a drag selection; MouseMove does nothing until this
                // flag is set.
                _isMouseDown = true;
            }
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release clears the whole drag state, so the next drag picks a new anchor
            // row.
            _startRowHandle = -1;
            _currentRowHandle = -1;
            _isMouseDown = false;
            _isSetStartRow = false;
        }

        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (_isMouseDown)
            {
                GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
                if (hitInfo.InRow)
                {
                    // The first row under the pointer becomes the anchor. Later moves reselect
                    // from the anchor to the current row only when that row changes, not on every
                    // mouse move.
                    if (!_isSetStartRow)
                    {
                        _startRowHandle = hitInfo.RowHandle;
                        _isSetStartRow = true;
                    }
                    else
                    {
                        int rowHandle = hitInfo.RowHandle;
                        if (_currentRowHandle != rowHandle)
                        {
                            _currentRowHandle = rowHandle;
                            SelectRows(view, _startRowHandle, _currentRowHandle);
                        }
                    }
                }
            }
        }

        private void SelectRows(GridView currentView, int startRow, int endRow)
        {
            // Negative handles, such as the -1 reset value, are ignored.
            if (startRow > -1 && endRow > -1)
            {
                // BeginSelection and EndSelection batch the clear and range select into a single
                // selection change.
                currentView.BeginSelection();
                currentView.ClearSelection();
                currentView.SelectRange(startRow, endRow);
                currentView.EndSelection();
            }
        }

        /// <summary>
        /// 竞价期间禁用功能
        /// </summary>
        /// <param name="block"></param>
        private void BlockFeatures(bool block)
        {
            AGBaseUtils.Utils.CommonFunc.GetInstance().SetControlEnabled(strategyControl, !block);
            fetchRankInfoBtn.Enabled = !block;
            clearAllStrategyBtn.Enabled = !block;
            if (!block)
            {
                // Unblocking does not just enable the buttons: it reruns the selection handler
                // with null arguments so their states match the current selection.
                StrategyGridView_SelectionChanged(null, null);
            }
            else
            {
                delStrategyBtn.Enabled = false;
                saveStrategyBtn.Enabled = false;
                bidNowBtn.Enabled = false;
            }
        }

        public void FrmBid_BidCompleteEvent(object sender, JaldaTix.BidCompleteEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // When the current scheme no longer matches this control's Scheme, only status and
            // price are merged and the scheme controls are updated; otherwise the full bid
            // information is merged.
            if (SchemeUtil.GetInstance().Scheme != Scheme)
            {
                RefreshPlanDicAfterBidWithBidPrice(e.KeywordList);
                ModifySchemeControl();
            }
            else
            {
                RefreshPlanDicAfterBidWithBidInfo(e.KeywordList);
            }
            // Lowering the flag re-enables the blocked features before the timing-task block is
            // ended.
            this.InBid = false;
            this.Cursor = Cursors.Default;
            TimingTaskManager.GetInstance().BlockTimingTaskEnd();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
