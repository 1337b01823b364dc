using CrawlerLibrary.Entity;

namespace CrawlerLibrary.Interface
{
    /// <summary>
    /// Fetches a search engine's result page for a keyword and reads its ads and natural results.
    /// </summary>
    public interface ICrawler
    {
        /// <summary>
        /// The first result page.
        /// </summary>
        string Crawl(Keyword kw);

        /// <summary>
        /// Result page number page, counted from 1.
        /// </summary>
        string Crawl(Keyword kw, int page);

        /// <summary>
        /// As Crawl, sending and keeping the cookies the engine set on earlier pages.
        /// </summary>
        string CrawlWithCookie(Keyword kw, int page);

        KeywordResult Parse(string html);
    }
}
