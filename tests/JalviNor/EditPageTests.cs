/*
 * Drives the main window's edit page the way a user would and checks what the tabs, the in-memory
 * tables and the local store then hold. Each test opens a fresh JalviNorSession through Open,
 * works one control (tree, filter, search, period, a tab's button or menu), and reads the result
 * from the tab captions, the BaseGlobalData tables or the OpInfo_Add, OpInfo_Update and
 * OpInfo_Delete tables of account 10. Dialogs that a button brings up are answered by a handler
 * given to Dialogs around the click. Grid rows are chosen through Select, which leaves exactly one
 * row selected before a tab's button acts on the selection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using NorraTor.Entity;
using TeltaLix;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// The edit page of the main window (MainManageControl with the 360 EditManageControl): the
    /// account tree, the materials filter, the search, the cost period and the grids' edits, each
    /// from the control the user works to what the tabs and the local store show.
    /// </summary>
    public class EditPageTests
    {
        /// <summary>The seeded account, a second plan (户外) and a second keyword (男士跑步鞋).</summary>
        private static JalviNorSession Open(params string[] more)
        {
            // The session is disposed by each caller's using block, so every test starts from its
            // own store.
            JalviNorSession session = new JalviNorSession();
            session.Seed();
            // A test's extra statements run after the seed and before the window opens, so the
            // first load already counts their rows.
            session.Exec(more);
            // These rows add plan 1202 with unit 2202 and keyword 3202, and keyword 3203 under the
            // seeded unit 2201; the opening counts then read two plans, two units and three
            // keywords.
            session.Exec("insert into AD1_10 (cid, accid, src1, des1, budget, pause) values (0, 10, 1202, '户外', 50, 0)",
                "insert into AD2_10 (cid, accid, src1, src2, des2, maxPrice, pause) values (0, 10, 1202, 2202, '登山鞋', 1.5, 0)",
                "insert into AD3_10 (cid, accid, src1, src2, src3, des3, matchType, price, pause) values (0, 10, 1202, 2202, 3202, '登山鞋', '精确', 1.5, 0)",
                "insert into AD3_10 (cid, accid, src1, src2, src3, des3, matchType, price, pause) values (0, 10, 1201, 2201, 3203, '男士跑步鞋', '短语', 1.2, 0)");
            // Opening comes last so the tree and tabs load every inserted row.
            session.Open();
            return session;
        }

        [Fact]
        public void APlanChosenInTheTreeLimitsTheTabsToItAndTheBreadcrumbLeadsBack()
        {
            using (JalviNorSession session = Open())
            {
                // With the account node focused, the tab counts all three keywords.
                Assert.Equal("关键词(3)", session.Tab("keywordTabPage"));
                TreeList tree = session.EditPage<TreeList>("accTreeList");
                // Focusing plan 1202 limits the tabs to that plan's single unit and keyword.
                tree.FocusedNode = tree.FindNodeByFieldValue("NodeId", 1202L);
                // Lets the focus-change handlers run before the captions are read.
                Application.DoEvents();

                Assert.Equal("关键词(1)", session.Tab("keywordTabPage"));
                Assert.Equal("推广计划(1)", session.Tab("planTabPage"));
                // The focused node is also published globally, so other views see the same
                // selection.
                Assert.Same(tree.FocusedNode, BaseGlobalData.GetInstance().CurTreeListNode);

                // The breadcrumb's account link, as a click on it.
                LinkLabel account = JalviNorSession.Field<LinkLabel>(session.EditPage<object>("breadCrumbNavigationControl"), "accLL");
                // OnLinkClicked is protected, so it is invoked through reflection to raise
                // LinkClicked just as a real click on the first link does.
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(account, new object[] { new LinkLabelLinkClickedEventArgs(account.Links[0]) });
                Application.DoEvents();

                // Level 0 is the account root, so the tree is back at the account and the counts
                // return to three keywords.
                Assert.Equal(0, tree.FocusedNode.Level);
                Assert.Equal("关键词(3)", session.Tab("keywordTabPage"));
            }
        }

        [Fact]
        public void TheFilterOfEditsNotUploadedShowsOnlyThem()
        {
            // A keyword added here and not uploaded yet.
            using (JalviNorSession session = Open("insert into AD3_OpInfo_Add_10 (src1, src2, src3, des3, matchType, price, pause) values (1201, 2201, -5, '跑鞋特价', 'EXACT', 1, 0)"))
            {
                // Three opened keywords plus the one not yet uploaded make four.
                Assert.Equal("关键词(4)", session.Tab("keywordTabPage"));
                // Index 2 of the filter is the one that keeps edits not yet uploaded, as the
                // test's name and its counts show.
                session.EditPage<ImageComboBoxEdit>("filterICBE").SelectedIndex = 2;
                Application.DoEvents();

                Assert.Equal("关键词(1)", session.Tab("keywordTabPage"));
                // No plan was edited locally, so the plan tab shows none.
                Assert.Equal("推广计划(0)", session.Tab("planTabPage"));
            }
        }

        [Fact]
        public void TheSearchShowsTheRowsWithTheWord()
        {
            using (JalviNorSession session = Open())
            {
                // Setting EditValue is enough to run the search; no button press is needed.
                session.EditPage<ButtonEdit>("searchButtonEdit").EditValue = "男士";
                Application.DoEvents();

                Assert.Equal("关键词(1)", session.Tab("keywordTabPage"));
                // No creative contains the word, so that tab is empty.
                Assert.Equal("创意(0)", session.Tab("creativeTabPage"));
            }
        }

        [Fact]
        public void APeriodWithoutCostDataIsToldAndItsCostCleared()
        {
            using (JalviNorSession session = Open())
            {
                // Captured by the dialog handler so the message can be checked after the dialog
                // has closed.
                string message = null;
                // Closing the form inside the handler keeps the modal message from blocking the
                // selection change below.
                using (new Dialogs(form => { message = Dialogs.Texts(form); form.Close(); }))
                {
                    // Index 1 asks for a period for which this test has stored no cost data.
                    session.EditPage<ComboBoxEdit>("statisticalComboBoxEdit").SelectedIndex = 1;
                }

                Assert.Contains("不存在该时段的消费数据", message);
                // Every keyword row's PC cost is reset to zero rather than left from an earlier
                // period.
                Assert.All(BaseGlobalData.GetInstance().KeywordTable.Rows.Cast<DataRow>(), row => Assert.Equal(0.0, Convert.ToDouble(row["totalcost_pc"])));
            }
        }

        [Fact]
        public void APeriodWithCostDataShowsItsCostInTheGrids()
        {
            using (JalviNorSession session = Open())
            {
                // The week's monthly cost tables, as the first look at a period makes them.
                new AG360Viewer.QihooCostData { AccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo }.IsContainsCostData(DateTime.Now.Date.AddDays(-7), DateTime.Now.Date.AddDays(-1));
                // The cost store is one file per user, kept under BatchData in the session's data
                // path.
                string db = Path.Combine(session.Local.DataPath, "BatchData", "ag360costdata_" + NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID + ".db");
                // What a cost download leaves: each day of the last week recorded, and the keyword's cost on two of them.
                SQLite.SQLite costs = new SQLite.SQLite();
                costs.OpenDB(db, "");
                // Eight download records cover today and the seven days before it; the cost rows
                // fall on days one and four, each in the monthly table of its own date, so a week
                // across a month boundary writes two tables.
                costs.Transaction(Enumerable.Range(0, 8).Select(d => string.Format("insert into DownloadInfo_10 values(null, 'ck{0}', 2, '{1:s}', '{1:s}', {2}, null)", d, DateTime.Now.Date.AddDays(-d), (int)DataStatus.EXIST))
                    .Concat(new[] { 1, 4 }.Select(d => string.Format("insert into KeywordCostData_10_{0:yyyyMM} values(null, 'ck{1}', 2, 1201, 2201, 3201, '{0:s}', 3, 50, 4.5)", DateTime.Now.Date.AddDays(-d), d))).ToArray());
                costs.CloseDB(db, "");

                // The same period index as in the no-data test, now with the seeded week's rows in
                // place.
                session.EditPage<ComboBoxEdit>("statisticalComboBoxEdit").SelectedIndex = 1;

                DataRow keyword = BaseGlobalData.GetInstance().KeywordTable.Select("src3 = 3201").Single();
                // Two rows of 4.5 add up to 9.0 for keyword 3201.
                Assert.Equal(9.0, Convert.ToDouble(keyword["totalcost_pc"]));
                // Two rows of three clicks each add up to six.
                Assert.Equal(6.0, Convert.ToDouble(keyword["clicks_pc"]));
            }
        }

        [Fact]
        public void TheWindowOpensOnTheAccountsSevenTabsAndThe360AccountGraph()
        {
            using (JalviNorSession session = Open())
            {
                // Only four of the tabs are checked by caption; the seeded and inserted rows give
                // these counts.
                Assert.Equal(new[] { "推广计划(2)", "推广组(2)", "关键词(3)", "创意(1)" },
                    new[] { "planTabPage", "unitTabPage", "keywordTabPage", "creativeTabPage" }.Select(session.Tab).ToArray());
                // Exactly one account graph sits on the account tab.
                Assert.Single(session.EditPage<Control>("accTabPage").Controls.OfType<global::JalviNor.Views.Controls.AccountGraphControl>());
            }
        }

        [Fact]
        public void APlanPausedInItsTabIsKeptForUploadAndShownSoInTheTreeUntilReverted()
        {
            using (JalviNorSession session = Open())
            {
                object tab = session.EditPage<object>("planViewControl");
                GridView grid = JalviNorSession.Field<GridView>(tab, "planGridView");
                // The returned handle is used below to read that row's display text.
                int row = Select(grid, "src1", 1202);
                Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnPause"));
                Application.DoEvents();

                // The tab shows it paused, in words under the column's caption, its ids out of sight.
                Assert.Equal("启用/暂停", grid.Columns["pause"].GetTextCaption());
                // The pause value 1 is displayed as its word, not as the number.
                Assert.Equal("暂停", grid.GetRowCellDisplayText(row, grid.Columns["pause"]));
                // The id column is kept in the data but not among the visible columns.
                Assert.DoesNotContain(grid.VisibleColumns, c => c.FieldName == "src1");

                // The pause is stored as an update of the pause column with value 1, waiting for
                // upload.
                Assert.Equal("1", session.Query("select opValue from AD1_OpInfo_Update_10 where src1 = 1202 and opColName = 'pause'").Rows[0][0].ToString());
                // The node object is fetched once and checked again after the revert, which shows
                // the tree updates that same node in place.
                NodeInfo node = ((System.Collections.Generic.IEnumerable<NodeInfo>)session.EditPage<TreeList>("accTreeList").DataSource).Single(n => n.NodeId == 1202);
                Assert.Equal(1, node.Pause);
                // The node is marked as modified so the tree can show it as changed.
                Assert.Equal(BaseGlobalData.GetInstance().OpType_Modify, node.OPType);

                // 还原: the plan as the last download left it, nothing kept for upload.
                Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnReject"));
                Application.DoEvents();

                // Reverting removes every pending update of the plan, not only the pause.
                Assert.Equal(0, session.Query("select * from AD1_OpInfo_Update_10 where src1 = 1202").Rows.Count);
                // The in-memory plan row is reset as well as the store.
                Assert.Equal(0, Convert.ToInt32(BaseGlobalData.GetInstance().PlanTable.Select("src1 = 1202").Single()["pause"]));
                Assert.Equal(0, node.Pause);
            }
        }

        [Fact]
        public void TextAddedToTheChosenCreativesTitleIsKeptForUpload()
        {
            using (JalviNorSession session = Open())
            {
                object tab = session.EditPage<object>("creativeViewControl");
                // The creative tab's buttons act on the selected rows, so exactly 4201 is selected
                // first.
                Select(JalviNorSession.Field<GridView>(tab, "ideaGridView"), "src3", 4201);
                using (new Dialogs(form =>
                {
                    // The title checkbox is found by its Tag, so the text goes only into des3.
                    Dialogs.All(form).OfType<CheckEdit>().Single(c => "des3".Equals(c.Tag)).Checked = true;
                    // With firstChk on, the text is put before the title, as the expected value
                    // shows.
                    Dialogs.Find<CheckEdit>(form, "firstChk").Checked = true;
                    Dialogs.Find<TextEdit>(form, "textTxt").Text = "【特价】";
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "okBtn"));
                }))
                {
                    Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnInsert_Idea"));
                }
                // Polls for the stored row instead of assuming the write was finished when the
                // click returned.
                Dialogs.WaitFor(() => session.Query("select * from Idea_OpInfo_Update_10").Rows.Count > 0);

                // The title {跑步鞋}专卖 gains the prefix 【特价】 at its start.
                Assert.Equal("【特价】{跑步鞋}专卖", session.Query("select opValue from Idea_OpInfo_Update_10 where src3 = 4201 and opColName = 'des3'").Rows[0][0]);
            }
        }

        [Fact]
        public void TextTypedIntoTheAddedSublinksPanelIsKeptForUpload()
        {
            using (JalviNorSession session = Open())
            {
                TreeList tree = session.EditPage<TreeList>("accTreeList");
                // Focusing unit 2201 makes it the owner of the sub-link added below.
                tree.FocusedNode = tree.FindNodeByFieldValue("NodeId", 2201L);
                object tab = session.EditPage<object>("sublinkViewControl");
                // 添加子链 in the grid's menu.
                tab.GetType().GetMethod("ContextMenuStrip_ItemClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(tab, new object[] { null, new ToolStripItemClickedEventArgs(JalviNorSession.Field<ToolStripItem>(tab, "addMenuItem")) });
                // The menu handler is private and takes a null sender; pumping lets the panel
                // become editable.
                Application.DoEvents();
                Control text = JalviNorSession.Field<Control>(JalviNorSession.Field<object>(tab, "_sublinkInfoPanel"), "textLink");
                Assert.True(text.Enabled);
                text.Text = "RunShoeSale";
                // OnLeave is raised by reflection as leaving the box would; that is what commits
                // the typed text to the store.
                typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(text, new object[] { EventArgs.Empty });
                Application.DoEvents();

                // The text lands in the subdes1 column of the added sub-link.
                Assert.Equal("RunShoeSale", session.Query("select subdes1 from ADSUBLINK_OpInfo_Add_10").Rows[0][0]);
                // 子链预览 shows the typed text as the sub-link's text, not as its address.
                AG360Viewer.InfoPnl.SublinkSnapShot preview = JalviNorSession.Field<AG360Viewer.InfoPnl.SublinkSnapShot>(JalviNorSession.Field<object>(tab, "_sublinkInfoPanel"), "sublinkSnapShot1");
                Assert.Equal("RunShoeSale", preview.SubDesText);
            }
        }

        [Fact]
        public void AWordReplacedAndANewAddressSetInTheChosenCreativeAreKeptForUpload()
        {
            using (JalviNorSession session = Open())
            {
                object tab = session.EditPage<object>("creativeViewControl");
                Select(JalviNorSession.Field<GridView>(tab, "ideaGridView"), "src3", 4201);
                // One handler serves two dialogs: the replace form is told apart by its type, and
                // any other form is treated as the address dialog.
                using (new Dialogs(form =>
                {
                    if (form is global::JaldaTix.Tools.FrmReplace)
                    {
                        Dialogs.Find<TextEdit>(form, "findTxt").Text = "专卖";
                        Dialogs.Find<TextEdit>(form, "replaceTxt").Text = "特卖";
                        Dialogs.Click(Dialogs.Find<SimpleButton>(form, "okBtn"));
                    }
                    else
                    {
                        Dialogs.Find<CheckEdit>(form, "allModifyChk").Checked = true;
                        Dialogs.Find<Control>(form, "urlMemoExEdit").Text = "http://www.demo-shoes.example/sale";
                        Dialogs.Click(Dialogs.Find<SimpleButton>(form, "okBtn"));
                    }
                }))
                {
                    // Each wait stays inside the using block so the second click only comes after
                    // the first edit is stored and while the handler is still in place.
                    Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnReplace_Idea"));
                    Dialogs.WaitFor(() => session.Query("select * from Idea_OpInfo_Update_10 where opColName = 'des3'").Rows.Count > 0);
                    Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnURLSet_Idea"));
                    Dialogs.WaitFor(() => session.Query("select * from Idea_OpInfo_Update_10 where opColName = 'url'").Rows.Count > 0);
                }

                // Replacing 专卖 with 特卖 in {跑步鞋}专卖 leaves {跑步鞋}特卖.
                Assert.Equal("{跑步鞋}特卖", session.Query("select opValue from Idea_OpInfo_Update_10 where src3 = 4201 and opColName = 'des3'").Rows[0][0]);
                Assert.Equal("http://www.demo-shoes.example/sale", session.Query("select opValue from Idea_OpInfo_Update_10 where src3 = 4201 and opColName = 'url'").Rows[0][0]);
            }
        }

        [Fact]
        public void ABidSetForTheChosenUnitIsKeptForUpload()
        {
            using (JalviNorSession session = Open())
            {
                object tab = session.EditPage<object>("unitViewControl");
                Select(JalviNorSession.Field<GridView>(tab, "unitGridView"), "src2", 2201);
                using (new Dialogs(form =>
                {
                    Dialogs.Find<TextEdit>(form, "txtPrice").Text = "2.2";
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                }))
                {
                    Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnPriceSet"));
                }
                Dialogs.WaitFor(() => session.Query("select * from AD2_OpInfo_Update_10").Rows.Count > 0);

                Assert.Equal(2.2, Convert.ToDouble(session.Query("select opValue from AD2_OpInfo_Update_10 where src2 = 2201 and opColName = 'maxPrice'").Rows[0][0]));
                // The new bid is written both to the pending update and to the in-memory unit
                // table.
                Assert.Equal(2.2, Convert.ToDouble(BaseGlobalData.GetInstance().UnitTable.Select("src2 = 2201").Single()["maxPrice"]));
            }
        }

        [Fact]
        public void APlanAddedAndAnotherDeletedInThePlanTabAreKeptForUpload()
        {
            using (JalviNorSession session = Open())
            {
                TreeList tree = session.EditPage<TreeList>("accTreeList");
                // Focusing the account root makes the added plan a child of the account.
                tree.FocusedNode = tree.Nodes[0];
                object tab = session.EditPage<object>("planViewControl");
                // The added plan's name is built from its new id, checked below.
                Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnAdd"));
                Select(JalviNorSession.Field<GridView>(tab, "planGridView"), "src1", 1202);
                Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnDel"));
                Application.DoEvents();

                DataRow added = session.Query("select src1, des1 from AD1_OpInfo_Add_10").Rows.Cast<DataRow>().Single();
                Assert.Equal("推广计划" + added["src1"], added["des1"]);
                // The deleted plan's id is recorded for upload.
                Assert.Equal(1202L, session.Query("select src1 from AD1_OpInfo_Delete_10").Rows[0][0]);
                // Two opened plans plus the added one give three plan nodes, so the deleted plan
                // stays in the tree.
                Assert.Equal(3, ((System.Collections.Generic.IEnumerable<NodeInfo>)tree.DataSource).Count(n => n.Level == BaseGlobalData.GetInstance().Level_Plan));
            }
        }

        [Fact]
        public void TheWorkdayScheduleChosenForAPlanIsKeptForUpload()
        {
            using (JalviNorSession session = Open())
            {
                object tab = session.EditPage<object>("planViewControl");
                Select(JalviNorSession.Field<GridView>(tab, "planGridView"), "src1", 1202);
                using (new Dialogs(form =>
                {
                    // The workday label fills Monday to Friday for every hour, 0 to 23.
                    Dialogs.Click(Dialogs.Find<LabelControl>(form, "lb_workday"));
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btn_confirm"));
                }))
                {
                    Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnSchedule"));
                }
                Dialogs.WaitFor(() => session.Query("select * from AD1_OpInfo_Update_10").Rows.Count > 0);

                string schedule = (string)session.Query("select opValue from AD1_OpInfo_Update_10 where src1 = 1202 and opColName = 'schedule'").Rows[0][0];
                Assert.Equal("周一;0-23|周二;0-23|周三;0-23|周四;0-23|周五;0-23", schedule);
                // The same schedule string is also set on the in-memory plan row.
                Assert.Equal(schedule, BaseGlobalData.GetInstance().PlanTable.Select("src1 = 1202").Single()["schedule"]);
            }
        }

        [Fact]
        public void TheUnitsBidFilterShowsTheUnitsInTheRange()
        {
            using (JalviNorSession session = Open())
            {
                object tab = session.EditPage<object>("unitViewControl");
                GridView grid = JalviNorSession.Field<GridView>(tab, "unitGridView");
                // Both units show before the filter.
                Assert.Equal(2, grid.DataRowCount);
                using (new Dialogs(form =>
                {
                    // The range 1.6 to 2 leaves out unit 2202, whose bid is 1.5.
                    Dialogs.Find<SpinEdit>(form, "se_from").Value = 1.6m;
                    Dialogs.Find<SpinEdit>(form, "se_to").Value = 2m;
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btn_confirm"));
                }))
                {
                    Dialogs.Click(JalviNorSession.Field<SimpleButton>(tab, "btnPriceFilter"));
                }

                Assert.Equal(2201L, Convert.ToInt64(grid.GetDataRow(0)["src2"]));
                // Only unit 2201 remains, so its row is the first and the only one.
                Assert.Equal(1, grid.DataRowCount);
            }
        }

        /// <summary>Selects the grid's row of that id alone, as a click on it does; its handle.</summary>
        private static int Select(GridView grid, string idColumn, long id)
        {
            // Single throws when the id is missing or appears twice, so a wrong seed fails here
            // rather than selecting the wrong row.
            int handle = Enumerable.Range(0, grid.DataRowCount).Single(h => Convert.ToInt64(grid.GetDataRow(h)[idColumn]) == id);
            // Batching the selection raises one selection change once EndSelection is called,
            // instead of one for each step.
            grid.BeginSelection();
            // Clearing first leaves the chosen row as the only selected one.
            grid.ClearSelection();
            grid.SelectRow(handle);
            grid.EndSelection();
            // Lets the tab's selection handlers run before the caller clicks a button.
            Application.DoEvents();
            return handle;
        }
    }
}
