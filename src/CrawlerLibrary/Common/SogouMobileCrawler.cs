using System;
using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Sogou mobile result pages (/web/searchList.jsp?keyword=keyword&amp;p=n): in div.results the
    /// ads are the divs of class ad_result, at the top before the first natural result (class
    /// vrResult) or at the bottom after it.
    /// </summary>
    public class SogouMobileCrawler : BaseCrawler
    {
        private const string Ads = "//div[@class='results']/div[contains(@class,'ad_result')]";
        private const string AfterResult = "preceding-sibling::div[contains(@class,'vrResult')]";

        protected override string GetUrl(Keyword kw, int page)
        {
            return string.Format("{0}/web/searchList.jsp?keyword={1}&p={2}", AppSetting("SogouMobileSearchHost", "http://127.0.0.1:18090/wap.sogou.com"),
                Uri.EscapeDataString(kw.KwName), page);
        }

        protected override string UserAgent
        {
            get { return "Mozilla/5.0 (iPhone; CPU iPhone OS 8_0 like Mac OS X) AppleWebKit/600.1.4 (KHTML, like Gecko) Mobile/12A365"; }
        }

        protected override string ResultPageXPath
        {
            get { return "//div[@class='results']"; }
        }

        protected override string LeftAdsXPath
        {
            get { return Ads + "[not(" + AfterResult + ")]"; }
        }

        protected override string OrganicXPath
        {
            get { return "//div[@class='results']/div[contains(@class,'vrResult')]"; }
        }

        protected override string RightAdsXPath
        {
            get { return Ads + "[" + AfterResult + "]"; }
        }
    }
}
