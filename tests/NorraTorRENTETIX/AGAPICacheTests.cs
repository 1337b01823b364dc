/*
 * Drives AGAPICache against an EngineListener that answers SOAP calls by operation name. The
 * account store is swapped for one own account (Accid 7, token "own") and three default accounts
 * under media 1. Each test queues getAccountInfo answers, calls GetAPIPro, and reads which tokens
 * the requests carried to see which accounts were tried and in what order. Dispose clears the
 * cache again, removes the media 1 defaults and puts the saved account list back, so later tests
 * see the earlier state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using Tests.SEAPICommons;
using Xunit;

namespace Tests.NorraTorRENTETIX
{
    /// <summary>
    /// How AGAPICache picks the API token of a Baidu account: its own first, then the AG default
    /// accounts (proxies) in turn while the quota left is 0, against a test's own Baidu endpoint.
    /// </summary>
    public class AGAPICacheTests : IDisposable
    {
        /// <summary>
        /// Carries userid 99 and two open domains, which the tests expect back as AccLevelUserId
        /// and OpenDomains.
        /// </summary>
        private const string AccountInfo = "<accountInfoType xmlns=\"\"><userid>99</userid><balance>10.5</balance><openDomains>a.example</openDomains><openDomains>b.example</openDomains></accountInfoType>";
        private readonly EngineListener engine = new EngineListener();
        /// <summary>
        /// Read when the field is initialised, before the constructor replaces the list, so Dispose
        /// can restore it.
        /// </summary>
        private readonly List<ZallaBexInfo> accounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;

        public AGAPICacheTests()
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.CurUserAccountInfo = new List<ZallaBexInfo>
            {
                new ZallaBexInfo { Accid = 7, Accname = "Acc1", Accpass = "pw", Token = "own", MediaId = 1 }
            };
            account.SuperAccoutInfo[1] = new List<ZallaBexInfo>
            {
                new ZallaBexInfo { Accname = "ag0", Token = "p0", MediaId = 1 },
                new ZallaBexInfo { Accname = "ag1", Token = "p1", MediaId = 1 },
                new ZallaBexInfo { Accname = "ag2", Token = "p2", MediaId = 1 }
            };
            AGAPICache.ClearAPIsCache();
            // The program looks the account up (GetAccID) before it asks for its client.
            Assert.Equal(7, AGAPICache.GetAccID(1, "Acc1"));
        }

        public void Dispose()
        {
            AGAPICache.ClearAPIsCache();
            UserInfoHelper.GetInstance().Account.SuperAccoutInfo.Remove(1);
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = accounts;
            engine.Dispose();
        }

        private List<string> TokensSent()
        {
            // Takes each request's token text in request order; a request without a token element
            // gives "".
            return engine.Requests.Select(r => Regex.Match(r, "<token[^>]*>([^<]*)</token>").Groups[1].Value).ToList();
        }

        [Fact]
        public void AnAccountWithoutQuota_MovesOnToTheNextProxy_AndIsCachedWithIt()
        {
            // The two answers give the first call no quota and the next one 300. The tokens sent
            // are "own" and then "p1", so "p0" is never tried.
            engine.Answer("getAccountInfo", AccountInfo, rquota: 0);
            engine.Answer("getAccountInfo", AccountInfo, rquota: 300);
            string msg = string.Empty;

            AGAPI api = AGAPICache.GetAPIPro(1, "Acc1", ref msg);

            Assert.NotNull(api);
            Assert.Equal(new[] { "own", "p1" }, TokensSent());
            Assert.Equal(new[] { "a.example", "b.example" }, api.OpenDomains);
            Assert.Equal(99, api.AccLevelUserId);
            // The second call returns the same instance and the request count stays at 2, so the
            // cached client is reused without another getAccountInfo.
            Assert.Same(api, AGAPICache.GetAPIPro(1, "Acc1"));
            Assert.Equal(2, engine.Requests.Count);
        }

        [Fact]
        public void WhenNoProxyHasQuota_NoClientIsGivenOrCached()
        {
            // Every account reports no quota: "own", "p1" and "p2" are tried and nothing is
            // cached, so the second GetAPIPro repeats all three requests, giving 6.
            engine.Answer("getAccountInfo", AccountInfo, rquota: 0);
            string msg = string.Empty;

            Assert.Null(AGAPICache.GetAPIPro(1, "Acc1", ref msg));
            Assert.Equal(new[] { "own", "p1", "p2" }, TokensSent());
            Assert.Null(AGAPICache.GetAPIPro(1, "Acc1", ref msg));
            Assert.Equal(6, engine.Requests.Count);
        }

        [Fact]
        public void AnAccountTheEngineRefuses_TriesTheProxies_AndReportsWhy()
        {
            // No answer is queued, so each getAccountInfo is refused with a fault whose text must
            // reach msg.
            string msg = string.Empty;

            Assert.Null(AGAPICache.GetAPIPro(1, "Acc1", ref msg));
            Assert.Equal(new[] { "own", "p1", "p2" }, TokensSent());
            Assert.Contains("no such operation", msg);
            // The prompt entry of the account list is rejected, and the expected message is spelt
            // with 帐 rather than the 账 of the name.
            Assert.False(AGAPICache.AccountValidate(1, "请选择账户", ref msg));
            Assert.Equal("请选择帐户！", msg);
        }

        [Fact]
        public void ABidChange_FindsTheKeywordByItsNames_AndSendsOnlyTheNewPrice()
        {
            // The queued answers let the names resolve campaign to unit to keyword.
            // getKeywordByKeywordId then gives price 1.25 and status 44, which GetKeywordBid must
            // report as 搜索无效.
            engine.Answer("getAccountInfo", AccountInfo);
            engine.Answer("getAllCampaign", "<campaignTypes xmlns=\"\"><campaignId>2</campaignId><campaignName>计划二</campaignName></campaignTypes>");
            engine.Answer("getAdgroupByCampaignId", "<campaignAdgroups xmlns=\"\"><campaignId>2</campaignId><adgroupTypes><adgroupId>20</adgroupId><campaignId>2</campaignId><adgroupName>单元A</adgroupName></adgroupTypes></campaignAdgroups>");
            engine.Answer("getKeywordByAdgroupId", "<groupKeywords xmlns=\"\"><adgroupId>20</adgroupId><keywordTypes><keywordId>200</keywordId><adgroupId>20</adgroupId><keyword>鲜花</keyword><price>0.8</price></keywordTypes></groupKeywords>");
            engine.Answer("getKeywordByKeywordId", "<keywordTypes xmlns=\"\"><keywordId>200</keywordId><adgroupId>20</adgroupId><keyword>鲜花</keyword><price>1.25</price><status>44</status></keywordTypes>");
            engine.Answer("updateKeyword", "<keywordTypes xmlns=\"\"><keywordId>200</keywordId><price>1.25</price></keywordTypes>");
            AGAPI api = AGAPICache.GetAPIPro(1, "Acc1");

            Assert.True(api.SetKeywordBid("计划二", "单元A", "鲜花", 1.25));
            double bid;
            string status;
            api.GetKeywordBid("计划二", "单元A", "鲜花", out bid, out status);

            Assert.Equal(1.25, bid);
            Assert.Equal("搜索无效", status);
            // Single requires exactly one update request. It must carry the keyword id and the new
            // price, but neither the keyword text nor a match type.
            string update = engine.Requests.Single(r => r.Contains("updateKeywordRequest"));
            Assert.Contains(">200</keywordId>", update);
            Assert.Contains(">1.25</price>", update);
            Assert.DoesNotContain("鲜花", update);
            Assert.DoesNotContain("matchType", update);
        }
    }
}
