/*
 * Each test seeds the account, so the window opens on one plan, unit, keyword and creative, clicks
 * a ribbon button of the 编辑 page, and answers the dialogs it opens from a Dialogs handler. Results
 * are read back from the local store, the settings store, the status bar, tab captions or files
 * the jobs write. Batch jobs go through session.Paste, which fills the dialog's grid, runs it and
 * waits for the window's reload. Shared state that a test changes is put back in a finally block:
 * the settings singleton, the Hist folder beside the program, and PATH.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using JaldaTix.Forms.BizForms;
using JalviNor.Views.Forms;
using NorraTor.Common;
using TeltaLix;
using TeltaLix.Common;
using SpreadsheetGear;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// The 编辑 page's jobs that work on the local store, each from its ribbon button to its result.
    /// </summary>
    public class RibbonTests
    {
        [Fact]
        public void ExportWritesTheAccountsKeywordsToTheChosenFile()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // The export is written inside the fixture's data folder.
                string file = Path.Combine(session.Local.DataPath, "keywords.xlsx");
                using (new Dialogs(form =>
                {
                    // The handler sees FrmExport first and then the save dialog that FrmExport
                    // opens; any form that is not FrmExport is treated as the save dialog.
                    if (form is FrmExport)
                    {
                        Dialogs.Find<RadioButton>(form, "rdoKeyword").Checked = true;
                        // Posted, so the save dialog it opens is answered in its turn.
                        form.BeginInvoke(new MethodInvoker(() => Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnExport"))));
                    }
                    else
                    {
                        // The save dialog: the file's full name, then Save.
                        Assert.True(Dialogs.SaveAs(form, JalviNorSession.Account + "_", file));
                    }
                }))
                {
                    session.Click("accountExportBtn");
                }

                // Only the first five rows of the third column are searched, so the check does not
                // depend on how many header rows there are or on row order.
                IRange cells = Factory.GetWorkbook(file, System.Globalization.CultureInfo.CurrentCulture).Worksheets[0].Cells;
                Assert.Contains(Enumerable.Range(0, 5).Select(r => cells[r, 2].Text), t => t == "跑步鞋");
            }
        }

        [Fact]
        public void BatchAddStoresThePastedKeywordsAndTheWindowReloadsWithThem()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // The values follow the order of the dialog's header; the two empty strings leave
                // those columns blank.
                session.Paste("batchAddKeywordBtn", "运动鞋", "跑步鞋", "女士跑步鞋", "", "1.2", "http://www.demo-shoes.example/run/women", "", "启用");

                // Until an upload, the new keyword sits in the pending-add table rather than in
                // AD3_10. The status count of 2 is the seeded keyword plus the pasted one.
                Assert.Equal("女士跑步鞋", session.Query("select des3 from AD3_OpInfo_Add_10").Rows[0][0]);
                Assert.Contains("关键词 2 个", session.Status);
            }
        }

        [Fact]
        public void BatchAddStoresAPastedPhoneUnderItsUnit()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // This is the phone batch-add button used in the upload test. The row gives plan,
                // unit, number and 启用.
                session.Paste("barButtonItem2", "运动鞋", "跑步鞋", "4006001234", "启用");

                Assert.Contains("电话直呼 1 个", session.Status);
                // Seed adds no phones, so the tab's count of 1 is the pasted phone alone.
                Assert.Equal("电话直呼(1)", session.Tab("phoneTabPage"));
                Assert.Equal("4006001234", session.Query("select phonenum from ADPHONE_OpInfo_Add_10").Rows[0][0]);
            }
        }

        [Fact]
        public void BatchDeleteMarksThePastedPlanDeletedForTheUpload()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // The plan's name alone is enough for the dialog to find it.
                session.Paste("batchDelPlanBtn", "运动鞋");

                // The id is compared as 1201L because SQLite returns integers as Int64, and an int
                // 1201 would not equal the boxed long.
                Assert.Equal(1201L, session.Query("select src1 from AD1_OpInfo_Delete_10").Rows[0][0]);
            }
        }

        [Fact]
        public void BatchDeleteMarksThePastedSublinkPhoneAndImageDeletedForTheUpload()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                // These rows sit under plan 1201 and unit 2201 with ids 5201, 6201 and 7201, so
                // each delete queue can be checked by id.
                session.Exec("insert into ADSUBLINK_10 (cid, accid, src1, src2, sublinkid, subdes1, sublink1, device, pause, status) values (0, 10, 1201, 2201, 5201, '新品', 'http://www.demo-shoes.example/new', 0, 0, '有效')",
                    "insert into ADPHONE_10 (cid, accid, src1, src2, phoneid, phonenum, pause, device, status) values (0, 10, 1201, 2201, 6201, '4006001234', 0, 0, '有效')",
                    "insert into ADIMAGE_10 (cid, accid, src1, src2, imageid, link, imgurl, device, pause, status) values (0, 10, 1201, 2201, 7201, 'http://www.demo-shoes.example/run', 'http://img.demo-shoes.example/run.jpg', 0, 0, '有效')");
                session.Open();
                // Each anonymous entry pairs a ribbon button with the row its dialog expects.
                foreach (var level in new[] { new { Button = "barButtonItem4", Row = new[] { "运动鞋", "跑步鞋", "新品", "计算机" } },
                    new { Button = "barButtonItem5", Row = new[] { "运动鞋", "跑步鞋", "4006001234" } }, new { Button = "barButtonItem6", Row = new[] { "运动鞋", "跑步鞋", "计算机" } } })
                {
                    // Paste waits for the reload, so each dialog opens on a window that has
                    // finished loading.
                    session.Paste(level.Button, level.Row);
                }

                Assert.Equal(5201L, session.Query("select sublinkid from ADSUBLINK_OpInfo_Delete_10").Rows[0][0]);
                Assert.Equal(6201L, session.Query("select phoneid from ADPHONE_OpInfo_Delete_10").Rows[0][0]);
                Assert.Equal(7201L, session.Query("select imageid from ADIMAGE_OpInfo_Delete_10").Rows[0][0]);
            }
        }

        [Fact]
        public void SettingsSavedInTheDialogAreReadBackFromTheSettingsStore()
        {
            // The settings object is a shared instance, so its budget is saved here and put back
            // in the finally block.
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            double budget = setting.DefaultBudget;
            try
            {
                using (JalviNorSession session = new JalviNorSession())
                {
                    session.Seed();
                    session.Open();
                    using (new Dialogs(form =>
                    {
                        Dialogs.Find<TextEdit>(form, "txt_defaultBudget").Text = "88";
                        Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                    }))
                    {
                        session.Click("settingsBtn");
                    }
                    // Zeroing the in-memory value before InitSettings makes the 88 that is read
                    // back come from the settings store, not from what the dialog left in memory.
                    setting.DefaultBudget = 0;
                    new SettingController().InitSettings();

                    Assert.Equal(88, setting.DefaultBudget);
                }
            }
            finally
            {
                setting.DefaultBudget = budget;
            }
        }

        [Fact]
        public void OperationRecordsShowThePlanEditsOfTheLastDays()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // Where the upload writes its records: Hist/<user>/<day>/计划_<account>.txt beside the program.
                string hist = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist", UserInfoHelper.GetInstance().Account.UserCID.ToString(), DateTime.Now.ToString("yyyyMMdd"));
                Directory.CreateDirectory(hist);
                try
                {
                    // One tab-separated record, stamped an hour ago so it falls within the days
                    // the dialog shows, for plan 运动鞋 of the account and marked 成功.
                    File.WriteAllLines(Path.Combine(hist, "计划_" + JalviNorSession.Account + ".txt"),
                        new[] { string.Join("\t", new[] { DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), JalviNorSession.Account, "运动鞋", "150", "0", "", "", "", "", "", "", "", "", "", "", "成功", "" }) }, System.Text.Encoding.UTF8);
                    DataTable plans = null;
                    using (new Dialogs(form =>
                    {
                        // The plan grid is reached by reflection, and the test waits for its
                        // DataSource because it is null until the records have been loaded.
                        GridView view = JalviNorSession.Field<GridView>(JalviNorSession.Field<object>(form, "recordEditorControl1"), "planView");
                        Dialogs.WaitFor(() => view.GridControl.DataSource != null);
                        plans = (DataTable)view.GridControl.DataSource;
                        form.Close();
                    }))
                    {
                        session.Click("operateHistoryBtn");
                    }

                    // Single also proves that exactly one record row was shown.
                    Assert.Equal("运动鞋", plans.Rows.Cast<DataRow>().Single()["des1"]);
                }
                finally
                {
                    // This deletes the whole user folder, the parent of the day folder, not only
                    // today's records.
                    Directory.Delete(Path.GetDirectoryName(hist), true);
                }
            }
        }

        [Fact]
        public void AnAccountAddedInAccountManageIsKeptInTheLocalStore()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                using (new Dialogs(form =>
                {
                    // The add button is clicked in a posted call, so this handler returns first.
                    // The account dialog it opens is answered by the else branch, and then the
                    // manager closes.
                    if (form is FrmAccountManage)
                    {
                        SimpleButton add = Dialogs.Find<SimpleButton>(form, "btnAddAccount");
                        Dialogs.WaitFor(() => add.Enabled);
                        form.BeginInvoke(new MethodInvoker(() => { Dialogs.Click(add); form.Close(); }));
                    }
                    else
                    {
                        Dialogs.Find<TextEdit>(form, "txtUserName").Text = "qihoo-shop";
                        Dialogs.Find<TextEdit>(form, "txtPassword").Text = "shop-pass";
                        Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                    }
                }))
                {
                    session.Click("accountManageBtn");
                }

                DataRow user = session.Settings("select userId, password from UserInfo where userName = 'qihoo-shop'").Rows.Cast<DataRow>().Single();
                Assert.Equal("shop-pass", user["password"]);
                // The new account's userId is larger than the logged-in user's.
                Assert.True(Convert.ToInt32(user["userId"]) > UserInfoHelper.GetInstance().Account.UserCID);
            }
        }

        [Fact]
        public void TheHelpMenuShowsTheVersionAndTagsAProblemReportWithTheUserAndAccount()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                string about = null;
                FrmBugReport report = null;
                using (new Dialogs(form =>
                {
                    // Both dialogs open inside one scope; each is closed once its text or fields
                    // have been taken.
                    if (form is FrmBugReport) report = (FrmBugReport)form;
                    else about = Dialogs.Texts(form);
                    form.Close();
                }))
                {
                    session.Click("aboutBtn");
                    session.Click("bugReportBtn");
                }

                Assert.Contains("AG360营销助手", about);
                Assert.Contains("版本：V2.1", about);
                // Both the user and the customer of the report are the account's name.
                Assert.Equal(new[] { "360推广助手", JalviNorSession.Account, JalviNorSession.Account }, new[] { report.ProductTag, report.UserName, report.CustomerName });
            }
        }

        [Fact]
        public void The360PlatformAndTheManualOpenInTheBrowser()
        {
            // The browser the program starts (iexplore.exe), here one that notes the address it is given.
            string bin = Path.Combine(Path.GetTempPath(), "jalvinor-browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string opened = Path.Combine(bin, "opened.txt");
            // A shell script that appends its arguments as one line. chmod is needed because
            // File.WriteAllText does not make the file executable.
            File.WriteAllText(Path.Combine(bin, "iexplore.exe"), "#!/bin/sh\necho \"$@\" >> " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "iexplore.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // With the folder first on PATH, this iexplore.exe is found before any other.
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                using (JalviNorSession session = new JalviNorSession())
                {
                    session.Seed();
                    session.Open();
                    session.Click("e360cnBtn");
                    // Each click starts the browser without waiting for it, so the test waits for
                    // the file to appear and then for its second line.
                    Dialogs.WaitFor(() => File.Exists(opened));
                    session.Click("usermanualBtn");
                    Dialogs.WaitFor(() => File.ReadAllLines(opened).Length == 2);

                    // One line per click, in click order: the platform first, then the manual.
                    Assert.Equal(new[] { "e.360.cn", "http://support.vendor.example/360editor/resource/#software" }, File.ReadAllLines(opened));
                }
            }
            finally
            {
                // PATH and the folder are restored even when the test fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }
    }
}
