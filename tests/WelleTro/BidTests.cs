/*
 * Runs the bid flows of the main window's ribbon end to end through a WelleTroSession. Each test
 * downloads the account into the local store, opens the window, clicks a ribbon button and answers
 * the forms that follow from a Dialogs handler. It then checks three things: the price StandIn's
 * data holds for a keyword, the bid page's grid and record, and BaseGlobalData's InBid flag.
 * Within a test the order matters: Download comes before Open, so the login finds the account's
 * data, and a strategy is saved before the run that uses it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AGBaiduViewer.Forms.Bid;
using AGBidHelper.Entity;
using AGBaseEntity.Entity;
using JaldaTix.Forms.BizForms;
using TeltaLix;
using TeltaLix.Bid;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.WelleTro
{
    /// <summary>
    /// The 竞价 page's runs from the ribbon: the scheme run on the stand-in's engine, its record, and
    /// the main domain the runs need.
    /// </summary>
    public class BidTests
    {
        /// <summary>A strategy for the keyword in the bid page's scheme, saved as the bid page saves it.</summary>
        private static void SaveStrategy(WelleTroSession session, long keywordId, double maxBid)
        {
            // Finds the keyword in the scheme the bid page currently shows, walking plans, units,
            // then keywords. Single throws if the id is absent or appears more than once, so the
            // test fails here rather than bidding on nothing.
            AGEnterpriseKeywordInfo keyword = new BidController().GetInnerDic(WelleTroSession.Account, session.Main.bidManageControl.Scheme).Values
                .SelectMany(p => p.UnitDic.Values).SelectMany(u => u.KeywordDic.Values).Single(k => k.KeywordId == keywordId);
            // First place with a ceiling of maxBid. With 3105 at 1.50 behind a 1.70, a win must
            // cost more than 1.70 and at most 3.00, hence the tests' 1.71..3.0 range.
            keyword.BidStrategy = new PosSpecStrategy { Option = PosSpecStrategy.SpecOption.PosSpec, Position = 1, MaxBid = maxBid };
            new BidController().SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { keyword }, WelleTroSession.Account);
        }

        /// <summary>
        /// Takes the Keyword element of StandIn's XML whose keywordId matches, and casts its price
        /// attribute to double. A duplicate or absent keyword, or a missing price attribute,
        /// throws.
        /// </summary>
        private static double StandInPrice(WelleTroSession session, long keywordId)
        {
            return (double)session.StandIn.Data.Descendants("Keyword").Single(k => (long)k.Attribute("keywordId") == keywordId).Attribute("price");
        }

        [Fact]
        public void RunSchemeBidsTheSchemesKeywordToTheFirstPlace_AndTheBidRecordShowsIt()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                // 登山鞋 stands second at 1.50 behind a rival's 1.70.
                SaveStrategy(session, 3105, 3.0);

                session.Click("schemeBidBtn");
                FrmBid form = Application.OpenForms.OfType<FrmBid>().Single();
                // The run has set InBid as soon as FrmBid is open, before anything has been bid.
                Assert.True(BaseGlobalData.GetInstance().InBid);
                Control execute = form.Controls.Find("btn_execute", true).Single();
                // PerformClick does nothing on a disabled button, so the test pumps messages until
                // btn_execute is enabled.
                Dialogs.WaitFor(() => execute.Enabled);
                ((Button)execute).PerformClick();
                Control message = form.Controls.Find("lb_cycleBidMsg", true).Single();
                Stopwatch sw = Stopwatch.StartNew();
                // Pumps messages instead of blocking, so the form's progress can reach the label.
                // After 60 s the loop gives up, and the price assertions below decide the outcome.
                while (message.Text != "竞价完成" && sw.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                form.Close();

                double price = StandInPrice(session, 3105);
                Assert.InRange(price, 1.71, 3.0);
                // The bid page took the result, and the ribbon's buttons work again.
                Assert.False(BaseGlobalData.GetInstance().InBid);
                DevExpress.XtraGrid.Views.Base.ColumnView grid = session.Page<DevExpress.XtraGrid.Views.Base.ColumnView>("strategyGridView");
                // The grid row for 3105 must hold exactly the price StandIn recorded, not the
                // strategy's 3.00 ceiling.
                Assert.Equal(price, Enumerable.Range(0, grid.RowCount).Select(i => (AGEnterpriseKeywordInfo)grid.GetRow(i)).Single(k => k.KeywordId == 3105).Price);

                // 操作记录 opens on the bid records, the scheme's run among them.
                IList<AGEnterpriseKeywordInfo> records = null;
                // Runs on the record form as it opens. It waits for the selected scheme tab's grid
                // to hold a non-empty list, keeps that list and closes the form, so records is
                // filled when the click returns.
                using (new Dialogs(record =>
                {
                    DevExpress.XtraTab.XtraTabControl schemes = WelleTroSession.Field<DevExpress.XtraTab.XtraTabControl>(WelleTroSession.Field<object>(record, "recordBidControls1"), "tc_scheme");
                    // The tab's first control is taken to be its GridControl. The wait ends only
                    // once its DataSource is an IList of keyword info with at least one entry.
                    Dialogs.WaitFor(() => schemes.SelectedTabPage != null && ((DevExpress.XtraGrid.GridControl)schemes.SelectedTabPage.Controls[0]).DataSource is IList<AGEnterpriseKeywordInfo> list && list.Count > 0);
                    records = ((DevExpress.XtraGrid.GridControl)schemes.SelectedTabPage.Controls[0]).DataSource as IList<AGEnterpriseKeywordInfo>;
                    record.Close();
                }))
                {
                    session.Click("operateHistoryBtn4Bid");
                }
                // Exactly one record for 登山鞋 is expected, and its CurrentBid must equal the price
                // the grid showed.
                AGEnterpriseKeywordInfo run = Assert.Single(records.Where(r => r.KeywordName == "登山鞋"));
                Assert.Equal(price, run.CurrentBid);
            }
        }

        [Fact]
        public void BatchBidSavesTheFoundKeywordsStrategyAndBidsItAtOnce()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                // One handler answers every form the batch bid opens: the strategy form, the
                // keyword search it leads to, and any other prompt except FrmBid, which is left to
                // run.
                using (new Dialogs(form =>
                {
                    if (form is global::TordaRex.Forms.FrmSetBidStrategy)
                    {
                        // 搜索关键词 (its dialog is answered in its turn), then the strategy: first place within 3.00.
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            // These steps are queued with BeginInvoke, so they run from the
                            // message loop after the handler has returned. btnSearch then opens
                            // the search form, which the next branch answers.
                            Dialogs.Click(form.Controls.Find("btnSearch", true).Single());
                            // 跑步鞋 is found too, and unticked in the grid: it is not bid.
                            DevExpress.XtraGrid.Views.Base.ColumnView found = WelleTroSession.Field<DevExpress.XtraGrid.Views.Base.ColumnView>(form, "gridView");
                            // Row index of 跑步鞋 among the found keywords; Single fails unless the
                            // search found it exactly once.
                            int run = Enumerable.Range(0, found.RowCount).Single(i => ((AGEnterpriseKeywordInfo)found.GetRow(i)).KeywordName == "跑步鞋");
                            DataGridView cells = WelleTroSession.Field<Control>(form, "gridControl").Controls.OfType<DataGridView>().Single();
                            // Raises the grid's non-public OnCellMouseClick for column 0 of that
                            // row, with a left-button event at (5, 5), as a mouse click would.
                            typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Invoke(cells, new object[] { new DataGridViewCellMouseEventArgs(0, run, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                            object strategy = WelleTroSession.Field<object>(form, "strategyControl");
                            DevExpress.XtraTab.XtraTabControl tabs = WelleTroSession.Field<DevExpress.XtraTab.XtraTabControl>(strategy, "xtraTabStrategyControl");
                            // The PosSpec tab with rank 1 and bid 3 is the same strategy
                            // SaveStrategy builds for the scheme run.
                            tabs.SelectedTabPage = WelleTroSession.Field<DevExpress.XtraTab.XtraTabPage>(strategy, "xtraTabPagePosSpec");
                            global::TordaRex.Controls.PosBidControl pos = WelleTroSession.Field<global::TordaRex.Controls.PosBidControl>(strategy, "posBidControlPosSpec");
                            pos.Ranking = 1;
                            pos.Bid = 3;
                            Dialogs.Click(form.Controls.Find("btnSaveBid", true).Single());
                        }));
                    }
                    else if (form is global::JaldaTix.Forms.BizForms.Bid.FrmSearchKeywords)
                    {
                        // Once its account tree is loaded (all checked).
                        DevExpress.XtraTreeList.TreeList accounts = (DevExpress.XtraTreeList.TreeList)form.Controls.Find("tl_bidRegion", true).Single();
                        // The account tree fills after the form shows. The handler waits up to 60
                        // s for a first node that is checked before entering the keywords.
                        WelleTroSession.WaitFor(() => accounts.Nodes.Count > 0 && accounts.Nodes[0].CheckState == CheckState.Checked, 60);
                        form.Controls.Find("memoEdit", true).Single().Text = "登山鞋\r\n跑步鞋";
                        Dialogs.Click(form.Controls.Find("btn_confirm", true).Single());
                        // The search form hides once confirmed; the handler waits up to 20 s for
                        // that before returning.
                        WelleTroSession.WaitFor(() => !form.Visible, 20);
                    }
                    else if (!(form is FrmBid))
                    {
                        // The region prompt, should the machine's region not be the scheme's: bid anyway.
                        form.AcceptButton?.PerformClick();
                    }
                }))
                {
                    session.Click("batchBidBtn");
                    // The Dialogs scope stays open until FrmBid appears, within 20 s, so every
                    // prompt before it is answered.
                    WelleTroSession.WaitFor(() => Application.OpenForms.OfType<FrmBid>().Any(), 20);
                }
                FrmBid bid = Application.OpenForms.OfType<FrmBid>().Single();
                Control message = bid.Controls.Find("lb_cycleBidMsg", true).Single();
                // WaitFor returns after 60 s even without 竞价完成; the price assertions then report
                // the failure.
                WelleTroSession.WaitFor(() => message.Text == "竞价完成", 60);
                bid.Close();

                Assert.InRange(StandInPrice(session, 3105), 1.71, 3.0);
                // Keyword 3101 must keep exactly 1.80: the run did not bid on it.
                Assert.Equal(1.80, StandInPrice(session, 3101));
                Assert.False(BaseGlobalData.GetInstance().InBid);
            }
        }

        [Fact]
        public void BatchBidClosedWithoutBiddingFreesTheTimedTasks()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                // Free, as a finished bid leaves them.
                TimingTaskManager.GetInstance().BlockTimingTaskEnd();
                // Closing the strategy form at once ends the batch bid before any FrmBid opens.
                using (new Dialogs(form => { if (form is global::TordaRex.Forms.FrmSetBidStrategy) form.Close(); }))
                {
                    session.Click("batchBidBtn");
                }

                // Cancelled this way, the bid must leave no blocked timed task behind.
                Assert.False(TimingTaskManager.GetInstance().IsContainsBlockTask);
            }
        }

        [Fact]
        public void CycleBidOpensTheRunOnTheBidPagesScheme_AndClosedUnstartedItFreesTheRibbon()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                SaveStrategy(session, 3105, 3.0);

                session.Click("cycleBidBtn");
                FrmBid form = Application.OpenForms.OfType<FrmBid>().Single();
                // Cycle bid opens FrmBid in CircleBid mode, with its own start button,
                // btn_cycleExecute.
                Assert.Equal(BidMode.CircleBid, form.Mode);
                Control start = form.Controls.Find("btn_cycleExecute", true).Single();
                Dialogs.WaitFor(() => start.Enabled);
                Assert.True(BaseGlobalData.GetInstance().InBid);
                // Closing the unstarted run may raise a prompt. Any such dialog is accepted
                // through its AcceptButton, if it has one.
                using (new Dialogs(dialog => dialog.AcceptButton?.PerformClick()))
                {
                    form.Close();
                    // InBid is checked only once the form has been disposed.
                    Dialogs.WaitFor(() => form.IsDisposed);
                }

                Assert.False(BaseGlobalData.GetInstance().InBid);
            }
        }

        [Fact]
        public void WithoutAMainDomain_TheSchemeRunAsksForItFirst_AndDoesNotRunWhenRefused()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                // Set in memory only, without SaveSettingInfos; the session's Dispose restores the
                // old domain.
                BaseAppSetting.GetInstance().Domain = string.Empty;
                string notice = null;
                // Every form that opens is read and closed, which refuses the request; notice
                // keeps the last text read.
                using (new Dialogs(form =>
                {
                    notice = Dialogs.Texts(form);
                    form.Close();
                }))
                {
                    session.Click("schemeBidBtn");
                }

                Assert.Contains("您需要设置完成主域名后才能继续操作！", notice);
                // No FrmBid and an unset InBid show the run stopped before it started.
                Assert.Empty(Application.OpenForms.OfType<FrmBid>());
                Assert.False(BaseGlobalData.GetInstance().InBid);
            }
        }
    }
}
