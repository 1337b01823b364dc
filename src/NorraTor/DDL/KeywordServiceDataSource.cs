/*
 * Wraps a keyword SOAP web service for the rest of the program. Each public method builds a new
 * client through GetInstance, calls one service operation with the current account's UserCID, and
 * logs the returned status and errors through GetErrorMessage. It then converts between the
 * service's Keyword objects and the application's AGDescription objects. Match types are an
 * integer code on AGDescription and a MATCH_TYPE enum on Keyword, translated by one switch in each
 * direction. Failures are logged and reported to callers as null rather than thrown.
 */
using System;
using System.Configuration;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DDL.keywordService;

namespace NorraTor.DDL
{
    /// <summary>
    /// Holds no state: every call builds a fresh client and header, so nothing is cached or shared
    /// between calls.
    /// </summary>
    class KeywordServiceDataSource
    {
        #region 获取关键词信息（以Ukey为参数）
        /// <summary>
        /// 获取关键词信息（以Ukey为参数）
        /// </summary>
        /// <param name="ukeys"></param>
        /// <returns></returns>
        public AGDescription[] GetKWInfoByUkey(string[] ukeys)
        {
            // If the private helper fails and returns null, reading response.status throws here
            // and lands in the catch below, so the caller gets null in that case as well.
            try
            {
                KeywordListResponse response = getKWInfoByUkey(ukeys);
                CLLog.Debug("[KeywordServiceDataSource.getKWInfoByUkey] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + this.GetErrorMessage(response.errors));
                // Only status 1000 produces an array; any other status is logged above and falls
                // through to the final return null.
                if (response.status == 1000)
                {
                    Keyword[] value = response.value;
                    // The result has the same length and order as response.value, one
                    // AGDescription per Keyword.
                    AGDescription[] descriptions = new AGDescription[value.Length];
                    for (int i = 0; i < value.Length; i++)
                    {
                        AGDescription data = new AGDescription();
                        data.Accid = value[i].Accid;
                        data.Cid = value[i].Cid;
                        // The description fields are shifted on purpose: Keyword Des1..Des3 become
                        // AGDescription Des3..Des5, mirroring transAGDescriptionToKeyword.
                        data.Des3 = value[i].Des1;
                        data.Des4 = value[i].Des2;
                        data.Des5 = value[i].Des3;
                        // Converts the enum to its integer code, e.g. PHRASE gives 3 and UNKNOWN
                        // gives 0.
                        data.MatchType = transMatchTypeToCode(value[i].MatchType);
                        data.MiniPrice = (double)value[i].MiniPrice;
                        data.Pause = value[i].Pause;
                        data.Price = (double)value[i].Price;
                        data.QS = (double)value[i].Qs;
                        data.Seid = value[i].SeId;
                        data.Status = value[i].Status;
                        data.Tag = value[i].Tag;
                        data.TrackingURL = value[i].TrackingUrl;
                        data.Uid = value[i].Uid;
                        // The application's Ukey comes from the service field Src3.
                        data.Ukey = value[i].Src3;
                        data.UpdateTime = value[i].UpdateTime;
                        data.URL = value[i].Url;
                        descriptions[i] = data;
                    }

                    return descriptions;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKWInfoByUkey()时发生错误！", ex);
            }
            return null;

        }

        /// <summary>
        /// Sends the ukeys together with the current account's UserCID, and returns null instead of
        /// throwing when building the client or making the call fails.
        /// </summary>
        private KeywordListResponse getKWInfoByUkey(string[] ukeys)
        {
            KeywordListResponse response;
            try
            {
                KeywordService ws = GetInstance();

                response = ws.GetKeywordByUkey(ukeys, UserInfoHelper.GetInstance().Account.UserCID);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getKWInfoByUkey()时发生错误！", ex);
                return null;
            }
            return response;
        }
        #endregion

        #region 获取关键词信息
        /// <summary>
        /// 获取关键词信息
        /// </summary>
        /// <param name="accid">账套ID</param>
        /// <param name="plan">计划</param>
        /// <param name="group">单元</param>
        /// <returns></returns>
        public AGDescription[] GetKW(int accid, string plan, string group)
        {
            try
            {
                // If GetInstance returns null, the call below throws inside this try, and the
                // method returns null.
                KeywordService ws = GetInstance();
                KeywordListResponse response = ws.GetKeywordByUnitId(UserInfoHelper.GetInstance().Account.UserCID,
                                                                     accid, plan, group);
                CLLog.Debug("[KeywordServiceDataSource.GetKW] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + this.GetErrorMessage(response.errors));
                if (response.status == 1000)
                {
                    int total = response.value.Length;
                    AGDescription[] descriptions = new AGDescription[total];
                    for (int i = 0; i < total; i++)
                    {
                        // Uses the same field mapping as the inline loop in GetKWInfoByUkey; if
                        // converting one entry fails, that slot stays null while the other entries
                        // are still filled.
                        AGDescription data = transGetKWData(response.value[i]);
                        descriptions[i] = data;
                    }
                    return descriptions;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKW()时发生错误！", ex);
            }
            return null;
        }
        #endregion

        #region GetSrc3ByKeyWord
        /// <summary>
        /// GetSrc3ByKeyWord
        /// </summary>
        /// <param name="kwList"></param>
        /// <returns></returns>
        public string[] GetSrc3ByKeyWord(System.Collections.Generic.List<AGDescription> kwList)
        {
            // Unlike the other lookups, this method ignores response.status and decides only on
            // whether response.value has content.
            try
            {
                string[] ret = null;

                KeywordService ws = GetInstance();
                // A null or empty kwList becomes a null array here, which is still passed to the
                // service.
                Keyword[] keywords = transAGDescriptionToKeyword(kwList);
                StringListResponse response = ws.GetSrc3ByKeyWord(keywords, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[KeywordServiceDataSource.GetSrc3ByKeyWord] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + this.GetErrorMessage(response.errors));
                // A non-empty service result is returned as it is; its length is not compared with
                // kwList.Count.
                if (response.value != null && response.value.Length > 0)
                {
                    ret = response.value;
                }
                else
                {
                    // Otherwise the result holds one empty string per input keyword, e.g. three
                    // keywords give three empty strings, so callers can still index it in parallel
                    // with kwList. A null kwList throws here and ends in the catch, returning
                    // null.
                    ret = new string[kwList.Count];
                    for (int i = 0; i < ret.Length; i++)
                    {
                        ret[i] = string.Empty;
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetSrc3ByKeyWord()时发生错误！", ex);
            }
            return null;
        }
        #endregion

        #region transAGDescriptionToKeyword
        /// <summary>
        /// transAGDescriptionToKeyword
        /// </summary>
        /// <param name="kwInfos"></param>
        /// <returns></returns>
        private Keyword[] transAGDescriptionToKeyword(System.Collections.Generic.List<AGDescription> kwInfos)
        {
            // Returns null rather than an empty array for null or empty input.
            if (kwInfos == null || kwInfos.Count == 0)
                return null;
            
            Keyword[] keywords = new Keyword[kwInfos.Count];
            for (int i = 0; i < kwInfos.Count; i++)
            {
                // Calls the single-item overload, which can return null, so individual entries may
                // be null.
                keywords[i] = transAGDescriptionToKeyword(kwInfos[i]);
            }
            
            return keywords;
        }

        /// <summary>
        /// transAGDescriptionToKeyword
        /// </summary>
        /// <param name="kwInfo"></param>
        /// <returns></returns>
        private Keyword transAGDescriptionToKeyword(AGDescription kwInfo)
        {
            try
            {
                // Only Accid, the three description fields and the match type are copied; all
                // other Keyword fields keep their defaults.
                Keyword keyword = new Keyword();

                keyword.Accid = kwInfo.Accid;
                keyword.Des1 = kwInfo.Des3;
                keyword.Des2 = kwInfo.Des4;
                keyword.Des3 = kwInfo.Des5;
                // Integer code to enum, the inverse of transMatchTypeToCode. For example, 31 gives
                // SYNONYMS_INCLUDE, and any code not listed, such as 4 or 0, gives UNKNOWN.
                switch (kwInfo.MatchType)
                {
                    case 1:
                        keyword.MatchType = MATCH_TYPE.EXACT;
                        break;
                    case 2:
                        keyword.MatchType = MATCH_TYPE.BROAD;
                        break;
                    case 3:
                        keyword.MatchType = MATCH_TYPE.PHRASE;
                        break;
                    case 5:
                        keyword.MatchType = MATCH_TYPE.PHRASE_INTELLIGENCE;
                        break;
                    case 31:
                        keyword.MatchType = MATCH_TYPE.SYNONYMS_INCLUDE;
                        break;
                    case 32:
                        keyword.MatchType = MATCH_TYPE.EXACT_INCLUDE;
                        break;
                    case 33:
                        keyword.MatchType = MATCH_TYPE.CORE_INCLUDE;
                        break;
                    default:
                        keyword.MatchType = MATCH_TYPE.UNKNOWN;
                        break;
                }

                return keyword;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGDescriptionToKeyword()时发生错误！", ex);
            }
            return null;
        }
        #endregion

        #region transGetKWData
        /// <summary>
        /// transGetKWData
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private AGDescription transGetKWData(Keyword keyword)
        {
            try
            {
                // Copies the same fields as the loop in GetKWInfoByUkey; a field added to one
                // mapping should be added to the other so both lookups return the same shape.
                AGDescription data = new AGDescription();
                data.Accid = keyword.Accid;
                data.Cid = keyword.Cid;
                data.Des3 = keyword.Des1;
                data.Des4 = keyword.Des2;
                data.Des5 = keyword.Des3;
                // The enum is mapped back through the codes used in transAGDescriptionToKeyword.
                data.MatchType = transMatchTypeToCode(keyword.MatchType);
                data.MiniPrice = (double)keyword.MiniPrice;
                data.Pause = keyword.Pause;
                data.Price = (double)keyword.Price;
                data.QS = (double)keyword.Qs;
                data.Seid = keyword.SeId;
                data.Status = keyword.Status;
                data.Tag = keyword.Tag;
                data.TrackingURL = keyword.TrackingUrl;
                data.Uid = keyword.Uid;
                data.Ukey = keyword.Src3;
                data.UpdateTime = keyword.UpdateTime;
                data.URL = keyword.Url;

                return data;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transGetKWData()时发生错误！", ex);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Maps the seven named enum values back to 1, 2, 3, 5, 31, 32 and 33, and every other
        /// value to 0. So a code such as 4 goes to UNKNOWN on the way out and comes back as 0.
        /// </summary>
        private static int transMatchTypeToCode(MATCH_TYPE matchType)
        {
            switch (matchType)
            {
                case MATCH_TYPE.EXACT: return 1;
                case MATCH_TYPE.BROAD: return 2;
                case MATCH_TYPE.PHRASE: return 3;
                case MATCH_TYPE.PHRASE_INTELLIGENCE: return 5;
                case MATCH_TYPE.SYNONYMS_INCLUDE: return 31;
                case MATCH_TYPE.EXACT_INCLUDE: return 32;
                case MATCH_TYPE.CORE_INCLUDE: return 33;
                default: return 0;
            }
        }

        #region GetErrorMessage
        /// <summary>
        /// GetErrorMessage
        /// </summary>
        /// <param name="errors"></param>
        /// <returns></returns>
        private string GetErrorMessage(WebServiceError[] errors)
        {
            // A null array gives an empty string, so the debug log lines can always concatenate
            // the result.
            if (errors == null) return string.Empty;
             
            string message = string.Empty;
            foreach (WebServiceError error in errors)
            {
                // Each error is appended as a bracketed segment ending in a semicolon, e.g.
                // errorCode 5 with errmsg "x" gives "[errorCode:5,errmsg:x];", and segments run
                // together in array order.
                message += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }

            return message;
        }
        #endregion

        #region 获取Web服务
        /// <summary>
        /// 获取Web服务
        /// </summary>
        /// <returns></returns>
        private KeywordService GetInstance()
        {
            KeywordService ws = null;
            try
            {
                // If the KeywordServiceAddr setting is missing, ToString throws and is caught
                // below. If it is empty, only an Info message is written. In both cases the method
                // returns null.
                string addr = System.Configuration.ConfigurationSettings.AppSettings["KeywordServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(addr))
                {
                    ws = new KeywordService();
                    ws.Url = addr;
                    // The credentials are read from the current account's AuthHeader each time and
                    // attached to this client only.
                    MySoapHeader header = new MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    ws.MySoapHeaderValue = header;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.keywordService.KeywordService URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            // Callers use the client without checking for null, so a null here shows up as an
            // exception inside their try blocks, and they return null.
            return ws;
        }
        #endregion
    }
}
