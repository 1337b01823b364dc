/*
 * Each test opens a JalviNorSession, which logs in and runs the StandIn process the 360 API
 * setting points at, drives a remote job from the main window through its dialogs, and then checks
 * both StandIn.Data and the local store. A Dialogs scope answers the forms that open while its
 * using block runs, so Open or the ribbon click has to happen inside that block. The window
 * reloads the account after these jobs, so the test must wait for that reload before it reads the
 * status bar or the in-memory tables.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using JalviNor.Common;
using TeltaLix;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// The jobs that reach the 360 API (at the stand-in): the account download and the upload of the
    /// local edits.
    /// </summary>
    public class RemoteTests
    {
        [Fact]
        public void AnAccountNotDownloadedYetIsDownloadedWhenTheWindowOpens()
        {
            // Seed is not called here, so the account has no local tables yet, and opening the
            // window brings up FrmDownAccount.
            using (JalviNorSession session = new JalviNorSession())
            {
                using (new Dialogs(form =>
                {
                    // Forms other than the download dialog are left unanswered.
                    if (!(form is FrmDownAccount)) return;
                    SimpleButton next = Dialogs.Find<SimpleButton>(form, "btnPageNext");
                    Dialogs.WaitFor(() => next.Enabled);
                    Dialogs.Click(next);
                    Dialogs.WaitFor(() => next.Text == "完成");
                    // The last click is posted, so it runs on the form's message loop after this
                    // handler has returned rather than inside it.
                    form.BeginInvoke(new MethodInvoker(() => Dialogs.Click(next)));
                }))
                {
                    session.Open();
                }

                // The _10 tables are the ones Seed and the download create for the logged-in
                // account, so these queries assume its accid is 10.
                Assert.Equal("运动鞋", session.Query("select des1 from AD1_10 where src1 = 1201").Rows[0][0]);
                Assert.Equal("跑步鞋", session.Query("select des3 from AD3_10 where src3 = 3201").Rows[0][0]);
                // One of each level matches the single plan, unit, keyword and creative that
                // StandIn serves for the account.
                Assert.Contains("推广计划 1 个，推广组 1 个，关键词 1 个，创意 1 个", session.Status);
            }
        }

        [Fact]
        public void TheUploadChangesTheAccountAtThe360Api()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                // A price changed here, kept for the upload.
                session.Exec("insert into AD3_OpInfo_Update_10 (src1, src2, src3, opColName, opValue) values (1201, 2201, 3201, 'price', '2.5')");
                session.Open();
                session.Upload();

                // Keyword 3201 is the one seeded with price 1.6, so a price of 2.5 at StandIn can
                // only have come from the queued update.
                XElement keyword = session.StandIn.Data.Descendants("Keyword").Single(k => (string)k.Attribute("keywordId") == "3201");
                Assert.Equal(2.5, (double)keyword.Attribute("price"));
                // Once the upload succeeds, the update queue is emptied.
                Assert.Equal(0, session.Query("select * from AD3_OpInfo_Update_10").Rows.Count);
                // The store holds the keyword as 360 now does.
                Assert.Equal(2.5, session.Query("select price from AD3_10 where src3 = 3201").Rows[0][0]);
            }
        }

        [Fact]
        public void TheUploadSendsTheBatchAddedPhoneTo360AndStoresItUnderItsNewId()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                session.Paste("barButtonItem2", "运动鞋", "跑步鞋", "4006001234", "启用");
                session.Upload();

                XElement phone = session.StandIn.Data.Descendants("Phone").Single();
                Assert.Equal("4006001234", (string)phone.Attribute("phoneNum"));
                // The phone was pasted under unit 跑步鞋, which Seed stores as src2 2201, so StandIn
                // files it under adgroupId 2201.
                Assert.Equal("2201", (string)phone.Parent.Attribute("adgroupId"));
                Assert.Equal(0, session.Query("select * from ADPHONE_OpInfo_Add_10").Rows.Count);
                // The id that StandIn assigned replaces the pending add row. It comes back from
                // SQLite as a long, so the attribute is read as a long to match it.
                Assert.Equal((long)phone.Attribute("phoneId"), session.Query("select phoneid from ADPHONE_10 where phonenum = '4006001234'").Rows[0][0]);
            }
        }

        [Fact]
        public void TheRibbonsDownloadBringsThe360AccountIntoTheLocalStoreAndTheTabs()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                // The plan as an older download left it: renamed at 360 since.
                session.Exec("update AD1_10 set des1 = '旧运动鞋' where src1 = 1201");
                session.Open();
                // This is the same answer to the download dialog as in the first test, but the
                // dialog is opened here from the ribbon instead of by Open.
                using (new Dialogs(form =>
                {
                    SimpleButton next = Dialogs.Find<SimpleButton>(form, "btnPageNext");
                    Dialogs.WaitFor(() => next.Enabled);
                    Dialogs.Click(next);
                    Dialogs.WaitFor(() => next.Text == "完成");
                    form.BeginInvoke(new MethodInvoker(() => Dialogs.Click(next)));
                }))
                {
                    session.Click("accountDownloadBtn");
                }
                session.WaitForLoad();

                Assert.Equal("运动鞋", session.Query("select des1 from AD1_10 where src1 = 1201").Rows[0][0]);
                // The renamed plan shows both in the store and in BaseGlobalData's PlanTable, the
                // data the tabs are built from.
                Assert.Equal("运动鞋", BaseGlobalData.GetInstance().PlanTable.Select("src1 = 1201").Single()["des1"]);
            }
        }
    }
}
