using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IServerCrawler
{
    /// <summary>
    /// Contract the host app uses to drive one browser-backed crawler: login and bidding state,
    /// window hosting, and the keyword queue and its results.
    /// </summary>
    public interface IWebClient
    {
        void SetBiddingState(bool isBid);
        bool GetBiddingState();
        void SetAutoLoginMode(bool bMode);
        bool GetAutoLoginMode();
        // 判断服务器是否已经登陆
        bool isServerLogined();
        // 判断爬虫成功与否
        bool isReadyForCrawler();

        /// <summary>
        /// Credentials can be given together here, or one at a time through SetUserName and
        /// SetPassWord.
        /// </summary>
        void SetAccountInfo(BdAccountInfo acc);
        

        void ParentForm(Form parentFrm);
        void SetWebFormHint(string hint);
        void SetWebFormParent(Control cParent);
        /// <summary>
        /// The browser window can be parented, shown or hidden, and given an opacity.
        /// </summary>
        void SetWebFormOpacity(double opa);
        void SetUserName(String user);
        void SetPassWord(String passwd);
        void SetVisible(Boolean isVisible);
        void SetNeedFresh(bool needFresh);
        Boolean IsVisible();
        void MoveWebBrowserToNewForm();
        void BackWebBrowserParentForm();

        Dictionary<int, string> GetGrabAreaDic();
        Dictionary<int, List<int>> GetGrabAreaMapping();

        //Add some methods for crawler from http://www.baidu.com/s?wd=[keyword}&rn=50 and cache the html doc to the collection
        Boolean Start();
        //stop the crawler send request and shut down the web.
        Boolean Stop();
        //add one keyword to the keyword list.
        void AddKeywordToKeywordRqList(GrabWordRq kwd);

        //Deprecated 不推荐使用. 后续版本删除. 此方法比较适合批量抓取,边抓边入库的方式.
        //GetHtmlResult may appear some bugs while crawling too many pages.
        GrabWordResp GetHtmlResult(GrabWordRq rq);

        //get the searching reuslt of the keyword, call this function after AddKewordToKeywordRqList and (Not necessary) crawler stoped.
        GrabWordResp GetKeywordRstFromKeywordResult(string kwd);
        //remove one keyword from keyword result.
        void RemoveKeywordRstFromKeywordResult(string kwd);
        float GetVersion();
    }
}
