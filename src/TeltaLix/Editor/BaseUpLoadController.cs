/*
 * Uploads one account's pending local edits to the engine client and then records the outcome.
 * UpLoad stores the caller's account and run state, and Init clears the id maps, opens the result
 * folder, gets the client and loads the account tables. UpLoad then runs the adds and modifies
 * from plans down to images, followed by the deletes from sitelinks up to plans. Each step reads
 * pending rows through agData and merges modify rows into one object per id. It validates them
 * through infoService, completes them from the account tables and pages them through Send. For
 * each accepted row it removes the pending row and writes a result line. Plan and unit adds write
 * the engine's new ids into allAddPlanDataDic and allAddUnitDataDic, which later child steps read.
 * AddResultInfo runs at the end and after an exception or a stop: it re-downloads the account,
 * writes a history record and updates the parent ids, but only if some row succeeded.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Common;
using System.Data;
using NorraTor.Function;
using ICSharpCode.SharpZipLib;
using NorraTor.Login;
using System.IO;
using System.Runtime.Serialization.Json;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using AGBaseEntity;
using AGBaseEntity.Entity;
using PlanInfo = AGBaseEntity.PlanInfo;
using UnitInfo = AGBaseEntity.UnitInfo;
namespace TeltaLix.Editor
{
    /// <summary>
    /// Base for uploading one account's pending local edits. Subclasses supply the engine-specific
    /// work through the virtual methods, and this class reads, merges and checks the rows.
    /// </summary>
    public class BaseUpLoadController
    {
        #region Event
        /// <summary>
        /// Backing delegate for UpLoadRefreshInterFace. It stays null until a handler subscribes,
        /// and SetProgress invokes it with the progress code and two null arguments.
        /// </summary>
        private RefreshInterFaceEventHandler RefreshInterFace;
        /// <summary>
        /// The accessors wrap a private delegate, so only this class can raise the progress event,
        /// through SetProgress.
        /// </summary>
        public event RefreshInterFaceEventHandler UpLoadRefreshInterFace
        {
            // Delegate combination appends the handler, so a handler added twice is called twice
            // per progress report and needs two removals to go away.
            add { RefreshInterFace += value; }
            remove { RefreshInterFace -= value; }
        }

        /// <summary>
        /// Backing delegate for UpLoadRefreshGrid. SetDataTable invokes it with the level, image
        /// index, image column, count and column name that StepDone computes for each finished
        /// step.
        /// </summary>
        private RefreshGridEventHandler RefreshGrid;
        /// <summary>
        /// Raised only through SetDataTable, so grid refreshes happen only when a subclass reports
        /// a finished row.
        /// </summary>
        public event RefreshGridEventHandler UpLoadRefreshGrid
        {
            // Same accessor pattern as the progress event. Removing a handler takes away one
            // occurrence, and removing one that was never added does nothing.
            add { RefreshGrid += value; }
            remove { RefreshGrid -= value; }
        }
        #endregion EventEnd

        #region fields

        // 客户端WEBSERVICE对象
        protected CLService clService = null;

        /// <summary>
        /// Replaced by the caller's account at the start of every UpLoad, so this default instance
        /// only covers calls made before that.
        /// </summary>
        protected ZallaBexInfo accInfo = new ZallaBexInfo();

        // 操作信息
        protected UpLoadOperateInfo oprInfo = new UpLoadOperateInfo();

        // 操作状态
        protected UpLoadStatus status = UpLoadStatus.INITIALVALUE;

        // 是否存在成功操作
        protected bool isSuccessUpLoad = false;

        // API对象
        protected NorraTor.RENTETIX.AGAPI agAPI = null;

        // 本地数据Dao
        protected AGBaseDao.agdata.BaseAgdata agData = null;

        // 排名数据Dao
        protected AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata bidDataDao = null;

        // <RpPlanID, <QmPlanID, PlanName>>
        // 添加JAVA中Upload的Plan数据
        protected Dictionary<long, NameValuePair> allAddPlanDataDic = new Dictionary<long, NameValuePair>();

        // <RpPlanID, <RpUnitID, <Qm推广组ID, 推广组名称>>>
        // 添加JAVA中Upload的Unit数据
        protected Dictionary<long, Dictionary<long, NameValuePair>> allAddUnitDataDic = new Dictionary<long, Dictionary<long, NameValuePair>>();

        // <添加计划id>
        // Java中删除的Plan列表
        protected List<long> allDeletePlanIdList = new List<long>();

        // <RpPlanID, <QmUnitID>>
        // Java中删除的Unit列表
        protected Dictionary<long, List<long>> allDeleteUnitIdDic = new Dictionary<long, List<long>>();

        /// <summary>
        /// Set from the caller on each UpLoad, so all rows of one run share a single timestamp.
        /// </summary>
        protected DateTime nowTime = DateTime.MinValue;

        // DataTable
        protected DataTable planDT = new DataTable();

        /// <summary>
        /// Unit table of the account, replaced by GetAccountData on every run. GetUnitName, SetUnit
        /// and the group-name check in CheckUnitData read it, matching rows on the src1 plan id and
        /// the src2 unit id.
        /// </summary>
        protected DataTable groupDT = new DataTable();

        /// <summary>
        /// Keyword table of the account. SetKeyword looks rows up with Rows.Find and SetSEKeyword
        /// with a Select filter. The three pending keyword readers declare a local of the same
        /// name, so they never touch this field.
        /// </summary>
        protected DataTable keywordDT = new DataTable();

        /// <summary>
        /// Creative table of the account. Both SetCreative overloads scan it row by row until the
        /// plan, group and creative ids all match.
        /// </summary>
        protected DataTable ideaDT = new DataTable();

        /// <summary>
        /// Sitelink table of the account, read only by GetSublinkNotNullData through Rows.Find. The
        /// three sitelink readers hold their pending rows in a local of the same name instead.
        /// </summary>
        protected DataTable sublinkDT = new DataTable();

        /// <summary>
        /// Phone table of the account. GetPhoneInfoNotNullData reads it with Rows.Find on three
        /// ids, and SetPhoneInfo scans it on group id and phone id.
        /// </summary>
        protected DataTable phoneDT = new DataTable();

        /// <summary>
        /// Image table of the account, read only by GetImageNotNullData through Rows.Find on plan,
        /// group and image id.
        /// </summary>
        protected DataTable imageDT = new DataTable();

        // keyword名称Dic
        protected Dictionary<string, string> kwNameDic = null;

        // plan设备对应 Dic  key planid value 0 pc 1 yd
        protected Dictionary<string, int> planDeviceDic = null;

        /// <summary>
        /// Rebuilt per account in CreateDirectory, so this value only holds until Init runs.
        /// </summary>
        protected string filePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\Hist\\";

        // 文件后缀 
        protected string fileSuffix = ".result";

        //写OperateResult类型数据
        protected TextWriter tw = null;

        //方便查看Plan Unit Keyword Creative的操作个数，以便在百度那边完成操作时通知主界面刷新相应的DataGridView:
        protected UpLoadOperateInfoCollection oprInfoCollection = new UpLoadOperateInfoCollection();

        // 信息修改（比如计划名，关键词，创意中包含"^"符号，则替换成空白）
        protected TeltaLix.Interface.IInfo infoService = null;

        // 操作搜索引擎（百度 1  搜狗 2）
        protected int SE = 1;

        #endregion fields

        /// <summary>
        /// Both stores are opened with constant names and password. clService stays null until
        /// InitCLService runs inside UpLoad. infoService is not assigned in this class, yet every
        /// Check method calls it, so it must be set before an upload that has rows to check.
        /// </summary>
        public BaseUpLoadController()
        {
            // Both stores are opened once per controller and reused by every upload run on it.
            agData = new AGBaseDao.agdata.BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            bidDataDao = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
        }

        #region property

        /// <summary>
        /// Write-only, so the UI can request a stop. IsUserCancel reads this between steps, which
        /// means a stop takes effect only at the next check.
        /// </summary>
        public UpLoadStatus Status
        {
            // UpLoad overwrites this field with its own status argument right after its first
            // cancel check. A value set here before UpLoad starts therefore affects only that
            // first check.
            set { this.status = value; }
        }

        #endregion property

        #region 数据操作方法

        /// <summary>
        /// 获取计划数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorPlan> GetAddPlanData()
        {
            // Each read target below is reset by TryParse on a failed parse, so a bad cell becomes
            // 0 or MinValue rather than keeping the initial value.
            long planId = 0;
            // Out target for the budget parse. Together with the ternary below, a blank or bad
            // budget is sent as 0 and is still marked specified, so CheckPlanData then judges
            // "0.00".
            double budget = 0;
            // This 0.1 is never used. float.TryParse always overwrites it, with 0 when the cell
            // cannot be parsed.
            float priceRatio = 0.1f;
            // 显示顺序
            int planLine = 1, showProb = 1;

            // These six strings hold the current row's raw cell text. Each one is reassigned from
            // the row before it is read, so no value carries over from one plan into the next.
            string regionTarget = string.Empty;
            string schedule = string.Empty;
            string negativeWords = string.Empty;
            string exactNegativeWords = string.Empty;
            string excludeIp = string.Empty;
            string extendAdType = string.Empty;

            // TryParse writes these on every row. A failed date on one row resets the value to
            // MinValue, so that row cannot inherit the previous row's date or its specified flag.
            DateTime beginTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;


            // 组织数据
            NameValuePair nvp = null;
            EditorPlan plan = null;
            List<EditorPlan> planList = null;

            // 取得计划数据
            DataTable planDT = agData.GetPlanA(accInfo.Accid, null);
            // Returns null, not an empty list, when there is nothing to add. CheckPlanData treats
            // null as "nothing to do".
            if (planDT != null && planDT.Rows.Count > 0)
            {
                // The list is created only when rows exist. The local planDT declared above holds
                // the pending add rows and hides the account's plan table field for the rest of
                // this method.
                planList = new List<EditorPlan>();

                // Rows are taken in table order and each one becomes a plan. For example, the
                // third row gets PlanLine 3, because planLine starts at 1 and rises once per row.
                foreach (DataRow dRow in planDT.Rows)
                {
                    plan = new EditorPlan();
                    // A non-numeric id becomes 0.
                    plan.PlanId = long.TryParse(dRow["src1"].ToString(), out planId) ? planId : 0;

                    // The name is copied as it is and marked specified. This makes CheckPlanData
                    // run the duplicate-name check on every added plan.
                    plan.PlanName = dRow["des1"].ToString();
                    plan.PlanNameSpecified = true;

                    plan.Budget = double.TryParse(dRow["budget"].ToString(), out budget) ? budget : 0;
                    plan.BudgetSpecified = true;

                    // Only the text "1" pauses the plan. "0", blank or any other text leaves it
                    // running, and the pause flag is sent in every case.
                    plan.Pause = dRow["pause"].ToString() == "1" ? true : false;
                    plan.PauseSpecified = true;

                    regionTarget = dRow["regionTarget"].ToString();
                    // An empty cell leaves the field unspecified, so nothing is sent for it. The
                    // raw text is still kept in RegionStr.
                    if (!string.IsNullOrEmpty(regionTarget))
                    {
                        // GetRegion keeps only runs of digits, so a cell such as "110, 120"
                        // becomes the two codes "110" and "120".
                        plan.RegionTarget = GetRegion(regionTarget);
                        plan.RegionTargetSpecified = true;
                    }
                    plan.RegionStr = regionTarget;

                    schedule = dRow["schedule"].ToString();
                    // Schedule is always marked specified on add, even when the cell is empty.
                    plan.Schedule = GetSchedule(schedule, BaseGlobalData.GetInstance().OpType_Add);
                    plan.ScheduleSpecified = true;
                    // ScheduleStr keeps the raw text next to the parsed triples. The original cell
                    // therefore survives even when GetSchedule returns null for an empty schedule
                    // on add.
                    plan.ScheduleStr = schedule;

                    negativeWords = dRow["negativeWords"].ToString();
                    if (!string.IsNullOrEmpty(negativeWords))
                    {
                        // GetArray splits on '|', trims each piece and drops blank ones, so "a |
                        // b||" becomes ["a","b"]. The Str field below keeps the untouched cell.
                        plan.NegativeWords = GetArray(negativeWords);
                        plan.NegativeWordsSpecified = true;
                    }
                    plan.NegativeWordsStr = negativeWords;

                    exactNegativeWords = dRow["exactNegativeWords"].ToString();
                    if (!string.IsNullOrEmpty(exactNegativeWords))
                    {
                        // Exact negative words follow the same split and the same rule: an empty
                        // cell leaves the field unspecified instead of sending an empty list.
                        plan.ExactNegativeWords = GetArray(exactNegativeWords);
                        plan.ExactNegativeWordsSpecified = true;
                    }
                    plan.ExactNegativeWordsStr = exactNegativeWords;

                    // TryParse writes 0 on failure and overwrites the initial 1. The rule on the
                    // next line is what turns a blank cell back into 1.
                    int.TryParse(dRow["showProb"].ToString(), out showProb);
                    // A stored or unparsable 0 is sent as 1.
                    plan.ShowProb = showProb == 0 ? 1 : showProb;
                    plan.ShowProbSpecified = true;

                    excludeIp = dRow["excludeIp"].ToString();
                    if (!string.IsNullOrEmpty(excludeIp))
                    {
                        // Excluded entries are split the same way as negative words, and nothing
                        // here checks their format. An empty cell keeps the field unspecified.
                        plan.ExcludeIp = GetArray(excludeIp);
                        plan.ExcludeIpSpecified = true;
                    }
                    plan.ExcludeIPStr = excludeIp;

                    float.TryParse(dRow["priceRatio"].ToString(), out priceRatio);
                    // The ratio is sent as parsed, or 0 when parsing fails, and it is always
                    // marked specified. CheckPlanData therefore runs the price-ratio check on
                    // every added plan.
                    plan.PriceRatio = priceRatio;
                    plan.PriceRatioSpecified = true;

                    // The ternary repeats what TryParse already does on failure. Either way a bad
                    // cell gives MinValue.
                    plan.StartDate = DateTime.TryParse(dRow["beginTime"].ToString(), out beginTime) ? beginTime : DateTime.MinValue;
                    // TryParse yields MinValue on failure, so only a real date marks the start
                    // date as specified.
                    if (beginTime > DateTime.MinValue)
                    {
                        plan.StartDateSpecified = true;
                    }
                    // The end date follows the same rule as the start date: only a parsed date
                    // later than MinValue marks it specified.
                    plan.EndDate = DateTime.TryParse(dRow["endTime"].ToString(), out endTime) ? endTime : DateTime.MinValue;
                    if (endTime > DateTime.MinValue)
                    {
                        plan.EndDateSpecified = true;
                    }

                    // Only "1" gives device 1, and every other cell, blank included, gives 0.
                    // TransPlan and SetPlan use the opposite default, where only "0" gives 0.
                    plan.Device = dRow["device"].ToString() == "1" ? 1 : 0;
                    plan.DeviceSpecified = true;

                    extendAdType = dRow["extendAdType"].ToString();
                    // Only the exact text "1" turns the extended type on. Anything else, including
                    // empty, sends an empty JSON array.
                    if (!string.IsNullOrEmpty(extendAdType) && "1".Equals(extendAdType))
                    {
                        plan.ExtendAdType = "[\"biyi\"]";
                    }
                    else
                    {
                        // Both branches produce the text of a JSON array, so the field always
                        // holds a well-formed array string.
                        plan.ExtendAdType = "[]";
                    }
                    plan.ExtendAdTypeSpecified = true;

                    // Only "1" means open. Every other value, empty included, sends "close".
                    plan.SearchIntention = (dRow["searchIntention"].ToString() == "1" ? "open" : "close");
                    plan.SearchIntentionSpecified = true;

                    // PlanLine carries the 1-based position of the row among the pending adds and
                    // is used for the grid and the result record.
                    plan.PlanLine = planLine;

                    // 线上ID和对应下载的计划Dictionary
                    if (!allAddPlanDataDic.ContainsKey(plan.PlanId))
                    {
                        // Only the first row with a given id creates a map entry. Value starts as
                        // the local id; AddPlan later overwrites it with the engine's id, and the
                        // child readers pick that value up.
                        nvp = new NameValuePair();
                        nvp.Name = plan.PlanName;
                        nvp.Value = plan.PlanId;
                        allAddPlanDataDic.Add(plan.PlanId, nvp);
                    }

                    // Rows with a repeated id still become separate plans in the list, even though
                    // they share one map entry.
                    planList.Add(plan);
                    planLine++;
                }
            }
            return planList;
        }

        /// <summary>
        /// 获取删除计划数据
        /// </summary>
        /// <returns>计划集合</returns>
        protected List<EditorPlan> GetDelPlanData()
        {
            // Out target for the id parse. A non-numeric src1 gives plan id 0.
            long planId = 0;
            EditorPlan plan = null;
            // Delete rows carry only the id and a 1-based line number.
            int planLine = 1;
            List<EditorPlan> planList = null;

            // 取得计划数据
            DataTable planDT = agData.GetPlanD(accInfo.Accid);
            // Pending deletes are read into a local that hides the planDT field. A null or empty
            // table returns null, and Send treats null as nothing to send.
            if (planDT != null && planDT.Rows.Count > 0)
            {
                planList = new List<EditorPlan>();

                foreach (DataRow dRow in planDT.Rows)
                {
                    plan = new EditorPlan();
                    plan.PlanId = long.TryParse(dRow["src1"].ToString(), out planId) ? planId : 0;
                    // Lines run 1, 2, 3 in table order, the same numbering as the add list.
                    plan.PlanLine = planLine;
                    planList.Add(plan);
                    planLine++;
                }
            }
            return planList;
        }

        /// <summary>
        /// 获取修改计划数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorPlan> GetUpdatePlanData()
        {
            // Modify lines start at 0, unlike the 1-based add and delete lists.
            long pid = 0;
            string colName = null, opValue = null;
            // plineInt counts distinct plans, not rows, so a plan with three changed columns
            // advances it only once.
            int plineInt = 0;

            //数据
            EditorPlan plan = null;
            List<EditorPlan> planList = null;
            Dictionary<long, EditorPlan> planDic = null;

            // Each row is one changed column, so one plan can appear in several rows.
            DataTable planDT = agData.GetPlanM(accInfo.Accid, null);
            if (planDT != null && planDT.Rows.Count > 0)
            {
                planList = new List<EditorPlan>();
                planDic = new Dictionary<long, EditorPlan>();
                foreach (DataRow dRow in planDT.Rows)
                {
                    // A non-numeric src1 becomes 0, so every such row merges into a single plan
                    // with id 0.
                    long.TryParse(dRow["src1"].ToString(), out pid);
                    colName = dRow["opColName"].ToString();
                    opValue = dRow["opValue"].ToString();
                    // Rows for the same plan are merged into a single EditorPlan. Later rows
                    // overwrite the same column if it repeats.
                    if (!planDic.ContainsKey(pid))
                    {
                        plan = new EditorPlan();
                        plan.PlanId = pid;
                        plan.PlanLine = plineInt;
                        // The first row creates the plan and applies its own column, so a plan
                        // that has only one changed row is complete after this call.
                        TransPlan(plan, colName, opValue);
                        planDic.Add(pid, plan);
                        plineInt++;
                    }
                    else
                    {
                        TransPlan(planDic[pid], colName, opValue);
                    }
                }

                // Dictionary order follows the order in which plans were first seen, which keeps
                // PlanLine ascending.
                foreach (long planId in planDic.Keys)
                {
                    planList.Add(planDic[planId]);
                }
            }
            return planList;
        }

        /// <summary>
        /// 转换计划数据
        /// </summary>
        /// <param name="plan">该次修改计划的集合</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        private void TransPlan(EditorPlan plan, string colName, string value)
        {
            // Null is ignored rather than thrown, so the column from this row is not recorded
            // anywhere.
            if (plan == null)
            {
                //目前假定：传入的plan是一定不为空的参数，故暂时返回
                return;
            }

            int showProb = 1;
            float priceRatio = 0;
            DateTime beginTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;

            // Column names are matched case-insensitively. An unknown column falls through the
            // switch and leaves both the plan's values and its Specified flags untouched.
            switch (colName.ToLower())
            {
                case "des1":
                    // value is already a string, so ToString returns the same text. CheckPlanData
                    // checks the new name later against the account's plan table.
                    plan.PlanName = value.ToString();
                    plan.PlanNameSpecified = true;
                    break;
                case "pause":
                    // Only "1" means paused, as on the add path.
                    plan.Pause = value.ToString() == "1" ? true : false;
                    plan.PauseSpecified = true;
                    break;
                case "showprob":
                    // A failed parse writes 0 into showProb despite its initial 1, and that 0 is
                    // sent as is.
                    int.TryParse(value, out showProb);
                    // Unlike the add path, a 0 is kept as 0 here.
                    plan.ShowProb = showProb;
                    plan.ShowProbSpecified = true;
                    break;
                case "regiontarget":
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Non-empty region text is split into codes by GetRegion, so "1,2" gives
                        // the codes "1" and "2".
                        plan.RegionTarget = GetRegion(value);
                        plan.RegionTargetSpecified = true;
                    }
                    else
                    {
                        // An emptied region is sent as the single value "0" rather than left
                        // unspecified, so the clearing reaches the server.
                        plan.RegionTarget = new string[] { "0" };
                        plan.RegionTargetSpecified = true;
                    }
                    break;
                case "schedule":
                    // With the modify op type, GetSchedule returns an empty array instead of null
                    // when it finds no triple, so an emptied schedule is still sent as a value.
                    plan.Schedule = GetSchedule(value, BaseGlobalData.GetInstance().OpType_Modify);
                    plan.ScheduleSpecified = true;
                    break;
                case "negativewords":
                    if (!string.IsNullOrEmpty(value))
                    {
                        plan.NegativeWords = GetArray(value);
                        plan.NegativeWordsSpecified = true;
                    }
                    else
                    {
                        // An emptied list is still marked specified with an empty array, so
                        // existing words get cleared on upload.
                        plan.NegativeWords = new string[0];
                        plan.NegativeWordsSpecified = true;
                    }
                    break;
                case "exactnegativewords":
                    if (!string.IsNullOrEmpty(value))
                    {
                        plan.ExactNegativeWords = GetArray(value);
                        plan.ExactNegativeWordsSpecified = true;
                    }
                    else
                    {
                        plan.ExactNegativeWords = new string[0];
                        plan.ExactNegativeWordsSpecified = true;
                    }
                    break;
                case "excludeip":
                    if (!string.IsNullOrEmpty(value))
                    {
                        plan.ExcludeIp = GetArray(value);
                        plan.ExcludeIpSpecified = true;
                    }
                    else
                    {
                        plan.ExcludeIp = new string[0];
                        plan.ExcludeIpSpecified = true;
                    }
                    break;
                case "priceratio":
                    // A failed parse sends 0 and still marks the ratio specified, so CheckPlanData
                    // judges the 0.
                    float.TryParse(value, out priceRatio);
                    plan.PriceRatio = priceRatio;
                    plan.PriceRatioSpecified = true;
                    break;
                case "begintime":
                    // An unparsable date is sent as DateTime.MinValue, marked specified.
                    DateTime.TryParse(value.ToString(), out beginTime);
                    plan.StartDate = beginTime;
                    plan.StartDateSpecified = true;
                    break;
                case "endtime":
                    DateTime.TryParse(value.ToString(), out endTime);
                    plan.EndDate = endTime;
                    plan.EndDateSpecified = true;
                    break;
                case "budget":
                    double budget = 0;
                    // A failed budget parse sends 0 marked specified, and CheckPlanData then
                    // checks the text "0.00".
                    double.TryParse(value.ToString(), out budget);
                    plan.Budget = budget;
                    plan.BudgetSpecified = true;
                    break;
                case "extendadtype":
                    // Same mapping as the add path: only "1" gives the extended array, and
                    // anything else gives the empty array.
                    if (!string.IsNullOrEmpty(value) && "1".Equals(value))
                    {
                        plan.ExtendAdType = "[\"biyi\"]";
                    }
                    else
                    {
                        plan.ExtendAdType = "[]";
                    }
                    plan.ExtendAdTypeSpecified = true;
                    break;
                case "searchintention":
                    // Only the exact text "1" means open, so a value with surrounding spaces
                    // counts as close.
                    plan.SearchIntention = (value == "1" ? "open" : "close");
                    plan.SearchIntentionSpecified = true;
                    break;
                case "device":
                    // Device is 0 only for the exact text "0". Every other value becomes 1, the
                    // reverse default of the add path.
                    plan.Device = "0".Equals(value) ? 0 : 1;
                    plan.DeviceSpecified = true;
                    break;
            }
        }

        /// <summary>
        /// 检查修改的计划数据值
        /// </summary>
        /// <param name="plan">修改的计划数据</param>
        /// <param name="ignorePlanList">忽略上传的计划数据</param>
        /// <param name="validPlanList">合法的计划数据数据</param>
        protected void CheckPlanData(List<EditorPlan> planList, out List<EditorPlan> ignorePlanList, out List<EditorPlan> validPlanList)
        {
            // Both out lists exist even when planList is null, so callers can loop over them and
            // read ignoreList.Count without null checks.
            ignorePlanList = new List<EditorPlan>();
            validPlanList = new List<EditorPlan>();
            //说明没有要操作的计划
            if (planList == null) return;
            // These two strings are reused across plans and reset at the top of each iteration.
            string planErrMsg = string.Empty;
            string failureMessage = string.Empty;
            foreach (EditorPlan plan in planList)
            {
                // Messages are joined with ";". For example, a bad name and a bad budget give
                // "msgA;msgB;".
                planErrMsg = string.Empty;
                failureMessage = string.Empty;
                // Only fields marked as changed are checked. The name check compares against the
                // account's full local plan table.
                if (plan.PlanNameSpecified && !infoService.CheckInputInfo_PlanName(plan.PlanName, planDT, ref failureMessage))
                {
                    planErrMsg += failureMessage + ";";
                }

                // The budget is checked in its two-decimal text form, so 12.345 is checked as
                // "12.35".
                if (plan.BudgetSpecified && !infoService.CheckInputInfo_PlanBudget(plan.Budget.ToString("F2"), ref failureMessage))
                {
                    planErrMsg += failureMessage + ";";
                }

                // The price ratio is passed in its default float text, so 0.5 is checked as "0.5".
                if (plan.PriceRatioSpecified && !infoService.CheckInputInfo_PlanPriceRatio(plan.PriceRatio.ToString(), ref failureMessage))
                {
                    planErrMsg += failureMessage + ";";
                }
                // A plan with any message goes to the ignore list with the joined text as OpMsg.
                // The callers write it as a failed row and never send it.
                if (!string.IsNullOrEmpty(planErrMsg))
                {
                    plan.OpMsg = planErrMsg;
                    ignorePlanList.Add(plan);
                    // Every rejected plan is also logged with its id, name and message.
                    CLLog.Error(string.Format("Upload_CheckPlanData() planID : {0} planName : {1} Msg : {2}", plan.PlanId, plan.PlanName, plan.OpMsg));
                }
                else
                {
                    validPlanList.Add(plan);
                }
            }
            // Clearing empties the caller's list. After this the plans are reachable only through
            // the two out lists.
            planList.Clear();
        }

        /// <summary>
        /// 设置计划信息
        /// </summary>
        /// <param name="sePlan">百度计划实例对象</param>
        /// <returns></returns>
        protected void SetPlan(SEPlan sePlan, List<EditorPlan> planList)
        {
            // Out targets for parsing the local row's cells. TryParse overwrites each one before
            // it is used.
            int showProb = 1;
            long planId = 0;
            float priceRatio = 0;
            double budget = 0;
            DateTime beginTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;

            //设置计划到realplanList
            if (sePlan != null && planList != null && planList.Count > 0)
            {
                // The Specified flags must be copied first, because every branch below depends on
                // them.
                SetPlanSpecified(sePlan, planList);
                // planDT here is the account table loaded by GetAccountData, not the pending rows.
                // Unchanged fields are therefore restored from the account's current local plan.
                foreach (DataRow dr in planDT.Rows)
                {
                    //取得计划ID
                    long.TryParse(dr["src1"].ToString(), out planId);
                    // Ids are compared after parsing, so a row whose src1 does not parse is
                    // compared as 0.
                    if (planId == sePlan.PlanId)
                    {
                        // The name is always taken from the local row, whether or not it was
                        // edited.
                        sePlan.PlanName = dr["des1"].ToString();
                        // Each field the edit did not mark is filled from this row, so the engine
                        // receives a whole plan. For example, with only Budget edited, the budget
                        // keeps the edited value and every other field comes from this row.
                        if (!sePlan.BudgetSpecified)
                        {
                            double.TryParse(dr["budget"].ToString(), out budget);
                            sePlan.Budget = budget;
                        }
                        // Pause is the one field taken from the local row when it is marked as
                        // changed.
                        if (sePlan.PauseSpecified)
                        {
                            sePlan.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }
                        if (!sePlan.PriceRatioSpecified)
                        {
                            float.TryParse(dr["priceRatio"].ToString(), out priceRatio);
                            sePlan.PriceRatio = priceRatio;
                        }
                        if (!sePlan.ShowProbSpecified)
                        {
                            int.TryParse(dr["showProb"].ToString(), out showProb);
                            sePlan.ShowProb = showProb;
                        }
                        if (!sePlan.RegionTargetSpecified)
                        {
                            // An empty region cell gives an empty array here, not null.
                            sePlan.RegionTarget = GetRegion(dr["regionTarget"].ToString());
                        }
                        if (!sePlan.ScheduleSpecified)
                        {
                            // The modify op type is used again, so an empty local schedule becomes
                            // an empty array.
                            sePlan.Schedule = GetSchedule(dr["schedule"].ToString(), BaseGlobalData.GetInstance().OpType_Modify);
                        }
                        if (!sePlan.NegativeWordsSpecified)
                        {
                            // Unedited word lists come from the local cells through GetArray, and
                            // an empty cell gives an empty array.
                            sePlan.NegativeWords = GetArray(dr["negativeWords"].ToString());
                        }
                        if (!sePlan.ExactNegativeWordsSpecified)
                        {
                            sePlan.ExactNegativeWords = GetArray(dr["exactNegativeWords"].ToString());
                        }
                        if (!sePlan.ExcludeIpSpecified)
                        {
                            sePlan.ExcludeIp = GetArray(dr["excludeIp"].ToString());
                        }
                        if (!sePlan.StartDateSpecified)
                        {
                            // A failed date parse writes MinValue into the plan.
                            DateTime.TryParse(dr["beginTime"].ToString(), out beginTime);
                            sePlan.StartDate = beginTime;
                        }
                        if (!sePlan.EndDateSpecified)
                        {
                            DateTime.TryParse(dr["endTime"].ToString(), out endTime);
                            sePlan.EndDate = endTime;
                        }
                        if (!sePlan.ExtendAdTypeSpecified)
                        {
                            // Here the raw local cell is copied as is, not turned into the JSON
                            // array used on add.
                            sePlan.ExtendAdType = dr["extendAdType"].ToString();
                        }
                        //搜索意向
                        if (!sePlan.SearchIntentionSpecified)
                        {
                            sePlan.SearchIntention = (dr["searchIntention"].ToString() == "1" ? "open" : "close");
                        }
                        if (!sePlan.DeviceSpecified)
                        {
                            // An unedited device follows the modify rule: only "0" gives 0 and
                            // every other cell gives 1.
                            sePlan.Device = dr["device"].ToString() == "0" ? 0 : 1;
                        }

                        // Plan ids are treated as unique in planDT, so the first matching row ends
                        // the search.
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Copies the per-field Specified flags from the matching edited plan. With no match, the
        /// flags stay as they are.
        /// </summary>
        private void SetPlanSpecified(SEPlan sePlan, List<EditorPlan> planList)
        {
            // All fifteen flags are copied from the first plan with the same id and replace the
            // target's values. A flag left unset on the edit is therefore cleared on the target.
            if (sePlan != null && planList != null)
            {
                foreach (EditorPlan eplan in planList)
                {
                    // In UpdatePlan the target is itself an item of planList. This match finds the
                    // same object, so the copy leaves its flags as they were.
                    if (sePlan.PlanId.Equals(eplan.PlanId))
                    {
                        sePlan.BudgetSpecified = eplan.BudgetSpecified;
                        sePlan.DeviceSpecified = eplan.DeviceSpecified;
                        sePlan.ExactNegativeWordsSpecified = eplan.ExactNegativeWordsSpecified;
                        sePlan.ExcludeIpSpecified = eplan.ExcludeIpSpecified;
                        sePlan.NegativeWordsSpecified = eplan.NegativeWordsSpecified;
                        sePlan.PauseSpecified = eplan.PauseSpecified;
                        sePlan.PlanNameSpecified = eplan.PlanNameSpecified;
                        sePlan.PriceRatioSpecified = eplan.PriceRatioSpecified;
                        sePlan.RegionTargetSpecified = eplan.RegionTargetSpecified;
                        sePlan.ScheduleSpecified = eplan.ScheduleSpecified;
                        sePlan.ShowProbSpecified = eplan.ShowProbSpecified;
                        sePlan.StartDateSpecified = eplan.StartDateSpecified;
                        sePlan.EndDateSpecified = eplan.EndDateSpecified;
                        sePlan.ExtendAdTypeSpecified = eplan.ExtendAdTypeSpecified;
                        sePlan.SearchIntentionSpecified = eplan.SearchIntentionSpecified;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hooks for the formats of the local data. A schedule is stored as (weekday, start hour,
        /// end hour) triples, e.g. "1**8**20||2**8**20"; an empty one adds with the engine's default
        /// and clears the schedule on a modify. Lists (negative words, IPs) are '|'-separated and
        /// regions are codes separated by any non-digit. The reverse hooks return null.
        /// </summary>
        protected virtual Schedule[] GetSchedule(string schedule, int oprType)
        {
            // Every run of non-digits acts as a separator. "1**8**20||2**8**20" yields the numbers
            // 1, 8, 20, 2, 8, 20, which are read as two triples: weekday 1 from 8 to 20 and
            // weekday 2 from 8 to 20.
            List<Schedule> schedules = new List<Schedule>();
            // A leading separator produces an empty first piece. The TryParse below rejects it, so
            // it has no effect.
            string[] numbers = System.Text.RegularExpressions.Regex.Split(schedule ?? string.Empty, "[^0-9]+");
            List<long> values = new List<long>();
            long value;
            foreach (string number in numbers)
            {
                // A piece too long for a long also fails TryParse and is dropped, which shifts the
                // grouping of the triples that follow.
                if (long.TryParse(number, out value)) values.Add(value);
            }
            // Only whole triples are read. With seven numbers the last one is ignored, and with
            // fewer than three no schedule is built.
            for (int i = 0; i + 2 < values.Count; i += 3)
            {
                schedules.Add(new Schedule { WeekDay = values[i], StartHour = values[i + 1], EndHour = values[i + 2] });
            }
            // Only the add op type turns an empty result into null; a modify gets an empty array.
            if (schedules.Count == 0 && oprType == BaseGlobalData.GetInstance().OpType_Add) return null;
            return schedules.ToArray();
        }

        /// <summary>
        /// The reverse conversion returns null in this class, so GetPlanInfo stores a null schedule
        /// unless a subclass overrides it.
        /// </summary>
        protected virtual string GetSchedule(Schedule[] schedule)
        {
            return null;
        }

        /// <summary>
        /// A null string is treated as empty and gives an empty array, never null.
        /// </summary>
        protected virtual string[] GetArray(string str)
        {
            List<string> items = new List<string>();
            foreach (string item in (str ?? string.Empty).Split('|'))
            {
                if (item.Trim().Length > 0) items.Add(item.Trim());
            }
            return items.ToArray();
        }

        /// <summary>
        /// Returns null in this class. GetPlanInfo and GetUnitInfo pass every word list through it.
        /// </summary>
        protected virtual string TransArrayToStr(string[] array)
        {
            return null;
        }

        /// <summary>
        /// Only digit runs survive. "a1b22" gives "1" and "22", and a null or digit-free string
        /// gives an empty array.
        /// </summary>
        protected virtual string[] GetRegion(string region)
        {
            List<string> codes = new List<string>();
            foreach (string code in System.Text.RegularExpressions.Regex.Split(region ?? string.Empty, "[^0-9]+"))
            {
                if (code.Length > 0) codes.Add(code);
            }
            return codes.ToArray();
        }

        /// <summary>
        /// Also returns null in this class; GetPlanInfo uses it for the region text.
        /// </summary>
        protected virtual string GetRegion(string[] region)
        {
            return null;
        }

        /// <summary>
        /// Builds the local record written back after a successful plan upload. Returns null for a
        /// null plan.
        /// </summary>
        protected PlanInfo GetPlanInfo(SEPlan plan)
        {
            // Each value is paired with the plan's Specified flag, so the record shows which
            // fields were part of the change.
            if (plan == null) return null;
            PlanInfo planInfo = new PlanInfo();
            planInfo.BeginTime = plan.StartDate;
            planInfo.IsBeginTimeSpecified = plan.StartDateSpecified;
            planInfo.Budget = plan.Budget;
            planInfo.IsBudgetSpecified = plan.BudgetSpecified;
            planInfo.Des1 = plan.PlanName;
            planInfo.IsDes1Specified = plan.PlanNameSpecified;
            planInfo.Device = plan.Device;
            planInfo.IsDeviceSpecified = plan.DeviceSpecified;
            planInfo.EndTime = plan.EndDate;
            planInfo.IsEndTimeSpecified = plan.EndDateSpecified;
            planInfo.ExactNegativeWords = TransArrayToStr(plan.ExactNegativeWords);
            planInfo.IsExactNegativeWordsSpecified = plan.ExactNegativeWordsSpecified;
            planInfo.ExcludeIp = TransArrayToStr(plan.ExcludeIp);
            planInfo.IsExcludeIpSpecified = plan.ExcludeIpSpecified;
            planInfo.NegativeWords = TransArrayToStr(plan.NegativeWords);
            planInfo.IsNegativeWordsSpecified = plan.NegativeWordsSpecified;
            // GetPause turns the pause flag into 1 or 0.
            planInfo.Pause = GetPause(plan.Pause);
            planInfo.IsPauseSpecified = plan.PauseSpecified;
            planInfo.PriceRatio = plan.PriceRatio;
            planInfo.IsPriceRatioSpecified = plan.PriceRatioSpecified;
            planInfo.RegionTarget = GetRegion(plan.RegionTarget);
            planInfo.IsRegionTargetSpecified = plan.RegionTargetSpecified;
            planInfo.Schedule = GetSchedule(plan.Schedule);
            planInfo.IsScheduleSpecified = plan.ScheduleSpecified;
            planInfo.ShowProb = plan.ShowProb;
            planInfo.IsShowProbSpecified = plan.ShowProbSpecified;
            // Src1 takes whatever PlanId the plan holds at the time of the call.
            planInfo.Src1 = plan.PlanId;
            // Every record built here is stamped as uploaded.
            planInfo.Status = "已上传";
            // "close" maps to 0 and any other value maps to 1.
            planInfo.SearchIntetion = (plan.SearchIntention == "close") ? 0 : 1;
            planInfo.IsSearchIntentionSpecified = plan.SearchIntentionSpecified;
            return planInfo;
        }

        protected virtual void WriteUnitDataToFile(SEUnit unit, string resultMsg, OperateResult result)
        {
            // The name column reads "plan/unit". If the plan name lookup found nothing, that part
            // is empty and the column starts with "/".
            WriteResultLine("推广组", unit.PlanName + "/" + unit.UnitName, resultMsg, result);
        }

        /// <summary>
        /// 获取推广组数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorUnit> GetAddUnitData()
        {
            // 取得推广组数据
            long pID = 0, uID = 0, newpID = 0;
            double maxPrice = 0;
            int uLine = 1;
            string data = null;

            //推广组信息
            NameValuePair unitNameValue = null;
            Dictionary<long, NameValuePair> uDic = null;
            EditorUnit unit = null;
            List<EditorUnit> unitList = null;
            // Pending unit adds. A null or empty table returns null, and AddUnit then sends
            // nothing.
            DataTable unitDT = agData.GetUnitA(accInfo.Accid, null);
            if (unitDT != null && unitDT.Rows.Count > 0)
            {
                unitList = new List<EditorUnit>();
                foreach (DataRow dRow in unitDT.Rows)
                {
                    unit = new EditorUnit();
                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    // PlanId starts as the local plan id and is replaced below when that plan was
                    // added earlier in this run.
                    unit.PlanId = pID;
                    // PrePlanId keeps the local plan id. The name check uses it even after PlanId
                    // has been redirected.
                    unit.PrePlanId = pID; // 原始计划ID
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    // The local unit id. AddUnit moves it into PreUnitId and sets UnitId to 0
                    // before sending.
                    unit.UnitId = uID;
                    // 推广组名称
                    unit.UnitName = dRow["des2"].ToString();
                    // The name is always specified, so the group-name check runs on every added
                    // unit.
                    unit.UnitNameSpecified = true;
                    // 组最高限价
                    unit.MaxPrice = double.TryParse(dRow["maxPrice"].ToString(), out maxPrice) ? maxPrice : 0;
                    unit.MaxPriceSpecified = true;
                    // 暂停推广
                    unit.Pause = dRow["pause"].ToString() == "1" ? true : false;
                    unit.PauseSpecified = true;

                    //否定关键词
                    data = dRow["negativeWords"].ToString();
                    if (!string.IsNullOrEmpty(data))
                    {
                        // An empty word cell keeps the list unspecified, the same as on plans.
                        unit.NegativeWords = GetArray(data);
                        unit.NegativeWordsSpecified = true;
                    }

                    //精确否定关键词
                    data = dRow["exactNegativeWords"].ToString();
                    if (!string.IsNullOrEmpty(data))
                    {
                        unit.ExactNegativeWords = GetArray(data);
                        unit.ExactNegativeSpecified = true;
                    }

                    // 推广组行序号
                    unit.UnitLine = uLine;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        // Value holds the id assigned to the newly added plan. Until then it
                        // equals the local id.
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out newpID);
                        unit.PlanId = newpID;
                        // The plan name comes from the map, which is the name the plan was added
                        // with.
                        unit.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        // planDT is the account table field here, because this method declares no
                        // local of that name.
                        if (planDT != null)
                        {
                            // For an existing plan, only the name is looked up. PlanId stays the
                            // local id.
                            foreach (DataRow dr in planDT.Rows)
                            {
                                // newpID doubles as the scan variable, so after the loop it holds
                                // the last id parsed.
                                long.TryParse(dr["src1"].ToString(), out newpID);
                                if (newpID == unit.PlanId)
                                {
                                    unit.PlanName = dr["des1"].ToString();
                                    break;
                                }
                            }
                        }
                    }

                    // 线上ID和对应下载的计划、组Dictionary
                    if (!allAddUnitDataDic.ContainsKey(pID))
                    {
                        // First unit for this local plan id: a new inner map keyed by local unit
                        // id is created for it.
                        uDic = new Dictionary<long, NameValuePair>();
                        // This dictionary is always new, so the check below always passes.
                        if (!uDic.ContainsKey(uID))
                        {
                            unitNameValue = new NameValuePair();
                            unitNameValue.Name = unit.UnitName;
                            unitNameValue.Value = unit.UnitId;
                            // AddtionalValue records the plan id the unit is attached to.
                            unitNameValue.AddtionalValue = newpID;
                            uDic.Add(uID, unitNameValue);
                        }
                        allAddUnitDataDic.Add(pID, uDic);
                    }
                    else
                    {
                        uDic = allAddUnitDataDic[pID];
                        // A repeated local unit id under the same plan keeps the first entry. The
                        // row still becomes its own unit in the list.
                        if (!uDic.ContainsKey(uID))
                        {
                            unitNameValue = new NameValuePair();
                            unitNameValue.Name = unit.UnitName;
                            unitNameValue.Value = unit.UnitId;
                            unitNameValue.AddtionalValue = newpID;
                            uDic.Add(uID, unitNameValue);
                        }
                    }

                    unitList.Add(unit);
                    uLine++;
                }
            }
            return unitList;
        }

        /// <summary>
        /// 获取删除推广组数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorUnit> GetDelUnitData()
        {
            // 取得推广组数据
            long pID = 0, uID = 0;
            int uLine = 1;
            EditorUnit unit = null;
            List<EditorUnit> unitList = null;
            // Pending unit deletes. Only ids and a 1-based line are read; DelUnit fills in the
            // names later.
            DataTable unitDT = agData.GetUnitD(accInfo.Accid);
            if (unitDT != null && unitDT.Rows.Count > 0)
            {
                unitList = new List<EditorUnit>();
                foreach (DataRow dRow in unitDT.Rows)
                {
                    unit = new EditorUnit();
                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    // No id remapping happens here. Deletes target units that already exist under
                    // their local ids.
                    unit.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    unit.UnitId = uID;
                    // 推广组行序号
                    unit.UnitLine = uLine;
                    unitList.Add(unit);
                    uLine++;
                }
            }
            return unitList;
        }

        /// <summary>
        /// 获取修改推广组数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorUnit> GetUpdateUnitData()
        {
            long pID = 0, uID = 0;
            string colName = null, opValue = null;
            string kID = null;
            // Modify lines start at 0.
            int uLine = 0;

            //数据
            EditorUnit unit = null;
            List<EditorUnit> unitList = null;
            Dictionary<string, EditorUnit> unitDic = null;

            // Pending unit modifications, with one changed column per row as for plans.
            DataTable unitDT = agData.GetUnitM(accInfo.Accid, null);
            if (unitDT != null && unitDT.Rows.Count > 0)
            {
                unitList = new List<EditorUnit>();
                unitDic = new Dictionary<string, EditorUnit>();

                foreach (DataRow dRow in unitDT.Rows)
                {
                    // Unparsable ids become 0, so such rows merge under keys such as "0_34".
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    colName = dRow["opColName"].ToString();
                    opValue = dRow["opValue"].ToString();

                    // Rows are merged per plan and unit. For example, plan 12 and unit 34 give the
                    // key "12_34".
                    kID = pID + "_" + uID;
                    if (!unitDic.ContainsKey(kID))
                    {
                        unit = new EditorUnit();
                        unit.PlanId = pID;
                        unit.UnitId = uID;
                        unit.UnitLine = uLine;
                        // The first row for a key creates the unit at the next line number and
                        // applies its column. Later rows only apply their own column.
                        TransUnit(unit, colName, opValue);
                        unitDic.Add(kID, unit);
                        uLine++;
                    }
                    else
                    {
                        TransUnit(unitDic[kID], colName, opValue);
                    }
                }

                // Units come out in the order their keys were first seen, which keeps UnitLine
                // ascending from 0.
                foreach (string adGpupKey in unitDic.Keys)
                {
                    unitList.Add(unitDic[adGpupKey]);
                }
            }
            return unitList;
        }

        /// <summary>
        /// 获取计划名称
        /// </summary>
        /// <param name="pID">计划编号</param>
        /// <returns>计划名称</returns>
        protected string GetPlanNameByID(long pID)
        {
            // Searches the plans added in this run first. A match on either the local id (the key)
            // or the engine id (Value) returns the add-time name, so the lookup works before and
            // after AddPlan remaps. For example, key 12 with Value 501 answers both 12 and 501.
            string pName = string.Empty;
            foreach (long newpID in allAddPlanDataDic.Keys)
            {
                if (pID == newpID)
                {
                    pName = allAddPlanDataDic[newpID].Name;
                    break;
                }
                else if (pID.ToString() == allAddPlanDataDic[newpID].Value.ToString())
                {
                    pName = allAddPlanDataDic[newpID].Name;
                    break;
                }
            }
            // An empty name means no added plan matched, so the account's plan table is scanned
            // instead. That lookup also returns empty when nothing matches.
            if (string.IsNullOrEmpty(pName))
            {
                pName = GetPlanName(pID);
            }
            return pName;
        }


        /// <summary>
        /// 转换推广组数据
        /// </summary>
        /// <param name="group">编辑推广组</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        private void TransUnit(EditorUnit unit, string colName, string value)
        {
            // Same rules as TransPlan: null is ignored, column names are matched
            // case-insensitively, and unknown columns change nothing.
            if (unit == null)
            {
                //目前假定：传入的unit是一定不为空的参数，故暂时返回
                return;
            }
            double maxPrice = 0;
            switch (colName.ToLower())
            {
                case "des2":
                    unit.UnitName = value.ToString();
                    unit.UnitNameSpecified = true;
                    break;
                case "pause":
                    unit.Pause = value.ToString() == "1" ? true : false;
                    unit.PauseSpecified = true;
                    break;
                case "maxprice":
                    // A bad max price sends 0 marked specified, and CheckUnitData then checks
                    // "0.00".
                    double.TryParse(value.ToString(), out maxPrice);
                    unit.MaxPrice = maxPrice;
                    unit.MaxPriceSpecified = true;
                    break;
                case "negativewords":
                    if (!string.IsNullOrEmpty(value))
                    {
                        unit.NegativeWords = GetArray(value);
                        unit.NegativeWordsSpecified = true;
                    }
                    else
                    {
                        // An emptied list is sent as an empty array marked specified, so clearing
                        // the words is not lost.
                        unit.NegativeWords = new string[0];
                        unit.NegativeWordsSpecified = true;
                    }
                    break;
                case "exactnegativewords":
                    if (!string.IsNullOrEmpty(value))
                    {
                        unit.ExactNegativeWords = GetArray(value);
                        unit.ExactNegativeSpecified = true;
                    }
                    else
                    {
                        unit.ExactNegativeWords = new string[0];
                        unit.ExactNegativeSpecified = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// 检查推广组数据
        /// </summary>
        protected void CheckUnitData(List<EditorUnit> unitList, out List<EditorUnit> ignoreUnitList, out List<EditorUnit> validUnitList)
        {
            // Both out lists exist even for a null input, so callers never see null.
            ignoreUnitList = new List<EditorUnit>();
            validUnitList = new List<EditorUnit>();
            //说明没有要操作的推广组
            if (unitList == null) return;
            string unitErrMsg = string.Empty;
            foreach (EditorUnit unit in unitList)
            {
                unitErrMsg = string.Empty;
                // The parent check runs only when the field checks pass, so its message never
                // mixes with theirs.
                if (CheckUnitData(unit, ref unitErrMsg))
                {
                    // A negative plan id marks a unit whose plan could not be resolved.
                    if (unit.PlanId < 0)
                    {
                        unitErrMsg = "未找到对应的推广计划";
                    }
                }
                // Either a field message or the missing-plan message sends the unit to the ignore
                // list.
                if (!string.IsNullOrEmpty(unitErrMsg))
                {
                    unit.OpMsg = unitErrMsg;
                    ignoreUnitList.Add(unit);
                    CLLog.Error(string.Format("Upload_CheckUnitData() planID : {0} planName : {1} uID : {2} uName : {3} Msg : {4}", unit.PlanId, unit.PlanName, unit.UnitId, unit.UnitName, unit.OpMsg));
                }
                else
                {
                    validUnitList.Add(unit);
                }
            }
            // Empties the caller's list. The units live on in the two out lists.
            unitList.Clear();
        }

        /// <summary>
        /// 检查推广组数据
        /// </summary>
        /// <param name="unit">修改的推广组数据</param>
        /// <param name="errMsg">错误信息</param>
        private bool CheckUnitData(EditorUnit unit, ref string errMsg)
        {
            // The ref message is cleared first, so anything the caller left in it is discarded.
            errMsg = string.Empty;
            string failureMessage = string.Empty;
            // The name is checked against groupDT within the plan given by PrePlanId, which is the
            // local plan id and not a remapped one.
            if (unit.UnitNameSpecified && !infoService.CheckInputInfo_GroupName(unit.UnitName, unit.PrePlanId.ToString(), groupDT, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            // The max price is checked as two-decimal text, so 1.234 is checked as "1.23".
            if (unit.MaxPriceSpecified && !infoService.CheckInputInfo_GroupMaxPrice(unit.MaxPrice.ToString("F2"), ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            // True only when no check appended a message.
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// 设置推广单元
        /// </summary>
        /// <param name="seUnit"></param>
        /// <param name="unitList"></param>
        protected void SetUnit(SEUnit seUnit, List<EditorUnit> unitList)
        {
            long pID = 0, uID = 0;
            double maxPrice = 0;
            string temp = null;

            //重置单元到对应的列
            if (seUnit != null && unitList != null && unitList.Count > 0)
            {
                // Flags are copied from the edit first, because the fills below rely on them to
                // know which fields the edit owns.
                SetUnitSpecified(seUnit, unitList);
                // The plan name is refreshed from the local plan table before the row search.
                seUnit.PlanName = GetPlanName(seUnit.PlanId);
                // groupDT is the account table. The first row whose plan id and unit id both match
                // is used.
                foreach (DataRow dr in groupDT.Rows)
                {
                    //获取计划、推广单元ID
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out uID);

                    //判断是否符合数据筛选
                    if (pID == seUnit.PlanId && uID == seUnit.UnitId)
                    {
                        // The unit name is always taken from the local row, whether or not it was
                        // edited.
                        seUnit.UnitName = dr["des2"].ToString();

                        // An unedited max price comes from the row, and a cell that does not parse
                        // gives 0.
                        if (!seUnit.MaxPriceSpecified)
                        {
                            double.TryParse(dr["maxPrice"].ToString(), out maxPrice);
                            seUnit.MaxPrice = maxPrice;
                        }

                        if (!seUnit.NegativeWordsSpecified)
                        {
                            temp = dr["negativeWords"].ToString();
                            // An empty local cell leaves the list as it was instead of setting an
                            // empty array.
                            if (!string.IsNullOrEmpty(temp))
                            {
                                seUnit.NegativeWords = GetArray(temp);
                            }
                        }

                        if (!seUnit.ExactNegativeSpecified)
                        {
                            temp = dr["exactNegativeWords"].ToString();
                            if (!string.IsNullOrEmpty(temp))
                            {
                                seUnit.ExactNegativeWords = GetArray(temp);
                            }
                        }

                        // As with plans, pause is read from the local row only when it is marked
                        // as changed.
                        if (seUnit.PauseSpecified)
                        {
                            seUnit.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The match needs both plan id and unit id. The first match wins.
        /// </summary>
        private void SetUnitSpecified(SEUnit seUnit, List<EditorUnit> unitList)
        {
            // Six flags, StatusSpecified among them, are copied from the first edit with both ids
            // matching and replace the target's values.
            if (seUnit != null && unitList != null)
            {
                foreach (EditorUnit eunit in unitList)
                {
                    if (seUnit.PlanId == eunit.PlanId && seUnit.UnitId == eunit.UnitId)
                    {
                        seUnit.ExactNegativeSpecified = eunit.ExactNegativeSpecified;
                        seUnit.MaxPriceSpecified = eunit.MaxPriceSpecified;
                        seUnit.NegativeWordsSpecified = eunit.NegativeWordsSpecified;
                        seUnit.PauseSpecified = eunit.PauseSpecified;
                        seUnit.StatusSpecified = eunit.StatusSpecified;
                        seUnit.UnitNameSpecified = eunit.UnitNameSpecified;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same list object when the range covers all rows. Otherwise it returns a new
        /// list holding [iStartRow, iEndRow). For example, 2..5 takes items 2, 3 and 4. Indexes
        /// outside the list throw.
        /// </summary>
        protected List<EditorUnit> GetUnitOperateData(List<EditorUnit> listData, int iStartRow, int iEndRow)
        {
            // For the full range the caller's own list comes back, so adding to or clearing the
            // result changes the original as well.
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<EditorUnit> operateUnitList = new List<EditorUnit>();
                for (int index = iStartRow; index < iEndRow; index++)
                {
                    operateUnitList.Add(listData[index]);
                }
                return operateUnitList;
            }
        }

        protected UnitInfo GetUnitInfo(SEUnit unit, string status)
        {
            // Returns null for a null unit.
            if (unit == null) return null;
            UnitInfo unitInfo = new UnitInfo();
            unitInfo.Des2 = unit.UnitName;
            unitInfo.IsDes2Specified = unit.UnitNameSpecified;
            // Word lists pass through TransArrayToStr, which returns null in this class.
            unitInfo.ExactNegativeWords = TransArrayToStr(unit.ExactNegativeWords);
            unitInfo.IsExactNegativeWordsSpecified = unit.ExactNegativeSpecified;
            unitInfo.MaxPrice = unit.MaxPrice;
            unitInfo.IsMaxPriceSpecified = unit.MaxPriceSpecified;
            unitInfo.NegativeWords = TransArrayToStr(unit.NegativeWords);
            unitInfo.IsNegativeWordsSpecified = unit.NegativeWordsSpecified;
            unitInfo.Pause = GetPause(unit.Pause);
            unitInfo.IsPauseSpecified = unit.PauseSpecified;
            // Src1 and Src2 take the unit's current ids. After a remap these are the new ids.
            unitInfo.Src1 = unit.PlanId;
            unitInfo.Src2 = unit.UnitId;
            // A null status means "derive it from the unit's own status". Any other value is
            // written as given.
            unitInfo.Status = status == null ? infoService.GetUnitStatus(unit.Status.ToString()) : status;
            return unitInfo;
        }

        #endregion 数据操作方法

        #region 方法

        /// <summary>
        /// 获取表行数
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="distinct">唯一键名称</param>
        /// <returns>Update行数</returns>
        public int GetTableRowCntU(string tableName, string[] distinct)
        {
            // Forwards the table name and key columns to the local store unchanged.
            return agData.GetTableRowCntU(tableName, distinct);
        }

        /// <summary>
        /// 获取表行数
        /// </summary>
        /// <param name="table">表名称</param>
        /// <returns>行数</returns>
        public int GetTableRowCnt(string table)
        {
            // Forwards to the local store unchanged.
            return agData.GetTableRowCnt(table);
        }

        #region UpLoad方法

        /// <summary>
        /// Runs one full upload. Parents are added and modified before their children, and deletes
        /// go child-first, ending with plans. A plan is therefore created before its groups,
        /// keywords and ads need its new id, and children are removed before their parents.
        /// </summary>
        public void UpLoad(ZallaBexInfo accountInfo, UpLoadOperateInfoCollection oprInfoCollection, UpLoadOperateInfo operateInfo, UpLoadStatus status, DateTime dateTime)
        {
            // An exception from any step lands in the catch below. The finally block runs on every
            // path, including the early returns after a stop.
            try
            {
                // A stop requested before the start skips even the account load.
                if (IsUserCancel()) return;
                // Run state is taken from the caller on every call, so one controller can serve
                // several accounts one after another.
                this.accInfo = accountInfo;
                this.oprInfoCollection = oprInfoCollection;
                // The step methods add their done counts into oprInfo; for example, AddPlan adds
                // to PlanC_Add.
                this.oprInfo = operateInfo;
                this.status = status;
                // nowTime is the run time written into every result line and into the result file
                // name.
                this.nowTime = dateTime;
                // Progress 2 marks the start. AddResultInfo reports 1 at the end.
                SetProgress(2);

                // Init must run before any step, because it resets the id maps and loads the local
                // tables every step reads.
                Init();
                // 计划添加
                if (oprInfoCollection.Amount.PlanC_Add != 0)
                {
                    // Each step runs only when the caller's Amount counts that operation. A count
                    // of 0 skips the step even if pending rows exist.
                    AddPlan();
                }

                // A stop is noticed here between steps. Inside a step, Send checks again between
                // pages.
                if (IsUserCancel()) return;
                // 计划修改
                if (oprInfoCollection.Amount.PlanC_Modify != 0)
                {
                    // Modify steps read the account tables that Init loaded. Those tables are not
                    // reloaded between steps.
                    UpdatePlan();
                }

                if (IsUserCancel()) return;
                // 推广组添加
                if (oprInfoCollection.Amount.GroupC_Add != 0)
                {
                    // Unit adds read allAddPlanDataDic, which AddPlan filled, to attach units to
                    // plans added in the same run.
                    AddUnit();
                }

                if (IsUserCancel()) return;
                // 推广组修改
                if (oprInfoCollection.Amount.GroupC_Modify != 0)
                {
                    UpdateUnit();
                }

                if (IsUserCancel()) return;
                // 关键词添加
                if (oprInfoCollection.Amount.KWC_Add != 0)
                {
                    // Keyword adds use both id maps, so they must come after plan and unit adds.
                    AddKeyword();
                }

                if (IsUserCancel()) return;
                // 关键词修改
                if (oprInfoCollection.Amount.KWC_Modify != 0)
                {
                    UpdateKeyword();
                }

                if (IsUserCancel()) return;
                // 创意添加
                if (oprInfoCollection.Amount.IdeaC_Add != 0)
                {
                    // Creative adds use the same two maps as keywords.
                    AddCreative();
                }

                if (IsUserCancel()) return;
                // 创意修改
                if (oprInfoCollection.Amount.IdeaC_Modify != 0)
                {
                    UpdateCreative();
                }

                if (IsUserCancel()) return;
                // 子链添加(移动子链和静态子链)
                if (oprInfoCollection.Amount.SubLinkC_Add != 0)
                {
                    // Sitelinks, phones and images also take new plan and unit ids from the two
                    // maps.
                    AddSublink();
                }

                if (IsUserCancel()) return;
                // 子链修改(移动子链和静态子链)
                if (oprInfoCollection.Amount.SubLinkC_Modify != 0)
                {
                    UpdateSublink();
                }

                if (IsUserCancel()) return;
                // 电话添加
                if (oprInfoCollection.Amount.PhoneC_Add != 0)
                {
                    AddPhone();
                }

                if (IsUserCancel()) return;
                // 电话修改
                if (oprInfoCollection.Amount.PhoneC_Modify != 0)
                {
                    UpdatePhone();
                }

                if (IsUserCancel()) return;
                // 图片添加
                if (oprInfoCollection.Amount.ImageC_Add != 0)
                {
                    AddImage();
                }

                if (IsUserCancel()) return;
                // 图片修改
                if (oprInfoCollection.Amount.ImageC_Modify != 0)
                {
                    UpdateImage();
                }

                if (IsUserCancel()) return;
                // 子链删除(移动子链和静态子链)
                if (oprInfoCollection.Amount.SubLinkC_Del != 0)
                {
                    // Deletes start here with the leaf objects and climb to plans, the reverse of
                    // the add order.
                    DelSublink();
                }

                if (IsUserCancel()) return;
                // 电话删除
                if (oprInfoCollection.Amount.PhoneC_Del != 0)
                {
                    DelPhone();
                }

                if (IsUserCancel()) return;
                // 图片删除
                if (oprInfoCollection.Amount.ImageC_Del != 0)
                {
                    DelImage();
                }

                if (IsUserCancel()) return;
                // 创意删除
                if (oprInfoCollection.Amount.IdeaC_Del != 0)
                {
                    DelCreative();
                }

                if (IsUserCancel()) return;
                // 关键词删除
                if (oprInfoCollection.Amount.KWC_Del != 0)
                {
                    DelKeyword();
                }

                if (IsUserCancel()) return;
                // 推广组删除
                if (oprInfoCollection.Amount.GroupC_Del != 0)
                {
                    // Units deleted here are collected in allDeleteUnitIdDic for the parent-id
                    // update in AddResultInfo.
                    DelUnit();
                }

                if (IsUserCancel()) return;
                // 计划删除
                if (oprInfoCollection.Amount.PlanC_Del != 0)
                {
                    // Plan deletes run last and fill allDeletePlanIdList.
                    DelPlan();
                }

                if (IsUserCancel()) return;
                // Normal end: the result is recorded, and the account is re-downloaded and its ids
                // remapped if anything succeeded.
                AddResultInfo();
            }
            catch (Exception ex)
            {
                // On failure, whatever succeeded before the exception is still recorded and its
                // ids mapped back.
                AddResultInfo();
                // The log entry comes after AddResultInfo, so the history record is written before
                // the error is logged.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // A stop returns early from the try block, so the result is recorded here.
                // AddResultInfo resets isSuccessUpLoad, which keeps this from writing a second
                // record after a normal finish.
                if (this.status == UpLoadStatus.CANCEL)
                {
                    AddResultInfo();
                }
                // The result file is closed on every path. The next run opens a new file through
                // WriteResultLine.
                CloseTextWriter();
            }
        }

        /// <summary>
        /// How many rows one engine call carries.
        /// </summary>
        protected int PageSize = 100;

        // Why no engine client could be had for the account (AGAPICache's message).
        private string clServiceMsg = null;

        /// <summary>
        /// Sends the rows to the engine page by page. A row the engine names no failure for, in a
        /// call that succeeded in whole or in part, is done; the other rows keep their local
        /// pending rows and get the engine's message. Returns how many rows were done.
        /// </summary>
        private int Send<T>(List<T> rows, Func<T[], OperResult> call, Action<T, OperResult> done, Action<T, string> failed) where T : class
        {
            // doneCount totals the rows the engine accepted across all pages.
            int doneCount = 0;
            // A null list sends nothing and returns 0.
            if (rows == null) return 0;
            // Rows go out in pages of PageSize. For example, 250 rows with PageSize 100 are sent
            // as 100, 100 and 50.
            for (int start = 0; start < rows.Count; start += PageSize)
            {
                // A stop ends the loop between pages. Rows in unsent pages get neither callback,
                // so they count neither as done nor as failed.
                if (IsUserCancel()) break;
                // GetRange copies the slice into a new array, so the call sees only this page.
                T[] page = rows.GetRange(start, Math.Min(PageSize, rows.Count - start)).ToArray();
                OperResult result = null;
                try
                {
                    // With no client the call is skipped and result stays null, which fails every
                    // row in the page.
                    if (clService != null) result = call(page);
                }
                catch (Exception ex)
                {
                    // A call that throws is logged and treated like no answer, so every row in the
                    // page fails.
                    CLLog.Error(ex.Message, ex);
                }
                foreach (T row in page)
                {
                    // A failure belongs to a row only when its FailureObj is that very row object.
                    OperFailure failure = result == null ? null : result.FailureCollection.Find(f => f.FailureObj == row);
                    if (result == null)
                    {
                        // Rows fail with the client message saved by InitCLService, or with a
                        // fixed connection message when there is none.
                        failed(row, string.IsNullOrEmpty(clServiceMsg) ? "无法连接服务器" : clServiceMsg);
                    }
                    else if (failure != null)
                    {
                        // A named failure wins over the overall code, so the row fails even inside
                        // a successful call.
                        failed(row, failure.FailureMessage);
                    }
                    else if (result.Code == AGSTATUS.SUCCESS || result.Code == AGSTATUS.FAILURE_PART)
                    {
                        // A row with no failure in a full or partial success counts as done. The
                        // done callback may read new ids from result.Obj.
                        done(row, result);
                        doneCount++;
                    }
                    else
                    {
                        // Any other code fails every row that has no named failure, using the
                        // result's message.
                        failed(row, result.Message);
                    }
                }
            }
            // Any accepted row sets the run-wide flag that AddResultInfo checks.
            if (doneCount > 0) isSuccessUpLoad = true;
            return doneCount;
        }

        /// <summary>
        /// The first object the engine answered with that matches.
        /// </summary>
        private static T FindAnswered<T>(OperResult result, Predicate<T> match) where T : class
        {
            // Obj must be an array of T. Anything else gives null, and the callers then fall back
            // to a lookup or keep the local id.
            T[] answered = result.Obj as T[];
            // Null entries are skipped and the first match wins, so two answered objects with the
            // same name resolve to the first one.
            return answered == null ? null : Array.Find(answered, item => item != null && match(item));
        }

        /// <summary>
        /// Reports one finished step to the progress bar and the result grid (rowLine is the
        /// level, 1 plan to 4 creative; image 0 when every row was done, 1 otherwise).
        /// </summary>
        private void StepDone(int level, string operation, int doneCount, int failCount)
        {
            // Progress 8 is reported after every step, even one in which nothing was sent.
            SetProgress(8);
            // The grid is updated only if at least one row was handled.
            if (doneCount + failCount > 0)
            {
                // For example, 3 done and 1 failed at the plan level call SetDataTable(level, 1,
                // "AddImage", 3, "Add").
                SetDataTable(level, failCount == 0 ? 0 : 1, operation + "Image", doneCount, operation);
            }
        }

        protected virtual void AddPlan()
        {
            List<EditorPlan> ignoreList, validList;
            // GetAddPlanData also fills allAddPlanDataDic. A plan rejected or failed here stays in
            // that map with its local id as Value.
            CheckPlanData(GetAddPlanData(), out ignoreList, out validList);
            // Rejected plans are written as failures and never sent.
            foreach (EditorPlan plan in ignoreList) WritePlanDataToFile(plan, plan.OpMsg, OperateResult.FAIL);
            // The engine gives the new plans their ids; the local ones are kept as PrePlanId.
            foreach (EditorPlan plan in validList)
            {
                // The local id is kept as PrePlanId, because it keys both the map entry and the
                // pending row to delete.
                plan.PrePlanId = plan.PlanId;
                // PlanId 0 is what the plan carries when it is sent, before the engine's id is
                // read back.
                plan.PlanId = 0;
            }
            // Rejected plans count as failures for the grid.
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.AddPlan(page), (plan, result) =>
            {
                // The answered plan is matched by name and a positive id, since PlanId was set to
                // 0 before sending.
                SEPlan added = FindAnswered<SEPlan>(result, p => p.PlanName == plan.PlanName && p.PlanId > 0);
                // Without a match, the id is looked up by name through the client.
                plan.PlanId = added != null ? added.PlanId : clService.GetPlanIdByName(plan.PlanName);
                // Units, keywords and creatives added later in this run take the new id from here.
                if (plan.PlanId > 0 && allAddPlanDataDic.ContainsKey(plan.PrePlanId))
                {
                    allAddPlanDataDic[plan.PrePlanId].Value = plan.PlanId;
                }
                // The pending add row is removed by the local id, so the plan is not sent again in
                // a later run.
                agData.DeletePlanA(accInfo.Accid, new List<PlanInfo> { new PlanInfo { Src1 = plan.PrePlanId } });
                // The result line is written after the pending row is removed.
                WritePlanDataToFile(plan, null, OperateResult.SUCCESS);
            }, (plan, msg) =>
            {
                failCount++;
                // A failed plan keeps its pending row and gets the engine's message in the result
                // file.
                WritePlanDataToFile(plan, msg, OperateResult.FAIL);
            });
            // Only accepted plans count toward oprInfo.
            oprInfo.PlanC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Plan, "Add", doneCount, failCount);
        }

        protected virtual void DelPlan()
        {
            // Pending deletes carry only ids, so the names are filled from the plan table for the
            // result file.
            List<EditorPlan> planList = GetDelPlanData();
            if (planList != null)
            {
                foreach (EditorPlan plan in planList) plan.PlanName = GetPlanName(plan.PlanId);
            }
            int failCount = 0;
            int doneCount = Send(planList, page => clService.DeletePlan(page), (plan, result) =>
            {
                // Deleted plan ids feed UpdateLocalDataParentID in AddResultInfo.
                allDeletePlanIdList.Add(plan.PlanId);
                // Removes the pending delete row by plan id.
                agData.DeletePlanD(accInfo.Accid, new List<PlanInfo> { new PlanInfo { Src1 = plan.PlanId } });
                WritePlanDataToFile(plan, null, OperateResult.SUCCESS);
            }, (plan, msg) =>
            {
                failCount++;
                WritePlanDataToFile(plan, msg, OperateResult.FAIL);
            });
            oprInfo.PlanC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Plan, "Del", doneCount, failCount);
        }

        protected virtual void UpdatePlan()
        {
            List<EditorPlan> ignoreList, validList;
            // Only the fields that the merged rows marked as changed are checked.
            CheckPlanData(GetUpdatePlanData(), out ignoreList, out validList);
            foreach (EditorPlan plan in ignoreList) WritePlanDataToFile(plan, plan.OpMsg, OperateResult.FAIL);
            // SetPlan completes each plan from the plan table, so the engine gets every field and
            // not only the edited ones.
            foreach (EditorPlan plan in validList) SetPlan(plan, validList);
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.UpdatePlan(page), (plan, result) =>
            {
                // Removes the pending modify rows keyed by the plan id.
                agData.DeletePlanM(accInfo.Accid, new List<PlanInfo> { new PlanInfo { Src1 = plan.PlanId } });
                WritePlanDataToFile(plan, null, OperateResult.SUCCESS);
            }, (plan, msg) =>
            {
                failCount++;
                WritePlanDataToFile(plan, msg, OperateResult.FAIL);
            });
            oprInfo.PlanC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Plan, "Modify", doneCount, failCount);
        }

        protected virtual void AddUnit()
        {
            List<EditorUnit> ignoreList, validList;
            // GetAddUnitData also fills allAddUnitDataDic, which the keyword, creative and other
            // child steps read.
            CheckUnitData(GetAddUnitData(), out ignoreList, out validList);
            foreach (EditorUnit unit in ignoreList) WriteUnitDataToFile(unit, unit.OpMsg, OperateResult.FAIL);
            foreach (EditorUnit unit in validList)
            {
                // PreUnitId keeps the local id for the map and the pending row, and UnitId is set
                // to 0 for the send.
                unit.PreUnitId = unit.UnitId;
                unit.UnitId = 0;
            }
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.AddUnit(page), (unit, result) =>
            {
                // The answered unit is matched by name and a positive id.
                SEUnit added = FindAnswered<SEUnit>(result, u => u.UnitName == unit.UnitName && u.UnitId > 0);
                // Without a match, the id is looked up by plan name and unit name.
                unit.UnitId = added != null ? added.UnitId : clService.GetUnitIdByName(unit.PlanName, unit.UnitName);
                // Value is rewritten only when the engine id is known and the map holds the local
                // pair.
                if (unit.UnitId > 0 && allAddUnitDataDic.ContainsKey(unit.PrePlanId) && allAddUnitDataDic[unit.PrePlanId].ContainsKey(unit.PreUnitId))
                {
                    allAddUnitDataDic[unit.PrePlanId][unit.PreUnitId].Value = unit.UnitId;
                }
                // The pending add row is keyed by the local plan and unit ids.
                agData.DeleteUnitA(accInfo.Accid, new List<UnitInfo> { new UnitInfo { Src1 = unit.PrePlanId, Src2 = unit.PreUnitId } });
                WriteUnitDataToFile(unit, null, OperateResult.SUCCESS);
            }, (unit, msg) =>
            {
                failCount++;
                WriteUnitDataToFile(unit, msg, OperateResult.FAIL);
            });
            oprInfo.GroupC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Group, "Add", doneCount, failCount);
        }

        protected virtual void DelUnit()
        {
            // Names are looked up in the account tables for the result file.
            List<EditorUnit> unitList = GetDelUnitData();
            if (unitList != null)
            {
                foreach (EditorUnit unit in unitList)
                {
                    unit.PlanName = GetPlanName(unit.PlanId);
                    unit.UnitName = GetUnitName(unit.PlanId, unit.UnitId);
                }
            }
            int failCount = 0;
            int doneCount = Send(unitList, page => clService.DeleteUnit(page), (unit, result) =>
            {
                // Deleted unit ids are grouped under their plan id for the parent-id update.
                if (!allDeleteUnitIdDic.ContainsKey(unit.PlanId)) allDeleteUnitIdDic.Add(unit.PlanId, new List<long>());
                allDeleteUnitIdDic[unit.PlanId].Add(unit.UnitId);
                // Removes the pending delete row by plan id and unit id.
                agData.DeleteUnitD(accInfo.Accid, new List<UnitInfo> { new UnitInfo { Src1 = unit.PlanId, Src2 = unit.UnitId } });
                WriteUnitDataToFile(unit, null, OperateResult.SUCCESS);
            }, (unit, msg) =>
            {
                failCount++;
                WriteUnitDataToFile(unit, msg, OperateResult.FAIL);
            });
            oprInfo.GroupC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Group, "Del", doneCount, failCount);
        }

        protected virtual void UpdateUnit()
        {
            List<EditorUnit> ignoreList, validList;
            CheckUnitData(GetUpdateUnitData(), out ignoreList, out validList);
            foreach (EditorUnit unit in ignoreList) WriteUnitDataToFile(unit, unit.OpMsg, OperateResult.FAIL);
            // SetUnit fills the unedited fields from groupDT before sending.
            foreach (EditorUnit unit in validList) SetUnit(unit, validList);
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.UpdateUnit(page), (unit, result) =>
            {
                // Removes the pending modify rows keyed by plan id and unit id.
                agData.DeleteUnitM(accInfo.Accid, new List<UnitInfo> { new UnitInfo { Src1 = unit.PlanId, Src2 = unit.UnitId } });
                WriteUnitDataToFile(unit, null, OperateResult.SUCCESS);
            }, (unit, msg) =>
            {
                failCount++;
                WriteUnitDataToFile(unit, msg, OperateResult.FAIL);
            });
            oprInfo.GroupC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Group, "Modify", doneCount, failCount);
        }

        protected virtual void AddKeyword()
        {
            List<EditorKeyword> ignoreList, validList;
            // GetAddKeywordData maps each keyword to the new plan and unit ids from the two maps.
            CheckKeywordData(GetAddKeywordData(), out ignoreList, out validList);
            foreach (EditorKeyword keyword in ignoreList) WriteKeywordDataToFile(keyword, keyword.OpMsg, OperateResult.FAIL);
            // New keywords are sent with KeywordId 0, and the local id stays in PreKeywordId.
            foreach (EditorKeyword keyword in validList) keyword.KeywordId = 0;
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.AddKeyword(page), (keyword, result) =>
            {
                // No id is read back for keywords. Only the pending add row, keyed by the three
                // local ids, is removed.
                agData.DeleteKeywordA(accInfo.Accid, new List<KeywordInfo> { new KeywordInfo { Src1 = keyword.PrePlanId, Src2 = keyword.PreUnitId, Src3 = keyword.PreKeywordId } });
                WriteKeywordDataToFile(keyword, null, OperateResult.SUCCESS);
            }, (keyword, msg) =>
            {
                failCount++;
                WriteKeywordDataToFile(keyword, msg, OperateResult.FAIL);
            });
            oprInfo.KWC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Keyword, "Add", doneCount, failCount);
        }

        protected virtual void DelKeyword()
        {
            List<EditorKeyword> keywordList = GetDelKeywordData();
            // Names, text, price and flags come from keywordDT, so the result line shows what was
            // deleted.
            SetSEKeyword(keywordList);
            int failCount = 0;
            int doneCount = Send(keywordList, page => clService.DeleteKeyword(page), (keyword, result) =>
            {
                // The pending delete row is keyed by the current ids, which deletes never remap.
                agData.DeleteKeywordD(accInfo.Accid, new List<KeywordInfo> { new KeywordInfo { Src1 = keyword.PlanId, Src2 = keyword.UnitId, Src3 = keyword.KeywordId } });
                WriteKeywordDataToFile(keyword, null, OperateResult.SUCCESS);
            }, (keyword, msg) =>
            {
                failCount++;
                WriteKeywordDataToFile(keyword, msg, OperateResult.FAIL);
            });
            oprInfo.KWC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Keyword, "Del", doneCount, failCount);
        }

        protected virtual void UpdateKeyword()
        {
            List<EditorKeyword> ignoreList, validList;
            CheckKeywordData(GetUpdateKeywordData(), out ignoreList, out validList);
            foreach (EditorKeyword keyword in ignoreList) WriteKeywordDataToFile(keyword, keyword.OpMsg, OperateResult.FAIL);
            // SetKeyword restores unedited fields from keywordDT.
            foreach (EditorKeyword keyword in validList) SetKeyword(keyword, validList);
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.UpdateKeyword(page), (keyword, result) =>
            {
                // Removes the pending modify rows keyed by the three ids.
                agData.DeleteKeywordM(accInfo.Accid, new List<KeywordInfo> { new KeywordInfo { Src1 = keyword.PlanId, Src2 = keyword.UnitId, Src3 = keyword.KeywordId } });
                WriteKeywordDataToFile(keyword, null, OperateResult.SUCCESS);
            }, (keyword, msg) =>
            {
                failCount++;
                WriteKeywordDataToFile(keyword, msg, OperateResult.FAIL);
            });
            oprInfo.KWC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Keyword, "Modify", doneCount, failCount);
        }

        protected virtual void AddCreative()
        {
            List<EditorCreative> ignoreList, validList;
            CheckCreativeData(GetAddCreativeData(), out ignoreList, out validList);
            foreach (EditorCreative creative in ignoreList) WriteCreativeDataToFile(creative, creative.OpMsg, OperateResult.FAIL);
            // New creatives are sent with CreativeId 0, and the local id stays in PreCreativeId.
            foreach (EditorCreative creative in validList) creative.CreativeId = 0;
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.AddCreative(page), (creative, result) =>
            {
                // The pending add row is keyed by the three local ids. No creative id is read
                // back.
                agData.DeleteIdeaA(accInfo.Accid, new List<IdeaInfo> { new IdeaInfo { Src1 = creative.PrePlanId, Src2 = creative.PreUnitId, Src3 = creative.PreCreativeId } });
                WriteCreativeDataToFile(creative, null, OperateResult.SUCCESS);
            }, (creative, msg) =>
            {
                failCount++;
                WriteCreativeDataToFile(creative, msg, OperateResult.FAIL);
            });
            oprInfo.IdeaC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Idea, "Add", doneCount, failCount);
        }

        protected virtual void DelCreative()
        {
            // Creative deletes are sent with ids only; no names are looked up for them.
            List<EditorCreative> creativeList = GetDelCreativeData();
            int failCount = 0;
            int doneCount = Send(creativeList, page => clService.DeleteCreative(page), (creative, result) =>
            {
                // Removes the pending delete row by the three ids.
                agData.DeleteIdeaD(accInfo.Accid, new List<IdeaInfo> { new IdeaInfo { Src1 = creative.PlanId, Src2 = creative.AdgroupId, Src3 = creative.CreativeId } });
                WriteCreativeDataToFile(creative, null, OperateResult.SUCCESS);
            }, (creative, msg) =>
            {
                failCount++;
                WriteCreativeDataToFile(creative, msg, OperateResult.FAIL);
            });
            oprInfo.IdeaC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Idea, "Del", doneCount, failCount);
        }

        protected virtual void UpdateCreative()
        {
            List<EditorCreative> ignoreList, validList;
            CheckCreativeData(GetUpdateCreativeData(), out ignoreList, out validList);
            foreach (EditorCreative creative in ignoreList) WriteCreativeDataToFile(creative, creative.OpMsg, OperateResult.FAIL);
            foreach (EditorCreative creative in validList)
            {
                // The list overload copies flags and fills unedited fields. The single overload
                // then makes both descriptions go out together when either one was edited.
                SetCreative(creative, validList);
                SetCreative(creative);
            }
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.UpdateCreative(page), (creative, result) =>
            {
                // Removes the pending modify rows keyed by plan, group and creative id.
                agData.DeleteIdeaM(accInfo.Accid, new List<IdeaInfo> { new IdeaInfo { Src1 = creative.PlanId, Src2 = creative.AdgroupId, Src3 = creative.CreativeId } });
                WriteCreativeDataToFile(creative, null, OperateResult.SUCCESS);
            }, (creative, msg) =>
            {
                failCount++;
                WriteCreativeDataToFile(creative, msg, OperateResult.FAIL);
            });
            oprInfo.IdeaC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Idea, "Modify", doneCount, failCount);
        }

        // The sublinks, phones and images the engine took are written to the account's tables as
        // it now holds them (an added one under its new id), since the 360 download brings none.
        private const string Uploaded = "已上传";

        protected virtual void AddSublink()
        {
            List<EditorSubLinkInfo> ignoreList;
            Dictionary<int, List<EditorSubLinkInfo>> validDic;
            // flag true runs the field checks. Valid sitelinks come back split by device under
            // keys 0 and 1.
            CheckSublinkInfoData(GetAddSublinkData(), out ignoreList, out validDic, true);
            foreach (EditorSubLinkInfo sublink in ignoreList) WriteSublinkDataToFile(sublink, sublink.Device, sublink.OpMsg, OperateResult.FAIL);
            int failCount = ignoreList.Count, doneCount = 0;
            // There is one Send per device, because the client call takes the device. An empty
            // device list makes no call.
            foreach (int device in validDic.Keys)
            {
                doneCount += Send(validDic[device], page => clService.AddSublink(page, device), (sublink, result) =>
                {
                    // The answered sitelink is matched by group id and the first slot's URL.
                    SESublinkType added = FindAnswered<SESublinkType>(result, s => s.AdgroupId == sublink.AdgroupId && s.SublinkInfos != null && s.SublinkInfos[0].DestinationUrl == sublink.SublinkInfos[0].DestinationUrl);
                    // Without a match, the sitelink keeps its local id in the record written next.
                    if (added != null) sublink.SublinkId = added.SublinkId;
                    // The pending add row is removed by the local ids.
                    agData.DeleteSubLinkA(accInfo.Accid, new List<SublinkInfo> { new SublinkInfo { Src1 = sublink.PrePlanId, Src2 = sublink.PreUnitId, SublinkId = sublink.PreSublinkId } });
                    // The accepted sitelink is written into the account's sitelink table with the
                    // uploaded status.
                    agData.AddSublinkO(accInfo.Accid, new List<SublinkInfo> { GetSublinkInfo(sublink, device, Uploaded) });
                    // WriteSublinkDataToFile does nothing in this class.
                    WriteSublinkDataToFile(sublink, device, null, OperateResult.SUCCESS);
                }, (sublink, msg) =>
                {
                    failCount++;
                    WriteSublinkDataToFile(sublink, device, msg, OperateResult.FAIL);
                });
            }
            oprInfo.SubLinkC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Sublink, "Add", doneCount, failCount);
        }

        protected virtual void DelSublink()
        {
            List<EditorSubLinkInfo> ignoreList;
            Dictionary<int, List<EditorSubLinkInfo>> validDic;
            // flag false skips every check, so all rows are valid and ignoreList stays empty.
            CheckSublinkInfoData(GetDelSublinkData(), out ignoreList, out validDic, false);
            int failCount = 0, doneCount = 0;
            foreach (int device in validDic.Keys)
            {
                doneCount += Send(validDic[device], page => clService.DeleteSublink(page, device), (sublink, result) =>
                {
                    // One key list serves both the pending delete row and the downloaded row.
                    List<SublinkInfo> key = new List<SublinkInfo> { new SublinkInfo { Src1 = sublink.PrePlanId, Src2 = sublink.PreUnitId, SublinkId = sublink.PreSublinkId } };
                    agData.DeleteSubLinkD(accInfo.Accid, key);
                    agData.DeleteSublinkO(accInfo.Accid, key);
                    WriteSublinkDataToFile(sublink, device, null, OperateResult.SUCCESS);
                }, (sublink, msg) =>
                {
                    failCount++;
                    WriteSublinkDataToFile(sublink, device, msg, OperateResult.FAIL);
                });
            }
            oprInfo.SubLinkC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Sublink, "Del", doneCount, failCount);
        }

        protected virtual void UpdateSublink()
        {
            List<EditorSubLinkInfo> ignoreList;
            Dictionary<int, List<EditorSubLinkInfo>> validDic;
            // Modified sitelinks go through the same checks as adds.
            CheckSublinkInfoData(GetUpdateSublinkData(), out ignoreList, out validDic, true);
            foreach (EditorSubLinkInfo sublink in ignoreList) WriteSublinkDataToFile(sublink, sublink.Device, sublink.OpMsg, OperateResult.FAIL);
            int failCount = ignoreList.Count, doneCount = 0;
            foreach (int device in validDic.Keys)
            {
                doneCount += Send(validDic[device], page => clService.UpdateSublink(page, device), (sublink, result) =>
                {
                    // The pending modify row is keyed by the current ids, which may already hold a
                    // mapped unit id.
                    agData.DeleteSubLinkM(accInfo.Accid, new List<SublinkInfo> { new SublinkInfo { Src1 = sublink.PlanId, Src2 = sublink.AdgroupId, SublinkId = sublink.SublinkId } });
                    // The account row is updated with the sitelink as sent.
                    agData.UpdateSublinkO(accInfo.Accid, new List<SublinkInfo> { GetSublinkInfo(sublink, device, Uploaded) });
                    WriteSublinkDataToFile(sublink, device, null, OperateResult.SUCCESS);
                }, (sublink, msg) =>
                {
                    failCount++;
                    WriteSublinkDataToFile(sublink, device, msg, OperateResult.FAIL);
                });
            }
            oprInfo.SubLinkC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Sublink, "Modify", doneCount, failCount);
        }

        protected virtual void AddPhone()
        {
            List<EditorPhoneInfo> ignoreList, validList;
            // Phones are not split by device; a single Send covers them all.
            CheckPhoneInfoData(GetAddPhoneInfoData(), out ignoreList, out validList);
            foreach (EditorPhoneInfo phone in ignoreList) WritePhoneInfoDataToFile(phone, phone.OpMsg, OperateResult.FAIL);
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.AddPhone(page), (phone, result) =>
            {
                // The answered phone is matched by group id and number.
                SEPhoneType added = FindAnswered<SEPhoneType>(result, p => p.AdgroupId == phone.AdgroupId && p.PhoneNum == phone.PhoneNum);
                if (added != null) phone.PhoneId = added.PhoneId;
                // The pending add row is removed by the local ids.
                agData.DeletePhoneA(accInfo.Accid, new List<PhoneInfo> { new PhoneInfo { Src1 = phone.PrePlanId, Src2 = phone.PreUnitId, PhoneId = phone.PrePhoneId } });
                // The accepted phone is written into the account's phone table with the uploaded
                // status.
                agData.AddPhoneO(accInfo.Accid, new List<PhoneInfo> { GetPhoneInfo(phone, Uploaded) });
                WritePhoneInfoDataToFile(phone, null, OperateResult.SUCCESS);
            }, (phone, msg) =>
            {
                failCount++;
                WritePhoneInfoDataToFile(phone, msg, OperateResult.FAIL);
            });
            oprInfo.PhoneC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Phone, "Add", doneCount, failCount);
        }

        protected virtual void DelPhone()
        {
            // Phone deletes are not checked, so every pending row is sent.
            List<EditorPhoneInfo> phoneList = GetDelPhoneInfoData();
            int failCount = 0;
            int doneCount = Send(phoneList, page => clService.DeletePhone(page), (phone, result) =>
            {
                List<PhoneInfo> key = new List<PhoneInfo> { new PhoneInfo { Src1 = phone.PrePlanId, Src2 = phone.PreUnitId, PhoneId = phone.PrePhoneId } };
                // Removes the pending delete row and then the downloaded row with the same local
                // key.
                agData.DeletePhoneD(accInfo.Accid, key);
                agData.DeletePhoneO(accInfo.Accid, key);
                WritePhoneInfoDataToFile(phone, null, OperateResult.SUCCESS);
            }, (phone, msg) =>
            {
                failCount++;
                WritePhoneInfoDataToFile(phone, msg, OperateResult.FAIL);
            });
            oprInfo.PhoneC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Phone, "Del", doneCount, failCount);
        }

        protected virtual void UpdatePhone()
        {
            List<EditorPhoneInfo> ignoreList, validList;
            CheckPhoneInfoData(GetUpdatePhoneInfoData(), out ignoreList, out validList);
            foreach (EditorPhoneInfo phone in ignoreList) WritePhoneInfoDataToFile(phone, phone.OpMsg, OperateResult.FAIL);
            // SetPhoneInfo restores the unedited number and pause from phoneDT.
            foreach (EditorPhoneInfo phone in validList) SetPhoneInfo(phone, validList);
            int failCount = ignoreList.Count;
            int doneCount = Send(validList, page => clService.UpdatePhone(page), (phone, result) =>
            {
                // The pending modify row is keyed by the current ids.
                agData.DeletePhoneM(accInfo.Accid, new List<PhoneInfo> { new PhoneInfo { Src1 = phone.PlanId, Src2 = phone.AdgroupId, PhoneId = phone.PhoneId } });
                agData.UpdatePhoneO(accInfo.Accid, new List<PhoneInfo> { GetPhoneInfo(phone, Uploaded) });
                WritePhoneInfoDataToFile(phone, null, OperateResult.SUCCESS);
            }, (phone, msg) =>
            {
                failCount++;
                WritePhoneInfoDataToFile(phone, msg, OperateResult.FAIL);
            });
            oprInfo.PhoneC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Phone, "Modify", doneCount, failCount);
        }

        protected virtual void AddImage()
        {
            List<EditorImageInfo> ignoreList;
            Dictionary<int, List<EditorImageInfo>> validDic;
            // Valid images are split by device under keys 0 and 1, as sitelinks are.
            CheckImageInfoData(GetAddImageData(), out ignoreList, out validDic, true);
            foreach (EditorImageInfo image in ignoreList) WriteImageDataToFile(image, image.Device, image.OpMsg, OperateResult.FAIL);
            int failCount = ignoreList.Count, doneCount = 0;
            foreach (int device in validDic.Keys)
            {
                doneCount += Send(validDic[device], page => clService.AddImage(page, device), (image, result) =>
                {
                    // The answered image is matched by group id and image URL.
                    SEImageType added = FindAnswered<SEImageType>(result, i => i.groupId == image.groupId && i.imgUrl == image.imgUrl);
                    if (added != null) image.id = added.id;
                    // The pending add row is removed by the local ids.
                    agData.DeleteImageA(accInfo.Accid, new List<ImageInfo> { new ImageInfo { Src1 = image.PrePlanId, Src2 = image.PreUnitId, ImageId = image.PreImageId } });
                    agData.AddImageO(accInfo.Accid, new List<ImageInfo> { GetImageInfo(image, device, Uploaded) });
                    WriteImageDataToFile(image, device, null, OperateResult.SUCCESS);
                }, (image, msg) =>
                {
                    failCount++;
                    WriteImageDataToFile(image, device, msg, OperateResult.FAIL);
                });
            }
            oprInfo.ImageC_Add += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Image, "Add", doneCount, failCount);
        }

        protected virtual void DelImage()
        {
            List<EditorImageInfo> ignoreList;
            Dictionary<int, List<EditorImageInfo>> validDic;
            // flag false skips the checks, so every pending image delete is sent.
            CheckImageInfoData(GetDelImageData(), out ignoreList, out validDic, false);
            int failCount = 0, doneCount = 0;
            foreach (int device in validDic.Keys)
            {
                doneCount += Send(validDic[device], page => clService.DeleteImage(page, device), (image, result) =>
                {
                    List<ImageInfo> key = new List<ImageInfo> { new ImageInfo { Src1 = image.PrePlanId, Src2 = image.PreUnitId, ImageId = image.PreImageId } };
                    // Removes the pending delete row and then the downloaded row with the same
                    // local key.
                    agData.DeleteImageD(accInfo.Accid, key);
                    agData.DeleteImageO(accInfo.Accid, key);
                    WriteImageDataToFile(image, device, null, OperateResult.SUCCESS);
                }, (image, msg) =>
                {
                    failCount++;
                    WriteImageDataToFile(image, device, msg, OperateResult.FAIL);
                });
            }
            oprInfo.ImageC_Del += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Image, "Del", doneCount, failCount);
        }

        protected virtual void UpdateImage()
        {
            List<EditorImageInfo> ignoreList;
            Dictionary<int, List<EditorImageInfo>> validDic;
            CheckImageInfoData(GetUpdateImageData(), out ignoreList, out validDic, true);
            foreach (EditorImageInfo image in ignoreList) WriteImageDataToFile(image, image.Device, image.OpMsg, OperateResult.FAIL);
            int failCount = ignoreList.Count, doneCount = 0;
            foreach (int device in validDic.Keys)
            {
                doneCount += Send(validDic[device], page => clService.UpdateImage(page, device), (image, result) =>
                {
                    // The pending modify row is keyed by the current plan, group and image id.
                    agData.DeleteImageM(accInfo.Accid, new List<ImageInfo> { new ImageInfo { Src1 = image.PlanId, Src2 = image.groupId, ImageId = image.id } });
                    agData.UpdateImageO(accInfo.Accid, new List<ImageInfo> { GetImageInfo(image, device, Uploaded) });
                    WriteImageDataToFile(image, device, null, OperateResult.SUCCESS);
                }, (image, msg) =>
                {
                    failCount++;
                    WriteImageDataToFile(image, device, msg, OperateResult.FAIL);
                });
            }
            oprInfo.ImageC_Modify += doneCount;
            StepDone(BaseGlobalData.GetInstance().Level_Image, "Modify", doneCount, failCount);
        }

        /// <summary>
        /// Forwards to the grid-refresh event. If nothing is subscribed, the call does nothing.
        /// </summary>
        protected void SetDataTable(int rowLine, int imageindex, string colImage, int operateCount, string colName)
        {
            if (this.RefreshGrid != null)
            {
                RefreshGrid(rowLine, imageindex, colImage, operateCount, colName);
            }
        }

        /// <summary>
        /// Does nothing unless at least one operation succeeded. Resetting the flag at the end
        /// makes repeated calls in one run harmless.
        /// </summary>
        private void AddResultInfo()
        {
            // Send sets the flag whenever a page had at least one accepted row.
            if (isSuccessUpLoad)
            {
                // The account is brought down again first, so its downloaded tables hold what the
                // engine now holds (the changes it took, added rows under its ids); the local edits
                // it refused stay pending. The upload's record below is then the latest one.
                BaseAccDownLoadController download = accInfo.MediaId == (int)MediaType.Qihoo ? (BaseAccDownLoadController)new QihooAccDownLoadController() : new BaiduAccDownLoadController();
                // The flag is set before GetURL, the call that starts the download.
                download.KeepLocalEdits = true;
                bool downloaded = false;
                // The handler only flips a local flag, so it must fire before GetURL returns for
                // the data to be saved.
                download.DownLoadFinished += () => downloaded = true;
                download.GetURL(accInfo, AGBaseEntity.Entity.DownLoadStatus.DOWNLOADING);
                // SaveData runs only when the finished event was raised during GetURL.
                if (downloaded) download.SaveData();
                // 记录下载历史记录
                AddUpLoadResultInfo();

                //刷新进度或者数据表格
                SetProgress(1);
                // 本地数据库修改ParentID的值
                agData.UpdateLocalDataParentID(accInfo.Accid, allAddPlanDataDic, allAddUnitDataDic, allDeletePlanIdList, allDeleteUnitIdDic);
                isSuccessUpLoad = false;
            }
        }

        /// <summary>
        /// 添加下载历史记录
        /// </summary>
        private void AddUpLoadResultInfo()
        {
            // Builds a single history row for the account and stores it through the same call used
            // for download results.
            AGSmbAccountInfo accountInfo = new AGSmbAccountInfo();
            accountInfo.Accid = accInfo.Accid;
            // DownLoadTime is the current clock time, not the run's nowTime.
            accountInfo.DownLoadTime = DateTime.Now;
            // The record status is 5 for a user stop, 3 for success and 4 for failure. The stop
            // check comes first, so a stopped run is recorded as stopped even if some operations
            // succeeded.
            if (status == UpLoadStatus.CANCEL)
            {
                accountInfo.Status = 5;
                accountInfo.Msg = "用户终止";
            }
            else
            {
                if (isSuccessUpLoad)
                {
                    accountInfo.Status = 3;
                    accountInfo.Msg = "上传成功";
                }
                else
                {
                    accountInfo.Status = 4;
                    accountInfo.Msg = "上传失败";
                }
            }
            // The record goes into the store as a one-item list.
            agData.AddDownloadAccountResultInfo(new List<AGSmbAccountInfo> { accountInfo });
        }

        protected void SetProgress(int progress)
        {
            // Without subscribers nothing happens, and the two extra arguments are always null.
            if (this.RefreshInterFace != null)
            {
                RefreshInterFace(progress, null, null);
            }
        }

        /// <summary>
        /// 判断用同是否停止
        /// </summary>
        /// <returns></returns>
        protected bool IsUserCancel()
        {
            // This is true only after Status was set to Stop.
            return status == UpLoadStatus.CANCEL;
        }

        /// <summary>
        /// 关闭TextWriter实例
        /// </summary>
        protected void CloseTextWriter()
        {
            // Safe to call more than once. The writer is nulled after it is closed.
            if (tw != null)
            {
                // Flushing before Close writes out the last lines. The field is then cleared, so
                // WriteResultLine would open a new file on its next write.
                tw.Flush();
                tw.Close();
                tw.Dispose();
                tw = null;
            }
        }

        /// <summary>
        /// The engine client of the account, from AGAPICache (which the run has just cleared).
        /// </summary>
        protected virtual void InitCLService()
        {
            // msg receives the cache's reason when no API object comes back.
            string msg = string.Empty;
            // The API object is fetched by media id and account name.
            agAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(accInfo.MediaId, accInfo.Accname, ref msg);
            // A missing API object leaves clService null, which Send turns into a failure for
            // every row.
            clService = agAPI == null ? null : agAPI.clService;
            // Kept for Send, which uses it as the failure message when no answer arrives.
            clServiceMsg = msg;
        }
        #region 1.初始化相关数据操作 initial*/
        /// <summary>
        /// The order matters. The API cache and id maps are cleared before the directory and
        /// service are set up, and the account tables load last, because the checks and name
        /// lookups read them.
        /// </summary>
        private void Init()
        {
            // The cache is cleared first, so the client is built fresh for this account.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            // Id maps from an earlier run are dropped before any step fills them.
            ClearDic();
            // The result folder must exist before WriteResultLine opens the file in it.
            CreateDirectory();
            InitCLService();
            // The tables load last, after accInfo has been set by UpLoad.
            GetAccountData(accInfo);
        }

        private void CreateDirectory()
        {
            // The customer id comes from the current account in BaseGlobalData, while the account
            // id comes from accInfo.
            string savePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\Hist\\";
            // The result folder is per customer and per account, under the history folder.
            this.filePath = string.Format("{0}\\{1}\\{2}", savePath, BaseGlobalData.GetInstance().CurrentAccountInfo.Cid, accInfo.Accid);
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
        }

        /// <summary>
        /// 清空静态集合数据
        /// </summary>
        private void ClearDic()
        {
            // 清空静态数据
            allAddPlanDataDic.Clear();
            // All four collections belong to one run, and AddResultInfo passes them to
            // UpdateLocalDataParentID.
            allAddUnitDataDic.Clear();
            allDeletePlanIdList.Clear();
            allDeleteUnitIdDic.Clear();
        }

        /// <summary>
        /// 获取表中数据（调用没有分页的存储过程）
        /// </summary>
        /// <param name="accInfo"></param>
        private void GetAccountData(ZallaBexInfo accInfo)
        {
            //现构造相应的 DataTable 对象
            AccountDataConstructor adConstractor = new AccountDataConstructor(accInfo);
            // All seven tables come from one AccountDataConstructor built for the account.
            planDT = adConstractor.Plandt;
            groupDT = adConstractor.Unitdt;
            keywordDT = adConstractor.Keyworddt;
            ideaDT = adConstractor.Creativedt;
            sublinkDT = adConstractor.Sublinkdt;
            phoneDT = adConstractor.Phonedt;
            imageDT = adConstractor.Imagedt;
            // The keyword name index is built only when keywords are added or modified. In other
            // runs kwNameDic stays as it was.
            if (oprInfoCollection.Amount.KWC_Add != 0 || oprInfoCollection.Amount.KWC_Modify != 0)
            {
                // This table feeds the duplicate-name index that CheckKeywordData passes to the
                // name validator.
                DataTable dt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetKeywordDataTable_NonEdit(accInfo.Accid);
                kwNameDic = InitKeywordNameDic(dt);
            }
            //保存该账户的所有计划的设备 PC和移动端
            planDeviceDic = adConstractor._planDeviceDic;
        }

        /// <summary>
        /// 生成关键词唯一键
        /// </summary>
        /// <param name="dt">本地关键词集合</param>
        /// <returns>关键词名称Dictionary</returns>
        private Dictionary<string, string> InitKeywordNameDic(DataTable dt)
        {
            // Keys have the form "plan_unit_name". For example, src1 12, src2 34 and des3 shoes
            // give "12_34_shoes", and the value repeats the key.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (dt != null && dt.Rows.Count > 0)
            {
                string pID, uID, kName, kID;
                foreach (DataRow dr in dt.Rows)
                {
                    pID = dr["src1"].ToString();
                    uID = dr["src2"].ToString();
                    kName = dr["des3"].ToString();
                    // Rows with an empty name are left out.
                    if (!string.IsNullOrEmpty(kName))
                    {
                        kID = string.Format("{0}_{1}_{2}", pID, uID, kName);
                        // Duplicate keys are added once.
                        if (!dic.ContainsKey(kID))
                        {
                            dic.Add(kID, kID);
                        }
                    }
                }
            }
            // A null or empty table gives an empty dictionary, not null.
            return dic;
        }

        #endregion*/

        protected virtual void WritePlanDataToFile(SEPlan plan, string resultMsg, OperateResult result)
        {
            // The level text is "计划", and the name column is the plan name.
            WriteResultLine("计划", plan.PlanName, resultMsg, result);
        }

        /// <summary>
        /// One tab-separated line per row in the run's result file, Hist\cid\accid\cid_accid_time.result
        /// (CommonFunc.DeleteEditRecord keeps or deletes it by the date in its third part): time,
        /// level, name, 成功/失败 and the message.
        /// </summary>
        private void WriteResultLine(string level, string name, string resultMsg, OperateResult result)
        {
            // The file is opened on first use and stays open until CloseTextWriter.
            if (tw == null)
            {
                // The file name is cid, account id and nowTime to the second, joined by
                // underscores, plus ".result". All lines of one run go to one file.
                string fileName = string.Format("{0}_{1}_{2}{3}", BaseGlobalData.GetInstance().CurrentAccountInfo.Cid, accInfo.Accid, nowTime.ToString("yyyyMMddHHmmss"), fileSuffix);
                // The file is opened in append mode with UTF-8, so a second run with the same
                // timestamp adds to the same file.
                tw = new StreamWriter(Path.Combine(filePath, fileName), true, System.Text.Encoding.UTF8);
            }
            // Columns are the run time to the minute, level, name, 成功 or 失败, and the message. A
            // null message leaves the last column empty.
            tw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}\t{4}", nowTime.ToString("yyyy-MM-dd HH:mm"), level, name,
                result == OperateResult.SUCCESS ? "成功" : "失败", resultMsg));
            // Flushing after each line puts it in the file at once.
            tw.Flush();
        }


        #endregion UpLoad方法

        #region 数据操作方法

        protected virtual void WriteKeywordDataToFile(SEKeyword keyword, string resultMsg, OperateResult result)
        {
            // The name column reads "plan/unit/keyword".
            WriteResultLine("关键词", keyword.PlanName + "/" + keyword.UnitName + "/" + keyword.Keyword, resultMsg, result);
        }

        /// <summary>
        /// 获取关键词数据
        /// </summary>
        /// <returns>关键词数据</returns>
        protected List<EditorKeyword> GetAddKeywordData()
        {
            // 取得关键词数据
            long pID = 0, uID = 0, kID = 0, newpID = 0, newuID = 0;
            double price = 0;
            int kLine = 1;

            //数据
            EditorKeyword keyword = null;
            List<EditorKeyword> keywordList = null;

            // 取得关键词数据
            DataTable keywordDT = agData.GetKeywordA(accInfo.Accid, null);
            // keywordDT here is a local holding the pending adds, and it hides the account table
            // field.
            if (keywordDT != null && keywordDT.Rows.Count > 0)
            {
                keywordList = new List<EditorKeyword>();
                foreach (DataRow dRow in keywordDT.Rows)
                {
                    keyword = new EditorKeyword();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    // Ids start as local ids. The Pre copies below keep them for the checks and
                    // for the pending-row delete.
                    keyword.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    keyword.UnitId = uID;
                    // 关键词ID
                    long.TryParse(dRow["src3"].ToString(), out kID);
                    keyword.KeywordId = kID;
                    // 保留计划、推广组、关键词ID信息
                    keyword.PrePlanId = pID;
                    keyword.PreUnitId = uID;
                    keyword.PreKeywordId = kID;

                    // The keyword text is always specified, so the duplicate check runs on each
                    // added keyword.
                    keyword.Keyword = dRow["des3"].ToString();
                    keyword.KeywordNameSpecified = true;

                    // The stored match type passes through TransMatchToCHS before sending.
                    keyword.MatchType = infoService.TransMatchToCHS(dRow["matchType"].ToString());
                    keyword.MatchTypeSpecified = true;

                    // A blank or bad price gives 0.
                    keyword.Price = double.TryParse(dRow["price"].ToString(), out price) ? price : 0;
                    // The price is marked specified only when it is positive, so 0 or an
                    // unparsable price is not sent.
                    keyword.PriceSpecified = price > 0 ? true : false;

                    // trackingUrl becomes the PC destination URL. It is always marked specified,
                    // even when empty, so the URL check runs on it.
                    keyword.PcDestinationUrl = dRow["trackingUrl"].ToString();
                    keyword.PcDestinationUrlSpecified = true;

                    keyword.MobileDestinationUrl = dRow["mobileDestinationUrl"].ToString();
                    keyword.MobileDestinationUrlSpecified = true;

                    keyword.Pause = dRow["pause"].ToString() == "1" ? true : false;
                    keyword.PauseSpecified = true;

                    // 推广组行序号
                    keyword.KeywordLine = kLine;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            // Value still holds the local unit id if that unit was rejected or
                            // failed.
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out newuID);
                            keyword.UnitId = newuID;
                            keyword.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            // For an existing unit the id stays unchanged and the name comes from
                            // groupDT.
                            keyword.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        keyword.UnitName = GetUnitName(pID, uID);
                    }
                    // The plan is remapped second, as for units.
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out newpID);
                        keyword.PlanId = newpID;
                        keyword.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            foreach (DataRow dr in planDT.Rows)
                            {
                                // Ids are compared as strings against the account table.
                                if (dr["src1"].ToString() == pID.ToString())
                                {
                                    keyword.PlanName = dr["des1"].ToString();
                                    break;
                                }
                            }
                        }
                    }

                    keywordList.Add(keyword);
                    kLine++;
                }
            }
            return keywordList;
        }

        /// <summary>
        /// 获取上传前的关键词实例
        /// </summary>
        /// <param name="unit">关键词执行实例</param>
        /// <returns></returns>
        protected EditorKeyword GetPreKeyword(List<EditorKeyword> keywordList, SEKeyword seKeyword)
        {
            // Matches by unit id and keyword text. An empty EditorKeyword comes back when nothing
            // matches, never null.
            EditorKeyword preKeyword = new EditorKeyword();
            if (seKeyword == null || keywordList == null) return preKeyword;
            foreach (EditorKeyword kItem in keywordList)
            {
                if (seKeyword.UnitId == kItem.UnitId && seKeyword.Keyword == kItem.Keyword)
                {
                    preKeyword = kItem;
                    break;
                }
            }
            return preKeyword;
        }

        /// <summary>
        /// 设置新的PlanID
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="seKeyword"></param>
        protected void SetPID(List<EditorKeyword> keywordList, SEKeyword seKeyword)
        {
            // Copies the plan id of the first edited keyword with the same unit id and keyword id.
            // With no match, the plan id stays unchanged.
            if (seKeyword == null || keywordList == null) return;
            foreach (EditorKeyword kItem in keywordList)
            {
                if (seKeyword.UnitId == kItem.UnitId && seKeyword.KeywordId == kItem.KeywordId)
                {
                    seKeyword.PlanId = kItem.PlanId;
                    break;
                }
            }
        }

        /// <summary>
        /// 获取删除关键词数据
        /// </summary>
        /// <returns>关键词集合</returns>
        protected List<EditorKeyword> GetDelKeywordData()
        {
            long pID = 0, uID = 0, kID = 0;
            int kLine = 1;
            EditorKeyword keyword = null;
            List<EditorKeyword> keywordList = null;
            // Pending deletes are read into a local table, and only ids are taken from them.
            DataTable keywordDT = agData.GetKeywordD(accInfo.Accid);
            if (keywordDT != null && keywordDT.Rows.Count > 0)
            {
                keywordList = new List<EditorKeyword>();
                foreach (DataRow dRow in keywordDT.Rows)
                {
                    keyword = new EditorKeyword();
                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    keyword.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    keyword.UnitId = uID;
                    // 关键词ID
                    long.TryParse(dRow["src3"].ToString(), out kID);
                    keyword.KeywordId = kID;
                    // 推广组行序号
                    keyword.KeywordLine = kLine;
                    keywordList.Add(keyword);
                    kLine++;
                }
            }
            return keywordList;
        }

        /// <summary>
        /// 获取修改关键词数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorKeyword> GetUpdateKeywordData()
        {
            // 取得修改的关键词数据
            long pID = 0, uID = 0, kID = 0;
            string colName = null, opValue = null;
            string updateKid = null;
            // Unlike plans and units, modified keyword lines start at 1.
            int kLine = 1;

            //数据
            EditorKeyword keyword = null;
            List<EditorKeyword> keywordList = null;
            Dictionary<string, EditorKeyword> keywordDic = null;

            // Pending modify rows, with one changed column per row.
            DataTable keywordDT = agData.GetKeywordM(accInfo.Accid, null);
            if (keywordDT != null && keywordDT.Rows.Count > 0)
            {
                keywordList = new List<EditorKeyword>();
                keywordDic = new Dictionary<string, EditorKeyword>();

                foreach (DataRow dRow in keywordDT.Rows)
                {
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    // Bad ids become 0, so such rows merge under keys like "0_0_56".
                    long.TryParse(dRow["src3"].ToString(), out kID);
                    colName = dRow["opColName"].ToString();
                    opValue = dRow["opValue"].ToString();

                    // Rows are merged per plan, unit and keyword id. For example, 12, 34 and 56
                    // give "12_34_56".
                    updateKid = pID + "_" + uID + "_" + kID;
                    if (!keywordDic.ContainsKey(updateKid))
                    {
                        keyword = new EditorKeyword();
                        keyword.PlanId = pID;
                        keyword.UnitId = uID;
                        keyword.KeywordId = kID;
                        keyword.KeywordLine = kLine;
                        TransKeyword(keyword, colName, opValue);
                        keywordDic.Add(updateKid, keyword);
                        kLine++;
                    }
                    else
                    {
                        TransKeyword(keywordDic[updateKid], colName, opValue);
                    }
                }

                foreach (string updateKey in keywordDic.Keys)
                {
                    keywordList.Add(keywordDic[updateKey]);
                }
            }
            return keywordList;
        }

        /// <summary>
        /// 转换关键词数据
        /// </summary>
        /// <param name="keyword">编辑关键词</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        private void TransKeyword(EditorKeyword keyword, string colName, string value)
        {
            // Same null and column rules as TransPlan.
            if (keyword == null)
            {
                //目前假定：传入的keyword是一定不为空的参数，故暂时返回
                return;
            }

            double price = 0;
            switch (colName.ToLower())
            {
                case "des3":
                    keyword.Keyword = value.ToString();
                    keyword.KeywordNameSpecified = true;
                    break;
                case "matchtype":
                    // The match type is converted the same way as on add.
                    keyword.MatchType = infoService.TransMatchToCHS(value.ToString());
                    keyword.MatchTypeSpecified = true;
                    break;
                case "price":
                    // A bad price sends 0 marked specified, whereas the add path leaves a 0 price
                    // unspecified.
                    double.TryParse(value.ToString(), out price);
                    keyword.Price = price;
                    keyword.PriceSpecified = true;
                    break;
                case "trackingurl":
                    // trackingurl maps to the PC destination URL, as on add.
                    keyword.PcDestinationUrl = value.ToString();
                    keyword.PcDestinationUrlSpecified = true;
                    break;
                case "mobiledestinationurl":
                    keyword.MobileDestinationUrl = value.ToString();
                    keyword.MobileDestinationUrlSpecified = true;
                    break;
                case "pause":
                    keyword.Pause = value.ToString() == "1" ? true : false;
                    keyword.PauseSpecified = true;
                    break;
            }
        }

        /// <summary>
        /// 检查关键词数据
        /// </summary>
        protected void CheckKeywordData(List<EditorKeyword> keywordList, out List<EditorKeyword> ignorekeywordList, out List<EditorKeyword> validkeywordList)
        {
            // Both out lists always exist, so callers never see null.
            ignorekeywordList = new List<EditorKeyword>();
            validkeywordList = new List<EditorKeyword>();
            //说明没有要操作的关键词
            if (keywordList == null) return;
            string kwErrMsg = null;
            foreach (EditorKeyword keyword in keywordList)
            {
                // Reset for each keyword. The single check then replaces it with an empty string
                // before appending.
                kwErrMsg = null;
                if (CheckKeywordData(keyword, ref kwErrMsg))
                {
                    // A negative unit id marks a keyword whose unit could not be resolved. It is
                    // checked only after the field checks pass.
                    if (keyword.UnitId < 0)
                    {
                        kwErrMsg = "未找到对应的推广单元";
                    }
                }
                if (!string.IsNullOrEmpty(kwErrMsg))
                {
                    keyword.OpMsg = kwErrMsg;
                    ignorekeywordList.Add(keyword);
                    CLLog.Error(string.Format("Upload_CheckKeywordData() planID : {0} planName : {1} uID : {2} uName : {3} kwID : {4} kwName : {5} Msg : {6}",
                        keyword.PlanId, keyword.PlanName, keyword.UnitId, keyword.UnitName, keyword.KeywordId, keyword.Keyword, keyword.OpMsg));
                }
                else
                {
                    validkeywordList.Add(keyword);
                }
            }
            // Empties the caller's list.
            keywordList.Clear();
        }

        /// <summary>
        /// 检查关键词数据
        /// </summary>
        /// <param name="unit">修改的推广组数据</param>
        /// <param name="errMsg">错误信息</param>
        private bool CheckKeywordData(EditorKeyword keyword, ref string errMsg)
        {
            errMsg = string.Empty;
            string failureMessage = string.Empty;
            // The duplicate check uses the original local plan and unit ids, to match the keys in
            // kwNameDic.
            if (keyword.KeywordNameSpecified && !infoService.CheckInputInfo_KeywordName(keyword.Keyword, keyword.PrePlanId.ToString(), keyword.PreUnitId.ToString(), kwNameDic, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            // The price is checked as two-decimal text, so 0.5 is checked as "0.50".
            if (keyword.PriceSpecified && !infoService.CheckInputInfo_KeywordPrice(keyword.Price.ToString("F2"), ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            // URL checks run only for URLs marked specified. On add both URLs are always marked.
            if (keyword.PcDestinationUrlSpecified && !infoService.CheckInputInfo_KeywordPCDestinationURL(keyword.PcDestinationUrl, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (keyword.MobileDestinationUrlSpecified && !infoService.CheckInputInfo_KeywordMobileDestinationURL(keyword.MobileDestinationUrl, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            // True only when no check appended a message.
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// 设置关键词信息
        /// </summary>
        /// <param name="seKeyword">百度关键词实例对象</param>
        /// <returns></returns>
        protected void SetKeyword(SEKeyword seKeyword, List<EditorKeyword> keywordList)
        {
            double price = 0;
            //重置关键词到对应的列
            if (seKeyword != null && keywordList != null && keywordList.Count > 0)
            {
                // Flags are copied first, so the fills below know which fields the edit owns.
                SetKeywordSpecified(seKeyword, keywordList);
                // Both names come from the account tables by id.
                seKeyword.PlanName = GetPlanName(seKeyword.PlanId);
                seKeyword.UnitName = GetUnitName(seKeyword.PlanId, seKeyword.UnitId);
                // Rows.Find needs a primary key on keywordDT made of plan, unit and keyword id.
                // Without a primary key it throws MissingPrimaryKeyException.
                DataRow dr = keywordDT.Rows.Find(new object[] { seKeyword.PlanId, seKeyword.UnitId, seKeyword.KeywordId });
                if (dr != null)
                {
                    // The keyword text always comes from the local row.
                    seKeyword.Keyword = dr["des3"].ToString();
                    if (!seKeyword.MatchTypeSpecified)
                    {
                        seKeyword.MatchType = infoService.TransMatchToCHS(dr["matchType"].ToString());
                    }

                    if (!seKeyword.PriceSpecified)
                    {
                        // An unedited price comes from the row, and 0 if the cell does not parse.
                        double.TryParse(dr["price"].ToString(), out price);
                        seKeyword.Price = price;
                    }

                    if (!seKeyword.PcDestinationUrlSpecified)
                    {
                        seKeyword.PcDestinationUrl = dr["trackingUrl"].ToString();
                    }

                    if (!seKeyword.MobileDestinationUrlSpecified)
                    {
                        seKeyword.MobileDestinationUrl = dr["mobileDestinationUrl"].ToString();
                    }

                    // Pause is read from the local row only when it is marked as changed.
                    if (seKeyword.PauseSpecified)
                    {
                        seKeyword.Pause = dr["pause"].ToString() == "1" ? true : false;
                    }
                }
            }
        }

        /// <summary>
        /// Six flags are copied from the first match and replace the target's values.
        /// </summary>
        private void SetKeywordSpecified(SEKeyword seKeyword, List<EditorKeyword> keywordList)
        {
            if (seKeyword != null && keywordList != null)
            {
                foreach (EditorKeyword ekeyword in keywordList)
                {
                    // Matches by unit id and keyword id. The first match wins.
                    if (seKeyword.UnitId == ekeyword.UnitId && seKeyword.KeywordId == ekeyword.KeywordId)
                    {
                        seKeyword.KeywordNameSpecified = ekeyword.KeywordNameSpecified;
                        seKeyword.MatchTypeSpecified = ekeyword.MatchTypeSpecified;
                        seKeyword.MobileDestinationUrlSpecified = ekeyword.MobileDestinationUrlSpecified;
                        seKeyword.PauseSpecified = ekeyword.PauseSpecified;
                        seKeyword.PcDestinationUrlSpecified = ekeyword.PcDestinationUrlSpecified;
                        seKeyword.PriceSpecified = ekeyword.PriceSpecified;
                        break;
                    }
                }
            }
        }

        protected List<EditorKeyword> GetKeywordOperateData(List<EditorKeyword> listData, int iStartRow, int iEndRow)
        {
            // Same slicing as GetUnitOperateData: the full range returns the same list, and any
            // other range returns a new list of [start, end).
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<EditorKeyword> operateKeywordList = new List<EditorKeyword>();
                for (int index = iStartRow; index < iEndRow; index++)
                {
                    operateKeywordList.Add(listData[index]);
                }
                return operateKeywordList;
            }
        }

        protected virtual string GetSEMatchType(string matchType)
        {
            // Returns null in this class, and GetKeywordInfo stores that as the match type.
            return null;
        }

        protected KeywordInfo GetKeywordInfo(SEKeyword keyword, string status)
        {
            // Returns null for a null keyword.
            if (keyword == null) return null;
            KeywordInfo keywordInfo = new KeywordInfo();
            keywordInfo.Des3 = keyword.Keyword;
            keywordInfo.IsDes3Specified = keyword.KeywordNameSpecified;
            keywordInfo.MatchType = GetSEMatchType(keyword.MatchType);
            keywordInfo.IsMatchTypeSpecified = keyword.MatchTypeSpecified;
            keywordInfo.MobileDestinationUrl = keyword.MobileDestinationUrl;
            keywordInfo.IsMobileDestinationUrlSpecified = keyword.MobileDestinationUrlSpecified;
            // GetPause turns the flag into 1 or 0.
            keywordInfo.Pause = GetPause(keyword.Pause);
            keywordInfo.IsPauseSpecified = keyword.PauseSpecified;
            keywordInfo.Price = keyword.Price;
            keywordInfo.IsPriceSpecified = keyword.PriceSpecified;
            keywordInfo.Src1 = keyword.PlanId;
            keywordInfo.Src2 = keyword.UnitId;
            keywordInfo.Src3 = keyword.KeywordId;
            // 此处是为了文件列名和数据库字段名保持一致
            keywordInfo.Status = status == null ? infoService.GetKeywordStatus(keyword.Status.ToString()) : status;
            // TrackingUrl holds the PC destination URL.
            keywordInfo.TrackingUrl = keyword.PcDestinationUrl;
            keywordInfo.IsTrackingUrlSpecified = keyword.PcDestinationUrlSpecified;
            return keywordInfo;
        }

        #endregion 数据操作方法

        #region 数据操作方法

        /// <summary>
        /// 获取创意数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorCreative> GetAddCreativeData()
        {
            // Ad lines start at 1 and increase per row.
            long pID = 0, uID = 0, ctrID = 0, newpID = 0, newuID = 0;
            int ctrlLine = 1;

            //创意
            EditorCreative creative = null;
            List<EditorCreative> creativeList = null;
            // 取得创意数据
            DataTable creativeDT = agData.GetIdeaA(accInfo.Accid, null);
            // Pending adds are read into a local table; the method returns null when there are
            // none.
            if (creativeDT != null && creativeDT.Rows.Count > 0)
            {
                creativeList = new List<EditorCreative>();
                foreach (DataRow dRow in creativeDT.Rows)
                {
                    creative = new EditorCreative();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    // Local ids are kept in the Pre fields for the pending-row delete.
                    creative.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    creative.AdgroupId = uID;
                    // 创意ID
                    long.TryParse(dRow["src3"].ToString(), out ctrID);
                    creative.CreativeId = ctrID;
                    // 保留计划、推广组、创意ID信息
                    creative.PrePlanId = pID;
                    creative.PreUnitId = uID;
                    creative.PreCreativeId = ctrID;

                    // The title and the first description are always specified, so their checks
                    // always run.
                    creative.Title = dRow["des3"].ToString();
                    creative.TitleSpecified = true;
                    creative.Description1 = dRow["des4"].ToString();
                    creative.Des1Specified = true;
                    creative.Description2 = dRow["des5"].ToString();
                    // Description 2 is marked specified only when it is not empty.
                    if (!string.IsNullOrEmpty(creative.Description2))
                    {
                        creative.Des2Specified = true;
                    }
                    // url and displayUrl map to the PC URLs and are always specified.
                    creative.PcDestinationUrl = dRow["url"].ToString();
                    creative.PCDestinationUrlSpecified = true;
                    creative.PcDisplayUrl = dRow["displayUrl"].ToString();
                    creative.PCDisplayUrlSpecified = true;

                    // 因为有可能 用文件修改，没有修改的字段需要赋予原来的值，故必须取出原有数据
                    creative.MobileDestinationUrl = dRow["mobileDestinationUrl"].ToString();
                    creative.MobileDestinationUrlSpecified = true;
                    creative.MobileDisplayUrl = dRow["mobileDisplayUrl"].ToString();
                    creative.MobileDisplayUrlSpecified = true;

                    creative.Pause = dRow["pause"].ToString() == "1" ? true : false;
                    creative.PauseSpecified = true;
                    creative.Creativeline = ctrlLine;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        // The unit is remapped, then the plan, the same way as for keywords.
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out newuID);
                            creative.AdgroupId = newuID;
                            creative.AdgroupName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            creative.AdgroupName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        creative.AdgroupName = GetUnitName(pID, uID);
                    }

                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out newpID);
                        creative.PlanId = newpID;
                        creative.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            foreach (DataRow dr in planDT.Rows)
                            {
                                if (dr["src1"].ToString() == pID.ToString())
                                {
                                    creative.PlanName = dr["des1"].ToString();
                                    break;
                                }
                            }
                        }
                    }

                    creativeList.Add(creative);
                    ctrlLine++;
                }
            }

            return creativeList;
        }

        /// <summary>
        /// 设置新的PlanID
        /// </summary>
        /// <param name="creative"></param>
        /// <param name="seCreative"></param>
        protected void SetPID(List<EditorCreative> creativeList, SECreative seCreative)
        {
            // Only seCreative is tested for null, so creativeList must not be null.
            if (seCreative == null) return;
            foreach (EditorCreative cItem in creativeList)
            {
                // Matches by group id and creative id; the first match wins.
                if (seCreative.AdgroupId == cItem.AdgroupId && seCreative.CreativeId == cItem.CreativeId)
                {
                    seCreative.PlanId = cItem.PlanId;
                    break;
                }
            }
        }

        /// <summary>
        /// 获取删除创意数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorCreative> GetDelCreativeData()
        {
            // 取得创意数据
            long pID = 0, uID = 0, ctrID = 0;
            int ctlLine = 1;

            //创意
            EditorCreative creative = null;
            List<EditorCreative> creativeList = null;
            // Pending deletes are read into a local table, and only ids are taken from them.
            DataTable creativeDT = agData.GetIdeaD(accInfo.Accid);
            if (creativeDT != null && creativeDT.Rows.Count > 0)
            {
                creativeList = new List<EditorCreative>();
                foreach (DataRow dRow in creativeDT.Rows)
                {
                    creative = new EditorCreative();
                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    creative.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    creative.AdgroupId = uID;
                    // 创意ID
                    long.TryParse(dRow["src3"].ToString(), out ctrID);
                    creative.CreativeId = ctrID;
                    // 创意行序号
                    creative.Creativeline = ctlLine;
                    creativeList.Add(creative);
                    ctlLine++;
                }
            }
            return creativeList;
        }

        /// <summary>
        /// 获取修改创意数据
        /// </summary>
        /// <returns></returns>
        protected virtual List<EditorCreative> GetUpdateCreativeData()
        {
            long pID = 0, uID = 0, cID = 0;
            int cLine = 1;
            List<EditorCreative> creativeList = null;
            Dictionary<string, EditorCreative> creativeDic = null;

            // Each row is one changed column, so one creative can appear in several rows.
            DataTable creativeDT = agData.GetIdeaU(accInfo.Accid, null);
            // GetIdeaU supplies the pending creative changes, one column per row.
            if (creativeDT != null && creativeDT.Rows.Count > 0)
            {
                creativeList = new List<EditorCreative>();
                creativeDic = new Dictionary<string, EditorCreative>();
                foreach (DataRow dRow in creativeDT.Rows)
                {
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    long.TryParse(dRow["src3"].ToString(), out cID);
                    string key = pID + "_" + uID + "_" + cID;
                    // Unlike the other modify readers, a creative joins the list when it is first
                    // seen, and the column of every row, the first included, is applied below.
                    if (!creativeDic.ContainsKey(key))
                    {
                        EditorCreative creative = new EditorCreative();
                        creative.PlanId = pID;
                        creative.AdgroupId = uID;
                        creative.CreativeId = cID;
                        creative.Creativeline = cLine++;
                        creativeDic.Add(key, creative);
                        creativeList.Add(creative);
                    }
                    // Applies this row's column to the merged creative.
                    TransCreative(creativeDic[key], dRow["opColName"].ToString(), dRow["opValue"].ToString());
                }
            }
            return creativeList;
        }

        /// <summary>
        /// 转换创意数据
        /// </summary>
        /// <param name="group">编辑的创意</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        protected void TransCreative(EditorCreative creative, string colName, string value)
        {
            // Null is ignored, and unknown columns change nothing.
            if (creative == null)
            {
                return;
            }
            switch (colName.ToLower())
            {
                case "des3":
                    creative.Title = value;
                    creative.TitleSpecified = true;
                    break;
                case "des4":
                    creative.Description1 = value;
                    creative.Des1Specified = true;
                    break;
                case "des5":
                    // An emptied second description is still marked specified, whereas the add
                    // path leaves an empty one unspecified.
                    creative.Description2 = value;
                    creative.Des2Specified = true;
                    break;
                case "url":
                    creative.PcDestinationUrl = value;
                    creative.PCDestinationUrlSpecified = true;
                    break;
                case "displayurl":
                    creative.PcDisplayUrl = value;
                    creative.PCDisplayUrlSpecified = true;
                    break;
                case "mobiledestinationurl":
                    creative.MobileDestinationUrl = value;
                    creative.MobileDestinationUrlSpecified = true;
                    break;
                case "mobiledisplayurl":
                    creative.MobileDisplayUrl = value;
                    creative.MobileDisplayUrlSpecified = true;
                    break;
                case "pause":
                    creative.Pause = value == "1" ? true : false;
                    creative.PauseSpecified = true;
                    break;
            }
        }

        /// <summary>
        /// 检查创意数据
        /// </summary>
        protected void CheckCreativeData(List<EditorCreative> creativeList, out List<EditorCreative> ignoreCreativeList, out List<EditorCreative> validCreativeList)
        {
            // Both out lists always exist.
            ignoreCreativeList = new List<EditorCreative>();
            validCreativeList = new List<EditorCreative>();
            //说明没有要操作的创意
            if (creativeList == null) return;
            string ctrErrMsg = null;
            foreach (EditorCreative creative in creativeList)
            {
                // Reset for each creative before the field checks.
                ctrErrMsg = null;
                if (CheckCreativeData(creative, ref ctrErrMsg))
                {
                    // A negative group id marks an ad whose unit could not be resolved.
                    if (creative.AdgroupId < 0)
                    {
                        ctrErrMsg = "未找到对应的推广单元";
                    }
                }
                if (!string.IsNullOrEmpty(ctrErrMsg))
                {
                    creative.OpMsg = ctrErrMsg;
                    ignoreCreativeList.Add(creative);
                    CLLog.Error(string.Format("Upload_CheckCreativeData() planID : {0} planName : {1} uID : {2} uName : {3} creativeID : {4} creativeName : {5} Msg : {6}",
                        creative.PlanId, creative.PlanName, creative.AdgroupId, creative.AdgroupName, creative.CreativeId, creative.Title, creative.OpMsg));
                }
                else
                {
                    validCreativeList.Add(creative);
                }
            }

            // Empties the caller's list.
            creativeList.Clear();
        }

        /// <summary>
        /// 检查创意数据
        /// </summary>
        /// <param name="unit">修改的推广组数据</param>
        /// <param name="errMsg">错误信息</param>
        private bool CheckCreativeData(EditorCreative creative, ref string errMsg)
        {
            // Seven field checks, each run only for a marked field, and all failures are joined
            // into one message.
            errMsg = string.Empty;
            string failureMessage = string.Empty;
            if (creative.TitleSpecified && !infoService.CheckInputInfo_IdeaTitle(creative.Title, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (creative.Des1Specified && !infoService.CheckInputInfo_IdeaDes1(creative.Description1, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (creative.Des2Specified && !infoService.CheckInputInfo_IdeaDes2(creative.Description2, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (creative.PCDestinationUrlSpecified && !infoService.CheckInputInfo_IdeaPCDestinationURL(creative.PcDestinationUrl, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (creative.PCDisplayUrlSpecified && !infoService.CheckInputInfo_IdeaPCDisplayURL(creative.PcDisplayUrl, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (creative.MobileDestinationUrlSpecified && !infoService.CheckInputInfo_IdeaMobileDestinationURL(creative.MobileDestinationUrl, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            if (creative.MobileDisplayUrlSpecified && !infoService.CheckInputInfo_IdeaMobileDisplayURL(creative.MobileDisplayUrl, ref failureMessage))
            {
                errMsg += failureMessage + ";";
            }
            // True only when no check appended a message.
            return string.IsNullOrEmpty(errMsg);
        }

        protected virtual void WriteCreativeDataToFile(SECreative creative, string resultMsg, OperateResult result)
        {
            // The name column reads "plan/group/title".
            WriteResultLine("创意", creative.PlanName + "/" + creative.AdgroupName + "/" + creative.Title, resultMsg, result);
        }

        /// <summary>
        /// 设置创意信息
        /// </summary>
        /// <param name="baiduCtr">百度创意实例对象</param>
        /// <returns></returns>
        protected void SetCreative(SECreative seCreative, List<EditorCreative> creativeList)
        {
            long pID = 0, uID = 0, ctr = 0;
            //重置创意到对应的列
            if (seCreative != null && creativeList != null && creativeList.Count > 0)
            {
                // Flags are copied first, so the fills below know which fields the edit owns.
                SetCreativeSpecified(seCreative, creativeList);
                // Both names come from the account tables by id.
                seCreative.PlanName = GetPlanName(seCreative.PlanId);
                seCreative.AdgroupName = GetUnitName(seCreative.PlanId, seCreative.AdgroupId);
                // Scans ideaDT and uses the first row where all three ids match.
                foreach (DataRow dr in ideaDT.Rows)
                {
                    //判断是否符合数据筛选
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out uID);
                    long.TryParse(dr["src3"].ToString(), out ctr);
                    if (pID == seCreative.PlanId && uID == seCreative.AdgroupId && ctr == seCreative.CreativeId)
                    {
                        // The title is always taken from the local row.
                        seCreative.Title = dr["des3"].ToString();
                        if (!seCreative.Des1Specified)
                        {
                            // Unedited fields are filled from the row, each one only when its flag
                            // is unset.
                            seCreative.Description1 = dr["des4"].ToString();
                        }

                        if (!seCreative.Des2Specified)
                        {
                            seCreative.Description2 = dr["des5"].ToString();
                        }

                        if (!seCreative.PCDestinationUrlSpecified)
                        {
                            seCreative.PcDestinationUrl = dr["url"].ToString();
                        }

                        if (!seCreative.PCDisplayUrlSpecified)
                        {
                            seCreative.PcDisplayUrl = dr["displayUrl"].ToString();
                        }

                        if (!seCreative.MobileDestinationUrlSpecified)
                        {
                            seCreative.MobileDestinationUrl = dr["mobileDestinationUrl"].ToString();
                        }

                        if (!seCreative.MobileDisplayUrlSpecified)
                        {
                            seCreative.MobileDisplayUrl = dr["mobileDisplayUrl"].ToString();
                        }

                        // Pause is read from the local row only when it is marked as changed.
                        if (seCreative.PauseSpecified)
                        {
                            seCreative.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Runs only when at least one description was edited. It then fills the other description
        /// from the local row and marks it specified, so both descriptions are always sent
        /// together.
        /// </summary>
        protected void SetCreative(SECreative seCtr)
        {
            if (seCtr == null || (!seCtr.Des1Specified && !seCtr.Des2Specified)) return;
            long pID = 0, uID = 0, ctr = 0;
            if (seCtr != null)
            {
                //重置创意到对应的列
                foreach (DataRow dr in ideaDT.Rows)
                {
                    //判断是否符合数据筛选
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out uID);
                    long.TryParse(dr["src3"].ToString(), out ctr);

                    // Same three-id match as the list overload.
                    if (pID == seCtr.PlanId && uID == seCtr.AdgroupId && ctr == seCtr.CreativeId)
                    {
                        if (!seCtr.Des1Specified)
                        {
                            seCtr.Description1 = dr["des4"].ToString();
                            // Marking the filled description specified makes it part of the send
                            // and of the record.
                            seCtr.Des1Specified = true;
                        }
                        if (!seCtr.Des2Specified)
                        {
                            seCtr.Description2 = dr["des5"].ToString();
                            seCtr.Des2Specified = true;
                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Eight flags are copied from the first match.
        /// </summary>
        private void SetCreativeSpecified(SECreative seCreative, List<EditorCreative> creativeList)
        {
            if (seCreative != null && creativeList != null)
            {
                foreach (EditorCreative ecreative in creativeList)
                {
                    // Matches by group id and ad id. The first match wins.
                    if (seCreative.AdgroupId == ecreative.AdgroupId && seCreative.CreativeId == ecreative.CreativeId)
                    {
                        seCreative.Des1Specified = ecreative.Des1Specified;
                        seCreative.Des2Specified = ecreative.Des2Specified;
                        seCreative.MobileDestinationUrlSpecified = ecreative.MobileDestinationUrlSpecified;
                        seCreative.MobileDisplayUrlSpecified = ecreative.MobileDisplayUrlSpecified;
                        seCreative.PauseSpecified = ecreative.PauseSpecified;
                        seCreative.PCDestinationUrlSpecified = ecreative.PCDestinationUrlSpecified;
                        seCreative.PCDisplayUrlSpecified = ecreative.PCDisplayUrlSpecified;
                        seCreative.TitleSpecified = ecreative.TitleSpecified;
                        break;
                    }
                }
            }
        }

        protected List<EditorCreative> GetCreativeOperateData(List<EditorCreative> listData, int iStartRow, int iEndRow)
        {
            // Same slicing as the unit version.
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<EditorCreative> operateCreativeList = new List<EditorCreative>();
                for (int index = iStartRow; index < iEndRow; index++)
                {
                    operateCreativeList.Add(listData[index]);
                }
                return operateCreativeList;
            }
        }

        /// <summary>
        /// Finds the source ad by group id and all three text fields, because a newly added ad has
        /// no matching ad id yet. Returns an empty EditorCreative when nothing matches.
        /// </summary>
        protected virtual EditorCreative GetPreCreative(List<EditorCreative> creativeList, SECreative seCreative)
        {
            EditorCreative preCreative = new EditorCreative();
            if (seCreative == null || creativeList == null) return preCreative;
            foreach (EditorCreative cItem in creativeList)
            {
                // Text equality is exact and case-sensitive.
                if (seCreative.AdgroupId == cItem.AdgroupId && seCreative.Title == cItem.Title && seCreative.Description1 == cItem.Description1 && seCreative.Description2 == cItem.Description2)
                {
                    preCreative = cItem;
                    break;
                }
            }
            return preCreative;
        }


        protected IdeaInfo GetIdeaInfo(SECreative creative, string status)
        {
            // Returns null for a null creative.
            if (creative == null) return null;
            IdeaInfo ideaInfo = new IdeaInfo();
            ideaInfo.Des3 = creative.Title;
            ideaInfo.IsDes3Specified = creative.TitleSpecified;
            ideaInfo.Des4 = creative.Description1;
            ideaInfo.IsDes4Specified = creative.Des1Specified;
            ideaInfo.Des5 = creative.Description2;
            ideaInfo.IsDes5Specified = creative.Des2Specified;
            ideaInfo.DisplayUrl = creative.PcDisplayUrl;
            ideaInfo.IsDisplayUrlSpecified = creative.PCDisplayUrlSpecified;
            ideaInfo.MobileDestinationUrl = creative.MobileDestinationUrl;
            ideaInfo.IsMobileDestinationUrlSpecified = creative.MobileDestinationUrlSpecified;
            ideaInfo.MobileDisplayUrl = creative.MobileDisplayUrl;
            ideaInfo.IsMobileDisplayUrlSpecified = creative.MobileDisplayUrlSpecified;
            ideaInfo.Pause = GetPause(creative.Pause);
            ideaInfo.IsPauseSpecified = creative.PauseSpecified;
            ideaInfo.Src1 = creative.PlanId;
            ideaInfo.Src2 = creative.AdgroupId;
            ideaInfo.Src3 = creative.CreativeId;
            // 此处是为了文件列名和数据库字段名保持一致
            ideaInfo.Status = status == null ? infoService.GetCreativeStatus(creative.Status.ToString()) : status;
            // Url holds the PC destination URL.
            ideaInfo.Url = creative.PcDestinationUrl;
            ideaInfo.IsUrlSpecified = creative.PCDestinationUrlSpecified;
            return ideaInfo;
        }

        #endregion 数据操作方法

        #region 数据操作方法

        /// <summary>
        /// 转换子链数据
        /// </summary>
        /// <param name="group">编辑的子链</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        private void TransSubLink(ref EditorSubLinkInfo subLinkInfo, string colName, string opValue)
        {
            // Null is ignored.
            if (subLinkInfo == null)
            {
                // 目前假定：传入的subLinkInfo是一定不为空的参数，故暂时返回/
                return;
            }

            switch (colName.ToLower())
            {
                case "subdes1":
                    // SublinkInfos must already be an array; only slot 0 is created here when it
                    // is empty.
                    if (subLinkInfo.SublinkInfos[0] == null)
                    {
                        subLinkInfo.SublinkInfos[0] = new SESublinkInfo();
                    }
                    // The description and the URL may arrive in separate rows, and both land in
                    // slot 0.
                    subLinkInfo.SublinkInfos[0].Description = opValue;
                    subLinkInfo.SublinkInfos[0].DescriptionSpecified = true;
                    break;
                case "sublink1":
                    if (subLinkInfo.SublinkInfos[0] == null)
                    {
                        subLinkInfo.SublinkInfos[0] = new SESublinkInfo();
                    }
                    subLinkInfo.SublinkInfos[0].DestinationUrl = opValue;
                    subLinkInfo.SublinkInfos[0].DestinationUrlSpecified = true;
                    break;
                case "pause":
                    // Only "1" pauses, and pause is marked specified.
                    subLinkInfo.Pause = (opValue == "1");
                    subLinkInfo.PauseSpecified = true;
                    break;
            }
        }

        /// <summary>
        /// 获取特定的子链
        /// </summary>
        /// <param name="operSublinkInfo"></param>
        /// <returns></returns>
        private void GetSublinkNotNullData(ref EditorSubLinkInfo subLinkInfo)
        {
            // Rows.Find on the account sitelink table needs a primary key of plan, group and
            // sitelink id. With no row found, the sitelink stays untouched.
            DataRow dr = sublinkDT.Rows.Find(new object[] { subLinkInfo.PlanId, subLinkInfo.AdgroupId, subLinkInfo.SublinkId });
            if (dr != null)
            {
                // Names are refreshed from the account tables.
                subLinkInfo.PlanName = GetPlanName(subLinkInfo.PlanId);
                subLinkInfo.UnitName = GetUnitName(subLinkInfo.PlanId, subLinkInfo.AdgroupId);

                // 原来的结构里面是两个SESublinkInfo，且组成两个link
                // 之后改成现在的结构，实际上还是两个SESublinkInfo，一个移动链端一个计算机端
                // 故这里使用上面的结构，如果feed里面已经有计算机端的数据了，那么使用feed里面的数据，否则补充本地数据
                if (subLinkInfo.SublinkInfos == null)
                {
                    // Guarantees that slot 0 exists before the fields below are read.
                    subLinkInfo.SublinkInfos = new SESublinkInfo[1];
                    subLinkInfo.SublinkInfos[0] = new SESublinkInfo();
                }
                // Handles an array that exists but holds an empty slot.
                if (subLinkInfo.SublinkInfos[0] == null)
                {
                    subLinkInfo.SublinkInfos[0] = new SESublinkInfo();
                }
                // A blank local cell never overwrites.
                if (!string.IsNullOrEmpty(dr["subdes1"].ToString()))
                {
                    // A local value is used only when the edit neither set nor marked the field.
                    if (string.IsNullOrEmpty(subLinkInfo.SublinkInfos[0].Description) && !subLinkInfo.SublinkInfos[0].DescriptionSpecified)
                    {
                        subLinkInfo.SublinkInfos[0].Description = dr["subdes1"].ToString();
                        // The value is filled from the local row but marked unspecified, so it is
                        // not treated as an edit.
                        subLinkInfo.SublinkInfos[0].DescriptionSpecified = false;
                    }
                }
                if (!string.IsNullOrEmpty(dr["sublink1"].ToString()))
                {
                    if (string.IsNullOrEmpty(subLinkInfo.SublinkInfos[0].DestinationUrl) && !subLinkInfo.SublinkInfos[0].DestinationUrlSpecified)
                    {
                        subLinkInfo.SublinkInfos[0].DestinationUrl = dr["sublink1"].ToString();
                        subLinkInfo.SublinkInfos[0].DestinationUrlSpecified = false;
                    }
                }
                // Pause is filled only when it was not edited.
                if (!string.IsNullOrEmpty(dr["pause"].ToString()) && !subLinkInfo.PauseSpecified)
                {
                    subLinkInfo.Pause = "1".Equals(dr["pause"].ToString()) ? true : false;
                    subLinkInfo.PauseSpecified = false;
                }

                // Device comes from the local row whenever it is present, even if it was edited.
                if (!string.IsNullOrEmpty(dr["device"].ToString()))
                {
                    // The -1 is overwritten by TryParse, so a bad cell gives 0.
                    int value = -1;
                    int.TryParse(dr["device"].ToString(), out value);
                    subLinkInfo.Device = value;
                }
            }
        }

        /// <summary>
        /// 获取子链数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorSubLinkInfo> GetAddSublinkData()
        {
            // 取得子链数据
            long pID = 0, uID = 0, subID = 0;

            //子链
            EditorSubLinkInfo subLinkInfo = null;
            List<EditorSubLinkInfo> sublinkInfoList = null;

            // 取得子链数据
            DataTable sublinkDT = agData.GetSubLinkA(accInfo.Accid, null);
            // Pending adds are read into a local table that hides the sublinkDT field.
            if (sublinkDT != null && sublinkDT.Rows.Count > 0)
            {
                sublinkInfoList = new List<EditorSubLinkInfo>();
                foreach (DataRow dRow in sublinkDT.Rows)
                {
                    subLinkInfo = new EditorSubLinkInfo();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    // 保留计划、推广组、关键词ID信息
                    subLinkInfo.PrePlanId = pID;
                    subLinkInfo.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    subLinkInfo.PreUnitId = uID;
                    // Sitelinks have no line number, unlike plans, units, keywords and ads.
                    subLinkInfo.AdgroupId = uID;                // 百度的adgroup和千牛的unit一样
                    // sublink ID
                    long.TryParse(dRow["sublinkid"].ToString(), out subID);
                    // The local sitelink id goes into both fields. AddSublink replaces SublinkId
                    // only when the engine answers with a match.
                    subLinkInfo.SublinkId = subID;
                    subLinkInfo.PreSublinkId = subID;

                    // TryParse overwrites -1, so a bad cell gives 0.
                    int device = -1;
                    int.TryParse(dRow["device"].ToString(), out device);
                    subLinkInfo.Device = device;

                    // Only "1" pauses, and pause is always specified.
                    subLinkInfo.Pause = dRow["pause"].ToString() == "1";
                    subLinkInfo.PauseSpecified = true;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            // subID is reused here for the mapped unit id and then the plan id.
                            // The sitelink id was already stored above.
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                            subLinkInfo.AdgroupId = subID;
                            subLinkInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            subLinkInfo.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        subLinkInfo.UnitName = GetUnitName(pID, uID);
                    }
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                        subLinkInfo.PlanId = subID;
                        subLinkInfo.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            // Rows.Find on planDT needs a single-column primary key on the plan
                            // id.
                            DataRow dr = planDT.Rows.Find(new object[] { pID });
                            if (dr != null)
                            {
                                subLinkInfo.PlanName = dr["des1"].ToString();
                            }
                        }
                    }

                    // Added sitelinks always send both the description and the URL from the first
                    // slot.
                    subLinkInfo.SublinkInfos = new SESublinkInfo[1];
                    subLinkInfo.SublinkInfos[0] = new SESublinkInfo();
                    subLinkInfo.SublinkInfos[0].Description = dRow["subdes1"].ToString();
                    subLinkInfo.SublinkInfos[0].DescriptionSpecified = true;
                    subLinkInfo.SublinkInfos[0].DestinationUrl = dRow["sublink1"].ToString();
                    subLinkInfo.SublinkInfos[0].DestinationUrlSpecified = true;
                    sublinkInfoList.Add(subLinkInfo);
                }
            }
            return sublinkInfoList;
        }

        /// <summary>
        /// 获取删除子链数据
        /// </summary>
        /// <returns>子链集合</returns>
        protected List<EditorSubLinkInfo> GetDelSublinkData()
        {
            long pID = 0, uID = 0, subID = 0;
            EditorSubLinkInfo subLinkInfo = null;
            List<EditorSubLinkInfo> sublinkInfoList = null;
            // Pending deletes are read into a local table.
            DataTable sublinkDT = agData.GetSubLinkD(accInfo.Accid);
            if (sublinkDT != null && sublinkDT.Rows.Count > 0)
            {
                sublinkInfoList = new List<EditorSubLinkInfo>();
                foreach (DataRow dRow in sublinkDT.Rows)
                {
                    subLinkInfo = new EditorSubLinkInfo();
                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    // 保留计划、推广组、关键词ID信息
                    subLinkInfo.PrePlanId = pID;
                    subLinkInfo.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    subLinkInfo.AdgroupId = uID;                // 百度的adgroup和千牛的unit一样
                    subLinkInfo.PreUnitId = uID;
                    // sublink ID
                    long.TryParse(dRow["sublinkid"].ToString(), out subID);
                    subLinkInfo.SublinkId = subID;
                    subLinkInfo.PreSublinkId = subID;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            // On delete only the unit name comes from the map, and AdgroupId keeps
                            // the local id.
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                            subLinkInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            subLinkInfo.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        subLinkInfo.UnitName = GetUnitName(pID, uID);
                    }
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                        // The plan id, by contrast, is moved to the mapped one.
                        subLinkInfo.PlanId = subID;
                        subLinkInfo.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            DataRow dr = planDT.Rows.Find(new object[] { pID });
                            if (dr != null)
                            {
                                subLinkInfo.PlanName = dr["des1"].ToString();
                            }
                        }
                    }
                    // Deletes are completed with local values too, so the sitelink text and device
                    // are known for the result record.
                    GetSublinkNotNullData(ref subLinkInfo);
                    sublinkInfoList.Add(subLinkInfo);
                }
            }
            return sublinkInfoList;
        }

        /// <summary>
        /// 获取修改子链数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorSubLinkInfo> GetUpdateSublinkData()
        {
            // 取得修改的子链数据
            long pID = 0, uID = 0, subID = 0;
            EditorSubLinkInfo subLinkInfo = null;
            string colName = null, opValue = null;
            string updateSid = null;

            //数据
            List<EditorSubLinkInfo> subLinkInfoList = null;
            Dictionary<string, EditorSubLinkInfo> subLinkInfoDic = null;

            // Pending changes, one column per row.
            DataTable sublinkDT = agData.GetSubLinkM(accInfo.Accid, null);
            if (sublinkDT != null && sublinkDT.Rows.Count > 0)
            {
                subLinkInfoList = new List<EditorSubLinkInfo>();
                subLinkInfoDic = new Dictionary<string, EditorSubLinkInfo>();
                foreach (DataRow dRow in sublinkDT.Rows)
                {
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    long.TryParse(dRow["sublinkid"].ToString(), out subID);
                    colName = dRow["opColName"].ToString();
                    opValue = dRow["opValue"].ToString();

                    // Rows are merged per plan, unit and sitelink id.
                    updateSid = pID + "_" + uID + "_" + subID;
                    if (!subLinkInfoDic.ContainsKey(updateSid))
                    {
                        subLinkInfo = new EditorSubLinkInfo();
                        // A single empty slot. TransSubLink creates the element when the first
                        // field arrives.
                        subLinkInfo.SublinkInfos = new SESublinkInfo[1];

                        subLinkInfo.SublinkId = subID;
                        subLinkInfo.PreSublinkId = subID;

                        subLinkInfo.PreUnitId = uID;
                        subLinkInfo.AdgroupId = uID;
                        subLinkInfo.PrePlanId = pID;
                        subLinkInfo.PlanId = pID;

                        //设置单元对应计划的新计划ID（包括报错提示的信息）
                        if (allAddUnitDataDic.ContainsKey(pID))
                        {
                            if (allAddUnitDataDic[pID].ContainsKey(uID))
                            {
                                // The mapped unit id replaces AdgroupId.
                                long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                                subLinkInfo.AdgroupId = subID;
                                // PreUnitId is also moved to the new unit id here, unlike the add
                                // path.
                                subLinkInfo.PreUnitId = subID;
                                subLinkInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                            }
                            else
                            {
                                subLinkInfo.UnitName = GetUnitName(pID, uID);
                            }
                        }
                        else
                        {
                            subLinkInfo.UnitName = GetUnitName(pID, uID);
                        }
                        if (allAddPlanDataDic.ContainsKey(pID))
                        {
                            long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                            subLinkInfo.PlanId = subID;
                            subLinkInfo.PlanName = allAddPlanDataDic[pID].Name;
                        }
                        else
                        {
                            if (planDT != null)
                            {
                                // Looks the plan name up by id.
                                DataRow dr = planDT.Rows.Find(new object[] { pID });
                                if (dr != null)
                                {
                                    subLinkInfo.PlanName = dr["des1"].ToString();
                                }
                            }
                        }

                        TransSubLink(ref subLinkInfo, colName, opValue);
                        subLinkInfoDic.Add(updateSid, subLinkInfo);
                    }
                    else
                    {
                        subLinkInfo = subLinkInfoDic[updateSid];
                        // Applies this row's column to the merged sitelink.
                        TransSubLink(ref subLinkInfo, colName, opValue);
                        subLinkInfoDic[updateSid] = subLinkInfo;
                    }
                }

                // After merging, each sitelink is completed from the account table.
                foreach (string updateKey in subLinkInfoDic.Keys)
                {
                    subLinkInfo = subLinkInfoDic[updateKey];
                    GetSublinkNotNullData(ref subLinkInfo);
                    subLinkInfoList.Add(subLinkInfo);
                }
            }
            return subLinkInfoList;
        }

        /// <summary>
        /// 检查子链数据
        /// </summary>
        protected void CheckSublinkInfoData(List<EditorSubLinkInfo> subLinkInfos, out List<EditorSubLinkInfo> ignoreSubLinkInfoList, out Dictionary<int, List<EditorSubLinkInfo>> vaildSubLinkInfoList, bool flag)
        {
            ignoreSubLinkInfoList = new List<EditorSubLinkInfo>();
            vaildSubLinkInfoList = new Dictionary<int, List<EditorSubLinkInfo>>();
            // Both device lists always exist, so callers loop over keys 0 and 1, and an empty list
            // causes no call.
            vaildSubLinkInfoList.Add(0, new List<EditorSubLinkInfo>());
            vaildSubLinkInfoList.Add(1, new List<EditorSubLinkInfo>());
            //说明没有要操作的子链
            if (subLinkInfos == null) return;
            string subLinkErrMsg = null;
            foreach (EditorSubLinkInfo subLinkInfo in subLinkInfos)
            {
                subLinkErrMsg = null;
                // 这里flag如果是有的话，说明是上传，没有是删除
                if (flag && CheckSublinkData(subLinkInfo, ref subLinkErrMsg))
                {
                    // A negative group id marks a sitelink whose unit could not be resolved.
                    if (subLinkInfo.AdgroupId < 0)
                    {
                        subLinkErrMsg = "未找到对应的推广单元";
                    }
                }
                if (!string.IsNullOrEmpty(subLinkErrMsg))
                {
                    subLinkInfo.OpMsg = subLinkErrMsg;
                    ignoreSubLinkInfoList.Add(subLinkInfo);
                    CLLog.Error(string.Format("Upload_CheckSublinkData() planID : {0} planName : {1} uID : {2} uName : {3} sublinkID : {4}  Msg : {5}",
                        subLinkInfo.PlanId, subLinkInfo.PlanName, subLinkInfo.AdgroupId, subLinkInfo.UnitName, subLinkInfo.SublinkId, subLinkInfo.OpMsg));
                }
                else
                {
                    // Only devices 0 and 1 have lists; any other device on a row that reaches this
                    // line throws KeyNotFoundException.
                    vaildSubLinkInfoList[subLinkInfo.Device].Add(subLinkInfo);
                }
            }
            // Empties the caller's list.
            subLinkInfos.Clear();
        }

        /// <summary>
        /// 检查子链数据
        /// </summary>
        /// <param name="unit">子链数据</param>
        /// <param name="status">上传返回错误信息</param>
        /// <param name="errMsg">错误信息</param>
        private bool CheckSublinkData(EditorSubLinkInfo info, ref string msg)
        {
            string temp = string.Empty;
            // The sitelink is rejected when both the description and the URL are blank after
            // trimming.
            if (info.SublinkInfos[0] == null || ((info.SublinkInfos[0].Description ?? "").Trim().Equals("") && (info.SublinkInfos[0].DestinationUrl ?? "").Trim().Equals("")))
            {
                // msg may start out null, and += still produces the text.
                msg += "子链描述与链接均为空";
                return false;
            }
            else if (!infoService.CheckInputInfo_SublinkUrl(info.SublinkInfos[0].DestinationUrl, ref temp) && info.SublinkInfos[0].DestinationUrlSpecified)
            {
                // The URL validator runs before the flag test, so it is called even for an
                // unedited URL. Only a marked URL fails the sitelink. The checks stop at the first
                // failure.
                msg += temp + ";";
                return false;
            }
            else if (!infoService.CheckInputInfo_SublinkDes(info.SublinkInfos[0].Description, info.Device, ref temp) && info.SublinkInfos[0].DescriptionSpecified)
            {
                // The description check also receives the device.
                msg += temp + ";";
                return false;
            }
            else if (!infoService.CheckInputInfo_SublinkDevice(info.Device, ref temp))
            {
                // The device is always validated, whether edited or not.
                msg += temp + ";";
                return false;
            }
            return string.IsNullOrEmpty(msg);
        }


        protected List<EditorSubLinkInfo> GetSublinkOperateData(List<EditorSubLinkInfo> listData, int iStartRow, int iEndRow)
        {
            // Same slicing as the unit version.
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<EditorSubLinkInfo> operateSublinkList = new List<EditorSubLinkInfo>();
                for (int index = iStartRow; index < iEndRow; index++)
                {
                    operateSublinkList.Add(listData[index]);
                }
                return operateSublinkList;
            }
        }

        /// <summary>
        /// Finds the edited sitelink by group id plus either the same sitelink id or an equal first
        /// slot. The slot comparison matters for new sitelinks, which have no server id yet.
        /// Returns an empty object when nothing matches.
        /// </summary>
        protected EditorSubLinkInfo GetPreSublink(List<EditorSubLinkInfo> sublinkList, SESublinkType seSublink)
        {
            EditorSubLinkInfo preSublink = new EditorSubLinkInfo(); ;
            if (seSublink == null || sublinkList == null) return preSublink;

            foreach (EditorSubLinkInfo sItem in sublinkList)
            {
                // The answered sitelink must hold slot 0, and the slot comparison uses Equals.
                if (seSublink.AdgroupId == sItem.AdgroupId && (seSublink.SublinkId == sItem.SublinkId || seSublink.SublinkInfos[0].Equals(sItem.SublinkInfos[0])))
                {
                    preSublink = sItem;
                    break;
                }
            }
            return preSublink;
        }

        protected virtual void WriteSublinkDataToFile(SESublinkType subLinkInfo, int device, string resultMsg, OperateResult result)
        {
            // 由于子链没有数据覆盖的问题故不写数据到本地
            return;
        }


        /// <summary>
        /// Builds the local result record. Text and URL come from the first slot only when that
        /// slot exists.
        /// </summary>
        protected SublinkInfo GetSublinkInfo(SESublinkType sub, int device, string status)
        {
            if (sub == null)
            {
                return null;
            }
            SublinkInfo sublinkInfo = new SublinkInfo();
            // The record takes the current ids, which are the new ones after a remap or a matched
            // add.
            sublinkInfo.Src1 = sub.PlanId;
            sublinkInfo.Src2 = sub.AdgroupId;
            // SublinkInfos itself must not be null here.
            if (sub.SublinkInfos[0] != null)
            {
                sublinkInfo.Subdes1 = sub.SublinkInfos[0].Description;
                sublinkInfo.Sublink1 = sub.SublinkInfos[0].DestinationUrl;
            }
            sublinkInfo.Pause = GetPause(sub.Pause);
            sublinkInfo.Status = status;
            // The device comes from the caller's loop key, not from the object.
            sublinkInfo.Device = device;
            sublinkInfo.SublinkId = sub.SublinkId;
            return sublinkInfo;
        }
        #endregion 数据操作方法

        #region 数据操作方法

        /// <summary>
        /// 获取电话数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorPhoneInfo> GetAddPhoneInfoData()
        {
            // 取得电话数据
            long pID = 0, uID = 0, subID = 0;

            //电话
            EditorPhoneInfo phoneInfo = null;
            List<EditorPhoneInfo> phoneInfoList = null;

            // 取得电话数据
            DataTable phoneDT = agData.GetPhoneA(accInfo.Accid, null);
            // Pending adds are read into a local table that hides phoneDT.
            if (phoneDT != null && phoneDT.Rows.Count > 0)
            {
                phoneInfoList = new List<EditorPhoneInfo>();
                foreach (DataRow dRow in phoneDT.Rows)
                {
                    phoneInfo = new EditorPhoneInfo();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    phoneInfo.PrePlanId = pID;
                    phoneInfo.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    phoneInfo.PreUnitId = uID;
                    phoneInfo.AdgroupId = uID;                // 百度的adgroup和千牛的unit一样
                    // phone ID
                    long.TryParse(dRow["phoneid"].ToString(), out subID);
                    // The local phone id goes into both fields, and AddPhone replaces PhoneId on a
                    // match.
                    phoneInfo.PhoneId = subID;
                    phoneInfo.PrePhoneId = subID;
                    
                    // The number is always specified.
                    phoneInfo.PhoneNum = dRow["phonenum"].ToString();
                    phoneInfo.PhoneNumSpecified = true;


                    // Phones are added with both the number and pause marked specified.
                    phoneInfo.Pause = dRow["pause"].ToString() == "1";
                    phoneInfo.PauseSpecified = true;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        // The unit is remapped, then the plan, as for sitelinks.
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                            phoneInfo.AdgroupId = subID;
                            phoneInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            phoneInfo.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        phoneInfo.UnitName = GetUnitName(pID, uID);
                    }
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                        phoneInfo.PlanId = subID;
                        phoneInfo.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            // Looks the plan name up by id.
                            DataRow dr = planDT.Rows.Find(new object[] { pID });
                            if (dr != null)
                            {
                                phoneInfo.PlanName = dr["des1"].ToString();
                            }
                        }
                    }
                    phoneInfoList.Add(phoneInfo);
                }
            }
            return phoneInfoList;
        }

        /// <summary>
        /// 获取电话数据
        /// </summary>
        /// <returns>电话集合</returns>
        protected List<EditorPhoneInfo> GetDelPhoneInfoData()
        {
            long pID = 0, uID = 0, subID = 0;
            EditorPhoneInfo phoneInfo = null;
            List<EditorPhoneInfo> phoneInfoList = null;
            // Pending deletes are read into a local table.
            DataTable phoneDT = agData.GetPhoneD(accInfo.Accid);
            if (phoneDT != null && phoneDT.Rows.Count > 0)
            {
                phoneInfoList = new List<EditorPhoneInfo>();
                foreach (DataRow dRow in phoneDT.Rows)
                {
                    phoneInfo = new EditorPhoneInfo();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    phoneInfo.PrePlanId = pID;
                    phoneInfo.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    phoneInfo.PreUnitId = uID;
                    phoneInfo.AdgroupId = uID;                // 百度的adgroup和千牛的unit一样
                    // phone ID
                    long.TryParse(dRow["phoneid"].ToString(), out subID);
                    phoneInfo.PhoneId = subID;
                    phoneInfo.PrePhoneId = subID;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            // Unlike sitelinks and images, deletes move AdgroupId to the mapped
                            // unit id.
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                            phoneInfo.AdgroupId = subID;
                            phoneInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            phoneInfo.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        phoneInfo.UnitName = GetUnitName(pID, uID);
                    }
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                        phoneInfo.PlanId = subID;
                        phoneInfo.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            if (planDT != null)
                            {
                                DataRow dr = planDT.Rows.Find(new object[] { pID });
                                if (dr != null)
                                {
                                    phoneInfo.PlanName = dr["des1"].ToString();
                                }
                            }
                        }
                    }
                    // Deletes get no local completion, unlike sitelinks and images.
                    phoneInfoList.Add(phoneInfo);
                }
            }
            return phoneInfoList;
        }

        /// <summary>
        /// 获取修改电话数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorPhoneInfo> GetUpdatePhoneInfoData()
        {
            // 取得修改的电话数据
            long pID = 0, uID = 0, subID = 0;
            EditorPhoneInfo phoneInfo = null;
            string colName = null, opValue = null;
            string updateSid = null;

            //数据
            List<EditorPhoneInfo> phoneInfoList = null;
            Dictionary<string, EditorPhoneInfo> phoneInfoDic = null;

            // Pending changes, one column per row.
            DataTable phoneDT = agData.GetPhoneM(accInfo.Accid, null);
            if (phoneDT != null && phoneDT.Rows.Count > 0)
            {
                phoneInfoList = new List<EditorPhoneInfo>();
                phoneInfoDic = new Dictionary<string, EditorPhoneInfo>();
                foreach (DataRow dRow in phoneDT.Rows)
                {
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    colName = dRow["opColName"].ToString();
                    opValue = dRow["opValue"].ToString();

                    // Phone modifications are merged per plan and unit only, so all changed rows
                    // of one unit fold into one phone. The phone id is read from the first row
                    // seen.
                    updateSid = pID + "_" + uID;
                    if (!phoneInfoDic.ContainsKey(updateSid))
                    {
                        phoneInfo = new EditorPhoneInfo();

                        // The phone id is read only from the first row for this key.
                        long.TryParse(dRow["phoneid"].ToString(), out subID);
                        phoneInfo.PhoneId = subID;
                        phoneInfo.PrePhoneId = subID;

                        phoneInfo.PreUnitId = uID;
                        phoneInfo.AdgroupId = uID;
                        phoneInfo.PrePlanId = pID;
                        phoneInfo.PlanId = pID;

                        //设置单元对应计划的新计划ID（包括报错提示的信息）
                        if (allAddUnitDataDic.ContainsKey(pID))
                        {
                            if (allAddUnitDataDic[pID].ContainsKey(uID))
                            {
                                long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                                phoneInfo.AdgroupId = subID;
                                // On modify, the Pre ids also move to the new unit and plan ids.
                                phoneInfo.PreUnitId = subID;
                                phoneInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                            }
                            else
                            {
                                phoneInfo.UnitName = GetUnitName(pID, uID);
                            }
                        }
                        else
                        {
                            phoneInfo.UnitName = GetUnitName(pID, uID);
                        }
                        if (allAddPlanDataDic.ContainsKey(pID))
                        {
                            long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                            phoneInfo.PlanId = subID;
                            // PrePlanId moves together with PlanId.
                            phoneInfo.PrePlanId = subID;
                            phoneInfo.PlanName = allAddPlanDataDic[pID].Name;
                        }
                        else
                        {
                            if (planDT != null)
                            {
                                DataRow dr = planDT.Rows.Find(new object[] { pID });
                                if (dr != null)
                                {
                                    phoneInfo.PlanName = dr["des1"].ToString();
                                }
                            }
                        }

                        // Applies this row's column to the new phone.
                        TransPhoneInfo(ref phoneInfo, colName, opValue);
                        phoneInfoDic.Add(updateSid, phoneInfo);
                    }
                    else
                    {
                        phoneInfo = phoneInfoDic[updateSid];
                        TransPhoneInfo(ref phoneInfo, colName, opValue);
                        phoneInfoDic[updateSid] = phoneInfo;
                    }
                }

                // Merged phones are completed from phoneDT.
                foreach (string updateKey in phoneInfoDic.Keys)
                {
                    phoneInfo = phoneInfoDic[updateKey];
                    GetPhoneInfoNotNullData(ref phoneInfo);
                    phoneInfoList.Add(phoneInfo);
                }
            }
            return phoneInfoList;
        }

        /// <summary>
        /// Fills the number and pause from the local phone row when they were not edited, keeping
        /// them unspecified. Rows.Find needs a primary key of plan, group and phone id on phoneDT.
        /// </summary>
        private void GetPhoneInfoNotNullData(ref EditorPhoneInfo phoneInfo)
        {
            // 取得
            DataRow dr = phoneDT.Rows.Find(new object[] { phoneInfo.PlanId, phoneInfo.AdgroupId,phoneInfo.PhoneId });
            // With no row found, the phone stays as it is.
            if (dr != null)
            {
                // Names are refreshed from the account tables.
                phoneInfo.PlanName = GetPlanName(phoneInfo.PlanId);
                phoneInfo.UnitName = GetUnitName(phoneInfo.PlanId, phoneInfo.AdgroupId);
    
                // 自己的和d补上的， 取非空值PhoneNum
                if (!string.IsNullOrEmpty(dr["phonenum"].ToString()) && string.IsNullOrEmpty(phoneInfo.PhoneNum) && !phoneInfo.PhoneNumSpecified)
                {
                    phoneInfo.PhoneNum = dr["phonenum"].ToString();
                    phoneInfo.PhoneNumSpecified = false;
                }

                if (!string.IsNullOrEmpty(dr["pause"].ToString()) && !phoneInfo.PauseSpecified)
                {
                    phoneInfo.Pause = "1".Equals(dr["pause"].ToString()) ? true : false;
                    // Filled values are marked unspecified, so they are not treated as edits.
                    phoneInfo.PauseSpecified = false;
                }
            }
        }

        /// <summary>
        /// 转换电话数据
        /// </summary>
        /// <param name="group">编辑的电话</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        private void TransPhoneInfo(ref EditorPhoneInfo phoneInfo, string colName, string opValue)
        {
            // Null is ignored.
            if (phoneInfo == null)
            {
                // 目前假定：传入的phoneInfo是一定不为空的参数，故暂时返回/
                return;
            }

            switch (colName.ToLower())
            {
                case "phonenum":
                    // An edited number is marked specified, even when empty.
                    phoneInfo.PhoneNum = opValue;
                    phoneInfo.PhoneNumSpecified = true;
                    break;
                case "pause":
                    // Only "1" pauses.
                    phoneInfo.Pause = (opValue == "1");
                    phoneInfo.PauseSpecified = true;
                    break;
            }
        }

        protected List<EditorPhoneInfo> GetPhoneInfoOperateData(List<EditorPhoneInfo> listData, int iStartRow, int iEndRow)
        {
            // Same slicing as the unit version.
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<EditorPhoneInfo> operatePhoneInfoList = new List<EditorPhoneInfo>();
                for (int index = iStartRow; index < iEndRow; index++)
                {
                    operatePhoneInfoList.Add(listData[index]);
                }
                return operatePhoneInfoList;
            }
        }

        protected virtual void WritePhoneInfoDataToFile(SEPhoneType PhoneInfoFail, string failureMessage, OperateResult fail)
        {
            // 由于电话没有数据覆盖的问题故不写数据到本地
            return;
        }

        /// <summary>
        /// 检查电话数据
        /// </summary>
        protected void CheckPhoneInfoData(List<EditorPhoneInfo> PhoneInfos, out List<EditorPhoneInfo> ignorePhoneInfoList, out List<EditorPhoneInfo> vaildPhoneInfoList)
        {
            // Both out lists always exist.
            ignorePhoneInfoList = new List<EditorPhoneInfo>();
            vaildPhoneInfoList = new List<EditorPhoneInfo>();
            //说明没有要操作的电话
            if (PhoneInfos == null) return;
            string phoneInfoErrMsg = null;
            foreach (EditorPhoneInfo phoneInfo in PhoneInfos)
            {
                phoneInfoErrMsg = null;
                if (CheckPhoneData(phoneInfo, ref phoneInfoErrMsg))
                {
                    // A negative group id marks a phone whose unit could not be resolved.
                    if (phoneInfo.AdgroupId < 0)
                    {
                        // A negative group id marks a phone without a resolved unit.
                        phoneInfoErrMsg = "未找到对应的推广单元";
                    }
                }
                if (!string.IsNullOrEmpty(phoneInfoErrMsg))
                {
                    phoneInfo.OpMsg = phoneInfoErrMsg;
                    ignorePhoneInfoList.Add(phoneInfo);
                    CLLog.Error(string.Format("Upload_CheckphoneData() planID : {0} planName : {1} uID : {2} uName : {3} phoneID : {4} phonenum : {5} Msg : {6}",
                        phoneInfo.PlanId, phoneInfo.PlanName, phoneInfo.AdgroupId, phoneInfo.UnitName, phoneInfo.PhoneId, phoneInfo.PhoneNum, phoneInfo.OpMsg));
                }
                else
                {
                    vaildPhoneInfoList.Add(phoneInfo);
                }
            }
            // Empties the caller's list.
            PhoneInfos.Clear();
        }

        /// <summary>
        /// 检查电话数据
        /// </summary>
        /// <param name="info">电话数据</param>
        /// <param name="msg">错误信息</param>
        private bool CheckPhoneData(EditorPhoneInfo info, ref string msg)
        {
            // Only the number is checked, and it is checked whether or not it was edited.
            msg = string.Empty;
            string temp = string.Empty;
            // The number is checked whether or not it was edited.
            if (!infoService.CheckInputInfo_PhoneNum(info.PhoneNum, ref temp))
            {
                msg += temp + ";";
            }

            return string.IsNullOrEmpty(msg);
        }

        protected PhoneInfo GetPhoneInfo(SEPhoneType sub, string status)
        {
            if (sub == null)
            {
                return null;
            }
            PhoneInfo pInfo = new PhoneInfo();
            // The record takes the current ids.
            pInfo.Src1 = sub.PlanId;
            pInfo.Src2 = sub.AdgroupId;
            pInfo.PhoneId = sub.PhoneId;
            pInfo.PhoneNumber = sub.PhoneNum;
            pInfo.Pause = GetPause(sub.Pause);
            pInfo.Status = status;
            return pInfo;
        }

        /// <summary>
        /// Completes a server phone from phoneDT by group id and phone id. Unlike plans, pause is
        /// filled only when it was not edited.
        /// </summary>
        protected void SetPhoneInfo(SEPhoneType info, List<EditorPhoneInfo> edPhoneList)
        {
            // pID holds the phone id here, not a plan id.
            long pID = 0, uID = 0;
            //重置电话到对应的列
            if (info != null && edPhoneList != null && edPhoneList.Count > 0)
            {
                SetPhoneInfoSpecified(info, edPhoneList);
                foreach (DataRow dr in phoneDT.Rows)
                {
                    long.TryParse(dr["src2"].ToString(), out uID);
                    // DataRow column lookup falls back to a case-insensitive match, so "Phoneid"
                    // reads the phoneid column.
                    long.TryParse(dr["Phoneid"].ToString(), out pID);

                    //判断是否符合数据筛选
                    if (uID == info.AdgroupId && pID == info.PhoneId)
                    {
                        // Number and pause are filled from the row only when not edited.
                        if (!info.PhoneNumSpecified)
                        {
                            info.PhoneNum = dr["phonenum"].ToString();
                        }

                        if (!info.PauseSpecified)
                        {
                            info.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }
                        break;
                    }

                }
            }
        }

        private void SetPhoneInfoSpecified(SEPhoneType info, List<EditorPhoneInfo> edPhoneList)
        {
            if (info != null && edPhoneList != null)
            {
                foreach (EditorPhoneInfo phone in edPhoneList)
                {
                    // Matches by group id alone, so the first edited phone in the group supplies
                    // the flags.
                    if (info.AdgroupId == phone.AdgroupId)
                    {
                        // Copies the two flags and replaces the target's values.
                        info.PauseSpecified = phone.PauseSpecified;
                        info.PhoneNumSpecified = phone.PhoneNumSpecified;
                        break;
                    }
                }
            }
        }
        #endregion 数据操作方法


        #region 数据操作方法

        /// <summary>
        /// 获取图片数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorImageInfo> GetAddImageData()
        {
            // 取得图片数据
            long pID = 0, uID = 0, subID = 0;

            //图片
            EditorImageInfo imageInfo = null;
            List<EditorImageInfo> imageInfoList = null;

            // 取得图片数据
            DataTable imageDT = agData.GetImageA(accInfo.Accid, null);
            // Pending adds are read into a local table that hides imageDT.
            if (imageDT != null && imageDT.Rows.Count > 0)
            {
                imageInfoList = new List<EditorImageInfo>();
                foreach (DataRow dRow in imageDT.Rows)
                {
                    imageInfo = new EditorImageInfo();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    imageInfo.PrePlanId = pID;
                    imageInfo.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    imageInfo.PreUnitId = uID;
                    // The image's group id field is groupId and its own id is id.
                    imageInfo.groupId = uID;                // 百度的adgroup和千牛的unit一样
                    // image ID
                    long.TryParse(dRow["imageid"].ToString(), out subID);
                    // The local image id goes into both fields, and AddImage replaces id on a
                    // match.
                    imageInfo.id = subID;
                    imageInfo.PreImageId = subID;

                    // TryParse overwrites -1, so a bad cell gives 0.
                    int device = -1;
                    int.TryParse(dRow["device"].ToString(), out device);
                    imageInfo.Device = device;

                    imageInfo.Pause = dRow["pause"].ToString() == "1";
                    imageInfo.PauseSpecified = true;

                    // Added images always send the link and image URL.
                    imageInfo.link = dRow["link"].ToString();
                    imageInfo.IsLinkSpecified = true;

                    imageInfo.imgUrl = dRow["imgurl"].ToString();
                    imageInfo.IsImgUrlSpecified = true;
                    
                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        // The unit is remapped, then the plan.
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                            imageInfo.groupId = subID;
                            imageInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            imageInfo.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        imageInfo.UnitName = GetUnitName(pID, uID);
                    }
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                        imageInfo.PlanId = subID;
                        imageInfo.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            // Looks the plan name up by id.
                            DataRow dr = planDT.Rows.Find(new object[] { pID });
                            if (dr != null)
                            {
                                imageInfo.PlanName = dr["des1"].ToString();
                            }
                        }
                    }

                    imageInfoList.Add(imageInfo);
                }
            }
            return imageInfoList;
        }

        /// <summary>
        /// 获取图片数据
        /// </summary>
        /// <returns>图片集合</returns>
        protected List<EditorImageInfo> GetDelImageData()
        {
            long pID = 0, uID = 0, subID = 0;
            EditorImageInfo imageInfo = null;
            List<EditorImageInfo> imageInfoList = null;
            // Pending deletes are read into a local table.
            DataTable imageDT = agData.GetImageD(accInfo.Accid);
            if (imageDT != null && imageDT.Rows.Count > 0)
            {
                imageInfoList = new List<EditorImageInfo>();
                foreach (DataRow dRow in imageDT.Rows)
                {
                    imageInfo = new EditorImageInfo();

                    // 计划ID
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    imageInfo.PrePlanId = pID;
                    imageInfo.PlanId = pID;
                    // 推广组ID
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    imageInfo.PreUnitId = uID;
                    imageInfo.groupId = uID;                // 百度的adgroup和千牛的unit一样
                    // image ID
                    long.TryParse(dRow["imageid"].ToString(), out subID);
                    imageInfo.id = subID;
                    imageInfo.PreImageId = subID;

                    //设置单元对应计划的新计划ID（包括报错提示的信息）
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        if (allAddUnitDataDic[pID].ContainsKey(uID))
                        {
                            // The group id stays local on delete; only the name comes from the
                            // map.
                            long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                            imageInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                        }
                        else
                        {
                            imageInfo.UnitName = GetUnitName(pID, uID);
                        }
                    }
                    else
                    {
                        imageInfo.UnitName = GetUnitName(pID, uID);
                    }
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                        // The plan id is moved to the mapped one.
                        imageInfo.PlanId = subID;
                        imageInfo.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planDT != null)
                        {
                            DataRow dr = planDT.Rows.Find(new object[] { pID });
                            if (dr != null)
                            {
                                imageInfo.PlanName = dr["des1"].ToString();
                            }
                        }
                    }

                    // Deletes are completed from local data too, so the result record has the
                    // link, URL and device.
                    GetImageNotNullData(ref imageInfo);
                    imageInfoList.Add(imageInfo);
                }
            }
            return imageInfoList;
        }

        /// <summary>
        /// 获取修改图片数据
        /// </summary>
        /// <returns></returns>
        protected List<EditorImageInfo> GetUpdateImageData()
        {
            // 取得修改的图片数据
            long pID = 0, uID = 0, subID = 0;
            EditorImageInfo imageInfo = null;
            string colName = null, opValue = null;
            string updateSid = null;

            //数据
            List<EditorImageInfo> imageInfoList = null;
            Dictionary<string, EditorImageInfo> imageInfoDic = null;

            // Pending changes, one column per row.
            DataTable imageDT = agData.GetImageM(accInfo.Accid, null);
            if (imageDT != null && imageDT.Rows.Count > 0)
            {
                imageInfoList = new List<EditorImageInfo>();
                imageInfoDic = new Dictionary<string, EditorImageInfo>();
                foreach (DataRow dRow in imageDT.Rows)
                {
                    long.TryParse(dRow["src1"].ToString(), out pID);
                    long.TryParse(dRow["src2"].ToString(), out uID);
                    long.TryParse(dRow["imageid"].ToString(), out subID);
                    colName = dRow["opColName"].ToString();
                    opValue = dRow["opValue"].ToString();

                    // Rows are merged per plan, unit and image id.
                    updateSid = pID + "_" + uID + "_" + subID;
                    if (!imageInfoDic.ContainsKey(updateSid))
                    {
                        imageInfo = new EditorImageInfo();

                        imageInfo.id = subID;
                        imageInfo.PreImageId = subID;

                        imageInfo.groupId = uID;
                        imageInfo.PreUnitId = uID;
                        imageInfo.PlanId = pID;
                        imageInfo.PrePlanId = pID;

                        //设置单元对应计划的新计划ID（包括报错提示的信息）
                        if (allAddUnitDataDic.ContainsKey(pID))
                        {
                            if (allAddUnitDataDic[pID].ContainsKey(uID))
                            {
                                long.TryParse(allAddUnitDataDic[pID][uID].Value.ToString(), out subID);
                                imageInfo.groupId = subID;
                                // As for phones, PreUnitId also moves to the mapped unit id.
                                imageInfo.PreUnitId = subID;
                                imageInfo.UnitName = allAddUnitDataDic[pID][uID].Name;
                            }
                            else
                            {
                                imageInfo.UnitName = GetUnitName(pID, uID);
                            }
                        }
                        else
                        {
                            imageInfo.UnitName = GetUnitName(pID, uID);
                        }

                        if (allAddPlanDataDic.ContainsKey(pID))
                        {
                            long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out subID);
                            // PrePlanId stays local here, unlike phones.
                            imageInfo.PlanId = subID;
                            imageInfo.PlanName = allAddPlanDataDic[pID].Name;
                        }
                        else
                        {
                            if (planDT != null)
                            {
                                DataRow dr = planDT.Rows.Find(new object[] { pID });
                                if (dr != null)
                                {
                                    imageInfo.PlanName = dr["des1"].ToString();
                                }
                            }
                        }

                        TransImage(ref imageInfo, colName, opValue);
                        imageInfoDic.Add(updateSid, imageInfo);
                    }
                    else
                    {
                        imageInfo = imageInfoDic[updateSid];
                        TransImage(ref imageInfo, colName, opValue);
                        imageInfoDic[updateSid] = imageInfo;
                    }
                }

                // Merged images are completed from imageDT.
                foreach (string updateKey in imageInfoDic.Keys)
                {
                    imageInfo = imageInfoDic[updateKey];
                    GetImageNotNullData(ref imageInfo);
                    // Adds the same object that was just completed.
                    imageInfoList.Add(imageInfoDic[updateKey]);
                }
            }
            return imageInfoList;
        }
        
        /// <summary>
        /// Fills fields that were not edited from the local image row and leaves them unspecified.
        /// Rows.Find needs a primary key of plan, group and image id on imageDT.
        /// </summary>
        private void GetImageNotNullData(ref EditorImageInfo imageInfo)
        {
            //取得
            DataRow dr = imageDT.Rows.Find(new object[] { imageInfo.PlanId, imageInfo.groupId, imageInfo.id });
            // With no row found, the image stays as it is.
            if (dr != null)
            {
                // 自己的和d补上的
                if (!imageInfo.IsLinkSpecified && string.IsNullOrEmpty(imageInfo.link))
                {
                    // Filled values are marked unspecified.
                    imageInfo.link = dr["link"].ToString();
                    imageInfo.IsLinkSpecified = false;
                }
                if (!imageInfo.IsImgUrlSpecified && string.IsNullOrEmpty(imageInfo.imgUrl))
                {
                    imageInfo.imgUrl = dr["imgurl"].ToString();
                    imageInfo.IsImgUrlSpecified = false;
                }
                // Device is filled only when it was not edited. An unparsable value gives 0.
                if (!imageInfo.IsDeviceSpecified)
                {
                    int device = -1;
                    int.TryParse(dr["device"].ToString(), out device);
                    imageInfo.Device = device;
                }

                if (!imageInfo.PauseSpecified)
                {
                    // Only "1" pauses.
                    imageInfo.Pause = ("1" == dr["pause"].ToString());
                    imageInfo.PauseSpecified = false;
                }
            }
        }

        /// <summary>
        /// 转换图片链数据
        /// </summary>
        /// <param name="group">编辑的图片</param>
        /// <param name="colName">修改的列名称</param>
        /// <param name="value">修改的数据</param>
        private void TransImage(ref EditorImageInfo imageInfo, string colName, string opValue)
        {
            // Null is ignored.
            if (imageInfo == null)
            {
                // 目前假定：传入的imageInfo是一定不为空的参数，故暂时返回/
                return;
            }

            switch (colName.ToLower())
            {
                case "link":
                    imageInfo.link = opValue;
                    imageInfo.IsLinkSpecified = true;
                    break;
                case "imgurl":
                    imageInfo.imgUrl = opValue;
                    imageInfo.IsImgUrlSpecified = true;
                    break;
                case "device":
                    // TryParse overwrites -1, so a bad cell gives 0.
                    int value = -1;
                    int.TryParse(opValue, out value);
                    imageInfo.Device = value;
                    imageInfo.IsDeviceSpecified = true;
                    break;
                case "pause":
                    // Only "1" pauses.
                    imageInfo.Pause = (opValue == "1");
                    imageInfo.PauseSpecified = true;
                    break;
            }
        }

        protected virtual void WriteImageDataToFile(SEImageType imageInfo, int device, string failureMessage, OperateResult fail)
        {
            // 由于图片没有数据覆盖的问题故不写数据到本地
            return;
        }

        /// <summary>
        /// 检查图片数据
        /// </summary>
        protected void CheckImageInfoData(List<EditorImageInfo> imageInfoList, out List<EditorImageInfo> ignoreImageList, out Dictionary<int, List<EditorImageInfo>> addImageDic, bool flag)
        {
            ignoreImageList = new List<EditorImageInfo>();
            addImageDic = new Dictionary<int, List<EditorImageInfo>>();
            // Both device lists always exist.
            addImageDic.Add(0, new List<EditorImageInfo>());
            addImageDic.Add(1, new List<EditorImageInfo>());
            //说明没有要操作的图片
            if (imageInfoList == null) return;
            string imageErrMsg = null;
            foreach (EditorImageInfo imageInfo in imageInfoList)
            {
                imageErrMsg = null;
                // 这里flag如果是有的话，说明是上传，没有是删除
                if (flag && CheckImageData(imageInfo, ref imageErrMsg))
                {
                    // A negative group id marks an image without a resolved unit.
                    if (imageInfo.groupId < 0)
                    {
                        imageErrMsg = "未找到对应的推广单元";
                    }
                }
                if (!string.IsNullOrEmpty(imageErrMsg))
                {
                    imageInfo.OpMsg = imageErrMsg;
                    ignoreImageList.Add(imageInfo);
                    CLLog.Error(string.Format("Upload_CheckImageData() planID : {0} planName : {1} uID : {2} uName : {3} imageID : {4}  Msg : {5}",
                        imageInfo.PlanId, imageInfo.PlanName, imageInfo.groupId, imageInfo.UnitName, imageInfo.id, imageInfo.OpMsg));
                }
                else
                {
                    // The device must be 0 or 1 here; any other value throws KeyNotFoundException.
                    addImageDic[imageInfo.Device].Add(imageInfo);
                }
            }
            imageInfoList.Clear();
        }

        /// <summary>
        /// 检查图片数据
        /// </summary>
        /// <param name="info">图片数据</param>
        /// <param name="msg">错误信息</param>
        private bool CheckImageData(EditorImageInfo info, ref string msg)
        {
            // The validator writes its message into msg directly, so the first failure returns
            // that message followed by ";".
            msg = null;
            // The checks stop at the first failure, unlike creatives, which collect all failures.
            if (info.IsLinkSpecified && !infoService.CheckInputInfo_ImageLink(info.link, ref msg))
            {
                msg += ";";
                return false;
            }
            // The URL check also receives the device.
            if (info.IsImgUrlSpecified && !infoService.CheckInputInfo_ImageUrl(info.imgUrl, info.Device, ref msg))
            {
                msg += ";";
                return false;
            }
            if (info.IsDeviceSpecified && !infoService.CheckInputInfo_ImageDevice(info.Device, ref msg))
            {
                msg += ";";
                return false;
            }
            // True when no message was set.
            return string.IsNullOrEmpty(msg);
        }

        protected List<EditorImageInfo> GetImageOperateData(List<EditorImageInfo> listData, int iStartRow, int iEndRow)
        {
            // Same slicing as the unit version.
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<EditorImageInfo> operateImageList = new List<EditorImageInfo>();
                for (int index = iStartRow; index < iEndRow; index++)
                {
                    operateImageList.Add(listData[index]);
                }
                return operateImageList;
            }
        }

        /// <summary>
        /// Matches by group id and image id. Returns an empty object when nothing matches.
        /// </summary>
        protected EditorImageInfo GetPreImage(List<EditorImageInfo> imageList, SEImageType seImage)
        {
            EditorImageInfo preImage = new EditorImageInfo(); ;
            if (seImage == null || imageList == null) return preImage;
            foreach (EditorImageInfo iItem in imageList)
            {
                // Matches by group id and image id; the first match wins.
                if (seImage.groupId == iItem.groupId && seImage.id == iItem.id)
                {
                    preImage = iItem;
                    break;
                }
            }
            return preImage;
        }

        protected ImageInfo GetImageInfo(SEImageType image, int device, string status)
        {
            if (image == null)
            {
                return null;
            }
            ImageInfo imageInfo = new ImageInfo();
            // The record takes the current ids.
            imageInfo.Src1 = image.PlanId;
            imageInfo.Src2 = image.groupId;
            imageInfo.Pause = GetPause(image.Pause);
            imageInfo.Status = status;
            // The device comes from the caller's loop key.
            imageInfo.Device = device;
            imageInfo.Link = image.link;
            imageInfo.ImgUrl = image.imgUrl;
            imageInfo.ImageId = image.id;
            return imageInfo;
        }    

        #endregion 数据操作方法

        #region 数据处理方法

        /// <summary>
        /// Both sides are compared as strings, so an id of 0 just finds no row. Returns an empty
        /// string when nothing matches.
        /// </summary>
        private string GetPlanName(long pID)
        {
            // Scans the account plan table.
            string name = string.Empty;
            foreach (DataRow dr in planDT.Rows)
            {
                // 当pID = 0的时候，无法取得planDT的Column，故导致报错，
                // 故这里修改成使用传进来的pID和planDT的匹配数据，如果传过来的0，就不能匹配，会报错，解决这个
                if (pID.ToString() == dr["src1"].ToString())
                {
                    // Uses the first match.
                    name = dr["des1"].ToString();
                    break;
                }
            }

            return name;
        }

        /// <summary>
        /// The match needs both plan and unit id as strings. Returns an empty string when nothing
        /// matches.
        /// </summary>
        private string GetUnitName(long pID, long uID)
        {
            string name = string.Empty;
            foreach (DataRow dr in groupDT.Rows)
            {
                // 当uID = 0的时候，无法取得groupDT的Column，故导致报错，
                // 故这里修改成使用传进来的uID和groupDT的匹配数据，如果传过来的0，就不能匹配，会报错，解决这个
                if (pID.ToString() == dr["src1"].ToString() && uID.ToString() == dr["src2"].ToString())
                {
                    // Uses the first match.
                    name = dr["des2"].ToString();
                    break;
                }
            }

            return name;
        }

        private int GetPause(bool pause)
        {
            // true gives 1 and false gives 0.
            return pause ? 1 : 0;
        }

        /// <summary>
        /// 0 means computer and any other value means mobile.
        /// </summary>
        protected string GetExDevice(int device)
        {
            return device == 0 ? "计算机端" : "移动端";
        }

        /// <summary>
        /// 0 means computer plus mobile. Any other value means mobile only.
        /// </summary>
        protected string GetMainDevice(int device)
        {
            return device == 0 ? "计算机 + 移动端" : "仅移动端";
        }

        /// <summary>
        /// Reads one plan straight from the store. If the plan is not found or the read fails, the
        /// result carries only Src1, and the failure is logged rather than thrown.
        /// </summary>
        protected PlanInfo GetLocalPlan(SEPlan plan)
        {
            PlanInfo planInfo = new PlanInfo();
            try
            {
                // A null plan throws here and is caught below, which leaves an empty record.
                planInfo.Src1 = plan.PlanId;

                // GetPlanO reads one plan by id into a local table that hides planDT.
                DataTable planDT = agData.GetPlanO(accInfo.Accid, new List<PlanInfo> { planInfo });

                if (planDT != null && planDT.Rows.Count > 0)
                {
                    // Only the first row is used.
                    DataRow dRow = planDT.Rows[0];
                    planInfo.Des1 = !dRow.IsNull("des1") ? dRow["des1"].ToString() : string.Empty;
                    // Convert throws on text that is not a date, and the catch then returns the
                    // fields set so far.
                    planInfo.BeginTime = !dRow.IsNull("beginTime") ? Convert.ToDateTime(dRow["beginTime"]) : DateTime.MinValue;
                    planInfo.EndTime = !dRow.IsNull("endTime") ? Convert.ToDateTime(dRow["endTime"]) : DateTime.MinValue;
                    planInfo.Schedule = !dRow.IsNull("schedule") ? dRow["schedule"].ToString() : null;
                    planInfo.RegionTarget = !dRow.IsNull("regionTarget") ? dRow["regionTarget"].ToString() : null;
                    planInfo.Pause = !dRow.IsNull("pause") ? Convert.ToInt32(dRow["pause"]) : 0;
                    planInfo.Budget = !dRow.IsNull("budget") ? Convert.ToDouble(dRow["budget"]) : 0;
                    planInfo.ShowProb = !dRow.IsNull("showProb") ? Convert.ToInt32(dRow["showProb"]) : 0;
                    planInfo.PriceRatio = !dRow.IsNull("priceRatio") ? Convert.ToSingle(dRow["priceRatio"]) : 0;
                    planInfo.NegativeWords = !dRow.IsNull("negativeWords") ? dRow["negativeWords"].ToString() : null;
                    planInfo.ExactNegativeWords = !dRow.IsNull("exactNegativeWords") ? dRow["exactNegativeWords"].ToString() : null;
                    planInfo.ExcludeIp = !dRow.IsNull("excludeIp") ? dRow["excludeIp"].ToString() : null;
                    // A missing device is reported as -1, distinct from the 0 and 1 values used
                    // elsewhere.
                    planInfo.Device = !dRow.IsNull("device") ? Convert.ToInt32(dRow["device"]) : -1;
                }
                else
                {
                    CLLog.Error("未找到pid=" + plan.PlanId + "的计划");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown.
                CLLog.Error(ex.Message, ex);
            }

            return planInfo;
        }

        /// <summary>
        /// 根据qm返回的数据设置ANT本地数据中的keyword对象
        /// </summary>
        /// <param name="keyword"></param>
        protected void SetSEKeyword(List<EditorKeyword> keywordList)
        {
            // A null list does nothing.
            if (keywordList != null)
            {
                foreach (EditorKeyword keyword in keywordList)
                {
                    SetSEKeyword(keyword);
                }
            }
        }

        /// <summary>
        /// Fills the keyword from keywordDT only when exactly one row matches its three ids. Zero
        /// or several matches leave it unchanged.
        /// </summary>
        protected void SetSEKeyword(EditorKeyword keyword)
        {
            ////取得关键词数据
            DataRow[] drs = keywordDT.Select(String.Format("src1={0} and src2={1} and src3={2}",
                keyword.PlanId, keyword.UnitId, keyword.KeywordId));

            // Select returns an empty array, not null, when nothing matches.
            if (drs != null && drs.Length == 1)
            {
                // des1 and des2 supply the plan and unit names.
                keyword.PlanName = drs[0]["des1"].ToString();
                keyword.UnitName = drs[0]["des2"].ToString();
                keyword.Keyword = drs[0]["des3"].ToString();
                // The match type is converted the same way as on add.
                keyword.MatchType = infoService.TransMatchToCHS(drs[0]["matchType"].ToString());
                // Price and pause are converted directly, so a DBNull in either column throws.
                keyword.Price = Convert.ToDouble(drs[0]["price"]);
                // Null URL cells leave the URLs unchanged.
                if (!drs[0].IsNull("trackingUrl")) keyword.PcDestinationUrl = drs[0]["trackingUrl"].ToString();
                if (!drs[0].IsNull("mobileDestinationUrl")) keyword.MobileDestinationUrl = drs[0]["mobileDestinationUrl"].ToString();
                int pause = Convert.ToInt32(drs[0]["pause"]);
                keyword.Pause = pause == 1;
            }
        }

        #endregion 数据处理方法

        #endregion 方法
    }
}
