using System;
using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Baidu mobile result pages (/s?word=keyword&amp;pn=offset): in div#results the ads are the
    /// divs of class ec_wise_ad, at the top before the first natural result (class c-result) or at
    /// the bottom after it.
    /// </summary>
    public class BaiduMobileCrawler : BaseCrawler
    {
        private const string Ads = "//div[@id='results']/div[contains(@class,'ec_wise_ad')]";
        private const string AfterResult = "preceding-sibling::div[contains(@class,'c-result') and not(contains(@class,'ec_wise_ad'))]";

        protected override string GetUrl(Keyword kw, int page)
        {
            return string.Format("{0}/s?word={1}&pn={2}", AppSetting("BaiduMobileSearchHost", "http://127.0.0.1:18090/m.baidu.com"),
                Uri.EscapeDataString(kw.KwName), (page - 1) * 10);
        }

        protected override string UserAgent
        {
            get { return "Mozilla/5.0 (iPhone; CPU iPhone OS 8_0 like Mac OS X) AppleWebKit/600.1.4 (KHTML, like Gecko) Mobile/12A365"; }
        }

        protected override string ResultPageXPath
        {
            get { return "//div[@id='results']"; }
        }

        protected override string LeftAdsXPath
        {
            get { return Ads + "[not(" + AfterResult + ")]"; }
        }

        protected override string OrganicXPath
        {
            get { return "//div[@id='results']/div[contains(@class,'c-result') and not(contains(@class,'ec_wise_ad'))]"; }
        }

        protected override string RightAdsXPath
        {
            get { return Ads + "[" + AfterResult + "]"; }
        }
    }
}
