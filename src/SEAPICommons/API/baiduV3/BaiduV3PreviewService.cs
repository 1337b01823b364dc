/*
 * Builds a RankService proxy carrying the account's credentials, makes one getPreview call, and
 * copies the answer's header (status, desc, quotas, failures) and each keyword's preview data into
 * a ResHeader_preview.
 */
using System;
using BaiduAPIV3.RankServiceV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;

namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// The live result pages of keywords, from Baidu's RankService (getPreview). An exception of
    /// the call is passed on to the caller.
    /// </summary>
    public class BaiduV3PreviewService : BaseService
    {
        public BaiduV3PreviewService(SEAuthHeader header)
            : base(header)
        {
        }

        public ResHeader_preview GetPreview(string[] keyWords, int device, int region, int page, int display, int enableSeo)
        {
            RankService proxy = new RankService();
            // Only username, password and token come from the header; clientId is always sent as
            // an empty string.
            proxy.AuthHeaderValue = new AuthHeader { username = header.User, password = header.Password, token = header.Token, clientId = string.Empty };
            PreviewInfo[] infos = proxy.getPreview(keyWords, device, region, page, display, enableSeo);
            ResHeader_preview result = new ResHeader_preview();
            ResHeader res = proxy.ResHeaderValue;
            // When the answer carries no ResHeader, the result keeps its default Status, Desc and
            // quotas.
            if (res != null)
            {
                result.Status = res.status;
                result.Desc = res.desc;
                result.Quota = res.quota;
                result.Rquota = res.rquota;
                // Failures stays unset unless at least one failure came back.
                if (res.failures != null && res.failures.Length > 0)
                    result.Failures = Array.ConvertAll(res.failures, f => new Failure_preview { Code = f.code, Message = f.message, Position = f.position, Content = f.content });
            }
            if (infos != null)
                result.Infos = Array.ConvertAll(infos, i => new Info_preview { Keyword = i.keyword, Data = i.data });
            return result;
        }
    }
}
