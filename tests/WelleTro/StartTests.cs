/*
 * Checks the main window's first run after login and its cost data through a WelleTroSession. With
 * no company site saved, Shown asks for it in FrmSetCorpSite, then downloads the account before
 * loading it. With binding required and refused, the window hides before its account load.
 * Downloaded cost shows in the bid grid and the edit page's device table, and is cleared for a
 * period without data. Each test answers the forms it expects from a Dialogs handler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGBidHelper.Entity;
using DevExpress.XtraEditors;
using JaldaTix.BizForms;
using JaldaTix.Forms.BizForms.Common;
using TeltaLix;
using TeltaLix.Common;
using Tests.NorraTorControls;
using WelleTro;
using Xunit;

namespace Tests.WelleTro
{
    /// <summary>The first run after the login (FrmMainManage_Shown), and the cost data of the loaded account.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstRun_AsksForTheCompanySite_DownloadsTheAccount_AndLoadsIt()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                // Saving an empty domain and a zero max bid makes Shown find no company site and
                // ask for one.
                WelleTroSession.SetCorpSite(string.Empty, 0);
                string asked = null;
                using (new Dialogs(form =>
                {
                    // The URL is entered in full; the later domainItem caption,
                    // demo-shoes.example, shows that only the host is kept.
                    if (form is FrmSetCorpSite)
                    {
                        asked = "site";
                        Dialogs.Find<TextEdit>(form, "txtDomain").Text = "http://www.demo-shoes.example/";
                        Dialogs.Find<TextEdit>(form, "txtMaxBid").Text = "3";
                        Dialogs.Find<TextEdit>(form, "txtMaxMobileBid").Text = "2";
                        Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                    }
                    else if (form is FrmDownloadAccountInfo)
                    {
                        // asked builds up in order, so "site, download" proves the site prompt
                        // came before the download.
                        asked += ", download";
                        WelleTroSession.AnswerDownload(form);
                    }
                }))
                {
                    // The login reports a user whose account's data were never downloaded.
                    session.Open(accountDownloaded: false);
                }

                Assert.Equal("site, download", asked);
                Assert.Equal("当前账户：baidu-demo 共有推广计划 2 个，推广单元 3 个，关键词 5 个，创意 3 个。", session.Status);
                Assert.Equal("demo-shoes.example", session.Control<DevExpress.XtraBars.BarStaticItem>("domainItem").Caption);
                // Clearing the in-memory settings and reloading them with InitSettings proves that
                // the dialog saved demo-shoes.example and 3 to the store.
                BaseAppSetting.GetInstance().Domain = null;
                BaseAppSetting.GetInstance().DefaultMaxBid = 0;
                new SettingController().InitSettings();
                Assert.Equal("demo-shoes.example", BaseAppSetting.GetInstance().Domain);
                Assert.Equal(3f, BaseAppSetting.GetInstance().DefaultMaxBid);
            }
        }

        [Fact]
        public void FirstLogin_BindingRefused_ClosesTheWindowBeforeAnythingLoads()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                string asked = null;
                using (new Dialogs(form =>
                {
                    // The main window also passes through the handler; it is skipped, so only the
                    // dialog is recorded and closed.
                    if (form is FrmMainManage) return;
                    asked = form.GetType().Name;
                    form.Close();
                }))
                {
                    session.Window = new FrmMainManage();
                    session.Window.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), session.Window, "FrmMainManage_Load");
                    session.Window.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), session.Window, "FrmMainManage_FormClosing");
                    WelleTroSession.SetField(session.Window, "_needBindAcc", true);
                    // Shown opens FrmInit, which the handler closes as the refusal; the window
                    // must then hide.
                    session.Window.Show();
                    Dialogs.WaitFor(() => !session.Window.Visible);
                }

                Assert.Equal("FrmInit", asked);
                Assert.False(session.Window.Visible);
                // _Init still false shows the account load never ran.
                Assert.False(session.Main._Init);
            }
        }

        [Fact]
        public void DownloadedCostShowsForItsPeriod_AndAPeriodWithoutDataIsCleared()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                using (new Dialogs(form =>
                {
                    // The first btnPageNext starts the cost download. After up to 60 s for an
                    // enabled 完成, a second click finishes, and the form is closed if still open.
                    SimpleButton next = Dialogs.Find<SimpleButton>(form, "btnPageNext");
                    Dialogs.Click(next);
                    WelleTroSession.WaitFor(() => next.Text == "完成" && next.Enabled, 60);
                    Dialogs.Click(next);
                    if (!form.IsDisposed) form.Close();
                }))
                {
                    session.Click("costDownloadBtn4Bid");
                }
                session.WaitForLoad();
                DevExpress.XtraGrid.Views.Base.ColumnView grid = session.Page<DevExpress.XtraGrid.Views.Base.ColumnView>("strategyGridView");
                // The grid is re-read on each call, so cost() gives the value after the period
                // change below.
                Func<double> cost = () => Enumerable.Range(0, grid.RowCount).Select(i => (AGEnterpriseKeywordInfo)grid.GetRow(i)).Single(k => k.KeywordId == 3101).Cost;
                Assert.True(cost() > 0);
                // The 编辑 page's 账户 tab shows the period's cost by device.
                session.EditMode();
                DevExpress.XtraGrid.Views.Base.ColumnView devices = (DevExpress.XtraGrid.Views.Base.ColumnView)WelleTroSession.Field<DevExpress.XtraGrid.GridControl>(session.Page<object>("accGraphControl"), "grid_accountCost").MainView;
                // The device table fills later; the test waits up to 30 s for its two rows, PC
                // first.
                WelleTroSession.WaitFor(() => devices.RowCount == 2, 30);
                System.Data.DataRow pc = ((System.Data.DataRowView)devices.GetRow(0)).Row;
                // Row 0's display texts must be PC端 and exactly the view and cost of its
                // underlying DataRow.
                Assert.Equal(new[] { "PC端", pc["view"].ToString(), pc["cost"].ToString() }, new[] { "type", "view", "cost" }.Select(f => devices.GetRowCellDisplayText(0, f)));
                Assert.NotEqual("0", pc["view"].ToString());
                session.Click("bidModeDisableBtn");
                session.WaitForLoad();

                ComboBoxEdit period = session.Page<ComboBoxEdit>("statisticalComboBoxEdit");
                string told = null;
                using (new Dialogs(form => { told = Dialogs.Texts(form); form.Close(); }))
                {
                    // Index 2 picks a period with no cost data; the notice it raises is read and
                    // closed.
                    period.SelectedIndex = 2;
                    Dialogs.WaitFor(() => told != null);
                }
                Assert.Contains("不存在该时段的消费数据", told);
                // Once the period has no data, keyword 3101's cost in the grid reads 0.
                Assert.Equal(0, cost());
            }
        }
    }
}
