/*
 * Turns the pending plan, unit, keyword and creative rows that BaseDBCommand.GetAllAddInfo returns
 * for the current account into entity lists, then validates them and writes report lines. The add
 * getters record id pairs in dictionaries the caller owns. Plans are recorded first, then units,
 * and the keyword and creative getters read both to map ids and names, falling back to DataViews
 * when an entry is missing. The update getters merge one-column change rows into one object per
 * entity through the Switch methods. The Check methods split a list into rejected and accepted
 * items and empty the input. The TransDataViewTo methods fill gaps before the Write methods emit
 * one tab-separated line per item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JalviNor.Entity;
using JalviNor.Manager;
using JalviNor.Utils.Commons;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;

namespace JalviNor.Utils
{
    public class UpLoadDaoUtil
    {
        /// <summary>
        /// Holds the DataTable from the most recent GetAllAddInfo call. Each Get*Data method
        /// replaces it before reading, so its rows belong only to the getter that is currently
        /// running.
        /// </summary>
        private DataTable dt = null;

        /// <summary>
        /// Static, so one BaseDBCommand is shared by all instances of this class.
        /// </summary>
        private static BaseDBCommand baseDB = null;

        /// <summary>
        /// The Get*Data methods use baseDB without a null check, so they work once any instance has
        /// been created. Each new instance swaps in a fresh BaseDBCommand for every instance.
        /// </summary>
        public UpLoadDaoUtil()
        {
            baseDB = new BaseDBCommand();
        }

        /// <summary>
        /// Builds one Plan per row returned for the argument pair (1, 1), numbering the plans from
        /// 1 in PlanLine. It adds a name/id entry to allAddPlanDataDic for each plan id not already
        /// there, and allAddPlanDataDic must not be null. Returns null, not an empty list, when the
        /// query yields no table.
        /// </summary>
        public List<Plan> GetAddPlanData(Dictionary<long, NameValuePair> allAddPlanDataDic)
        {
            long pID = 0;
            double budget = 0d;
            int iLine = 1;
            string regionTarget = null;
            string schedule = null;
            DateTime beginTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;
            NameValuePair value = null;
            Plan li = null;
            List<Plan> listData = null;

            // Every getter in this class passes the same account name; only the two numeric
            // arguments differ between them, and they are (1, 1) here.
            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 1, 1);
            if (dt != null)
            {
                listData = new List<Plan>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Plan();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    // TryParse writes 0 when the text does not parse, so a row with an unreadable
                    // src1 gets PlanId 0 rather than being skipped.
                    li.PlanId = pID;

                    li.PlanName = dr["des1"].ToString();
                    li.PlanNameSpecified = true;

                    // As with the id, an unparsable budget yields 0, yet BudgetSpecified is still
                    // set, so CheckPlanData validates the value 0 (formatted as "0.00").
                    double.TryParse(dr["budget"].ToString(), out budget);
                    li.Budget = budget;
                    li.BudgetSpecified = true;

                    // Only the exact text "1" means paused; "true", " 1" or an empty cell all give
                    // false.
                    li.Pause = dr["pause"].ToString() == "1" ? true : false;

                    // 地域
                    regionTarget = dr["regionTarget"].ToString();
                    // The raw region text is kept in RegionStr for the report line, while the
                    // array form goes to RegionTarget; an empty cell gives a null array.
                    li.RegionTarget = TransRegionToArray(regionTarget);
                    li.RegionTargetSpecified = true;
                    li.RegionStr = regionTarget;

                    // 时段
                    schedule = dr["schedule"].ToString();
                    // ScheduleStr keeps the raw text for WritePlanDataToFile, which prints 全部时段
                    // (all periods) when it is empty; TransScheduleToArray returns null for an
                    // empty string.
                    li.Schedule = TransScheduleToArray(schedule);
                    li.ScheduleSpecified = true;
                    li.ScheduleStr = schedule;

                    // 開始时间
                    DateTime.TryParse(dr["beginTime"].ToString(), out beginTime);
                    // A date that fails to parse becomes DateTime.MinValue, the value
                    // TransDataViewToPlan treats as not given and fills from its view.
                    li.StartDate = beginTime;

                    DateTime.TryParse(dr["endTime"].ToString(), out endTime);
                    li.EndDate = endTime;

                    li.PlanLine = iLine;

                    // 添加到平台是新的网代号中，只存储这二者对应的关系
                    if (!allAddPlanDataDic.ContainsKey(li.PlanId))
                    {
                        // GetAddUnitData, GetAddKeywordData and GetAddCreativeData parse this
                        // Value back as the plan id for their rows, so whatever id it holds when
                        // they run is the one they assign. For a repeated plan id only the first
                        // row's name is stored.
                        value = new NameValuePair();
                        value.Name = li.PlanName;
                        value.Value = li.PlanId;
                        
                        allAddPlanDataDic.Add(li.PlanId, value);
                    }

                    // Every row is listed even when its id was already in the dictionary, so
                    // duplicate source rows give duplicate Plans with separate PlanLine numbers.
                    listData.Add(li);
                    iLine++;
                }
            }

            // Null here means GetAllAddInfo returned no table; an empty table gives an empty list
            // instead.
            return listData;
        }

        /// <summary>
        /// Reads the (1, 3) rows and keeps only the plan id and a PlanLine numbered from 1; names
        /// and settings are left at the Plan defaults. Returns null when no table is returned.
        /// </summary>
        public List<Plan> GetDelPlanData()
        {
            long pID = 0;
            Plan li = null;
            int iLine = 1;
            List<Plan> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 1, 3);
            if (dt != null)
            {
                listData = new List<Plan>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Plan();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;
                    li.PlanLine = iLine;

                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }
        
        public List<Plan> GetUpdatePlanData()
        {
            long pID = 0;
            string opColName = null;
            string opValue = null;
            int iLine = 0;
            Plan li = null;
            List<Plan> listData = null;
            Dictionary<long, Plan> dictPlan = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 1, 2);
            if (dt != null)
            {
                listData = new List<Plan>();
                dictPlan = new Dictionary<long, Plan>();

                foreach (DataRow dr in dt.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    opColName = dr["opColName"].ToString();
                    opValue = dr["opValue"].ToString();

                    // The first row for a plan creates the plan and takes a line number. Later
                    // rows for that id only apply their change, so iLine does not move for them.
                    if (!dictPlan.ContainsKey(pID))
                    {
                        li = new Plan();
                        li.PlanId = pID;
                        li.PlanLine = iLine;
                        SwitchPlan(li, opColName, opValue);
                        dictPlan.Add(pID, li);
                        iLine++;
                    }
                    else
                    {
                        SwitchPlan(dictPlan[pID], opColName, opValue);
                    }
                }

                foreach (long id in dictPlan.Keys)
                {
                    listData.Add(dictPlan[id]);
                }
            }

            return listData;
        }

        /// <summary>
        /// Applies one column change to a plan. Column names are matched without regard to case
        /// through ToLower, so "RegionTarget" hits "regiontarget". Unknown names are ignored, and
        /// colName must not be null. Name, budget, region and schedule set their Specified flags.
        /// Pause sets PauseStatus to 1, which stops TransDataViewToPlan from overwriting the pause
        /// state. Dates have no flag; a parse failure sets MinValue, which TransDataViewToPlan
        /// later fills from its view.
        /// </summary>
        public void SwitchPlan(Plan plan, string colName, string value)
        {
            if (plan == null) return;

            double dValue = 0d;
            DateTime tValue = DateTime.MinValue;

            switch (colName.ToLower())
            {
                // 推广计划名称
                case "des1":
                    plan.PlanName = value.ToString();
                    plan.PlanNameSpecified = true;
                    break;
                // 预算
                case "budget":
                    // Unparsable text sets the budget to 0 and still flags it as given.
                    double.TryParse(value.ToString(), out dValue);
                    plan.Budget = dValue;
                    plan.BudgetSpecified = true;
                    break;
                // 状态
                case "pause":
                    plan.Pause = (value.ToString() == "1") ? true : false;
                    plan.PauseStatus = 1;
                    break;
                // 地域
                case "regiontarget":
                    // Only the array is set here, not RegionStr. TransDataViewToPlan replaces
                    // RegionStr and ScheduleStr from its view in any case.
                    plan.RegionTarget =TransRegionToArray(value);
                    plan.RegionTargetSpecified = true;
                    break;
                // 时段
                case "schedule":
                    plan.Schedule = TransScheduleToArray(value);
                    plan.ScheduleSpecified = true;
                    break;
                // 开始日期
                case "begintime":
                    DateTime.TryParse(value.ToString(), out tValue);
                    plan.StartDate = tValue;
                    break;
                // 结束日期
                case "endtime":
                    DateTime.TryParse(value.ToString(), out tValue);
                    plan.EndDate = tValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Validates plans to be added and passes dtPlan on to the plan-name check. Failures get
        /// their messages in OpMsg, are logged and go to ignorePlanList; the rest go to
        /// addPlanList. Both out lists are created before anything else, so they exist even for a
        /// null input. The input list is emptied at the end, so callers must continue with the out
        /// lists.
        /// </summary>
        public void CheckAddPlanData(List<Plan> planList, DataTable dtPlan, out List<Plan> ignorePlanList, out List<Plan> addPlanList)
        {
            ignorePlanList = new List<Plan>();
            addPlanList = new List<Plan>();

            // A null input leaves both out lists empty and clears nothing.
            if (planList == null) return;

            string errMsg = string.Empty;
            foreach (Plan li in planList)
            {
                errMsg = string.Empty;

                // true代表验证通过，计划的唯一性验证需要根据网络ID判断，由于上传需要是添加到当前账户内，每个计划是单独插入到当前账户
                // 所以可能会存在重复的计划。当然添加的数据中，如果是肯定其他账户不包含的话，可以传递FALSE，其他情况应该验证唯一性
                // 也就是说：如果类型是添加的话，需要传递当前账户下的所有数据通过判断
                // 如果类型是更改的话，由于更改数据有netID这个唯一值，所以不需要再验证
                if (!CheckPlanData(li, dtPlan, ref errMsg))
                {
                    li.OpMsg = errMsg;
                    ignorePlanList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckAddPlanData() planID : {0} planName : {1} Msg : {2}", li.PlanId, li.PlanName, li.OpMsg));
                }
                else
                {
                    addPlanList.Add(li);
                }
            }

            // Clearing empties the caller's own list object, so every other reference to it sees
            // it empty too.
            planList.Clear();
        }

        /// <summary>
        /// Same split as CheckAddPlanData, except that the plan-name check receives null instead of
        /// a table.
        /// </summary>
        public void CheckUpdatePlanData(List<Plan> planList, out List<Plan> ignorePlanList, out List<Plan> updatePlanList)
        {
            ignorePlanList = new List<Plan>();
            updatePlanList = new List<Plan>();

            // A null input returns two empty lists.
            if (planList == null) return;

            string errMsg = string.Empty;
            foreach (Plan li in planList)
            {
                errMsg = string.Empty;

                // true代表验证通过，计划的唯一性验证需要根据网络ID判断，由于上传需要是添加到当前账户内，每个计划是单独插入到当前账户
                // 所以可能会存在重复的计划。当然添加的数据中，如果是肯定其他账户不包含的话，可以传递FALSE，其他情况应该验证唯一性
                // 也就是说：如果类型是添加的话，需要传递当前账户下的所有数据通过判断
                // 如果类型是更改的话，由于更改数据有netID这个唯一值，所以不需要再验证
                if (!CheckPlanData(li, null, ref errMsg))
                {
                    li.OpMsg = errMsg;
                    ignorePlanList.Add(li);
                    CLLog.Error(string.Format("CheckUpdatePlanData() planID : {0} planName : {1} Msg : {2}", li.PlanId, li.PlanName, li.OpMsg));
                }
                else
                {
                    updatePlanList.Add(li);

                }
            }

            planList.Clear();
        }

        /// <summary>
        /// Runs only the checks whose field is flagged as given, so an update that changed only the
        /// pause state passes without any check. Messages are appended with a trailing ';'. For
        /// example, failing both checks with messages A and B gives "A;B;". The result is true only
        /// when nothing was appended.
        /// </summary>
        private bool CheckPlanData(Plan plan, DataTable dtPlan, ref string errMsg)
        {
            errMsg = string.Empty;

            string tempMsg = string.Empty;
            if (plan.PlanNameSpecified && !AG360Utility.GetInstance().CheckInputInfo_PlanName(plan.PlanName, dtPlan, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            // The budget is passed as text with two decimals, for example 12.5 as "12.50".
            if (plan.BudgetSpecified && !AG360Utility.GetInstance().CheckInputInfo_PlanBudget(plan.Budget.ToString("F2"), ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }

            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Writes one tab-separated report line for a plan. The fields are the time, the name, 暂停
        /// (paused) or 启用 (enabled), the budget, and the region names from
        /// GlobalSetting.TransNumToChsRegion. Then come the schedule text, the start and end dates,
        /// and the outcome.
        /// </summary>
        public void WritePlanDataToFile(DateTime nowTime, TextWriter tw, Plan plan, string resultMsg, OperateResult result)
        {
            // A null plan writes nothing; a null writer builds the line but skips writing it.
            if (plan == null) return;

            string pauseValue = plan.Pause ? "暂停" : "启用";
            string chsRegion = GlobalSetting.GetInstance().TransNumToChsRegion(plan.RegionStr, GlobalSetting.GetInstance().RegionData);
            string sSchedule = string.IsNullOrEmpty(plan.ScheduleStr) ? "全部时段" : plan.ScheduleStr;
            
            // nowTime uses HH (24-hour) while the plan dates use hh (12-hour, no AM/PM marker), so
            // 14:30 prints as "14:30" for nowTime and as "02:30" in a date field.
            string msg = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t",
                nowTime.ToString("yyyy-MM-dd HH:mm"), plan.PlanName, pauseValue, plan.Budget, chsRegion,
                sSchedule, plan.StartDate.ToString("yyyy-MM-dd hh:mm"), plan.EndDate.ToString("yyyy-MM-dd hh:mm"));
                
            // IGNORE and FAIL both append 失败 (failed) plus resultMsg, and SUCCESS appends 成功
            // (succeeded). Any other result leaves the line ending after the eight fields and
            // their trailing tab.
            switch (result)
            {
                case OperateResult.IGNORE:
                case OperateResult.FAIL:
                    msg += ("失败\t" + resultMsg);
                    break;
                case OperateResult.SUCCESS:
                    msg += ("成功\t");
                    break;
            }

            if (tw != null)
            {
                tw.WriteLine(msg);
            }
        }

        /// <summary>
        /// Fills a plan from the first row of planView's table whose src1 parses to plan.PlanId. It
        /// walks planView.Table.Rows, so the view's filter and sort are not applied. Name, region
        /// text and schedule text are replaced in every case. Budget is replaced only when
        /// negative, pause only when PauseStatus is -1, and each date only while it is still
        /// DateTime.MinValue. Values set by SwitchPlan therefore survive. No match, or a null
        /// argument, leaves the plan unchanged.
        /// </summary>
        public void TransDataViewToPlan(DataView planView, Plan plan)
        {
            long pID = 0;
            double budget = 0d;
            DateTime dt = DateTime.MinValue;

            if (planView != null && plan != null)
            {
                foreach (DataRow dr in planView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);

                    if (pID == plan.PlanId)
                    {
                        plan.PlanName = dr["des1"].ToString();

                        // Only a negative budget is replaced, so any value of 0 or more, including
                        // a budget change of 0, is kept.
                        if (plan.Budget < 0)
                        {
                            double.TryParse(dr["budget"].ToString(), out budget);
                            plan.Budget = budget;
                        }

                        // PauseStatus is 1 after SwitchPlan handled a pause change, so only a plan
                        // whose status is -1 takes the stored pause state.
                        if (plan.PauseStatus == -1)
                        {
                            plan.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }

                        plan.RegionStr = dr["regionTarget"].ToString();

                        plan.ScheduleStr = dr["schedule"].ToString();

                        // MinValue serves as the marker for a date that was not given or did not
                        // parse.
                        if (plan.StartDate == DateTime.MinValue)
                        {
                            DateTime.TryParse(dr["beginTime"].ToString(), out dt);
                            plan.StartDate = dt;
                        }
                        if (plan.EndDate == DateTime.MinValue)
                        {
                            DateTime.TryParse(dr["endTime"].ToString(), out dt);
                            plan.EndDate = dt;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies ScheduleStr and RegionStr into plan from every list entry whose PlanName compares
        /// equal, using the culture-sensitive CompareTo returning 0. The loop does not stop at a
        /// match, so among several same-named plans the last one wins. With no match, plan keeps
        /// its own strings.
        /// </summary>
        public void TransRegionAndSchedule(List<Plan> planList, Plan plan)
        {
            foreach (Plan seP in planList)
            {
                if (seP.PlanName.CompareTo(plan.PlanName) == 0)
                {
                    plan.ScheduleStr = seP.ScheduleStr;
                    plan.RegionStr = seP.RegionStr;
                }
            }
        }

        /// <summary>
        /// Flattens region text into codes. The text is split on '|' into groups and each group on
        /// ';'. A single-item group is added as is; in a longer group the first item is dropped and
        /// the rest are added. Example: "11|12;1201;1202" becomes ["11", "1201", "1202"]. Null or
        /// empty input returns null, not an empty array.
        /// </summary>
        private string[] TransRegionToArray(string regionStr)
        {
            if (string.IsNullOrEmpty(regionStr)) return null;

            string[] regionGroupArray = null;
            string[] regionGroup = null;
            List<string> regionList = new List<string>();
            
            // The text "0" is kept as a single code and not split further.
            if (regionStr == "0")
            {
                regionList.Add("0");
            }
            else
            {
                // 省份与城市是用|分割，城市与区域是用;分割
                regionGroupArray = regionStr.Split('|');
                foreach (string rg in regionGroupArray)
                {
                    regionGroup = rg.Split(';');

                    if (regionGroup.Length == 1)
                    {
                        regionList.Add(regionGroup[0]);
                    }
                    else
                    {
                        // Starting at 1 skips the group's leading item, so "12;1201;1202" adds
                        // 1201 and 1202 but not 12.
                        for (int i = 1; i < regionGroup.Length; i++)
                        {
                            regionList.Add(regionGroup[i]);
                        }
                    }
                }
            }

            return regionList.ToArray();
        }

        /// <summary>
        /// Parses schedule text of the form day;start-end;start-end|day;... into Schedule items.
        /// Example: "周一;08-12;14-18|周三;00-23" gives (1, 8, 12), (1, 14, 18) and (3, 0, 23). A group
        /// with no ';' part adds nothing, and an unknown day name gives WeekDay -1. Every time part
        /// must contain '-', because element 1 of its split is read. Hours that fail to parse
        /// become 0. Null or empty input returns null.
        /// </summary>
        private Schedule[] TransScheduleToArray(string scheduleStr)
        {
            if (string.IsNullOrEmpty(scheduleStr)) return null;
            
            long weekDay = -1, startHour = -1, endHour = -1;
            string[] scheduleDay = null, scheduleTime = null, tempTime = null;
            List<Schedule> scheduleList = new List<Schedule>();
            Schedule sc = null;

            // 0,周一,周二|周三;00-23
            scheduleDay = scheduleStr.Split('|');
            foreach (string day in scheduleDay)
            {
                // 0|startHour-endHour
                scheduleTime = day.Split(';');
                // Split returns at least one element, so this test is true for every group,
                // including an empty one.
                if (scheduleTime.Length > 0)
                {
                    weekDay = TransWeekDay(scheduleTime[0]);

                    for (int i = 1; i < scheduleTime.Length; i++)
                    {
                        sc = new Schedule();
                        sc.WeekDay = weekDay;

                        // Each time part is split on '-', so "08-12" gives "08" and "12", which
                        // parse to 8 and 12.
                        tempTime = scheduleTime[i].Split('-');
                        long.TryParse(tempTime[0].ToString(), out startHour);
                        sc.StartHour = startHour;

                        long.TryParse(tempTime[1].ToString(), out endHour);
                        sc.EndHour = endHour;

                        scheduleList.Add(sc);
                    }
                }
            }
            
            return scheduleList.ToArray();
        }

        /// <summary>
        /// Maps the day names 周一 through 周日 onto 1 (Monday) through 7 (Sunday). Any other text,
        /// including a name with surrounding spaces, yields -1.
        /// </summary>
        private long TransWeekDay(string weekDay)
        {
            long val = -1;

            switch (weekDay)
            {
                case "周一":
                    val = 1;
                    break;
                case "周二":
                    val = 2;
                    break;
                case "周三":
                    val = 3;
                    break;
                case "周四":
                    val = 4;
                    break;
                case "周五":
                    val = 5;
                    break;
                case "周六":
                    val = 6;
                    break;
                case "周日":
                    val = 7;
                    break;
            }
            return val;
        }

        /// <summary>
        /// Builds one Unit per (2, 1) row. PlanId and PlanName are replaced from allAddPlanDataDic
        /// when the row's plan id is there; otherwise only the name is looked up in planView. Each
        /// unit is then recorded in allAddUnitDataDic under its plan id and unit id. The entry
        /// holds the unit's name, its id as Value and netPID as AddtionalValue, which
        /// GetAddKeywordData and GetAddCreativeData read to map unit ids. Returns null when no
        /// table comes back.
        /// </summary>
        public List<Unit> GetAddUnitData(Dictionary<long, NameValuePair> allAddPlanDataDic, Dictionary<long, Dictionary<long, NameValuePair>> allAddUnitDataDic, DataView planView)
        {
            long pID = 0, adgroupID = 0, netPID = 0;
            double maxPrice = 0d;
            int iLine = 1;
            string negativeWords = null;
            string exactNegativeWords = null;
            NameValuePair value = null;
            Dictionary<long, NameValuePair> dicValue = null;
            Unit li = null;
            List<Unit> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 2, 1);
            if (dt != null)
            {
                listData = new List<Unit>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Unit();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;

                    // PrePlanId stays the row's plan id even after PlanId is replaced below, and
                    // CheckUnitData passes it to the group-name check.
                    li.PrePlanId = pID;

                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    li.UnitId = adgroupID;

                    li.UnitName = dr["des2"].ToString();
                    li.UnitNameSpecified = true;

                    double.TryParse(dr["maxPrice"].ToString(), out maxPrice);
                    li.MaxPrice = maxPrice;
                    li.MaxPriceSpecified = true;

                    li.Pause = dr["pause"].ToString() == "1" ? true : false;

                    // An empty cell leaves NegativeWords unassigned. Otherwise the words are split
                    // on '|', so "a|b|c" gives three entries, and empty pieces such as the middle
                    // of "a||b" are kept as empty strings.
                    negativeWords = dr["negativeWords"].ToString();
                    if (!string.IsNullOrEmpty(negativeWords))
                    {
                        li.NegativeWords = negativeWords.Split('|');
                    }

                    exactNegativeWords = dr["exactNegativeWords"].ToString();
                    if (!string.IsNullOrEmpty(exactNegativeWords))
                    {
                        li.ExactNegativeWords = exactNegativeWords.Split('|');
                    }

                    li.UnitLine = iLine;

                    // 针对计划名称去批量添加里获取对应的NetID，在获取不到的情况下，需要在文件表中取对应
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        // The stored Value is parsed through its text; if that text does not
                        // parse, PlanId becomes 0.
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out netPID);

                        li.PlanId = netPID;
                        li.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        // In the fallback only the name is taken from planView, matching src1
                        // numerically against the row's own plan id; PlanId itself is not changed.
                        if (planView != null)
                        {
                            foreach (DataRow drv in planView.Table.Rows)
                            {
                                long.TryParse(drv["src1"].ToString(), out netPID);

                                if (netPID == li.PlanId)
                                {
                                    li.PlanName = drv["des1"].ToString();
                                    break;
                                }
                            }
                        }
                    }

                    // 根据计划代号、组代号关系存储数据，要保证在上传的过程中，对应的推广计划的真实ID
                    // 这样如果推广组需要新增加关键词或者创意是，可以直接读取并上传到平台上
                    if (!allAddUnitDataDic.ContainsKey(pID))
                    {
                        // The first unit seen for this plan id creates the inner dictionary, which
                        // is keyed by unit id.
                        dicValue = new Dictionary<long, NameValuePair>();

                        if (!dicValue.ContainsKey(adgroupID))
                        {
                            value = new NameValuePair();
                            value.Name = li.UnitName;
                            value.Value = li.UnitId;
                            value.AddtionalValue = netPID;

                            dicValue.Add(adgroupID, value);
                        }

                        allAddUnitDataDic.Add(pID, dicValue);
                    }
                    else
                    {
                        // Later units of the same plan join the existing inner dictionary. A
                        // repeated (plan id, unit id) pair keeps the first row's entry.
                        dicValue = allAddUnitDataDic[pID];

                        if (!dicValue.ContainsKey(adgroupID))
                        {
                            value = new NameValuePair();
                            value.Name = li.UnitName;
                            value.Value = li.UnitId;
                            value.AddtionalValue = netPID;

                            dicValue.Add(adgroupID, value);
                        }
                    }

                    // Every row is listed, even a duplicate plan and unit id pair, numbered from 1
                    // in UnitLine.
                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }

        /// <summary>
        /// Reads the (2, 3) rows and keeps only the plan id, the unit id and a UnitLine numbered
        /// from 1. Returns null when no table is returned.
        /// </summary>
        public List<Unit> GetDelUnitData()
        {
            long pID = 0, adgroupID = 0;
            Unit li = null;
            int iLine = 1;
            List<Unit> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 2, 3);
            if (dt != null)
            {
                listData = new List<Unit>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Unit();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;

                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    li.UnitId = adgroupID;

                    li.UnitLine = iLine;

                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }

        /// <summary>
        /// Merges (2, 2) change rows into one Unit per plan and unit id pair, applying each row's
        /// column change through SwitchUnit. As in GetUpdatePlanData, UnitLine counts distinct
        /// units from 0 in first-seen order, and repeated changes to one column keep the last
        /// value. Apart from the changed columns, only PlanId, UnitId and UnitLine are set.
        /// </summary>
        public List<Unit> GetUpdateUnitData()
        {
            long pID = 0, adgroupID = 0;
            string opColName = null;
            string opValue = null;
            string key = null;
            int iLine = 0;
            Unit li = null;
            List<Unit> listData = null;
            Dictionary<string, Unit> dictUnit = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 2, 2);
            if (dt != null)
            {
                listData = new List<Unit>();
                dictUnit = new Dictionary<string, Unit>();

                foreach (DataRow dr in dt.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out adgroupID);

                    opColName = dr["opColName"].ToString();
                    opValue = dr["opValue"].ToString();

                    // The text key keeps equal unit ids of different plans apart, so "5_7" and
                    // "6_7" are separate units.
                    key = pID + "_" + adgroupID;

                    if (!dictUnit.ContainsKey(key))
                    {
                        li = new Unit();
                        li.PlanId = pID;
                        li.UnitId = adgroupID;
                        li.UnitLine = iLine;
                        SwitchUnit(li, opColName, opValue);
                        dictUnit.Add(key, li);
                        iLine++;
                    }
                    else
                    {
                        // Later rows for the same unit only apply their change; UnitLine keeps the
                        // first row's number.
                        SwitchUnit(dictUnit[key], opColName, opValue);
                    }
                }

                foreach (string adgorupKey in dictUnit.Keys)
                {
                    listData.Add(dictUnit[adgorupKey]);
                }
            }

            return listData;
        }

        /// <summary>
        /// Applies one column change to a unit, matching the column name through ToLower and
        /// ignoring unknown names. Name and price set their Specified flags, and pause sets
        /// PauseStatus to 1 so TransDataViewToSEUnit keeps it. The two word lists are split on '|'.
        /// An empty value for a word list leaves the previous list in place rather than clearing
        /// it.
        /// </summary>
        public void SwitchUnit(Unit unit, string colName, string value)
        {
            if (unit == null) return;

            double douValue = 0d;

            switch (colName.ToLower())
            {
                // 推广组名称
                case "des2":
                    unit.UnitName = value.ToString();
                    unit.UnitNameSpecified = true;
                    break;
                // 最高出价
                case "maxprice":
                    double.TryParse(value.ToString(), out douValue);
                    unit.MaxPrice = douValue;
                    unit.MaxPriceSpecified = true;
                    break;
                // 状态
                case "pause":
                    unit.Pause = (value.ToString() == "1") ? true : false;
                    unit.PauseStatus = 1;
                    break;
                // 长尾词排除
                case "negativewords":
                    if (!string.IsNullOrEmpty(value.ToString()))
                    {
                        unit.NegativeWords = value.ToString().Split('|');
                    }
                    break;
                // 精确否词
                case "exactnegativewords":
                    if (!string.IsNullOrEmpty(value.ToString()))
                    {
                        unit.ExactNegativeWords = value.ToString().Split('|');
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Splits units for adding into rejected and accepted lists and passes dtUnit to the
        /// group-name check. A unit that passes validation is still rejected with 未找到对应的推广计划 (the
        /// promotion plan was not found) when its PlanId is negative. A unit that fails validation
        /// keeps its validation messages instead. Rejected units get OpMsg set and are logged.
        /// </summary>
        public void CheckAddUnitData(List<Unit> unitList, DataTable dtUnit, out List<Unit> ignoreUnitList, out List<Unit> addUnitList)
        {
            ignoreUnitList = new List<Unit>();
            addUnitList = new List<Unit>();

            if (unitList == null) return;

            string errMsg = null;

            foreach (Unit li in unitList)
            {
                errMsg = null;

                // true代表验证通过
                if (CheckUnitData(li, dtUnit, ref errMsg))
                {
                    // 不在文件已经插入依赖计划成功之后才可以成功的数据中，直接确认，不需要判断
                    if (li.PlanId < 0)
                    {
                        errMsg = "未找到对应的推广计划";
                    }
                }

                // errMsg is non-empty either from a failed check or from the plan-id test, and
                // both routes reject the unit.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    li.OpMsg = errMsg;
                    ignoreUnitList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckAddUnitData() planID : {0} planName : {1} uID : {2} uName : {3} Msg : {4}", 
                        li.PlanId, li.PlanName, li.UnitId, li.UnitName, li.OpMsg));
                }
                else
                {
                    addUnitList.Add(li);
                }
            }

            // The input is emptied, so callers continue with the two out lists.
            unitList.Clear();
        }

        /// <summary>
        /// Same split for updated units, with null in place of a table for the name check and no
        /// plan-id test.
        /// </summary>
        public void CheckUpdateUnitData(List<Unit> unitList, out List<Unit> ignoreUnitList, out List<Unit> updateUnitList)
        {
            ignoreUnitList = new List<Unit>();
            updateUnitList = new List<Unit>();

            if (unitList == null) return;

            string errMsg = null;

            foreach (Unit li in unitList)
            {
                errMsg = null;

                // true代表验证通过
                if (!CheckUnitData(li, null, ref errMsg))
                {
                    li.OpMsg = errMsg;
                    ignoreUnitList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckUpdateUnitData() planID : {0} planName : {1} uID : {2} uName : {3} Msg : {4}",
                        li.PlanId, li.PlanName, li.UnitId, li.UnitName, li.OpMsg));
                }
                else
                {
                    updateUnitList.Add(li);
                }
            }

            unitList.Clear();
        }

        /// <summary>
        /// Works like CheckPlanData: only flagged fields are checked, messages accumulate as
        /// "A;B;", and success means none were added. The group name is checked together with
        /// PrePlanId as text. The price is formatted with two decimals, so 0.3 becomes "0.30".
        /// </summary>
        private bool CheckUnitData(Unit unit, DataTable dtUnit, ref string errMsg)
        {
            errMsg = string.Empty;

            string tempMsg = string.Empty;
            if (unit.UnitNameSpecified && !AG360Utility.GetInstance().CheckInputInfo_GroupName(unit.UnitName, unit.PrePlanId.ToString(), dtUnit, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            if (unit.MaxPriceSpecified && !AG360Utility.GetInstance().CheckInputInfo_GroupMaxPrice(unit.MaxPrice.ToString("F2"), ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Writes one tab-separated line for a unit: the time, plan name, unit name, max price, a
        /// negative-word summary, the pause state and the outcome. Nothing is written for a null
        /// unit or a null writer, and results are handled as in WritePlanDataToFile.
        /// </summary>
        public void WriteUnitDataToFile(DateTime nowTime, TextWriter tw, SEUnit seUnit, string resultMsg, OperateResult result)
        {
            if (seUnit == null) return;

            string wordValue = null;
            // The summary is 未设置 (not set) only when both lists are null or both are empty arrays;
            // otherwise it is the two counts. Three negative words and a null exact list give
            // "3,0", and one null list with one empty list gives "0,0".
            if ((seUnit.NegativeWords == null && seUnit.ExactNegativeWords == null) || (seUnit.NegativeWords != null && seUnit.NegativeWords.Length == 0 && seUnit.ExactNegativeWords != null && seUnit.ExactNegativeWords.Length == 0))
            {
                wordValue = "未设置";
            }
            else
            {
                 int nwCount = seUnit.NegativeWords == null ? 0 : seUnit.NegativeWords.Length;
                 int enwCount = seUnit.ExactNegativeWords == null ? 0 : seUnit.ExactNegativeWords.Length;
                 wordValue = nwCount + "," + enwCount;
            }
            
            string pauseValue = seUnit.Pause ? "暂停" : "启用";
            string msg = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t",
                nowTime.ToString("yyyy-MM-dd HH:mm"), seUnit.PlanName, seUnit.UnitName, seUnit.MaxPrice, wordValue, pauseValue);

            switch (result)
            {
                case OperateResult.IGNORE:
                case OperateResult.FAIL:
                    msg += ("失败\t" + resultMsg);
                    break;
                case OperateResult.SUCCESS:
                    msg += ("成功\t");
                    break;
            }

            if (tw != null)
            {
                tw.WriteLine(msg);
            }
        }

        /// <summary>
        /// Fills a unit for reporting. The plan name comes from the first planView row whose src1
        /// matches PlanId. The first unitView row matching both PlanId (src1) and UnitId (src2)
        /// supplies the unit name in every case. It supplies max price only when negative, each
        /// word list only while still null, and pause only when PauseStatus is -1. Both loops walk
        /// the underlying tables, ignoring view filters. If any argument is null, nothing is
        /// changed.
        /// </summary>
        public void TransDataViewToSEUnit(DataView planView, DataView unitView, SEUnit seUnit)
        {
            long pID = 0, unitID = 0;
            double maxPrice = 0d;
            string negativeWords = null, exactNegativeWords = null;

            if (planView != null && unitView != null && seUnit != null)
            {
                foreach (DataRow dr in planView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);

                    if (pID == seUnit.PlanId)
                    {
                        seUnit.PlanName = dr["des1"].ToString();
                        break;
                    }
                }

                foreach (DataRow dr in unitView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out unitID);

                    // Both ids must match; a unit id alone does not select a row.
                    if (pID == seUnit.PlanId && unitID == seUnit.UnitId)
                    {
                        seUnit.UnitName = dr["des2"].ToString();

                        if (seUnit.MaxPrice < 0)
                        {
                            double.TryParse(dr["maxPrice"].ToString(), out maxPrice);
                            seUnit.MaxPrice = maxPrice;
                        }

                        if (seUnit.NegativeWords == null)
                        {
                            negativeWords = dr["negativeWords"].ToString();
                            if (!string.IsNullOrEmpty(negativeWords))
                            {
                                seUnit.NegativeWords = negativeWords.Split('|');
                            }
                        }

                        if (seUnit.ExactNegativeWords == null)
                        {
                            exactNegativeWords = dr["exactNegativeWords"].ToString();
                            if (!string.IsNullOrEmpty(exactNegativeWords))
                            {
                                seUnit.ExactNegativeWords = exactNegativeWords.Split('|');
                            }
                        }

                        if (seUnit.PauseStatus == -1)
                        {
                            seUnit.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one Keyword per (3, 1) row, saving the row's plan, unit and keyword ids in the
        /// Pre fields before mapping. UnitId and UnitName come from allAddUnitDataDic when it holds
        /// the row's plan and unit ids; otherwise only the unit name is taken from unitView. PlanId
        /// and PlanName then come from allAddPlanDataDic, or else only the plan name from planView.
        /// Match type text goes through AG360Utility.TransMatchToCHS. Returns null when no table is
        /// returned.
        /// </summary>
        public List<Keyword> GetAddKeywordData(Dictionary<long, NameValuePair> allAddPlanDataDic, Dictionary<long, Dictionary<long, NameValuePair>> allAddUnitDataDic
            , DataView planView, DataView unitView)
        {
            long pID = 0, adgroupID = 0, keywordID = 0, netPID = 0;
            double max = 0d;
            int iLine = 1;
            Keyword li = null;
            List<Keyword> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 3, 1);
            if (dt != null)
            {
                listData = new List<Keyword>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Keyword();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;

                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    li.UnitId = adgroupID;

                    long.TryParse(dr["src3"].ToString(), out keywordID);
                    li.KeywordId = keywordID;

                    // The Pre ids keep the source row's ids. CheckKeywordData uses PrePlanId and
                    // PreUnitId for the name check, and GetPrekwID reads all three back for a
                    // matched keyword.
                    li.PrePlanId = pID;
                    li.PreUnitId = adgroupID;
                    li.PreKeywordId = keywordID;

                    li.Keyword = dr["des3"].ToString();
                    li.KeywordNameSpecified = true;

                    li.MatchType = AG360Utility.GetInstance().TransMatchToCHS(dr["matchType"].ToString());

                    double.TryParse(dr["price"].ToString(), out max);
                    li.Price = max;
                    li.PriceSpecified = true;

                    li.PcDestinationUrl = dr["url"].ToString();

                    li.Pause = dr["pause"].ToString() == "1" ? true : false;

                    // KeywordLine numbers rows from 1 in table order, including rows that
                    // CheckAddKeywordData later rejects.
                    li.KeywordLine = iLine;

                    // 针对推广组去批量添加里获取对应的NetID，在获取不到的情况下，需要在文件表中取对应
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        // 查找对应的子ID，如果没有，则需要通过文件数据表查找
                        if (allAddUnitDataDic[pID].ContainsKey(adgroupID))
                        {
                            // The inner key is the source unit id, and the stored Value becomes
                            // the new UnitId; netPID is reused here to hold a unit id.
                            long.TryParse(allAddUnitDataDic[pID][adgroupID].Value.ToString(), out netPID);

                            li.UnitId = netPID;
                            li.UnitName = allAddUnitDataDic[pID][adgroupID].Name;
                        }
                        else
                        {
                            // GetKeywordName compares cells as text, so the src1 and src2 cells
                            // must be exactly the decimal form of the ids; "0012" would not match
                            // 12.
                            GetKeywordName(unitView, li, pID, adgroupID);
                        }
                    }
                    else
                    {
                        GetKeywordName(unitView, li, pID, adgroupID);
                    }


                    // Both mappings look up by the source plan id pID, which the unit mapping
                    // above does not change, so their order does not affect which entries are
                    // found.
                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out netPID);

                        li.PlanId = netPID;
                        li.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planView != null)
                        {
                            foreach (DataRow drv in planView.Table.Rows)
                            {
                                // Compared as text here, whereas GetAddUnitData parses src1 to a
                                // number before comparing.
                                if (drv["src1"].ToString() == pID.ToString())
                                {
                                    li.PlanName = drv["des1"].ToString();
                                    break;
                                }
                            }
                        }
                    }

                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }

        /// <summary>
        /// Finds the first keyword, across all groups of addKeywordDic, with the same PlanId,
        /// UnitId and keyword text as seKeyword. It writes that keyword's source plan, unit and
        /// keyword ids into the ref arguments. With no match, the ref values stay as the caller
        /// passed them, and a null seKeyword returns at once. The text comparison is exact and
        /// case-sensitive.
        /// </summary>
        public void GetPrekwID(Dictionary<string, List<Keyword>> addKeywordDic, SEKeyword seKeyword, ref long pID, ref long uID, ref long kwID)
        {
            if (seKeyword == null) return;

            foreach (string key in addKeywordDic.Keys)
            {
                foreach (Keyword kw in addKeywordDic[key])
                {
                    if (kw.PlanId == seKeyword.PlanId && kw.UnitId == seKeyword.UnitId && kw.Keyword == seKeyword.Keyword)
                    {
                        pID = kw.PrePlanId;
                        uID = kw.PreUnitId;
                        kwID = kw.PreKeywordId;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the keyword's UnitName from the first unitView table row whose src1 and src2 text
        /// equal pID and uID. Nothing changes when no row matches or an argument is null.
        /// </summary>
        private void GetKeywordName(DataView unitView, SEKeyword keyword, long pID, long uID)
        {
            if (unitView != null && keyword != null)
            {
                foreach (DataRow drv in unitView.Table.Rows)
                {
                    if (drv["src1"].ToString() == pID.ToString() && drv["src2"].ToString() == uID.ToString())
                    {
                        keyword.UnitName = drv["des2"].ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the (3, 3) rows and keeps only the three ids and a KeywordLine numbered from 1.
        /// Returns null when no table is returned.
        /// </summary>
        public List<Keyword> GetDelKeywordData()
        {
            long pID = 0, adgroupID = 0, keywordID = 0;
            Keyword li = null;
            int iLine = 1;
            List<Keyword> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 3, 3);
            if (dt != null)
            {
                listData = new List<Keyword>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Keyword();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;

                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    li.UnitId = adgroupID;

                    long.TryParse(dr["src3"].ToString(), out keywordID);
                    li.KeywordId = keywordID;

                    li.KeywordLine = iLine;

                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }

        /// <summary>
        /// Merges (3, 2) change rows into one Keyword per plan, unit and keyword id triple,
        /// applying each change through SwitchKeyword. Unlike the plan and unit versions,
        /// KeywordLine starts at 1 here. Later rows for one column overwrite earlier ones.
        /// </summary>
        public List<Keyword> GetUpdateKeywordData()
        {
            long pID = 0, adgroupID = 0, keywordID = 0;
            string opColName = null, opValue = null, key = null;
            int iLine = 1;
            Keyword li = null;
            List<Keyword> listData = null;
            Dictionary<string, Keyword> dictKeyword = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 3, 2);
            if (dt != null)
            {
                listData = new List<Keyword>();
                dictKeyword = new Dictionary<string, Keyword>();

                foreach (DataRow dr in dt.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    long.TryParse(dr["src3"].ToString(), out keywordID);

                    opColName = dr["opColName"].ToString();
                    opValue = dr["opValue"].ToString();

                    // The text key spans all three ids, for example "5_7_42", so every change to
                    // one keyword merges into the same object.
                    key = pID + "_" + adgroupID + "_" + keywordID;

                    if (!dictKeyword.ContainsKey(key))
                    {
                        li = new Keyword();
                        li.PlanId = pID;
                        li.UnitId = adgroupID;
                        li.KeywordId = keywordID;
                        li.KeywordLine = iLine;
                        SwitchKeyword(li, opColName, opValue);
                        dictKeyword.Add(key, li);
                        iLine++;
                    }
                    else
                    {
                        SwitchKeyword(dictKeyword[key], opColName, opValue);
                    }
                }

                foreach (string keywordKey in dictKeyword.Keys)
                {
                    listData.Add(dictKeyword[keywordKey]);
                }
            }

            return listData;
        }

        /// <summary>
        /// Applies one column change to a keyword, matched through ToLower, with unknown names
        /// ignored. Keyword text and price set their Specified flags, and pause sets PauseStatus to
        /// 1. Match type and URL set no flag. TransDataViewToSEKeyword fills those two only while
        /// they are null, so a value set here is kept.
        /// </summary>
        public void SwitchKeyword(Keyword keyword, string colName, string value)
        {
            if (keyword == null) return;

            double douValue = 0d;
            
            switch (colName.ToLower())
            {
                // 关键词
                case "des3":
                    keyword.Keyword = value.ToString();
                    keyword.KeywordNameSpecified = true;
                    break;

                // 匹配条件
                case "matchtype":
                    // The stored match type is the converted form from TransMatchToCHS, as in
                    // GetAddKeywordData, not the raw cell text.
                    keyword.MatchType = AG360Utility.GetInstance().TransMatchToCHS(value.ToString());
                    break;
                // 最高出价
                case "price":
                    double.TryParse(value.ToString(), out douValue);
                    keyword.Price = douValue;
                    keyword.PriceSpecified = true;
                    break;
                case "url":
                    keyword.PcDestinationUrl = value.ToString();
                    break;
                // 状态
                case "pause":
                    keyword.Pause = (value.ToString() == "1") ? true : false;
                    keyword.PauseStatus = 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Splits keywords to add into rejected ones and accepted ones grouped by plan and unit. A
        /// keyword that passes validation is still rejected with 未找到对应的推广组 (the promotion group was
        /// not found) when its UnitId is negative. Rejected keywords get OpMsg set and are logged.
        /// The input list is emptied at the end.
        /// </summary>
        public void CheckAddKeywordData(List<Keyword> keywordList, DataTable dtKeyword
            , out List<Keyword> ignorekeywordList, out Dictionary<string, List<Keyword>> addKeywordDic)
        {
            ignorekeywordList = new List<Keyword>();
            addKeywordDic = new Dictionary<string, List<Keyword>>();

            if (keywordList == null) return;

            string errMsg = null;
            string key = null;
            foreach (Keyword li in keywordList)
            {
                errMsg = null;

                // true代表验证通过
                if (CheckKeywordData(li, dtKeyword, ref errMsg))
                {
                    // 依赖的组ID没有获取到时，返回错误消息
                    if (li.UnitId < 0)
                    {
                        // Set only when validation passed, so a failing keyword keeps its
                        // validation messages instead of this one.
                        errMsg = "未找到对应的推广组";
                    }
                }

                if (!string.IsNullOrEmpty(errMsg))
                {
                    li.OpMsg = errMsg;
                    ignorekeywordList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckAddaKeywordData() planID : {0} planName : {1} uID : {2} uName : {3} kwID : {4} kwName : {5} Msg : {6}",
                        li.PlanId, li.PlanName, li.UnitId, li.UnitName, li.KeywordId, li.Keyword, li.OpMsg));
                }
                else
                {
                    // Groups use the key "PlanId_PlanName_UnitId_UnitName", for example "5_P_7_U".
                    // Because names are part of the key, two units with the same ids but different
                    // names form two groups.
                    key = string.Format("{0}_{1}_{2}_{3}", li.PlanId, li.PlanName, li.UnitId, li.UnitName);

                    // A new key starts a list; later keywords of the same group are appended in
                    // input order.
                    if (!addKeywordDic.ContainsKey(key))
                    {
                        // 还未添加这个推广组，需要先创建再添加
                        addKeywordDic.Add(key, new List<Keyword>() { li });
                    }
                    else
                    {
                        addKeywordDic[key].Add(li);
                    }
                }
            }

            keywordList.Clear();
        }

        /// <summary>
        /// Same validation as for adding, but with null in place of the table for the name check,
        /// no unit-id test, and a flat accepted list instead of groups.
        /// </summary>
        public void CheckUpdateKeywordData(List<Keyword> keywordList, out List<Keyword> ignorekeywordList, out List<Keyword> updateKeywordList)
        {
            ignorekeywordList = new List<Keyword>();
            updateKeywordList = new List<Keyword>();

            if (keywordList == null) return;

            string errMsg = null;
            foreach (Keyword li in keywordList)
            {
                errMsg = null;

                // true代表验证通过
                if (!CheckKeywordData(li, null, ref errMsg))
                {
                    li.OpMsg = errMsg;
                    ignorekeywordList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckUpdateKeywordData() planID : {0} planName : {1} uID : {2} uName : {3} kwID : {4} kwName : {5} Msg : {6}",
                        li.PlanId, li.PlanName, li.UnitId, li.UnitName, li.KeywordId, li.Keyword, li.OpMsg));
                }
                else
                {
                    updateKeywordList.Add(li);
                }
            }

            keywordList.Clear();
        }

        /// <summary>
        /// Name and price are checked only when flagged, but the URL check runs for every keyword,
        /// including updates that did not change the URL. Messages accumulate as "A;B;", and
        /// success means none were added.
        /// </summary>
        private bool CheckKeywordData(Keyword keyword, DataTable dtKeyword, ref string errMsg)
        {
            errMsg = string.Empty;

            string tempMsg = string.Empty;
            if (keyword.KeywordNameSpecified && !AG360Utility.GetInstance().CheckInputInfo_KeywordName(keyword.Keyword, 
                keyword.PrePlanId.ToString(), keyword.PreUnitId.ToString(), dtKeyword, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            if (keyword.PriceSpecified && !AG360Utility.GetInstance().CheckInputInfo_KeywordPrice(keyword.Price.ToString("F2"), ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            if (!AG360Utility.GetInstance().CheckInputInfo_KeywordURL(keyword.PcDestinationUrl, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Writes one tab-separated line with the time, plan name, unit name, keyword, match type,
        /// price, URL, pause state and outcome. A null keyword or a null writer writes nothing.
        /// </summary>
        public void WriteKeywordDataToFile(DateTime nowTime, TextWriter tw, SEKeyword seKeyword, string resultMsg, OperateResult result)
        {
            if (seKeyword == null) return;

            string pauseValue = seKeyword.Pause ? "暂停" : "启用";
            string msg = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t",
                nowTime.ToString("yyyy-MM-dd HH:mm"), seKeyword.PlanName, 
                seKeyword.UnitName, seKeyword.Keyword, seKeyword.MatchType,
                seKeyword.Price, seKeyword.PcDestinationUrl, pauseValue);

            switch (result)
            {
                case OperateResult.IGNORE:
                case OperateResult.FAIL:
                    msg += ("失败\t" + resultMsg);
                    break;
                case OperateResult.SUCCESS:
                    msg += ("成功\t");
                    break;
            }

            if (tw != null)
            {
                tw.WriteLine(msg);
            }
        }

        /// <summary>
        /// Fills a keyword for reporting from three tables matched by id. The plan name is matched
        /// by PlanId, the unit name by PlanId and UnitId, and the keyword row by all three ids. The
        /// keyword text is replaced in every case. Match type and URL are filled only while null,
        /// price only when negative, and pause only when PauseStatus is -1. Each loop stops at its
        /// first match, view filters are not applied, and a null argument skips everything.
        /// </summary>
        public void TransDataViewToSEKeyword(DataView planView, DataView unitView, DataView keywordView, SEKeyword seKeyword)
        {
            long pID = 0, unitID = 0, kwID = 0;
            double price = 0d;
            if (planView != null && unitView != null && keywordView != null && seKeyword != null)
            {
                foreach (DataRow dr in planView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);

                    if (pID == seKeyword.PlanId)
                    {
                        seKeyword.PlanName = dr["des1"].ToString();
                        break;
                    }
                }

                foreach (DataRow dr in unitView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out unitID);

                    if (pID == seKeyword.PlanId && unitID == seKeyword.UnitId)
                    {
                        seKeyword.UnitName = dr["des2"].ToString();
                        break;
                    }
                }

                foreach (DataRow dr in keywordView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out unitID);
                    long.TryParse(dr["src3"].ToString(), out kwID);

                    if (pID == seKeyword.PlanId && unitID == seKeyword.UnitId && kwID == seKeyword.KeywordId)
                    {
                        seKeyword.Keyword = dr["des3"].ToString();

                        if (seKeyword.MatchType == null)
                        {
                            seKeyword.MatchType = AG360Utility.GetInstance().TransMatchToCHS(dr["matchType"].ToString());
                        }
                        
                        if (seKeyword.Price < 0)
                        {
                            double.TryParse(dr["price"].ToString(), out price);
                            seKeyword.Price = price;
                        }

                        if (seKeyword.PcDestinationUrl == null)
                        {
                            seKeyword.PcDestinationUrl = dr["url"].ToString();
                        }

                        if (seKeyword.PauseStatus == -1)
                        {
                            seKeyword.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns rows from iStartRow up to but not including iEndRow. The full range, such as (0,
        /// 10) on 10 items, returns the same list object, so changes to the result touch the
        /// caller's list. Any other range returns a new list; (2, 5) gives items 2, 3 and 4.
        /// Indexes beyond the list make the List indexer throw ArgumentOutOfRangeException, and a
        /// null list throws at Count.
        /// </summary>
        public List<Keyword> GetOperateData_Keyword(List<Keyword> listData, int iStartRow, int iEndRow)
        {
            // 若从第一行开始，到最后一行结束，则是全选，以使用原数据，否则在循环中截取数据
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<Keyword> tempDatas = new List<Keyword>();

                // iEndRow is exclusive, so iEndRow equal to iStartRow gives an empty list.
                for (int i = iStartRow; i < iEndRow; i++)
                {
                    tempDatas.Add(listData[i]);
                }

                return tempDatas;
            }
        }

        /// <summary>
        /// Same slicing as GetOperateData_Keyword, including returning the caller's own list for
        /// the full range.
        /// </summary>
        public List<Creative> GetOperateData_Creative(List<Creative> listData, int iStartRow, int iEndRow)
        {
            // 若从第一行开始，到最后一行结束，则是全选，以使用原数据，否则在循环中截取数据
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            else
            {
                List<Creative> tempDatas = new List<Creative>();

                for (int i = iStartRow; i < iEndRow; i++)
                {
                    tempDatas.Add(listData[i]);
                }

                return tempDatas;
            }
        }

        /// <summary>
        /// Builds one Creative per (4, 1) row in the same way as GetAddKeywordData, with source ids
        /// saved in the Pre fields. AdgroupId and AdgroupName come from allAddUnitDataDic, or else
        /// only the name from unitView. PlanId and PlanName come from allAddPlanDataDic, or else
        /// only the name from planView. Title, description, display URL and destination URL are all
        /// flagged as given, so CheckCreativeData checks all four. Returns null when no table is
        /// returned.
        /// </summary>
        public List<Creative> GetAddCreativeData(Dictionary<long, NameValuePair> allAddPlanDataDic, Dictionary<long, Dictionary<long, NameValuePair>> allAddUnitDataDic
            , DataView planView, DataView unitView)
        {
            long pID = 0, adgroupID = 0, ideaID = 0, netPID = 0;
            int iLine = 1;
            Creative li = null;
            List<Creative> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 4, 1);
            if (dt != null)
            {
                listData = new List<Creative>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Creative();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;

                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    li.AdgroupId = adgroupID;

                    long.TryParse(dr["src3"].ToString(), out ideaID);
                    li.CreativeId = ideaID;

                    li.PrePlanId = pID;
                    li.PreUnitId = adgroupID;
                    li.PreCreativeId = ideaID;

                    li.Title = dr["des3"].ToString();
                    li.TitleSpecified = true;

                    li.Description1 = dr["des4"].ToString();
                    li.DesSpecified = true;

                    li.PcDisplayUrl = dr["displayUrl"].ToString();
                    li.DisplayUrlSpecified = true;

                    li.PcDestinationUrl = dr["url"].ToString();
                    li.DestinationUrlSpecified = true;

                    li.Pause = dr["pause"].ToString() == "1" ? true : false;

                    li.Creativeline = iLine;

                    // 针对推广组去批量添加里获取对应的NetID，在获取不到的情况下，需要在文件表中取对应
                    if (allAddUnitDataDic.ContainsKey(pID))
                    {
                        // 查找对应的子ID，如果没有，则需要通过文件数据表查找
                        if (allAddUnitDataDic[pID].ContainsKey(adgroupID))
                        {
                            // The new unit id replaces AdgroupId, while the source unit id remains
                            // in PreUnitId.
                            long.TryParse(allAddUnitDataDic[pID][adgroupID].Value.ToString(), out netPID);

                            li.AdgroupId = netPID;
                            li.AdgroupName = allAddUnitDataDic[pID][adgroupID].Name;
                        }
                        else
                        {
                            GetCreativeName(unitView, li, pID, adgroupID);
                        }
                    }
                    else
                    {
                        GetCreativeName(unitView, li, pID, adgroupID);
                    }


                    if (allAddPlanDataDic.ContainsKey(pID))
                    {
                        long.TryParse(allAddPlanDataDic[pID].Value.ToString(), out netPID);

                        li.PlanId = netPID;
                        li.PlanName = allAddPlanDataDic[pID].Name;
                    }
                    else
                    {
                        if (planView != null)
                        {
                            foreach (DataRow drv in planView.Table.Rows)
                            {
                                if (drv["src1"].ToString() == pID.ToString())
                                {
                                    li.PlanName = drv["des1"].ToString();
                                    break;
                                }
                            }
                        }
                    }

                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }

        /// <summary>
        /// Finds the first creative in addCreativeList with the same PlanId, AdgroupId and Title as
        /// seCreative and writes its source plan, unit and creative ids into the ref arguments.
        /// With no match they keep the caller's values, and a null seCreative returns at once.
        /// </summary>
        public void GetPrecreativeID(List<Creative> addCreativeList, SECreative seCreative, ref long pID, ref long uID, ref long cID)
        {
            if (seCreative == null) return;

            foreach (Creative li in addCreativeList)
            {
                if (li.PlanId == seCreative.PlanId && li.AdgroupId == seCreative.AdgroupId && li.Title == seCreative.Title)
                {
                    pID = li.PrePlanId;
                    uID = li.PreUnitId;
                    cID = li.PreCreativeId;
                    break;
                }
            }
        }

        /// <summary>
        /// Same text match as GetKeywordName, but it sets AdgroupName from the des2 cell.
        /// </summary>
        private void GetCreativeName(DataView unitView, SECreative creative, long pID, long uID)
        {
            if (unitView != null && creative != null)
            {
                foreach (DataRow drv in unitView.Table.Rows)
                {
                    if (drv["src1"].ToString() == pID.ToString() && drv["src2"].ToString() == uID.ToString())
                    {
                        creative.AdgroupName = drv["des2"].ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the (4, 3) rows and keeps only the three ids and a Creativeline numbered from 1.
        /// Returns null when no table is returned.
        /// </summary>
        public List<Creative> GetDelCreativeData()
        {
            long pID = 0, adgroupID = 0, creativeID = 0;
            Creative li = null;
            int iLine = 1;
            List<Creative> listData = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 4, 3);
            if (dt != null)
            {
                listData = new List<Creative>();
                foreach (DataRow dr in dt.Rows)
                {
                    li = new Creative();

                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    li.PlanId = pID;

                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    li.AdgroupId = adgroupID;

                    long.TryParse(dr["src3"].ToString(), out creativeID);
                    li.CreativeId = creativeID;

                    li.Creativeline = iLine;

                    listData.Add(li);
                    iLine++;
                }
            }

            return listData;
        }

        /// <summary>
        /// Merges (4, 2) change rows into one Creative per plan, unit and creative id triple,
        /// applying each through SwitchCreative. Creativeline counts distinct creatives from 1 in
        /// first-seen order.
        /// </summary>
        public List<Creative> GetUpdateCreativeData()
        {
            long pID = 0, adgroupID = 0, creativeID = 0;
            string opColName = null, opValue = null, key = null;
            int iLine = 1;
            Creative li = null;
            List<Creative> listData = null;
            Dictionary<string, Creative> dictCreative = null;

            dt = baseDB.GetAllAddInfo(GlobalSetting.GetInstance().QihooAccount.Accname, 4, 2);
            if (dt != null)
            {
                listData = new List<Creative>();
                dictCreative = new Dictionary<string, Creative>();

                foreach (DataRow dr in dt.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out adgroupID);
                    long.TryParse(dr["src3"].ToString(), out creativeID);

                    opColName = dr["opColName"].ToString();
                    opValue = dr["opValue"].ToString();

                    // A key such as "5_7_42" gathers every change row for one creative.
                    key = pID + "_" + adgroupID + "_" + creativeID;

                    if (!dictCreative.ContainsKey(key))
                    {
                        li = new Creative();
                        li.PlanId = pID;
                        li.AdgroupId = adgroupID;
                        li.CreativeId = creativeID;
                        li.Creativeline = iLine;
                        SwitchCreative(li, opColName, opValue);
                        dictCreative.Add(key, li);
                        iLine++;
                    }
                    else
                    {
                        SwitchCreative(dictCreative[key], opColName, opValue);
                    }
                }

                foreach (string creativeKey in dictCreative.Keys)
                {
                    listData.Add(dictCreative[creativeKey]);
                }
            }

            return listData;
        }

        /// <summary>
        /// Applies one column change to a creative, matched through ToLower, with unknown names
        /// ignored. Each handled text column sets its Specified flag, so an update validates only
        /// the columns it changed. Pause sets PauseStatus to 1. Values are stored as given,
        /// including empty strings.
        /// </summary>
        public void SwitchCreative(Creative creative, string colName, string value)
        {
            if (creative == null) return;

            switch (colName.ToLower())
            {
                case "des3":
                    creative.Title = value;
                    creative.TitleSpecified = true;
                    break;
                case "des4":
                    creative.Description1 = value;
                    creative.DesSpecified = true;
                    break;
                case "url":
                    creative.PcDestinationUrl = value;
                    creative.DestinationUrlSpecified = true;
                    break;
                case "displayurl":
                    creative.PcDisplayUrl = value;
                    creative.DisplayUrlSpecified = true;
                    break;
                case "pause":
                    creative.Pause = (value == "1") ? true : false;
                    creative.PauseStatus = 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Splits creatives to add into rejected and accepted lists; no table is involved, since
        /// CheckCreativeData takes none. A creative that passes validation is still rejected with
        /// 未找到对应的推广组 when its AdgroupId is negative. The input list is emptied at the end.
        /// </summary>
        public void CheckAddCreativeData(List<Creative> creativeList, out List<Creative> ignoreCreativeList, out List<Creative> addCreativeList)
        {
            ignoreCreativeList = new List<Creative>();
            addCreativeList = new List<Creative>();

            if (creativeList == null) return;

            string errMsg = null;
            foreach (Creative li in creativeList)
            {
                errMsg = null;

                // true代表验证通过
                if (CheckCreativeData(li, ref errMsg))
                {
                    // 依赖的组ID没有获取到时，返回错误消息
                    if (li.AdgroupId < 0)
                    {
                        errMsg = "未找到对应的推广组";
                    }
                }

                // As in CheckAddKeywordData, a message from either a failed check or the
                // adgroup-id test rejects the creative.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    li.OpMsg = errMsg;
                    ignoreCreativeList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckAddaKeywordData() planID : {0} planName : {1} uID : {2} uName : {3} creativeID : {4} creativeName : {5} Msg : {6}",
                        li.PlanId, li.PlanName, li.AdgroupId, li.AdgroupName, li.CreativeId, li.Title, li.OpMsg));
                }
                else
                {
                    addCreativeList.Add(li);
                }
            }

            creativeList.Clear();
        }

        /// <summary>
        /// Same split for updated creatives, without the adgroup-id test.
        /// </summary>
        public void CheckUpdateCreativeData(List<Creative> creativeList, out List<Creative> ignoreCreativeList, out List<Creative> updateCreativeList)
        {
            ignoreCreativeList = new List<Creative>();
            updateCreativeList = new List<Creative>();

            if (creativeList == null) return;

            string errMsg = null;
            foreach (Creative li in creativeList)
            {
                errMsg = null;

                // true代表验证通过
                if (!CheckCreativeData(li, ref errMsg))
                {
                    li.OpMsg = errMsg;
                    ignoreCreativeList.Add(li);
                    CLLog.Error(string.Format("Upload_CheckAddaKeywordData() planID : {0} planName : {1} uID : {2} uName : {3} creativeID : {4} creativeName : {5} Msg : {6}",
                        li.PlanId, li.PlanName, li.AdgroupId, li.AdgroupName, li.CreativeId, li.Title, li.OpMsg));
                }
                else
                {
                    updateCreativeList.Add(li);
                }
            }

            creativeList.Clear();
        }

        /// <summary>
        /// Checks title, description, destination URL and display URL, each only when flagged.
        /// Messages accumulate as "A;B;", and success means none were added.
        /// </summary>
        private bool CheckCreativeData(Creative creative, ref string errMsg)
        {
            errMsg = string.Empty;

            string tempMsg = string.Empty;
            if (creative.TitleSpecified && !AG360Utility.GetInstance().CheckInputInfo_IdeaTitle(creative.Title, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            if (creative.DesSpecified && !AG360Utility.GetInstance().CheckInputInfo_IdeaDes(creative.Description1, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            if (creative.DestinationUrlSpecified && !AG360Utility.GetInstance().CheckInputInfo_IdeaURL(creative.PcDestinationUrl, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            if (creative.DisplayUrlSpecified && !AG360Utility.GetInstance().CheckInputInfo_IdeaDisplayURL(creative.PcDisplayUrl, ref tempMsg))
            {
                errMsg += (tempMsg + ";");
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Writes one tab-separated line with the time, plan name, unit name, title, description,
        /// display URL, destination URL, pause state and outcome. A null creative or a null writer
        /// writes nothing.
        /// </summary>
        public void WriteCreativeDataToFile(DateTime nowTime, TextWriter tw, SECreative seCreative, string resultMsg, OperateResult result)
        {
            if (seCreative == null) return;

            string pauseValue = seCreative.Pause ? "暂停" : "启用";
            string msg = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t",
                nowTime.ToString("yyyy-MM-dd HH:mm"), seCreative.PlanName, 
                seCreative.AdgroupName, seCreative.Title, seCreative.Description1, 
                seCreative.PcDisplayUrl, seCreative.PcDestinationUrl, pauseValue);

            switch (result)
            {
                case OperateResult.IGNORE:
                case OperateResult.FAIL:
                    msg += ("失败\t" + resultMsg);
                    break;
                case OperateResult.SUCCESS:
                    msg += ("成功\t");
                    break;
            }

            if (tw != null)
            {
                tw.WriteLine(msg);
            }
        }

        /// <summary>
        /// Fills a creative for reporting from the plan, unit and creative tables matched by id,
        /// stopping at each first match. The title is replaced in every case. Description,
        /// destination URL and display URL are filled only while null, and pause only when
        /// PauseStatus is -1. A null argument skips everything.
        /// </summary>
        public void TransDataViewToSECreative(DataView planView, DataView unitView, DataView creativeView, SECreative seCreative)
        {
            long pID = 0, unitID = 0, creativeID = 0;
            if (planView != null && unitView != null && creativeView != null && seCreative != null)
            {
                foreach (DataRow dr in planView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);

                    if (pID == seCreative.PlanId)
                    {
                        seCreative.PlanName = dr["des1"].ToString();
                        break;
                    }
                }

                foreach (DataRow dr in unitView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out unitID);

                    if (pID == seCreative.PlanId && unitID == seCreative.AdgroupId)
                    {
                        seCreative.AdgroupName = dr["des2"].ToString();
                        break;
                    }
                }

                foreach (DataRow dr in creativeView.Table.Rows)
                {
                    // 因为是SQLite作为临时数据库，不支持UInt64，所以这里先取出，再转换
                    long.TryParse(dr["src1"].ToString(), out pID);
                    long.TryParse(dr["src2"].ToString(), out unitID);
                    long.TryParse(dr["src3"].ToString(), out creativeID);

                    if (pID == seCreative.PlanId && unitID == seCreative.AdgroupId && creativeID == seCreative.CreativeId)
                    {
                        seCreative.Title = dr["des3"].ToString();

                        if (seCreative.Description1 == null)
                        {
                            seCreative.Description1 = dr["des4"].ToString();
                        }
                        if (seCreative.PcDestinationUrl == null)
                        {
                            seCreative.PcDestinationUrl = dr["url"].ToString();
                        }
                        if (seCreative.PcDisplayUrl == null)
                        {
                            seCreative.PcDisplayUrl = dr["displayUrl"].ToString();
                        }

                        if (seCreative.PauseStatus == -1)
                        {
                            seCreative.Pause = dr["pause"].ToString() == "1" ? true : false;
                        }

                        break;
                    }
                }
            }
        }
    }
}
