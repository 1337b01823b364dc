using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using AGBaiduViewer.Forms.Bid;
using AGBaseEntity;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using AGBaseUtils.Utils;
using ICSharpCode.SharpZipLib.GZip;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using TeltaLix;
using TeltaLix.Bid;
using TordaRex.Forms;
using Tests.AGBaseDao;
using Tests.NorraTorCommon;
using Tests.NorraTorControls;
using Tests.RemoteJobs;
using Xunit;

namespace Tests.TordaRex
{
    /// <summary>
    /// The bid run (FrmBid on BidTool) against the services' stand-in: the account's keywords are
    /// downloaded into a temporary local store as after a login, and each run crawls the rank on
    /// the back office's preview and changes the price through the Baidu API there.
    /// </summary>
    [Collection("Service stand-in")]
    public class BidRunTests : IDisposable
    {
        private const string Account = "baidu-demo";
        private readonly StandInProcess standIn;
        private readonly LocalDataFixture local = new LocalDataFixture();
        private readonly StoreFixture store = new StoreFixture();
        private readonly int scheme;
        private readonly List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
        private readonly ZallaBexInfo currentAccount = BaseGlobalData.GetInstance().CurrentAccountInfo;
        private readonly string domain = BaseAppSetting.GetInstance().Domain;

        public BidRunTests(StandInProcess standIn)
        {
            this.standIn = standIn;
            local.LogIn(1, "user01", "secret", false);
            ZallaBexInfo account = new ZallaBexInfo { Accid = 1, Accname = Account, Accpass = "demo-pass-1", Token = "demo-token-1", MediaId = 1 };
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<ZallaBexInfo> { account };
            BaseGlobalData.GetInstance().AccountList = new List<ZallaBexInfo> { account };
            BaseGlobalData.GetInstance().CurrentAccountInfo = account;
            AGAPICache.ClearAPIsCache();
            Assert.Equal(1, AGAPICache.GetAccID(1, Account));
            // As the main window's first load does for each account.
            global::AGBaseDao.Utils.CommonDaoUtil.GetInstance().CreateDataTable(1);
            RemoteJobTests.DownloadAccount(Account, local.DataPath, DateTime.Now);

            SchemeUtil.IsBaiduUtil = true;
            SchemeUtil.ClearAllDatas();
            scheme = SchemeUtil.GetInstance().AddScheme(0, "重点词");
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            setting.Domain = "demo-shoes.example";
            setting.InitAreaDic();
            global::TordaRex.UiUtils.InitRemoteRegionList();
            setting.RegionMapping[scheme] = 1;
        }

        public void Dispose()
        {
            // A window that a failed test left open would hold the next test's run.
            foreach (FrmBid open in Application.OpenForms.OfType<FrmBid>().ToList())
                open.Dispose();
            BaseAppSetting.GetInstance().RegionMapping.Remove(scheme);
            BaseAppSetting.GetInstance().Domain = domain;
            BaseGlobalData.GetInstance().AccountList = accountList;
            // An account once chosen stays chosen (the program never clears it).
            if (currentAccount != null)
                BaseGlobalData.GetInstance().CurrentAccountInfo = currentAccount;
            SchemeUtil.ClearAllDatas();
            AGAPICache.ClearAPIsCache();
            store.Dispose();
            local.Dispose();
        }

        /// <summary>
        /// The account's keyword as the bid page holds it, with a strategy to reach the first place.
        /// </summary>
        private AGEnterpriseKeywordInfo Keyword(long keywordId, double maxBid)
        {
            AGEnterpriseKeywordInfo keyword = new BidController().GetInnerDic(Account, scheme).Values
                .SelectMany(p => p.UnitDic.Values).SelectMany(u => u.KeywordDic.Values).Single(k => k.KeywordId == keywordId);
            keyword.BidStrategy = new PosSpecStrategy { Option = PosSpecStrategy.SpecOption.PosSpec, Position = 1, MaxBid = maxBid };
            return keyword;
        }

        private double StandInPrice(long keywordId)
        {
            XElement keyword = standIn.Data.Descendants("Keyword").SingleOrDefault(k => (long)k.Attribute("keywordId") == keywordId);
            return keyword == null ? 0 : (double)keyword.Attribute("price");
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the window's messages until the run has ended; returns the highest price the
        /// engine held for the keyword meanwhile.
        /// </summary>
        private double WaitForEnd(FrmBid form, long keywordId)
        {
            double highest = StandInPrice(keywordId);
            Stopwatch sw = Stopwatch.StartNew();
            while (form.IsDisposed || Find(form, "lb_cycleBidMsg").Text != "竞价完成")
            {
                Assert.True(sw.Elapsed < TimeSpan.FromMinutes(3), "the bid run did not end");
                Application.DoEvents();
                Thread.Sleep(100);
                highest = Math.Max(highest, StandInPrice(keywordId));
            }
            return highest;
        }

        private List<AGEnterpriseKeywordInfo> BidNow(AGEnterpriseKeywordInfo keyword, ref double highest)
        {
            // As the bid page's 立即竞价 opens it.
            FrmBid form = new FrmBid(scheme);
            form.KeywordList = new List<AGEnterpriseKeywordInfo> { keyword };
            form.BidInstantly = true;
            form.SavedStrategyYn = true;
            List<AGEnterpriseKeywordInfo> reported = null;
            form.BidCompleteEvent += (sender, e) => reported = e.KeywordList;
            form.Show();
            highest = WaitForEnd(form, keyword.KeywordId);
            form.Close();
            return reported;
        }

        [Fact]
        public void BidNow_RaisesThePriceUpToTheMaxBid_AndPutsItBackWhenTheRankDidNotImprove()
        {
            // 跑步鞋 stands second at 1.80 behind a rival's 2.10: a max bid of 2.00 cannot pass it.
            double highest = 0;
            AGEnterpriseKeywordInfo keyword = Assert.Single(BidNow(Keyword(3101, 2.0), ref highest));

            Assert.Equal(2.0, highest);
            Assert.Equal(1.8, StandInPrice(3101));
            Assert.False(keyword.BidSuccessYn);
            Assert.Equal(ErrorContainer.GetInstance().ReachMaxBidError_old, keyword.Msg);
        }

        [Fact]
        public void SavedScheme_WhenRun_BidsItsKeywordsToTheTargetWithinTheMaxBid()
        {
            // 登山鞋 stands second at 1.50 behind a rival's 1.70. Its strategy is saved in the scheme
            // as the bid page saves it, and the scheme is run as 执行方案 runs it.
            new BidController().SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { Keyword(3105, 3.0) }, Account);
            FrmBid form = new FrmBid(scheme);
            List<AGEnterpriseKeywordInfo> reported = null;
            form.BidCompleteEvent += (sender, e) => reported = e.KeywordList;
            form.Show();
            Stopwatch sw = Stopwatch.StartNew();
            while (!Find(form, "btn_execute").Enabled)
            {
                Assert.True(sw.Elapsed < TimeSpan.FromSeconds(30), "the scheme's keywords were not loaded");
                Application.DoEvents();
                Thread.Sleep(50);
            }
            ((Button)Find(form, "btn_execute")).PerformClick();
            WaitForEnd(form, 3105);
            form.Close();

            double price = StandInPrice(3105);
            Assert.InRange(price, 1.71, 3.0);
            AGEnterpriseKeywordInfo keyword = Assert.Single(reported);
            Assert.Equal(price, keyword.CurrentBid);
            Assert.True(keyword.BidSuccessYn, keyword.Msg);
            Assert.Contains("左1", keyword.CurrentRankInfo);
        }

        [Fact]
        public void KeywordTheEngineDoesNotHave_IsNotBid()
        {
            // A keyword of the local store that the engine no longer has: no price or rank to go by.
            AGEnterpriseKeywordInfo keyword = Keyword(3102, 3.0);
            keyword.KeywordName = "男士跑步鞋特价";
            double before = StandInPrice(3102);
            double highest = 0;
            AGEnterpriseKeywordInfo reported = Assert.Single(BidNow(keyword, ref highest));

            Assert.False(reported.BidSuccessYn);
            Assert.Equal("关键词不存在或已被删除", reported.Msg);
            Assert.Equal(before, highest);
            Assert.Equal(before, StandInPrice(3102));
        }
        [Fact]
        public void CycleBid_RunsTheSchemeRoundAfterRound_UntilStopped()
        {
            // As 循环竞价 opens it, on the scheme the bid page shows.
            new BidController().SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { Keyword(3105, 3.0) }, Account);
            FrmBid form = new FrmBid(scheme);
            form.Mode = BidMode.CircleBid;
            bool completed = false;
            form.BidCompleteEvent += (sender, e) => completed = true;
            form.Show();
            Dialogs.WaitFor(() => Find(form, "btn_cycleExecute").Enabled);
            ((Button)Find(form, "btn_cycleExecute")).PerformClick();
            Stopwatch sw = Stopwatch.StartNew();
            while (!Find(form, "lb_cycleBidMsg").Text.StartsWith("已完成第1轮竞价"))
            {
                Assert.True(sw.Elapsed < TimeSpan.FromMinutes(2), "the first round did not end");
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.Contains("第1轮竞价结束，累计优化关键词1个", Find(form, "displayBox2").Text);

            // Closing asks first; confirmed, the waiting cycle stops and the window closes.
            using (new Dialogs(dialog => dialog.AcceptButton?.PerformClick()))
            {
                form.Close();
                Dialogs.WaitFor(() => form.IsDisposed);
            }
            Assert.True(form.IsDisposed);
            Assert.True(completed);
        }

        [Fact]
        public void TimingPlan_AtItsTime_RunsItsSchemeAndTheBidPageTakesTheNewPrice()
        {
            new BidController().SaveBidStrategy(new List<AGEnterpriseKeywordInfo> { Keyword(3102, 3.0) }, Account);
            // The plan, as 定时竞价 saves it: the scheme, a few seconds from now.
            Assert.True(new BidController().AddTimingTaskInfo(new TimingTaskInfo { SchemeId = scheme, TimingRule = DateTime.Now.AddSeconds(5).ToString("HH:mm:ss") }));
            // The bid page's account tab loads the cost-data class from Parts.dll beside the
            // program; a test's start folder is the test runner's.
            Uri startFolder = new Uri(Application.StartupPath + "/");
            string parts = Uri.UnescapeDataString(startFolder.MakeRelativeUri(new Uri(typeof(BaseGlobalData).Assembly.Location)).ToString());
            Dictionary<int, AssemblySettings> costData = (Dictionary<int, AssemblySettings>)typeof(AppCommonSettingsHelper)
                .GetField("_costReportSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppCommonSettingsHelper.GetInstance());
            Dictionary<int, string> shipped = costData.ToDictionary(c => c.Key, c => c.Value.AssemblyName);
            foreach (AssemblySettings setting in costData.Values)
                setting.AssemblyName = parts;
            Form host = new Form();
            global::TordaRex.BidManageControl page = new global::TordaRex.BidManageControl();
            page.Dock = DockStyle.Fill;
            host.Controls.Add(page);
            host.Show();
            try
            {
                // The bid page's first load: regions, schemes, the timing plan, the account's keywords.
                page.Init();
                Stopwatch sw = Stopwatch.StartNew();
                while (string.IsNullOrEmpty(TimingTaskManager.GetInstance().TimingTaskInfo.LastRunTime) || BaseGlobalData.GetInstance().InBid
                    || Application.OpenForms.OfType<FrmBid>().Any())
                {
                    Assert.True(sw.Elapsed < TimeSpan.FromMinutes(2), "the timing plan's run did not end");
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                double price = StandInPrice(3102);
                Assert.InRange(price, 1.36, 3.0);
                AGEnterpriseKeywordInfo row = ((List<AGEnterpriseKeywordInfo>)Find(host, "strategyGridControl").GetType().GetProperty("DataSource").GetValue(Find(host, "strategyGridControl"), null))
                    .Single(k => k.KeywordId == 3102);
                Assert.Equal(price, row.Price);
            }
            finally
            {
                TimingTaskManager.GetInstance().InitTimer(state => { });
                host.Close();
                foreach (KeyValuePair<int, string> name in shipped)
                    costData[name.Key].AssemblyName = name.Value;
            }
        }

        [Fact]
        public void LatestRank_ReadsTheKeywordsRankFromThePreview()
        {
            // As the bid page's 获取当前排名 opens it, for the selected keywords of its scheme.
            SchemeUtil.GetInstance().Scheme = scheme;
            AGEnterpriseKeywordInfo keyword = Keyword(3101, 2.0);
            FrmRankInfo form = new FrmRankInfo();
            form.KeywordList = new List<AGEnterpriseKeywordInfo> { keyword };
            form.ShowDialog();

            // 跑步鞋 at 1.80 stands behind a rival's 2.10.
            Assert.Equal("首页左2 综合排名2", keyword.CurrentRankInfo);
        }
    }
}
