using ISogouRankCrawler.entity;
using System.Collections.Generic;

namespace ISogouRankCrawler
{
    /// <summary>
    /// Implementations must assign SetKeywordPrice's out msg on every return path, success or
    /// failure, as C# requires.
    /// </summary>
    public interface ISogouRankClient
    {
        /// <summary>
        /// The cookie is passed as one raw string, and its format is left to the implementation.
        /// </summary>
        void SetCookie(string cookie);
        /// <summary>
        /// 是否已登录状态
        /// </summary>
        /// <returns></returns>
        bool IsLogined();
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        bool Login(string username, string password, string code);
        /// <summary>
        /// 获取页面预览
        /// </summary>
        /// <param name="adkey">广告关键词</param>
        /// <param name="region">地域</param>
        /// <param name="page">当前页码</param>
        /// <param name="device">设备 1为pc 2为移动</param>
        /// <returns></returns>
        PreviewResult GetPreview(string adkey, string region,int page, int device);
        /// <summary>
        /// 获取关键词列表
        /// </summary>
        /// <param name="grpId">单元ID</param>
        /// <param name="searchkey">广告关键词</param>
        /// <param name="keyMatchType">1精确匹配 2广泛匹配</param>
        /// <returns></returns>
        List<KwInfo> GetKwInfo(long grpId, string searchkey, int keyMatchType);
        /// <summary>
        /// 设置关键词出价
        /// </summary>
        /// <param name="kwId">关键词id</param>
        /// <param name="price">出价</param>
        /// <param name="msg">返回提示消息</param>
        /// <returns></returns>
        KwInfo SetKeywordPrice(long kwId, double price,out string msg);
        string GetCode();
        List<string> GetDomains();
        /// <summary>
        /// The version is a float, so exact equality checks can fail: 1.1 isn't stored exactly.
        /// </summary>
        float GetVersion();
    }
}
