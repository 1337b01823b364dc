using System;
using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Baidu result pages (/s?wd=keyword&amp;pn=offset, ten results a page): in div#content_left
    /// the ads are the divs whose id is a number from 3000 and the natural results the divs of
    /// class result; the right column's ads are the divs in div#content_right whose id is a number
    /// from 4000.
    /// </summary>
    public class BaiduCrawler : BaseCrawler
    {
        protected override string GetUrl(Keyword kw, int page)
        {
            return string.Format("{0}/s?wd={1}&pn={2}", AppSetting("BaiduSearchHost", "http://127.0.0.1:18090/www.baidu.com"),
                Uri.EscapeDataString(kw.KwName), (page - 1) * 10);
        }

        protected override string ResultPageXPath
        {
            get { return "//div[@id='content_left']"; }
        }

        protected override string LeftAdsXPath
        {
            get { return "//div[@id='content_left']/div[number(@id) >= 3000]"; }
        }

        protected override string OrganicXPath
        {
            get { return "//div[@id='content_left']/div[contains(@class,'result') and not(number(@id) >= 3000)]"; }
        }

        protected override string RightAdsXPath
        {
            get { return "//div[@id='content_right']//div[number(@id) >= 4000]"; }
        }
    }
}
