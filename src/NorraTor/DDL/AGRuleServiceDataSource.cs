/*
 * Wraps the AG rule web service for the current user and turns its results into local entity
 * types. Each public method builds a fresh proxy through GetInstance, passes the current account's
 * UserCID, and returns the service result or a converted copy of it. GetAllAGSchema unzips the
 * byte response and hands the service-side list to transAGSchemaData for a deep copy. AddAGSchema
 * does the reverse conversion for a single schema. Failures are logged and returned as null or -1
 * rather than thrown. Account data from UserInfoHelper is read on every call, both for the request
 * arguments and for the SOAP auth header.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.DDL.agRuleService;
using System.Configuration;
using NorraTor.Common;
using NorraTor.Function;
using AGEntity = NorraTor.Entity;
using AGTaskWebService.entity;

namespace NorraTor.DDL
{
    /// <summary>
    /// Keeps no fields, so every call starts from a new proxy and the current account, and
    /// instances can be created freely.
    /// </summary>
    class AGRuleServiceDataSource
    {
        #region 对外接口:GetAllAGSchema()

        public List<NorraTor.Entity.AGSchema> GetAllAGSchema()
        {
            try
            {
                // If the configured address is missing, GetInstance returns null and the call
                // below throws; the catch logs it and the method returns null.
                AGRuleService proxy = this.GetInstance();
                AGWebSerivceResponseOfByte response = proxy.GetAllAGSchema(UserInfoHelper.GetInstance().Account.UserCID);

                // Logs the raw status before it is checked, so failed calls still show up in the
                // debug log.
                CLLog.Debug("[AGRuleServiceDataSource.GetAllAGSchema] - RetCode=" + response.RetCode + ", RetMessage=" + response.RetMessage + ", ErrorMessage=" + response.ErrorMessage);
                // Only RetCode 0 with a payload counts as success; any other code, or a null
                // ResultByte, falls through to the final null, the same result an exception gives.
                if (response.RetCode == 0 && response.ResultByte != null)
                {
                    // UnzipResult must yield the service-side schema list; any other object type
                    // throws InvalidCastException, which the catch logs.
                    List<AGTaskWebService.entity.AGSchema> agSchemaServiceList = (List<AGTaskWebService.entity.AGSchema>)CLFunction.UnzipResult(response.ResultByte);
                    return this.transAGSchemaData(agSchemaServiceList);
                }
            }
            catch (Exception e)
            {
                CLLog.Error("执行GetAllAGSchema()时发生错误！", e);
            }           
            return null;
        }

        /// <summary>
        /// 返回List<AGSchema>对象
        /// </summary>
        /// <returns>List<AGSchema>对象</returns>
        private List<NorraTor.Entity.AGSchema> transAGSchemaData(List<AGTaskWebService.entity.AGSchema> agSchemaServiceList)
        {
            try
            {
                // Deep-copies schemas, their rules and each rule's conditions into local types. A
                // null input gives an empty list, and a null AllRules or AllConditions becomes an
                // empty list, so callers can iterate without null checks. Example: one schema with
                // two rules, the first with three conditions and the second with a null list,
                // yields one schema whose rules hold three and zero conditions.
                List<NorraTor.Entity.AGSchema> agSchemaList = new List<NorraTor.Entity.AGSchema>();
                if (agSchemaServiceList != null)
                {
                    for (int i = 0; i < agSchemaServiceList.Count; i++)
                    {
                        NorraTor.Entity.AGSchema agSchema = new NorraTor.Entity.AGSchema();
                        agSchema.CID = agSchemaServiceList[i].CID;
                        agSchema.CreateTime = agSchemaServiceList[i].CreateTime;
                        agSchema.ID = agSchemaServiceList[i].ID;
                        agSchema.Modified = agSchemaServiceList[i].Modified;
                        agSchema.Name = agSchemaServiceList[i].Name;
                        agSchema.RuleCount = agSchemaServiceList[i].RuleCount;
                        agSchema.SchemaKey = agSchemaServiceList[i].SchemaKey;
                        agSchema.Scope = agSchemaServiceList[i].Scope;
                        agSchema.ScopeCount = agSchemaServiceList[i].ScopeCount;
                        agSchema.Status = agSchemaServiceList[i].Status;
                        agSchema.UpdateTime = agSchemaServiceList[i].UpdateTime;
                        agSchema.Version = agSchemaServiceList[i].Version;

                        agSchema.AllRules = new List<NorraTor.Entity.AGRule>();
                        if (agSchemaServiceList[i].AllRules != null)
                        {
                            int ruleCount = agSchemaServiceList[i].AllRules.Count;
                            for (int j = 0; j < ruleCount; j++)
                            {
                                AGTaskWebService.entity.AGRule ruleService = agSchemaServiceList[i].AllRules[j];
                                NorraTor.Entity.AGRule agRule = new NorraTor.Entity.AGRule();
                                agRule.BidType = ruleService.BidType;
                                agRule.BidValue = ruleService.BidValue;
                                agRule.ConditionType = ruleService.ConditionType;
                                agRule.ID = ruleService.ID;
                                agRule.Name = ruleService.Name;
                                agRule.OprType = ruleService.OprType;
                                agRule.RuleKey = ruleService.RuleKey;
                                agRule.SchemaKey = ruleService.SchemaKey;
                                agRule.Scope = ruleService.Scope;

                                agRule.AllConditions = new List<NorraTor.Entity.AGConditon>();
                                List<AGTaskWebService.entity.AGCondition> conditionServiceList = ruleService.AllConditions;
                                if (conditionServiceList != null)
                                {
                                    int conditionCount = conditionServiceList.Count;
                                    for (int k = 0; k < conditionCount; k++)
                                    {
                                        AGTaskWebService.entity.AGCondition conditionService = conditionServiceList[k];
                                        NorraTor.Entity.AGConditon agCondition = new NorraTor.Entity.AGConditon();
                                        agCondition.ID = conditionService.ID;
                                        agCondition.LogicSymbol = conditionService.LogicSymbol;
                                        agCondition.RuleKey = conditionService.RuleKey;
                                        agCondition.SchemaKey = conditionService.SchemaKey;
                                        agCondition.Target = conditionService.Target;
                                        agCondition.TargetValue = conditionService.TargetValue;
                                        agCondition.TimeLevel = conditionService.TimeLevel;
                                        agRule.AllConditions.Add(agCondition);
                                    }
                                }
                                agSchema.AllRules.Add(agRule);
                            }
                        }

                        agSchemaList.Add(agSchema);
                    }
                }

                return agSchemaList;
            }
            catch (Exception e)
            {
                // An exception part-way through discards the partial list and returns null, so
                // callers get either a complete copy or nothing.
                CLLog.Error("执行transAGSchemaData()时发生错误！", e);
            }
            return null;
        }
        #endregion

        #region 对外接口:GetServiceVer(...)
        public float GetServiceVer(string schemaKey)
        {
            try
            {
                AGRuleService proxy = this.GetInstance();
                // The service value is passed through unchanged; -1 below marks only the case
                // where the call threw.
                return proxy.GetServiceVer(UserInfoHelper.GetInstance().Account.UserCID, schemaKey);

            }
            catch (Exception e)
            {
                CLLog.Error("执行GetServiceVer()时发生错误！", e);
            }
            return -1;
        }
        #endregion

        #region 对外接口:GetName(...)
        public string GetName(string schemaKey)
        {
            try
            {
                AGRuleService proxy = this.GetInstance();
                // A null result means the call failed, but a null returned by the service itself
                // looks the same to the caller.
                return proxy.GetName(UserInfoHelper.GetInstance().Account.UserCID, schemaKey);

            }
            catch (Exception e)
            {
                CLLog.Error("执行GetName()时发生错误！", e);
            }
            return null;
        }
        #endregion

        #region 对外接口:DownLoadfileData(...)
        /// <summary>
        /// 下载历史规则文件
        /// </summary>
        public byte[] DownLoadfileData(string schemaKey)
        {
            try
            {
                AGRuleService proxy = this.GetInstance();
                // Unlike the other calls, this one also sends the trimmed user name; if UserName
                // is null, Trim throws and the method returns null from the catch.
                AGWebSerivceResponseOfByte response = proxy.DownLoadfileDataZip(UserInfoHelper.GetInstance().Account.UserCID, UserInfoHelper.GetInstance().Account.UserName.Trim(), schemaKey);
                if (response!=null && response.RetCode == 0 && response.ResultByte != null)
                {
                    // The as-cast yields null when the unzipped object is not a byte array,
                    // instead of throwing.
                    byte[] data = CLFunction.UnzipResult(response.ResultByte) as byte[];
                    return data;
                }

            }
            catch (Exception e)
            {
                CLLog.Error("执行DownLoadfileData()时发生错误！", e);
            }
            return null;
        }
        #endregion

        #region 对外接口:UpLoadfileData(...)
        /// <returns>0 ：成功； -1表示有异常</returns>
        public int UpLoadfileData(byte[] data, string fileName)
        {
            try
            {
                AGRuleService proxy = this.GetInstance();
                // The service's own return code is passed through; only an exception maps to -1.
                return proxy.UpLoadfileData(UserInfoHelper.GetInstance().Account.UserCID, data, fileName);

            }
            catch (Exception e)
            {
                CLLog.Error("执行UpLoadfileData()时发生错误！", e);
            }
            return -1;
        }
        #endregion

        #region 对外接口:AddAGSchema(...)

        public int AddAGSchema(NorraTor.Entity.AGSchema agSchema)
        {
            try
            {
                AGRuleService proxy = this.GetInstance();
                // A null schema skips the call and returns -1. Only the header fields are copied,
                // while ID, Modified, Scope and AllRules are not sent, so this call carries no
                // rules.
                if (agSchema != null)
                {
                    NorraTor.DDL.agRuleService.AGSchema agSchemaService = new NorraTor.DDL.agRuleService.AGSchema();
                    agSchemaService.SchemaKey = agSchema.SchemaKey;
                    agSchemaService.CID = agSchema.CID;
                    agSchemaService.Name = agSchema.Name;
                    agSchemaService.CreateTime = agSchema.CreateTime;
                    agSchemaService.UpdateTime = agSchema.UpdateTime;
                    agSchemaService.ScopeCount = agSchema.ScopeCount;
                    agSchemaService.RuleCount = agSchema.RuleCount;
                    agSchemaService.Version = agSchema.Version;
                    agSchemaService.Status = agSchema.Status;
                    return proxy.AddAGSchema(UserInfoHelper.GetInstance().Account.UserCID, agSchemaService);
                }
            }
            catch (Exception e)
            {
                CLLog.Error("执行AddAGSchema()时发生错误！", e);
            }
            return -1;
        }
        
        #endregion

        #region 私有方法
        /// <summary>
        /// 获取Url和AuthHeader
        /// </summary>
        /// <returns></returns>
        private AGRuleService GetInstance()
        {
            AGRuleService proxy = null;
            try
            {
                // The key is read on every call; if it is absent, the indexer yields null,
                // ToString throws, and the catch leaves proxy null.
                string url = ConfigurationSettings.AppSettings["AGRuleServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    proxy = new AGRuleService();
                    proxy.Url = url;

                    // The header carries the current account's user ID, product ID and token, read
                    // fresh each time, so each request uses whatever credentials are current.
                    MySoapHeader header = new MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    proxy.MySoapHeaderValue = header;
                }
                else
                {
                    // Callers receive null here and fail on their first proxy call, which their
                    // own catch blocks log.
                    CLLog.Info("NorraTor.DDL.agRuleService.AGRuleService URL is null.");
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
