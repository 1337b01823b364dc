/*
 * Points the client's shared user, application and database settings at a fresh temporary folder
 * and database for each test, then checks what the account save steps store. For the Baidu and 360
 * tests, each one writes account files as GB2312 text, runs the same save sequence as the
 * download, and reads the tables back with plain SQL. The constructor keeps the earlier global
 * settings in fields and Dispose puts them back. The last test makes no files: it checks the
 * download against a local engine listener that refuses the account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using Tests.SEAPICommons;
using Xunit;

namespace Tests.DataController
{
    /// <summary>
    /// The account download of a Baidu account (media 1, accid 7) and a 360 account (media 10,
    /// accid 8) of customer 5: the account files as the download leaves them in the data folder
    /// are loaded level by level into a temporary local store, as the download controller
    /// (TeltaLix.Editor.BaseAccDownLoadController.SaveData) does through AccTreeData.
    /// </summary>
    public class AccountDownloadTests : IDisposable
    {
        /// <summary>
        /// Every account file is written in this encoding, so the Chinese names in the rows reach
        /// the readers as GB2312 bytes.
        /// </summary>
        private static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// xUnit makes a new instance for each test, so the Guid gives every test its own folder
        /// and database.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "agacc-" + Guid.NewGuid().ToString("N"));
        private readonly string dataDir;
        /// <summary>
        /// Its "yyyyMMddHHmmss" form, 20200506070809, goes into the file names, and the same value
        /// is passed to every save step, so the names the steps look for match the files written.
        /// </summary>
        private readonly DateTime downDate = new DateTime(2020, 5, 6, 7, 8, 9);
        /// <summary>
        /// Field initializers run before the constructor body, so these read the settings as they
        /// were before this test replaced them; Dispose restores them in the same shape.
        /// </summary>
        private readonly AGApplicationInfo oldAppInfo = UserInfoHelper.GetInstance().Custom.AppInfo;
        private readonly UserAccount oldAccount = UserInfoHelper.GetInstance().Account;
        private readonly AGDBConfig oldDBConfig = UserInfoHelper.GetInstance().Custom.DBConfig;
        private readonly string oldAgData = Const.DB_AGDATA;

        public AccountDownloadTests()
        {
            // Ends with the separator because WriteAccountFile appends file names to it by plain
            // concatenation, e.g. dir/local/ + name, and the save steps get it as the folder.
            dataDir = Path.Combine(dir, "local") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dataDir);
            UserInfoHelper.GetInstance().Custom.AppInfo = new AGApplicationInfo { DataPath = dir };
            // Customer 5 with two accounts; the tables the tests query carry the account ids,
            // AD1_7 and Idea_7 for Acc1 (media 1) and AD1_8 for Qh1 (media 10).
            UserInfoHelper.GetInstance().Account = new UserAccount
            {
                UserCID = 5,
                AuthHeader = new AGAuthHeader { UserID = "u5" },
                CurUserAccountInfo = new List<ZallaBexInfo>
                {
                    new ZallaBexInfo { Accid = 7, Accname = "Acc1", Accpass = "pw", Token = "own", MediaId = 1 },
                    new ZallaBexInfo { Accid = 8, Accname = "Qh1", Accpass = "pw", Token = "own", MediaId = 10 },
                },
            };
            // The database lives in the test folder, named with the customer id, with an empty
            // password.
            Const.DB_AGDATA = Path.Combine(dir, "agdata_5.db");
            Const.DB_PASSWORD = string.Empty;
            AGDBConfig config = new AGDBConfig();
            UserInfoHelper.GetInstance().Custom.DBConfig = config;
            // Comes after the path and password are set and the config is installed, so the
            // database is made for this test's file.
            config.CreateAGDataDB();
            // Cleared here and again in Dispose, so no cached entry passes from one test to the
            // next.
            AGAPICache.ClearAPIsCache();
        }

        public void Dispose()
        {
            AGAPICache.ClearAPIsCache();
            // The static account tree is dropped so the next test does not start with this test's
            // accounts.
            AccTreeData.AccountTreeData = null;
            UserInfoHelper.GetInstance().Custom.AppInfo = oldAppInfo;
            UserInfoHelper.GetInstance().Account = oldAccount;
            UserInfoHelper.GetInstance().Custom.DBConfig = oldDBConfig;
            Const.DB_AGDATA = oldAgData;
            // Collecting and running finalizers gives any object still holding the database file a
            // chance to let go before the folder is deleted; a folder still in use is left behind,
            // as IOException is swallowed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private void WriteAccountFile(string name, params string[] lines)
        {
            // Lines are joined with CRLF and the last one ends with CRLF too, so two lines become
            // "a\r\nb\r\n"; a file of the same name is overwritten.
            File.WriteAllText(dataDir + name, string.Join("\r\n", lines) + "\r\n", Gb2312);
        }

        private static DataTable Query(string sql)
        {
            // A new connection for each statement, closed in finally even when the SQL fails; the
            // test also sends an UPDATE through it.
            SQLite.SQLite db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            try { return db.GetDataTable(sql); }
            finally { db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD); }
        }

        /// <summary>What the download controller does once the files are in place.</summary>
        private void SaveAsTheDownloadDoes(int media, string accName)
        {
            // Deleting the account's rows before loading makes a second download replace the first
            // rather than add to it; the levels load parents first, plan, unit, keyword, creative.
            AccTreeData.ProductID = 3;
            AccTreeData.ResetAccData();
            AccTreeData.DeleteAccnameAllRowsData(media, accName);
            IAccountTreeData tree = AccTreeData.AccountTreeData[media][accName];
            tree.ClearCache();
            tree.PlanDataToDataBase(downDate, accName, dataDir);
            tree.UnitDataToDataBase(downDate, accName, dataDir);
            tree.KeywordDataToDataBase(downDate, accName, dataDir);
            tree.CreativeDataToDataBase(downDate, accName, dataDir);
            AccTreeData.DelDataToDic();
        }

        [Fact]
        public void BaiduAccountFiles_AreStoredLevelByLevel_AndASecondDownloadReplacesThem()
        {
            // 20200506070809, the date part of every report file name in this test.
            string date = downDate.ToString("yyyyMMddHHmmss");
            // The third row has two fields against a header of fifteen; the single plan row
            // asserted below shows such a short row is not stored.
            WriteAccountFile(Function.GetReportFileName("Acc1", "计划", date),
                "campaignId\tcampaignName\tbudget\tpause\tdevice\tpriceRatio\tnegativeWords\texactNegativeWords\tregionTarget\texcludeIp\tschedule(weekday starthour endhour)\tshowProb\tbidPrefer\tpcPriceRatio\tstatus",
                "11\t鲜花-计划\t50\tfalse\t0\t1.5\t玫瑰||百合\t-\t1000\t-\t-\t1\t1\t1.0\t21",
                "short\trow");
            WriteAccountFile(Function.GetReportFileName("Acc1", "单元", date),
                "adgroupId\tcampaignId\tadgroupName\tmaxPrice\tpause\tnegativeWords\texactNegativeWords\tstatus\tpriceRatio\tpcPriceRatio\taccuPriceFactor\twidePriceFactor\twordPriceFactor\tmatchPriceStatus",
                "21\t11\t玫瑰单元\t1.25\tfalse\t-\t-\t31\t-\t-\t-\t-\t-\t-");
            WriteAccountFile(Function.GetReportFileName("Acc1", "关键词", date),
                "keywordId\tcampaignId\tadgroupId\tkeyword\tmatchType\tphraseType\tprice\tpcDestinationUrl\tpause\tquality\tmobileDestinationUrl\tmobileQuality\ttemp\treliable\treason\tmobileReliable\tmobileReason\tstatus",
                "31\t11\t21\t玫瑰花\t1\t0\t0.8\thttp://x.example/a\tfalse\t3\t-\t2\t0\t1\t-\t1\t-\t41",
                "32\t11\t21\t送玫瑰\t2\t0\t0.5\thttp://x.example/b\ttrue\t2\t-\t2\t0\t1\t-\t1\t-\t41");
            WriteAccountFile(Function.GetReportFileName("Acc1", "创意", date),
                "creativeId\tcampaignId\tadgroupId\ttitle\tdescription1\tdescription2\tpcDestinationUrl\tpcDisplayUrl\tmobileDestinationUrl\tmobileDisplayUrl\tpause\ttemp\tstatus",
                "41\t11\t21\t{鲜花}速递\t当日送达\t同城配送\thttp://x.example/c\tx.example\t-\t-\tfalse\t0\t51");

            SaveAsTheDownloadDoes(1, "Acc1");

            DataRow plan = Query("SELECT * FROM AD1_7").Rows.Cast<DataRow>().Single();
            Assert.Equal(11L, Convert.ToInt64(plan["src1"]));
            // A name with a hyphen and no quotes is kept whole.
            Assert.Equal("鲜花-计划", plan["des1"]);
            Assert.Equal(50.0, Convert.ToDouble(plan["budget"]));
            // "玫瑰||百合" splits on "||" into two words, hence 2.
            Assert.Equal(2L, Convert.ToInt64(plan["negativeWordsCount"]));
            DataRow unit = Query("SELECT * FROM AD2_7").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 11L, 21L, "玫瑰单元" }, new object[] { Convert.ToInt64(unit["src1"]), Convert.ToInt64(unit["src2"]), unit["des2"] });
            // Ordered by keyword id so 31 comes before 32.
            DataTable keywords = Query("SELECT * FROM AD3_7 ORDER BY src3");
            Assert.Equal(new[] { "玫瑰花", "送玫瑰" }, keywords.Rows.Cast<DataRow>().Select(r => (string)r["des3"]).ToArray());
            Assert.Equal(new[] { 21L, 21L }, keywords.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["src2"])).ToArray());
            DataRow creative = Query("SELECT * FROM Idea_7").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "{鲜花}速递", "当日送达", "同城配送" }, new[] { creative["des3"], creative["des4"], creative["des5"] });
            Assert.True(AccTreeData.AccNameDic[1].ContainsKey("Acc1"));

            // The next download of the same account starts from an empty account.
            WriteAccountFile(Function.GetReportFileName("Acc1", "关键词", date),
                "keywordId\tcampaignId\tadgroupId\tkeyword\tmatchType\tphraseType\tprice\tpcDestinationUrl\tpause\tquality\tmobileDestinationUrl\tmobileQuality\ttemp\treliable\treason\tmobileReliable\tmobileReason\tstatus",
                "33\t11\t21\t鲜花店\t1\t0\t0.9\thttp://x.example/d\tfalse\t3\t-\t2\t0\t1\t-\t1\t-\t41");
            // Only the keyword file is rewritten; the plan, unit and creative files from the first
            // run are still there, so the plan table again holds one row, not two, and the
            // keywords are only id 33.
            SaveAsTheDownloadDoes(1, "Acc1");
            Assert.Equal(1, Query("SELECT * FROM AD1_7").Rows.Count);
            Assert.Equal(new[] { "鲜花店" }, Query("SELECT des3 FROM AD3_7").Rows.Cast<DataRow>().Select(r => (string)r["des3"]).ToArray());

            // The account's cache: a keyword read again takes its new price and pause, and a
            // keyword added under the cached plan and unit leaves their budget and pause.
            AccTreeData.DBToPlanDataByAccount(1, "Acc1");
            AccTreeData.DBToUnitDataByAccount(1, "Acc1");
            AccTreeData.DBToKeywordDataByAccount(1, "Acc1");
            IAccountTreeData cache = AccTreeData.AccountTreeData[1]["Acc1"];
            string budget = cache.PlanMap["11"].Budget;
            // Changed behind the cache, then read again: price 1.1 comes back as "1.1" and pause 1
            // as "true".
            Query("UPDATE AD3_7 SET price = 1.1, pause = 1 WHERE src3 = 33");
            AccTreeData.DBToKeywordDataByAccount(1, "Acc1");
            Assert.Equal(new[] { "1.1", "true" }, new[] { cache.KeywordMap["11_21_33"].Price, cache.KeywordMap["11_21_33"].Pause });
            // Keyword 34 under the cached plan 11 and unit 21; the plan's budget is compared with
            // the value read before.
            AccTreeData.AddKeywordToDB(new List<OperateInfo> { new KeyWordInfo { MediaID = 1, AccName = "Acc1", PID = "11", UID = "21", ID = "34", Name = "玫瑰礼盒", PlanName = "鲜花-计划", UnitName = "玫瑰单元", MatchType = "1", Price = "0.7", Pause = "false" } });
            Assert.Equal(new[] { budget, "false", "false" }, new[] { cache.PlanMap["11"].Budget, cache.PlanMap["11"].Pause, cache.UnitMap["11_21"].Pause });

            // A paused account keeps its local data but is left out of the cache: a plan saved for
            // it is stored all the same.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo[0].Status = 1;
            AccTreeData.ProductID = 1;
            AccTreeData.ResetAccData();
            AccTreeData.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = 1, AccName = "Acc1", ID = "12", Name = "绿植计划", Budget = "30", Pause = "false" } });
            Assert.Equal("绿植计划", Query("SELECT des1 FROM AD1_7 WHERE src1 = 12").Rows.Cast<DataRow>().Single()["des1"]);
        }

        [Fact]
        public void QihooAccountReport_IsParsedIntoPlansUnitsKeywordsAndCreatives()
        {
            // One column list for every level; each row fills only its level's columns.
            string[] header = { "ID", "推广计划名称", "推广计划每日预算", "推广计划状态", "推广计划推广地域", "推广计划推广时段", "推广计划开始时间", "推广计划结束时间", "推广计划系统状态", "移动搜索出价比例",
                "计划否定关键词", "计划精确否定关键词", "推广组名称", "推广组状态", "推广组出价", "推广组系统状态", "组否定关键词", "组精确否定关键词",
                "关键词", "关键词匹配模式", "关键词出价", "链接网址", "关键词状态", "关键词系统状态", "关键词质量度", "关键词移动链接网址", "移动质量度",
                "创意标题", "创意描述1", "创意描述2", "显示网址", "创意状态", "创意系统状态", "创意移动链接网址", "创意移动显示网址" };
            // Builds a CSV line in header order with an empty field for every column not given;
            // values are joined without quoting, so none may hold a comma.
            Func<Dictionary<string, string>, string> row = values => string.Join(",", header.Select(h => values.ContainsKey(h) ? values[h] : ""));
            // Named as the 360 download (TeltaLix.Editor.QihooAccDownLoadController) saves it.
            WriteAccountFile("Qh1_Qihoo_" + downDate.ToString("yyyyMMddHHmmss") + ".csv",
                string.Join(",", header),
                row(new Dictionary<string, string> { { "ID", "101" }, { "推广计划名称", "鲜花" }, { "推广计划每日预算", "80" }, { "推广计划状态", "启用" }, { "推广计划推广地域", "北京;上海市" }, { "推广计划系统状态", "有效" }, { "移动搜索出价比例", "120" } }),
                row(new Dictionary<string, string> { { "ID", "201" }, { "推广计划名称", "鲜花" }, { "推广组名称", "玫瑰" }, { "推广组状态", "暂停" }, { "推广组出价", "1.5" }, { "推广组系统状态", "有效" } }),
                row(new Dictionary<string, string> { { "ID", "301" }, { "推广计划名称", "鲜花" }, { "推广组名称", "玫瑰" }, { "关键词", "玫瑰花" }, { "关键词匹配模式", "精确" }, { "链接网址", "http://x.example/a" }, { "关键词状态", "启用" }, { "关键词质量度", "3" }, { "移动质量度", "2" } }),
                row(new Dictionary<string, string> { { "ID", "401" }, { "推广计划名称", "鲜花" }, { "推广组名称", "玫瑰" }, { "创意标题", "送花上门" }, { "创意描述1", "当日达" }, { "显示网址", "x.example" }, { "链接网址", "http://x.example/c" }, { "创意状态", "启用" } }),
                "EOF");

            SaveAsTheDownloadDoes(10, "Qh1");

            // Units, keywords and creatives name their parents by plan and unit name; the asserts
            // show they are stored under the parents' ids, unit src1 101 and keyword src2 201.
            DataRow plan = Query("SELECT * FROM AD1_8").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 101L, "鲜花", 80.0 }, new object[] { Convert.ToInt64(plan["src1"]), plan["des1"], Convert.ToDouble(plan["budget"]) });
            // Regions are stored by the 360 region ids, "市" dropped from the names.
            Assert.Equal("1000||2000", plan["regionTarget"]);
            // A mobile bid ratio of 120 is stored as 120 / 100 = 1.2.
            Assert.Equal(1.2, Convert.ToDouble(plan["priceRatio"]), 6);
            DataRow unit = Query("SELECT * FROM AD2_8").Rows.Cast<DataRow>().Single();
            // The unit's status "暂停" is stored as pause 1.
            Assert.Equal(new object[] { 101L, 201L, "玫瑰", 1L }, new object[] { Convert.ToInt64(unit["src1"]), Convert.ToInt64(unit["src2"]), unit["des2"], Convert.ToInt64(unit["pause"]) });
            DataRow keyword = Query("SELECT * FROM AD3_8").Rows.Cast<DataRow>().Single();
            // A keyword without its own price takes the unit's.
            Assert.Equal(new object[] { 201L, "玫瑰花", "EXACT", 1.5 }, new object[] { Convert.ToInt64(keyword["src2"]), keyword["des3"], keyword["matchType"], Convert.ToDouble(keyword["price"]) });
            DataRow creative = Query("SELECT * FROM Idea_8").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 201L, "送花上门", "当日达" }, new object[] { Convert.ToInt64(creative["src2"]), creative["des3"], creative["des4"] });
        }

        [Fact]
        public void FailedDownload_ReportsWhyAndGivesNoFiles()
        {
            // The listener answers engine calls with the replies set on it and records each
            // request it gets.
            using (EngineListener engine = new EngineListener())
            {
                IAccountTreeData baidu = AccDataFactory.GetInstance().CreateAccountTreeData(1);
                string[] urls = null;
                string errMsg = null;

                // An account the customer does not have gets no client.
                Assert.False(baidu.DownLoad(ref urls, ref errMsg, "Unknown", downDate));
                // The refusal fills errMsg without any request reaching the engine.
                Assert.False(string.IsNullOrEmpty(errMsg));
                Assert.Empty(engine.Requests);

                // The engine refuses the account file: each failure comes back as a line.
                engine.Answer("getAccountInfo", "<accountInfoType xmlns=\"\"><userid>99</userid></accountInfoType>");
                // The account info answers normally; the file request comes back with a failures
                // element, whose message must reach errMsg.
                engine.Answer("getAllObjects", "", 1,
                    "<failures xmlns=\"\"><code>8801</code><message>账户文件生成失败</message><position>-</position></failures>");
                Assert.False(baidu.DownLoad(ref urls, ref errMsg, "Acc1", downDate));
                Assert.Contains("账户文件生成失败", errMsg);
                // A failed download leaves urls as it was, null here.
                Assert.Null(urls);
            }
        }
    }
}
