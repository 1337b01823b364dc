using System.Collections.Generic;
using NorraTor.DDL;
using NorraTor.Entity;
using SEAPICommons.common;

namespace NorraTor.RENTETIX
{
    /// <summary>
    /// The API of one engine account as AGAPICache hands it out: the account's header, its client
    /// (clService) and what the engine told about the account. The calls can go out under the
    /// account's own API token or under the token of one of the AG default accounts of the engine
    /// (the proxies): GetNextProxy picks proxy NextProxyIndex, and SetAuthHead then uses its
    /// token, so that a token whose quota is used up can be replaced by the next one.
    /// </summary>
    public class AGAPI
    {
        private SEAuthHeader header = null;
        private ZallaBexInfo proxy = null;
        private BaseService infoService = null;

        /// <summary>The engine (1 Baidu, 3 Sogou, 10 360, 15 Shenma).</summary>
        public int SE { get; private set; }

        public CLService clService { get; private set; }

        /// <summary>The index, in the AG default accounts of the engine, of the next proxy to use.</summary>
        public int NextProxyIndex { get; set; }

        /// <summary>The domains the account may promote.</summary>
        public string[] OpenDomains { get; set; }

        /// <summary>The engine's user id of the account.</summary>
        public long AccLevelUserId { get; set; }

        /// <summary>
        /// Sets the account's header, with the token of the proxy picked last when there is one,
        /// and a new client with it.
        /// </summary>
        public void SetAuthHead(ZallaBexInfo accInfo)
        {
            SE = accInfo.MediaId;
            header = new SEAuthHeader();
            header.Se = accInfo.MediaId;
            header.User = accInfo.Accname;
            header.Password = accInfo.Accpass;
            // The program's developer key, which the 360 login (SetSessionId) asks for, as AG360Utility and Function log in.
            header.AgentUserName = "<AGENT_USER_NAME>";
            header.AgentPassword = "<AGENT_PASSWORD>";
            header.Token = proxy != null ? proxy.Token : accInfo.Token;
            header.DeveloperToken = accInfo.DeveloperToken;
            clService = new CLService(header);
            infoService = new SEServiceFactory().createAPIInfoService(header) as BaseService;
        }

        /// <summary>
        /// Logs in where the engine works with sessions (360: the access token). On failure msg
        /// holds why; engines without sessions leave msg as it is.
        /// </summary>
        public void SetSessionId(ref string msg)
        {
            if (SE != (int)SearchEngine.Qihoo) return;
            if (!new BaseService().GetAccessToken(header))
            {
                msg = "登录失败";
            }
        }

        public SEAccountInfo GetAccountInfo()
        {
            string msg = string.Empty;
            return GetAccountInfo(ref msg);
        }

        /// <summary>The account as the engine has it, or null with msg telling why.</summary>
        public SEAccountInfo GetAccountInfo(ref string msg)
        {
            SEAccountInfo info = clService.GetAccountInfo();
            if (info == null || !string.IsNullOrEmpty(info.Error))
            {
                msg = info != null ? info.Error : "获取账户信息失败";
                return null;
            }
            return info;
        }

        /// <summary>
        /// The AG default account at NextProxyIndex, which SetAuthHead then takes the token of, or
        /// null when there is no account at that index.
        /// </summary>
        public ZallaBexInfo GetNextProxy(ZallaBexInfo accInfo)
        {
            List<ZallaBexInfo> proxies = new DataReader().GetAGDefaultAccount(accInfo.MediaId, 1);
            if (proxies == null || NextProxyIndex < 0 || NextProxyIndex >= proxies.Count)
            {
                return null;
            }
            proxy = proxies[NextProxyIndex];
            return proxy;
        }

        /// <summary>The plan of that name as the engine has it now, or null.</summary>
        public SEPlan GetPlanByName(string planName)
        {
            SEPlan[] plans = clService.GetPlanByName(new string[] { planName });
            return plans != null && plans.Length > 0 ? plans[0] : null;
        }

        /// <summary>
        /// The keyword's bid and state (in Chinese) as the engine has them now; 0 and null when the
        /// keyword is not found.
        /// </summary>
        public void GetKeywordBid(string planName, string unitName, string keyword, out double bid, out string status)
        {
            bid = 0;
            status = null;
            SEKeyword kw = clService.GetKeywordByName(planName, unitName, keyword);
            if (kw == null) return;
            bid = kw.Price;
            status = infoService != null ? infoService.GetKeywordStatus(kw.Status.ToString()) : kw.Status.ToString();
        }

        /// <summary>Sets the keyword's bid; false when it is not found or the engine refuses.</summary>
        public bool SetKeywordBid(string planName, string unitName, string keyword, double price)
        {
            SEKeyword kw = clService.GetKeywordByName(planName, unitName, keyword);
            if (kw == null) return false;
            SEKeyword change = new SEKeyword();
            change.KeywordId = kw.KeywordId;
            change.UnitId = kw.UnitId;
            change.PlanId = kw.PlanId;
            change.Price = price;
            change.PriceSpecified = true;
            OperResult result = clService.UpdateKeyword(new SEKeyword[] { change });
            return result.Code == SEAPICommons.common.Entity.AGSTATUS.SUCCESS;
        }
    }
}
