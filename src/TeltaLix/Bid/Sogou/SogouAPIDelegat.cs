/*
 * Declares callback shapes for Sogou crawling, one taking a rank client and returning a bool.
 */
using ISogouRankCrawler;
namespace TeltaLix.Bid.Sogou
{
    #region Delegates

    public delegate bool SogouCrawlEvent(ISogouRankClient client);
    public delegate void SogouCrawlEvent2();
    public delegate void SogouCrawlEvent3(bool forbidded);

    #endregion
}
