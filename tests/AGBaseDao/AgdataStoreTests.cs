/*
 * Tests the local account store (BaseAgdata and CommonDaoUtil) against real database files in a
 * temporary folder. StoreFixture points the global Const database paths at that folder and creates
 * the databases once per test class. Each test instance then takes a fresh account id from a
 * static counter and creates that account's tables, so tests share the files but not their rows.
 * Tests write through the add, modify and delete mark methods or through raw SQL in Exec. They
 * then read the data back with the Get methods and the tree and count helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AGBaseDao.agdata;
using AGBaseDao.Utils;
using AGBaseEntity;
using AGBaseEntity.Entity;
using NorraTor.Common;
using NorraTor.Common.Config;
using Xunit;

namespace Tests.AGBaseDao
{
    /// <summary>
    /// The local store on temporary database files, created from the shipped schema the way the
    /// program creates them (AGDBConfig.CreateAGDataDB, then CommonDaoUtil.CreateDataTable per
    /// account).
    /// </summary>
    public class StoreFixture : IDisposable
    {
        /// <summary>
        /// A new GUID per fixture gives every store its own folder, so files left from another run
        /// never collide with this one.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "agstore-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Tests that take the fixture through xUnit get the store of CID 1.
        /// </summary>
        public StoreFixture() : this(1)
        {
        }

        /// <summary>The store of the user with this CID (its database files are named after it).</summary>
        internal StoreFixture(int cid)
        {
            // The Const paths are static and global, and every DAO built later reads them. They
            // must be set before the databases are created and before any test constructs a
            // BaseAgdata.
            Directory.CreateDirectory(Dir);
            // The CID goes into the file name, so CID 1 gives agdata_1.db in Dir.
            Const.DB_AGDATA = Path.Combine(Dir, "agdata_" + cid + ".db");
            Const.DB_AGBIDDINGRANKDATA = Path.Combine(Dir, "agbiddingrankdata_" + cid + ".db");
            Const.DB_AGSETTING = Path.Combine(Dir, "agsetting.db");
            Const.DB_PASSWORD = string.Empty;
            AGDBConfig config = new AGDBConfig();
            // The config is registered on the UserInfoHelper singleton before the databases are
            // created through it.
            UserInfoHelper.GetInstance().Custom.DBConfig = config;
            config.CreateAGDataDB();
            config.CreateAGSettingDB();
        }

        public void Dispose()
        {
            // Collecting and waiting lets finalizers of unreferenced objects run before the folder
            // is removed, so handles they hold on the database files can be released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // A file still held open makes the delete fail with IOException, which is swallowed so
            // cleanup never fails a test run.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// IClassFixture builds one StoreFixture for all tests of this class, so they share database
    /// files.
    /// </summary>
    public class AgdataStoreTests : IClassFixture<StoreFixture>
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test takes the next id (101, 102, …) and
        /// works in its own per-account tables.
        /// </summary>
        private static int nextAccid = 100;
        private readonly int accid;
        private readonly BaseAgdata agdata;

        public AgdataStoreTests(StoreFixture fixture)
        {
            accid = ++nextAccid;
            // Creates this account's AD tables, such as AD1_101 for plans, which the tests insert
            // into and read from.
            CommonDaoUtil.GetInstance().CreateDataTable(accid);
            // Built only after the fixture has set Const.DB_AGDATA, so it opens the temporary
            // file.
            agdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Runs the statements as one transaction on its own connection and closes it, so the DAO
        /// reads that follow see the committed rows.
        /// </summary>
        private void Exec(params string[] sqls)
        {
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            // The test treats a return of 1 from Transaction as success.
            Assert.Equal(1, db.Transaction(sqls));
            db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        [Fact]
        public void LocallyAddedAccountIsReadBackAtEveryLevel()
        {
            // Locally added objects carry negative ids. The plan name includes an apostrophe, so
            // the add must quote text correctly.
            Assert.True(agdata.AddPlanA(accid, new List<PlanInfo> { new PlanInfo { Src1 = -1, Des1 = "鲜花's 计划", Budget = 50, Schedule = "1;2", BeginTime = new DateTime(2020, 3, 5) } }));
            Assert.True(agdata.AddUnitA(accid, new List<UnitInfo> { new UnitInfo { Src1 = -1, Src2 = -2, Des2 = "单元", MaxPrice = 1.256, NegativeWords = "a", ExactNegativeWords = "b" } }));
            Assert.True(agdata.AddKeywordA(accid, new List<KeywordInfo> { new KeywordInfo { Src1 = -1, Src2 = -2, Src3 = -3, Des3 = "玫瑰", MatchType = "EXACT", Price = 0.555 } }));
            Assert.True(agdata.AddIdeaA(accid, new List<IdeaInfo> { new IdeaInfo { Src1 = -1, Src2 = -2, Src3 = -4, Des3 = "标题", Des4 = "描述一", Url = "http://x.example/" } }));

            // Single fails unless the lookup by Src1 finds exactly one row.
            DataRow plan = agdata.GetPlanA(accid, new List<PlanInfo> { new PlanInfo { Src1 = -1 } }).Rows.Cast<DataRow>().Single();
            Assert.Equal("鲜花's 计划", plan["des1"]);
            Assert.Equal(50.0, Convert.ToDouble(plan["budget"]));
            Assert.Equal(new DateTime(2020, 3, 5), Convert.ToDateTime(plan["beginTime"]));
            DataRow unit = agdata.GetUnitA(accid, new List<UnitInfo> { new UnitInfo { Src1 = -1, Des2 = "单元" } }).Rows.Cast<DataRow>().Single();
            // The unit was stored with maxPrice 1.256 and is expected back as 1.26, so the price
            // is kept to two decimals.
            Assert.Equal(1.26, Convert.ToDouble(unit["maxPrice"]));
            DataRow keyword = agdata.GetKeywordA(accid, new List<KeywordInfo> { new KeywordInfo { Src3 = -3 } }).Rows.Cast<DataRow>().Single();
            Assert.Equal("玫瑰", keyword["des3"]);
            // The third argument rounds both values to two decimal places before comparing.
            Assert.Equal(0.56, Convert.ToDouble(keyword["price"]), 2);
            DataRow idea = agdata.GetIdeaA(accid, new List<IdeaInfo> { new IdeaInfo { Src3 = -4 } }).Rows.Cast<DataRow>().Single();
            Assert.Equal("描述一", idea["des4"]);

            // A condition that matches nothing reads nothing, not the whole level.
            Assert.Empty(agdata.GetPlanA(accid, new List<PlanInfo> { new PlanInfo { Src1 = -99 } }).Rows);
            // The first local id of the next add is below every id in use.
            Assert.Equal(-4, CommonDaoUtil.GetInstance().GetLowestEditId(new List<NorraTor.Entity.ZallaBexInfo> { new NorraTor.Entity.ZallaBexInfo { Accid = accid } }));
        }

        [Fact]
        public void ModifyMarksKeepOneRowPerColumnWithTheLatestValue()
        {
            // The second call leaves Pause at its default. The test expects the earlier pause mark
            // of 1 to survive, so the modify mark holds only the budget and pause rows.
            agdata.AddPlanM(accid, new List<PlanInfo> { new PlanInfo { Src1 = 7, Budget = 10, Pause = 1 } });
            agdata.AddPlanM(accid, new List<PlanInfo> { new PlanInfo { Src1 = 7, Budget = 20 } });
            agdata.AddKeywordM(accid, new List<KeywordInfo> { new KeywordInfo { Src1 = 7, Src2 = 8, Src3 = 9, Price = 1.5 } });
            // Updating the keyword's mark must replace its opValue and not add a second row.
            agdata.UpdateKeywordM(accid, new List<KeywordInfo> { new KeywordInfo { Src1 = 7, Src2 = 8, Src3 = 9, Price = 2.5 } });

            DataTable planM = agdata.GetPlanM(accid, new PlanInfo { Src1 = 7 });
            Assert.Equal(2, planM.Rows.Count);
            // opValue is read back as text, so the budget of 20 compares as "20".
            Assert.Equal("20", planM.Select("opColName = 'budget'").Single()["opValue"]);
            Assert.Equal("1", planM.Select("opColName = 'pause'").Single()["opValue"]);
            DataTable keywordM = agdata.GetKeywordM(accid, new List<KeywordInfo> { new KeywordInfo { Src3 = 9 } });
            Assert.Equal("2.5", keywordM.Rows.Cast<DataRow>().Single()["opValue"]);
        }

        [Fact]
        public void DeleteMarksAreKeptOncePerObjectAndSkipUnkeyedOnes()
        {
            // Plan 5 is marked twice and one plan has no Src1. The test expects a single mark for
            // 5 and none for the object without an id.
            agdata.AddPlanD(accid, new List<PlanInfo> { new PlanInfo { Src1 = 5 }, new PlanInfo { Src1 = 5 }, new PlanInfo { Des1 = "no id" } });
            // The unit without Src1 is expected to be skipped, leaving one unit mark.
            agdata.AddUnitD(accid, new List<UnitInfo> { new UnitInfo { Src1 = 5, Src2 = 6 }, new UnitInfo { Src2 = 6 } });

            Assert.Equal(new long[] { 5 }, agdata.GetPlanD(accid).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["src1"])).ToArray());
            Assert.Single(agdata.GetUnitD(accid).Rows);
        }

        [Fact]
        public void EditTreeShowsLocalAddModifyAndDeleteMarks()
        {
            // Seeds downloaded data directly: plan 1 stays unchanged, plan 2 is modified, plan 3
            // is deleted, and unit 11 hangs under plan 1.
            Exec(string.Format("insert into AD1_{0} (src1, des1, pause) values (1, '计划甲', 0), (2, '计划乙', 1), (3, '计划丙', 0)", accid),
                 string.Format("insert into AD2_{0} (src1, src2, des2, pause) values (1, 11, '单元', 0)", accid));
            agdata.AddPlanM(accid, new List<PlanInfo> { new PlanInfo { Src1 = 2, Des1 = "改名" } });
            agdata.AddPlanD(accid, new List<PlanInfo> { new PlanInfo { Src1 = 3 } });
            agdata.AddPlanA(accid, new List<PlanInfo> { new PlanInfo { Src1 = -1, Des1 = "新计划" } });
            NorraTor.Entity.ZallaBexInfo account = new NorraTor.Entity.ZallaBexInfo { Accid = accid, Accname = "acc", MediaId = 1 };

            // Builds the edit tree from the downloaded tables and the local add, modify and delete
            // marks.
            DataTable tree = CommonDaoUtil.GetInstance().GetAccTreeDataTable4Edit(new List<NorraTor.Entity.ZallaBexInfo> { account });

            // Nodes are found by NodeId. The account node's id is the accid itself.
            Func<long, DataRow> node = id => tree.Select("NodeId = " + id).Single();
            Assert.Equal("acc", node(accid)["Des"]);
            // The expected OPType values are 0 for unchanged, 2 for modified, 3 for deleted and 1
            // for locally added.
            Assert.Equal(0, node(1)["OPType"]);
            Assert.Equal(2, node(2)["OPType"]);
            // A modified node shows its locally changed name instead of the downloaded one.
            Assert.Equal("改名", node(2)["Des"]);
            Assert.Equal(3, node(3)["OPType"]);
            Assert.Equal(1, node(-1)["OPType"]);
            // ParentId comes back as a long, so the expected value is written as 1L.
            Assert.Equal(1L, node(11)["ParentId"]);
            // The bid tree shows only the downloaded account: the account, three plans and a unit.
            Assert.Equal(5, CommonDaoUtil.GetInstance().GetAccTreeDataTable4Bid(new List<NorraTor.Entity.ZallaBexInfo> { account }).Rows.Count);
        }

        [Fact]
        public void DeleteAllLocalDataDropsTheMarksButKeepsTheDownloadedAccount()
        {
            Exec(string.Format("insert into AD1_{0} (src1, des1) values (1, 'p')", accid));
            agdata.AddPlanA(accid, new List<PlanInfo> { new PlanInfo { Src1 = -1, Des1 = "n" } });
            agdata.AddPlanM(accid, new List<PlanInfo> { new PlanInfo { Src1 = 1, Pause = 1 } });
            agdata.AddKeywordD(accid, new List<KeywordInfo> { new KeywordInfo { Src1 = 1, Src2 = 2, Src3 = 3 } });

            // Removes the add, modify and delete marks at every level of the account.
            Assert.True(agdata.DeleteAllLocalData(accid));

            Assert.Empty(agdata.GetPlanA(accid, null).Rows);
            Assert.Empty(agdata.GetPlanM(accid, null).Rows);
            Assert.Empty(agdata.GetKeywordD(accid).Rows);
            // Counting the downloaded plan table still gives its one seeded row.
            Assert.Equal(1, agdata.GetTableRowCnt("AD1_" + accid));
        }

        [Fact]
        public void AccountCountsAsDownloadedOnlyAfterItsAD0Row()
        {
            Assert.False(agdata.IsDownLoadAccount(accid));
            agdata.InsertAD0(accid);
            // Inserting twice must still leave one AD0 row for the account, which the count below
            // checks.
            agdata.InsertAD0(accid);
            Assert.True(agdata.IsDownLoadAccount(accid));
            Assert.False(agdata.IsDownLoadAccount(accid + 1000));
            // The where clause travels inside the table argument, so GetTableRowCnt counts only
            // this account's AD0 rows.
            Assert.Equal(1, agdata.GetTableRowCnt("AD0 where accid = " + accid));
        }

        [Fact]
        public void DownloadCheckIsFalseWhenTheStoreHasNoAD0Table()
        {
            // Points at a file that the fixture never created, so the store there has no AD0
            // table. The check must return false instead of failing.
            string path = Path.Combine(Path.GetDirectoryName(Const.DB_AGDATA), "agdata_empty.db");
            Assert.False(new BaseAgdata(path, string.Empty).IsDownLoadAccount(accid));
        }

        [Fact]
        public void PinYinCollationOrdersWithoutRegardToCase()
        {
            // Under binary order, "C" and "D" would sort before "a" and "b". The expected order a,
            // b, C, D shows that the PinYin collation ignores case.
            Exec(string.Format("insert into AD1_{0} (src1, des1) values (1, 'b'), (2, 'C'), (3, 'a'), (4, 'D')", accid));
            DataTable dt = new SQLiteQuery().Get(string.Format("select des1 from AD1_{0} order by des1 collate PinYin", accid));
            Assert.Equal(new[] { "a", "b", "C", "D" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["des1"]).ToArray());
        }

        [Fact]
        public void DownloadResultsKeepTheNewestStatusPerAccount()
        {
            // Two results for one account: a failed one with status 1 and a later one with status
            // 3.
            agdata.AddDownloadAccountResultInfo(new List<AGSmbAccountInfo> {
                new AGSmbAccountInfo { Accid = accid, DownLoadTime = new DateTime(2020, 3, 5, 9, 7, 0), Status = 1, Msg = "超时" },
                new AGSmbAccountInfo { Accid = accid, DownLoadTime = new DateTime(2020, 3, 6, 10, 0, 0), Status = 3, Msg = "" } });

            // The test expects only the result with the later DownLoadTime. Name holds the status
            // text for status 3, and Value holds the time written with year, month and day
            // characters and a 24-hour clock.
            NorraTor.Entity.NameValuePair latest = agdata.GetAccountSyncInfoFromDB(accid)[accid];
            Assert.Equal("上传成功", latest.Name);
            Assert.Equal("2020年3月6日 10:00", latest.Value);
        }

        [Fact]
        public void LevelCountsComeFromTheDownloadedTables()
        {
            Exec(string.Format("insert into AD1_{0} (src1) values (1), (2)", accid),
                 string.Format("insert into AD3_{0} (src1, src2, src3) values (1, 1, 1)", accid));
            // Every count starts at -1, so a 0 read back proves the method wrote it.
            int plans = -1, units = -1, keywords = -1, creatives = -1;
            CommonDaoUtil.GetInstance().GetEachLevelCount(accid, ref plans, ref units, ref keywords, ref creatives);
            // Two plans, no units, one keyword and no creatives give 2, 0, 1 and 0.
            Assert.Equal(new[] { 2, 0, 1, 0 }, new[] { plans, units, keywords, creatives });
            Assert.True(CommonDaoUtil.GetInstance().IsADTableExisted(accid));
            // No tables were created for accid + 1000, so the check must be false.
            Assert.False(CommonDaoUtil.GetInstance().IsADTableExisted(accid + 1000));
        }

        /// <summary>
        /// Reads through a separate connection that is opened and closed for each query.
        /// </summary>
        private class SQLiteQuery
        {
            public DataTable Get(string sql)
            {
                SQLite.SQLite db = new SQLite.SQLite();
                db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                DataTable dt = db.GetDataTable(sql);
                db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                return dt;
            }
        }
    }
}
