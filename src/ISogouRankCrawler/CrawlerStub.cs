/*
 * Declares an empty public class with no fields or methods.
 */
using ISogouRankCrawler.entity;
namespace ISogouRankCrawler
{
    public class CrawlerStub
    {
    }
}
