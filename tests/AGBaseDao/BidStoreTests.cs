/*
 * Tests the bid-ranking store (BaseAgbiddingrankdata), the timing-task table and the settings
 * store on the temporary files that StoreFixture creates. Each test instance takes a fresh account
 * id from a static counter starting at 500, which keeps its ids apart from the agdata tests. It
 * creates that account's tables before building the DAO on the bid database path. Tests save
 * strategies, bid records, schemes, tracking records, tasks and settings. They read them back to
 * check updates in place, filtering by time, and deletion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AGBaseDao.agbiddingrankdata;
using AGBaseDao.agdata;
using AGBaseDao.agsetting;
using AGBaseDao.Utils;
using AGBaseEntity.agbiddingrankdata;
using AGBaseEntity.agSetting;
using AGBaseEntity.Entity;
using NorraTor.Common;
using Xunit;

namespace Tests.AGBaseDao
{
    public class BidStoreTests : IClassFixture<StoreFixture>
    {
        private static int nextAccid = 500;
        private readonly int accid;
        private readonly BaseAgbiddingrankdata bidDao;

        public BidStoreTests(StoreFixture fixture)
        {
            accid = ++nextAccid;
            CommonDaoUtil.GetInstance().CreateDataTable(accid);
            bidDao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Src1, Src2, the strategy type and the XML are fixed. Only the scheme, keyword and MaxBid
        /// vary, so separate saves can be told apart.
        /// </summary>
        private static BidStrategyInfo Strategy(int scheme, long src3, double maxBid)
        {
            return new BidStrategyInfo { SchemeId = scheme, Src1 = 1, Src2 = 2, Src3 = src3, MaxBid = maxBid, StrategyType = 5, StrategyInfo = "<posspecstrategy/>" };
        }

        [Fact]
        public void SavingAStrategyAgainUpdatesItAndKeepsItsLastBidResult()
        {
            // The same keyword goes into schemes 1 and 2, so strategies are keyed by scheme as
            // well as by keyword.
            bidDao.SetBidStrategy(accid, new List<BidStrategyInfo> { Strategy(1, 3, 2.0), Strategy(2, 3, 9.0) });
            bidDao.SetBidRecordV2(accid, "ck", new List<BidRecordInfo> { new BidRecordInfo { BidHistoryId = "3_1", SchemeId = 1, Src1 = 1, Src2 = 2, Src3 = 3, OriginalBid = 1, AfterwardBid = 1.5, BidSuccessYn = true, Ratio = 1.2 } }, false);
            // Links the scheme 1 strategy to the bid record "3_1" through BidHistoryId.
            bidDao.UpdateBidStrategyId(accid, new List<BidStrategyInfo> { new BidStrategyInfo { SchemeId = 1, Src1 = 1, Src2 = 2, Src3 = 3, BidHistoryId = "3_1" } });
            // Saving scheme 1 again with MaxBid 4 is expected to update the row in place, keep its
            // bidHistoryId of "3_1", and leave scheme 2 at 9.0.
            bidDao.SetBidStrategy(accid, new List<BidStrategyInfo> { Strategy(1, 3, 4.0) });

            DataRow row = bidDao.GetBidStrategyInfo(accid, 1).Rows.Cast<DataRow>().Single();
            Assert.Equal(4.0, Convert.ToDouble(row["maxBid"]));
            Assert.Equal("3_1", row["bidHistoryId"]);
            DataRow history = bidDao.GetLocalBidResultHistory(accid).Rows.Cast<DataRow>().Single(r => (string)r["bidHistoryId"] == "3_1");
            Assert.Equal(1.5, Convert.ToDouble(history["afterwardBid"]));
            Assert.Equal(9.0, Convert.ToDouble(bidDao.GetBidStrategyInfo(accid, 2).Rows[0]["maxBid"]));

            // Deletion matches on the key fields, so the MaxBid of 0 passed here does not matter.
            bidDao.DeleteBidStrategy(accid, new List<BidStrategyInfo> { Strategy(1, 3, 0) });
            Assert.Empty(bidDao.GetBidStrategyInfo(accid, 1).Rows);
            Assert.Single(bidDao.GetBidStrategyInfo(accid, 2).Rows);
        }

        [Fact]
        public void PcRecordsKeepNoRatioAndRecordsAreReadByTimeAndDroppedWithTheirDay()
        {
            BidRecordInfo old = new BidRecordInfo { BidHistoryId = "a", Src3 = 1, Ratio = 1.5, ExecuteTime = new DateTime(2020, 1, 1) };
            BidRecordInfo recent = new BidRecordInfo { BidHistoryId = "b", Src3 = 1, Ratio = 1.5, ExecuteTime = new DateTime(2020, 2, 1) };
            // The two records differ in the last argument. The test expects the ratio kept when it
            // is true and read back as 0 when it is false.
            bidDao.SetBidRecordV2(accid, "day1", new List<BidRecordInfo> { old }, true);
            bidDao.SetBidRecordV2(accid, "day2", new List<BidRecordInfo> { recent }, false);
            // Registers an execute time for the key "day1", which DeleteHistoryInfo later removes
            // along with that day's records.
            bidDao.AddExecuteTimeInfo("day1", new DateTime(2020, 1, 1));

            // The range covers only the first record's day, so only "a" comes back.
            DataTable january = bidDao.GetBidRecordV2(accid, new DateTime(2020, 1, 1), new DateTime(2020, 1, 31));
            Assert.Equal("a", january.Rows.Cast<DataRow>().Single()["bidHistoryId"]);
            Assert.Equal(1.5, Convert.ToDouble(january.Rows[0]["ratio"]));
            Assert.Equal(0.0, Convert.ToDouble(bidDao.GetBidRecordV2(accid, new DateTime(2020, 2, 1), new DateTime(2020, 2, 2)).Rows[0]["ratio"]));

            // Dropping "day1" must remove its bid records and its execute-time entry, and leave
            // "b" in place.
            bidDao.DeleteHistoryInfo(new List<string> { "day1" }, new List<NorraTor.Entity.ZallaBexInfo> { new NorraTor.Entity.ZallaBexInfo { Accid = accid } });
            Assert.Equal(new[] { "b" }, bidDao.GetLocalBidResultHistory(accid).Rows.Cast<DataRow>().Select(r => (string)r["bidHistoryId"]).ToArray());
            Assert.DoesNotContain(bidDao.GetExcuteTimeInfo().Rows.Cast<DataRow>(), r => (string)r["ckey"] == "day1");
        }

        [Fact]
        public void SchemesAreAddedPerAccountRenamedAndDeleted()
        {
            // The second argument is offset by accid, so each test instance gets a different
            // value.
            SchemeInfo scheme = new SchemeInfo("方案1", 40 + accid, false, accid);
            bidDao.AddScheme(scheme);
            scheme.SchemeName = "夜间";
            bidDao.UpdateSchemeName(scheme);

            DataRow row = bidDao.GetSchemeInfo(accid).Rows.Cast<DataRow>().Single();
            Assert.Equal("夜间", row["schemeName"]);
            // The test expects the device column to read back as 1 for a scheme built with false.
            Assert.Equal(1L, row["device"]);
            bidDao.DeleteScheme(scheme);
            Assert.Empty(bidDao.GetSchemeInfo(accid).Rows);
        }

        [Fact]
        public void TrackingRecordsShowTheKeywordsCurrentMatchTypeAndPrice()
        {
            // The keyword goes into the agdata AD3 table, not the bid database, so the tracking
            // read must take matchType and status from the agdata keyword.
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            db.ExecuteNonQuery(string.Format("insert into AD3_{0} (src1, src2, src3, matchType, status, price) values (1, 2, 3, 'EXACT', '有效', 2.5)", accid));
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            bidDao.SetTrackingRecord(accid, new List<TrackingRecordInfo> { new TrackingRecordInfo { Src1 = 1, Src2 = 2, Src3 = 3, Des3 = "玫瑰", TrackingURL = "http://x.example/?t=1", Result = 1 } });

            DataRow row = bidDao.GetTrackingRecord(accid).Rows.Cast<DataRow>().Single();
            Assert.Equal("EXACT", row["matchType"]);
            Assert.Equal("有效", row["status"]);
            Assert.Equal("http://x.example/?t=1", row["trackingURL"]);
            // A window that starts tomorrow finds nothing, because the record was saved with a
            // time around now.
            Assert.Empty(bidDao.GetTrackingRecord(accid, DateTime.Now.AddDays(1), DateTime.Now.AddDays(2)).Rows);
            Assert.True(bidDao.DeleteTrackingRecord(accid));
            Assert.Empty(bidDao.GetTrackingRecord(accid).Rows);
        }

        [Fact]
        public void TimingTaskReplacesTheSchemesTaskAndListsOnlyActiveTasks()
        {
            TimingTaskDao dao = new TimingTaskDao();
            // Tasks are not kept per account, so every task is cleared first to start from an
            // empty table.
            dao.DelectTimingTaskInfo();
            dao.AddTimingTaskInfo(new TimingTaskInfo { Type = 1, SchemeId = 3, TimingRule = "08:00" });
            // A second task for scheme 3 is expected to replace the first one. That leaves two
            // tasks once scheme 4 is added.
            dao.AddTimingTaskInfo(new TimingTaskInfo { Type = 1, SchemeId = 3, TimingRule = "09:30,18:00" });
            // The apostrophe in the rule checks that the text is quoted.
            dao.AddTimingTaskInfo(new TimingTaskInfo { Type = 1, SchemeId = 4, TimingRule = "it's" });

            DataTable tasks = dao.GetTimingTaskInfo();
            Assert.Equal(2, tasks.Rows.Count);
            Assert.Equal("09:30,18:00", tasks.Select("schemeId = 3").Single()["timingRule"]);
            Assert.Equal("it's", tasks.Select("schemeId = 4").Single()["timingRule"]);
            // lastRunTime is stored and read back as the same string.
            dao.UpdateLastRunTimeBySchemeId(3, "2020-03-05 09:30:00");
            Assert.Equal("2020-03-05 09:30:00", dao.GetTimingTaskInfo().Select("schemeId = 3").Single()["lastRunTime"]);
            dao.DeleteTimingTaskInfoBySchemeId(3);
            Assert.Single(dao.GetTimingTaskInfo().Rows);
        }

        [Fact]
        public void SettingIsStoredOncePerKeyAndDefaultsAreReadBack()
        {
            AgSetting setting = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            setting.SetSettingInfo(new SettingsInfo { Cid = 7, ItemType = "Bid", ItemKey = "Domain", ItemName = "域名", ItemValue = "a.example" });
            // Saving the same Cid, type and key again must overwrite the value and keep a single
            // row. The apostrophe checks quoting.
            setting.SetSettingInfo(new SettingsInfo { Cid = 7, ItemType = "Bid", ItemKey = "Domain", ItemName = "域名", ItemValue = "b'example" });

            DataTable byKey = setting.GetSettingInfo(7, "Bid", "Domain");
            Assert.Equal("b'example", byKey.Rows.Cast<DataRow>().Single()["itemValue"]);
            // A lookup by item value alone must also find the row.
            Assert.Single(setting.GetSettingInfo(new SettingsInfo { ItemValue = "b'example" }).Rows);
            Assert.Null(setting.GetSettingInfo(null));
            // Closes this connection before CommonDaoUtil uses the same settings file.
            setting.Close();

            CommonDaoUtil.GetInstance().SetDefaultBudget(88.5);
            // The default budget is stored as text, so 88.5 reads back as "88.5".
            Assert.Equal("88.5", CommonDaoUtil.GetInstance().GetDefaultBudgetRecord().Rows[0]["itemValue"]);
        }
    }
}
