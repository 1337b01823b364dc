using System.Windows.Forms;
using BaiduServerCrawler.Entity;

namespace BaiduServerCrawler.Interface
{
    /// <summary>
    /// Logs in to the Baidu promotion back office and previews keywords there.
    /// </summary>
    public interface IBaiduServerCrawler
    {
        /// <summary>
        /// The window the crawler's own windows belong to.
        /// </summary>
        void SetWindowOwner(IWin32Window owner);

        LoginResp Login(string userName, string password);

        CrawlWordResp CrawlWord(CrawlWordReq req);
    }
}
