/*
 * Feeds fixed JSON to JsonParser and checks the KwInfo fields it fills. One test reads a keyword
 * list from a "data" array; the others read a price-change answer, accepted with flag "0" or
 * refused with flag "1".
 */
using System.Collections.Generic;
using ISogouRankCrawler.entity;
using RankCrawlerLibrary.sogou;
using Xunit;

namespace Tests.RankCrawlerLibrary
{
    /// <summary>
    /// The answers of the Sogou back office's keyword list and price change, as SogouServerCrawler
    /// reads them (GetKwInfo, SetKeywordPrice).
    /// </summary>
    public class JsonParserTests
    {
        [Fact]
        public void TheKeywordsOfAUnitAreReadFromTheBackOfficeList()
        {
            // Prices given as strings are read as doubles, and the nested "extra" object does not
            // disturb parsing. The second item lacks plan, unit and status fields, so only its id,
            // name and price are checked.
            List<KwInfo> list = new JsonParser().ParseKeywordJosn(
                "{\"total\":2,\"data\":[{\"cpcPlanId\":11,\"cpcgrpid\":22,\"cpcid\":33,\"key\":\"鲜花\",\"showprice\":\"1.50\","
                + "\"showstatus\":\"有效\",\"extra\":{\"id\":\"x\"},\"showonlinestatus\":\"在线\"},{\"cpcid\":34,\"key\":\"花店\",\"showprice\":\"0.8\"}]}");

            Assert.Equal(2, list.Count);
            Assert.Equal(new object[] { 11L, 22L, 33L, "鲜花", 1.5, "有效", "在线" },
                new object[] { list[0].Planid, list[0].Grpid, list[0].Kwid, list[0].Name, list[0].Price, list[0].Status, list[0].Showonlinestatus });
            Assert.Equal(new object[] { 34L, "花店", 0.8 }, new object[] { list[1].Kwid, list[1].Name, list[1].Price });
        }

        [Fact]
        public void APriceChangeGivesTheKeywordAsChanged()
        {
            string msg;
            // The data array is read by position as id, status, price and online status; the
            // trailing empty string is not checked. On success msg stays null.
            KwInfo kw = new JsonParser().ParseModifypriceInfo("{\"flag\":\"0\",\"data\":[\"33\",\"2\",\"1.80\",\"在线\",\"\"]}", out msg);

            Assert.Equal(new object[] { 33L, "2", 1.8, "在线" }, new object[] { kw.Kwid, kw.Status, kw.Price, kw.Showonlinestatus });
            Assert.Null(msg);
        }

        [Fact]
        public void ARefusedPriceChangeGivesTheReasons()
        {
            string msg;
            // A refusal gives no KwInfo, and msg holds the "msg" array joined with commas.
            Assert.Null(new JsonParser().ParseModifypriceInfo("{\"flag\":\"1\",\"msg\":[\"出价低于最低价\",\"账户余额不足\"]}", out msg));
            Assert.Equal("出价低于最低价,账户余额不足", msg);
        }
    }
}
