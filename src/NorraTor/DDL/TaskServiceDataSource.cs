/*
 * Connects the application's task entities to a SOAP task web service. Each public method builds a
 * new service proxy through GetInstance, converts its argument from the NorraTor.Entity types into
 * the generated taskService types, and calls the service with the current account's UserCID. Each
 * read operation gets a response with RetCode and ResultByte and logs it at debug level. Only when
 * RetCode is AG_RET_OK and bytes are present does it unpack them with CLFunction.UnzipResult into
 * AGTaskWebService.entity objects, which private trans methods copy field by field back into
 * entity objects. No state is kept between calls, and each public method catches exceptions, logs
 * them and returns null or -1 instead of throwing.
 */
using System;
using System.Collections.Generic;
using NorraTor.DDL.taskService;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Entity;

namespace NorraTor.DDL
{
    /// <summary>
    /// Holds no fields, so instances need no setup. Every call does depend on the current account
    /// being reachable through UserInfoHelper, both for the SOAP header and for the UserCID
    /// argument.
    /// </summary>
    class TaskServiceDataSource
    {
        /// <summary>
        /// 获取所有的任务组及组内的任务ID
        /// </summary>
        public List<NorraTor.Entity.AGTaskGroup> GetAGTaskGroupData()
        {

            // Returns null on any failure: a non-OK RetCode, missing ResultByte, an exception
            // during unzip, or a null proxy from GetInstance (the service call then throws and is
            // caught). A successful but empty group list gives an empty list, not null.
            try
            {
                //调用查询所有任务接口
                AGTaskService ws = GetInstance();
                AGWebSerivceResponseOfByte agWebSerivceResponse = ws.GetAGTaskGroupZip(UserInfoHelper.GetInstance().Account.UserCID);
                // If the service returned no response object, reading its properties here throws
                // and goes to the catch, so the RetCode check below never sees a null response.
                CLLog.Debug("[TaskServiceDataSource.GetAGTaskGroupData] - RetCode=" + agWebSerivceResponse.RetCode + ", RetMessage=" + agWebSerivceResponse.RetMessage + ", ErrorMessage=" + agWebSerivceResponse.ErrorMessage);
                if (agWebSerivceResponse.RetCode == AGRetCode.AG_RET_OK && agWebSerivceResponse.ResultByte != null)
                {
                   // The as-cast yields null if the unzipped object is not a list of service
                   // groups. transAGTaskGroupData then returns null, so to the caller a type
                   // mismatch looks the same as a failed call.
                   List<AGTaskWebService.entity.AGTaskGroup> resultData = CLFunction.UnzipResult(agWebSerivceResponse.ResultByte) as List<AGTaskWebService.entity.AGTaskGroup>;
                   return transAGTaskGroupData(resultData);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGTaskGroupData()时发生错误！", ex);
            }

            return null;
        }

        /// <summary>
        /// This overload converts inbound, from a service list to an entity list; the other
        /// transAGTaskGroupData overload converts the other way, and the compiler picks one by
        /// argument type. Null entries are skipped, so the result can be shorter than the input: a
        /// three-item list with a null in the middle gives two groups, in their original order.
        /// </summary>
        private List<NorraTor.Entity.AGTaskGroup> transAGTaskGroupData(List<AGTaskWebService.entity.AGTaskGroup> allTaskset)
        {
            try
            {
                List<NorraTor.Entity.AGTaskGroup> agTaskGroups = new List<Entity.AGTaskGroup>();
                if (allTaskset != null)
                {
                    for (int i = 0; i < allTaskset.Count; i++)
                    {
                        NorraTor.Entity.AGTaskGroup taskGroup = new Entity.AGTaskGroup();
                        if (allTaskset[i] != null)
                        {
                            taskGroup.BeginTime = allTaskset[i].BeginTime;
                            taskGroup.CID = allTaskset[i].CID;
                            taskGroup.EndTime = allTaskset[i].EndTime;
                            taskGroup.GroupNames = allTaskset[i].GroupNames;
                            taskGroup.ID = allTaskset[i].ID;
                            taskGroup.OprType = allTaskset[i].OprType;
                            taskGroup.Pause = allTaskset[i].Pause;
                            taskGroup.TaskIDs = allTaskset[i].TaskIDs;
                            taskGroup.TaskName = allTaskset[i].TaskName;
                            agTaskGroups.Add(taskGroup);
                        }
                    }
                    // Returned only for a non-null input list; a null input falls through to the
                    // final return null.
                    return agTaskGroups;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGTaskGroupData()时发生错误！", ex);
            }
            return null;
        }

        public string AddTaskInfo(NorraTor.Entity.AGTaskInfo agTaskInfo)
        {
            // Returns the string from the service, or null when an exception is caught here. A
            // null agTaskInfo converts to null and is still sent to the service.
            try
            {
                AGTaskService ws = GetInstance();
                taskService.AGTaskInfo agTaskInfoService = transAGTaskInfoServiceData(agTaskInfo);
                return ws.AddTaskInfo(UserInfoHelper.GetInstance().Account.UserCID, agTaskInfoService);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskInfo()时发生错误！", ex);
            }

            return null;
        }

        private taskService.AGTaskInfo transAGTaskInfoServiceData(NorraTor.Entity.AGTaskInfo agTaskInfo)
        {
            // Converts outbound, and a null entity gives null. Schedule configs go into an array
            // of exactly the input's length. A null config stays as a null slot in that array
            // rather than being dropped, unlike the inbound conversion in transAGTaskInfoData.
            try
            {
                if (agTaskInfo != null)
                {
                    taskService.AGTaskInfo agTaskInfoService = new taskService.AGTaskInfo();
                    List<NorraTor.Entity.AGTaskScheduleConfig> allTaskConfig = agTaskInfo.AllTaskTime;
                    if (allTaskConfig != null)
                    {
                        int length = allTaskConfig.Count;
                        taskService.AGTaskScheduleConfig[] scheduleConfig = new taskService.AGTaskScheduleConfig[length];
                        for (int i = 0; i < length; i++)
                        {
                            taskService.AGTaskScheduleConfig config = transAGTaskScheduleConfigData(allTaskConfig[i]);
                            scheduleConfig[i] = config;
                        }
                        // Set only when the entity list is non-null; otherwise the service
                        // object's AllTaskTime is left unassigned rather than set to an empty
                        // array.
                        agTaskInfoService.AllTaskTime = scheduleConfig;
                    }
                    // Detail is assigned directly on this outbound path, while the inbound path
                    // converts it with ToArray.
                    agTaskInfoService.CID = agTaskInfo.CID;
                    agTaskInfoService.Detail = agTaskInfo.Detail;
                    agTaskInfoService.ID = agTaskInfo.ID;
                    agTaskInfoService.Pause = agTaskInfo.Pause;
                    agTaskInfoService.Status = agTaskInfo.Status;
                    agTaskInfoService.TaskID = agTaskInfo.TaskID;
                    agTaskInfoService.TaskName = agTaskInfo.TaskName;
                    agTaskInfoService.TaskType = agTaskInfo.TaskType;
                    return agTaskInfoService;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGTaskInfoServiceData时发生错误！", ex);
            }
            return null;

        }

        public int AddTaskGroup(NorraTor.Entity.AGTaskGroup agTaskGroup)
        {
            // Only the catch here produces -1; any other value comes unchanged from the service. A
            // null group from the conversion is still passed to the service.
            try
            {
                AGTaskService ws = GetInstance();
                taskService.AGTaskGroup agTaskGroup2 = transAGTaskGroupData(agTaskGroup);
                return ws.AddTaskGroup(UserInfoHelper.GetInstance().Account.UserCID, agTaskGroup2);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskGroup()时发生错误！", ex);
            }
            return -1;
        }


        /// <summary>
        /// Outbound overload that maps one entity group to the service type. It copies the same
        /// nine fields as the inbound overload, and a null group gives null.
        /// </summary>
        private taskService.AGTaskGroup transAGTaskGroupData(NorraTor.Entity.AGTaskGroup agTaskGroup)
        {
            try
            {
                if (agTaskGroup != null)
                {
                    taskService.AGTaskGroup taskGroup = new taskService.AGTaskGroup();
                    taskGroup.BeginTime = agTaskGroup.BeginTime;
                    taskGroup.CID = agTaskGroup.CID;
                    taskGroup.EndTime = agTaskGroup.EndTime;
                    taskGroup.GroupNames = agTaskGroup.GroupNames;
                    taskGroup.ID = agTaskGroup.ID;
                    taskGroup.OprType = agTaskGroup.OprType;
                    taskGroup.Pause = agTaskGroup.Pause;
                    taskGroup.TaskIDs = agTaskGroup.TaskIDs;
                    taskGroup.TaskName = agTaskGroup.TaskName;
                    return taskGroup;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGTaskGroupData()时发生错误！", ex);
            }
            return null;
        }
        /// <summary>
        /// Copies all nine schedule fields into a new service object. transAGTaskInfoServiceData
        /// calls it once per list entry, and AddTaskScheduleConfig and UpdateTaskScheduleConfig
        /// call it for a single config. Null input returns null.
        /// </summary>
        private taskService.AGTaskScheduleConfig transAGTaskScheduleConfigData(NorraTor.Entity.AGTaskScheduleConfig agTaskScheduleConfig)
        {
            try
            {
                if (agTaskScheduleConfig != null)
                {
                    taskService.AGTaskScheduleConfig taskScheduleConfig = new taskService.AGTaskScheduleConfig();
                    taskScheduleConfig.ID = agTaskScheduleConfig.ID;
                    taskScheduleConfig.OneTimeBeginDate = agTaskScheduleConfig.OneTimeBeginDate;
                    taskScheduleConfig.OneTimeEndDate = agTaskScheduleConfig.OneTimeEndDate;
                    taskScheduleConfig.RecurringDate = agTaskScheduleConfig.RecurringDate;
                    taskScheduleConfig.RecurringTimeLevel = agTaskScheduleConfig.RecurringTimeLevel;
                    taskScheduleConfig.RunType = agTaskScheduleConfig.RunType;
                    taskScheduleConfig.TaskBegin = agTaskScheduleConfig.TaskBegin;
                    taskScheduleConfig.TaskEnd = agTaskScheduleConfig.TaskEnd;
                    taskScheduleConfig.TaskID = agTaskScheduleConfig.TaskID;
                    return taskScheduleConfig;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGTaskScheduleConfigData()时发生错误！", ex);
            }
            return null;
        }

        public int UpdateTaskInfo(NorraTor.Entity.AGTaskInfo agTaskInfo)
        {
            // Follows the same pattern as AddTaskInfo but returns the service's integer result.
            // Conversion happens before the call, so a null from the conversion still reaches the
            // service; -1 comes only from the catch.
            try
            {
                AGTaskService ws = GetInstance();
                taskService.AGTaskInfo agTaskInfoService = transAGTaskInfoServiceData(agTaskInfo);
                return ws.UpdateTaskInfo(UserInfoHelper.GetInstance().Account.UserCID, agTaskInfoService);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskInfo()时发生错误！", ex);
            }
            return -1;
        }

        public int UpdateTaskGroup(NorraTor.Entity.AGTaskGroup agTaskGroup)
        {
            // Converts through the outbound group overload and then calls the service; -1 comes
            // only from the catch.
            try
            {
                AGTaskService ws = GetInstance();
                taskService.AGTaskGroup agTaskGroupService = transAGTaskGroupData(agTaskGroup);
                return ws.UpdateTaskGroup(UserInfoHelper.GetInstance().Account.UserCID, agTaskGroupService);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskGroup()时发生错误！", ex);
            }
            return -1;
        }

        public int AddTaskScheduleConfig(NorraTor.Entity.AGTaskScheduleConfig agTaskScheduleConfig)
        {
            // Converts the single config and sends it; a null config becomes null before the call
            // and is forwarded.
            try
            {
                AGTaskService ws = GetInstance();
                taskService.AGTaskScheduleConfig agTaskScheduleConfigService=transAGTaskScheduleConfigData(agTaskScheduleConfig);

                return ws.AddTaskScheduleConfig(UserInfoHelper.GetInstance().Account.UserCID, agTaskScheduleConfigService);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskScheduleConfig()时发生错误！", ex);
            }
            return -1;
        }

        public int UpdateTaskScheduleConfig(NorraTor.Entity.AGTaskScheduleConfig agTaskScheduleConfig)
        {
            // Same flow as AddTaskScheduleConfig but with the update operation; -1 comes only from
            // a caught exception.
            try
            {
               
                AGTaskService ws = GetInstance();
                taskService.AGTaskScheduleConfig agTaskScheduleConfigService = transAGTaskScheduleConfigData(agTaskScheduleConfig);
                return ws.UpdateTaskScheduleConfig(UserInfoHelper.GetInstance().Account.UserCID, agTaskScheduleConfigService);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskScheduleConfig()时发生错误！", ex);
            }
            return -1;
        }

        public int DelTaskScheduleConfig(int id)
        {
            // The id is passed straight through with no conversion, so only a proxy failure or an
            // exception from the service leads to -1.
            try
            {
               
                AGTaskService ws = GetInstance();
                return ws.DelTaskScheduleConfig(UserInfoHelper.GetInstance().Account.UserCID, id);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelTaskScheduleConfig()时发生错误！", ex);
            }
            return -1;
        }

        public List<NorraTor.Entity.AGTaskResult> GetAGTaskResultData(string taskID)
        {

            // Works like GetAGTaskGroupData but uses a direct cast. An unzipped object of the
            // wrong type throws InvalidCastException, which is caught and gives null.
            try
            {
                AGTaskService ws = GetInstance();
                AGWebSerivceResponseOfByte agWebSerivceResponse = ws.GetAGTaskResultZip(UserInfoHelper.GetInstance().Account.UserCID,taskID);
                CLLog.Debug("[TaskServiceDataSource.GetAGTaskResultData] - RetCode=" + agWebSerivceResponse.RetCode + ", RetMessage=" + agWebSerivceResponse.RetMessage + ", ErrorMessage=" + agWebSerivceResponse.ErrorMessage);
                if (agWebSerivceResponse.RetCode == AGRetCode.AG_RET_OK && agWebSerivceResponse.ResultByte != null)
                {
                    List<AGTaskWebService.entity.AGTaskResult> responseData = (List<AGTaskWebService.entity.AGTaskResult>)CLFunction.UnzipResult(agWebSerivceResponse.ResultByte);
                    List<NorraTor.Entity.AGTaskResult> responseResult = new List<Entity.AGTaskResult>();
                    if (responseData != null)
                    {
                        for (int i = 0; i < responseData.Count; i++)
                        {
                            // Null entries are not skipped here. transGetKWData returns null for
                            // them and that null is added, so the list keeps the response's count:
                            // three items with one null give a list of three with one null
                            // element.
                            NorraTor.Entity.AGTaskResult taskResult = transGetKWData(responseData[i]);
                            responseResult.Add(taskResult);
                        }
                        return responseResult;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGTaskResultData()时发生错误！", ex);
            }

            return null;
        }

        private NorraTor.Entity.AGTaskResult transGetKWData(AGTaskWebService.entity.AGTaskResult taskResult)
        {
            // Copies five result fields. A null input returns null, and so does an exception, so
            // callers see null in both cases.
            try
            {
                if (taskResult != null)
                {
                    NorraTor.Entity.AGTaskResult result = new Entity.AGTaskResult();
                    result.FileName = taskResult.FileName;
                    result.ID = taskResult.ID;
                    result.Result = taskResult.Result;
                    result.TaskID = taskResult.TaskID;
                    result.UpdateTime = taskResult.UpdateTime;
                    return result;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transGetKWData()时发生错误！", ex);
                return null;
            }
            return null;

        }

        public byte[] ReadRusultFileData(string fileName)
        {
            // Returns whatever ResultByte holds, even when RetCode is not AG_RET_OK. No
            // decompression is done here, and a null proxy or response gives null through the
            // catch.
            try
            {               
                AGTaskService ws = GetInstance();
                AGWebSerivceResponseOfByte agWebSerivceResponse = ws.ReadRusultFileZip(UserInfoHelper.GetInstance().Account.UserCID, fileName);
                CLLog.Debug("[TaskServiceDataSource.ReadRusultFileData] - RetCode=" + agWebSerivceResponse.RetCode + ", RetMessage=" + agWebSerivceResponse.RetMessage + ", ErrorMessage=" + agWebSerivceResponse.ErrorMessage);
                return agWebSerivceResponse.ResultByte;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行ReadRusultFileData()时发生错误！", ex);
            }
            return null;
        }

        public int UpdateTaskGroupPause(int id, int pause)
        {
            // Sends the id and pause values unchanged; -1 comes only from a caught exception.
            try
            {
                AGTaskService ws = GetInstance();
                return ws.UpdateTaskGroupPause(UserInfoHelper.GetInstance().Account.UserCID, id, pause);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskGroupPause()时发生错误！", ex);
            }
            return -1;
        }

        public int DelTaskGroup(int id, string taskIDs)
        {
            // Forwards taskIDs as given, together with the group id; -1 comes only from a caught
            // exception.
            try
            {
                AGTaskService ws = GetInstance();
                return ws.DelTaskGroup(UserInfoHelper.GetInstance().Account.UserCID, id, taskIDs);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DelTaskGroup()时发生错误！", ex);
            }
            return -1;
        }

        public NorraTor.Entity.AGTaskInfo GetAllTaskInfoData(string taskID)
        {

            // Unpacks a single task object with a direct cast. A wrong type throws and is caught,
            // giving null, as do a non-OK RetCode and missing bytes.
            try
            {
                //调用查询所有任务接口
                AGTaskService ws = GetInstance();
                AGWebSerivceResponseOfByte agWebSerivceResponse = ws.GetAllTaskInfoZip(UserInfoHelper.GetInstance().Account.UserCID, taskID);
                CLLog.Debug("[TaskServiceDataSource.GetAllTaskInfoData] - RetCode=" + agWebSerivceResponse.RetCode + ", RetMessage=" + agWebSerivceResponse.RetMessage + ", ErrorMessage=" + agWebSerivceResponse.ErrorMessage);
                if (agWebSerivceResponse.RetCode == AGRetCode.AG_RET_OK && agWebSerivceResponse.ResultByte != null)
                {
                    AGTaskWebService.entity.AGTaskInfo taskinfo = (AGTaskWebService.entity.AGTaskInfo)CLFunction.UnzipResult(agWebSerivceResponse.ResultByte);

                    return transAGTaskInfoData(taskinfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllTaskInfoData()时发生错误！", ex);
            }

            return null;
        }

        private NorraTor.Entity.AGTaskInfo transAGTaskInfoData(AGTaskWebService.entity.AGTaskInfo agTaskInfoService)
        {
            // Converts one task inbound. Detail is copied through ToArray, and only when it is
            // non-null. Schedule configs are rebuilt as a new list that skips null entries, so two
            // configs with one null give a one-element list. If the service's AllTaskTime is null,
            // the entity's AllTaskTime keeps whatever value its constructor gave it.
            try
            {
                if (agTaskInfoService != null)
                {
                    NorraTor.Entity.AGTaskInfo agTaskInfo = new NorraTor.Entity.AGTaskInfo();
                     
                        agTaskInfo.TaskType = agTaskInfoService.TaskType;
                        agTaskInfo.TaskName = agTaskInfoService.TaskName;
                        agTaskInfo.TaskID = agTaskInfoService.TaskID;
                        agTaskInfo.Status = agTaskInfoService.Status;
                        agTaskInfo.Pause = agTaskInfoService.Pause;
                        agTaskInfo.ID = agTaskInfoService.ID;
                        if (agTaskInfoService.Detail != null) {
                            agTaskInfo.Detail = agTaskInfoService.Detail.ToArray();
                        }
                        agTaskInfo.CID = agTaskInfoService.CID;
                        if (agTaskInfoService.AllTaskTime != null)
                        {
                            int length = agTaskInfoService.AllTaskTime.Count;
                            agTaskInfo.AllTaskTime = new List<NorraTor.Entity.AGTaskScheduleConfig>();
                            for (int i = 0; i < length; i++)
                            {
                                if (agTaskInfoService.AllTaskTime[i] != null)
                                {
                                    NorraTor.Entity.AGTaskScheduleConfig taskConfig = transAGTaskScheduleConfig(agTaskInfoService.AllTaskTime[i]);
                                    agTaskInfo.AllTaskTime.Add(taskConfig);
                                }
                            }
                        }
                    return agTaskInfo;
                } 
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGTaskInfoData()时发生错误！", ex);
            }
            
            return null;
        }

        private NorraTor.Entity.AGTaskScheduleConfig transAGTaskScheduleConfig(AGTaskWebService.entity.AGTaskScheduleConfig agTaskScheduleConfigService)
        {
            // Inbound schedule conversion that copies the same nine fields as
            // transAGTaskScheduleConfigData, in the opposite direction. Null input gives null.
            try
            {
                if (agTaskScheduleConfigService != null)
                {
                    NorraTor.Entity.AGTaskScheduleConfig taskScheduleConfig = new Entity.AGTaskScheduleConfig();
                    taskScheduleConfig.TaskID = agTaskScheduleConfigService.TaskID;
                    taskScheduleConfig.TaskEnd = agTaskScheduleConfigService.TaskEnd;
                    taskScheduleConfig.TaskBegin = agTaskScheduleConfigService.TaskBegin;
                    taskScheduleConfig.RunType = agTaskScheduleConfigService.RunType;
                    taskScheduleConfig.RecurringTimeLevel = agTaskScheduleConfigService.RecurringTimeLevel;
                    taskScheduleConfig.RecurringDate = agTaskScheduleConfigService.RecurringDate;
                    taskScheduleConfig.OneTimeEndDate = agTaskScheduleConfigService.OneTimeEndDate;
                    taskScheduleConfig.OneTimeBeginDate = agTaskScheduleConfigService.OneTimeBeginDate;
                    taskScheduleConfig.ID = agTaskScheduleConfigService.ID;
                    return taskScheduleConfig;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transAGTaskInfoData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a new proxy on every call. It reads the address from the AGTaskServiceAddr app
        /// setting and attaches a SOAP header with the user id, product id and token of the current
        /// account. It returns null if the setting is empty or if anything throws, such as a
        /// missing account; callers then throw on their first service call and end up in their own
        /// catch.
        /// </summary>
        private AGTaskService GetInstance()
        {
            AGTaskService service = null; //WebService接口对象
            try
            {
                // The indexer gives null when the key is absent, so ToString throws here and the
                // catch leaves service null.
                string wsUrl = System.Configuration.ConfigurationSettings.AppSettings["AGTaskServiceAddr"].ToString();

                if (!string.IsNullOrEmpty(wsUrl))
                {
                    service = new AGTaskService();
                    service.Url = wsUrl;

                    // Header values are read from the account when the proxy is built, so a token
                    // that changes later is not seen by this proxy. This does not matter in
                    // practice, because each public method builds its own proxy.
                    MySoapHeader header = new MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    service.MySoapHeaderValue = header;
                }
                else
                {
                    // Logged only at info level. The null proxy returned from here makes the
                    // caller's next service call throw, and that caller then returns null or -1.
                    CLLog.Info("NorraTor.DDL.taskService.AGTaskService URL is null.");
                }
            }
            catch (System.Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return service;
        }
    }
}
