/*
 * Wraps a remote optimization service so the client can read and change optimizing groups, their
 * attributes, and the keywords and creative ideas attached to them. Every call first gets a fresh
 * service proxy from GetInstance, built from the configured address and the current account's auth
 * header, and then sends an account CID with the request. Each response's status and error text
 * are logged through GetErrorMessage. Read methods turn service or unzipped entity types into the
 * client's AGDescription and AGOptimizing shapes, and write methods turn AGDescription lists into
 * service Keyword and Idea arrays. Each public method wraps its work in a try block and reports
 * failure as null, -1 or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.DDL.optSettingService;
using NorraTor.Entity;
using FennoRix.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /* 
    功能：	
    1.批量关键词_添加：关键词数据，返回处理结果
    2.批量关键词_删除：关键词数据，返回处理结果
    3.批量创意素材_添加：创意素材数据，返回处理结果
    4.批量创意素材_删除：创意素材数据，返回处理结果
    5.获取指定优化组下的关键词，返回关键词数据集合
    6. 获取指定优化组下的创意素材，返回创意素材数据集合
    7. 获取所有优化组，返回优化组集合（类型用AGOptimizing）
    8. 获取指定优化组的所有优化组属性，返回属性集合（包括优化组名）（类型用AGOptimizing）
    9. 对指定优化组进行属性更新、添加
    10. 按指定优化组删除属性
    11. 增加优化组
    12. 删除优化组
    */

    // 关键词优化和创意优化的调优数据集中在一个类中处理
    internal class OptSettingServiceDataSource
    {
        /// <summary>
        /// Fetches the keywords of optimizing group uid and converts them. A null from the fetch
        /// flows through the converter, which returns null for it, so callers see null both for a
        /// failed request and for an exception.
        /// </summary>
        public List<AGDescription> GetOptKwData(int uid)
        {
            try
            {                
                List<FennoRix.Entity.Keyword> kwList = this.getOptKw(uid);
                return transKeywordToAGDescription(kwList);
            }
            catch (Exception e)
            {
                CLLog.Error("执行GetOptKwData()时发生错误！", e);
            }
            // Reached only when the try block throws, because the successful path returns from
            // inside it.
            return null;
        }

        /// <summary>
        /// Asks the service for the keywords of group uid under the account's UserCID. The payload
        /// comes back as bytes that CLFunction.UnzipResult turns back into an object, which is then
        /// cast to a Keyword list.
        /// </summary>
        private List<FennoRix.Entity.Keyword> getOptKw(int uid)
        {
            try
            {
                OptService os = this.GetInstance();
                ByteResponse resp = os.GetKeywordByUid(UserInfoHelper.GetInstance().Account.UserCID, uid);
                // The status and error text are logged before the status is checked, so failed
                // calls still leave a debug trace.
                CLLog.Debug("[OptSettingServiceDataSource.getOptKw] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                // The payload is unpacked only when the status is 1000 and the value is non-null.
                // Any other status ends in null. If the unpacked object is not a Keyword list, the
                // cast throws and the catch returns null.
                if (resp.status == 1000 && resp.value != null)
                {
                   return (List<FennoRix.Entity.Keyword>)CLFunction.UnzipResult(resp.value);
                } 
            }
            catch(Exception e)
            {
                CLLog.Error("执行getOptKw()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Copies each keyword into a new AGDescription, keeping the input order. The entity's
        /// Des1, Des2 and Des3 go to Des3, Des4 and Des5, and Src3 becomes Ukey. A null list yields
        /// null, and an empty list yields an empty list.
        /// </summary>
        private List<AGDescription> transKeywordToAGDescription(List<FennoRix.Entity.Keyword> kwList)
        {
            try
            {
                if (kwList != null)
                {
                    List<AGDescription> AGDesList = new List<AGDescription>();
                    AGDescription agDescription;
                    foreach (FennoRix.Entity.Keyword kw in kwList)
                    {
                        agDescription = new AGDescription();

                        agDescription.Accid = kw.Accid;
                        agDescription.Cid = kw.Cid;
                        agDescription.Des3 = kw.Des1;
                        agDescription.Des4 = kw.Des2;
                        agDescription.Des5 = kw.Des3;
                        // MatchType is cast to int, and MiniPrice, Price and Qs are cast to double
                        // to fit the AGDescription fields.
                        agDescription.MatchType = (int)kw.MatchType;
                        agDescription.MiniPrice = (double)kw.MiniPrice;
                        agDescription.Pause = kw.Pause;
                        agDescription.Price = (double)kw.Price;
                        agDescription.QS = (double)kw.Qs;
                        agDescription.Seid = kw.SeId;
                        agDescription.Status = kw.Status;
                        agDescription.Tag = kw.Tag;
                        agDescription.TrackingURL = kw.TrackingUrl;
                        agDescription.Uid = kw.Uid;
                        agDescription.Ukey = kw.Src3;
                        agDescription.UpdateTime = kw.UpdateTime;
                        agDescription.URL = kw.Url;
                        AGDesList.Add(agDescription);
                    }
                    return AGDesList;
                }
            }
            catch (Exception e)
            {
                CLLog.Error("执行agDescription()时发生错误！", e);
            }
            return null;
        }


        /// <summary>
        /// Same two steps as GetOptKwData, applied to creative ideas: fetch, then convert. Null
        /// stands for any failure.
        /// </summary>
        public List<AGDescription> GetOptIdeaData(int uid)
        {
            try
            {               
                List<FennoRix.Entity.Idea> ideaList = this.getOptIdea(uid);
                return transIdeaToAGDescription(ideaList);
            }
            catch(Exception e)
            {
                CLLog.Error("执行GetOptIdeaData()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Mirrors getOptKw but calls GetIdeaByUid and casts the unzipped payload to an Idea list,
        /// with the same status-1000 rule.
        /// </summary>
        private List<FennoRix.Entity.Idea> getOptIdea(int uid)
        { 
            try
            {
                OptService os = this.GetInstance();
                ByteResponse resp = os.GetIdeaByUid(UserInfoHelper.GetInstance().Account.UserCID, uid);                
                // Unlike the keyword version, this log line also records the CID and the group
                // uid.
                CLLog.Debug("[OptSettingServiceDataSource.getOptIdea] -CID=" + UserInfoHelper.GetInstance().Account.UserCID + " uid=" + uid.ToString() + " RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.status == 1000 && resp.value != null)
                {
                    return (List<FennoRix.Entity.Idea>)CLFunction.UnzipResult(resp.value);
                } 
            }
            catch(Exception e)
            {
                CLLog.Error("执行getOptIdea()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Copies ideas into AGDescription in order, shifting the idea's Des1 to Des5 into Des3 to
        /// Des7. No match type or price fields are set, so those keep their AGDescription defaults.
        /// </summary>
        private List<AGDescription> transIdeaToAGDescription(List<FennoRix.Entity.Idea> ideaList)
        {
            try
            {
                if (ideaList != null)
                {
                    List<AGDescription> AGDesList = new List<AGDescription>();
                    AGDescription agDescription;
                    foreach (FennoRix.Entity.Idea idea in ideaList)
                    {
                        agDescription = new AGDescription();

                        agDescription.Accid = idea.Accid;
                        agDescription.Cid = idea.Cid;
                        agDescription.Des3 = idea.Des1;
                        agDescription.Des4 = idea.Des2;
                        agDescription.Des5 = idea.Des3;
                        agDescription.Des6 = idea.Des4;
                        agDescription.Des7 = idea.Des5;                        
                        agDescription.Pause = idea.Pause;                        
                        agDescription.Seid = idea.SeId;
                        agDescription.Status = idea.Status;
                        agDescription.Tag = idea.Tag;
                        agDescription.TrackingURL = idea.TrackingUrl;
                        agDescription.Uid = idea.Uid;
                        agDescription.Ukey = idea.Src3;
                        agDescription.UpdateTime = idea.UpdateTime;
                        agDescription.URL = idea.Url;
                        AGDesList.Add(agDescription);
                    }
                    return AGDesList;
                }
            }
            catch (Exception e)
            {
                CLLog.Error("执行agDescription()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Builds one AGOptimizing for each OptimizingGroup at the same index, copying cid, create
        /// time, delete flag, lv, parameter name and value, st, type and uid. An empty array from
        /// the service gives an empty result, and null gives null.
        /// </summary>
        public AGOptimizing[] GetAllOpt()
        {
            try
            {
                OptimizingGroup[] og = this.getAllOpt();
                if (og != null)
                {
                    AGOptimizing[] rval = new AGOptimizing[og.Length];
                    for (int i = 0; i < og.Length; i++)
                    {
                        AGOptimizing agOpt = new AGOptimizing();
                        agOpt.Cid = og[i].cid;
                        agOpt.CreateTime = og[i].createtime;
                        agOpt.DelFlag = og[i].delflag;
                        agOpt.LV = og[i].lv;
                        agOpt.ParamName = og[i].paramname;
                        agOpt.ParamValue = og[i].paramvalue;
                        agOpt.ST = og[i].st;
                        agOpt.Type = og[i].type;
                        agOpt.Uid = og[i].uid;
                        rval[i] = agOpt;
                    }
                    return rval;
                }
            }
            catch(Exception e)
            {
                CLLog.Error("执行public GetAllOpt()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Requests every optimizing group for the account's UserCID. It returns resp.value
        /// whatever the status, so a failed status with no value reaches GetAllOpt as null.
        /// </summary>
        private OptimizingGroup[] getAllOpt()
        {
            try
            {
                OptService os = this.GetInstance();
                // 300 * 1000 = 300000 milliseconds. Because each call builds its own proxy, this
                // longer timeout applies only to this request. AddOptKw is the only other method
                // that sets it.
                os.Timeout = 300 * 1000;//设置超时时间300S
                OptimizingGroupListResponse resp = os.GetAllOpt(UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.getAllOpt] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行OptSettingServiceDataSource.GetAllOpt()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Creates an optimizing group named optname. It returns the service's integer value when
        /// the status is 1000, and -1 for any other status or an exception.
        /// </summary>
        public int AddOpt(string optname)
        {
            try
            {
                OptService os = this.GetInstance();
                IntResponse resp = os.AddOpt(optname, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.AddOpt] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.status == 1000)
                {
                    return resp.value;
                }
            }
            catch(Exception e)
            {
                CLLog.Error("执行AddOpt()时发生错误！", e);
            }
            return -1;
        }

        /// <summary>
        /// Does the same field-by-field copy as GetAllOpt, but applies it to the entries returned
        /// for one group uid. The output array matches the service array index for index.
        /// </summary>
        public AGOptimizing[] GetOptAttribData(int uid)
        {
            try
            {
                OptimizingGroup[] og = this.GetOptAttrib(uid);
                if (og != null)
                {
                    AGOptimizing[] rval = new AGOptimizing[og.Length];
                    for (int i = 0; i < og.Length; i++)
                    {
                        AGOptimizing agOpt = new AGOptimizing();
                        agOpt.Cid = og[i].cid;
                        agOpt.CreateTime = og[i].createtime;
                        agOpt.DelFlag = og[i].delflag;
                        agOpt.LV = og[i].lv;
                        agOpt.ParamName = og[i].paramname;
                        agOpt.ParamValue = og[i].paramvalue;
                        agOpt.ST = og[i].st;
                        agOpt.Type = og[i].type;
                        agOpt.Uid = og[i].uid;
                        rval[i] = agOpt;
                    }
                    return rval;
                }
            }
            catch(Exception e)
            {
                CLLog.Error("执行GetOptAttribData()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Returns the service array for group uid without checking the status. The service call
        /// takes the uid first and the CID second.
        /// </summary>
        private OptimizingGroup[] GetOptAttrib(int uid)
        {
            try
            {
                OptService os = this.GetInstance();
                OptimizingGroupListResponse resp = os.GetOptAttrib(uid, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.GetOptAttrib] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行GetOptAttrib()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Builds a service OptAttrib that carries only ParamName and ParamValue from agAttrib,
        /// then asks the service to delete it from group uid. Returns the service value on status
        /// 1000, otherwise -1.
        /// </summary>
        public int DelOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            try
            {
                OptService os = this.GetInstance();
                OptAttrib optAttrib = new OptAttrib();
                optAttrib.paramname = agAttrib.ParamName;
                optAttrib.paramvalue = agAttrib.ParamValue;
                IntResponse resp = os.DelOptAttrib(uid, optAttrib, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.DelOptAttrib] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.status == 1000)
                {
                    return resp.value;
                }
            }
            catch(Exception e)
            {
                CLLog.Error("执行DelOptAttrib()时发生错误！", e);
            }
            return -1;
        }

        /// <summary>
        /// Same shape as DelOptAttrib, with the same name-and-value request and the same -1 failure
        /// value, but calls the service's AddOptAttrib.
        /// </summary>
        public int AddOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            try
            {
                OptService os = this.GetInstance();
                OptAttrib optAttrib = new OptAttrib();
                optAttrib.paramname = agAttrib.ParamName;
                optAttrib.paramvalue = agAttrib.ParamValue;
                IntResponse resp = os.AddOptAttrib(uid, optAttrib, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.AddOptAttrib] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.status == 1000)
                {
                    return resp.value;
                }
            }
            catch(Exception e)
            {
                CLLog.Error("执行AddOptAttrib()时发生错误！", e);
            }
            return -1;
        }

        /// <summary>
        /// Deletes group uid. Returns the service value when the status is 1000, and -1 for any
        /// other status or an exception.
        /// </summary>
        public int DelOpt(int uid)
        {
            try
            {
                OptService os = this.GetInstance();
                IntResponse resp = os.DelOpt(uid, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.DelOpt] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.status == 1000)
                {
                    return resp.value;
                }
            }
            catch(Exception e)
            {
                CLLog.Error("执行DelOpt()时发生错误！", e);
            }
            return -1;
        }

        /// <summary>
        /// Sends the ukeys array together with the UserCID and returns the service's string array
        /// whatever the status. The catch turns an exception into null.
        /// </summary>
        public string[] GetUkeyKw(string[] ukeys)
        {
            try
            {
                OptService os = this.GetInstance();
                StringListResponse resp = os.GetKeywordSrc3_Uid(ukeys, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.GetUkeyKw] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行GetUkeyKw()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Idea counterpart of GetUkeyKw, calling GetIdeaSrc3_Uid with the same arguments and the
        /// same return rule.
        /// </summary>
        public string[] GetUkeyIdea(string[] ukeys)
        {
            try
            {
                OptService os = this.GetInstance();
                StringListResponse resp = os.GetIdeaSrc3_Uid(ukeys, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.GetUkeyIdea] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行GetUkeyIdea()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Renames group uid by updating its attribute named "uname". It sends the account's
        /// CustomerCID rather than UserCID and does not log the response. Returns true only when
        /// the status is 1000, and false otherwise or on an exception.
        /// </summary>
        public bool UpdateUname(int uid, string uname)
        {
            // This runs before the try block, so every rename attempt appears in the log even when
            // the update fails.
            CLLog.Info(string.Format("UpdateUname({0},{1})", uid, uname));
            bool rval = false;
            try
            {
                int cid = UserInfoHelper.GetInstance().Account.CustomerCID;
                OptService os = this.GetInstance();

                OptAttrib optAttrib = new OptAttrib
                {
                    paramvalue = uname,
                    paramname = "uname"
                };

                IntResponse resp = os.UpdateOptAttrib(uid, optAttrib, cid);
                if (resp.status == 1000)
                {
                    rval = true;
                }
            }
            catch(Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return rval;
        }

        #region 新增接口

        /// <summary>
        /// Converts the descriptions to service Keyword objects and adds them to group uid. The
        /// status is only logged. A non-empty value array is returned as is, while a null or empty
        /// one is replaced by zeros, one per input item. For example, three descriptions with a
        /// null value give {0, 0, 0}.
        /// </summary>
        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                OptService os = this.GetInstance();
                optSettingService.Keyword[] keyworn = this.getKeyword(agDescriptionList);
                // The timeout is set after the proxy is built and before the call, so the 300000
                // ms applies to this request.
                os.Timeout = 300 * 1000;//设置超时时间300S
                IntListResponse resp = os.AddOptKw(uid, keyworn, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.AddOptKw] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                // If agDescriptionList is null, getKeyword returns null and reading Count in this
                // fallback throws. The method then logs the exception and returns null.
                if(resp.value==null || resp.value.Length == 0)
                {
                    int[] res = new int[agDescriptionList.Count];
                    for (int i = 0; i < res.Length; i++)
                        res[i] = 0;
                    return res;
                } 

                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行AddOptKw()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Uses the same conversion and the same zero-filled fallback as AddOptKw, but keeps the
        /// proxy's default timeout.
        /// </summary>
        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                OptService os = this.GetInstance();

                optSettingService.Keyword[] keywords = this.getKeyword(agDescriptionList);

                IntListResponse resp = os.DelOptKw(uid, keywords, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.DelOptKw] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));

                if (resp.value == null || resp.value.Length == 0)
                {
                    int[] res = new int[agDescriptionList.Count];
                    for (int i = 0; i < res.Length; i++)
                        res[i] = 0;
                    return res;
                }

                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行DelOptKw()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Converts the descriptions with getIdea and adds them to group uid. A null or empty value
        /// array becomes one zero per input item, as in AddOptKw.
        /// </summary>
        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                OptService os = this.GetInstance();
                optSettingService.Idea[] ideas = this.getIdea(agDescriptionList);

                IntListResponse resp = os.AddOptIdea(uid, ideas, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[OptSettingServiceDataSource.AddOptIdea] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.value == null || resp.value.Length==0)
                {
                    int[] res = new int[agDescriptionList.Count];
                    for (int i = 0; i < res.Length; i++)
                        res[i] = 0;
                    return res;
                }

                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行AddOptIdea()时发生错误！", e);
            }
            return null;
        }

        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            try
            {
                OptService os = this.GetInstance();
                optSettingService.Idea[] ideas = this.getIdea(agDescriptionList);

                // The service method for deleting ideas takes the CID first, then the group uid,
                // then the ideas. This differs from the other batch calls, so the argument order
                // must follow that signature.
                IntListResponse resp = os.DelOptIdea(UserInfoHelper.GetInstance().Account.UserCID, uid, ideas);
                CLLog.Debug("[OptSettingServiceDataSource.DelOptIdea] - RetCode=" + resp.status + ", ErrorMessage=" + this.GetErrorMessage(resp.errors));
                if (resp.value == null || resp.value.Length == 0)
                {
                    int[] res = new int[agDescriptionList.Count];
                    for (int i = 0; i < res.Length; i++)
                        res[i] = 0;
                    return res;
                }

                return resp.value;
            }
            catch(Exception e)
            {
                CLLog.Error("执行DelOptIdea()时发生错误！", e);
            }
            return null;
        }

        /// <summary>
        /// Builds one service Keyword per description at the same index. It copies Accid and Des1
        /// to Des3 one to one and translates the integer MatchType into the service enum. Null
        /// input gives null, and an empty list gives an empty array.
        /// </summary>
        private optSettingService.Keyword[] getKeyword(List<AGDescription> agDescriptionList)
        {
            if (agDescriptionList == null)
                return null;

            optSettingService.Keyword[] keywords = new optSettingService.Keyword[agDescriptionList.Count];

            for (int i = 0; i < agDescriptionList.Count; i++)
            {
                AGDescription agDescription = agDescriptionList[i];

                keywords[i] = new optSettingService.Keyword();
                keywords[i].Accid = agDescription.Accid;
                keywords[i].Des1 = agDescription.Des1;
                keywords[i].Des2 = agDescription.Des2;
                keywords[i].Des3 = agDescription.Des3;

                // 1 maps to EXACT, 2 to BROAD, 3 to PHRASE, 5 to PHRASE_INTELLIGENCE, 31 to
                // SYNONYMS_INCLUDE, 32 to EXACT_INCLUDE and 33 to CORE_INCLUDE. Any other value,
                // such as 0 or 4, becomes UNKNOWN.
                switch(agDescription.MatchType)
                {
                    // 精确
                    case 1:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.EXACT;
                        break;

                    // 广泛
                    case 2:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.BROAD;
                        break;

                    // 词组
                    case 3:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.PHRASE;
                        break;

                    // 智能短语
                    case 5:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.PHRASE_INTELLIGENCE;
                        break;

                    case 31:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.SYNONYMS_INCLUDE;
                        break;
                    case 32:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.EXACT_INCLUDE;
                        break;
                    case 33:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.CORE_INCLUDE;
                        break;
                    default:
                        keywords[i].MatchType = optSettingService.MATCH_TYPE.UNKNOWN;
                        break;
                }
            }

            return keywords;
        }

        /// <summary>
        /// Builds one service Idea per description at the same index, copying Accid, SeId and Des1
        /// to Des5 under the same names. Null input gives null.
        /// </summary>
        private optSettingService.Idea[] getIdea(List<AGDescription> agDescriptionList)
        {
            if (agDescriptionList == null)
                return null;

            optSettingService.Idea[] idea = new optSettingService.Idea[agDescriptionList.Count];

            for (int i = 0; i < agDescriptionList.Count; i++)
            {
                AGDescription agDescription = agDescriptionList[i];

                idea[i] = new optSettingService.Idea();
                idea[i].Accid = agDescription.Accid;
                idea[i].SeId = agDescription.Seid;
                idea[i].Des1 = agDescription.Des1;
                idea[i].Des2 = agDescription.Des2;
                idea[i].Des3 = agDescription.Des3;
                idea[i].Des4 = agDescription.Des4;
                idea[i].Des5 = agDescription.Des5;                
            }

            return idea;
        }

        /// <summary>
        /// Joins the errors in order, each written as "[errorCode:C,errmsg:M];". For example, codes
        /// 7 and 9 with messages "a" and "b" give "[errorCode:7,errmsg:a];[errorCode:9,errmsg:b];".
        /// A null or empty array gives an empty string.
        /// </summary>
        private string GetErrorMessage(optSettingService.WebServiceError[] errors)
        {
            if (errors == null) return string.Empty;

            string rval = string.Empty;
            foreach (optSettingService.WebServiceError error in errors)
            {
                rval += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }

            return rval;
        }

        /// <summary>
        /// Creates a new proxy on every call. The proxy points at the OptServiceAddr app setting
        /// and carries a MySoapHeader filled from the current account's AuthHeader user id, product
        /// id and token.
        /// </summary>
        private optSettingService.OptService GetInstance()
        {
            OptService optService = null;
            try
            {
                // If the key is absent, the indexer returns null and ToString throws. This catch
                // logs it and null is returned, and the caller's own catch then handles the
                // failure when it uses the null proxy.
                string strurl = System.Configuration.ConfigurationSettings.AppSettings["OptServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(strurl))
                {
                    optService = new OptService();
                    optService.Url = strurl;

                    // The header is attached to the proxy, so each request made through it carries
                    // these account credentials.
                    MySoapHeader header = new MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    optService.MySoapHeaderValue = header;
                }
                else
                {
                    // An empty address is logged at Info level, and the method returns null here
                    // as well.
                    CLLog.Info("NorraTor.DDL.optSettingService.OptService URL is null.");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return optService;
        }
        #endregion
    }
}
