/*
 * Tests how Baidu result pages are parsed into ranks and summarised per domain. Small helpers
 * build desktop pages with a left column of ads and natural results and a right column of ads.
 * Some pages are served by PageServer to the back-office crawler or to a local crawl, and others
 * go straight to CrawlerTool. The tests then check each item's positions, the keyword's status,
 * and the strings RankAnalysisTool builds. They also cover mobile pages, blocked or empty pages, a
 * retry after a block, and an expired back-office session.
 */
using System.Collections.Generic;
using BaiduServerCrawler.Entity;
using GarraVia;
using GarraVia.Entity;
using Xunit;

namespace Tests.GarraVia
{
    public class RankCrawlTests
    {
        /// <summary>
        /// Items parsed from content_right come out with IsLeft false.
        /// </summary>
        private static string BaiduPage(string left, string right)
        {
            return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>"
                + "<div id=\"content_left\">" + left + "</div><div id=\"content_right\">" + right + "</div></body></html>";
        }

        private static string Ad(int id, string title, string url)
        {
            return "<div id=\"" + id + "\"><h3><a href=\"http://www.baidu.com/baidu.php?url=a\">" + title + "</a></h3>"
                + "<div class=\"ec_desc\">低价 <em>鲜花</em> 速递</div><span class=\"ec_url\">" + url + " 2015-06</span></div>";
        }

        private static string Natural(int id, string title, string url)
        {
            return "<div class=\"result c-container\" id=\"" + id + "\"><h3 class=\"t\"><a href=\"http://www.baidu.com/link?url=b\">"
                + title + "</a></h3><div class=\"c-abstract\">摘要</div><a class=\"c-showurl\">" + url + "</a></div>";
        }

        private static KeywordRecord Record()
        {
            // Inside namespace Tests.GarraVia, a bare GarraVia would resolve to Tests.GarraVia, so
            // global:: is needed.
            global::GarraVia.Common.Settings.GetInstance().BasePath = System.IO.Path.GetTempPath();
            KeywordRecord kr = new KeywordRecord();
            kr.Keyword = "鲜花";
            kr.PageCount = 1;
            kr.Agent = Agent.LOCAL;
            return kr;
        }

        /// <summary>
        /// Two left ads, two natural results and one right ad, numbered 1 to 5 in that order by
        /// Position.
        /// </summary>
        private static readonly string PageWithAds = BaiduPage(
            Ad(3001, "<em>鲜花</em>速递", "www.a.com/flower") + Ad(3002, "订<em>鲜花</em>", "shop.b.com")
            + Natural(1, "鲜花网", "www.c.com/") + Natural(2, "<em>鲜花</em>大全", "www.b.com/list..."),
            Ad(4001, "花店", "www.d.com"));

        [Fact]
        public void TheBackOfficePreviewOfAKeywordGivesItsAdAndNaturalRanks()
        {
            // Login gets status 0. Every other path gets the page as data.html, escaped into a
            // JSON string by JsonConvert.ToString.
            using (PageServer server = new PageServer((target, form) =>
                target.EndsWith("/login") ? "{\"status\":0,\"message\":\"\"}"
                : "{\"status\":0,\"message\":\"\",\"data\":{\"html\":" + Newtonsoft.Json.JsonConvert.ToString(PageWithAds) + "}}"))
            {
                global::BaiduServerCrawler.BaiduServerCrawler crawler = new global::BaiduServerCrawler.BaiduServerCrawler();
                Assert.False(crawler.Login("acc", "pwd").Failed);
                CrawlWordResp resp = crawler.CrawlWord(new CrawlWordReq("鲜花", 1, false));
                Assert.True(resp.ErrorCode == 0, resp.ErrorMessage);
                // The recorded targets start with the engine's host as their first path segment,
                // followed by its path.
                Assert.Equal(new[] { "/fengchao.baidu.com/nirvana/login", "/fengchao.baidu.com/nirvana/preview" }, server.Requests);

                KeywordRecord kr = Record();
                PageRecord page = CrawlerTool.GetPageRecord(kr, 1, resp.Html, 0, false);

                Assert.Equal(PageRecord.Status.Done, page.StatusInfo);
                Assert.Equal(MonitorStatus.DONE, kr.Status);
                RecordItem[] items = page.RecordItems;
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { items[0].Position, items[1].Position, items[2].Position, items[3].Position, items[4].Position });
                // SemPos counts ads across both columns (left 1, 2, then right 3), and Seopos
                // counts natural results only; -1 marks an item of the other kind.
                Assert.Equal(new[] { 1, 2, -1, -1, 3 }, new[] { items[0].SemPos, items[1].SemPos, items[2].SemPos, items[3].SemPos, items[4].SemPos });
                Assert.Equal(new[] { -1, -1, 1, 2, -1 }, new[] { items[0].Seopos, items[1].Seopos, items[2].Seopos, items[3].Seopos, items[4].Seopos });
                Assert.False(items[4].IsLeft);
                Assert.Equal("www.a.com/flower", items[0].Url);
                Assert.Equal("www.b.com/list", items[3].Url);
                Assert.Equal("鲜花速递", items[0].Title);
                Assert.Equal(new List<string> { "鲜花" }, items[0].RedWords);

                Assert.Equal(2, RankAnalysisTool.GetLeftSemCnt(page));
                Assert.Equal(3, RankAnalysisTool.GetTotalSemCnt(page));
                Dictionary<int, PageRecord> pages = new Dictionary<int, PageRecord> { { 1, page } };
                Assert.Equal("www.a.com/flower", RankAnalysisTool.getLeft1stSEMURL(pages, 1));
                Assert.Equal("www.d.com", RankAnalysisTool.getRight1stSEMURL(pages, 1));
                Assert.Equal("www.c.com/", RankAnalysisTool.get1stSEOURL(pages, 1));
                // b.com has the second left ad and the second natural result; d.com the first right ad.
                Assert.True(RankAnalysisTool.PageBelongDomainYn(page, "b.com"));
                Assert.Equal(2, RankAnalysisTool.get1stSemDomainRecordItem("b.com", page).SemPos);
                // The format is a space, the page number, 页, then 左 or 右 with the rank inside that
                // column: d.com's ad has SemPos 3 but reads 右1. The natural form uses Seopos
                // without a side.
                Assert.Equal(" 1页左2", RankAnalysisTool.getDomainSEMRankInfo_string(pages, 1, "b.com"));
                Assert.Equal(" 1页2", RankAnalysisTool.getDomainSEORankInfo_string(pages, 1, "b.com"));
                Assert.Equal(" 1页右1", RankAnalysisTool.getDomainSEMRankInfo_string(pages, 1, "d.com"));
            }
        }

        [Fact]
        public void APageWithoutAdsHasOnlyNaturalRanks()
        {
            KeywordRecord kr = Record();
            // The analysis reads pages from PageRecordInfoDic by page number, so the page is
            // stored under 1.
            kr.PageRecordInfoDic.Add(1, CrawlerTool.GetPageRecord(kr, 1, BaiduPage(Natural(1, "鲜花网", "www.c.com/") + Natural(2, "花", "m.c.com/x"), ""), 0, false));
            PageRecord page = kr.PageRecordInfoDic[1];

            Assert.Equal(2, page.RecordItems.Length);
            Assert.Equal(0, RankAnalysisTool.GetTotalSemCnt(page));
            // "无" is returned when the page has no ad.
            Assert.Equal("无", RankAnalysisTool.getLeft1stSEMURL(kr.PageRecordInfoDic, 1));
            Assert.Equal("无", RankAnalysisTool.getDomainSEMRankInfo_string(kr.PageRecordInfoDic, 1, "c.com"));
            // A natural rank is no ad of the domain, but it counts as its natural results.
            Assert.False(RankAnalysisTool.PageBelongDomainYn(page, "c.com"));
            Assert.True(RankAnalysisTool.HaveDomainSeoYn(kr, 1, "c.com"));
            Assert.Equal(2, RankAnalysisTool.GetDomainSeoCnt(kr, 1, "c.com"));
            // Page 2 was never crawled, so the count is 0.
            Assert.Equal(0, RankAnalysisTool.GetDomainSeoCnt(kr, 2, "c.com"));
        }

        [Fact]
        public void ASubdomainCountsForItsMainDomain()
        {
            Assert.True(RankAnalysisTool.BelongDomainYn("shop.b.com", "www.b.com/list"));
            Assert.True(RankAnalysisTool.BelongDomainYn("b.com", "WWW.B.COM"));
            Assert.False(RankAnalysisTool.BelongDomainYn("b.com", "www.ab.com"));
            // With the third argument true, the same pair that matched above no longer does.
            Assert.False(RankAnalysisTool.BelongDomainYn("b.com", "WWW.B.COM", true));
        }

        [Fact]
        public void AMobilePageHasItsAdsAtTheTopAndAtTheBottom()
        {
            // Two ec_wise_ad blocks, one before and one after the natural result: the first is
            // expected as IsLeft with SemPos 1, the second as not IsLeft with SemPos 2.
            string html = "<html><body><div id=\"results\">"
                + "<div class=\"ec_wise_ad\"><a href=\"http://m.baidu.com/x\">花店</a><span class=\"c-showurl\">m.a.com</span></div>"
                + "<div class=\"c-result\"><h3>鲜花</h3><span class=\"c-showurl\">m.c.com</span></div>"
                + "<div class=\"ec_wise_ad\"><a href=\"http://m.baidu.com/y\">订花</a><span class=\"c-showurl\">m.b.com</span></div>"
                + "</div></body></html>";
            PageRecord page = CrawlerTool.GetMobilePageRecord(Record(), 1, html, 0, false);

            RecordItem[] items = page.RecordItems;
            Assert.Equal(new[] { "m.a.com", "m.c.com", "m.b.com" }, new[] { items[0].Url, items[1].Url, items[2].Url });
            Assert.True(items[0].IsLeft && items[0].SemPos == 1);
            Assert.True(!items[2].IsLeft && items[2].SemPos == 2);
            Assert.Equal(1, items[1].Seopos);

            // A page that is no result page fails the keyword instead of finishing it.
            KeywordRecord kr = Record();
            // The page has no result list, so the keyword fails.
            CrawlerTool.GetMobilePageRecord(kr, 1, "<html><body>请稍后再试</body></html>", 0, false);
            Assert.Equal(MonitorStatus.FAIL, kr.Status);
        }

        [Fact]
        public void ALocalCrawlThatIsBlockedIsTriedAgain()
        {
            int asked = 0;
            using (PageServer server = new PageServer((target, form) =>
                ++asked == 1 ? "<html><body>您的访问出错了</body></html>" : BaiduPage(Natural(1, "鲜花网", "www.c.com/"), "")))
            {
                // SleepTime is static, so zeroing it here carries over to later tests in the same
                // process.
                CrawlerTool.SleepTime = 0;
                KeywordRecord kr = Record();
                PageRecord page = CrawlerTool.GetPageRecord(kr, 1, MonitorType.RankMonitor, false, true);

                // Page 1 is requested with pn=0. The first answer is the blocked page and the
                // second is a result page, so exactly two identical requests are expected.
                Assert.Equal(new[] { "/www.baidu.com/s?wd=鲜花&pn=0", "/www.baidu.com/s?wd=鲜花&pn=0" }, server.Requests);
                Assert.Equal(PageRecord.Status.Done, page.StatusInfo);
                Assert.Equal(1, page.RecordItems[0].Seopos);
            }
        }

        [Fact]
        public void ABlockedLocalCrawlFailsTheKeyword()
        {
            using (PageServer server = new PageServer((target, form) => "<html><body>请输入验证码</body></html>"))
            {
                KeywordRecord kr = Record();
                // Every answer here is the verification page, so the keyword fails, SealedError
                // appears in the description and no items are parsed.
                PageRecord page = CrawlerTool.GetPageRecordV2(kr, 1, MonitorType.RankMonitor, false);

                Assert.Equal(MonitorStatus.FAIL, kr.Status);
                Assert.True(page.Description.Contains(PageRecord.SealedError), page.Description);
                Assert.Null(page.RecordItems);
            }
        }

        [Fact]
        public void AnEmptyPreviewFailsTheKeyword()
        {
            KeywordRecord kr = Record();
            // A null page fails the keyword with HtmlNullError as the whole description.
            PageRecord page = CrawlerTool.GetPageRecord(kr, 1, null, 0, false);

            Assert.Equal(MonitorStatus.FAIL, kr.Status);
            Assert.Equal(PageRecord.HtmlNullError, page.Description);
        }

        [Fact]
        public void AnExpiredBackOfficeSessionIsNoLongerLoggedIn()
        {
            // Login succeeds, but every preview answers status -5. The code and message are passed
            // through, Html is null, and the crawler then counts as logged out.
            using (PageServer server = new PageServer((target, form) =>
                target.EndsWith("/login") ? "{\"status\":0,\"message\":\"\"}" : "{\"status\":-5,\"message\":\"请重新登录\"}"))
            {
                global::BaiduServerCrawler.BaiduServerCrawler crawler = new global::BaiduServerCrawler.BaiduServerCrawler();
                crawler.Login("acc", "pwd");
                Assert.True(crawler.isServerLogined());

                CrawlWordResp resp = crawler.CrawlWord(new CrawlWordReq("鲜花", 0, true));

                Assert.Equal(-5, resp.ErrorCode);
                Assert.Equal("请重新登录", resp.ErrorMessage);
                Assert.Null(resp.Html);
                Assert.False(crawler.isServerLogined());
            }
        }
    }
}
