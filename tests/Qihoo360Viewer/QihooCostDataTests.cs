/*
 * Tests QihooCostData against a per-user SQLite store in the fixture's BatchData folder. The
 * constructor logs in, makes that folder and calls IsContainsCostData once, which leaves the
 * monthly tables in place for the helpers. The helpers write rows straight into DownloadInfo_8 and
 * the KeywordCostData_8_yyyyMM tables. Each test marks days as downloaded, inserts keyword costs,
 * and asks whether the period has cost data. It then checks what the merge methods add to small
 * tables keyed by src1 to src3.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AG360Viewer;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using Tests.NorraTorCommon;
using Xunit;

namespace Tests.Qihoo360Viewer
{
    /// <summary>
    /// 统计时段: the 360 cost data of a period, read from the user's ag360costdata store (made
    /// from the shipped schema by QihooCostData itself) and merged into the edit grids' tables.
    /// </summary>
    public class QihooCostDataTests : IDisposable
    {
        private readonly LocalDataFixture local = new LocalDataFixture();
        /// <summary>
        /// Accid 8 matches the _8 in the table names, and Cid 3 matches the _3 in the database file
        /// name.
        /// </summary>
        private readonly ZallaBexInfo account = new ZallaBexInfo { Accid = 8, Accname = "360acc", MediaId = 10, Cid = 3 };
        private readonly QihooCostData costData = new QihooCostData();
        /// <summary>
        /// end is yesterday; start, set in the constructor, lies 35 days earlier, giving a period
        /// of 36 days counted inclusively.
        /// </summary>
        private readonly DateTime end = DateTime.Now.Date.AddDays(-1);
        private readonly DateTime start;

        public QihooCostDataTests()
        {
            local.LogIn(3, "user01", "secret", false);
            Directory.CreateDirectory(Path.Combine(local.DataPath, "BatchData"));
            // 36 days always reach into the month before yesterday's.
            start = end.AddDays(-35);
            costData.AccountInfo = account;
            // The first look finds nothing downloaded; it makes the period's monthly tables.
            Assert.False(costData.IsContainsCostData(start, end));
        }

        public void Dispose()
        {
            // Runs pending finalizers before the fixture's own cleanup.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            local.Dispose();
        }

        private static string Ckey(DateTime day)
        {
            // The same key ties a day's DownloadInfo row to that day's cost rows.
            return "ck" + day.ToString("yyyyMMdd");
        }

        /// <summary>Records each day from first through today as downloaded, as a download does.</summary>
        private void Downloaded(DateTime first, params DateTime[] except)
        {
            List<string> sqls = new List<string>();
            // Runs through today rather than end, so days after the period are also marked; days
            // listed in except are left out.
            for (DateTime day = first; day <= DateTime.Now.Date; day = day.AddDays(1))
            {
                if (except.Contains(day)) continue;
                sqls.Add(string.Format("insert into DownloadInfo_8 values(null, '{0}', 2, '{1:s}', '{1:s}', {2}, null)", Ckey(day), day, (int)DataStatus.EXIST));
            }
            Exec(sqls.ToArray());
        }

        private void KeywordCost(DateTime day, long plan, long unit, long keyword, double clicks, double views, double cost)
        {
            // The table name takes the day's month, so start and end rows land in different
            // monthly tables. Values follow the order key, 2, plan, unit, keyword, day, clicks,
            // views, cost.
            Exec(string.Format("insert into KeywordCostData_8_{0:yyyyMM} values(null, '{1}', 2, {2}, {3}, {4}, '{0:s}', {5}, {6}, {7})",
                day, Ckey(day), plan, unit, keyword, clicks, views, cost));
        }

        private void Exec(params string[] sqls)
        {
            string db = Path.Combine(local.DataPath, "BatchData", "ag360costdata_3.db");
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(db, Const.DB_PASSWORD);
            // Transaction must return 1 for the batch to count as written.
            Assert.Equal(1, sqlite.Transaction(sqls));
            sqlite.CloseDB(db, Const.DB_PASSWORD);
        }

        /// <summary>
        /// One long column per key, one row per array, with the values taken in column order.
        /// </summary>
        private static DataTable Table(string[] keys, params long[][] rows)
        {
            DataTable dt = new DataTable();
            foreach (string key in keys) dt.Columns.Add(key, typeof(long));
            foreach (long[] row in rows) dt.Rows.Add(row.Cast<object>().ToArray());
            return dt;
        }

        [Fact]
        public void PeriodCostIsSummedOverItsMonthsAndMergedIntoThePlansAndKeywords()
        {
            Downloaded(start);
            // Plan 11 sums to 10+20+5 = 35 clicks, 200+400+100 = 700 views and 15+30+5 = 50 cost.
            // That gives a click rate of 35/700 = 0.05 and a click price of 50/35, about 1.43.
            // Keyword 31 alone gets 30 clicks and 45 cost.
            KeywordCost(start, 11, 21, 31, 10, 200, 15);
            KeywordCost(end, 11, 21, 31, 20, 400, 30);
            KeywordCost(end, 11, 21, 32, 5, 100, 5);
            // Today's figures lie outside the period.
            KeywordCost(DateTime.Now.Date, 11, 21, 31, 1000, 1000, 1000);

            Assert.True(costData.IsContainsCostData(start, end));

            DataTable plans = Table(new[] { "src1" }, new long[] { 11 }, new long[] { 12 });
            costData.PlanDataTableAddCostData(plans);
            DataRow plan = plans.Rows[0];
            Assert.Equal(35.0, Convert.ToDouble(plan["clicks_pc"]));
            Assert.Equal(700.0, Convert.ToDouble(plan["views_pc"]));
            Assert.Equal(50.0, Convert.ToDouble(plan["totalcost_pc"]));
            Assert.Equal(35.0 / 700, Convert.ToDouble(plan["clickrate_pc"]), 6);
            Assert.Equal(50.0 / 35, Convert.ToDouble(plan["clickprice_pc"]), 6);
            // A plan without cost keeps empty cost cells.
            Assert.Equal(DBNull.Value, plans.Rows[1]["clicks_pc"]);

            DataTable keywords = Table(new[] { "src1", "src2", "src3" }, new long[] { 11, 21, 31 }, new long[] { 11, 21, 33 });
            costData.KeywordDataTableAddCostData(keywords);
            Assert.Equal(30.0, Convert.ToDouble(keywords.Rows[0]["clicks_pc"]));
            Assert.Equal(45.0, Convert.ToDouble(keywords.Rows[0]["totalcost_pc"]));
            // A keyword without cost shows zeros.
            Assert.Equal(0.0, Convert.ToDouble(keywords.Rows[1]["clicks_pc"]));
        }

        [Fact]
        public void EqualTotalsInTwoMonthsAreBothCounted()
        {
            Downloaded(start);
            // Identical rows in two monthly tables add up to 20 clicks, not 10.
            KeywordCost(start, 11, 21, 31, 10, 200, 15);
            KeywordCost(end, 11, 21, 31, 10, 200, 15);

            Assert.True(costData.IsContainsCostData(start, end));

            DataTable plans = Table(new[] { "src1" }, new long[] { 11 });
            costData.PlanDataTableAddCostData(plans);
            Assert.Equal(20.0, Convert.ToDouble(plans.Rows[0]["clicks_pc"]));
        }

        [Fact]
        public void PeriodWithADayNotDownloadedHasNoCostData()
        {
            // The day three days before end is not marked, so the whole period lacks cost data,
            // and even end's row leaves plan 11 empty.
            Downloaded(start, end.AddDays(-3));
            KeywordCost(end, 11, 21, 31, 20, 400, 30);

            Assert.False(costData.IsContainsCostData(start, end));

            DataTable plans = Table(new[] { "src1" }, new long[] { 11 });
            costData.PlanDataTableAddCostData(plans);
            Assert.Equal(DBNull.Value, plans.Rows[0]["clicks_pc"]);
        }

        [Fact]
        public void LatestPeriodIsTheRunOfDownloadedDaysBeforeTheNewestAtMostAWeek()
        {
            // Downloaded: end-12 .. end-10, then end-8 .. end (9 days).
            Exec(Enumerable.Range(0, 13).Where(i => i != 9).Select(i => end.AddDays(-i))
                .Select(day => string.Format("insert into DownloadInfo_8 values(null, '{0}', 2, '{1:s}', '{1:s}', 1, null)", Ckey(day), day)).ToArray());
            KeywordCost(end, 11, 21, 31, 20, 400, 30);
            KeywordCost(end.AddDays(-6), 11, 21, 31, 1, 10, 2);
            KeywordCost(end.AddDays(-7), 11, 21, 31, 100, 100, 100);

            DateTime from = DateTime.MinValue, to = DateTime.MinValue;
            // The newest downloaded day becomes to, and from is set six days earlier, although the
            // downloaded run goes back to end-8. The sum is 20 at end plus 1 at end-6, giving 21;
            // end-7's 100 is left out.
            Assert.True(costData.GetLatestCostData(ref from, ref to));
            Assert.Equal(end, to);
            Assert.Equal(end.AddDays(-6), from);

            DataTable plans = Table(new[] { "src1" }, new long[] { 11 });
            costData.PlanDataTableAddCostData(plans);
            // The 7 newest days count; the day that ends the period's read (end-7) does not.
            Assert.Equal(21.0, Convert.ToDouble(plans.Rows[0]["clicks_pc"]));
        }
    }
}
