using System;
using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Sogou result pages (/web?query=keyword&amp;page=n): the top ads are the li of
    /// div#promotion_adv_container, the natural results the divs of div.results, the right
    /// column's ads the li of div#right.
    /// </summary>
    public class SogouCrawler : BaseCrawler
    {
        protected override string GetUrl(Keyword kw, int page)
        {
            return string.Format("{0}/web?query={1}&page={2}", AppSetting("SogouSearchHost", "http://127.0.0.1:18090/www.sogou.com"),
                Uri.EscapeDataString(kw.KwName), page);
        }

        protected override string ResultPageXPath
        {
            get { return "//div[@class='results']"; }
        }

        protected override string LeftAdsXPath
        {
            get { return "//div[@id='promotion_adv_container']//li"; }
        }

        protected override string OrganicXPath
        {
            get { return "//div[@class='results']/div"; }
        }

        protected override string RightAdsXPath
        {
            get { return "//div[@id='right']//li"; }
        }
    }
}
