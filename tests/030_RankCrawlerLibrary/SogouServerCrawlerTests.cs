using System.Collections.Generic;
using ISogouRankCrawler.entity;
using RankCrawlerLibrary.sogou;
using Tests.GarraVia;
using Xunit;

namespace Tests.RankCrawlerLibrary
{
    public class SogouServerCrawlerTests
    {
        [Fact]
        public void TheKeywordsOfAUnitAreReadFromTheBackOfficeList()
        {
            string form = null;
            using (PageServer server = new PageServer((target, body) =>
            {
                form = body;
                return "{\"total\":2,\"data\":[{\"cpcPlanId\":11,\"cpcgrpid\":22,\"cpcid\":33,\"key\":\"鲜花\",\"showprice\":\"1.50\","
                    + "\"showstatus\":\"有效\",\"extra\":{\"id\":\"x\"},\"showonlinestatus\":\"在线\"},{\"cpcid\":34,\"key\":\"花店\",\"showprice\":\"0.8\"}]}";
            }))
            {
                List<KwInfo> list = new SogouServerCrawler().GetKwInfo(22, "鲜花", 1);

                Assert.Equal(new[] { "/xuri.p4p.sogou.com/manage/showkeylist.action" }, server.Requests);
                Assert.Equal("queryDto.queryStatus=-1&queryDto.matchType=1&queryDto.searchInfo=鲜花&queryDto.cpcGrpId=22", form);
                Assert.Equal(2, list.Count);
                Assert.Equal(new object[] { 11L, 22L, 33L, "鲜花", 1.5, "有效", "在线" },
                    new object[] { list[0].Planid, list[0].Grpid, list[0].Kwid, list[0].Name, list[0].Price, list[0].Status, list[0].Showonlinestatus });
                Assert.Equal(new object[] { 34L, "花店", 0.8 }, new object[] { list[1].Kwid, list[1].Name, list[1].Price });
            }
        }

        [Fact]
        public void APriceChangeGivesTheKeywordAsChanged()
        {
            using (PageServer server = new PageServer((target, body) => "{\"flag\":\"0\",\"data\":[\"33\",\"2\",\"1.80\",\"在线\",\"\"]}"))
            {
                string msg;
                KwInfo kw = new SogouServerCrawler().SetKeywordPrice(33, 1.8, out msg);

                Assert.Equal("/xuri.p4p.sogou.com/manage/modikeyprice.action", server.Requests[0]);
                Assert.Equal(new object[] { 33L, "2", 1.8, "在线" }, new object[] { kw.Kwid, kw.Status, kw.Price, kw.Showonlinestatus });
                Assert.Null(msg);
            }
        }

        [Fact]
        public void ARefusedPriceChangeGivesTheReasons()
        {
            using (PageServer server = new PageServer((target, body) => "{\"flag\":\"1\",\"msg\":[\"出价低于最低价\",\"账户余额不足\"]}"))
            {
                string msg;
                Assert.Null(new SogouServerCrawler().SetKeywordPrice(33, 0.1, out msg));
                Assert.Equal("出价低于最低价,账户余额不足", msg);
            }
        }

        [Fact]
        public void APageInsteadOfAnAnswerGivesItsTitle()
        {
            using (PageServer server = new PageServer((target, body) => "<html><head><title>请重新登录</title></head><body></body></html>"))
            {
                string msg;
                Assert.Null(new SogouServerCrawler().SetKeywordPrice(33, 1.8, out msg));
                Assert.Equal("请重新登录", msg);
            }
        }
    }
}
