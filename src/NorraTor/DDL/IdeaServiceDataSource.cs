/*
 * Wraps the idea web service for the current user. GetInstance builds a proxy with the account's
 * SOAP auth header, and the public methods map between the service's Idea type and the local
 * AGDescription. The mapping shifts description fields by two positions in both directions, so
 * service Des1 is local Des3, and Src3 comes back as Ukey. Errors are logged and reported as null,
 * and GetErrorMessage only formats the service's error list for the debug log.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using System.Configuration;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.DDL.ideaService;

namespace NorraTor.DDL
{
    /// <summary>
    /// 创意数据源
    /// </summary>
    class IdeaServiceDataSource
    {
        #region 对外接口  GetIdea()

        /// <summary>
        /// 利用accid和pid、unitid获取创意信息
        /// </summary>
        /// <returns>AGIdea数组</returns>
        public AGDescription[] GetIdea(int accid, string plan, string group)
        {
            try
            {
                IdeaService proxy = this.GetInstance();
                // A null proxy or a null response throws here and ends in the catch with a null
                // result.
                IdeaListResponse response = proxy.GetIdeaByUnitId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan, group);
                CLLog.Debug("[IdeaServiceDataSource.GetIdea] - RetCode=" + response.status + ", ErrorMessage=" + this.GetErrorMessage(response.errors));

                // Status 1000 is the only success value checked, and any other status returns
                // null. The result keeps the service's order and length, one AGDescription per
                // Idea.
                if (response.status == 1000)
                {
                    int length = response.value.Length;
                    AGDescription[] retAGIdea = new AGDescription[length];

                    for (int i = 0; i < length; i++)
                    {
                        AGDescription agIdea = this.transGetIdeaData(response.value[i]);
                        retAGIdea[i] = agIdea;
                    }

                    return retAGIdea;
                }

            }
            catch (Exception e)
            {
                CLLog.Error("执行GetIdea()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// 返回AGDescription对象
        /// </summary>
        /// <returns>AGDescription对象</returns>
        private AGDescription transGetIdeaData(Idea idea)
        {
            try
            {
                AGDescription agIdea = new AGDescription();
                // Description fields are offset by two, so Des1 to Des5 go to Des3 to Des7. The
                // service Id is stored in Src5 and Src3 in Ukey, and transAGDescriptionToIdea
                // reverses only part of this.
                agIdea.Accid = idea.Accid;
                agIdea.Cid = idea.Cid;
                agIdea.Des3 = idea.Des1;
                agIdea.Des4 = idea.Des2;
                agIdea.Des5 = idea.Des3;
                agIdea.Des6 = idea.Des4;
                agIdea.Des7 = idea.Des5;
                agIdea.Pause = idea.Pause;
                agIdea.Seid = idea.SeId;
                agIdea.Src5 = idea.Id;
                agIdea.Status = idea.Status;
                agIdea.Tag = idea.Tag;
                agIdea.TrackingURL = idea.TrackingUrl;
                agIdea.Uid = idea.Uid;
                agIdea.Ukey = idea.Src3;
                agIdea.UpdateTime = idea.UpdateTime;
                agIdea.URL = idea.Url;
                return agIdea;
            }
            catch (Exception e)
            {
                CLLog.Error("执行transGetIdeaData()时发生错误！", e);
            }
            return null;
        }
        #endregion

        #region 对外接口  GetSrc3ByIdea()

        /// <summary>
        /// 利用IdeaList和cid获取Idxid
        /// </summary>
        /// <param name="ideaList">List<AGIdea></param>
        /// <returns>Idxid数组</returns>
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList)
        {
            try
            {
               
                string[] retAGScope = null;
                IdeaService proxy = this.GetInstance();
                // A null or empty list converts to a null array, which is sent as it is.
                Idea[] idea = this.transAGDescriptionToIdea(ideaList);
                StringListResponse response = proxy.GetSrc3ByIdea(idea, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[IdeaServiceDataSource.GetSrc3ByIdea] - RetCode=" + response.status + ", ErrorMessage=" + this.GetErrorMessage(response.errors));
                
                // When the service returns nothing, the result is padded with one empty string per
                // input idea, so callers can still index results by input position. For example,
                // three ideas and an empty response give three empty strings. A null ideaList
                // makes Count throw, which gives null from the catch.
                if (response.value != null && response.value.Length > 0)
                {
                    retAGScope = response.value;
                }
                else
                {
                    retAGScope = new string[ideaList.Count];
                    for (int i = 0; i < retAGScope.Length; i++)
                    {
                        retAGScope[i] = string.Empty;
                    }
                }
                return retAGScope;

            }
            catch (Exception e)
            {
                CLLog.Error("执行GetSrc3ByIdea()时发生错误！", e);
            }
            return null;
        }
        
        /// <summary>
        /// 转换List<AGIdea>到Idea[]
        /// </summary>
        /// <param name="ideaInfos">List<AGIdea></param>
        /// <returns>Idea[]</returns>
        private Idea[] transAGDescriptionToIdea(List<NorraTor.Entity.AGDescription> ideaInfos)
        {
            if (ideaInfos == null || ideaInfos.Count == 0) return null;
            Idea[] ideas = new Idea[ideaInfos.Count];
            for (int i = 0; i < ideaInfos.Count; i++)
            {
                ideas[i] = this.transAGDescriptionToIdea(ideaInfos[i]);
            }
            return ideas;
        }

        /// <summary>
        /// 转换AGIdea到Idea
        /// </summary>
        /// <param name="ideaInfo">AGIdea</param>
        /// <returns>Idea</returns>
        private Idea transAGDescriptionToIdea(NorraTor.Entity.AGDescription ideaInfo)
        {
            try
            {
                // Only Accid, SeId and local Des3 to Des5 (sent as service Des1 to Des3) are
                // filled in, and all other fields keep their defaults. A null ideaInfo throws here
                // and leaves a null element in the array.
                Idea idea = new Idea();
                idea.Accid = ideaInfo.Accid;
                idea.Des1 = ideaInfo.Des3;
                idea.Des2 = ideaInfo.Des4;
                idea.Des3 = ideaInfo.Des5;
                idea.SeId = ideaInfo.Seid;
                return idea;
            }
            catch (Exception e)
            {
                CLLog.Error("执行transAGDescriptionToKeyword()时发生错误！", e);
            }
            return null;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 将WebServiceError[]拼接成string
        /// </summary>
        private string GetErrorMessage(WebServiceError[] errors)
        {
            // Each error adds one bracketed segment ending in a semicolon, so two errors give
            // "[errorCode:a,errmsg:b];[errorCode:c,errmsg:d];", and a null array gives an empty
            // string.
            if (errors == null) return string.Empty;
            string errMsg = string.Empty;
            foreach (WebServiceError error in errors)
            {
                errMsg += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return errMsg;
        }

        /// <summary>
        /// 获取Url和AuthHeader
        /// </summary>
        /// <returns></returns>
        private IdeaService GetInstance()
        {
            IdeaService proxy = null;
            try
            {
                // Built the same way as the rule service proxy but read from IdeaServiceAddr. A
                // missing key or an empty value leaves the proxy null, and callers then fail on
                // their first call.
                string url = ConfigurationSettings.AppSettings["IdeaServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    proxy = new IdeaService();
                    proxy.Url = url;

                    MySoapHeader header = new MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    proxy.MySoapHeaderValue = header;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.ideaService.IdeaService URL is null.");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return proxy;
        }

        #endregion
    }
}
