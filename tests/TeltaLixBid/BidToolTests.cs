/*
 * Each test gets a fresh instance, so every run builds its own temporary folder and databases,
 * points the program's static paths and singletons (Const, UserInfoHelper, BaseGlobalData,
 * BaseAppSetting, AgRestService) at them and at the BidWorld's base URL, and puts the saved
 * originals back in Dispose. The constructor's order matters: the database files and the account's
 * tables exist before a scheme is added, and the account lookup and quota read pass before the
 * crawler starts. Tests save strategies with BidController, bid with BidTool.BidByStrategy, then
 * check the prices BidWorld received and the fields the bid wrote onto the keyword object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGBaseDao.Utils;
using AGBaseEntity.Entity;
using AGBaseUtils.Utils;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using GarraVia.Entity;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using TeltaLix;
using TeltaLix.Bid;
using TeltaLix.Bid.Baidu;
using Xunit;

namespace Tests.TeltaLixBid
{
    /// <summary>
    /// One keyword bid by the Baidu bid tool as the bid window runs it (CrawlUtil started, the
    /// keyword with its strategy handed to BidByStrategy), against the test's own keyword service
    /// and rank relay, in a local store of its own; the record it leaves is read back as the
    /// operation-record window reads it.
    /// </summary>
    public class BidToolTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each instance's databases apart from any other run's; the
        /// folder is removed in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "tlbid-" + Guid.NewGuid().ToString("N"));
        private readonly BidWorld world = new BidWorld(1.00);
        /// <summary>
        /// The global account, the account list and the REST host are captured here, before the
        /// constructor replaces them, so Dispose can restore what later tests expect.
        /// </summary>
        private readonly UserAccount account = UserInfoHelper.GetInstance().Account;
        private readonly List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
        private readonly string host = AgRestService.host;

        public BidToolTests()
        {
            Directory.CreateDirectory(dir);
            // The static database paths are redirected into the temporary folder before any
            // database below is created or opened.
            Const.DB_AGDATA = Path.Combine(dir, "agdata.db");
            Const.DB_AGBIDDINGRANKDATA = Path.Combine(dir, "agbiddingrankdata.db");
            Const.DB_AGSETTING = Path.Combine(dir, "agsetting.db");
            AGDBConfig config = new AGDBConfig();
            UserInfoHelper.GetInstance().Custom.DBConfig = config;
            config.CreateAGDataDB();
            config.CreateAGSettingDB();
            ZallaBexInfo acc = new ZallaBexInfo { Accid = 7, Accname = "Acc1", Accpass = "pw", Token = "own", MediaId = 1 };
            // The same acc instance is placed in the user's account list and, below, in
            // BaseGlobalData.AccountList, so both views share Accid 7 and "Acc1".
            UserInfoHelper.GetInstance().Account = new UserAccount { UserCID = 42, CustomerCID = 42, AuthHeader = new AGAuthHeader { UserID = "user01" }, CurUserAccountInfo = new List<ZallaBexInfo> { acc } };
            // The table set is made for Accid 7, the id of acc and the id the lookup below must
            // return.
            CommonDaoUtil.GetInstance().CreateDataTable(7);
            SchemeUtil.IsBaiduUtil = true;
            // Clearing leftover schemes makes the first new scheme get id 1, which Keyword's
            // ScheamId and every InitBidStrategy(…, 1) call rely on.
            SchemeUtil.ClearAllDatas();
            Assert.Equal(1, SchemeUtil.GetInstance().AddScheme(0, "PC方案"));
            BaseGlobalData.GetInstance().AccountList = new List<ZallaBexInfo> { acc };
            BaseGlobalData.GetInstance().CKEY = "ck1";
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            // Keyed by the account name that every keyword here uses.
            setting.DomainMapping = new Dictionary<string, string> { { "Acc1", "our.com" } };
            // Every strategy in these tests uses RegionCode 1, which these maps give an area code
            // and a remote region for.
            setting.AreaCodeMap = new Dictionary<int, int> { { 1, 1000 } };
            setting.RemoteRegionList = new List<RemoteRegion> { new RemoteRegion(1, "北京") };
            global::GarraVia.Common.Settings.GetInstance().BasePath = dir;
            // All REST calls go to the BidWorld's own endpoint; the saved host comes back in
            // Dispose.
            AgRestService.host = world.BaseUrl + "agrest";
            AgRestService.GetInstance().IsBaiduYunEnabled = true;
            CrawlState.GetInstance().IsBaiduCloudAccessible = true;
            // An empty cache makes the lookup below resolve this instance's account instead of one
            // cached by an earlier test.
            AGAPICache.ClearAPIsCache();
            // The account tree looks the account up before any bid asks for its client; the bid
            // window reads the day's rank quota and starts the crawler.
            Assert.Equal(7, AGAPICache.GetAccID(1, "Acc1"));
            Assert.True(AgRestService.GetInstance().GetRemainedQuota("Acc1", "pw"));
            CrawlUtil.GetInstance().Start(null);
        }

        public void Dispose()
        {
            // The crawler is stopped before the world it talks to is disposed.
            CrawlUtil.GetInstance().Stop();
            world.Dispose();
            AGAPICache.ClearAPIsCache();
            AgRestService.host = host;
            BaseGlobalData.GetInstance().AccountList = accountList;
            UserInfoHelper.GetInstance().Account = account;
            SchemeUtil.ClearAllDatas();
            // Forcing collection and finalizers lets objects that still hold the database files
            // release them before the folder is deleted; a file still locked only leaves the
            // folder behind instead of failing the test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A new keyword per call, priced 1.00, with ids plan 2, unit 20, keyword 200 that match
        /// Grid's layout; tests needing a second keyword change KeywordId after the call.
        /// </summary>
        private static AGEnterpriseKeywordInfo Keyword(double maxBid)
        {
            return new AGEnterpriseKeywordInfo
            {
                AccName = "Acc1", PlanName = "计划二", UnitName = "单元A", KeywordName = "鲜花",
                PlanId = 2, UnitId = 20, KeywordId = 200, ScheamId = 1, Price = 1.00, UnitPriceRatio = 1, Quality = 3, MobileQuality = 1,
                BidStrategy = new PosSpecStrategy { Option = PosSpecStrategy.SpecOption.PosSpec, Position = 1, MaxBid = maxBid, RegionCode = 1 }
            };
        }

        [Fact]
        public void AKeywordIsRaisedUntilItHoldsTheTargetRank_AndTheRecordIsKept()
        {
            // With rivals at 1.50 and 1.20 the keyword at 1.00 starts third; the cap is 3.00, so
            // the first raise is (1.00 + 3.00) / 2 = 2.00, which already beats 1.50.
            world.Rivals["www.rival.com"] = 1.50;
            world.Rivals["www.other.com"] = 1.20;
            AGEnterpriseKeywordInfo keyword = Keyword(3.00);
            BidController controller = new BidController();
            // The strategy is saved under scheme 1 first, so the bid record and the later
            // InitBidStrategy call can find it.
            controller.SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { keyword }, "Acc1");

            BidResult result = new BidTool().BidByStrategy(keyword);

            Assert.True(result.IsBidSuccess, keyword.Msg);
            // The first raise is half the way to the highest bid; then it halves back down while
            // the rank holds, and settles on the lowest price tried that held first place.
            Assert.Equal(2.00, world.PricesSent[0]);
            Assert.Equal(2.00, world.Price);
            Assert.All(world.PricesSent, p => Assert.True(p <= 3.00));
            Assert.Equal("首页左1 综合排名1", keyword.CurrentRankInfo);
            Assert.Equal("首页左3 综合排名3", keyword.LastRankInfo);

            // The window runs from midnight to a minute ahead, so a record written moments ago
            // falls inside it; Single also checks that the bid left exactly one record.
            AGEnterpriseKeywordInfo record = new RecordBiz().GetLocalBidRecord(1, "Acc1", DateTime.Today, DateTime.Now.AddMinutes(1)).Single();
            Assert.True(record.BidSuccessYn);
            // LastBid holds the price before the bid and CurrentBid the price it settled on.
            Assert.Equal(1.00, record.LastBid);
            Assert.Equal(2.00, record.CurrentBid);
            Assert.Equal("鲜花", record.KeywordName);
            Assert.Equal(1, ((PosSpecStrategy)record.BidStrategy).Position);
            // The bid grid shows the keyword's last bid with its strategy when the scheme is shown again.
            Dictionary<long, AGEnterprisePlanInfo> grid = Grid(200);
            controller.InitBidStrategy(grid, "Acc1", 1);
            AGEnterpriseKeywordInfo shown = grid[2].UnitDic[20].KeywordDic[200];
            Assert.True(shown.BidSuccessYn);
            Assert.Equal(1.00, shown.LastBid);
            Assert.Equal("首页左1 综合排名1", shown.CurrentRankInfo);
            Assert.Equal(3.00, shown.BidStrategy.MaxBid);
        }

        /// <summary>The bid grid's plan, unit and keywords before the scheme's strategies are laid on.</summary>
        private static Dictionary<long, AGEnterprisePlanInfo> Grid(params long[] keywordIds)
        {
            // Keywords carry only their ids, so every strategy field asserted afterwards must have
            // come from InitBidStrategy.
            AGEnterpriseUnitInfo unit = new AGEnterpriseUnitInfo { KeywordDic = new Dictionary<long, AGEnterpriseKeywordInfo>() };
            foreach (long id in keywordIds) unit.KeywordDic[id] = new AGEnterpriseKeywordInfo { KeywordId = id };
            return new Dictionary<long, AGEnterprisePlanInfo> { { 2, new AGEnterprisePlanInfo { UnitDic = new Dictionary<long, AGEnterpriseUnitInfo> { { 20, unit } } } } };
        }

        [Fact]
        public void ARivalStrategyIsSavedAndLaidBackOnItsKeyword_AndAKeywordSavedWithoutOneLosesIt()
        {
            BidController controller = new BidController();
            AGEnterpriseKeywordInfo follow = Keyword(2.50);
            follow.BidStrategy = new LocRivalStrategy { Option = LocRivalStrategy.LocOption.Follow, RivalDomain = "rival.com", MaxBid = 2.50, RegionCode = 1 };
            AGEnterpriseKeywordInfo other = Keyword(3.00);
            other.KeywordId = 201;
            controller.SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { follow, other }, "Acc1");
            // Saving the second keyword again with no strategy is expected to drop the one saved
            // for it just above, which the final assertion checks.
            other.BidStrategy = null;
            controller.SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { other }, "Acc1");

            Dictionary<long, AGEnterprisePlanInfo> grid = Grid(200, 201);
            controller.InitBidStrategy(grid, "Acc1", 1);

            LocRivalStrategy laid = Assert.IsType<LocRivalStrategy>(grid[2].UnitDic[20].KeywordDic[200].BidStrategy);
            Assert.Equal(LocRivalStrategy.LocOption.Follow, laid.Option);
            // SpecificType is not set in the saved object; its value after loading shows the
            // strategy was rebuilt from storage with its type.
            Assert.Equal(SpecificStrategyType.FollowRivals, laid.SpecificType);
            Assert.Equal("rival.com", laid.RivalDomain);
            Assert.Equal(2.50, laid.MaxBid);
            Assert.Equal(1, laid.RegionCode);
            Assert.Null(grid[2].UnitDic[20].KeywordDic[201].BidStrategy);
        }

        [Fact]
        public void AnAddSubtractPriceStrategyIsLaidBackWithItsStep()
        {
            BidController controller = new BidController();
            AGEnterpriseKeywordInfo keyword = Keyword(2.50);
            // The step 0.3 is the field whose round trip this test checks.
            keyword.BidStrategy = new OptimizePriceStrategy { Option = OptimizePriceStrategy.OptPriceOption.AddSubtract, Addend = 0.3, MaxBid = 2.50, RegionCode = 1 };
            controller.SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { keyword }, "Acc1");

            Dictionary<long, AGEnterprisePlanInfo> grid = Grid(200);
            controller.InitBidStrategy(grid, "Acc1", 1);

            OptimizePriceStrategy laid = Assert.IsType<OptimizePriceStrategy>(grid[2].UnitDic[20].KeywordDic[200].BidStrategy);
            Assert.Equal(OptimizePriceStrategy.OptPriceOption.AddSubtract, laid.Option);
            Assert.Equal(0.3, laid.Addend);
        }

        [Fact]
        public void ARankOutOfReachOfTheHighestBid_NeverBidsAboveIt_AndGoesBackToTheOriginalPrice()
        {
            // A rival at 5.00 is out of reach of the 2.00 cap: the prices go 1.50 (halfway from
            // 1.00), then 2.00 (the cap), and then back to 1.00 once the target rank was not
            // reached.
            world.Rivals["www.rival.com"] = 5.00;
            AGEnterpriseKeywordInfo keyword = Keyword(2.00);

            BidResult result = new BidTool().BidByStrategy(keyword);

            Assert.False(result.IsBidSuccess);
            Assert.Equal(new[] { 1.50, 2.00, 1.00 }, world.PricesSent);
            Assert.Equal(1.00, world.Price);
            Assert.Equal(ErrorContainer.GetInstance().ReachMaxBidError_old, keyword.Msg);
        }

        [Fact]
        public void AKeywordAlreadyAtItsHighestBid_IsJudgedByTheRankItHoldsOnItsPage()
        {
            // The rival at 0.80 already sits below the keyword's 1.00, and the cap equals the
            // current price, so no raise is possible; the bid succeeds on the rank held and the
            // price stays at 1.00.
            world.Rivals["www.rival.com"] = 0.80;
            AGEnterpriseKeywordInfo keyword = Keyword(1.00);

            BidResult result = new BidTool().BidByStrategy(keyword);

            Assert.True(result.IsBidSuccess, keyword.Msg);
            Assert.Equal(1.00, world.Price);
        }

        [Fact]
        public void AKeywordWithoutRankData_IsNotRaised_AndTellsToTryAgainLater()
        {
            // Without rank data the bid still asks for a preview at least once, but every price it
            // sends must stay at the original 1.00; the assertion message lists the prices sent to
            // help diagnose a failure.
            world.NoRankData = true;
            AGEnterpriseKeywordInfo keyword = Keyword(3.00);

            BidResult result = new BidTool().BidByStrategy(keyword);

            Assert.False(result.IsBidSuccess);
            Assert.True(world.Previews > 0, keyword.Msg + "|" + string.Join(",", world.PricesSent));
            Assert.All(world.PricesSent, p => Assert.Equal(1.00, p));
            Assert.Equal(1.00, world.Price);
            Assert.Equal(ErrorContainer.GetInstance().TryAgainLater, keyword.Msg);
        }
    }
}
