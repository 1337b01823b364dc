/*
 * Drives the plan tab on a shown form. It seeds two downloaded plans (src1 11 and 12) in the
 * account's table and one local addition (src1 -1) through AddPlanA, loads the global tables,
 * shows the tab, attaches the Baidu plan panel through reflection, and records every InfoChanged
 * batch. Each test selects one grid row and clicks the tab's buttons through Dialogs, which passes
 * every modal form to a callback. It then checks the same DataRow, its RowState value, the pending
 * changes GetPlanM returns, and the tree notifications.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AGBaseDao.agdata;
using AGBaseEntity;
using AGViewer;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JaldaTix;
using JaldaTix.Forms.Tools;
using JaldaTix.Tools;
using NorraTor.Common;
using TeltaLix;
using JaldaTix.Controls;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.EditTabs
{
    /// <summary>
    /// The plan tab of the edit page (PlanViewControl with the plan panel the engine's settings
    /// name): edits of downloaded plans are kept in the grid and in the local store's pending
    /// changes for the next upload; those of plans added locally stay additions.
    /// </summary>
    public class PlanTabTests : IDisposable
    {
        /// <summary>
        /// As a field initializer this runs before the constructor body, so the store files and
        /// globals exist before any plan is inserted.
        /// </summary>
        private readonly EditPage page = new EditPage();
        private readonly PlanViewControl tab;
        private readonly AGBaiduViewer.PlanInfoPnl panel;
        /// <summary>
        /// One entry per InfoChanged call; tests flatten them with SelectMany.
        /// </summary>
        private readonly List<List<InfoChangedEventArgs>> treeChanges = new List<List<InfoChangedEventArgs>>();

        public PlanTabTests()
        {
            // The table name ends in the account id 9, matching the table EditPage creates for its
            // account.
            page.Exec("insert into AD1_9 (cid, accid, src1, des1, budget, pause, priceRatio, showProb) values (4, 9, 11, '鲜花', 100, 0, 100, 1)",
                "insert into AD1_9 (cid, accid, src1, des1, budget, pause, priceRatio, showProb) values (4, 9, 12, '蛋糕', 100, 0, 100, 1)");
            // The local plan goes through AddPlanA with a negative src1, so later GetPlanA finds
            // it as an addition rather than as a downloaded row.
            new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).AddPlanA(9, new List<PlanInfo> { new PlanInfo { Src1 = -1, Des1 = "新计划", Budget = 50, Pause = 0, PriceRatio = 100, ShowProb = 1 } });
            // Runs after all inserts, so the global plan table holds all three plans when the tab
            // binds.
            page.Load();
            tab = page.Show(new PlanViewControl());
            // The three names must match the tab's private field and handler names; if GetField or
            // GetMethod finds nothing, UsePanel fails on a null.
            panel = EditPage.UsePanel(tab, new AGBaiduViewer.PlanInfoPnl(), "planinfoPnl", "backgroundPnl", "PlanInfoPnl_InfoChanged");
            // Null batches are skipped so the recorded list holds only real change lists.
            tab.InfoChanged += changes => { if (changes != null) treeChanges.Add(changes); };
            tab.DataBinding();
        }

        public void Dispose()
        {
            // The tab is cleared before the page disposes the host form and deletes the folder.
            tab.Clear();
            page.Dispose();
        }

        /// <summary>
        /// Read through reflection each time because the grid view is private to the tab.
        /// </summary>
        private GridView Grid { get { return EditPage.Field<GridView>(tab, "planGridView"); } }

        private DataRow Select(long src1)
        {
            GridView grid = Grid;
            // Single throws unless exactly one row has this src1. Handles run from 0 to
            // DataRowCount - 1 in the view's order.
            int handle = Enumerable.Range(0, grid.DataRowCount).Single(h => Convert.ToInt64(grid.GetDataRow(h)["src1"]) == src1);
            // ClearSelection leaves this row as the only one selected, because the buttons act on
            // the selection. The Begin/End pair groups the changes, and DoEvents lets the tab
            // handle them.
            grid.BeginSelection();
            grid.ClearSelection();
            grid.SelectRow(handle);
            grid.EndSelection();
            Application.DoEvents();
            return grid.GetDataRow(handle);
        }

        private DataTable PendingChanges(long src1)
        {
            // Rows carry opColName and opValue for each pending column change of the plan.
            return new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).GetPlanM(9, new PlanInfo { Src1 = src1 });
        }

        private void Click(string button)
        {
            Dialogs.Click(EditPage.Field<SimpleButton>(tab, button));
            Application.DoEvents();
        }

        [Fact]
        public void ScheduleAndRegionSetThroughThePanelAreKeptForUpload()
        {
            // This DataRow is kept and read at the end, so the assertions see edits the tab made
            // to the same row object.
            DataRow plan = Select(11);
            string schedule = null;
            // The callback sees every form shown while the using block runs and ignores all but
            // the time-bucket form.
            using (new Dialogs(f =>
            {
                FrmTimeBucket frm = f as FrmTimeBucket;
                if (frm == null) return;
                // 工作日: every hour of Monday to Friday.
                Dialogs.Click(Dialogs.Find<LabelControl>(frm, "lb_workday"));
                Dialogs.Click(Dialogs.Find<SimpleButton>(frm, "btn_confirm"));
                schedule = frm.Value;
            }))
            {
                Click("btnSchedule");
            }
            // Days are separated by '|', and each day is followed by ';' and its running hour
            // range, here 0-23.
            Assert.Equal("周一;0-23|周二;0-23|周三;0-23|周四;0-23|周五;0-23", schedule);

            using (new Dialogs(f =>
            {
                FrmRegionTarget frm = f as FrmRegionTarget;
                if (frm == null) return;
                // 指定地域: 北京 and 上海.
                Dialogs.Find<RadioGroup>(frm, "radioGroup").EditValue = 2;
                TreeList tree = Dialogs.Find<TreeList>(frm, "regionTreeList");
                foreach (int code in new[] { 1000, 2000 })
                {
                    TreeListNode node = tree.FindNodeByFieldValue("Code", code);
                    node.CheckState = CheckState.Checked;
                    // The parent is set to Indeterminate, as for a group where only some children
                    // are checked.
                    node.ParentNode.CheckState = CheckState.Indeterminate;
                }
                Dialogs.Click(Dialogs.Find<SimpleButton>(frm, "okBtn"));
            }))
            {
                Click("btnRegionTarget");
            }

            Assert.Equal(schedule, plan["schedule"]);
            // The chosen codes are joined with '|'.
            Assert.Equal("1000|2000", plan["regionTarget"]);
            // RowState here is a table column compared with the global OpType values, not
            // ADO.NET's DataRowState.
            Assert.Equal(BaseGlobalData.GetInstance().OpType_Modify, Convert.ToInt32(plan["RowState"]));
            DataTable pending = PendingChanges(11);
            Assert.Equal(schedule, pending.Select("opColName = 'schedule'").Single()["opValue"]);
            Assert.Equal("1000|2000", pending.Select("opColName = 'regionTarget'").Single()["opValue"]);
            // Neither is shown in the tree.
            Assert.Empty(treeChanges.SelectMany(c => c));
        }

        [Fact]
        public void EveryHourPausedIsKeptAsDaysWithNoRunningHour()
        {
            DataRow plan = Select(11);
            using (new Dialogs(f =>
            {
                FrmTimeBucket frm = f as FrmTimeBucket;
                if (frm == null) return;
                // lb_allPause sets every hour paused before confirming.
                Dialogs.Click(Dialogs.Find<LabelControl>(frm, "lb_allPause"));
                Dialogs.Click(Dialogs.Find<SimpleButton>(frm, "btn_confirm"));
            }))
            {
                Click("btnSchedule");
            }
            // An empty schedule would read back as every hour running.
            Assert.Equal("周一|周二|周三|周四|周五|周六|周日", plan["schedule"]);
        }

        [Fact]
        public void PausingInTheGridMarksDownloadedPlansAndKeepsLocalOnesAdditions()
        {
            // The local plan is paused first, so the tree notifications arrive as -1 then 11.
            DataRow local = Select(-1);
            Click("btnPause");
            DataRow downloaded = Select(11);
            Click("btnPause");

            Assert.Equal(1, Convert.ToInt32(downloaded["pause"]));
            Assert.Equal(BaseGlobalData.GetInstance().OpType_Modify, Convert.ToInt32(downloaded["RowState"]));
            Assert.Equal("1", PendingChanges(11).Select("opColName = 'pause'").Single()["opValue"]);
            // The plan added locally is still an addition, now paused.
            Assert.Equal(BaseGlobalData.GetInstance().OpType_Add, Convert.ToInt32(local["RowState"]));
            // An addition gets no pending modification; its pause is written into the stored
            // addition itself, as the next two lines check.
            Assert.Empty(PendingChanges(-1).Rows);
            DataRow added = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).GetPlanA(9, new List<PlanInfo> { new PlanInfo { Src1 = -1 } }).Rows.Cast<DataRow>().Single();
            Assert.Equal(1, Convert.ToInt32(added["pause"]));
            // The tree is told of both.
            Assert.Equal(new long[] { -1, 11 }, treeChanges.SelectMany(c => c).Select(c => c.ID).ToArray());
        }

        [Fact]
        public void PausingADeletedPlanLeavesItDeleted()
        {
            // Deleting first means the later pause must not revive the row or record a pause
            // change.
            DataRow plan = Select(12);
            Click("btnDel");
            Click("btnPause");

            Assert.Equal(BaseGlobalData.GetInstance().OpType_Del, Convert.ToInt32(plan["RowState"]));
            Assert.Equal(0, Convert.ToInt32(plan["pause"]));
            Assert.Empty(PendingChanges(12).Select("opColName = 'pause'"));
        }

        [Fact]
        public void NameTakenByAnotherPlanIsKeptButMarkedIncorrect()
        {
            DataRow plan = Select(11);
            CustomTextEdit name = EditPage.Field<CustomTextEdit>(panel, "txt_planName");
            name.Text = "蛋糕";
            // OnLeave is protected on Control, so the name box's Leave is raised through
            // reflection; the name is expected in des1 afterwards.
            typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(name, new object[] { EventArgs.Empty });
            Application.DoEvents();

            Assert.Equal("蛋糕", plan["des1"]);
            // CheckState "1" marks the row as failing the check rules, which
            // IfDataViewExistIncorrectRow then reports.
            Assert.Equal("1", plan["CheckState"].ToString());
            Assert.True(tab.IfDataViewExistIncorrectRow());
            // The panel shows why.
            Assert.Contains("计划名称已存在", EditPage.Field<WarnUserControl>(panel, "warnUserControl").Warn);
        }

        [Fact]
        public void ACreativeAddedUnderAComputerAndMobilePlanWithoutItsLinkIsMarkedIncorrect()
        {
            // The plan is set to device 0, and a creative with empty Url and DisplayUrl is added
            // under a local unit (Src2 -1). Reloading runs the checks over it.
            page.Exec("update AD1_9 set device = 0 where src1 = 11");
            new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).AddIdeaA(9, new List<IdeaInfo> { new IdeaInfo { Src1 = 11, Src2 = -1, Src3 = -1, Des3 = "鲜花速递", Des4 = "当日送达", Url = "", DisplayUrl = "" } });
            page.Load();

            Assert.Equal("1", BaseGlobalData.GetInstance().CreativeTable.Rows.Cast<DataRow>().Single(r => r["des3"].ToString() == "鲜花速递")["CheckState"].ToString());
        }
    }
}
