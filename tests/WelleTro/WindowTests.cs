/*
 * Drives the main window end to end through a WelleTroSession: most tests first Download the demo
 * account into the local store, then Open the window, switch to the edit page with EditMode where
 * needed, and press a named ribbon button or set a control's value. Any form a click raises is
 * answered by a handler passed to a Dialogs scope around that click, which finds controls by name,
 * clicks them, waits on their state and closes the form. Results are read back from window
 * controls, from the local store through Query, from the XML in session.StandIn.Data, or from
 * shared singletons such as BaseGlobalData and BaseAppSetting. Two tests change shared singletons
 * and put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AGBaiduViewer.Forms.Bid;
using AGBidHelper.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using JaldaTix.Forms.BizForms;
using NorraTor.Controls;
using SpreadsheetGear;
using TeltaLix;
using TeltaLix.Common;
using TeltaLix.Bid;
using NorraTor.Common;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.WelleTro
{
    /// <summary>
    /// The main window's jobs, each from its ribbon button or its control to its result, behind the
    /// licence check.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// The status text expected once the demo account is loaded: 2 plans, 3 units, 5 keywords
        /// and 3 creatives for baidu-demo. Two tests compare the whole text with it, and the
        /// partial checks 关键词 0 个 and 关键词 6 个 elsewhere vary only its keyword count.
        /// </summary>
        private const string Counts = "当前账户：baidu-demo 共有推广计划 2 个，推广单元 3 个，关键词 5 个，创意 3 个。";

        [Fact]
        public void EditModeShowsTheEditPageWithTheLoadedTables_AndBidModeBringsTheBidPageBack()
        {
            // The mode is checked twice per switch, as session.Main.Mode and as the Tag of the
            // ribbon's selected page, so the window state and the ribbon must agree. WaitForLoad
            // follows each click so the asserts read the page after it has loaded.
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                DevExpress.XtraBars.Ribbon.RibbonControl ribbon = session.Control<DevExpress.XtraBars.Ribbon.RibbonControl>("ribbon");
                // The bid page's status bar counts the account's rows in the local store.
                Assert.Equal("bid", session.Main.Mode);
                Assert.Equal(Counts, session.Status);

                session.Click("editModeDisableBtn");
                session.WaitForLoad();
                Assert.Equal("edit", session.Main.Mode);
                Assert.Equal("edit", ribbon.SelectedPage.Tag);
                Assert.True(session.Page<Control>("editManageControl").Visible);
                // The edit page's counts the tables it loaded.
                Assert.Equal(5, BaseGlobalData.GetInstance().KeywordTable.Rows.Count);
                Assert.Equal(Counts, session.Status);
                // Its keyword tab shows them under captions, 启用/暂停 in words, the ids out of sight.
                GridView keywords = WelleTroSession.Field<GridView>(session.Page<object>("keywordViewControl"), "keywordGridView");
                // Columns are looked up by field name: des3 holds the keyword text and pause its
                // state. src3 is the column the upload test later matches against the engine's
                // keywordId, and it must not be visible.
                Assert.Equal("关键词", keywords.Columns["des3"].GetTextCaption());
                // Row 0's pause cell must display 启用 (enabled) rather than a raw value.
                Assert.Equal("启用", keywords.GetRowCellDisplayText(0, keywords.Columns["pause"]));
                Assert.DoesNotContain(keywords.VisibleColumns, c => c.FieldName == "src3");

                session.Click("bidModeDisableBtn");
                session.WaitForLoad();
                Assert.Equal("bid", session.Main.Mode);
                Assert.Equal("bid", ribbon.SelectedPage.Tag);
                // Back in bid mode the bid page is reached through the public bidManageControl
                // field instead of a lookup by name.
                Assert.True(session.Main.bidManageControl.Visible);
            }
        }

        [Fact]
        public void TheEditPagesFilterShowsOnlyTheLocalChangesNotYetUploaded()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                session.EditMode();
                DevExpress.XtraTab.XtraTabPage keywords = session.Page<DevExpress.XtraTab.XtraTabPage>("keywordTabPage");
                ImageComboBoxEdit filter = session.Page<ImageComboBoxEdit>("filterICBE");
                // The tab caption carries the row count in brackets, and that count is what the
                // filter changes.
                Assert.Equal("关键词(5)", keywords.Text);

                // Right after a download nothing is changed locally, so the modified filter gives
                // 0. The wait lets the caption leave 关键词(5) before the assert reads it.
                filter.EditValue = "modified";
                Dialogs.WaitFor(() => keywords.Text != "关键词(5)");
                Assert.Equal("关键词(0)", keywords.Text);

                // Going back to all must restore the full count of 5.
                filter.EditValue = "all";
                Dialogs.WaitFor(() => keywords.Text == "关键词(5)");
                Assert.Equal("关键词(5)", keywords.Text);
            }
        }

        [Fact]
        public void SearchNarrowsTheBidGridToTheMatchingKeywords()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                DevExpress.XtraGrid.Views.Base.ColumnView grid = session.Page<DevExpress.XtraGrid.Views.Base.ColumnView>("strategyGridView");
                // The unfiltered row count is kept so the wait below can tell when the search has
                // taken effect.
                int all = grid.RowCount;

                // The search text 登山 is only part of the keyword 登山鞋, so this also checks that
                // part of a name is enough to match.
                session.Page<ButtonEdit>("searchButtonEdit").EditValue = "登山";
                Dialogs.WaitFor(() => grid.RowCount != all);

                Assert.Equal("登山鞋", ((AGEnterpriseKeywordInfo)grid.GetRow(0)).KeywordName);
                Assert.Equal(1, grid.RowCount);
            }
        }

        [Fact]
        public void APlanChosenInTheTreeLimitsTheBidGridToItsKeywords()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                DevExpress.XtraGrid.Views.Base.ColumnView grid = session.Page<DevExpress.XtraGrid.Views.Base.ColumnView>("strategyGridView");
                int all = grid.RowCount;
                DevExpress.XtraTreeList.TreeList tree = session.Page<DevExpress.XtraTreeList.TreeList>("accTreeList");
                // The plan node is looked up among the children of the first root node by its
                // display text in column 0. Single fails the test if that name is missing or
                // appears twice.
                DevExpress.XtraTreeList.Nodes.TreeListNode plan = tree.Nodes[0].Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => n.GetDisplayText(0) == "运动鞋-品牌");

                tree.FocusedNode = plan;
                Dialogs.WaitFor(() => grid.RowCount != all);

                // Before filtering the grid held all five keywords. After the plan is focused, the
                // rows' PlanName values, reduced with Distinct, must equal exactly one name.
                Assert.Equal(5, all);
                string[] plans = Enumerable.Range(0, grid.RowCount).Select(i => ((AGEnterpriseKeywordInfo)grid.GetRow(i)).PlanName).Distinct().ToArray();
                Assert.Equal(new[] { "运动鞋-品牌" }, plans);
            }
        }

        [Fact]
        public void TrackingCodesAreAddedToTheKeywordsAddressesAtTheEngine()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                session.EditMode();
                // The handler clicks btnNext once it is enabled (wait limit 60). It clicks again
                // when the button's text turns to 完成 (done) (wait limit 30), then closes the form
                // unless the second click already disposed it.
                using (new Dialogs(form =>
                {
                    SimpleButton next = Dialogs.Find<SimpleButton>(form, "btnNext");
                    WelleTroSession.WaitFor(() => next.Enabled, 60);
                    Dialogs.Click(next);
                    WelleTroSession.WaitFor(() => next.Text == "完成", 30);
                    Dialogs.Click(next);
                    if (!form.IsDisposed) form.Close();
                }))
                {
                    session.Click("uploadTrackingCodeBtn");
                }

                // The result is read from the engine's XML. Single requires exactly one Keyword
                // element with keywordId 3101, and its pcDestinationUrl attribute is taken.
                string url = (string)session.StandIn.Data.Descendants("Keyword").Single(k => (string)k.Attribute("keywordId") == "3101").Attribute("pcDestinationUrl");
                // Baidu's tracking string (the settings' TrackingSettings of media 1) after the address.
                Assert.StartsWith("http://www.demo-shoes.example/run?kwid={keywordid}&", url);
                // The upload must not leave a blocking timed task registered.
                Assert.False(TimingTaskManager.GetInstance().IsContainsBlockTask);
            }
        }

        [Fact]
        public void NoTrackingCodeIsAddedWhenNeitherTheAccountsTokenNorAnyMasterTokenIsAccepted()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                // The account's own id, name and password come from the logged-in user's account
                // list, matched by the session's account name.
                NorraTor.Entity.ZallaBexInfo own = UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Single(a => a.Accname == WelleTroSession.Account);
                Dictionary<int, List<NorraTor.Entity.ZallaBexInfo>> masters = UserInfoHelper.GetInstance().Account.SuperAccoutInfo;
                // Entries for keys 1 and 3 are written into the shared SuperAccoutInfo dictionary,
                // so they must be removed in finally or later tests would see them.
                masters[1] = new List<NorraTor.Entity.ZallaBexInfo> { new NorraTor.Entity.ZallaBexInfo { Token = "master-1" } };
                masters[3] = new List<NorraTor.Entity.ZallaBexInfo> { new NorraTor.Entity.ZallaBexInfo { Token = "master-3" } };
                try
                {
                    global::TeltaLix.Editor.TrackingURLController controller = new global::TeltaLix.Editor.TrackingURLController();
                    int progress = 0, finished = 0;
                    List<string> shown = new List<string>();
                    // The refresh callback adds up its step values and collects every non-null
                    // message. The finish callback counts how many times it fires.
                    controller.TrackingRefreshInterFace += (step, info, picture) => { progress += step; if (info != null) shown.Add(info); };
                    controller.TrackingFinished += () => finished++;
                    // The run keeps the account's real credentials but passes the token "refused"
                    // with media 1.
                    controller.Run(new NorraTor.Entity.ZallaBexInfo { Accid = own.Accid, Accname = own.Accname, Accpass = own.Accpass, MediaId = 1, Token = "refused" });

                    // The run ends at the account check with the engine's refusal: no keyword is read or sent.
                    Assert.Equal(new[] { "用户名、密码或令牌错误" }, shown);
                    // The run finishes exactly once, and its reported steps add up to 2.
                    Assert.Equal(new[] { 1, 2 }, new[] { finished, progress });
                }
                finally
                {
                    masters.Remove(1);
                    masters.Remove(3);
                }
            }
        }

        [Fact]
        public void TheTrackingDialogsUploadRecordButtonOpensTheTrackingRecordsBeforeAnyUpload()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                session.EditMode();
                string opened = null;
                // The handler tells the two forms apart. FrmAppRecord gets a queued action that
                // waits for the keyword grid's data source and for the progress panel to hide,
                // records the selected tab's caption and closes the form. Any other form gets
                // simpleButton1 clicked, then waits for btnNext to be enabled before closing.
                // BeginInvoke queues each action on the form's thread, so the handler returns
                // first.
                using (new Dialogs(form =>
                {
                    if (form is FrmAppRecord)
                    {
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            // Its records are loaded before it closes.
                            DevExpress.XtraGrid.GridControl records = WelleTroSession.Field<DevExpress.XtraGrid.GridControl>(WelleTroSession.Field<object>(form, "recordTrackingControl1"), "gridControl_kw");
                            WelleTroSession.WaitFor(() => records.DataSource != null && !WelleTroSession.Field<Control>(form, "progressPanel").Visible, 30);
                            opened = WelleTroSession.Field<DevExpress.XtraTab.XtraTabControl>(form, "tc_main").SelectedTabPage.Text;
                            form.Close();
                        }));
                        // The return keeps the record form from also getting the tracking dialog's
                        // steps.
                        return;
                    }
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        Dialogs.Click(Dialogs.Find<SimpleButton>(form, "simpleButton1"));
                        WelleTroSession.WaitFor(() => Dialogs.Find<SimpleButton>(form, "btnNext").Enabled, 60);
                        form.Close();
                    }));
                }))
                {
                    session.Click("uploadTrackingCodeBtn");
                }

                // The record form must have opened on its 添加追踪代码记录 (tracking code records) tab.
                Assert.Equal("添加追踪代码记录", opened);
            }
        }

        [Fact]
        public void DownloadAccountFromTheRibbonFillsTheLocalStoreAndTheWindowReloads()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                // The login said the account's data was there; it was not.
                session.Open();
                // Without Download the store is empty, so the status reports zero keywords.
                Assert.Contains("关键词 0 个", session.Status);

                // AnswerDownload answers the download dialog that the ribbon button opens.
                using (new Dialogs(WelleTroSession.AnswerDownload))
                {
                    session.Click("accountDownloadBtn4Bid");
                }
                // The window reloads after the download, so WaitForLoad comes before the status is
                // compared with the full Counts text.
                session.WaitForLoad();

                Assert.Equal(Counts, session.Status);
            }
        }

        [Fact]
        public void ExportWritesTheAccountsKeywordsToTheChosenFile()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                session.EditMode();
                // The export target sits in the session's local data folder.
                string file = Path.Combine(session.Local.DataPath, "keywords.xlsx");
                // The handler sees two forms. On FrmExport it picks the keyword option and queues
                // the export click with BeginInvoke, so the handler returns before the next form
                // opens. Any later form is treated as the save dialog: Dialogs.SaveAs gets the
                // account name with an underscore and the target path, and must return true.
                using (new Dialogs(form =>
                {
                    if (form is FrmExport)
                    {
                        Dialogs.Find<RadioButton>(form, "rdoKeyword").Checked = true;
                        form.BeginInvoke(new MethodInvoker(() => Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnExport"))));
                    }
                    else
                    {
                        Assert.True(Dialogs.SaveAs(form, WelleTroSession.Account + "_", file));
                    }
                }))
                {
                    session.Click("accountExportBtn");
                }

                // The file is read back with SpreadsheetGear. 登山鞋 must be in the third column
                // (index 2) of one of the first eight rows of the first sheet.
                IRange cells = Factory.GetWorkbook(file, System.Globalization.CultureInfo.CurrentCulture).Worksheets[0].Cells;
                Assert.Contains(Enumerable.Range(0, 8).Select(r => cells[r, 2].Text), t => t == "登山鞋");
            }
        }

        [Fact]
        public void BatchAddStoresTheKeywordAndTheUploadSendsIt_BatchDeleteStoresThePlansDeletion()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                session.EditMode();
                // The eight values are pasted as one row. The third, 女士跑步鞋, is the keyword the
                // asserts look for.
                using (new Dialogs(form => Paste(form, new[] { "运动鞋-品牌", "跑步鞋", "女士跑步鞋", "", "1.2", "http://www.demo-shoes.example/run/women", "", "启用" })))
                {
                    session.Click("batchAddKeywordBtn");
                }
                session.WaitForLoad();
                // The new keyword is stored first in the pending-add table AD3_OpInfo_Add_1, with
                // its text in des3.
                Assert.Equal("女士跑步鞋", session.Query(Const.DB_AGDATA, "select des3 from AD3_OpInfo_Add_1").Rows[0][0]);
                // The window reloaded with it.
                Assert.Contains("关键词 6 个", session.Status);

                // 上传更新 sends it to the engine; the window reloads from the store.
                using (new Dialogs(form =>
                {
                    // The same button starts the upload and, once its text reads 完成 (done), is
                    // clicked again to finish.
                    SimpleButton upload = Dialogs.Find<SimpleButton>(form, "btnUpload");
                    Dialogs.Click(upload);
                    WelleTroSession.WaitFor(() => upload.Text == "完成", 30);
                    Dialogs.Click(upload);
                    if (!form.IsDisposed) form.Close();
                }))
                {
                    session.Click("uploadUpdateBtn");
                }
                session.WaitForLoad();
                XElement added = session.StandIn.Data.Descendants("Keyword").Single(k => (string)k.Attribute("keyword") == "女士跑步鞋");
                // After the upload the keyword exists in the engine's XML, and the pending-add
                // table is empty.
                Assert.Equal(0, session.Query(Const.DB_AGDATA, "select * from AD3_OpInfo_Add_1").Rows.Count);
                // The store holds it as the engine does, under the engine's id.
                Assert.Equal((long)added.Attribute("keywordId"), session.Query(Const.DB_AGDATA, "select src3 from AD3_1 where des3 = '女士跑步鞋'").Rows[0][0]);

                // A plan deleted takes its units, keywords and creatives with it.
                using (new Dialogs(form => Paste(form, new[] { "运动鞋-品牌" })))
                {
                    session.Click("batchDelPlanBtn");
                }
                session.WaitForLoad();

                // Pasting only the plan name records the plan's deletion in AD1_OpInfo_Delete_1,
                // with 1101 in src1.
                Assert.Equal(1101L, session.Query(Const.DB_AGDATA, "select src1 from AD1_OpInfo_Delete_1").Rows[0][0]);
            }
        }

        [Fact]
        public void DeleteInThePlanTabStoresThePlansDeletion()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                session.EditMode();
                session.Page<DevExpress.XtraTab.XtraTabControl>("accStructureTabControl").SelectedTabPage = session.Page<DevExpress.XtraTab.XtraTabPage>("planTabPage");
                object plans = session.Page<object>("planViewControl");
                GridView grid = WelleTroSession.Field<GridView>(plans, "planGridView");
                grid.ClearSelection();
                // The selection is cleared first, so only the row whose des1 is 户外装备 is selected
                // when the delete runs.
                grid.FocusedRowHandle = grid.LocateByValue("des1", "户外装备");
                grid.SelectRow(grid.FocusedRowHandle);

                // The click goes straight to the view's btnDel, with no dialog scope around it.
                Dialogs.Click(WelleTroSession.Field<SimpleButton>(plans, "btnDel"));

                // This plan is recorded as 1102, while the batch test's 运动鞋-品牌 is recorded as
                // 1101.
                Assert.Equal(1102L, session.Query(Const.DB_AGDATA, "select src1 from AD1_OpInfo_Delete_1").Rows[0][0]);
            }
        }

        /// <summary>A batch dialog: the row pasted under its header, then 下一步, then closed once done.</summary>
        private static void Paste(Form form, string[] row)
        {
            AGCell cell = Dialogs.Find<AGCell>(form, "agCell1");
            DataTable rows = new DataTable();
            // The table gets one unnamed column for each value, so any row length fits.
            foreach (string value in row) rows.Columns.Add();
            rows.Rows.Add(row);
            // The paste starts at row 1, column 0, which leaves row 0, the header, untouched.
            cell.CopyFromDataTable(1, 0, rows);
            Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btn_next"));
            // The form is closed only after btn_OkCancel reads 完成 (done).
            Dialogs.WaitFor(() => Dialogs.Find<SimpleButton>(form, "btn_OkCancel").Text == "完成");
            form.Close();
        }

        [Fact]
        public void BidSettingsKeepTheRivalsAndTheBidPageDropsItsSetRivalsLink()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                using (new Dialogs(form =>
                {
                    Dialogs.Find<TextBox>(form, "txt_rivalList").Text = "www.rival-shoes.example";
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                }))
                {
                    session.Click("settingsBtn4Bid");
                }
                // RivalList is emptied and InitSettings is called, so the assert reads what was
                // stored rather than what the dialog left in memory.
                BaseAppSetting.GetInstance().RivalList = new List<string>();
                new SettingController().InitSettings();

                Assert.Equal(new[] { "rival-shoes.example" }, BaseAppSetting.GetInstance().RivalList);
                // The domain bar item must still show the session's own domain.
                Assert.Equal(WelleTroSession.Domain, session.Control<DevExpress.XtraBars.BarStaticItem>("domainItem").Caption);
            }
        }

        [Fact]
        public void TimedBidSavesThePlanAndTheBidPageShowsItsNextRun()
        {
            using (WelleTroSession session = new WelleTroSession())
            {
                session.Download();
                session.Open();
                using (new Dialogs(form =>
                {
                    Dialogs.Find<CheckEdit>(form, "chkEnable").Checked = true;
                    // The times are typed with a full-width comma. The saved TimingRule must come
                    // back with an ASCII comma, as 08:30,23:59.
                    Dialogs.Find<TextEdit>(form, "txtTimes").Text = "08:30，23:59";
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                }))
                {
                    session.Click("timingBidBtn");
                }

                AGBaseEntity.Entity.TimingTaskInfo plan = new BidController().GetTimingTaskInfo();
                Assert.Equal("08:30,23:59", plan.TimingRule);
                // The timed plan must be bound to the scheme currently chosen on the bid page.
                Assert.Equal(session.Main.bidManageControl.Scheme, plan.SchemeId);
                // The bid page's timing hint control must now be visible.
                Control hint = session.Control<Control>("timingPromoteControl");
                Assert.True(hint.Visible);
                Assert.False(TimingTaskManager.GetInstance().IsContainsBlockTask);
            }
        }

        [Fact]
        public void AboutFeedbackAndUpdateDialogsShowTheProductsData()
        {
            BaseGlobalData global = BaseGlobalData.GetInstance();
            // The version is saved before the session starts, so finally restores it even if a
            // dialog step fails.
            float version = global.Version_BaiduEditor;
            try
            {
                using (WelleTroSession session = new WelleTroSession())
                {
                    session.Download();
                    session.Open();
                    string about = null, feedback = null, update = null;
                    // Dialogs.Texts collects the form's texts before it is closed.
                    using (new Dialogs(form => { about = Dialogs.Texts(form); form.Close(); }))
                        session.Click("aboutBtn4Bid");
                    // The feedback result is the form's title and its CustomerName joined by a
                    // slash.
                    using (new Dialogs(form => { feedback = form.Text + "/" + ((FrmBugReport)form).CustomerName; form.Close(); }))
                        session.Click("bugReportBtn4Bid");
                    // An older version than the one the update service publishes.
                    global.Version_BaiduEditor = 2.5f;
                    using (new Dialogs(form => { update = Dialogs.Texts(form); form.Close(); }))
                        session.Click("updateBtn4Bid");

                    Assert.Contains("AG竞价助手", about);
                    // About shows version V2.99. With 2.5 set, the update dialog reports 2.99 as
                    // published, together with its release notes.
                    Assert.Contains("版本：V2.99", about);
                    Assert.Equal("问题反馈/baidu-demo", feedback);
                    Assert.Contains("AG竞价助手2.99版本已发布", update);
                    Assert.Contains("竞价方案支持按时段执行", update);
                    // The main window must still be visible once all three dialogs are closed.
                    Assert.True(session.Window.Visible);
                }
            }
            finally
            {
                global.Version_BaiduEditor = version;
            }
        }
    }
}
