using System;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;

namespace CrawlerLibrary.Common
{
    public class CrawlerFactory
    {
        /// <summary>
        /// The crawler of an engine's result pages. Google pages are not read: it throws.
        /// </summary>
        public static ICrawler CreateCralwer(SE_TYPE seType)
        {
            switch (seType)
            {
                case SE_TYPE.BAIDU:
                    return new BaiduCrawler();
                case SE_TYPE.SOUGOU:
                    return new SogouCrawler();
                case SE_TYPE.BAIDU_MOBILE:
                    return new BaiduMobileCrawler();
                case SE_TYPE.SOUGOU_MOBILE:
                    return new SogouMobileCrawler();
            }
            throw new NotSupportedException(string.Format("没有{0}的抓取器", seType));
        }
    }
}
