/*
 * Tests LocalBatch, which writes the batch dialog's plan rows into the local store: new names
 * become locally added plans, known names queue column changes, and deleting a plan also drops its
 * pending phone additions. Each test seeds the store's tables for account 7 with SQL, builds the
 * account's tables and name cache through AccountDataConstructor, and reads the pending adds and
 * changes back through BaseAgdata. Counters and the lowest local id live in singletons, so a test
 * resets them before running a batch.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AGBaseDao.agdata;
using NorraTor.Common;
using TeltaLix;
using TeltaLix.Editor;
using Xunit;

namespace Tests.TeltaLix
{
    /// <summary>
    /// 批量添加/更新 计划: the batch dialog's rows go into the local store through LocalBatch, on
    /// the tables and name cache the dialog builds for the account (AccountDataConstructor).
    /// </summary>
    public class LocalBatchTests : System.IDisposable
    {
        private readonly LocalStore store = new LocalStore();

        public void Dispose()
        {
            store.Dispose();
        }

        /// <summary>
        /// Only the name and, when given, the budget are filled; without a budget the cell stays
        /// empty.
        /// </summary>
        private static DataRow Row(DataTable table, string name, double? budget)
        {
            DataRow row = table.NewRow();
            row["des1"] = name;
            if (budget.HasValue) row["budget"] = budget.Value;
            return row;
        }

        /// <summary>A batch over the account's plan table and cache.</summary>
        private LocalBatch PlanBatch(AccountDataConstructor tables)
        {
            // The batch works on the same plan table and name cache that the account's tables were
            // built with.
            LocalBatch batch = new LocalBatch();
            batch.AccName = store.Account.Accname;
            batch.SE = 1;
            batch.PlanTable = tables.Plandt;
            batch.PlanCache = tables.PlanDaoDt.PlanCache;
            return batch;
        }

        [Fact]
        public void BatchRows_AddNewPlansLocally_AndQueueChangesOfKnownOnes()
        {
            // The stored plan 11 has the name that the second batch row reuses, with budget 100.
            store.Exec("insert into AD1_7 (cid, accid, src1, des1, budget, pause, priceRatio, showProb) values (5, 7, 11, '老计划', 100, 0, 1, 1)");
            // Set so that the id of the new plan is known in advance.
            BaseGlobalData.GetInstance().CurLowestID = -4;
            // The counters are shared singletons, so they are reset before the batch runs.
            BatchStatistics.GetInstance().ResetAllCnts();
            AccountDataConstructor tables = AccountDataConstructor.GetInstance_DPK(store.Account, Level.Plan);
            LocalBatch batch = PlanBatch(tables);

            // Three rows: a new name, the stored plan's name with budget 80, and a row with no
            // name.
            batch.SetPlanList(7, new List<DataRow> { Row(tables.Plandt, "新计划", 30), Row(tables.Plandt, "老计划", 80), Row(tables.Plandt, "", 5) });

            BaseAgdata agdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            // Exactly one plan was added, the one with the new name.
            DataRow added = agdata.GetPlanA(7, null).Rows.Cast<DataRow>().Single();
            Assert.Equal("新计划", added["des1"]);
            // A new plan takes the next local id, below every id in use.
            Assert.Equal(-5L, System.Convert.ToInt64(added["src1"]));
            Assert.Equal(30.0, System.Convert.ToDouble(added["budget"]));
            DataRow[] changes = agdata.GetPlanM(7, null).Rows.Cast<DataRow>().ToArray();
            // The known plan is not added again: its budget change is queued as a column and value
            // for plan 11.
            Assert.Contains(changes, c => c["src1"].ToString() == "11" && c["opColName"].ToString() == "budget" && c["opValue"].ToString() == "80");
            // A row without a name is counted but not written.
            Assert.Equal(2, BatchStatistics.GetInstance().NewPlanCnt);
            Assert.Equal(1, BatchStatistics.GetInstance().SuccessNewPlanCnt);
            Assert.Equal(1, BatchStatistics.GetInstance().SuccessUpdatePlanCnt);
        }

        [Fact]
        public void AKeywordAddedTwiceOverAStoredOne_LeavesTheKeywordTableWhole()
        {
            // Plan 11 and unit 21 hold two stored keywords. Two pending adds of 鲜花 (local ids -1
            // and -2) clash with stored keyword 301, and a pending price change of 2.5 is queued
            // for keyword 302.
            store.Exec("insert into AD1_7 (cid, accid, src1, des1, budget, pause, priceRatio, showProb) values (5, 7, 11, '老计划', 100, 0, 1, 1)",
                "insert into AD2_7 (cid, accid, src1, src2, des2, maxPrice, pause) values (5, 7, 11, 21, '单元', 1, 0)",
                "insert into AD3_7 (cid, accid, src1, src2, src3, des3, price, pause) values (5, 7, 11, 21, 301, '鲜花', 1, 0)",
                "insert into AD3_7 (cid, accid, src1, src2, src3, des3, price, pause) values (5, 7, 11, 21, 302, '蛋糕', 1, 0)",
                "insert into AD3_OpInfo_Add_7 (src1, src2, src3, des3, price, pause) values (11, 21, -1, '鲜花', 2, 0)",
                "insert into AD3_OpInfo_Add_7 (src1, src2, src3, des3, price, pause) values (11, 21, -2, '鲜花', 3, 0)",
                "insert into AD3_OpInfo_Update_7 (src1, src2, src3, opColName, opValue) values (11, 21, 302, 'price', '2.5')");

            // Building the keyword level reads the stored keywords and lays the pending operations
            // on them.
            DataTable keywords = AccountDataConstructor.GetInstance_DPK(store.Account, Level.Keyword).Keyworddt;

            // The clashing stored keyword goes to the error table once; the pending change of the
            // other keyword is still laid on.
            Assert.Equal(new[] { "蛋糕 2.5" }, keywords.Rows.Cast<DataRow>().Select(r => r["des3"] + " " + System.Convert.ToDouble(r["price"]).ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray());
        }

        [Fact]
        public void DeletingAPlan_DropsItsPendingPhones_AndKeepsOtherPlansPhones()
        {
            // Pending phone additions for plan 11 and for plan 12, which has no stored plan.
            store.Exec("insert into AD1_7 (cid, accid, src1, des1, budget, pause, priceRatio, showProb) values (5, 7, 11, '老计划', 100, 0, 1, 1)",
                "insert into ADPHONE_OpInfo_Add_7 (cid, accid, src1, src2, phoneid, phonenum, pause, device) values (5, 7, 11, 21, -1, '010-12345678', 0, 1)",
                "insert into ADPHONE_OpInfo_Add_7 (cid, accid, src1, src2, phoneid, phonenum, pause, device) values (5, 7, 12, 22, -2, '010-87654321', 0, 1)");
            AccountDataConstructor tables = AccountDataConstructor.GetInstance_DPK(store.Account, Level.Plan);
            LocalBatch batch = PlanBatch(tables);

            // The plan is found by its name; no budget is needed for a delete.
            batch.DeletePlanList(7, new List<DataRow> { Row(tables.Plandt, "老计划", null) });

            DataTable phones = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).GetPhoneA(7, null);
            // Only plan 12's phone is left pending.
            Assert.Equal(new[] { "12" }, phones.Rows.Cast<DataRow>().Select(r => r["src1"].ToString()).ToArray());
        }
    }
}
