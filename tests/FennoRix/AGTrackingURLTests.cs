/*
 * Checks how AGTrackingURL appends tracking parameters to keyword and creative URLs under
 * different EncodeOption settings. NewKeyword builds one fixed keyword, cid 8 and accid 12, with
 * its plan, unit and word in Des1 to Des3. This lets each expected URL be written out in full. The
 * tests cover appending only once, the Normal and Global run modes, and creatives without a URL or
 * an option.
 */
using FennoRix.Entity;
using FennoRix.Operation;
using Xunit;

namespace Tests.FennoRix
{
    public class AGTrackingURLTests
    {
        /// <summary>
        /// The braced placeholders are expected in the output exactly as written, with no
        /// substitution.
        /// </summary>
        private const string BaiduPPC = "src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}";

        private static Keyword NewKeyword(string url)
        {
            Keyword kw = new Keyword();
            kw.Cid = 8;
            kw.Accid = 12;
            kw.Des1 = "plan1";
            kw.Des2 = "unit1";
            kw.Des3 = "flowers";
            kw.MatchType = Keyword.GetMatchType("exact");
            kw.Url = url;
            return kw;
        }

        [Fact]
        public void KeywordUrlGetsTheMediaStringAndAGKeywordIdOnceOnly()
        {
            // As TrackingURLController.GetEncodeOption does for click mode 2.
            EncodeOption op = new EncodeOption();
            op.RunMode = OprMode.Normal;
            op.UseBaiduPPC = true;
            op.BaiduPPC = BaiduPPC;
            op.UseAGKWID = true;

            // The new parameters follow the URL's own x=1, joined with &.
            string url = AGTrackingURL.EncodeTrackingURL(NewKeyword("http://www.flower.example/a.html?x=1"), op);

            // ag_kwid is the Tid: cid_accid_Ukey, the Ukey accid_plan_unit_keyword_matchtype.
            Assert.Equal("http://www.flower.example/a.html?x=1&" + BaiduPPC + "&ag_kwid=8_12_12_plan1_unit1_flowers_1", url);
            // An encoded URL stays as it is, so the keyword counts as already set.
            Assert.Equal(url, AGTrackingURL.EncodeTrackingURL(NewKeyword(url), op));
        }

        [Fact]
        public void NormalKeepsTheValuesAUrlHasAndGlobalReplacesThem()
        {
            EncodeOption op = new EncodeOption();
            op.UseGA = true;
            op.GAParams = new GAParams();
            op.GAParams.UTM_Source = "baidu";
            op.GAParams.UTM_Medium = "cpc";
            Keyword kw = NewKeyword("http://www.flower.example/?utm_source=old");

            op.RunMode = OprMode.Normal;
            // Normal keeps the URL's own utm_source and adds only the missing utm_medium.
            Assert.Equal("http://www.flower.example/?utm_source=old&utm_medium=cpc", AGTrackingURL.EncodeTrackingURL(kw, op));

            op.RunMode = OprMode.Global;
            // The overload taking a media id also records it on the option, which holds 10
            // afterwards.
            Assert.Equal("http://www.flower.example/?utm_source=baidu&utm_medium=cpc", AGTrackingURL.EncodeTrackingURL(10, kw, op));
            Assert.Equal(10, op.MediaId);
        }

        [Fact]
        public void CreativeWithoutUrlOrOptionIsLeftAlone()
        {
            MIdea idea = new MIdea();
            idea.Url = "http://www.flower.example/";

            // DataInfo.GetAllIdea passes no option until a creative with a URL comes by.
            Assert.Equal("http://www.flower.example/", AGTrackingURL.EncodeCreativeTrackingURL(idea, null));
            // With only Url set, the mobile variant returns an empty string even though an option
            // is given.
            Assert.Equal(string.Empty, AGTrackingURL.EncodeCreativeWithMobileTrackingURL(idea, new EncodeOption { UseBaiduPPC = true, BaiduPPC = BaiduPPC }));
        }
    }
}
