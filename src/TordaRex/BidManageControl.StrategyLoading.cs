/*
 * Loads keyword strategy lists into the grid, applies the strategy filter and find text, redraws
 * the layout for a device type, and opens the timing bid window. Public entry points do their UI
 * work through Invoke, so it runs on the control's thread whatever thread calls them. ExecBidTask
 * with type 4 blocks other timing tasks, sets InBid and opens FrmBid in timing mode. LoadStrategy
 * takes the unfiltered path when the filter box's first item is selected, and otherwise keeps only
 * keywords that hold a strategy.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGBaiduViewer.Forms.Bid;
using AGBaseEntity.Entity;
using AGBidHelper;
using AGBidHelper.Entity;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using log4net;

#endregion

namespace TordaRex
{
    public partial class BidManageControl : XtraUserControl
    {

        public void LoadStrategyList(List<AGEnterpriseKeywordInfo> keywordList)
        {
            // Invoke blocks the caller until the grid has taken the new list on the UI thread.
            Invoke(new Action(() => { strategyGridControl.DataSource = keywordList; }));
        }

        /// <summary>
        /// 打开定时竞价窗口
        /// </summary>
        public void OpenTimingBid(TimingTaskInfo timingTaskInfo)
        {
            Invoke(new Action(() =>
            {
                FrmBid frmBid = new FrmBid();
                frmBid.Mode = BidMode.Timing;
                // The region id from the timing task is mapped through GetRegion; the scheme id is
                // passed as it stands.
                frmBid.Region_Timing = GetRegion(timingTaskInfo.RegionId);
                frmBid.Scheme_Timing = timingTaskInfo.SchemeId;
                frmBid.BidCompleteEvent += FrmBid_BidCompleteEvent;
                new FormHiddenUtil().HiddenForm = frmBid;
                frmBid.Show(this);
            }));
        }

        /// <summary>
        /// 执行竞价任务: 4 is a run of the timing plan (TimerAction). It holds off other timing
        /// runs and the bid buttons until FrmBid_BidCompleteEvent.
        /// </summary>
        private void ExecBidTask(int bidType)
        {
            // Only type 4 is handled; any other value does nothing.
            if (bidType == 4)
            {
                // Blocking comes before the window opens, so no other timing run can begin while
                // this one is set up.
                TeltaLix.TimingTaskManager.GetInstance().BlockTimingTaskBegin("定时竞价");
                this.InBid = true;
                OpenTimingBid(TeltaLix.TimingTaskManager.GetInstance().TimingTaskInfo);
            }
        }

        public void SetRenameLinkVisible(bool canBeRenamed)
        {
            Invoke(new Action(() => InitRenameLinkVisible(canBeRenamed)));
        }

        public void LoadStrategyWithoutFilterText(List<AGEnterpriseKeywordInfo> dataSourceList)
        {
            Invoke(new Action(() =>
            {
                ((ComboBoxEdit)strategyFilterCbx).SelectedIndexChanged -= StategyFilterCbx_SelectedIndexChanged;
                ((ComboBoxEdit)strategyFilterCbx).SelectedIndex = 0;
                ((ComboBoxEdit)strategyFilterCbx).SelectedIndexChanged += StategyFilterCbx_SelectedIndexChanged;
                strategyGridControl.DataSource = dataSourceList;
            }));
        }

        public void LoadStrategy(List<AGEnterpriseKeywordInfo> dataSourceList)
        {
            if (strategyFilterCbx.SelectedIndex == 0)
            {
                LoadStrategyWithoutFilterText(dataSourceList);
                return;
            }
            // With blank filter text the grid keeps its current rows.
            if (string.IsNullOrWhiteSpace(strategyFilterCbx.Text))
                return;
            var formStrategyList = dataSourceList.ToList();
            dataSourceList = StrategyFilter(formStrategyList, strategyFilterCbx.Text);
            Invoke(new Action(() =>
            {
                strategyGridControl.DataSource = dataSourceList;
                // When no keyword matches, the buttons are reset with ModifyButtonsState(null) and
                // strategyControl's keyword list is cleared.
                if (dataSourceList == null || dataSourceList.Count == 0)
                {
                    ModifyButtonsState(null);
                    strategyControl.KeywordList = null;
                }
            }));
        }

        /// <summary>
        /// The filter box's one filter, 仅显示有策略的词 (filterText), keeps the keywords that hold a
        /// strategy.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> StrategyFilter(List<AGEnterpriseKeywordInfo> keywordList, string filterText)
        {
            // Example: of three keywords where one has a null BidStrategy, the other two are
            // returned in a new list.
            return keywordList.FindAll(keyword => keyword.BidStrategy != null);
        }

        public void StrategyFilterByUnitName(string text)
        {
            // The view's find filter hides non-matching rows without changing the data source.
            Invoke(new Action(() => { strategyGridView.FindFilterText = text; }));
        }

        /// <summary>
        /// 绘制界面
        /// </summary>
        /// <param name="isPCDevice"></param>
        public void DrawForm(bool isPCDevice)
        {
            Invoke(new Action(() =>
            {
                IsPCDevice = isPCDevice;
                DrawStrategyGridView(isPCDevice);
                DrawStrategyType(isPCDevice);
            }));
        }
    }
}
