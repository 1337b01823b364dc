/*
 * Forwards the program's data requests to a set of service data source classes and returns their
 * results unchanged. Nearly every public method builds a fresh data source object, calls the
 * method of the same or a similar name with the same arguments, and lets that object go.
 * DataReader holds no fields, so calls share no state, with one exception: GetAGDefaultAccount
 * caches account lists per mediaId in the process-wide UserInfoHelper instance. The SMB login path
 * runs several login checks and merges them through CompareLoginStatus, compareRoleLicense and
 * compareRoleLicense2. Both merge helpers build lookups with transRoleLicense.
 */
using NorraTor.Common;
using NorraTor.DDL.customerReportService;
using NorraTor.DDL.ideaService;
using NorraTor.DDL.planService;
using NorraTor.DDL.unitService;
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using NorraTor.Entity.TaskManager;
using System.ComponentModel;

namespace NorraTor.DDL
{
    /// <summary>
    /// 数据读取类
    /// </summary>
    public class DataReader
    {
        /// <summary>
        /// 获取跟踪事件数据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="eids"></param>
        /// <param name="preSymbol">字段前缀</param>
        /// <returns></returns>
        public List<AGTrackingEvt> GetTrackingEventData(DateTime startDate, DateTime endDate, int[] eids, string preSymbol)
        {
            // A new RevServiceDataSource is created for this one call. The date range, the eids
            // array and the field prefix are passed through exactly as given, and the returned
            // list is the data source's own object.
            RevServiceDataSource revDataSource = new RevServiceDataSource();
            return revDataSource.GetTrackingEventData(startDate, endDate, eids, preSymbol);
        }

        /// <summary>
        /// 获取跟踪路径数据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="eids"></param>
        /// <returns></returns>
        public List<ClickLevel> GetTrackingEventRouteData(DateTime startDate, DateTime endDate, int[] eids)
        {
            // Follows the same per-call pattern as the event query but takes no prefix. Nothing
            // here checks that startDate precedes endDate or that eids is non-empty.
            RevServiceDataSource revDataSource = new RevServiceDataSource();
            return revDataSource.GetTrackingEventRouteData(startDate, endDate, eids);
        }

        /// <summary>
        /// 获取动态转化数据的时间列表
        /// </summary>
        /// <param name="agUpdateTime"></param>
        /// <returns></returns>
        public AGUpdateTimeInfo[] GetRevMinUpdateTimeByDate(AGUpdateTimeInfo[] agUpdateTime)
        {
            // The caller's array goes straight to the rev data source, and whatever array it
            // returns is handed back. GetUpdateTime takes the same element type but sends it to
            // the customer report data source.
            RevServiceDataSource revDataSource = new RevServiceDataSource();
            return revDataSource.GetRevMinUpdateTimeByDate(agUpdateTime);
        }
        
        /// <summary>
        /// 获取AG搜索词查询
        /// </summary>
        /// <param name="accids"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="rptType"></param>
        /// <returns></returns>
        public List<AGReportData> GetAGSearchWordData(int[] accids, DateTime startDate, DateTime endDate, string rptType)
        {
            // This method checks neither the accids nor the date range. rptType is forwarded as a
            // plain string to a fresh CustomerReportServiceDataSource.
            CustomerReportServiceDataSource customerReportService = new CustomerReportServiceDataSource();
            return customerReportService.GetAGSearchWordData(accids, startDate, endDate, rptType);
        }

        /// <summary>
        /// 根据关键词获得关键词和匹配类型
        /// </summary>
        /// <param name="kwList"></param>
        /// <returns></returns>
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList)
        {
            // GetSrc3ByKeyWord, GetKW and GetKWInfoByUkey each build their own
            // KeywordServiceDataSource, so keyword lookups reuse nothing between calls.
            KeywordServiceDataSource kw = new KeywordServiceDataSource();
            return kw.GetSrc3ByKeyWord(kwList);
        }

        /// <summary>
        /// 获得当前账户下指定计划、指定组的关键词列表
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="plan"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public AGDescription[] GetKW(int accid, string plan, string group)
        {
            KeywordServiceDataSource kw = new KeywordServiceDataSource();
            return kw.GetKW(accid, plan, group);
        }

        /// <summary>
        /// Resolves keyword descriptions for the given ukeys. The array is forwarded as is, and
        /// null or empty input is not handled here.
        /// </summary>
        public AGDescription[] GetKWInfoByUkey(string[] ukeys)
        {
            KeywordServiceDataSource kw = new KeywordServiceDataSource();
            return kw.GetKWInfoByUkey(ukeys);
        }

        /// <summary>
        /// 根据创意查询创意ID列表
        /// </summary>
        /// <param name="ideaList"></param>
        /// <returns></returns>
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList)
        {
            // The local is named kw, but idea lookups here and in GetIdea go through
            // IdeaServiceDataSource, not the keyword source.
            IdeaServiceDataSource kw = new IdeaServiceDataSource();
            return kw.GetSrc3ByIdea(ideaList);
        }

        /// <summary>
        /// 获得所有关键词实体
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public List<AGDescription> GetOptKwData(int uid)
        {
            // Each method that works on opt groups and their members creates its own
            // OptSettingServiceDataSource. Examples are GetOptKwData, AddOpt, DelOpt and the
            // Add/Del Kw and Idea pairs. The uid selects the group on the data source side.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.GetOptKwData(uid);
        }

        /// <summary>
        /// 获取所有推荐创意实体
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public List<AGDescription> GetOptIdeaData(int uid)
        {
            // This is the idea counterpart of GetOptKwData. It takes the same uid and returns the
            // list without filtering.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.GetOptIdeaData(uid);
        }

        /// <summary>
        /// 获取所有优配组合列表
        /// </summary>
        /// <returns></returns>
        public AGOptimizing[] GetAllOpt()
        {
            // Takes no arguments and returns the data source's full array as received.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.GetAllOpt();
        }

        /// <summary>
        /// 获取所有的规则schema对象
        /// </summary>
        /// <returns></returns>
        public List<AGSchema> GetAllAGSchema()
        {
            // The rule-schema methods GetAllAGSchema, GetServiceVer, GetName, DownLoadfileData,
            // UpLoadfileData and AddAGSchema each create a fresh AGRuleServiceDataSource.
            AGRuleServiceDataSource ds = new AGRuleServiceDataSource();
            return ds.GetAllAGSchema();
        }

        /// <summary>
        /// 下载关键词和推荐创意数据
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public string[] DownLoadAGData(int accid)
        {
            // This overload takes only an account id and returns the data as a string array. The
            // three-argument overload below returns nothing.
            AGReportDownloadWebServiceDataSource ds = new AGReportDownloadWebServiceDataSource();
            return ds.DownLoadAGData(accid);
        }

        /// <summary>
        /// 下载账户关键词
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="curZallaBexInfo"></param>
        /// <param name="downDate"></param>
        public void DownLoadAGData(string filepath,ZallaBexInfo curZallaBexInfo,string downDate)
        {
            // Because the method is void, the caller gets no status back from this call. Any
            // failure can only surface as an exception from the data source.
            AGReportDownloadWebServiceDataSource ds = new AGReportDownloadWebServiceDataSource();
            ds.DownLoadAGData(filepath,curZallaBexInfo, downDate);
        }

        /// <summary>
        /// 添加AG逻辑组
        /// </summary>
        /// <param name="optname"></param>
        /// <returns></returns>
        public int AddOpt(string optname)
        {
            // The int from the data source is returned as is. This method does not interpret it.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.AddOpt(optname);
        }

        /// <summary>
        /// 获取优配组合属性值
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public AGOptimizing[] GetOptAttribData(int uid)
        {
            // Returns the attribute array for the group identified by uid, without copying or
            // filtering.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.GetOptAttribData(uid);
        }

        /// <summary>
        /// 删除优配组合属性值
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int DelOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            // Besides the uid, the agAttrib object is forwarded so the data source can tell which
            // attribute to remove. The int result comes back uninterpreted.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.DelOptAttrib(uid, agAttrib);
        }

        /// <summary>
        /// 增加优配组合属性值
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int AddOptAttrib(int uid, AGOptAttrib agAttrib)
        {
            // Mirrors DelOptAttrib with the same two arguments. The int result is passed back
            // unchanged.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.AddOptAttrib(uid, agAttrib);
        }

        /// <summary>
        /// 删除优配组合
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int DelOpt(int uid)
        {
            // Only the uid is sent. Whether member keywords, ideas or attributes go with the group
            // is decided by the data source.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.DelOpt(uid);
        }

        /// <summary>
        /// 根据关键词ID集获得关键词列表
        /// </summary>
        /// <param name="ukeys"></param>
        /// <returns></returns>
        public string[] GetUkeyKw(string[] ukeys)
        {
            // Takes an array of keyword ids and returns the string array produced by the data
            // source.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.GetUkeyKw(ukeys);
        }

        /// <summary>
        /// 根据推荐创意ID集获得推荐创意列表
        /// </summary>
        /// <param name="ukeys"></param>
        /// <returns></returns>
        public string[] GetUkeyIdea(string[] ukeys)
        {
            // The idea version of GetUkeyKw, using the same forwarding pattern.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.GetUkeyIdea(ukeys);
        }

        /// <summary>
        /// 添加关键词集
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        /// <returns></returns>
        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            // The whole agDescriptionList goes over in one call, and an int array comes back for
            // the batch.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.AddOptKw(uid, agDescriptionList);
        }

        /// <summary>
        /// 删除关键词集
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        /// <returns></returns>
        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            // The delete counterpart of AddOptKw, with the same uid and list arguments.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.DelOptKw(uid, agDescriptionList);
        }

        /// <summary>
        /// 添加推荐创意集
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        /// <returns></returns>
        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            // Adds idea entries to the group in one batch. The int array result is not inspected
            // here.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.AddOptIdea(uid, agDescriptionList);
        }

        /// <summary>
        /// 删除推荐创意集
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        /// <returns></returns>
        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            // The delete counterpart of AddOptIdea.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.DelOptIdea(uid, agDescriptionList);
        }

        /// <summary>
        /// 获取AG服务版本号
        /// </summary>
        /// <param name="schemaKey"></param>
        /// <returns></returns>
        public float GetServiceVer(string schemaKey)
        {
            // Returns the float the rule data source reports for this schemaKey, without rounding
            // or checks.
            AGRuleServiceDataSource ds = new AGRuleServiceDataSource();
            return ds.GetServiceVer(schemaKey);
        }

        /// <summary>
        /// 获取AG规则模块名
        /// </summary>
        /// <param name="schemaKey"></param>
        /// <returns></returns>
        public string GetName(string schemaKey)
        {
            // Looks up the name for a schemaKey through a fresh rule data source.
            AGRuleServiceDataSource ds = new AGRuleServiceDataSource();
            return ds.GetName(schemaKey);
        }

        /// <summary>
        /// 下载配置文件
        /// </summary>
        /// <param name="schemaKey"></param>
        /// <returns></returns>
        public byte[] DownLoadfileData(string schemaKey)
        {
            // Returns the same byte array reference that the data source returns. Nothing is
            // written to disk here.
            AGRuleServiceDataSource ds = new AGRuleServiceDataSource();
            return ds.DownLoadfileData(schemaKey);
        }

        /// <summary>
        /// 上传用户配置文件
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public int UpLoadfileData(byte[] data, string fileName)
        {
            // Sends the caller's byte array and file name together. The int result is returned
            // without interpretation.
            AGRuleServiceDataSource ds = new AGRuleServiceDataSource();
            return ds.UpLoadfileData(data, fileName);
        }

        /// <summary>
        /// 添加规则对象
        /// </summary>
        /// <param name="agSchema"></param>
        /// <returns></returns>
        public int AddAGSchema(AGSchema agSchema)
        {
            // Passes the whole AGSchema object to the rule data source.
            AGRuleServiceDataSource ds = new AGRuleServiceDataSource();
            return ds.AddAGSchema(agSchema);
        }

        /// <summary>
        /// 获取dsp扣费与转化数据
        /// </summary>
        /// <param name="key">取转换数据列的开始标识，dps一般为“rev”，Search为“prev”</param>
        /// <param name="accids"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeLevel"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public List<AGReportData> GetCostAndRev(string key, int[] accids, DateTime startDate, DateTime endDate, TIME_LEVEL timeLevel, int device)
        {
            // key is forwarded first and unchanged, as are timeLevel and device. This method does
            // not supply a default for key, so the caller must pass the value documented above.
            CustomerReportServiceDataSource ds = new CustomerReportServiceDataSource();
            return ds.GetCostAndRev(key, accids, startDate, endDate, timeLevel, device);
        }

        /// <summary>
        /// 获取关键词分析校验数据
        /// </summary>
        /// <param name="accidint"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<AnalysisDataRes> GetKWValidData(int[] accidint, DateTime startDate, DateTime endDate)
        {
            // Sends the account ids and date range to a fresh CustomerReportServiceDataSource.
            CustomerReportServiceDataSource ds = new CustomerReportServiceDataSource();
            return ds.GetKWValidData(accidint,startDate,endDate);
        }

        /// <summary>
        /// 获取分析数据
        /// </summary>
        /// <param name="accidint"></param>
        /// <param name="timeBegin"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<AnalysisDataRes> GetKWAnalysisData(int[] accidint, DateTime timeBegin, STAT_TYPE type)
        {
            // Unlike GetKWValidData, this takes only a start time plus a STAT_TYPE. Any end of the
            // range is determined on the data source side.
            CustomerReportServiceDataSource ds = new CustomerReportServiceDataSource();
            return ds.GetKWAnalysisData(accidint, timeBegin, type);
        }

        /// <summary>
        /// 搜索词与关键词的匹配查询（分词查询）
        /// </summary>
        /// <param name="words"></param>
        /// <param name="mode"></param>
        /// <param name="limit"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public List<BaiduSearchKeyword> GetKeywordsByModeOrderLimit(string[] words, int mode, int limit, int orderby)
        {
            // words, mode, limit and orderby are forwarded in that order. Nothing here checks
            // limit for zero or negative values.
            WordSegmentationServiceDataSource ds = new WordSegmentationServiceDataSource();
            return ds.GetKeywordsByModeOrderLimit(words, mode, limit,orderby);
        }

        /// <summary>
        /// 关键词分词
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="mode"></param>
        /// <param name="singelword"></param>
        /// <returns></returns>
        public AGSegmention[] GetTokenizedWordByMode(string keyword, int mode, bool singelword, string[] wordtype)
        {
            // Single-keyword segmentation. wordtype is forwarded even though the doc comment omits
            // it.
            WordSegmentationServiceDataSource ds = new WordSegmentationServiceDataSource();
            return ds.GetTokenizedWordByMode(keyword, mode, singelword, wordtype);
        }

        /// <summary>
        /// 关键词分词批量调用
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="mode"></param>
        /// <param name="singelword"></param>
        /// <returns></returns>
        public AGSegmention[][] GetTokenizedWordsByMode(string[] keyword, int mode, bool singelword, string[] wordtype)
        {
            // Batch form of GetTokenizedWordByMode. It returns one AGSegmention array per input
            // keyword as a jagged array, in whatever order the data source produces.
            WordSegmentationServiceDataSource ds = new WordSegmentationServiceDataSource();
            return ds.GetTokenizedWordsByMode(keyword, mode, singelword,wordtype);
        }

        /// <summary>
        /// 查询客户组
        /// </summary>
        /// <returns></returns>
        public  List<AGTaskGroup> GetAGTaskGroupData()
        {
            // The task group, task info, schedule config and result methods each create a fresh
            // TaskServiceDataSource.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.GetAGTaskGroupData();
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="agTaskInfo"></param>
        /// <returns></returns>
        public string AddTaskInfo(AGTaskInfo agTaskInfo)
        {
            // Returns the string the data source gives for the new task. GetAGTaskResultData and
            // GetAllTaskInfoData take a string taskID.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.AddTaskInfo(agTaskInfo);
        }

        /// <summary>
        /// 增加任务组
        /// </summary>
        /// <param name="agTaskGroup"></param>
        /// <returns></returns>
        public int AddTaskGroup(AGTaskGroup agTaskGroup)
        {
            // Forwards the group object and returns the int result unchanged.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.AddTaskGroup(agTaskGroup);
        }

        /// <summary>
        /// 修改任务
        /// </summary>
        /// <param name="agTaskInfo"></param>
        /// <returns></returns>
        public int UpdateTaskInfo(AGTaskInfo agTaskInfo)
        {
            // Update of an existing task through the same task data source.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.UpdateTaskInfo(agTaskInfo);
        }

        /// <summary>
        /// 修改任务组
        /// </summary>
        /// <param name="agTaskGroup"></param>
        /// <returns></returns>
        public int UpdateTaskGroup(AGTaskGroup agTaskGroup)
        {
            // Update of an existing task group. The int result is not checked here.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.UpdateTaskGroup(agTaskGroup);
        }

        /// <summary>
        /// 获得当前账户下指定计划、指定组的创意列表
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="plan"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public AGDescription[] GetIdea(int accid, string plan, string group)
        {
            // The local is named kw, but this uses IdeaServiceDataSource with the same
            // accid/plan/group arguments as GetKW.
            IdeaServiceDataSource kw = new IdeaServiceDataSource();
            return kw.GetIdea(accid, plan, group);
        }

        /// <summary>
        /// 获取所有计划列表
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public AGDescription[] GetPlan(int accid)
        {
            // Plans are listed per account through PlanServiceDataSource.
            PlanServiceDataSource ds = new PlanServiceDataSource();
            return ds.GetPlan(accid);
        }

        /// <summary>
        /// 获取所有单元列表
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="plan"></param>
        /// <returns></returns>
        public AGDescription[] GetGroup(int accid, string plan)
        {
            // Groups are listed through UnitServiceDataSource and need both accid and plan.
            UnitServiceDataSource ds = new UnitServiceDataSource();
            return ds.GetGroup(accid, plan);
        }

        /// <summary>
        /// 添加任务调度配置
        /// </summary>
        /// <param name="agTaskScheduleConfig"></param>
        /// <returns></returns>
        public int AddTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            // Schedule config add, update and delete all go through TaskServiceDataSource.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.AddTaskScheduleConfig(agTaskScheduleConfig);
        }

        /// <summary>
        /// 修改任务调度配置
        /// </summary>
        /// <param name="agTaskScheduleConfig"></param>
        /// <returns></returns>
        public int UpdateTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            // Passes the whole config object back for update.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.UpdateTaskScheduleConfig(agTaskScheduleConfig);
        }

        /// <summary>
        /// 删除任务调度配置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DelTaskScheduleConfig(int id)
        {
            // Deletion is by id alone.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.DelTaskScheduleConfig(id);
        }

        /// <summary>
        /// 根据任务ID获取任务结果
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public List<AGTaskResult> GetAGTaskResultData(string taskID)
        {
            // Returns the result list for a single task id.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.GetAGTaskResultData(taskID);
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public AGUserInfo GetUserInfo()
        {
            // The user lookup takes no arguments. Which user is returned is decided entirely by
            // UserWebServiceDataSource.
            UserWebServiceDataSource ds = new UserWebServiceDataSource();
            return ds.GetUserInfo();
        }

        /// <summary>
        /// 获取搜索&网盟账户
        /// </summary>
        /// <returns></returns>
        public List<ZallaBexInfo> GetAGDefaultAccount(int mediaId, int channelId)
        {
            // Caches account lists in the shared UserInfoHelper account, keyed only by mediaId.
            // For example, if the first call passes mediaId 1 with channelId 2 and a later call
            // passes mediaId 1 with channelId 3, the later call gets the cached list from the
            // first call without reaching the service.
            List<ZallaBexInfo> result = null;
            if (UserInfoHelper.GetInstance().Account.SuperAccoutInfo.ContainsKey(mediaId))
            {
                // On a cache hit, the cached list object itself is returned, so a caller that
                // edits it changes what later callers see.
                result = UserInfoHelper.GetInstance().Account.SuperAccoutInfo[mediaId];
            }
            else
            {
                ZallaBexServiceDataSource ds = new ZallaBexServiceDataSource();
                // On a miss, the service is asked once for this mediaId/channelId pair.
                result = ds.GetAGDefaultAccount(mediaId, channelId);
                // The result is stored even if it is null, so a null answer is also served from
                // the cache from then on.
                UserInfoHelper.GetInstance().Account.SuperAccoutInfo.Add(mediaId, result);
            }
            return result;
        }

        /// <summary>
        /// 读取结果文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public byte[] ReadRusultFileData(string fileName)
        {
            // Returns the bytes from the task data source unchanged.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.ReadRusultFileData(fileName);
        }

        /// <summary>
        /// 任务组暂停/启动
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public int UpdateTaskGroupPause(int id, int pause)
        {
            // pause is forwarded as an int flag. The method does not restrict it to particular
            // values.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.UpdateTaskGroupPause(id, pause);
        }

        /// <summary>
        /// 任务组删除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="taskIDs"></param>
        /// <returns></returns>
        public int DelTaskGroup(int id, string taskIDs)
        {
            // taskIDs is forwarded as a single string alongside the group id. Its format is left
            // to the data source.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.DelTaskGroup(id, taskIDs);
        }

        /// <summary>
        /// 获取任务信息
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public AGTaskInfo GetAllTaskInfoData(string taskID)
        {
            // Returns a single AGTaskInfo for the given task id.
            TaskServiceDataSource ds = new TaskServiceDataSource();
            return ds.GetAllTaskInfoData(taskID);
        }

        /// <summary>
        /// 获取全部账户
        /// </summary>
        /// <returns></returns>
        public ZallaBexInfo[] GetAllAccount()
        {

            // The parameterless overload reads the current user's UserCID from the UserInfoHelper
            // instance, so a user must already be set there before calling it.
            return GetAllAccount(UserInfoHelper.GetInstance().Account.UserCID);
        }

        /// <summary>
        /// 获取指定客户账户列表
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public ZallaBexInfo[] GetAllAccount(int cid)
        {
            // Lists the accounts of any customer id through a fresh ZallaBexServiceDataSource.
            // Unlike GetAGDefaultAccount, the result is not cached.
            ZallaBexServiceDataSource ds = new ZallaBexServiceDataSource();
            return ds.GetAllAccount(cid);
        }

        /// <summary>
        /// 添加搜索&网盟账户
        /// </summary>
        /// <param name="zallaBexInfo"></param>
        /// <returns></returns>
        public ZallaBexInfo AddSearchAndNetWorkAccount(ZallaBexInfo zallaBexInfo)
        {
            // Returns the ZallaBexInfo the data source produces, which may be a different object
            // from the one passed in.
            ZallaBexServiceDataSource ds = new ZallaBexServiceDataSource();
            return ds.AddSearchAndNetWorkAccount(zallaBexInfo);
        }

        /// <summary>
        /// 添加搜索&网盟账户
        /// </summary>
        /// <param name="zallaBexInfo"></param>
        /// <returns></returns>
        public ZallaBexInfo AddAccountV2(ZallaBexInfo zallaBexInfo)
        {
            // Has the same shape as AddSearchAndNetWorkAccount but calls AddAccountV2 on the data
            // source.
            ZallaBexServiceDataSource ds = new ZallaBexServiceDataSource();
            return ds.AddAccountV2(zallaBexInfo);
        }

        /// <summary>
        /// 修改搜索&网盟账户
        /// </summary>
        /// <param name="zallaBexInfo"></param>
        /// <returns></returns>
        public int UpdateAccount(ZallaBexInfo zallaBexInfo)
        {
            // The public name is UpdateAccount, but it calls UpdateAccountInfo on the data source.
            ZallaBexServiceDataSource ds = new ZallaBexServiceDataSource();
            return ds.UpdateAccountInfo(zallaBexInfo);
        }

        /// <summary>
        /// 验证用户是否存在并获取用户信息
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="systemID"></param>
        ///<param name="version"></param>
        /// <returns></returns>
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version)
        {
            // Plain login check with four arguments. The credentials go to the data source as
            // given.
            UserWebServiceDataSource ds = new UserWebServiceDataSource();
            return ds.AGUserValid(userName, password, systemID, version);
        }

        /// <summary>
        /// 验证用户是否存在并获取用户信息
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="systemID"></param>
        ///<param name="version"></param>
        ///<param name="productId"></param>
        /// <returns></returns>
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version,int productId)
        {
            // Same as the four-argument overload, plus productId.
            UserWebServiceDataSource ds = new UserWebServiceDataSource();
            return ds.AGUserValid(userName, password, systemID, version,productId);
        }

        /// <summary>
        /// 验证SMB用户
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="systemID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public LoginStatus AGSmbUserValid(string userName, string password, int systemID, string version)
        {
            // Runs the SMB login, which also fills ls12 and ls13 through ref parameters.
            UserWebServiceDataSource ds = new UserWebServiceDataSource();
            LoginStatus ls12 = null;//套装id
            LoginStatus ls13 = null; //ALL
            var ls = ds.AGSmbUserValid(userName, password, systemID, version, ref ls12, ref ls13);
            // A null primary result is returned at once, without the extra login call or any
            // merging.
            if (ls != null)
            {
                #region SMB试用
                // The license list is taken from the three login results before the merges below.
                // Those merges replace ls13's status and license list, because ls13 becomes the
                // base object of the first CompareLoginStatus call.
                List<CusRoleLicense> SmbLicensList = GetSmbLicensList(ls, ls12, ls13);
                // Merges ls into ls13 and then ls12 into that result, so ls now refers to the ls13
                // object. Its status is OK if any of the three results is OK, and its licenses
                // come from compareRoleLicense.
                ls = CompareLoginStatus(CompareLoginStatus(ls13, ls), ls12);
                // A second, ordinary login check with the same credentials is merged in as well.
                // So four results feed the final status and licenses.
                var ls2 = ds.AGUserValid(userName, password, systemID, version);
                ls = CompareLoginStatus(ls, ls2);
                ls.SmbLicensList = SmbLicensList;
                #endregion
            }
            return ls;
        }

        /// <summary>
        /// Merges the license arrays of the three login results with compareRoleLicense2, starting
        /// from the list of a new LoginStatus. Because that merge stretches end dates instead of
        /// swapping license objects, an effective license is kept when another result for the same
        /// Cid has a later end.
        /// </summary>
        private List<CusRoleLicense> GetSmbLicensList(LoginStatus loginStatus3, LoginStatus loginStatus12, LoginStatus loginStatus13)
        {
            LoginStatus loginStatus = new LoginStatus();
            loginStatus.CusRoleLicensList = this.compareRoleLicense2(loginStatus.CusRoleLicensList, loginStatus3.CusRoleLicensList);
            loginStatus.CusRoleLicensList = this.compareRoleLicense2(loginStatus.CusRoleLicensList, loginStatus12.CusRoleLicensList);
            loginStatus.CusRoleLicensList = this.compareRoleLicense2(loginStatus.CusRoleLicensList, loginStatus13.CusRoleLicensList);
            // Converts the merged array to a list, or returns null when the last merge yields a
            // null array.
            return loginStatus.CusRoleLicensList != null ? loginStatus.CusRoleLicensList.ToList() : null;
        }

        /// <summary>
        /// Folds compareLoginStatus into baseLoginStatus and returns the base object. If
        /// compareLoginStatus is null, the base is returned untouched.
        /// </summary>
        private LoginStatus CompareLoginStatus(LoginStatus baseLoginStatus, LoginStatus compareLoginStatus)
        {
            if (compareLoginStatus != null)
            {
                // OK wins over any other status. For example, a base status that is not OK merged
                // with an OK result becomes OK. A non-OK compare result never overwrites the base
                // status, even if the base is also non-OK.
                if (baseLoginStatus.StatusCode != StatusCode.OK && compareLoginStatus.StatusCode == StatusCode.OK)
                {
                    baseLoginStatus.StatusCode = StatusCode.OK;
                }

                // The merged license array replaces the base's array.
                baseLoginStatus.CusRoleLicensList = this.compareRoleLicense(baseLoginStatus.CusRoleLicensList, compareLoginStatus.CusRoleLicensList);


            }
            return baseLoginStatus;
        }

        /// <summary>
        /// Merges two license arrays by Cid. Entries from license1 come first, then entries whose
        /// Cid appears only in license2. When a Cid appears in both arrays, the license1 entry is
        /// kept and its LicenseInfo may be taken from, or extended by, the license2 entry.
        /// </summary>
        private CusRoleLicense[] compareRoleLicense2(CusRoleLicense[] license1, CusRoleLicense[] license2)
        {
            // If license1 is null or empty, license2 is returned as is, even if it too is null.
            // This early return means transRoleLicense below always receives a non-empty array.
            if (license1 == null || license1.Length == 0)
            {
                return license2;
            }
            else
                if (license2 == null || license2.Length == 0)
                {
                    return license1;
                }


            Dictionary<int, CusRoleLicense> map1 = transRoleLicense(license1);
            Dictionary<int, CusRoleLicense> map2 = transRoleLicense(license2);


            List<CusRoleLicense> realList = new List<CusRoleLicense>();
            CusRoleLicense temp = null;
            CusRoleLicense temp2 = null;
            foreach (int ocid in map1.Keys)
            {
                temp = map1[ocid];
                if (map2.ContainsKey(ocid))
                {
                    temp2 = map2[ocid];
                    // Applies when at least one side has an effective license. The license1 entry
                    // takes license2's LicenseInfo only if its own is missing or not effective, so
                    // an effective license1 license is never replaced.
                    if ((temp.LicenseInfo != null && temp.LicenseInfo.Effective)
                        || (temp2.LicenseInfo != null && temp2.LicenseInfo.Effective))
                    {
                        if (temp.LicenseInfo == null || !temp.LicenseInfo.Effective)
                        {
                            temp.LicenseInfo = temp2.LicenseInfo;
                        }
                    }
                    else if ((temp.LicenseInfo != null && !temp.LicenseInfo.Effective)
                        || (temp2.LicenseInfo != null && !temp2.LicenseInfo.Effective))
                    {
                        if (temp.LicenseInfo == null)
                        {
                            temp.LicenseInfo = temp2.LicenseInfo;
                        }
                    }

                    // Afterwards, when both sides have LicenseInfo, the end time becomes the later
                    // of the two. For example, with license1 effective and ending on day 10 and
                    // license2 not effective but ending on day 20, the kept license stays
                    // effective and now ends on day 20.
                    if (temp.LicenseInfo != null && temp2.LicenseInfo != null)
                    {
                        if (temp.LicenseInfo.EndDatetime < temp2.LicenseInfo.EndDatetime)
                        {
                            temp.LicenseInfo.EndDatetime = temp2.LicenseInfo.EndDatetime;
                        }
                    }
                }
                realList.Add(temp);
            }

            // Adds the Cids found only in license2. Cids present in both arrays were already added
            // in the first loop, so none are added twice.
            foreach (int ocid in map2.Keys)
            {
                if (map1.ContainsKey(ocid))
                {
                    continue;
                }

                realList.Add(map2[ocid]);
            }


            return realList.ToArray();
        }


        /// <summary>
        /// Merges license arrays by Cid like compareRoleLicense2, with the same early returns and
        /// output order. The difference is what happens when license1 is already effective: this
        /// version swaps in license2's whole LicenseInfo object when it ends later, instead of
        /// extending the end time.
        /// </summary>
        private CusRoleLicense[] compareRoleLicense(CusRoleLicense[] license1, CusRoleLicense[] license2)
        {
            if (license1 == null || license1.Length == 0)
            {
                return license2;
            }
            else
                if (license2 == null || license2.Length == 0)
                {
                    return license1;
                }


            Dictionary<int, CusRoleLicense> map1 = transRoleLicense(license1);
            Dictionary<int, CusRoleLicense> map2 = transRoleLicense(license2);


            List<CusRoleLicense> realList = new List<CusRoleLicense>();
            CusRoleLicense temp = null;
            CusRoleLicense temp2 = null;
            foreach (int ocid in map1.Keys)
            {
                temp = map1[ocid];
                if (map2.ContainsKey(ocid))
                {
                    temp2 = map2[ocid];
                    // As in compareRoleLicense2, a missing or non-effective license1 license takes
                    // license2's LicenseInfo whenever either side is effective.
                    if ((temp.LicenseInfo != null && temp.LicenseInfo.Effective)
                        || (temp2.LicenseInfo != null && temp2.LicenseInfo.Effective))
                    {
                        if (temp.LicenseInfo == null || !temp.LicenseInfo.Effective)
                        {
                            temp.LicenseInfo = temp2.LicenseInfo;
                        }
                        else if (temp.LicenseInfo != null && temp2.LicenseInfo != null
                        && temp.LicenseInfo.EndDatetime.CompareTo(temp2.LicenseInfo.EndDatetime) < 0)
                        {
                            temp.LicenseInfo = temp2.LicenseInfo;
                        }
                    }
                    else if ((temp.LicenseInfo != null && !temp.LicenseInfo.Effective)
                        || (temp2.LicenseInfo != null && !temp2.LicenseInfo.Effective))
                    {
                        if (temp.LicenseInfo == null)
                        {
                            temp.LicenseInfo = temp2.LicenseInfo;
                        }
                    }

                }
                realList.Add(temp);
            }

            // Appends the entries whose Cid is only in license2, after all license1 entries.
            foreach (int ocid in map2.Keys)
            {
                if (map1.ContainsKey(ocid))
                {
                    continue;
                }

                realList.Add(map2[ocid]);
            }


            return realList.ToArray();
        }

        /// <summary>
        /// 角色列表转换
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        private Dictionary<int, CusRoleLicense> transRoleLicense(CusRoleLicense[] license)
        {
            // Returns null for null or empty input, so callers must handle a null map. The compare
            // methods avoid this by returning early.
            Dictionary<int, CusRoleLicense> roleMap = null;
            if (license != null && license.Length > 0)
            {
                roleMap = new Dictionary<int, CusRoleLicense>();
                foreach (CusRoleLicense temp in license)
                {
                    // On a duplicate Cid, the first entry in array order wins and later ones are
                    // dropped. For example, entries with Cid 5, 7 and 5 give a two-key map holding
                    // the first Cid 5 entry.
                    if (roleMap.ContainsKey(temp.Cid))
                    {
                        continue;
                    }

                    roleMap.Add(temp.Cid, temp);
                }
            }

            return roleMap;
        }



        /// <summary>
        /// 获取客户设置
        /// </summary>
        /// <returns></returns>
        public AGCustomerSetting GetCustomerSettings()
        {
            // Customer settings come from ZallaBexServiceDataSource through a fresh instance, with
            // no caching here.
            ZallaBexServiceDataSource ds = new ZallaBexServiceDataSource();
            return ds.GetCustomerSettings();
        }

        /// <summary>
        /// 获取客户列定义
        /// </summary>
        /// <returns></returns>
        public List<AGRevDef> GetCustomCols()
        {
            // Column definitions come from a fresh RevServiceDataSource on every call.
            RevServiceDataSource ds = new RevServiceDataSource();
            return ds.GetCustomCols();
        }

        /// <summary>
        /// 获取Eids列定义
        /// </summary>
        /// <returns></returns>
        public List<AGNewRevDetailDef> GetEidColumns()
        {
            // The Eid column definitions use the same per-call rev data source.
            RevServiceDataSource ds = new RevServiceDataSource();
            return ds.GetEidColumns();
        }

        /// <summary>
        /// 添加异步报表下载任务
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        public int AddAGReportDownloadTask(AGReportDownloadTask agReportDownloadTask)
        {
            // Returns the int the async job data source gives for the new task.
            // GetAGReportDownloadTaskStatus and GetAGReportUrl take an int jobID.
            AsyncJobWebServiceDataSource ds = new AsyncJobWebServiceDataSource();
            return   ds.AddAGReportDownloadTask(agReportDownloadTask);
        }

        /// <summary>
        /// 获取异步报表下载任务状态
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public AGReportDownloadStatus GetAGReportDownloadTaskStatus(int jobID)
        {
            // Polls the status once per call. This method neither waits nor retries.
            AsyncJobWebServiceDataSource ds = new AsyncJobWebServiceDataSource();
            return ds.GetAGReportDownloadTaskStatus(jobID);
        }

        /// <summary>
        /// 获取下载路径
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public string GetAGReportUrl(int jobID)
        {
            // Returns the report path string for the given job.
            AsyncJobWebServiceDataSource ds = new AsyncJobWebServiceDataSource();
            return ds.GetAGReportUrl(jobID);
        }


        /// <summary>
        /// 动态转化数据的时间列表
        /// </summary>
        /// <param name="agUpdateList"></param>
        /// <returns></returns>
        public AGUpdateTimeInfo[] GetUpdateTime(AGUpdateTimeInfo[] agUpdateList)
        {
            // Sends the update list to CustomerReportServiceDataSource. GetRevMinUpdateTimeByDate
            // sends the same type to the rev data source.
            CustomerReportServiceDataSource ds = new CustomerReportServiceDataSource();
            return ds.GetUpdateTime(agUpdateList);
        }

        /// <summary>
        /// The caller's BindingList is handed to AGTaskConfDataSource. The method returns nothing,
        /// so any results must arrive through that list.
        /// </summary>
        public void BindingTaskConfList(BindingList<AGTaskListClass> bindinglist)
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            ds.BindingTaskConfList(bindinglist);
        }

        /// <summary>
        /// Returns the list built by the data source's getClientTaskBindingList, as received.
        /// </summary>
        public BindingList<AGTaskListClass> GetClientTaskBindingList()
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.getClientTaskBindingList();
        }

        /// <summary>
        /// The task-config methods up to GetInputFileUrl each create a fresh AGTaskConfDataSource
        /// and return its bool or list.
        /// </summary>
        public bool UpdateTaskConfigStatus(AGTaskListClass tasklist, bool pause)
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.UpdateTaskConfigStatus(tasklist, pause);
        }


        /// <summary>
        /// Returns the bool from the data source. This method does not throw on a false result.
        /// </summary>
        public bool DeleteTaskConfig(AGTaskListClass tasklist)
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.DeleteTaskConfig(tasklist);
        }

        /// <summary>
        /// The public name is AddTaskConifg, but it calls AddTaskConfig on the data source.
        /// </summary>
        public bool AddTaskConifg(AGTask task)
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.AddTaskConfig(task);
        }

        /// <summary>
        /// 修改任务
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool UpdateTaskConfig(AGTask task)
        {
            // The whole AGTask is passed back for update.
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.UpdateTaskConfig(task);
        }

        /// <summary>
        /// Returns the result list for the given task object.
        /// </summary>
        public BindingList<AGTaskExcuteResult> CheckTaskResult(AGTask task)
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.CheckTaskResult(task);
        }

        /// <summary>
        /// Takes no arguments and returns the string from the data source.
        /// </summary>
        public String GetInputFileUrl()
        {
            AGTaskConfDataSource ds = new AGTaskConfDataSource();
            return ds.GetInputFileUrl();
        }

        public AGUserInfo GetUser(string username, int productId)
        {
            // The public name is GetUser, but it calls GetAGUser on UserMgrWebServiceDataSource,
            // scoped by productId.
            UserMgrWebServiceDataSource ds = new UserMgrWebServiceDataSource();
            return ds.GetAGUser(username, productId);
        }

        public AGUserInfo CreateSogouUserCustomerM(AGUserInfo userInfo, string cname, int productId)
        {
            UserMgrWebServiceDataSource ds = new UserMgrWebServiceDataSource();
            // Forwards the user object, customer name and productId, and returns the AGUserInfo
            // the data source produces.
            return ds.CreateSogouUserCustomerM(userInfo, cname, productId);
        }

        public bool ResetUserPasswordM(string username, string password, int productId)
        {
            // The new password is forwarded as given.
            UserMgrWebServiceDataSource ds = new UserMgrWebServiceDataSource();
            return ds.ResetUserPasswordM(username, password, productId);
        }

        public int CreateSogouCustomerM(string cname, int userid, int productId)
        {
            // Customer creation goes through CustomerMgrWebServiceDataSource, not the user
            // management source.
            CustomerMgrWebServiceDataSource ds = new CustomerMgrWebServiceDataSource();
            return ds.CreateSogouCustomerM(cname, userid, productId);
        }

        public int InitQuota(int cid, int mediaId, string accname, int quota)
        {
            // The four quota methods each create a fresh AGQuotaServiceDataSource. Only InitQuota
            // takes a mediaId.
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            return ds.InitQuota(cid, mediaId, accname, quota);
        }

        public int AddQuota(int cid, string accname, int quota)
        {
            // Adds quota for the account name under cid. This method checks no sign or range on
            // quota.
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            return ds.AddQuota(cid, accname, quota);
        }

        public int ExpendQuota(int cid, string accname, int quota)
        {
            // Spends quota. Any check that the balance covers the amount is left to the data
            // source.
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            return ds.ExpendQuota(cid, accname, quota);
        }

        public int GetQuota(string accname)
        {
            // Looks up quota by account name alone, with no cid.
            AGQuotaServiceDataSource ds = new AGQuotaServiceDataSource();
            return ds.GetQuota(accname);
        }

        public bool UpdateUname(int uid, string uname)
        {
            // Renames a group through the opt settings data source and returns its bool result.
            OptSettingServiceDataSource ds = new OptSettingServiceDataSource();
            return ds.UpdateUname(uid, uname);
        }
    }
}
