using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using BaiduServerCrawler.Entity;
using GarraVia;
using GarraVia.Entity;
using ICSharpCode.SharpZipLib.GZip;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.Login;
using NorraTor.RENTETIX;
using Tests.AGBaseDao;
using Tests.NorraTorCommon;
using Xunit;

namespace Tests.RemoteJobs
{
    /// <summary>
    /// The jobs that reach the remote services, through the project's own clients, against the
    /// services' stand-in: what comes back is the stand-in's data, and what they change is
    /// changed there.
    /// </summary>
    [Collection("Service stand-in")]
    public class RemoteJobTests : IDisposable
    {
        /// <summary>
        /// Used as the engine account's name, as the login name for the crawler, and in the report
        /// file names.
        /// </summary>
        private const string Account = "baidu-demo";
        private readonly StandInProcess standIn;
        private readonly LocalDataFixture local = new LocalDataFixture();
        private readonly StoreFixture store = new StoreFixture();

        public RemoteJobTests(StandInProcess standIn)
        {
            this.standIn = standIn;
            local.LogIn(1, "user01", "secret", false);
            // What a login hands on: the user's Baidu account, as the account service lists it.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<ZallaBexInfo>
            {
                new ZallaBexInfo { Accid = 1, Accname = Account, Accpass = "demo-pass-1", Token = "demo-token-1", MediaId = 1 }
            };
            AGAPICache.ClearAPIsCache();
            // The account id must resolve to 1 before any GetAPIPro call in a test.
            Assert.Equal(1, AGAPICache.GetAccID(1, Account));
        }

        public void Dispose()
        {
            AGAPICache.ClearAPIsCache();
            store.Dispose();
            local.Dispose();
        }

        private XElement DataKeyword(string id)
        {
            // Single throws unless exactly one Keyword element in Data has this id.
            return standIn.Data.Descendants("Keyword").Single(k => (string)k.Attribute("keywordId") == id);
        }

        /// <summary>
        /// A Baidu account's plans, units, keywords and creatives from the stand-in into the local
        /// store, as the download controller (TeltaLix.Editor.BaseAccDownLoadController) makes and drives it: the
        /// gzip files unpacked to the report file names in the folder, then loaded level by level.
        /// </summary>
        internal static void DownloadAccount(string account, string folder, DateTime downDate)
        {
            IAccountTreeData accData = AccDataFactory.GetInstance().CreateAccountTreeData(1);
            accData.AccName = account;
            accData.SE = 1;
            string[] urls = null;
            string errMsg = null;
            // On success urls holds one address per level, in the order of grains; errMsg is shown
            // if the download fails.
            Assert.True(accData.DownLoad(ref urls, ref errMsg, account, downDate), errMsg);
            string[] grains = { "计划", "单元", "关键词", "创意" };
            for (int i = 0; i < grains.Length; i++)
            {
                // Each address returns gzip data, which is unpacked to the report name built from
                // the account, the level's name and downDate. The loaders below must receive the
                // same downDate and folder to find these files.
                using (GZipInputStream unzip = new GZipInputStream(new MemoryStream(new WebClient().DownloadData(urls[i]))))
                using (FileStream file = File.Create(Path.Combine(folder, NorraTor.Common.Function.GetReportFileName(account, grains[i], downDate.ToString("yyyyMMddHHmmss")))))
                    unzip.CopyTo(file);
            }
            // ProductID is set and the cached tree reset before loading, which then runs in the
            // same level order as grains, from plans down to creatives.
            AccTreeData.ProductID = 3;
            AccTreeData.ResetAccData();
            accData.PlanDataToDataBase(downDate, account, folder);
            accData.UnitDataToDataBase(downDate, account, folder);
            accData.KeywordDataToDataBase(downDate, account, folder);
            accData.CreativeDataToDataBase(downDate, account, folder);
            accData.ClearCache();
        }

        [Fact]
        public void AccountDownload_LoadsTheEnginesPlansUnitsKeywordsAndCreativesIntoTheLocalStore()
        {
            DownloadAccount(Account, local.DataPath, new DateTime(2016, 7, 1, 9, 30, 0));

            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + Const.DB_AGDATA))
            {
                db.Open();
                List<string> keywords = new List<string>();
                using (SQLiteDataReader rows = new SQLiteCommand("SELECT src3, des3, price, url FROM AD3_1 ORDER BY src3", db).ExecuteReader())
                    while (rows.Read()) keywords.Add(rows[0] + " " + rows[1] + " " + (rows[2] is DBNull ? 0 : Convert.ToDouble(rows[2])) + " " + rows[3]);
                Assert.Equal(standIn.Data.Elements("Account").First().Descendants("Keyword")
                    .Select(k => k.Attribute("keywordId").Value + " " + k.Attribute("keyword").Value + " " + double.Parse(k.Attribute("price").Value) + " " + k.Attribute("pcDestinationUrl").Value), keywords);
                // Plan names from AD1_1, joined with commas in src1 order.
                Assert.Equal("运动鞋-品牌,户外装备", string.Join(",", new SQLiteCommand("SELECT group_concat(des1) FROM (SELECT des1 FROM AD1_1 ORDER BY src1)", db).ExecuteScalar()));
            }
        }

        [Fact]
        public void BidRun_ARaisedPriceMovesTheAccountsAdUpOnTheBackOfficePreview()
        {
            global::BaiduServerCrawler.BaiduServerCrawler crawler = new global::BaiduServerCrawler.BaiduServerCrawler();
            Assert.False(crawler.Login(Account, "demo-pass-1").Failed);
            // Crawls result page 1 for the keyword, parses it with BasePath set to the temp
            // folder, and returns the ad position of the first ad whose domain matches.
            Func<int> rank = () =>
            {
                CrawlWordResp resp = crawler.CrawlWord(new CrawlWordReq("篮球鞋", 1, false));
                Assert.True(resp.ErrorCode == 0, resp.ErrorMessage);
                global::GarraVia.Common.Settings.GetInstance().BasePath = Path.GetTempPath();
                PageRecord page = CrawlerTool.GetPageRecord(new KeywordRecord { Keyword = "篮球鞋", PageCount = 1, Agent = global::GarraVia.Entity.Agent.LOCAL }, 1, resp.Html, 0, false);
                return RankAnalysisTool.get1stSemDomainRecordItem("demo-shoes.example", page).SemPos;
            };
            // The ad starts at position 2. After the bid is raised to 3.3 it must reach position
            // 1, and the keyword's price in Data must read "3.3"; a bid of 1000 is refused.
            Assert.Equal(2, rank());

            AGAPI api = AGAPICache.GetAPIPro(1, Account);
            Assert.True(api.SetKeywordBid("运动鞋-品牌", "篮球鞋", "篮球鞋", 3.3));

            Assert.Equal(1, rank());
            Assert.Equal("3.3", (string)DataKeyword("3103").Attribute("price"));
            Assert.False(api.SetKeywordBid("运动鞋-品牌", "篮球鞋", "篮球鞋", 1000));
        }

        [Fact]
        public void UpdateCheck_TellsTheVersionTheServicePublishes()
        {
            float serverVersion = 0, version = 0;
            string releaseDate = null;

            global::GalbeRo.forms.login.Function.GetUpdateInfo(ref serverVersion, ref version, ref releaseDate);

            // The exact version and release date the update service publishes.
            Assert.Equal(2.99f, serverVersion);
            Assert.Equal("2016-06-30", releaseDate);
        }
    }

    /// <summary>WelleTro's login against the stand-in: the licence check refuses it, and nothing is handed on.</summary>
    public class StandInLoginTests : IClassFixture<UserServiceStandIn>, IDisposable
    {
        private readonly LocalDataFixture local = new LocalDataFixture();

        public StandInLoginTests()
        {
            // Called before any form is built so the test settings stay in effect for the login.
            FakeUserService.KeepTestSettings();
        }

        public void Dispose()
        {
            local.Dispose();
        }

        [Fact]
        public void TheLicenceLoginIsRefused()
        {
            FrmLoginSmb login = new FrmLoginSmb();
            login.Username = "baidu-demo";
            login.Password = "demo-pass-1";
            login.AllowMedias = new List<int> { 1 };

            // ShowDialog returns OK even though the login is refused. The reason is left in
            // ErrorMsg, and LoginStatus and AuthHeader stay null.
            Assert.Equal(DialogResult.OK, login.ShowDialog());

            Assert.Equal("本机的服务替身不发放许可，登录被拒绝。", login.ErrorMsg);
            Assert.Null(UserInfoHelper.GetInstance().Account.LoginStatus);
            Assert.Null(UserInfoHelper.GetInstance().Account.AuthHeader);
        }
    }
}
