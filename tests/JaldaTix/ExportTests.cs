/*
 * Two tests of FrmExport with a second account, 蛋糕账户 (id 16), added to the global account list
 * beside the store's open account 15. The first gives account 16 its own tables and one plan and
 * one unit. It picks that account and the unit level, answers the modal save dialog from a timer,
 * and reads the written workbook with SpreadsheetGear. The second checks that the cost-date label
 * appears for the open account and disappears when another account is chosen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGBaseDao.agdata;
using AGBaseDao.Utils;
using AGBaseEntity;
using DevExpress.XtraEditors;
using JaldaTix.Forms.BizForms;
using NorraTor.Common;
using ZallaBexInfo = NorraTor.Entity.ZallaBexInfo;
using SpreadsheetGear;
using TeltaLix;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.JaldaTix
{
    /// <summary>
    /// 导出账户 as the ribbon opens it: the chosen account's units, with the local edits, written
    /// to the Excel file named in the save dialog.
    /// </summary>
    public class ExportTests
    {
        [Fact]
        public void TheUnitLevelOfAnotherAccountIsWrittenToTheChosenFile()
        {
            using (JaldaTixStore store = new JaldaTixStore())
            {
                // Cid 15 matches the store's customer, while Accid 16 differs from the current
                // account 15, so this is another account of the same user.
                ZallaBexInfo cakes = new ZallaBexInfo { Accid = 16, Accname = "蛋糕账户", MediaId = 1, Cid = 15 };
                BaseGlobalData.GetInstance().AccountList.Add(cakes);
                // Account 16's tables must exist before AddPlanA and AddUnitA insert into them.
                CommonDaoUtil.GetInstance().CreateDataTable(cakes.Accid);
                BaseAgdata agdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                agdata.AddPlanA(cakes.Accid, new List<PlanInfo> { new PlanInfo { Src1 = -1, Des1 = "生日蛋糕", Budget = 80 } });
                // The unit carries the plan's Src1 of -1, which ties it to 生日蛋糕; the export row
                // later shows that plan beside the unit.
                agdata.AddUnitA(cakes.Accid, new List<UnitInfo> { new UnitInfo { Src1 = -1, Src2 = -2, Des2 = "水果蛋糕", MaxPrice = 2.5 } });
                // The workbook goes into the store's temporary folder.
                string file = Path.Combine(store.Dir, "units.xlsx");

                using (FrmExport form = new FrmExport())
                {
                    form.Show();
                    Application.DoEvents();
                    // Setting EditValue to the account id selects that account in the combo box.
                    JaldaTixStore.Find<ImageComboBoxEdit>(form, "accountListImgCbe").EditValue = cakes.Accid;
                    JaldaTixStore.Find<RadioButton>(form, "rdoUnit").Checked = true;
                    // The save dialog is modal: a timer answers it with the file's full name.
                    Timer answer = new Timer { Interval = 200 };
                    answer.Tick += (s, e) =>
                    {
                        // The save dialog: the form that proposes the account's file name (another test may leave a window open).
                        if (Application.OpenForms.Cast<Form>().ToList().Any(f => Dialogs.SaveAs(f, "蛋糕账户_", file)))
                            answer.Stop();
                    };
                    answer.Start();
                    JaldaTixStore.Call(form, "btnExport_Click", form, EventArgs.Empty);
                    // The export is finished when the form hides itself; PumpUntil waits up to 20
                    // seconds.
                    JaldaTixStore.PumpUntil(() => !form.Visible);
                }

                IWorkbook book = Factory.GetWorkbook(file, System.Globalization.CultureInfo.CurrentCulture);
                IRange cells = book.Worksheets[0].Cells;
                // Single finds the one used row whose column 1 holds the unit name, and throws if
                // there are none or several.
                int unitRow = Enumerable.Range(0, book.Worksheets[0].UsedRange.RowCount).Single(r => cells[r, 1].Text == "水果蛋糕");
                Assert.Equal("生日蛋糕", cells[unitRow, 0].Text);
                // MaxPrice 2.5 is written into column 2 and reads back as the text "2.5".
                Assert.Equal("2.5", cells[unitRow, 2].Text);
            }
        }

        [Fact]
        public void TheCostDataPeriodIsOfferedForTheOpenAccountOnly()
        {
            using (JaldaTixStore store = new JaldaTixStore())
            {
                ZallaBexInfo cakes = new ZallaBexInfo { Accid = 16, Accname = "蛋糕账户", MediaId = 1, Cid = 15 };
                BaseGlobalData.GetInstance().AccountList.Add(cakes);
                // The cost period is given through the initializer, before Show.
                using (FrmExport form = new FrmExport { CurAccStartCostDate = new DateTime(2026, 12, 1), CurAccEndCostDate = new DateTime(2026, 12, 7) })
                {
                    form.Show();
                    Application.DoEvents();
                    LabelControl costDate = JaldaTixStore.Find<LabelControl>(form, "lblCostDate");
                    // With the plan level chosen and the open account still selected, the label is
                    // visible.
                    JaldaTixStore.Find<RadioButton>(form, "rdoPlan").Checked = true;
                    Assert.True(costDate.Visible);
                    // Another account than the open one: its export takes no cost data.
                    JaldaTixStore.Find<ImageComboBoxEdit>(form, "accountListImgCbe").EditValue = cakes.Accid;
                    Assert.False(costDate.Visible);
                }
            }
        }
    }
}
